namespace EmailRecovery
{
    partial class FrmMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Top of Personal Folders");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPSTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverAsEMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverAsMSGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkPrerequisiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.Menu_OpenPST = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_OpenScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_SaveScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ExportPST = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ExportAsEML = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ExportAsMSG = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Close = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ContactSupport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Exit = new System.Windows.Forms.ToolStripButton();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.progressStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.progressPercentLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.mainImages = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.contentGrid = new System.Windows.Forms.DataGridView();
            this.mainImages2 = new System.Windows.Forms.ImageList(this.components);
            this.scanThread = new System.ComponentModel.BackgroundWorker();
            this.exportThread = new System.ComponentModel.BackgroundWorker();
            this.exportThreadAsEML = new System.ComponentModel.BackgroundWorker();
            this.exportThreadAsMSG = new System.ComponentModel.BackgroundWorker();
            this.mainMenu.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(984, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPSTToolStripMenuItem,
            this.openScanToolStripMenuItem,
            this.saveScanToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.recoverAsEMLToolStripMenuItem,
            this.recoverAsMSGToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.MouseEnter += new System.EventHandler(this.fileToolStripMenuItem_MouseEnter);
            this.fileToolStripMenuItem.MouseLeave += new System.EventHandler(this.fileToolStripMenuItem_MouseLeave);
            // 
            // openPSTToolStripMenuItem
            // 
            this.openPSTToolStripMenuItem.Name = "openPSTToolStripMenuItem";
            this.openPSTToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openPSTToolStripMenuItem.Text = "Open OST";
            this.openPSTToolStripMenuItem.Click += new System.EventHandler(this.openPSTToolStripMenuItem_Click);
            this.openPSTToolStripMenuItem.MouseEnter += new System.EventHandler(this.openPSTToolStripMenuItem_MouseEnter);
            this.openPSTToolStripMenuItem.MouseLeave += new System.EventHandler(this.openPSTToolStripMenuItem_MouseLeave);
            // 
            // openScanToolStripMenuItem
            // 
            this.openScanToolStripMenuItem.Name = "openScanToolStripMenuItem";
            this.openScanToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.openScanToolStripMenuItem.Text = "Open Scan";
            this.openScanToolStripMenuItem.Click += new System.EventHandler(this.openScanToolStripMenuItem_Click);
            this.openScanToolStripMenuItem.MouseEnter += new System.EventHandler(this.openScanToolStripMenuItem_MouseEnter);
            this.openScanToolStripMenuItem.MouseLeave += new System.EventHandler(this.openScanToolStripMenuItem_MouseLeave);
            // 
            // saveScanToolStripMenuItem
            // 
            this.saveScanToolStripMenuItem.Name = "saveScanToolStripMenuItem";
            this.saveScanToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.saveScanToolStripMenuItem.Text = "Save Scan";
            this.saveScanToolStripMenuItem.Click += new System.EventHandler(this.saveScanToolStripMenuItem_Click);
            this.saveScanToolStripMenuItem.MouseEnter += new System.EventHandler(this.saveScanToolStripMenuItem_MouseEnter);
            this.saveScanToolStripMenuItem.MouseLeave += new System.EventHandler(this.saveScanToolStripMenuItem_MouseLeave);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            this.exportToolStripMenuItem.MouseEnter += new System.EventHandler(this.exportToolStripMenuItem_MouseEnter);
            this.exportToolStripMenuItem.MouseLeave += new System.EventHandler(this.exportToolStripMenuItem_MouseLeave);
            // 
            // recoverAsEMLToolStripMenuItem
            // 
            this.recoverAsEMLToolStripMenuItem.Name = "recoverAsEMLToolStripMenuItem";
            this.recoverAsEMLToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.recoverAsEMLToolStripMenuItem.Text = "Recover as EML";
            this.recoverAsEMLToolStripMenuItem.Click += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_Click);
            this.recoverAsEMLToolStripMenuItem.MouseEnter += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseEnter);
            this.recoverAsEMLToolStripMenuItem.MouseLeave += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseLeave);
            // 
            // recoverAsMSGToolStripMenuItem
            // 
            this.recoverAsMSGToolStripMenuItem.Name = "recoverAsMSGToolStripMenuItem";
            this.recoverAsMSGToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.recoverAsMSGToolStripMenuItem.Text = "Recover as MSG";
            this.recoverAsMSGToolStripMenuItem.Click += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_Click);
            this.recoverAsMSGToolStripMenuItem.MouseEnter += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseEnter);
            this.recoverAsMSGToolStripMenuItem.MouseLeave += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseLeave);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.closeToolStripMenuItem.MouseEnter += new System.EventHandler(this.closeToolStripMenuItem_MouseEnter);
            this.closeToolStripMenuItem.MouseLeave += new System.EventHandler(this.closeToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.MouseEnter += new System.EventHandler(this.exitToolStripMenuItem_MouseEnter);
            this.exitToolStripMenuItem.MouseLeave += new System.EventHandler(this.exitToolStripMenuItem_MouseLeave);
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionToolStripMenuItem.Text = "Option";
            this.optionToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.visitWebsiteToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.checkPrerequisiteToolStripMenuItem,
            this.activateToolStripMenuItem,
            this.aboutUsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpToolStripMenuItem_MouseEnter);
            this.helpToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpToolStripMenuItem_MouseLeave);
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            this.helpContentsToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpContentsToolStripMenuItem_MouseEnter);
            this.helpContentsToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpContentsToolStripMenuItem_MouseLeave);
            // 
            // visitWebsiteToolStripMenuItem
            // 
            this.visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
            this.visitWebsiteToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.visitWebsiteToolStripMenuItem.Text = "Visit Website";
            this.visitWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visitWebsiteToolStripMenuItem_Click);
            this.visitWebsiteToolStripMenuItem.MouseEnter += new System.EventHandler(this.visitWebsiteToolStripMenuItem_MouseEnter);
            this.visitWebsiteToolStripMenuItem.MouseLeave += new System.EventHandler(this.visitWebsiteToolStripMenuItem_MouseLeave);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.contactToolStripMenuItem.Text = "Contact Support";
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactSupportToolStripMenuItem_Click);
            this.contactToolStripMenuItem.MouseEnter += new System.EventHandler(this.contactToolStripMenuItem_MouseEnter);
            this.contactToolStripMenuItem.MouseLeave += new System.EventHandler(this.contactToolStripMenuItem_MouseLeave);
            // 
            // checkPrerequisiteToolStripMenuItem
            // 
            this.checkPrerequisiteToolStripMenuItem.Name = "checkPrerequisiteToolStripMenuItem";
            this.checkPrerequisiteToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.checkPrerequisiteToolStripMenuItem.Text = "Check Prerequisite";
            this.checkPrerequisiteToolStripMenuItem.Click += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_Click);
            this.checkPrerequisiteToolStripMenuItem.MouseEnter += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_MouseEnter);
            this.checkPrerequisiteToolStripMenuItem.MouseLeave += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_MouseLeave);
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.activateToolStripMenuItem.Text = "Activate";
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.activateToolStripMenuItem_Click);
            this.activateToolStripMenuItem.MouseEnter += new System.EventHandler(this.activateToolStripMenuItem_MouseEnter);
            this.activateToolStripMenuItem.MouseLeave += new System.EventHandler(this.activateToolStripMenuItem_MouseLeave);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            this.aboutUsToolStripMenuItem.MouseEnter += new System.EventHandler(this.aboutUsToolStripMenuItem_MouseEnter);
            this.aboutUsToolStripMenuItem.MouseLeave += new System.EventHandler(this.aboutUsToolStripMenuItem_MouseLeave);
            // 
            // mainToolBar
            // 
            this.mainToolBar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_OpenPST,
            this.toolStripSeparator2,
            this.Menu_OpenScan,
            this.toolStripSeparator6,
            this.Menu_SaveScan,
            this.toolStripSeparator5,
            this.Menu_ExportPST,
            this.toolStripSeparator9,
            this.Menu_ExportAsEML,
            this.toolStripSeparator10,
            this.Menu_ExportAsMSG,
            this.toolStripSeparator3,
            this.Menu_Close,
            this.toolStripSeparator8,
            this.Menu_ContactSupport,
            this.toolStripSeparator7,
            this.Menu_Help,
            this.toolStripSeparator4,
            this.Menu_Exit});
            this.mainToolBar.Location = new System.Drawing.Point(0, 24);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(984, 55);
            this.mainToolBar.TabIndex = 1;
            this.mainToolBar.Text = "mainToolBar";
            // 
            // Menu_OpenPST
            // 
            this.Menu_OpenPST.Image = ((System.Drawing.Image)(resources.GetObject("Menu_OpenPST.Image")));
            this.Menu_OpenPST.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_OpenPST.Name = "Menu_OpenPST";
            this.Menu_OpenPST.Size = new System.Drawing.Size(60, 52);
            this.Menu_OpenPST.Text = "Open OST";
            this.Menu_OpenPST.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_OpenPST.Click += new System.EventHandler(this.Menu_OpenPST_Click);
            this.Menu_OpenPST.MouseEnter += new System.EventHandler(this.Menu_OpenPST_MouseEnter);
            this.Menu_OpenPST.MouseLeave += new System.EventHandler(this.Menu_OpenPST_MouseLeave);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_OpenScan
            // 
            this.Menu_OpenScan.Image = ((System.Drawing.Image)(resources.GetObject("Menu_OpenScan.Image")));
            this.Menu_OpenScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_OpenScan.Name = "Menu_OpenScan";
            this.Menu_OpenScan.Size = new System.Drawing.Size(65, 52);
            this.Menu_OpenScan.Text = "Open Scan";
            this.Menu_OpenScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_OpenScan.Click += new System.EventHandler(this.Menu_OpenScan_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_SaveScan
            // 
            this.Menu_SaveScan.Image = ((System.Drawing.Image)(resources.GetObject("Menu_SaveScan.Image")));
            this.Menu_SaveScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_SaveScan.Name = "Menu_SaveScan";
            this.Menu_SaveScan.Size = new System.Drawing.Size(63, 52);
            this.Menu_SaveScan.Text = "Save Scan";
            this.Menu_SaveScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_SaveScan.Click += new System.EventHandler(this.Menu_SaveScan_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_ExportPST
            // 
            this.Menu_ExportPST.Image = ((System.Drawing.Image)(resources.GetObject("Menu_ExportPST.Image")));
            this.Menu_ExportPST.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_ExportPST.Name = "Menu_ExportPST";
            this.Menu_ExportPST.Size = new System.Drawing.Size(44, 52);
            this.Menu_ExportPST.Text = "Export";
            this.Menu_ExportPST.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_ExportPST.Click += new System.EventHandler(this.Menu_ExportPST_Click);
            this.Menu_ExportPST.MouseEnter += new System.EventHandler(this.Menu_ExportPST_MouseEnter);
            this.Menu_ExportPST.MouseLeave += new System.EventHandler(this.Menu_ExportPST_MouseLeave);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_ExportAsEML
            // 
            this.Menu_ExportAsEML.Image = ((System.Drawing.Image)(resources.GetObject("Menu_ExportAsEML.Image")));
            this.Menu_ExportAsEML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_ExportAsEML.Name = "Menu_ExportAsEML";
            this.Menu_ExportAsEML.Size = new System.Drawing.Size(95, 52);
            this.Menu_ExportAsEML.Text = "Recover as EML";
            this.Menu_ExportAsEML.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_ExportAsEML.Click += new System.EventHandler(this.Menu_ExportAsEML_Click);
            this.Menu_ExportAsEML.MouseEnter += new System.EventHandler(this.Menu_ExportAsEML_MouseEnter);
            this.Menu_ExportAsEML.MouseLeave += new System.EventHandler(this.Menu_ExportAsEML_MouseLeave);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_ExportAsMSG
            // 
            this.Menu_ExportAsMSG.Image = ((System.Drawing.Image)(resources.GetObject("Menu_ExportAsMSG.Image")));
            this.Menu_ExportAsMSG.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_ExportAsMSG.Name = "Menu_ExportAsMSG";
            this.Menu_ExportAsMSG.Size = new System.Drawing.Size(97, 52);
            this.Menu_ExportAsMSG.Text = "Recover as MSG";
            this.Menu_ExportAsMSG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_ExportAsMSG.Click += new System.EventHandler(this.Menu_ExportAsMSG_Click);
            this.Menu_ExportAsMSG.MouseEnter += new System.EventHandler(this.Menu_ExportAsMSG_MouseEnter);
            this.Menu_ExportAsMSG.MouseLeave += new System.EventHandler(this.Menu_ExportAsMSG_MouseLeave);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_Close
            // 
            this.Menu_Close.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Close.Image")));
            this.Menu_Close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Close.Name = "Menu_Close";
            this.Menu_Close.Size = new System.Drawing.Size(40, 52);
            this.Menu_Close.Text = "Close";
            this.Menu_Close.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_Close.Click += new System.EventHandler(this.Menu_Close_Click);
            this.Menu_Close.MouseEnter += new System.EventHandler(this.Menu_Close_MouseEnter);
            this.Menu_Close.MouseLeave += new System.EventHandler(this.Menu_Close_MouseLeave);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_ContactSupport
            // 
            this.Menu_ContactSupport.Image = ((System.Drawing.Image)(resources.GetObject("Menu_ContactSupport.Image")));
            this.Menu_ContactSupport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_ContactSupport.Name = "Menu_ContactSupport";
            this.Menu_ContactSupport.Size = new System.Drawing.Size(98, 52);
            this.Menu_ContactSupport.Text = "Contact Support";
            this.Menu_ContactSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_ContactSupport.Click += new System.EventHandler(this.Menu_ContactSupport_Click);
            this.Menu_ContactSupport.MouseEnter += new System.EventHandler(this.Menu_ContactSupport_MouseEnter);
            this.Menu_ContactSupport.MouseLeave += new System.EventHandler(this.Menu_ContactSupport_MouseLeave);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_Help
            // 
            this.Menu_Help.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Help.Image")));
            this.Menu_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(36, 52);
            this.Menu_Help.Text = "Help";
            this.Menu_Help.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_Help.Click += new System.EventHandler(this.Menu_Help_Click);
            this.Menu_Help.MouseEnter += new System.EventHandler(this.Menu_Help_MouseEnter);
            this.Menu_Help.MouseLeave += new System.EventHandler(this.Menu_Help_MouseLeave);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 55);
            // 
            // Menu_Exit
            // 
            this.Menu_Exit.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Exit.Image")));
            this.Menu_Exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Size = new System.Drawing.Size(36, 52);
            this.Menu_Exit.Text = "Exit";
            this.Menu_Exit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.Menu_Exit.Click += new System.EventHandler(this.Menu_Exit_Click);
            this.Menu_Exit.MouseEnter += new System.EventHandler(this.Menu_Exit_MouseEnter);
            this.Menu_Exit.MouseLeave += new System.EventHandler(this.Menu_Exit_MouseLeave);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressStatusLabel,
            this.progressBar,
            this.progressPercentLabel});
            this.statusBar.Location = new System.Drawing.Point(0, 640);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(984, 22);
            this.statusBar.TabIndex = 6;
            this.statusBar.Text = "statusBar";
            // 
            // progressStatusLabel
            // 
            this.progressStatusLabel.Name = "progressStatusLabel";
            this.progressStatusLabel.Size = new System.Drawing.Size(969, 17);
            this.progressStatusLabel.Spring = true;
            this.progressStatusLabel.Text = "Ready";
            this.progressStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            this.progressBar.Visible = false;
            // 
            // progressPercentLabel
            // 
            this.progressPercentLabel.Name = "progressPercentLabel";
            this.progressPercentLabel.Size = new System.Drawing.Size(30, 17);
            this.progressPercentLabel.Text = "0 %";
            this.progressPercentLabel.Visible = false;
            // 
            // imagePanel
            // 
            this.imagePanel.BackColor = System.Drawing.Color.SteelBlue;
            this.imagePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imagePanel.BackgroundImage")));
            this.imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.imagePanel.Location = new System.Drawing.Point(0, 79);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(984, 40);
            this.imagePanel.TabIndex = 2;
            this.imagePanel.MouseEnter += new System.EventHandler(this.imagePanel_MouseEnter);
            this.imagePanel.MouseLeave += new System.EventHandler(this.imagePanel_MouseLeave);
            // 
            // folderTree
            // 
            this.folderTree.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.folderTree.CheckBoxes = true;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.folderTree.HideSelection = false;
            this.folderTree.ImageKey = "Folders.ico";
            this.folderTree.ImageList = this.mainImages;
            this.folderTree.ItemHeight = 19;
            this.folderTree.Location = new System.Drawing.Point(0, 119);
            this.folderTree.Name = "folderTree";
            treeNode1.ImageKey = "Outlook.ico";
            treeNode1.Name = "Top of Personal Folders";
            treeNode1.SelectedImageKey = "Outlook.ico";
            treeNode1.Text = "Top of Personal Folders";
            this.folderTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.folderTree.SelectedImageKey = "Folders.ico";
            this.folderTree.ShowNodeToolTips = true;
            this.folderTree.Size = new System.Drawing.Size(250, 521);
            this.folderTree.TabIndex = 3;
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterCheck);
            this.folderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterSelect);
            this.folderTree.MouseEnter += new System.EventHandler(this.folderTree_MouseEnter);
            this.folderTree.MouseLeave += new System.EventHandler(this.folderTree_MouseLeave);
            // 
            // mainImages
            // 
            this.mainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImages.ImageStream")));
            this.mainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImages.Images.SetKeyName(0, "Outlook.ico");
            this.mainImages.Images.SetKeyName(1, "Inbox.ico");
            this.mainImages.Images.SetKeyName(2, "Outbox.ico");
            this.mainImages.Images.SetKeyName(3, "SentItems.ico");
            this.mainImages.Images.SetKeyName(4, "drafts.gif");
            this.mainImages.Images.SetKeyName(5, "JunkEmail.ico");
            this.mainImages.Images.SetKeyName(6, "DeletedItems.ico");
            this.mainImages.Images.SetKeyName(7, "Contacts.ico");
            this.mainImages.Images.SetKeyName(8, "Journals.ico");
            this.mainImages.Images.SetKeyName(9, "Notes.ico");
            this.mainImages.Images.SetKeyName(10, "Tasks.ico");
            this.mainImages.Images.SetKeyName(11, "Calendar.ico");
            this.mainImages.Images.SetKeyName(12, "SearchFolders.ico");
            this.mainImages.Images.SetKeyName(13, "Folders.ico");
            this.mainImages.Images.SetKeyName(14, "Groups.ico");
            this.mainImages.Images.SetKeyName(15, "icon2.ico");
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.SteelBlue;
            this.splitter1.Location = new System.Drawing.Point(250, 119);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 521);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // contentGrid
            // 
            this.contentGrid.AllowUserToAddRows = false;
            this.contentGrid.AllowUserToDeleteRows = false;
            this.contentGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.contentGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.contentGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.contentGrid.BackgroundColor = System.Drawing.Color.White;
            this.contentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.contentGrid.Location = new System.Drawing.Point(253, 119);
            this.contentGrid.MultiSelect = false;
            this.contentGrid.Name = "contentGrid";
            this.contentGrid.ReadOnly = true;
            this.contentGrid.RowHeadersVisible = false;
            this.contentGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.contentGrid.Size = new System.Drawing.Size(731, 521);
            this.contentGrid.TabIndex = 5;
            this.contentGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.contentGrid_CellPainting);
            this.contentGrid.MouseEnter += new System.EventHandler(this.contentGrid_MouseEnter);
            this.contentGrid.MouseLeave += new System.EventHandler(this.contentGrid_MouseLeave);
            // 
            // mainImages2
            // 
            this.mainImages2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.mainImages2.ImageSize = new System.Drawing.Size(32, 32);
            this.mainImages2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // scanThread
            // 
            this.scanThread.WorkerReportsProgress = true;
            this.scanThread.WorkerSupportsCancellation = true;
            this.scanThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scanThread_DoWork);
            this.scanThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scanThread_RunWorkerCompleted);
            // 
            // exportThread
            // 
            this.exportThread.WorkerSupportsCancellation = true;
            // 
            // exportThreadAsMSG
            // 
            this.exportThreadAsMSG.DoWork += new System.ComponentModel.DoWorkEventHandler(this.exportThreadAsMSG_DoWork);
            this.exportThreadAsMSG.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.exportThreadAsMSG_RunWorkerCompleted);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.contentGrid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.imagePanel);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex OST Recovery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
