namespace PrinoVex.Recovery.PST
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openPSTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SaveAsPST = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsEMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMSGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitPSTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverAsEMLToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.recoverAsMSGToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visitWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkPrerequisiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerPreRequisiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutUsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.Menu_OpenPST = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_OpenScan = new System.Windows.Forms.ToolStripButton();
            this.Menu_SaveScan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ExportPST = new System.Windows.Forms.ToolStripButton();
            this.Menu_SplitPST = new System.Windows.Forms.ToolStripButton();
            this.Menu_ExportAsEML = new System.Windows.Forms.ToolStripButton();
            this.Menu_ExportAsMSG = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Close = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_ContactSupport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.buyOnline = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Exit = new System.Windows.Forms.ToolStripButton();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.progressStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressPercentLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainImages = new System.Windows.Forms.ImageList(this.components);
            this.mainImages2 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.imagePanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelForUsrControl = new System.Windows.Forms.Panel();
            this.mainMenu.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.imagePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.buyOnlineToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1050, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openPSTToolStripMenuItem,
            this.openScanToolStripMenuItem,
            this.saveScanToolStripMenuItem,
            this.toolStripSeparator1,
            this.MenuItemSaveAs,
            this.MenuItem_SaveAsPST,
            this.saveAsEMLToolStripMenuItem,
            this.saveAsMSGToolStripMenuItem,
            this.splitPSTToolStripMenuItem,
            this.toolStripSeparator9,
            this.exportToolStripMenuItem1,
            this.recoverAsEMLToolStripMenuItem1,
            this.recoverAsMSGToolStripMenuItem1,
            this.toolStripSeparator10,
            this.toolStripMenuItemRecentFiles,
            this.toolStripSeparator11,
            this.closeToolStripMenuItem,
            this.toolStripSeparator12,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.fileToolStripMenuItem.MouseEnter += new System.EventHandler(this.fileToolStripMenuItem_MouseEnter);
            this.fileToolStripMenuItem.MouseLeave += new System.EventHandler(this.fileToolStripMenuItem_MouseLeave);
            // 
            // openPSTToolStripMenuItem
            // 
            this.openPSTToolStripMenuItem.Name = "openPSTToolStripMenuItem";
            this.openPSTToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openPSTToolStripMenuItem.Text = "Open";
            this.openPSTToolStripMenuItem.Click += new System.EventHandler(this.openPSTToolStripMenuItem_Click);
            this.openPSTToolStripMenuItem.MouseEnter += new System.EventHandler(this.openPSTToolStripMenuItem_MouseEnter);
            this.openPSTToolStripMenuItem.MouseLeave += new System.EventHandler(this.openPSTToolStripMenuItem_MouseLeave);
            // 
            // openScanToolStripMenuItem
            // 
            this.openScanToolStripMenuItem.Name = "openScanToolStripMenuItem";
            this.openScanToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openScanToolStripMenuItem.Text = "Open Scan";
            this.openScanToolStripMenuItem.Click += new System.EventHandler(this.openScanToolStripMenuItem_Click);
            this.openScanToolStripMenuItem.MouseEnter += new System.EventHandler(this.openScanToolStripMenuItem_MouseEnter);
            this.openScanToolStripMenuItem.MouseLeave += new System.EventHandler(this.openScanToolStripMenuItem_MouseLeave);
            // 
            // saveScanToolStripMenuItem
            // 
            this.saveScanToolStripMenuItem.Name = "saveScanToolStripMenuItem";
            this.saveScanToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveScanToolStripMenuItem.Text = "Save Scan";
            this.saveScanToolStripMenuItem.Click += new System.EventHandler(this.saveScanToolStripMenuItem_Click);
            this.saveScanToolStripMenuItem.MouseEnter += new System.EventHandler(this.saveScanToolStripMenuItem_MouseEnter);
            this.saveScanToolStripMenuItem.MouseLeave += new System.EventHandler(this.saveScanToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // MenuItemSaveAs
            // 
            this.MenuItemSaveAs.Name = "MenuItemSaveAs";
            this.MenuItemSaveAs.Size = new System.Drawing.Size(180, 22);
            this.MenuItemSaveAs.Text = "Save As...";
            this.MenuItemSaveAs.Click += new System.EventHandler(this.MenuItemSaveAs_Click);
            this.MenuItemSaveAs.MouseEnter += new System.EventHandler(this.MenuItemSaveAs_MouseEnter);
            this.MenuItemSaveAs.MouseLeave += new System.EventHandler(this.MenuItemSaveAs_MouseLeave);
            // 
            // MenuItem_SaveAsPST
            // 
            this.MenuItem_SaveAsPST.Name = "MenuItem_SaveAsPST";
            this.MenuItem_SaveAsPST.Size = new System.Drawing.Size(180, 22);
            this.MenuItem_SaveAsPST.Text = "Save As PST";
            this.MenuItem_SaveAsPST.Click += new System.EventHandler(this.MenuItem_SaveAsPST_Click);
            this.MenuItem_SaveAsPST.MouseEnter += new System.EventHandler(this.MenuItem_SaveAsPST_MouseEnter);
            this.MenuItem_SaveAsPST.MouseLeave += new System.EventHandler(this.MenuItem_SaveAsPST_MouseLeave);
            // 
            // saveAsEMLToolStripMenuItem
            // 
            this.saveAsEMLToolStripMenuItem.Name = "saveAsEMLToolStripMenuItem";
            this.saveAsEMLToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveAsEMLToolStripMenuItem.Text = "Save As EML";
            this.saveAsEMLToolStripMenuItem.Click += new System.EventHandler(this.saveAsEMLToolStripMenuItem_Click);
            this.saveAsEMLToolStripMenuItem.MouseEnter += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseEnter);
            this.saveAsEMLToolStripMenuItem.MouseLeave += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseLeave);
            // 
            // saveAsMSGToolStripMenuItem
            // 
            this.saveAsMSGToolStripMenuItem.Name = "saveAsMSGToolStripMenuItem";
            this.saveAsMSGToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.saveAsMSGToolStripMenuItem.Text = "Save As MSG";
            this.saveAsMSGToolStripMenuItem.Click += new System.EventHandler(this.saveAsMSGToolStripMenuItem_Click);
            this.saveAsMSGToolStripMenuItem.MouseEnter += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseEnter);
            this.saveAsMSGToolStripMenuItem.MouseLeave += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseLeave);
            // 
            // splitPSTToolStripMenuItem
            // 
            this.splitPSTToolStripMenuItem.Name = "splitPSTToolStripMenuItem";
            this.splitPSTToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.splitPSTToolStripMenuItem.Text = "Split PST";
            this.splitPSTToolStripMenuItem.Click += new System.EventHandler(this.splitPSTToolStripMenuItem_Click);
            this.splitPSTToolStripMenuItem.MouseEnter += new System.EventHandler(this.splitPSTToolStripMenuItem_MouseEnter);
            this.splitPSTToolStripMenuItem.MouseLeave += new System.EventHandler(this.splitPSTToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            this.exportToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.exportToolStripMenuItem1.Text = "Export PST";
            this.exportToolStripMenuItem1.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            this.exportToolStripMenuItem1.MouseEnter += new System.EventHandler(this.exportToolStripMenuItem_MouseEnter);
            this.exportToolStripMenuItem1.MouseLeave += new System.EventHandler(this.exportToolStripMenuItem_MouseLeave);
            // 
            // recoverAsEMLToolStripMenuItem1
            // 
            this.recoverAsEMLToolStripMenuItem1.Name = "recoverAsEMLToolStripMenuItem1";
            this.recoverAsEMLToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.recoverAsEMLToolStripMenuItem1.Text = "Recover As EML";
            this.recoverAsEMLToolStripMenuItem1.Click += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_Click);
            this.recoverAsEMLToolStripMenuItem1.MouseEnter += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseEnter_1);
            this.recoverAsEMLToolStripMenuItem1.MouseLeave += new System.EventHandler(this.recoverAsEMLToolStripMenuItem_MouseLeave_1);
            // 
            // recoverAsMSGToolStripMenuItem1
            // 
            this.recoverAsMSGToolStripMenuItem1.Name = "recoverAsMSGToolStripMenuItem1";
            this.recoverAsMSGToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.recoverAsMSGToolStripMenuItem1.Text = "Recover As MSG";
            this.recoverAsMSGToolStripMenuItem1.Click += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_Click);
            this.recoverAsMSGToolStripMenuItem1.MouseEnter += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseEnter_1);
            this.recoverAsMSGToolStripMenuItem1.MouseLeave += new System.EventHandler(this.recoverAsMSGToolStripMenuItem_MouseLeave_1);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItemRecentFiles
            // 
            this.toolStripMenuItemRecentFiles.Name = "toolStripMenuItemRecentFiles";
            this.toolStripMenuItemRecentFiles.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRecentFiles.Text = "Recent Files";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(177, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.closeToolStripMenuItem.MouseEnter += new System.EventHandler(this.closeToolStripMenuItem_MouseEnter);
            this.closeToolStripMenuItem.MouseLeave += new System.EventHandler(this.closeToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(177, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.MouseEnter += new System.EventHandler(this.exitToolStripMenuItem_MouseEnter);
            this.exitToolStripMenuItem.MouseLeave += new System.EventHandler(this.exitToolStripMenuItem_MouseLeave);
            // 
            // buyOnlineToolStripMenuItem
            // 
            this.buyOnlineToolStripMenuItem.Name = "buyOnlineToolStripMenuItem";
            this.buyOnlineToolStripMenuItem.Size = new System.Drawing.Size(78, 20);
            this.buyOnlineToolStripMenuItem.Text = "&Buy Online";
            this.buyOnlineToolStripMenuItem.Click += new System.EventHandler(this.buyOnlineToolStripMenuItem_Click);
            this.buyOnlineToolStripMenuItem.MouseEnter += new System.EventHandler(this.buyOnlineToolStripMenuItem_MouseEnter);
            this.buyOnlineToolStripMenuItem.MouseLeave += new System.EventHandler(this.buyOnlineToolStripMenuItem_MouseLeave);
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionToolStripMenuItem.Text = "&Options";
            this.optionToolStripMenuItem.Click += new System.EventHandler(this.optionToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentsToolStripMenuItem,
            this.activateToolStripMenuItem,
            this.visitWebsiteToolStripMenuItem,
            this.contactToolStripMenuItem,
            this.checkPrerequisiteToolStripMenuItem,
            this.registerPreRequisiteToolStripMenuItem,
            this.toolStripSeparator15,
            this.aboutUsToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpToolStripMenuItem_MouseEnter);
            this.helpToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpToolStripMenuItem_MouseLeave);
            // 
            // helpContentsToolStripMenuItem
            // 
            this.helpContentsToolStripMenuItem.Name = "helpContentsToolStripMenuItem";
            this.helpContentsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.helpContentsToolStripMenuItem.Text = "Help Contents";
            this.helpContentsToolStripMenuItem.Click += new System.EventHandler(this.helpContentsToolStripMenuItem_Click);
            this.helpContentsToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpContentsToolStripMenuItem_MouseEnter);
            this.helpContentsToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpContentsToolStripMenuItem_MouseLeave);
            // 
            // activateToolStripMenuItem
            // 
            this.activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            this.activateToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.activateToolStripMenuItem.Text = "Activate";
            this.activateToolStripMenuItem.Click += new System.EventHandler(this.activateToolStripMenuItem_Click);
            this.activateToolStripMenuItem.MouseEnter += new System.EventHandler(this.activateToolStripMenuItem_MouseEnter);
            this.activateToolStripMenuItem.MouseLeave += new System.EventHandler(this.activateToolStripMenuItem_MouseLeave);
            // 
            // visitWebsiteToolStripMenuItem
            // 
            this.visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
            this.visitWebsiteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.visitWebsiteToolStripMenuItem.Text = "Visit Website";
            this.visitWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visitWebsiteToolStripMenuItem_Click);
            this.visitWebsiteToolStripMenuItem.MouseEnter += new System.EventHandler(this.visitWebsiteToolStripMenuItem_MouseEnter);
            this.visitWebsiteToolStripMenuItem.MouseLeave += new System.EventHandler(this.visitWebsiteToolStripMenuItem_MouseLeave);
            // 
            // contactToolStripMenuItem
            // 
            this.contactToolStripMenuItem.Name = "contactToolStripMenuItem";
            this.contactToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.contactToolStripMenuItem.Text = "Contact Support";
            this.contactToolStripMenuItem.Click += new System.EventHandler(this.contactSupportToolStripMenuItem_Click);
            this.contactToolStripMenuItem.MouseEnter += new System.EventHandler(this.contactToolStripMenuItem_MouseEnter);
            this.contactToolStripMenuItem.MouseLeave += new System.EventHandler(this.contactToolStripMenuItem_MouseLeave);
            // 
            // checkPrerequisiteToolStripMenuItem
            // 
            this.checkPrerequisiteToolStripMenuItem.Name = "checkPrerequisiteToolStripMenuItem";
            this.checkPrerequisiteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.checkPrerequisiteToolStripMenuItem.Text = "Check Prerequisite";
            this.checkPrerequisiteToolStripMenuItem.Click += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_Click);
            this.checkPrerequisiteToolStripMenuItem.MouseEnter += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_MouseEnter);
            this.checkPrerequisiteToolStripMenuItem.MouseLeave += new System.EventHandler(this.checkPrerequisiteToolStripMenuItem_MouseLeave);
            // 
            // registerPreRequisiteToolStripMenuItem
            // 
            this.registerPreRequisiteToolStripMenuItem.Name = "registerPreRequisiteToolStripMenuItem";
            this.registerPreRequisiteToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.registerPreRequisiteToolStripMenuItem.Text = "Register Prerequisite";
            this.registerPreRequisiteToolStripMenuItem.Click += new System.EventHandler(this.registerPreRequisiteToolStripMenuItem_Click);
            this.registerPreRequisiteToolStripMenuItem.MouseEnter += new System.EventHandler(this.registerPreRequisiteToolStripMenuItem_MouseEnter);
            this.registerPreRequisiteToolStripMenuItem.MouseLeave += new System.EventHandler(this.registerPreRequisiteToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(197, 6);
            // 
            // aboutUsToolStripMenuItem
            // 
            this.aboutUsToolStripMenuItem.Name = "aboutUsToolStripMenuItem";
            this.aboutUsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.aboutUsToolStripMenuItem.Text = "About Us";
            this.aboutUsToolStripMenuItem.Click += new System.EventHandler(this.aboutUsToolStripMenuItem_Click);
            this.aboutUsToolStripMenuItem.MouseEnter += new System.EventHandler(this.aboutUsToolStripMenuItem_MouseEnter);
            this.aboutUsToolStripMenuItem.MouseLeave += new System.EventHandler(this.aboutUsToolStripMenuItem_MouseLeave);
            // 
            // mainToolBar
            // 
            this.mainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_OpenPST,
            this.toolStripSeparator2,
            this.Menu_OpenScan,
            this.Menu_SaveScan,
            this.toolStripSeparator6,
            this.Menu_ExportPST,
            this.Menu_SplitPST,
            this.Menu_ExportAsEML,
            this.Menu_ExportAsMSG,
            this.toolStripSeparator3,
            this.Menu_Close,
            this.toolStripSeparator7,
            this.Menu_ContactSupport,
            this.toolStripSeparator8,
            this.Menu_Help,
            this.toolStripSeparator13,
            this.buyOnline,
            this.toolStripSeparator4,
            this.Menu_Exit});
            this.mainToolBar.Location = new System.Drawing.Point(0, 24);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(1050, 25);
            this.mainToolBar.TabIndex = 1;
            this.mainToolBar.Text = "mainToolBar";
            this.mainToolBar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolBar_ItemClicked_1);
            // 
            // Menu_OpenPST
            // 
            this.Menu_OpenPST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_OpenPST.Name = "Menu_OpenPST";
            this.Menu_OpenPST.Size = new System.Drawing.Size(40, 22);
            this.Menu_OpenPST.Text = "Open";
            this.Menu_OpenPST.Click += new System.EventHandler(this.Menu_OpenPST_Click);
            this.Menu_OpenPST.MouseEnter += new System.EventHandler(this.Menu_OpenPST_MouseEnter);
            this.Menu_OpenPST.MouseLeave += new System.EventHandler(this.Menu_OpenPST_MouseLeave);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_OpenScan
            // 
            this.Menu_OpenScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_OpenScan.Name = "Menu_OpenScan";
            this.Menu_OpenScan.Size = new System.Drawing.Size(66, 22);
            this.Menu_OpenScan.Text = "Open Scan";
            this.Menu_OpenScan.Click += new System.EventHandler(this.Menu_OpenScan_Click);
            this.Menu_OpenScan.MouseEnter += new System.EventHandler(this.openScanToolStripMenuItem_MouseEnter);
            this.Menu_OpenScan.MouseLeave += new System.EventHandler(this.openScanToolStripMenuItem_MouseLeave);
            // 
            // Menu_SaveScan
            // 
            this.Menu_SaveScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_SaveScan.Name = "Menu_SaveScan";
            this.Menu_SaveScan.Size = new System.Drawing.Size(64, 22);
            this.Menu_SaveScan.Text = "Save Scan";
            this.Menu_SaveScan.Click += new System.EventHandler(this.Menu_SaveScan_Click);
            this.Menu_SaveScan.MouseEnter += new System.EventHandler(this.saveScanToolStripMenuItem_MouseEnter);
            this.Menu_SaveScan.MouseLeave += new System.EventHandler(this.saveScanToolStripMenuItem_MouseLeave);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_ExportPST
            // 
            this.Menu_ExportPST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_ExportPST.Name = "Menu_ExportPST";
            this.Menu_ExportPST.Size = new System.Drawing.Size(45, 22);
            this.Menu_ExportPST.Text = "Export";
            this.Menu_ExportPST.Click += new System.EventHandler(this.Menu_ExportPST_Click);
            this.Menu_ExportPST.MouseEnter += new System.EventHandler(this.Menu_ExportPST_MouseEnter);
            this.Menu_ExportPST.MouseLeave += new System.EventHandler(this.Menu_ExportPST_MouseLeave);
            // 
            // Menu_SplitPST
            // 
            this.Menu_SplitPST.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_SplitPST.Name = "Menu_SplitPST";
            this.Menu_SplitPST.Size = new System.Drawing.Size(57, 22);
            this.Menu_SplitPST.Text = "Split PST";
            this.Menu_SplitPST.Click += new System.EventHandler(this.Menu_SplitPST_Click);
            this.Menu_SplitPST.MouseEnter += new System.EventHandler(this.Menu_SplitPST_MouseEnter);
            this.Menu_SplitPST.MouseLeave += new System.EventHandler(this.Menu_SplitPST_MouseLeave);
            // 
            // Menu_ExportAsEML
            // 
            this.Menu_ExportAsEML.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_ExportAsEML.Name = "Menu_ExportAsEML";
            this.Menu_ExportAsEML.Size = new System.Drawing.Size(69, 22);
            this.Menu_ExportAsEML.Text = "Export EML";
            this.Menu_ExportAsEML.Click += new System.EventHandler(this.Menu_ExportAsEML_Click);
            this.Menu_ExportAsEML.MouseEnter += new System.EventHandler(this.Menu_ExportAsEML_MouseEnter);
            this.Menu_ExportAsEML.MouseLeave += new System.EventHandler(this.Menu_ExportAsEML_MouseLeave);
            // 
            // Menu_ExportAsMSG
            // 
            this.Menu_ExportAsMSG.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_ExportAsMSG.Name = "Menu_ExportAsMSG";
            this.Menu_ExportAsMSG.Size = new System.Drawing.Size(71, 22);
            this.Menu_ExportAsMSG.Text = "Export MSG";
            this.Menu_ExportAsMSG.Click += new System.EventHandler(this.Menu_ExportAsMSG_Click);
            this.Menu_ExportAsMSG.MouseEnter += new System.EventHandler(this.Menu_ExportAsMSG_MouseEnter);
            this.Menu_ExportAsMSG.MouseLeave += new System.EventHandler(this.Menu_ExportAsMSG_MouseLeave);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_Close
            // 
            this.Menu_Close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_Close.Name = "Menu_Close";
            this.Menu_Close.Size = new System.Drawing.Size(40, 22);
            this.Menu_Close.Text = "Close";
            this.Menu_Close.Click += new System.EventHandler(this.Menu_Close_Click);
            this.Menu_Close.MouseEnter += new System.EventHandler(this.Menu_Close_MouseEnter);
            this.Menu_Close.MouseLeave += new System.EventHandler(this.Menu_Close_MouseLeave);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_ContactSupport
            // 
            this.Menu_ContactSupport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_ContactSupport.Name = "Menu_ContactSupport";
            this.Menu_ContactSupport.Size = new System.Drawing.Size(97, 22);
            this.Menu_ContactSupport.Text = "Contact Support";
            this.Menu_ContactSupport.Click += new System.EventHandler(this.Menu_ContactSupport_Click);
            this.Menu_ContactSupport.MouseEnter += new System.EventHandler(this.Menu_ContactSupport_MouseEnter);
            this.Menu_ContactSupport.MouseLeave += new System.EventHandler(this.Menu_ContactSupport_MouseLeave);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_Help
            // 
            this.Menu_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(36, 22);
            this.Menu_Help.Text = "Help";
            this.Menu_Help.Click += new System.EventHandler(this.Menu_Help_Click);
            this.Menu_Help.MouseEnter += new System.EventHandler(this.Menu_Help_MouseEnter);
            this.Menu_Help.MouseLeave += new System.EventHandler(this.Menu_Help_MouseLeave);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // buyOnline
            // 
            this.buyOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buyOnline.Name = "buyOnline";
            this.buyOnline.Size = new System.Drawing.Size(69, 22);
            this.buyOnline.Text = "Buy Online";
            this.buyOnline.Click += new System.EventHandler(this.buyOnline_Click);
            this.buyOnline.MouseEnter += new System.EventHandler(this.buyOnline_MouseEnter);
            this.buyOnline.MouseLeave += new System.EventHandler(this.buyOnline_MouseLeave);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // Menu_Exit
            // 
            this.Menu_Exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Size = new System.Drawing.Size(29, 22);
            this.Menu_Exit.Text = "Exit";
            this.Menu_Exit.Click += new System.EventHandler(this.Menu_Exit_Click);
            this.Menu_Exit.MouseEnter += new System.EventHandler(this.Menu_Exit_MouseEnter);
            this.Menu_Exit.MouseLeave += new System.EventHandler(this.Menu_Exit_MouseLeave);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressStatusLabel,
            this.progressPercentLabel,
            this.progressBar});
            this.statusBar.Location = new System.Drawing.Point(0, 578);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(1050, 22);
            this.statusBar.TabIndex = 3;
            this.statusBar.Text = "statusBar";
            // 
            // progressStatusLabel
            // 
            this.progressStatusLabel.Name = "progressStatusLabel";
            this.progressStatusLabel.Size = new System.Drawing.Size(1035, 17);
            this.progressStatusLabel.Spring = true;
            this.progressStatusLabel.Text = "Ready";
            this.progressStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressPercentLabel
            // 
            this.progressPercentLabel.Name = "progressPercentLabel";
            this.progressPercentLabel.Size = new System.Drawing.Size(30, 17);
            this.progressPercentLabel.Text = "0 %";
            this.progressPercentLabel.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            this.progressBar.Visible = false;
            // 
            // mainImages
            // 
            this.mainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImages.ImageStream")));
            this.mainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImages.Images.SetKeyName(0, "Calendar.ico");
            this.mainImages.Images.SetKeyName(1, "Contacts.ico");
            this.mainImages.Images.SetKeyName(2, "Groups.ico");
            this.mainImages.Images.SetKeyName(3, "icon2.ico");
            this.mainImages.Images.SetKeyName(4, "Journals.ico");
            this.mainImages.Images.SetKeyName(5, "Notes.ico");
            this.mainImages.Images.SetKeyName(6, "Tasks.ico");
            // 
            // mainImages2
            // 
            this.mainImages2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.mainImages2.ImageSize = new System.Drawing.Size(16, 16);
            this.mainImages2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.imagePanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelForUsrControl, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 49);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1050, 529);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // imagePanel
            // 
            this.imagePanel.BackColor = System.Drawing.Color.White;
            this.imagePanel.Controls.Add(this.label1);
            this.imagePanel.Controls.Add(this.panel2);
            this.imagePanel.Controls.Add(this.panel1);
            this.imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagePanel.Location = new System.Drawing.Point(0, 0);
            this.imagePanel.Margin = new System.Windows.Forms.Padding(0);
            this.imagePanel.Name = "imagePanel";
            this.imagePanel.Size = new System.Drawing.Size(1050, 56);
            this.imagePanel.TabIndex = 0;
            this.imagePanel.MouseEnter += new System.EventHandler(this.imagePanel_MouseEnter);
            this.imagePanel.MouseLeave += new System.EventHandler(this.imagePanel_MouseLeave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(60, 56);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(60, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Location = new System.Drawing.Point(66, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "One click recovery of personal storage table (pst) file.";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(850, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 56);
            this.panel2.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(200, 56);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // panelForUsrControl
            // 
            this.panelForUsrControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForUsrControl.Location = new System.Drawing.Point(0, 56);
            this.panelForUsrControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelForUsrControl.Name = "panelForUsrControl";
            this.panelForUsrControl.Size = new System.Drawing.Size(1050, 473);
            this.panelForUsrControl.TabIndex = 1;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1050, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PST Recovery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.imagePanel.ResumeLayout(false);
            this.imagePanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
