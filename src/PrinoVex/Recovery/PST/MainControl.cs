/*
 * Shows the folders recovered from one PST file as a checkbox tree, lists the items of the
 * selected folder in a grid with a preview pane below it, and exports the checked folders. Three
 * BackgroundWorkers carry the work: Init starts scanThread, which opens the file through the
 * static reader and ends in populateTree. A tree selection starts loadGridThread, which fills
 * m_objDataTable in populateDataTable and binds it when done. RecoverAs starts Convert_Thread,
 * which collects the checked folders and hands each one to ReadPST. The workers share
 * m_strDisplayMsg as status text, and their completed handlers both read it and decide on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PrinoVex.Gadgets;
using PrinoVex.Recovery.Email;
using PrinoVex.UIFramework;
using System.IO;

using System.Text.RegularExpressions;

using System.Runtime.InteropServices;
using EmailRecovery.Common;



namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// The control has two parts: the tree on the left and a details panel on the right. In the
    /// details panel the grid sits above the preview panel, which holds the MSGPreview control as
    /// its only child.
    /// </summary>
    public class MainControl : UserControl, IProcessControl
    {

        #region variable declaration
        /// <summary>
        /// Read once per instance from settings and passed as the first argument to every
        /// Util.ShowAlert call in this class.
        /// </summary>
        private string Company_Name = Settings.GetSettingValue("BrandName");

        /// <summary>
        /// Passed to ExceptionLogger.LogError by startConversion so its log entries carry this
        /// class name.
        /// </summary>
        private string m_strClassName = "MainControl";

        // Static member variable to refer to the PSTReaderManager class instance
        internal static PrinoVex.Recovery.Email.PSTReaderManager pstReaderGenericObj = null;


        /// <summary>
        /// Each catch block in this class writes both the exception message and its stack trace to
        /// this logger at Fatal level.
        /// </summary>
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        // Item type codes returned by Folder.GetItem
        private const int ITEM_CONTACT = 1;
        /// <summary>
        /// These codes are compared with the itemType that GetItem returns. An item whose code
        /// matches none of them keeps the "IPM.Note" entry type and empty columns in
        /// populateDataTable. populateEmailFields previews only ITEM_MESSAGE.
        /// </summary>
        private const int ITEM_APPOINTMENT = 2;
        private const int ITEM_DISTLIST = 3;
        private const int ITEM_MESSAGE = 4;
        private const int ITEM_STICKYNOTE = 5;
        private const int ITEM_TASK = 6;
        private const int ITEM_JOURNAL = 13;

        #region Variable declaration
        /// <summary>
        /// Only CheckFileFormat assigns these two fields. Which one it sets depends on the run-time
        /// type of pstReaderGenericObj.
        /// </summary>
        private PSTReader64Bit PSTunicodeObject;
        private PSTReader32Bit PSTAsciiObject;

        /// <summary>
        /// Despite the name, this list holds Folder objects, not strings: the Tag of each checked
        /// tree node. totalSelectedItems fills it, and startConversion clears it before each run.
        /// </summary>
        private ArrayList m_strArryList = new ArrayList();

        /// <summary>
        /// RecoverAs stores these three options on the UI thread, and startConversion reads them on
        /// Convert_Thread. startConversion also replaces f_strDestPath with the folder that
        /// CreatePath creates.
        /// </summary>
        private string f_strSelectionOption;
        private string f_strDestPath;
        private string f_strNamingConv;

        private ArrayList m_strFolderPath = new ArrayList();
        /// <summary>
        /// Maps a folder's FolderID to the FullPath of the tree node that added it. ContainsKey
        /// keeps only the first path for an id. The whole map goes to ReadPST.IterateFolder.
        /// </summary>
        private Dictionary<Int64, string> m_dictFolderPaths = new Dictionary<Int64, string>();
        /// <summary>
        /// Set false when a conversion stops before exporting anything, either because no folder
        /// was checked or because no destination could be made. It suppresses the success alert in
        /// Convert_Thread_RunWorkerCompleted.
        /// </summary>
        private bool f_blnResultFlag = true;


        #endregion Variable declaration

        #region Delegates

        /// <summary>
        /// These delegates wrap the enable and disable helpers so that Control.Invoke can run them
        /// on the thread that owns the controls. The bool is the requested Enabled state.
        /// </summary>
        public delegate void FolderTreeDelegate(bool flag);
        public delegate void AllControlDelegae(bool flag);
        public delegate void UpdateToolBarDel(bool flag);
        public delegate void UpadateMainMenuDel(bool Flag);

        #endregion

        #region Event

        public event ShowPreviewEventHandler ShowPreview;
        public delegate void ShowPreviewEventHandler(object sender, ShowPreviewEventArgs e);

        /// <summary>
        /// Raised by the completed handlers when m_strDisplayMsg equals one exact failure text. The
        /// sender is a new object, not this control.
        /// </summary>
        public event CloseFileEventHandler CloseFile;
        public delegate void CloseFileEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by setPercentStatus for any percent of zero or more, and raised directly by
        /// populateTree when it replaces the scan message.
        /// </summary>
        public event StatusHandler Status;
        public delegate void StatusHandler(object sender, StatusEventArgs e);

        /// <summary>
        /// Handed on to each conversion's ReadPST: the folder and the item being converted.
        /// </summary>
        internal event ReadPST.UpdateCurrntFolderPath UpdateFolderPathEvent;
        internal event ReadPST.UpdateCurrntSubject UpdateCurrntSubjectEvnt;

        #endregion Event

        #region Variable Declaration
        /// <summary>
        /// Set by populateDataTable on the loader thread to the FullPath of the node being loaded.
        /// contentGrid_RowStateChanged compares it with m_strCurrentFolder.
        /// </summary>
        private string m_strSelectedFolderPath = null;
        /// <summary>
        /// Despite the name, this holds the MessageID (the item index) of the last previewed row,
        /// not a grid row index. The value -1 means nothing has been previewed yet.
        /// </summary>
        private int m_iSelectedRowIndex = -1;
        /// <summary>
        /// Null when the parameterless constructor is used. The enable and disable helpers check
        /// for this before touching the toolbar or menu.
        /// </summary>
        private FrmMain m_objfrmMain;
        private long m_lngCurrentFileSize = 0;

        private int m_iSpiltFileCount = 1;
        private int m_iSpiltPSTSize = 0;
        /// <summary>
        /// Holds the last percent handed to setPercentStatus, negative values included.
        /// </summary>
        private int m_iPercentScan = 0;
        private int m_iExportedItems = 0; // Determines number of items exported during export
        /// <summary>
        /// totalSelectedItems adds the TotalRecoverableEmails of each checked folder to this count
        /// as it walks the tree.
        /// </summary>
        private int m_iTotalItems = 0; // Determins total number of items present in selected Folders
        private int m_iPrevRowId = -1;
        private int m_iExportAsOption = 0;
        private int m_ifolderIndex = -1;
        private int m_iDefaultFolderType;
        /// <summary>
        /// Path of the PST file to scan. The second constructor sets it only for a non-null
        /// argument, and Init does nothing while it is null.
        /// </summary>
        internal string m_strFilePath;
        /// <summary>
        /// Upper-case text after the last dot of m_strFilePath, or empty when there is no dot. For
        /// "box.pst" it is "PST". It appears in the scanning and converting messages.
        /// </summary>
        private string m_strFileExtension = null;
        /// <summary>
        /// Written on worker threads and read in the progress and completed handlers. populateTree
        /// and the completed handlers compare its exact text, so the strings that set it must match
        /// those checks.
        /// </summary>
        private string m_strDisplayMsg;
        private string m_StrExportFilePath;
        private string m_strExportAsExtension = null;
        private string m_StrExportFolderPath;
        private string m_strTempPSTFilePath = null;
        private string m_strExportRootDir = null;
        /// <summary>
        /// Set by Init before the scan starts and cleared by scanThread_RunWorkerCompleted. While
        /// it is set, a second Init only shows an alert.
        /// </summary>
        private bool m_bWorkInProgressFlag = false;
        private bool m_bPopulatingItems = false;
        private bool m_bRecoverFlag = false;
        /// <summary>
        /// Result of populateDataTable, written on the loader thread in DoWork. It is read in
        /// loadGridThread_RunWorkerCompleted, which runs only after DoWork has returned.
        /// </summary>
        private bool m_bDataExists = false;


        private FileInfo m_fileInfo = null;
        /// <summary>
        /// populateDataTable sets this to the folder whose item it read last. The preview fetches
        /// items from it again by MessageID, and the loader's progress text uses its name.
        /// </summary>
        private Folder m_SelectedFolder = null;

        private Folder m_SelFolderBackup = null;
        /// <summary>
        /// Folder path of the last preview. A row selection in another folder rebuilds the preview
        /// even when the MessageID is the same.
        /// </summary>
        private string m_strCurrentFolder;


        /// <summary>
        /// Added to MsgPrevPanel as its first and only child. contentGrid_RowStateChanged reaches
        /// it through MsgPrevPanel.Controls[0].
        /// </summary>
        private MSGPreview m_objmsgPreview;
        /// <summary>
        /// Replaced by addDataTableColumns for each folder load, filled by populateDataTable, and
        /// bound to the grid only in loadGridThread_RunWorkerCompleted.
        /// </summary>
        private DataTable m_objDataTable = null;

        /// <summary>
        /// Created only by the parameterless constructor. createQueue enqueues into it.
        /// </summary>
        Queue<TreeNode> m_NodesQueue;
        bool m_bFileSplit = false;

        #endregion Variable Declaration


        #endregion variables decleration


        #region Designer generated code

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Splitter splitterofTreeviewAndDetails;
        internal System.Windows.Forms.TreeView folderTree;
        /// <summary>
        /// Runs the file scan. Its progress comes from the reader's ItemFound callback through
        /// scanThread.ReportProgress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker scanThread;
        private System.Windows.Forms.ImageList mainImages;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelForDetails;
        private System.Windows.Forms.Panel panelForContentGrid;
        /// <summary>
        /// Fills the grid's table for the selected node. AfterSelect starts it, with the node as
        /// its argument.
        /// </summary>
        private System.ComponentModel.BackgroundWorker loadGridThread;
        internal System.Windows.Forms.DataGridView contentGrid;
        internal System.Windows.Forms.Panel MsgPrevPanel;
        internal System.Windows.Forms.Panel panelForDetails;
        /// <summary>
        /// Runs the export started by RecoverAs. Its progress comes from startConversion, one step
        /// per folder.
        /// </summary>
        private System.ComponentModel.BackgroundWorker Convert_Thread;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns the image list, before the base class
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///	 Required method for Designer support. Do not modify
        ///	 the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TreeNode treeNode1 = new TreeNode("Deleted Item");
            TreeNode treeNode2 = new TreeNode("Draft");
            TreeNode treeNode3 = new TreeNode("Junk E-mail");
            TreeNode treeNode4 = new TreeNode("Outbox");
            TreeNode treeNode5 = new TreeNode("Sent Item");
            TreeNode treeNode6 = new TreeNode("Top Of Personal Folders", new TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            TreeNode treeNode7 = new TreeNode("Outlook (.PST) File", new TreeNode[] {
            treeNode6});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.splitterofTreeviewAndDetails = new System.Windows.Forms.Splitter();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.mainImages = new System.Windows.Forms.ImageList(this.components);
            this.scanThread = new System.ComponentModel.BackgroundWorker();
            this.panelForDetails = new System.Windows.Forms.Panel();
            this.tableLayoutPanelForDetails = new System.Windows.Forms.TableLayoutPanel();
            this.MsgPrevPanel = new System.Windows.Forms.Panel();
            this.panelForContentGrid = new System.Windows.Forms.Panel();
            this.contentGrid = new System.Windows.Forms.DataGridView();
            this.loadGridThread = new System.ComponentModel.BackgroundWorker();
            this.Convert_Thread = new System.ComponentModel.BackgroundWorker();
            this.panelForDetails.SuspendLayout();
            this.tableLayoutPanelForDetails.SuspendLayout();
            this.panelForContentGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // splitterofTreeviewAndDetails
            // 
            this.splitterofTreeviewAndDetails.BackColor = System.Drawing.Color.SteelBlue;
            this.splitterofTreeviewAndDetails.Location = new System.Drawing.Point(211, 0);
            this.splitterofTreeviewAndDetails.Margin = new System.Windows.Forms.Padding(0);
            this.splitterofTreeviewAndDetails.Name = "splitterofTreeviewAndDetails";
            this.splitterofTreeviewAndDetails.Size = new System.Drawing.Size(3, 399);
            this.splitterofTreeviewAndDetails.TabIndex = 8;
            this.splitterofTreeviewAndDetails.TabStop = false;
            // 
            // folderTree
            // 
            this.folderTree.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.folderTree.CheckBoxes = true;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.folderTree.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderTree.ImageIndex = 15;
            this.folderTree.ImageList = this.mainImages;
            this.folderTree.ItemHeight = 19;
            this.folderTree.Location = new System.Drawing.Point(0, 0);
            this.folderTree.Margin = new System.Windows.Forms.Padding(0);
            this.folderTree.Name = "folderTree";
            treeNode1.Checked = true;
            treeNode1.ImageKey = "DeletedItems.ico";
            treeNode1.Name = "Deleted Item";
            treeNode1.SelectedImageKey = "DeletedItems.ico";
            treeNode1.Text = "Deleted Item";
            treeNode2.ImageKey = "drafts.gif";
            treeNode2.Name = "Draft";
            treeNode2.SelectedImageKey = "drafts.gif";
            treeNode2.Text = "Draft";
            treeNode3.ImageKey = "JunkEmail.ico";
            treeNode3.Name = "Junk E-mail";
            treeNode3.SelectedImageKey = "JunkEmail.ico";
            treeNode3.Text = "Junk E-mail";
            treeNode4.ImageKey = "Outbox.ico";
            treeNode4.Name = "Outbox";
            treeNode4.SelectedImageKey = "Outbox.ico";
            treeNode4.Text = "Outbox";
            treeNode5.ImageKey = "SentItems.ico";
            treeNode5.Name = "Sent Item";
            treeNode5.SelectedImageKey = "SentItems.ico";
            treeNode5.Text = "Sent Item";
            treeNode6.Checked = true;
            treeNode6.ImageKey = "Folders.ico";
            treeNode6.Name = "Top Of Personal Folders";
            treeNode6.SelectedImageKey = "Folders.ico";
            treeNode6.Tag = "Top Of Personal Folders";
            treeNode6.Text = "Top Of Personal Folders";
            treeNode7.Checked = true;
            treeNode7.ImageKey = "Outlook.ico";
            treeNode7.Name = "Outlook (.PST) File";
            treeNode7.SelectedImageKey = "Outlook.ico";
            treeNode7.Tag = "Outlook PST Name";
            treeNode7.Text = "Outlook (.PST) File";
            this.folderTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode7});
            this.folderTree.SelectedImageIndex = 0;
            this.folderTree.ShowNodeToolTips = true;
            this.folderTree.Size = new System.Drawing.Size(211, 399);
            this.folderTree.TabIndex = 7;
            this.folderTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterCheck);
            this.folderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTree_AfterSelect);
            // 
            // mainImages
            // 
            this.mainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImages.ImageStream")));
            this.mainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImages.Images.SetKeyName(0, "Contacts.ico");
            this.mainImages.Images.SetKeyName(1, "DeletedItems.ico");
            this.mainImages.Images.SetKeyName(2, "Email.ico");
            this.mainImages.Images.SetKeyName(3, "Notes.ico");
            this.mainImages.Images.SetKeyName(4, "search.jpg");
            this.mainImages.Images.SetKeyName(5, "SentItems.ico");
            this.mainImages.Images.SetKeyName(6, "Tasks.ico");
            this.mainImages.Images.SetKeyName(7, "Attachment.ico");
            this.mainImages.Images.SetKeyName(8, "Calendar.ico");
            this.mainImages.Images.SetKeyName(9, "Folders.ico");
            this.mainImages.Images.SetKeyName(10, "Groups.ico");
            this.mainImages.Images.SetKeyName(11, "icon2.ico");
            this.mainImages.Images.SetKeyName(12, "JunkEmail.ico");
            this.mainImages.Images.SetKeyName(13, "Outbox.ico");
            this.mainImages.Images.SetKeyName(14, "Outlook.ico");
            this.mainImages.Images.SetKeyName(15, "PersonalFolders.ico");
            this.mainImages.Images.SetKeyName(16, "vCard.ico");
            this.mainImages.Images.SetKeyName(17, "Inbox.ico");
            this.mainImages.Images.SetKeyName(18, "Journals.ico");
            this.mainImages.Images.SetKeyName(19, "drafts.gif");
            // 
            // scanThread
            // 
            this.scanThread.WorkerReportsProgress = true;
            this.scanThread.WorkerSupportsCancellation = true;
            this.scanThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scanThread_DoWork);
            this.scanThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scanThread_RunWorkerCompleted);
            this.scanThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.scanThread_ProgressChanged);
            // 
            // panelForDetails
            // 
            this.panelForDetails.Controls.Add(this.tableLayoutPanelForDetails);
            this.panelForDetails.Dock = DockStyle.Fill;
            this.panelForDetails.Location = new System.Drawing.Point(214, 0);
            this.panelForDetails.Margin = new System.Windows.Forms.Padding(0);
            this.panelForDetails.Name = "panelForDetails";
            this.panelForDetails.Size = new System.Drawing.Size(836, 399);
            this.panelForDetails.TabIndex = 10;
            // 
            // tableLayoutPanelForDetails
            // 
            this.tableLayoutPanelForDetails.ColumnCount = 1;
            this.tableLayoutPanelForDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelForDetails.Controls.Add(this.MsgPrevPanel, 0, 1);
            this.tableLayoutPanelForDetails.Controls.Add(this.panelForContentGrid, 0, 0);
            this.tableLayoutPanelForDetails.Dock = DockStyle.Fill;
            this.tableLayoutPanelForDetails.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelForDetails.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelForDetails.Name = "tableLayoutPanelForDetails";
            this.tableLayoutPanelForDetails.RowCount = 2;
            this.tableLayoutPanelForDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.59649F));
            this.tableLayoutPanelForDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.40351F));
            this.tableLayoutPanelForDetails.Size = new System.Drawing.Size(836, 399);
            this.tableLayoutPanelForDetails.TabIndex = 0;
            // 
            // MsgPrevPanel
            // 
            this.MsgPrevPanel.BackColor = System.Drawing.SystemColors.Window;
            this.MsgPrevPanel.Dock = DockStyle.Fill;
            this.MsgPrevPanel.Location = new System.Drawing.Point(0, 153);
            this.MsgPrevPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MsgPrevPanel.Name = "MsgPrevPanel";
            this.MsgPrevPanel.Size = new System.Drawing.Size(836, 246);
            this.MsgPrevPanel.TabIndex = 1;
            // 
            // panelForContentGrid
            // 
            this.panelForContentGrid.Controls.Add(this.contentGrid);
            this.panelForContentGrid.Dock = DockStyle.Fill;
            this.panelForContentGrid.Location = new System.Drawing.Point(0, 0);
            this.panelForContentGrid.Margin = new System.Windows.Forms.Padding(0);
            this.panelForContentGrid.Name = "panelForContentGrid";
            this.panelForContentGrid.Size = new System.Drawing.Size(836, 153);
            this.panelForContentGrid.TabIndex = 0;
            // 
            // contentGrid
            // 
            this.contentGrid.AllowUserToAddRows = false;
            this.contentGrid.AllowUserToDeleteRows = false;
            this.contentGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.contentGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.contentGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.contentGrid.BackgroundColor = System.Drawing.Color.White;
            this.contentGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.contentGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.contentGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.contentGrid.Dock = DockStyle.Fill;
            this.contentGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.contentGrid.Location = new System.Drawing.Point(0, 0);
            this.contentGrid.Margin = new System.Windows.Forms.Padding(0);
            this.contentGrid.MultiSelect = false;
            this.contentGrid.Name = "contentGrid";
            this.contentGrid.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.contentGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.contentGrid.RowHeadersVisible = false;
            this.contentGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.contentGrid.ShowCellErrors = false;
            this.contentGrid.ShowRowErrors = false;
            this.contentGrid.Size = new System.Drawing.Size(836, 153);
            this.contentGrid.TabIndex = 9;
            this.contentGrid.TabStop = false;
            this.contentGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.contentGrid_CellPainting);
            this.contentGrid.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.contentGrid_RowStateChanged);
            // 
            // loadGridThread
            // 
            this.loadGridThread.WorkerReportsProgress = true;
            this.loadGridThread.WorkerSupportsCancellation = true;
            this.loadGridThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loadGridThread_DoWork);
            this.loadGridThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loadGridThread_RunWorkerCompleted);
            this.loadGridThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.loadGridThread_ProgressChanged);
            // 
            // Convert_Thread
            // 
            this.Convert_Thread.WorkerReportsProgress = true;
            this.Convert_Thread.WorkerSupportsCancellation = true;
            this.Convert_Thread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Convert_Thread_DoWork);
            this.Convert_Thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Convert_Thread_RunWorkerCompleted);
            this.Convert_Thread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Convert_Thread_ProgressChanged);
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForDetails);
            this.Controls.Add(this.splitterofTreeviewAndDetails);
            this.Controls.Add(this.folderTree);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(1050, 399);

            this.panelForDetails.ResumeLayout(false);
            this.tableLayoutPanelForDetails.ResumeLayout(false);
            this.panelForContentGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region user defined control class functions

        /// <summary>
        /// Checking or unchecking a node sets each direct child to the same state. Each of those
        /// changes raises AfterCheck again, so the new state spreads down the whole subtree.
        /// </summary>
        private void folderTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                TreeNode tempNode = e.Node;
                // A leaf has no children, so the cascade stops there.
                if (tempNode.Nodes.Count > 0)
                {
                    TreeNode fNode;
                    foreach (TreeNode fNode_loopVariable in tempNode.Nodes)
                    {
                        fNode = fNode_loopVariable;
                        fNode.Checked = tempNode.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Column 0 of each data row holds an item class such as "IPM.Contact". This handler draws
        /// a matching icon centred in the cell in place of that text. Header cells have row index
        /// -1, so they are painted normally.
        /// </summary>
        private void contentGrid_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // Only the background is painted, so the class text is never drawn. Setting
                // e.Handled below stops the grid's own painting of the cell.
                e.PaintBackground(e.ClipBounds, false);

                Point pt = e.CellBounds.Location;
                // Centres the icon horizontally. For example, a 25-pixel column with 16-pixel
                // images gives (25 - 16) / 2 = 4 pixels of margin on the left.
                int margin = (e.CellBounds.Width - mainImages.ImageSize.Width) / 2;
                pt.X = pt.X + margin;
                pt.Y = pt.Y + 1;
                string strImgIndex = (string)e.Value;
                if (strImgIndex == "IPM.Contact")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Contacts.ico"));
                }
                else if (strImgIndex == "IPM.Appointment")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Calendar.ico"));
                }
                else if (strImgIndex == "IPM.StickyNote")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Notes.ico"));
                }
                else if (strImgIndex == "IPM.Task")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Tasks.ico"));
                }
                else if (strImgIndex == "IPM.Journal")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Journals.ico"));
                }
                else if (strImgIndex == "IPM.DistList")
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Groups.ico"));
                }
                else
                {
                    mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("icon2.ico"));
                }
                e.Handled = true;
            }
        }
        #endregion

        /// <summary>
        /// //Name of class : MainControl.cs (Constructor)
        //</description>
        public MainControl()
        {
            // The designer builds a placeholder tree here. populateTree clears it and rebuilds it
            // once a scan completes.
            InitializeComponent();
            //Logging Initialization
            log4net.Config.XmlConfigurator.Configure();
            // Initialize few UI variables
            m_bPopulatingItems = false;
            m_strSelectedFolderPath = null;
            m_iSelectedRowIndex = -1;
            // Only this constructor creates the queue that createQueue fills.
            m_NodesQueue = new Queue<TreeNode>();
            initPreviewControl();
        }

        /// <summary>
        /// //Name of class :MainControl.cs (Constructor)
        ///</description>
        public MainControl(string p_strFilePath, FrmMain p_tempMain)
        {
            InitializeComponent();
            // A null path leaves m_strFilePath unset, so a later Init does nothing until a path is
            // given.
            if (p_strFilePath != null)
            {
                this.m_strFilePath = p_strFilePath;
            }
            this.m_objfrmMain = p_tempMain;
            //Initialize Variables
            m_bPopulatingItems = false;
            // p_tempMain must not be null, since its CancelExport event is subscribed here. The
            // handler stops only a scan, not a conversion.
            m_objfrmMain.CancelExport += m_objfrmMain_CancelExport;
            initPreviewControl();
        }

        // Sets preview control
        private void initPreviewControl()
        {
            // The preview stays hidden until a row with a message is selected.
            // contentGrid_RowStateChanged shows and hides it.
            m_objmsgPreview = new MSGPreview();
            m_objmsgPreview.Dock = DockStyle.Fill;
            m_objmsgPreview.Visible = false;
            MsgPrevPanel.Controls.Add(m_objmsgPreview);

        }
        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void m_objfrmMain_CancelExport(object sender, CancelExportEventArgs e)
        {
            // A cancel request takes effect only while scanThread is busy. It sets Stop on the
            // shared reader. After Open returns, scanThread_DoWork sees Stop, reports the abort,
            // and clears the flag so the next scan runs.
            if (e.m_bStopExport && scanThread.IsBusy)
            {
                pstReaderGenericObj.Stop = true;
            }
        }


        /// <summary>
        //name of class : MainControl.cs
        ///</description>
        private void contentGrid_RowStateChanged(object sender, System.Windows.Forms.DataGridViewRowStateChangedEventArgs e)
        {


            int MessageID = -1;
            string p_strSelectedFolderPath = null;

            // When the grid has been emptied, the preview is hidden so it does not keep showing an
            // item from the previous folder.
            if (e.Row.Index < 0 && contentGrid.RowCount == 0)
            {
                MsgPrevPanel.Controls[0].Visible = false;
                return;
            }
            // RowStateChanged fires for many kinds of state change. Only changes that involve the
            // Selected bit lead to a preview.
            if ((e.StateChanged & DataGridViewElementStates.Selected) != 0)
            {
                // The hidden MessageID column holds the item index that populateDataTable passed
                // to GetItem. The same index fetches the item again here.
                MessageID = int.Parse(contentGrid.Rows[e.Row.Index].Cells["MessageID"].Value.ToString());
                p_strSelectedFolderPath = m_strSelectedFolderPath;

                // A preview is built when a selection carries another id or another folder than
                // the ones stored, so the first selection in each folder is previewed too.
                if (m_iSelectedRowIndex == -1)
                {
                    m_iSelectedRowIndex = MessageID;
                }

                if (p_strSelectedFolderPath != m_strCurrentFolder || MessageID != m_iSelectedRowIndex)
                {
                    m_strCurrentFolder = p_strSelectedFolderPath;
                    m_iSelectedRowIndex = MessageID;
                    PreviewDetails obj_PreviewDetails = new PreviewDetails();
                    // Non-message items make populateEmailFields return false, so for them the
                    // preview is hidden rather than left stale.
                    if (m_SelectedFolder.TotalRecoverableEmails > 0 && populateEmailFields(MessageID, ref obj_PreviewDetails))
                    {
                        // The preview is sized to the panel before it is shown, so that it fills
                        // the lower part of the details area.
                        this.MsgPrevPanel.Controls[0].Size = this.MsgPrevPanel.Size;
                        this.MsgPrevPanel.Controls[0].Visible = true;
                        m_objmsgPreview.ShowMessage(obj_PreviewDetails);
                    }
                    else
                    {
                        MsgPrevPanel.Controls[0].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// //name of class : MainControl.cs
        /// <param name="f_strFolderPath">Folder Path to be cleaned.</param>
        /// <returns>Void.</returns>
        /// </description>
        private void cleanFolder(string f_strFolderPath)
        {
            // Deletes only the files directly inside the folder, not its subfolders. A file that
            // cannot be deleted is skipped, and the rest are still tried.
            DirectoryInfo dirInfo = null;
            FileInfo[] files = null;
            try
            {
                dirInfo = new DirectoryInfo(f_strFolderPath);

                files = dirInfo.GetFiles();

                if (files != null)
                {
                    foreach (FileInfo fileInfo in files)
                    {
                        try
                        {
                            File.Delete(fileInfo.FullName);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        private bool populateEmailFields(Int32 p_iRowId, ref PreviewDetails p_objPreviewDetails)
        {

            EmailItem objEmailItem = null;
            object objTempItem = null;
            Int32 itemType = 0;

            Int32 attachmentCount = 0;
            Int32 i = 0;
            String contentID = null;
            StringBuilder srb = null;
            String strImageFolderPath = null;



            #region CleanUp Pics Folder
            //Clear Images folder.
            PrinoVex.Recovery.Email.PSTReaderManager.IsPreview = true;
            // Builds the path of an "Images" folder beside the executable and empties it before
            // each preview. For "X:\tools\app.exe" the path becomes "X:\tools\Images\", with the
            // trailing backslash that the IMG rewrite below relies on.
            try
            {
                strImageFolderPath = System.Windows.Forms.Application.ExecutablePath;
                if (strImageFolderPath != null)
                {
                    Int32 index = strImageFolderPath.LastIndexOf("\\");
                    if (index != -1)
                    {
                        strImageFolderPath = strImageFolderPath.Substring(0, index);
                    }

                    strImageFolderPath = strImageFolderPath + "\\" + "Images";
                    if (!Directory.Exists(strImageFolderPath))
                    {
                        Directory.CreateDirectory(strImageFolderPath);
                    }
                    else
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(strImageFolderPath);
                    }
                    strImageFolderPath = strImageFolderPath + "\\";
                }
                cleanFolder(strImageFolderPath);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            #endregion

            try
            {
                // The method returns false only for a non-message item or an exception. Otherwise
                // it returns true, whether or not the details were filled.
                if (m_SelectedFolder.GetItem(p_iRowId, out objTempItem, ref itemType))
                {
                    if (objTempItem != null)
                    {
                        if (itemType == ITEM_MESSAGE)
                        {

                            objEmailItem = (EmailItem)objTempItem;


                            p_objPreviewDetails.From = objEmailItem.SenderName;
                            p_objPreviewDetails.SentOn = objEmailItem.SentOn.ToString();
                            p_objPreviewDetails.To = objEmailItem.To;
                            p_objPreviewDetails.CC = objEmailItem.CC;
                            p_objPreviewDetails.Subject = objEmailItem.Subject;

                            // When the plain body is empty, BodyPrefix is shown in its place.
                            if (string.IsNullOrEmpty(objEmailItem.Body))
                            {
                                p_objPreviewDetails.Body = objEmailItem.BodyPrefix;
                            }
                            else
                            {
                                p_objPreviewDetails.Body = objEmailItem.Body;
                            }

                            p_objPreviewDetails.RTFBody = objEmailItem.RTFBody;
                            p_objPreviewDetails.HTMLBody = objEmailItem.HTMLBody;

                            p_objPreviewDetails.m_byteArrHtmlBody = objEmailItem.ByteArrHtmlBody;

                            //Replace Image with attachment file path with which it was saved
                            String Temp_strSearchValue = "<IMG SRC=\"";
                            // The match is case-sensitive and matches only the exact text `<IMG
                            // SRC="`. Each match but a "cid:" one gets the local Images folder path
                            // placed in front of its source.
                            if (p_objPreviewDetails.HTMLBody != null && p_objPreviewDetails.HTMLBody.IndexOf(Temp_strSearchValue) != -1)
                            {
                                // For example, `<IMG SRC="pic.png">` becomes `<IMG
                                // SRC="X:\tools\Images\pic.png">`. `<IMG SRC="cid:abc">` first
                                // gains the folder prefix and then loses it again in the next
                                // Replace.
                                srb = new StringBuilder(p_objPreviewDetails.HTMLBody);
                                String Temp_strReplaceValue = Temp_strSearchValue + strImageFolderPath;
                                srb.Replace(Temp_strSearchValue, Temp_strReplaceValue);
                                // A "cid:" source keeps no folder in front: the attachment's own
                                // path takes its place below.
                                srb.Replace(Temp_strReplaceValue + "cid:", Temp_strSearchValue + "cid:");
                                p_objPreviewDetails.HTMLBody = srb.ToString();
                            }

                            //PopulateAttachmentFields
                            if (objEmailItem.Attachments != null)
                            {
                                // The attachment list is created only when the item has
                                // attachments. Otherwise the preview keeps whatever PreviewDetails
                                // holds by default.
                                p_objPreviewDetails.Attachments = new List<PreviewDetails.attachmentData>();
                            }

                            if (objEmailItem.Attachments != null)
                            {
                                attachmentCount = objEmailItem.Attachments.Count;
                                for (i = 0; i < attachmentCount; i++)
                                {
                                    PreviewDetails.attachmentData obj_attachmentData = new PreviewDetails.attachmentData();
                                    obj_attachmentData.FileName = ((Attachment)objEmailItem.Attachments[i]).FileName;
                                    obj_attachmentData.AsArray = ((Attachment)objEmailItem.Attachments[i]).AsArray;
                                    obj_attachmentData.ContentId = ((Attachment)objEmailItem.Attachments[i]).ContentID;
                                    obj_attachmentData.Hidden = ((Attachment)objEmailItem.Attachments[i]).Hidden;
                                    p_objPreviewDetails.Attachments.Add(obj_attachmentData);

                                    // Only hidden attachments are named, written to disk and
                                    // linked into the HTML. Visible ones are passed to the preview
                                    // as they are.
                                    if (obj_attachmentData.Hidden)
                                    {
                                        if (obj_attachmentData.FileName == null)
                                        {
                                            if (((Attachment)objEmailItem.Attachments[i]).Extension != null)
                                            {
                                                // A hidden attachment with no file name gets one
                                                // from its position. The third attachment (i = 2)
                                                // with extension ".png" becomes "att2.png", and
                                                // "att2.jpg" when it has no extension.
                                                obj_attachmentData.FileName = "att" + i.ToString() + ((Attachment)objEmailItem.Attachments[i]).Extension;
                                            }
                                            else
                                            {
                                                obj_attachmentData.FileName = "att" + i.ToString() + ".jpg";
                                            }
                                        }

                                        //Save hidden attachment to the temp folder with its file name.
                                        if (obj_attachmentData.AsArray != null)
                                        {
                                            // The file is written to the system temp folder, not
                                            // to the Images folder cleaned above.
                                            // File.WriteAllBytes overwrites an existing file of
                                            // the same name, so a later preview replaces an
                                            // earlier attachment file with that name.
                                            String strTempAttachmentPath = Path.GetTempPath() + removeInvalidChar(obj_attachmentData.FileName);
                                            File.WriteAllBytes(strTempAttachmentPath, obj_attachmentData.AsArray);
                                            if (p_objPreviewDetails.HTMLBody != null)
                                            {
                                                contentID = ((Attachment)objEmailItem.Attachments[i]).ContentID;
                                                if (contentID != null && p_objPreviewDetails.HTMLBody.IndexOf(contentID) != -1)
                                                {
                                                    // An inline `cid:abc` source becomes the absolute
                                                    // temp path of the saved attachment, so the preview
                                                    // loads the image from disk.
                                                    p_objPreviewDetails.HTMLBody = p_objPreviewDetails.HTMLBody.Replace("cid:" + contentID, strTempAttachmentPath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An item that is not a message has no email fields to show, so false
                            // makes the caller hide the preview.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
            return true;
        }


        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        #region main control user defined functions
        private void setPercentStatus(int p_iPercent, string p_strStatus)
        {
            // The percent is stored even when negative, but only a value of zero or more raises
            // Status.
            m_iPercentScan = p_iPercent;
            if (p_iPercent >= 0)
            {
                StatusEventArgs e = new StatusEventArgs(p_iPercent, p_strStatus);
                if (Status != null)
                {
                    Status(this, e);
                }
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>string</returns>
        private string addDataTableColumns(TreeNode p_SelectedNode)
        {
            // The folder node's image key, set by getFolderImageTag, decides the columns. A folder
            // named "Tasks" therefore gets task columns. Each case's column order must match the
            // matching Rows.Add in populateDataTable.
            string ItemType = p_SelectedNode.ImageKey;
            m_objDataTable = new DataTable();
            try
            {
                switch (ItemType)
                {
                    case "Contacts.ico":
                        // The blank-named first column holds the item class, which
                        // contentGrid_CellPainting turns into an icon.
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("FullName", typeof(string));
                        m_objDataTable.Columns.Add("Company", typeof(string));
                        m_objDataTable.Columns.Add("FileAs", typeof(string));
                        m_objDataTable.Columns.Add("Categories", typeof(string));
                        m_objDataTable.Columns.Add("BusinessPhone", typeof(string));
                        m_objDataTable.Columns.Add("BusinessFax", typeof(string));
                        m_objDataTable.Columns.Add("HomePhone", typeof(string));
                        m_objDataTable.Columns.Add("MobilePhone", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                    case "Journals.ico":
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("EntryType", typeof(string));
                        m_objDataTable.Columns.Add("Subject", typeof(string));
                        m_objDataTable.Columns.Add("Start", typeof(string));
                        m_objDataTable.Columns.Add("Duration", typeof(string));
                        m_objDataTable.Columns.Add("Categories", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                    case "Notes.ico":
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("Subject", typeof(string));
                        m_objDataTable.Columns.Add("Created", typeof(string));
                        m_objDataTable.Columns.Add("Categories", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                    case "Tasks.ico":
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("Subject", typeof(string));
                        m_objDataTable.Columns.Add("Status", typeof(string));
                        m_objDataTable.Columns.Add("DueDate", typeof(string));
                        m_objDataTable.Columns.Add("%Complete", typeof(string));
                        m_objDataTable.Columns.Add("Categories", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                    case "Calendar.ico":
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("Subject", typeof(string));
                        m_objDataTable.Columns.Add("location", typeof(string));
                        m_objDataTable.Columns.Add("Start", typeof(string));
                        m_objDataTable.Columns.Add("End", typeof(string));
                        m_objDataTable.Columns.Add("RecurrencePattern", typeof(string));
                        m_objDataTable.Columns.Add("Categories", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                    default:
                        m_objDataTable.Columns.Add("  ", typeof(string));
                        m_objDataTable.Columns.Add("From", typeof(string));
                        m_objDataTable.Columns.Add("Subject", typeof(string));
                        m_objDataTable.Columns.Add("RecievedTime", typeof(string));
                        m_objDataTable.Columns.Add("Size", typeof(string));
                        break;
                }


                // MessageID is always the last column. It is typed string, while populateDataTable
                // passes the int index, which DataTable converts. The completed handler hides it
                // by this name.
                m_objDataTable.Columns.Add("MessageID", typeof(string));
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

            return ItemType;
        }

        #endregion main control user defined functions


        /// <summary>
        /// //Name of Class : MainControl.cs
        /// </description>
        #region Main control user defined functions
        internal void RecoverAs(string p_strSelectedOption, string p_strFilePath, string p_strNamingConv)
        {
            // The options are stored before the worker starts, because startConversion reads them
            // on that worker. If Convert_Thread is already busy, RunWorkerAsync throws, the
            // exception is logged, and the request is dropped.
            try
            {
                f_strSelectionOption = p_strSelectedOption;
                f_strDestPath = p_strFilePath;
                f_strNamingConv = p_strNamingConv;
                Convert_Thread.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>void</returns>
        /// </description>
        private void startConversion()
        {
            ReadPST convertorObj = null;
            f_blnResultFlag = true;
            // Switches the shared reader manager out of preview mode for the export.
            // populateDataTable and populateEmailFields switch it back on.
            PrinoVex.Recovery.Email.PSTReaderManager.IsPreview = false;
            m_strDisplayMsg = "Converting  " + m_strFileExtension + "  File...";
            disableAllControls();

            // CreatePath returns null when the destination or the file name is empty, or when the
            // folder cannot be created; nothing is converted then.
            f_strDestPath = CreatePath(f_strDestPath, m_strFilePath);
            if (f_strDestPath == null)
            {
                Util.ShowAlert(Company_Name, Settings.GetSettingValue("AppName"), "The destination folder could not be created.", Choice.OK, IconType.INFORMATION);
                f_blnResultFlag = false;
                return;
            }


           
            // Both collections are rebuilt on every run from the current check states of the tree,
            // starting at its single root node.
            m_strArryList.Clear();
            m_dictFolderPaths.Clear();
            totalSelectedItems(folderTree.Nodes[0], Convert_Thread);

            if (m_strArryList.Count != 0)
            {
                try
                {
                    int num = 0;

                    convertorObj = new ReadPST();
                    convertorObj.UpdateFolderPathEvent += UpdateFolderPathEvent;
                    convertorObj.UpdateCurrntSubjectEvnt += UpdateCurrntSubjectEvnt;

                    
                    // One ReadPST instance serves every folder, with the same options, naming
                    // convention and destination for all of them.
                    convertorObj.SetValues(f_strSelectionOption, f_strNamingConv, f_strDestPath);
                    num = m_strArryList.Count;

                    for (int i = 0; i <= num - 1; i++)
                    {
                        try
                        {
                            // Progress is reported before each folder. With 4 folders the reports
                            // are 0, 25, 50 and 75. 100 comes from the completed handler.
                            float f_Value = ((float)i / (float)num);
                            int f_percent = Convert.ToInt32((f_Value * 100));
                            UpdateProgressBar(f_percent);

                            // A failure in one folder is logged and the loop moves on to the next.
                            // A checked folder and its checked subfolders each appear in the list
                            // and are passed separately.
                            convertorObj.IterateFolder((Folder)m_strArryList[i], m_dictFolderPaths);
                        }
                        catch (Exception ex)
                        {
                            ExceptionLogger.LogError(m_strClassName, "StartConversion", ex);
                        }

                    }
                }
                catch (Exception ex)
                {
                    ExceptionLogger.LogError(m_strClassName, "StartConversion", ex);
                }
            }
            else
            {
                m_strDisplayMsg = "Please select folder to convert.";
                Util.ShowAlert(Company_Name, Settings.GetSettingValue("AppName"), m_strDisplayMsg, Choice.OK, IconType.INFORMATION);
                f_blnResultFlag = false;
            }

        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>string</returns>
        /// </description>
        private string CreatePath(string p_destPath, string p_strPSTPath)
        {
            // Creates a folder named after the PST file inside the destination and returns its
            // path, or null on any failure. For destination D and "mail.pst" it tries D\mail, then
            // D\mail(1), D\mail(2) and so on.
            string f_strFolderName = null;
            try
            {



                String pstFileName = Path.GetFileNameWithoutExtension(p_strPSTPath);
                string strBackUpFolderName = null;

                if (!String.IsNullOrEmpty(p_destPath) && !String.IsNullOrEmpty(pstFileName))
                {
                    try
                    {
                        strBackUpFolderName = Path.Combine(p_destPath, pstFileName);

                        if (Directory.Exists(strBackUpFolderName))
                        {
                            // If every name up to "(99)" exists, the loop ends on "mail(99)".
                            // CreateDirectory then succeeds on the existing folder, and that
                            // folder is used.
                            for (int i = 1; i < 100; i++)
                            {
                                strBackUpFolderName = pstFileName + "(" + i + ")";
                                strBackUpFolderName = Path.Combine(p_destPath, strBackUpFolderName);
                                if (!Directory.Exists(strBackUpFolderName))
                                {
                                    break;
                                }
                            }
                        }
                        Directory.CreateDirectory(strBackUpFolderName);

                        f_strFolderName = strBackUpFolderName;
                    }
                    catch (Exception ex)
                    {
                        ExceptionLogger.LogError("MainControl", "btnBroseDest_Click", ex);
                    }
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return f_strFolderName;
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>void</returns>
        /// </description>
        private void UpdateProgressBar(int f_percent)
        {
            try
            {
                // Called on Convert_Thread. ReportProgress raises Convert_Thread_ProgressChanged
                // on the UI thread.
                Convert_Thread.ReportProgress(f_percent);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

        }


        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        internal void Init()
        {
            int extCount = 0;
            m_bPopulatingItems = false;
            // Only one scan runs at a time. m_bWorkInProgressFlag is cleared only in
            // scanThread_RunWorkerCompleted.
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert(Company_Name, Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }
            //
            // New file selected
            //
            if (m_strFilePath != null)
            {
                m_bWorkInProgressFlag = true;
                // The extension is the text after the last dot, in upper case. For
                // "X:\data\box.pst" it is "PST".
                extCount = m_strFilePath.IndexOf('.');
                if (extCount != -1)
                {
                    extCount = m_strFilePath.LastIndexOf('.');
                    m_strFileExtension = m_strFilePath.Substring(extCount + 1).ToUpper();
                }
                else
                {
                    m_strFileExtension = "";
                }
                m_strDisplayMsg = "Scanning  " + m_strFileExtension + "  File...";
                setPercentStatus(0, m_strDisplayMsg);
                // recover returns as soon as the worker has been started. The scan's outcome
                // arrives later in scanThread_RunWorkerCompleted.
                if (recover())
                {
                    m_bRecoverFlag = true;
                }
            }
        }

        /// <summary>
        /// Name of class : MainControl.cs
        /// </description> 
        private bool recover()
        {
            //disable all controls
            disableAllControls();
            try
            {
                
                scanThread.ProgressChanged += scanThread_ProgressChanged;
                // RunWorkerAsync returns at once. The method returns true whether or not the
                // worker started.
                scanThread.RunWorkerAsync();  
                    
                
                  
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return true;
            }
        }

        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void scanThread_DoWork(object sender, DoWorkEventArgs e)
        {
            bool IsInvalidFormat = false;

            try
            {
                // The reader is static and shared, so the reader from an earlier file is closed
                // before a new one replaces it.
                if (pstReaderGenericObj != null)
                {
                    pstReaderGenericObj.Close();
                }
                int DictNo = 0;
                try
                {
                    // The DICT_COUNT setting sets the count passed to PSTReaderManager.Init. A
                    // missing or non-numeric value falls back to 10.
                    DictNo = int.Parse(Settings.GetSettingValue("DICT_COUNT"));
                }
                catch (Exception)
                {
                    DictNo = 10;
                }
                PSTReaderManager.Init(DictNo);
                
                    // When the format cannot be detected, the user picks one. Choice 1 or 2 makes
                    // setFileFormat create the reader. Any other choice records "Invalid PST file
                    // format" as the error.
                    if (!PSTReaderManager.CheckFileFormat(m_strFilePath, out pstReaderGenericObj) || pstReaderGenericObj == null)
                    {
                        FileFormatSelector obj_FileFormatSelector = new FileFormatSelector();
                        obj_FileFormatSelector.ShowDialog();
                        if (obj_FileFormatSelector.FileFormat == 1)
                        {
                            PSTReaderManager.m_StrFileFormat = "Outlook 97-2000 File format detected";
                            PSTReaderManager.setFileFormat(ref pstReaderGenericObj);
                            IsInvalidFormat = true;
                        }
                        else if (obj_FileFormatSelector.FileFormat == 2)
                        {
                            PSTReaderManager.m_StrFileFormat = "Outlook 2003/2007/2010 File format detected";
                            PSTReaderManager.setFileFormat(ref pstReaderGenericObj);
                            IsInvalidFormat = true;
                        }
                        else
                        {
                            if (!IsInvalidFormat)
                            {
                                pstReaderGenericObj = null;
                                PSTReaderManager.m_RecoveryError = "Invalid PST file format";
                                IsInvalidFormat = false; // user didn't select 
                            }
                        }
                        if (pstReaderGenericObj == null && !IsInvalidFormat)
                        {
                            // Returning here leaves the failure text in m_strDisplayMsg. The
                            // completed handler still runs, populateTree returns at once on the
                            // null reader, and the alert shows this text.
                            m_strDisplayMsg = "Failed to Recover : " + PSTReaderManager.m_RecoveryError;
                            return;
                        }
                    }
                pstReaderGenericObj.ItemFound += pstReaderObj_ItemFound;
                if (pstReaderGenericObj.Open(m_strFilePath, false, true))
                {
                    // populateTree compares m_strDisplayMsg with this exact text to detect a scan
                    // that succeeded but found no folders, so the two strings must stay identical.
                    m_strDisplayMsg = "The PST file selected from " + m_strFilePath + " scanned successfully.";
                }
                else if (pstReaderGenericObj.Stop)
                {
                    m_strDisplayMsg = "Scan aborted by user.";
                    // Stop is cleared so that the next scan on a reader is not aborted straight
                    // away.
                    pstReaderGenericObj.Stop = false;
                }
                else
                {
                    m_strDisplayMsg = "Failed to Recover : " + pstReaderGenericObj.RecoveryError;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>void</returns>
        /// </description>
        public void CheckFileFormat()
        {
            try
            {
                // A null reader casts without error, so PSTunicodeObject becomes null. A reader of
                // the other type throws InvalidCastException, and the 32-bit cast is tried next.
                PSTunicodeObject = (PSTReader64Bit)pstReaderGenericObj;
            }
            catch (Exception)
            {
                try
                {
                    PSTAsciiObject = (PSTReader32Bit)pstReaderGenericObj;
                }
                catch (Exception exy)
                {
                    ExceptionLogger.LogError("Scan::", "CheckFileFormat", exy);
                }
            }
        }

        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void pstReaderObj_ItemFound(int Percentage, Int64 BytesRead)
        {
            try
            
            {
                // Called by the reader while Open runs on scanThread. Negative percentages are
                // dropped, because ReportProgress would pass them on unchanged.
                if (Percentage >= 0)
                {
                    scanThread.ReportProgress(Percentage);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void scanThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Any report of 100 or more is shown as exactly 100. A report of 130, for example,
                // becomes 100.
                if (e.ProgressPercentage >= 100)
                {
                    setPercentStatus(100, m_strDisplayMsg);
                }
                else
                {
                    setPercentStatus(e.ProgressPercentage, m_strDisplayMsg);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of class : MainControl.cs
        /// <returns>void</returns>
        /// </description>
        private void scanThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The tree is rebuilt before the alert, so populateTree can still replace the success
            // message when no folders were found.
            populateTree();

            try
            {
                setPercentStatus(100, m_strDisplayMsg);
                Util.ShowAlert(Company_Name, Settings.GetSettingValue("AppName"), m_strDisplayMsg, Choice.OK, IconType.INFORMATION);

                // Closes the file only when the reader's recovery error was exactly this text,
                // because m_strDisplayMsg carries the "Failed to Recover : " prefix and the error
                // text verbatim.
                if (m_strDisplayMsg.CompareTo("Failed to Recover : File is highly corrupted, Please contact online customer support for assistance.") == 0 && CloseFile != null)
                {
                    CloseFile(new object(), new EventArgs());
                }
                setPercentStatus(0, "Ready");
                // Controls are re-enabled only after a scan that Init started. The flag is cleared
                // afterwards either way.
                if (m_bWorkInProgressFlag)
                {
                    enableAllControls();
                }
                m_bWorkInProgressFlag = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        private Boolean disableAllControls()
        {
            try
            {

                if (folderTree.InvokeRequired)
                {
                    try
                    {
                        FolderTreeDelegate fd = new FolderTreeDelegate(disableFolderTree);
                        // Invoke is synchronous. The worker thread waits until the UI thread has
                        // run the delegate.
                        Invoke(fd, new object[] { false });
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                if (contentGrid.InvokeRequired)
                {
                    try
                    {
                        AllControlDelegae ad = new AllControlDelegae(disablecontentGrid);
                        Invoke(ad, new object[] { false });
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }

                // A MainControl made without a main window (the conversion wizard's) has no
                // toolbar or menu to set.
                if (m_objfrmMain == null)
                {
                    return true;
                }
                if (m_objfrmMain.mainToolBar.InvokeRequired)
                {
                    try
                    {
                        UpdateToolBarDel utd = new UpdateToolBarDel(UpdateToolBar);
                        Invoke(utd, new object[] { false });
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                else
                {
                    // On the UI thread the toolbar is set directly, because Invoke is not needed
                    // there.
                    m_objfrmMain.mainToolBar.Enabled = false;
                }

                if (m_objfrmMain.mainMenu.InvokeRequired)
                {
                    UpadateMainMenuDel ud = new UpadateMainMenuDel(UpdateMainMenu);
                    Invoke(ud, new object[] { false });
                }
                else
                {
                    m_objfrmMain.mainMenu.Enabled = false;
                }

                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return true;
            }

        }
        /// <summary>
        /// Invoke target for setting the main window's toolbar from another thread.
        /// </summary>
        private void UpdateToolBar(bool flag)
        {
            try
            {
                m_objfrmMain.mainToolBar.Enabled = flag;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void disableFolderTree(bool flag)
        {
            try
            {
                folderTree.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void disablecontentGrid(bool flag)
        {
            try
            {
                contentGrid.Enabled = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        private Boolean enableAllControls()
        {

            // Both completed handlers call this on the UI thread, so there the direct assignments
            // in the else branches run.
            try
            {
                if (folderTree.InvokeRequired)
                {
                    FolderTreeDelegate fd = new FolderTreeDelegate(disableFolderTree);
                    Invoke(fd, new object[] { true });
                }
                else
                {
                    folderTree.Enabled = true;
                }
                if (contentGrid.InvokeRequired)
                {
                    AllControlDelegae ad = new AllControlDelegae(disablecontentGrid);
                    Invoke(ad, new object[] { true });
                }
                else
                {
                    contentGrid.Enabled = true;
                }

                // A MainControl made without a main window (the conversion wizard's) has no
                // toolbar or menu to set.
                if (m_objfrmMain == null)
                {
                    return true;
                }
                if (m_objfrmMain.mainToolBar.InvokeRequired)
                {
                    try
                    {
                        UpdateToolBarDel utd = new UpdateToolBarDel(UpdateToolBar);
                        Invoke(utd, new object[] { true });
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                else
                {
                    m_objfrmMain.mainToolBar.Enabled = true;
                }

                if (m_objfrmMain.mainMenu.InvokeRequired)
                {
                    UpadateMainMenuDel ud = new UpadateMainMenuDel(UpdateMainMenu);
                    Invoke(ud, new object[] { true });
                }
                else
                {
                    m_objfrmMain.mainMenu.Enabled = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return true;
            }
        }


        /// <summary>
        /// Invoke target for setting the main window's menu from another thread.
        /// </summary>
        private void UpdateMainMenu(bool flag)
        {
            try
            {
                m_objfrmMain.mainMenu.Enabled = flag;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }


        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        //Updates treeview Nodes on building PST.
        internal void populateTree()
        {
            Folder folderObj = null;
            Folder parentFolder = null;
            Folder topFolder = null;
            Folder topPersonalFolder = null;
            int i = 0;
            // Without a reader the tree keeps its current nodes, for example when the scan failed
            // before a reader existed.
            if (pstReaderGenericObj == null)
            {
                return;
            }
            try
            {
                pstReaderGenericObj.GetIPMRoot(out parentFolder);

                // Searches the children of the IPM root in order, matching a folder either by name
                // or by the fixed folder and parent ids. The first top-of-personal-folders match
                // or mailbox-root match ends the loop. The loop also stops at the first index
                // where GetFolder fails.
                for (i = 0; parentFolder != null && parentFolder.GetFolder(i, out folderObj) && i < parentFolder.TotalRecoverableSubfolders; i++)
                {
                    if (folderObj != null)
                    {
                        if (folderObj.Name == "Top of Personal Folders" || (folderObj.FolderID == (long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER && folderObj.ParentID == (long)SpecialNIDs.NID_ROOT_FOLDER))
                        {
                            topPersonalFolder = folderObj;
                            break;
                        }
                    }

                    if (folderObj != null)
                    {
                        if (folderObj.Name == "Root - Mailbox" || (folderObj.FolderID == 0x20A2 && folderObj.ParentID == (long)SpecialNIDs.NID_ROOT_FOLDER))
                        {
                            topFolder = folderObj;
                            break;
                        }
                    }
                }

                // When only a mailbox root was found, its children are searched for the IPM
                // subtree by name or by the fixed id pair shown.
                if (topPersonalFolder == null)
                {
                    for (i = 0; topFolder != null && topFolder.GetFolder(i, out folderObj) && i < topFolder.TotalRecoverableSubfolders; i++)
                    {
                        if (folderObj != null)
                        {
                            if (folderObj.Name == "IPM_SUBTREE" || (folderObj.FolderID == 0x2142 && folderObj.ParentID == 0x20A2))
                            {
                                topPersonalFolder = folderObj;
                                break;
                            }
                        }
                    }
                }

                // The tree is rebuilt from scratch with one root node. totalSelectedItems
                // recognises that node by its text "Top of Personal Folders".
                folderTree.Nodes.Clear();
                TreeNode topNode = folderTree.Nodes.Add("Top of Personal Folders", "Top of Personal Folders", "Folders.ico", "Folders.ico");

                // When neither search finds a top folder, the IPM root itself stands in. If that
                // is null too, the root node has no Tag, and totalSelectedItems then finds nothing
                // to convert.
                if (topPersonalFolder == null)
                {
                    topPersonalFolder = parentFolder;
                }
                if (topPersonalFolder != null)
                {
                    topNode.Tag = topPersonalFolder;
                }
                topNode.ToolTipText = "Top of Personal Folders";
                addFolder(topPersonalFolder, topNode);

                topNode.Expand();
                // TreeView.Sort orders every level of the tree by node text.
                topNode.TreeView.Sort();
                // Checking the root cascades through folderTree_AfterCheck, so every folder starts
                // checked.
                topNode.Checked = true;
                // A scan that reported success but produced no folders is turned into a failure
                // message. The completed handler then shows this text in its alert.
                if (topNode.Nodes.Count == 0 && m_strDisplayMsg == "The PST file selected from " + m_strFilePath + " scanned successfully.")
                {
                    m_strDisplayMsg = "Fail to recover : File is highly corrupted Or File is not a valid PST file, Please contact online support for assistance.";
                    StatusEventArgs e = new StatusEventArgs(100, m_strDisplayMsg);
                    if (Status != null)
                    {
                        Status(this, e);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        private static bool checkAnyValidFolder(Folder p_ParentFolderObj)
        {
            // Decides whether a folder appears in the tree. A folder with an empty or null name is
            // left out. One whose name contains "Recovered folder " or "Orphan folder " is kept
            // only if it, or some folder below it, passes this test. Any other named folder is
            // kept.
            int iIndex = 0;
            bool blnRetFlag = true;
            // The patterns are not anchored, so they also match names that merely contain these
            // words. "[0-9]*" allows zero digits.
            Regex g_FileNameRegex = new Regex("(Recovered folder )[0-9]*");
            Regex g_OrphanFolderRegex = new Regex("(Orphan folder )[0-9]*");

            Folder objTempFolderObj;
            try
            {
                if (p_ParentFolderObj != null && !string.IsNullOrEmpty(p_ParentFolderObj.Name))
                {
                    if (g_FileNameRegex.Match(p_ParentFolderObj.Name).Success || g_OrphanFolderRegex.Match(p_ParentFolderObj.Name).Success)
                    {
                        blnRetFlag = false;
                        iIndex = 0;
                        // A recovered or orphan folder with items of its own is kept without
                        // looking at its subfolders.
                        if (p_ParentFolderObj.TotalRecoverableEmails > 0)
                        {
                            blnRetFlag = true;
                        }
                        else
                        {
                            for (iIndex = 0; iIndex < p_ParentFolderObj.TotalRecoverableSubfolders; iIndex++)
                            {
                                objTempFolderObj = null;

                                if (p_ParentFolderObj.GetFolder(iIndex, out objTempFolderObj))
                                {
                                    // Example: "Recovered folder 3" holds no items but has a child
                                    // "Inbox". The recursive call returns true for "Inbox", so the
                                    // recovered folder is kept.
                                    blnRetFlag = checkAnyValidFolder(objTempFolderObj);
                                }

                                // The result is overwritten for each child, and the loop stops at
                                // the first child that passes.
                                if (blnRetFlag)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                if (p_ParentFolderObj == null || string.IsNullOrEmpty(p_ParentFolderObj.Name))
                {
                    blnRetFlag = false;
                }
                return blnRetFlag;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return blnRetFlag;
            }
        }

        /// <summary>
        /// Name of Class : MainControl.cs
        ///</description>

        private bool addFolder(Folder p_ParentFolderObj, TreeNode parentNode)
        {
            Folder subFolderObj = null;
            int i = 0;
            string ImgKey;
            TreeNode node;
            try
            {


                // GetFolder is called before the index is checked against
                // TotalRecoverableSubfolders, and the first failing call ends the loop.
                for (i = 0; p_ParentFolderObj != null && p_ParentFolderObj.GetFolder(i, out subFolderObj) && i < p_ParentFolderObj.TotalRecoverableSubfolders; i++)
                {

                    int TotalRecoverableEmails = subFolderObj.TotalRecoverableEmails;

                    TotalRecoverableEmails.ToString();
                    if (subFolderObj != null)
                    {
                        ImgKey = "";
                        ImgKey = getFolderImageTag(subFolderObj);
                        // A folder that fails checkAnyValidFolder is skipped together with its
                        // whole subtree.
                        if (!checkAnyValidFolder(subFolderObj))
                        {
                            continue;
                        }
                        // Decodes escaped characters in the folder name for display. "A%2FB" shows
                        // as "A/B" and "A%5CB" as "A_B". "%25" is replaced last, so "A%252F" shows
                        // as "A%2F" rather than "A/".
                        node = parentNode.Nodes.Add(subFolderObj.Name.Replace("%2F", "/").Replace("%5C", "_").Replace("%25", "%"), subFolderObj.Name.Replace("%2F", "/").Replace("%5C", "_").Replace("%25", "%"), ImgKey, ImgKey);

			node.Nodes.Clear();
                        // The Tag holds the Folder. Both the grid loader and the conversion read
                        // it from here.
                        node.Tag = subFolderObj;
                        node.ToolTipText = subFolderObj.Name.Replace("%2F", "/").Replace("%5C", "_").Replace("%25", "%");
                        // The recursion mirrors the folder hierarchy, so its depth equals the
                        // depth of the folder tree.
                        addFolder(subFolderObj, node);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        ///</description>
        //Method to get folder specific tags
        private static string getFolderImageTag(Folder p_folderObj)
        {
            // Picks the icon key by exact, case-sensitive display name first, then by the folder's
            // class. A custom folder of class "IPF.Contact" gets Contacts.ico and so also the
            // contact columns in addDataTableColumns. Unknown classes get Folders.ico.
            string g_FolderImage = p_folderObj.Name;
            string g_DefaultFolder = "", ImgKey = "";
            switch (g_FolderImage)
            {
                case "Inbox":
                    ImgKey = "Inbox.ico";
                    break;
                case "Outbox" :
                    ImgKey = "Outbox.ico";
                    break;
                case "Sent Items":
                    ImgKey = "SentItems.ico";
                    break;
                case "Drafts":
                    ImgKey = "drafts.gif";
                    break;
                case "Junk E-mail":
                    ImgKey = "JunkEmail.ico";
                    break;
                case "Deleted Items":
                    ImgKey = "DeletedItems.ico";
                    break;
                case "Contacts":
                    ImgKey = "Contacts.ico";
                    break;
                case "Journal":
                    ImgKey = "Journals.ico";
                    break;
                case "Notes":
                    ImgKey = "Notes.ico";
                    break;
                case "Tasks":
                    ImgKey = "Tasks.ico";
                    break;
                case "Calendar":
                    ImgKey = "Calendar.ico";
                    break;
                case "Search Root":
                    ImgKey = "SearchFolders.ico";
                    break;
                default:
                    g_DefaultFolder = p_folderObj.DefaultFolderType;
                    switch (g_DefaultFolder)
                    {
                        case "IPF.Note":
                            ImgKey = "Folders.ico";
                            break;
                        case "IPF.Contact":
                            ImgKey = "Contacts.ico";
                            break;
                        case "IPF.Journal":
                            ImgKey = "Journals.ico";
                            break;
                        case "IPF.StickyNote":
                            ImgKey = "Notes.ico";
                            break;
                        case "IPF.Task":
                            ImgKey = "Tasks.ico";
                            break;
                        case "IPF.Appointment":
                            ImgKey = "Calendar.ico";
                            break;
                        default:
                            ImgKey = "Folders.ico";
                            break;
                    }
                    break;

            }
            return ImgKey;
        }

        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // This flag blocks a new load while the grid is being filled. populateDataTable
                // clears it on every return, an exception included.
                if (m_bPopulatingItems)
                {
                    return;
                }

                m_bPopulatingItems = true;
                // The preview is hidden right away so that it does not show an item from the
                // previously selected folder.
                m_objmsgPreview.Visible = false;
                TreeNode tempNode = e.Node;
                
                try
                {
                    // Old columns are removed before the new load. The clear is retried once if it
                    // throws.
                    contentGrid.Columns.Clear();
                }
                catch (Exception)
                {
                    contentGrid.Columns.Clear();
                }
                   
               
                // A selection made while the loader is busy is not loaded, and the flag is
                // cleared so that the next selection is. The grid lets go of its table before the
                // loader clears it off the window's thread.
                if (!loadGridThread.IsBusy)
                {
                    contentGrid.DataSource = null;
                    loadGridThread.RunWorkerAsync(tempNode);
                }
                else
                {
                    m_bPopulatingItems = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }

        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        private bool populateDataTable(TreeNode p_SelectedNode)
        {
            Folder targetFolderObj;
            string strItemType;
            object TempItem;
            int itemType;

            Int32 size = 0;
            string From = "";

            string Subject = "";
            string ReceivedTime = "";
            string FullName = "";

            string Company = "";
            string FileAs = "";
            string Categories = "";
            string BusinessPhone = "";
            string BusinessFax = "";
            string HomePhone = "";
            string MobilePhone = "";

            string EntryType = "";
            string JournalType = "";
            string StartDate = "";
            string Duration = "";

            string CreationDate = "";
            string TaskStatus = "";
            int taskStatusValue = 0;
            string DueDate = "";
            string PercentComplete = "";

            string Location = "";
            string StartTime = "";
            string EndTime = "";
            string ReccurencePattern = "";
            string str = "";
            double progress = 0;
            try
            {

                // m_bPopulatingItems is cleared on every early return so that the next tree
                // selection can start a load.
                if (p_SelectedNode == null)
                {
                    m_bPopulatingItems = false;
                    return false;
                }


                // The old table is emptied here. addDataTableColumns then replaces it with a new
                // table for this folder.
                if (m_objDataTable != null)
                {
                    m_objDataTable.Rows.Clear();
                    m_objDataTable.Columns.Clear();
                }
                //removing all the elements from the table.
                m_strSelectedFolderPath = p_SelectedNode.FullPath;
                
                PrinoVex.Recovery.Email.PSTReaderManager.IsPreview = true;
                targetFolderObj = (Folder)p_SelectedNode.Tag;
                // A node without a Folder, or a top folder with no items of its own, gives an
                // empty grid. Selecting the root of a typical file therefore lists nothing.
                if (targetFolderObj == null || (targetFolderObj.AbsolutePath == "IPMRoot\\Top of Personal Folders" && targetFolderObj.TotalRecoverableEmails == 0))
                {
                    m_bPopulatingItems = false;
                    return false;
                }
                strItemType = addDataTableColumns(p_SelectedNode);
                TempItem = null;
                itemType = 0;
                // At most the first 500 items are listed. A folder of 1200 items shows indices 0
                // to 499.
                for (Int32 i = 0; i < targetFolderObj.TotalRecoverableEmails && i < 500; i++)
                {
                    try
                    {

                        if (targetFolderObj.GetItem(i, out TempItem, ref itemType))
                        {
                            if (TempItem != null)
                            {
                                // Set for each item read, so that the preview later fetches from
                                // the same folder the grid rows came from.
                                m_SelectedFolder = targetFolderObj;
                                // Reporting progress in percentage
                                progress = ((float)(i * 100) / targetFolderObj.TotalRecoverableEmails);
                                
                                loadGridThread.ReportProgress((int)progress);

                                // Every field is reset for each item so that a value from the
                                // previous item cannot leak into this row.
                                EntryType = "IPM.Note";
                                From = "";

                                Subject = "";
                                ReceivedTime = "";
                                FullName = "";

                                Company = "";
                                FileAs = "";
                                Categories = "";
                                BusinessPhone = "";
                                BusinessFax = "";
                                HomePhone = "";
                                MobilePhone = "";

                                JournalType = "";
                                StartDate = "";
                                Duration = "";

                                CreationDate = "";
                                TaskStatus = "";
                                taskStatusValue = 0;
                                DueDate = "";
                                PercentComplete = "";
                                
                                Location = "";
                                StartTime = "";
                                EndTime = "";
                                ReccurencePattern = "";

                                str = "";
                                size = 0;


                                if (itemType == ITEM_MESSAGE)
                                {
                                    EntryType = "IPM.Note";
                                    From = ((EmailItem)TempItem).SenderName;
                                    Subject = ((EmailItem)TempItem).Subject;
                                    ReceivedTime = ((EmailItem)TempItem).ReceivedTime.ToString();
                                    size = ((EmailItem)TempItem).Size;
                                }
                                else if (itemType == ITEM_CONTACT)
                                {
                                    EntryType = "IPM.Contact";
                                    FullName = ((ContactItem)TempItem).FullName;
                                    Company = ((ContactItem)TempItem).CompanyName;
                                    FileAs = ((ContactItem)TempItem).FileAs;
                                    Categories = ((ContactItem)TempItem).Categories;
                                    BusinessPhone = ((ContactItem)TempItem).BusinessTelephoneNumber;
                                    BusinessFax = ((ContactItem)TempItem).BusinessFaxNumber;
                                    HomePhone = ((ContactItem)TempItem).HomeTelephoneNumber;
                                    MobilePhone = ((ContactItem)TempItem).MobileTelephoneNumber;
                                    size = ((ContactItem)TempItem).Size;

                                    From = ((ContactItem)TempItem).SenderName;
                                    Subject = ((ContactItem)TempItem).Subject;
                                    ReceivedTime = ((ContactItem)TempItem).ReceivedTime.ToString();
                                }
                                else if (itemType == ITEM_APPOINTMENT)
                                {
                                    EntryType = "IPM.Appointment";
                                    Subject = ((AppointmentItem)TempItem).Subject;
                                    Location = ((AppointmentItem)TempItem).Location;
                                    StartTime = ((AppointmentItem)TempItem).Start.ToString();
                                    EndTime = ((AppointmentItem)TempItem).End.ToString();
                                    ReccurencePattern = ((AppointmentItem)TempItem).RecurrencePattern;
                                    Categories = ((AppointmentItem)TempItem).Categories;
                                    size = ((AppointmentItem)TempItem).Size;
                                    From = ((AppointmentItem)TempItem).SenderName;
                                    Subject = ((AppointmentItem)TempItem).Subject;
                                    ReceivedTime = ((AppointmentItem)TempItem).ReceivedTime.ToString();
                                }
                                else if (itemType == ITEM_STICKYNOTE)
                                {
                                    EntryType = "IPM.StickyNote";
                                    Subject = ((NoteItem)TempItem).Subject;
                                    CreationDate = ((NoteItem)TempItem).CreationTime.ToString();
                                    Categories = ((NoteItem)TempItem).Categories;
                                    size = ((NoteItem)TempItem).Size;

                                    From = ((NoteItem)TempItem).SenderName;
                                    Subject = ((NoteItem)TempItem).Subject;
                                    ReceivedTime = ((NoteItem)TempItem).ReceivedTime.ToString();

                                }
                                else if (itemType == ITEM_TASK)
                                {

                                    EntryType = "IPM.Task";
                                    Subject = ((TaskItem)TempItem).Subject;
                                    taskStatusValue = ((TaskItem)TempItem).Status;
                                    // Status codes 0 to 4 are named. Any other value leaves the
                                    // status column empty.
                                    switch (taskStatusValue)
                                    {
                                        case 0:
                                            TaskStatus = "Not Started";
                                            break;
                                        case 1:
                                            TaskStatus = "In Progress";
                                            break;
                                        case 2:
                                            TaskStatus = "Completed";
                                            break;
                                        case 3:
                                            TaskStatus = "Waiting on someone else";
                                            break;
                                        case 4:
                                            TaskStatus = "Deferred";
                                            break;
                                    }


                                    DueDate = ((TaskItem)TempItem).DueDate.ToString();
                                    PercentComplete = ((TaskItem)TempItem).PercentComplete.ToString();
                                    Categories = ((TaskItem)TempItem).Categories;
                                    size = ((TaskItem)TempItem).Size;

                                    From = ((TaskItem)TempItem).SenderName;
                                    Subject = ((TaskItem)TempItem).Subject;
                                    ReceivedTime = ((TaskItem)TempItem).ReceivedTime.ToString();
                                }
                                else if (itemType == ITEM_JOURNAL)
                                {
                                    EntryType = "IPM.Journal";
                                    JournalType = ((JournalItem)TempItem).Type;
                                    Subject = ((JournalItem)TempItem).Subject;
                                    StartDate = ((JournalItem)TempItem).Start.ToString();
                                    Duration = ((JournalItem)TempItem).Duration.ToString();
                                    Categories = ((JournalItem)TempItem).Categories;
                                    size = ((JournalItem)TempItem).Size;

                                    From = ((JournalItem)TempItem).SenderName;
                                    Subject = ((JournalItem)TempItem).Subject;
                                    ReceivedTime = ((JournalItem)TempItem).ReceivedTime.ToString();
                                }
                                else if (itemType == ITEM_DISTLIST)
                                {
                                    EntryType = "IPM.DistList";
                                    FullName = ((DistListItem)TempItem).DLName;
                                    Company = ((DistListItem)TempItem).Companies;
                                    FileAs = ((DistListItem)TempItem).FileAs;
                                    Categories = ((DistListItem)TempItem).Categories;
                                    size = ((DistListItem)TempItem).Size;

                                    From = ((DistListItem)TempItem).SenderName;
                                    Subject = ((DistListItem)TempItem).Subject;
                                    ReceivedTime = ((DistListItem)TempItem).ReceivedTime.ToString();
                                }
                                Int32 value = 0;

                                // Sizes use integer division. 3,500,000 bytes shows as "3 Mb",
                                // 5000 as "4 Kb" and 900 as "900 b".
                                if ((value = size / 1048576) > 0)
                                {
                                    str = value.ToString() + " Mb";
                                }
                                else if ((value = size / 1024) > 0)
                                {
                                    str = value.ToString() + " Kb";
                                }
                                else
                                {
                                    str = size.ToString() + " b";
                                }


                                if (Subject != null && m_objmsgPreview != null)
                                {
                                    Subject = m_objmsgPreview.TrimString(Subject);
                                }

                                // Each row's values must follow its case's column order in
                                // addDataTableColumns. The trailing i fills MessageID. Skipped
                                // items leave gaps, so MessageIDs need not be consecutive.
                                switch (strItemType)
                                {
                                    case "Contacts.ico":
                                        m_objDataTable.Rows.Add(EntryType, FullName, Company, FileAs, Categories, BusinessPhone, BusinessFax, HomePhone, MobilePhone, str, i);
                                        break;
                                    case "Journals.ico":
                                        m_objDataTable.Rows.Add(EntryType, JournalType, Subject, StartDate, Duration, Categories, str, i);
                                        break;
                                    case "Notes.ico":
                                        m_objDataTable.Rows.Add(EntryType, Subject, CreationDate, Categories, str, i);
                                        break;
                                    case "Tasks.ico":
                                        m_objDataTable.Rows.Add(EntryType, Subject, TaskStatus, DueDate, PercentComplete, Categories, str, i);
                                        break;
                                    case "Calendar.ico":
                                        m_objDataTable.Rows.Add(EntryType, Subject, Location, StartTime, EndTime, ReccurencePattern, Categories, str, i);
                                        break;

                                    default:
                                        m_objDataTable.Rows.Add(EntryType, From, Subject, ReceivedTime, str, i);
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An item that throws is logged and left out of the grid, and the loop
                        // goes on to the next index.
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                // The flag is cleared before the final report, so a new selection can start as
                // soon as the loader finishes.
                m_bPopulatingItems = false;
                loadGridThread.ReportProgress(100);
                return true;

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                m_bPopulatingItems = false;
                return false;
            }
        }



        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        internal static bool checkAnySelectedNode(TreeNode node)
        {
            // Returns true if any descendant of the node is checked; the node's own check state is
            // not tested. The search is depth-first and stops at the first checked node it finds.
            int num = 0;
            bool flag = false;
            try
            {
                while ((num < node.Nodes.Count) & !flag)
                {
                    if (node.Nodes[num].Checked)
                    {
                        flag = true;
                    }
                    else if (node.Nodes[num].Nodes.Count > 0)
                    {
                        flag = checkAnySelectedNode(node.Nodes[num]);
                    }
                    num++;
                }
                return flag;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return flag;
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>bool</returns>
        /// </description>
        //Method to calculate total no of item an selected folder
        private bool totalSelectedItems(TreeNode parentNode, System.ComponentModel.BackgroundWorker p_workerThread)
        {
            Folder parentFolder;
            TreeNode node;
            int i;
            
            try
            {
                // The walk starts at the root node. A node without a Folder in its Tag makes this
                // call return false, which ends the walk along that branch.
                if (parentNode == null) return false;
                parentFolder = (Folder)parentNode.Tag;
                node = null;
                if (parentFolder == null)
                {
                    return false;
                }
                // Each checked node adds its folder's item count to m_iTotalItems.
                if (parentNode.Checked)
                {
                    m_iTotalItems += parentFolder.TotalRecoverableEmails;
                }
                i = 0;
                // The walk stops early once the worker has been asked to cancel.
                while (!p_workerThread.CancellationPending && parentNode.Nodes.Count > 0 && i < parentNode.Nodes.Count)
                {
                    node = parentNode.Nodes[i++];


                    // The root folder is added at most once, and only when it is checked and has
                    // child nodes, because the check sits inside the loop over children.
                    if (parentNode.Text == "Top of Personal Folders" && parentNode.Checked && !m_strArryList.Contains(parentNode.Tag))
                    {
                        Folder folderObj = (Folder)parentNode.Tag;
                        if (!this.m_dictFolderPaths.ContainsKey(folderObj.FolderID))
                            this.m_dictFolderPaths.Add(folderObj.FolderID, parentNode.FullPath);
                        m_strArryList.Add(parentNode.Tag);
                    }


                    // An unchecked node with checked descendants is walked but not added. Only its
                    // checked descendants reach the list. Duplicate FolderIDs keep the first path
                    // in the dictionary.
                    if ((node.Checked) || checkAnySelectedNode(node))
                    {
                        if (node.Checked)
                        {
                            Folder folderObj = (Folder)node.Tag;
                            if (!this.m_dictFolderPaths.ContainsKey(folderObj.FolderID))
                                this.m_dictFolderPaths.Add(folderObj.FolderID, node.FullPath);

                            m_strArryList.Add(node.Tag);
                        }
                        totalSelectedItems(node, p_workerThread);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>void</returns>
        /// </description>
        private void createQueue(TreeNode treeNode)
        {
            // Enqueues the node, then its checked children, depth-first and parents first. An
            // unchecked child is skipped together with its whole subtree, even when nodes below it
            // are checked.
            int i = 0;
            if (treeNode == null)
            {
                return;
            }
            m_NodesQueue.Enqueue(treeNode);

            if (treeNode.Nodes.Count > 0)
            {
                for (i = 0; i < treeNode.Nodes.Count; i++)
                {
                    TreeNode ChildNode = treeNode.Nodes[i];
                    if (ChildNode.Checked)
                    {
                        createQueue(ChildNode);
                    }
                }
            }
        }

        /// <summary>
        /// //Name of Class : MainControl.cs
        /// <returns>string</returns>
        /// </description>
        private string removeInvalidChar(string fileName)
        {
            char[] invalidFileNameChar; char c;
            try
            {

                invalidFileNameChar = Path.GetInvalidFileNameChars();

                // A null or empty name gives null.
                if (string.IsNullOrEmpty(fileName))
                {
                    return null;
                }

                foreach (char c_loopVariable in invalidFileNameChar)
                {
                    c = c_loopVariable;
                    // Each character that is invalid in a file name becomes '_'. For example,
                    // "a/b:c.png" becomes "a_b_c.png".
                    fileName = fileName.Replace(c, '_');
                }
                return fileName;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return null;
            }
        }
        private static string replaceiligalCharacter(string f_subject)
        {
            // Replaces only characters invalid in a path, so separators such as '\' and ':' are
            // kept. This differs from removeInvalidChar. A null subject makes each Replace throw,
            // each throw is logged, and null is returned.
            char[] f_arrIligalChar = Path.GetInvalidPathChars();
            foreach (char f_char in f_arrIligalChar)
            {
                try
                {
                    f_subject = f_subject.Replace(f_char, '_');
                }
                catch(Exception ex)
                {
                    m_objLogFile.Fatal(ex.Message);
                    m_objLogFile.Fatal(ex.StackTrace);
                }
            }

            return f_subject;
        }

        #endregion main control user defined functions


        #region Load Grid Threading

        /// <summary>
        /// //Name of class : MainControl.cs
        /// </description>
        private void loadGridThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The table is bound only when populateDataTable succeeded. On failure the grid
                // stays without a data source.
                if (m_bDataExists)
                {
                    // The columns come from the DataTable, so the "MessageID" column exists under
                    // that name for the hidden-column step below.
                    contentGrid.DataSource = m_objDataTable;
                    for (Int32 i = 0; i < contentGrid.ColumnCount; i++)
                    {
                        if (i == 0)
                        {
                            // Column 0 holds only the icon drawn by contentGrid_CellPainting, so
                            // it keeps a fixed width of 25 pixels. The other columns share the
                            // remaining width.
                            contentGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            contentGrid.Columns[i].Width = 25;
                            contentGrid.Columns[i].MinimumWidth = 25;
                        }
                        else
                        {
                            contentGrid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            contentGrid.Columns[i].Width = 25;
                            contentGrid.Columns[i].MinimumWidth = 25;
                        }
                    }
                    contentGrid.Columns["MessageID"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        /// <summary>
        /// //name of class : MainControl.cs
        ///</description>
        private void loadGridThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the loader thread. The result is kept in a field because the completed
            // handler has no other way to learn it.
            if (populateDataTable((TreeNode)e.Argument))
            {
                m_bDataExists = true;
            }
            else
            {
                m_bDataExists = false;
            }
        }

        private void loadGridThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.ProgressPercentage >= 100)
                {
                    // A report of 100 or more clears the status text. Anything lower names the
                    // folder being read.
                    setPercentStatus(100, "");
                }
                else
                {
                    // populateDataTable sets m_SelectedFolder before its first progress report, so
                    // the name is available here.
                    m_strDisplayMsg = "Reading  " + m_SelectedFolder.Name + " Folder .....";
                    setPercentStatus(e.ProgressPercentage, m_strDisplayMsg);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        #endregion Load Grid Threading



        #region IProcessControl Members

        /// <summary>
        /// Calls made through the IProcessControl interface do nothing. The internal Init above is
        /// the one that starts a scan.
        /// </summary>
        void IProcessControl.Init()
        {
        }

        #endregion IProcessControl Members

        #region Convert Thread
        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        private void Convert_Thread_DoWork(object sender, DoWorkEventArgs e)
        {
            // The whole export runs on this worker. startConversion marshals its UI changes
            // through disableAllControls.
            startConversion();
        }

        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        private void Convert_Thread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The status text is set to "Converting..." on each report, so every report shows
                // the same text with a new percent.
                m_strDisplayMsg = "Converting...";
                if (e.ProgressPercentage >= 100)
                {
                    setPercentStatus(100, m_strDisplayMsg);
                }
                else
                {
                    setPercentStatus(e.ProgressPercentage, m_strDisplayMsg);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        /// <summary>
        /// //Name of class : MainControl.cs
        ///</description>
        private void Convert_Thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                // The success text is shown only when f_blnResultFlag is true. startConversion has
                // already shown its own alert when it stopped early.
                m_strDisplayMsg = "Conversion done successfully.";
                setPercentStatus(100, m_strDisplayMsg);
                if (f_blnResultFlag)
                {
                    Util.ShowAlert(Company_Name, Settings.GetSettingValue("AppName"), m_strDisplayMsg, Choice.OK, IconType.INFORMATION);
                }
                if (m_strDisplayMsg.CompareTo("Failed to Recover : File is highly corrupted, Please contact online customer support for assistance.") == 0 && CloseFile != null)
                {
                    CloseFile(new object(), new EventArgs());
                }
                setPercentStatus(0, "Ready");
                // Called on the UI thread, so the tree, grid, toolbar and menu are re-enabled
                // directly.
                enableAllControls();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        #endregion Convert Thread

    }
}
