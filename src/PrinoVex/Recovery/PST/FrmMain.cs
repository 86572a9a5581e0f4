using log4net;
using log4net.Config;
using PrinoVex.Gadgets;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PrinoVex.Recovery.Email;
using System.Configuration;
using PrinoVex.UIFramework;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace PrinoVex.Recovery.PST
{
public partial class FrmMain : Form
{
    private static readonly ILog m_objLogFile = LogManager.GetLogger("EmailRecoveryPSTUI");

    /// <summary>
    /// This flag is set when main control reports its status.
    /// </summary>
    private Boolean mainControlFlag = false;

    private Boolean isopenflag = false;

    /// <summary>
    /// Comapny Name variable, if value is prinovex then full functioalities 
    /// will be display else it will be QuareNor specific.
    /// </summary>
    private String Company_Name = "";

    /// <summary>
    /// This variable holds the file path of file selected.
    /// </summary>
    private String m_StrFilePath = null;

    /// <summary>
    /// This variable used to store the msg of status bar before mouse enter 
    /// over tool.
    /// </summary>
    private String m_strStatusBeforeMouseEnter = null;

    /// <summary>
    /// State of the program by using this variable we will maintain which 
    /// options user has selected. The value of varibale as following.
    /// Value = -1 , No option selected. Value =  1 , User has selected 
    /// Export PST option. Value =  2 , User has selected Split PST option.
    /// Value =  3 , User has selected EML option. Value =  4 , User has 
    /// selected MSG option.
    /// </summary>
    private Int32 m_iSelectedOption = -1;

    /// <summary>
    /// Return total number of items to be processed.
    /// </summary>
    private Int32 m_iItemCount = 0;

    /// <summary>
    /// This flag is hold the value to know whether work is in progress or 
    /// not.
    /// </summary>
    private Boolean m_bWorkInProgressFlag = false;

    /// <summary>
    /// This variable holds the delegate method.
    /// </summary>
    private PrinoVex.UIFramework.RecentFiles.MethodToCall m_method = null;

    #region "Main Control Variables"

    /// <summary>
    /// Instance of main control.
    /// </summary>
    private MainControl m_objMainCntrl=null;

    /// <summary>
    /// This flag is used to know whether file is closed explicitly from main 
    /// control.
    /// </summary>
    private Boolean m_bClosefileExplicitly = false;
    #endregion

    #region "Welcome UserControl Variables"

    /// <summary>
    /// Instance of WelcomeControl called from.
    /// </summary>
    private WelCome m_objWelcomeCntrl =null;

    internal static PSTReaderManager pstReaderGenericObj = null;

    #endregion

    /// <summary>
    /// Save options dialog.
    /// </summary>
    private SaveForm objSaveForm = null;

    public delegate void CancelExportEventHandler(object sender, CancelExportEventArgs ce);
    public event CancelExportEventHandler CancelExport;
    public FrmMain()
    {
        doSplash();
        Company_Name = PrinoVex.UIFramework.Settings.GetSettingValue("BrandName");
        showDemoMessage();
        XmlConfigurator.Configure();

        InitializeComponent();
        if (Company_Name.ToUpper() == "QUARENOR")
        {
            helpContentsToolStripMenuItem.Visible = false;

            Menu_Help.Visible = false;
            toolStripSeparator8.Visible = false;

            initForQuareNor();
        }
        if (Company_Name.ToUpper() == "PRINOVEX")
        {
            initWelcomeCntrl();
            initUserControl();
        }
        m_method = new PrinoVex.UIFramework.RecentFiles.MethodToCall(RecentFiles_Click);
        PrinoVex.UIFramework.RecentFiles.Init(toolStripMenuItemRecentFiles,m_method);
    }

        public void doSplash()
        {
            try
            {
                using (SplashScreen splash = new SplashScreen())
                {
                    splash.Show();
                    splash.Opacity = 1;
                    splash.Update();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(3000);
                    splash.Close();
                    WindowState = FormWindowState.Maximized;
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void initForQuareNor()
    {
            m_objMainCntrl = new MainControl("", this);
            m_objMainCntrl.Status += new MainControl.StatusHandler(update_Status);
            m_objMainCntrl.CloseFile += new MainControl.CloseFileEventHandler(closeFileExplicitly);
            m_objMainCntrl.Dock = DockStyle.Fill;
            panelForUsrControl.Controls.Clear();
            panelForUsrControl.Controls.Add(m_objMainCntrl);
        }

    private void showDemoMessage()
    {
        if(!PrinoVex.Gadgets.Util.IsFullVersion())
        {
            PrinoVex.Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "This is demo version of " + PrinoVex.UIFramework.Settings.GetSettingValue("AppName") + ". It allows you to convert only 15 items per folder.", Choice.OK, IconType.INFORMATION);
        }
        else
        {
            if (Company_Name.ToUpper() == "PRINOVEX")
            {
                checkPrerequisite(true);
            }
        }
    }

    /// <summary>
    /// This function will check the prerequisites of the application.
    /// </summary>
    /// <param name="checkOnce">Flag whether to check only once.</param>
    private void checkPrerequisite(Boolean checkOnce)
    {
        try
        {
            Requisite objReq = new Requisite();
            objReq.AccessToFileSystem = true;
            objReq.Redemption = true;
            objReq.Outlook = true;
            objReq.OutlookConfigured = true;
            PrinoVex.Gadgets.Util.CheckPrerequisite(objReq, checkOnce);
        }
        catch (Exception ex)
        {
            m_objLogFile.Fatal(ex.Message);
            m_objLogFile.Fatal(ex.StackTrace);
        }
    }

    private void openLink_clicked(object sender, LinkEventArgs e)
    {
        openPSTToolStripMenuItem_Click(sender, e);
    }

    private void helpLink_clicked(object sender, LinkEventArgs e)
    {
        helpContentsToolStripMenuItem_Click(sender, e);
    }

    private void initWelcomeCntrl()
    {
        m_objWelcomeCntrl = new WelCome();
        m_objWelcomeCntrl.FirstLink = "Scan PST";
        m_objWelcomeCntrl.FirstLinkText = "Scan corrupt PST file using PrinoVex Corruption Recovery Engine.";
        m_objWelcomeCntrl.SecondLinkText = "Read about PrinoVex Outlook Recovery tool and its usage.";
        m_objWelcomeCntrl.SendProductLinkEvent +=
                  new WelCome.SendEventHandler(openLink_clicked);
        m_objWelcomeCntrl.SendHelpLinkEvent +=
                  new WelCome.SendEventHandler(helpLink_clicked);
        m_objWelcomeCntrl.Dock = DockStyle.Fill;
        panelForUsrControl.Controls.Add(m_objWelcomeCntrl);

    }

    #region "Main control Initialization"

    /// <summary>
    /// Main user Control is Initialized in this function.
    /// </summary>
    private void initUserControl()
    {
        try
        {
            m_objMainCntrl = new MainControl(m_StrFilePath, this);
            m_objMainCntrl.Status += new MainControl.StatusHandler(update_Status);
            m_objMainCntrl.CloseFile += new MainControl.CloseFileEventHandler(closeFileExplicitly);
            m_bClosefileExplicitly = false;
            m_objMainCntrl.Dock = DockStyle.Fill;
            panelForUsrControl.Controls.Add(m_objMainCntrl);
            disableAllControls();
            // Initialize the grids.
            m_objMainCntrl.Init();
            m_iSelectedOption = -1;
        }
        catch (Exception exptUsrCntrlInit)
        {
            m_objLogFile.Fatal(exptUsrCntrlInit.Message);
            m_objLogFile.Fatal(exptUsrCntrlInit.StackTrace);
        }
    }


    private void initUserControlOpen()
    {
        try
        {
            m_objMainCntrl = null;
            m_objMainCntrl = new MainControl(m_StrFilePath, this);

            m_objMainCntrl.Status += new MainControl.StatusHandler(update_Status);
            m_objMainCntrl.CloseFile += new MainControl.CloseFileEventHandler(closeFileExplicitly);
            m_bClosefileExplicitly = false;
            m_objMainCntrl.Dock = DockStyle.Fill;
            panelForUsrControl.Controls.Clear();
            panelForUsrControl.Controls.Add(m_objMainCntrl);
            disableAllControls();
            // Initialize the grids.
            m_objMainCntrl.Init();
            m_iSelectedOption = -1;
        }
        catch (Exception exptUsrCntrlInit)
        {
            m_objLogFile.Fatal(exptUsrCntrlInit.Message);
            m_objLogFile.Fatal(exptUsrCntrlInit.StackTrace);
        }
        
    }

    #endregion 

    private void update_Status(object sender, StatusEventArgs se)
    {
        mainControlFlag = true;

        if (se.StrStatus == "Export completed successfully.")
        {
            closeToolStripMenuItem_Click(sender, new EventArgs());
        }

                if (!progressBar.Visible)
                {
            progressBar.Visible = true;
        }
                if (!progressPercentLabel.Visible)
                {
            progressPercentLabel.Visible = true;
        }
        progressBar.Value = se.StatusPercent;
        progressPercentLabel.Text = se.StatusPercent + "%";
        if (se.StatusPercent == 100)
        {
            progressPercentLabel.Text = "";
            progressStatusLabel.Text = se.StrStatus;
            progressBar.Visible = false;
            enableAllControls();
            m_bWorkInProgressFlag = false;
        }
        if (se.StatusPercent == 0)
        {
            progressPercentLabel.Text = "";
            progressStatusLabel.Text = se.StrStatus;
            progressBar.Visible = false;
        }
        if (se.StatusPercent >= 0)
        {
            progressStatusLabel.Text = se.StrStatus;
        }
        }


    #region "Close file"

    /// <summary>
    /// This function will close the file explicitly from PST control if any 
    /// error occurs.
    /// </summary>
    /// <param name="sender">object from where event has been called.</param>
    /// <param name="e">Event arguments.</param>
    private void closeFileExplicitly(object sender, EventArgs e)
    {
        Int32 iParCnt = 2;
        if (this.InvokeRequired)
        {
            object[] objInvoke = new object[iParCnt];
            objInvoke[0] = sender;
            objInvoke[1] = e;
            this.Invoke(new MainControl.CloseFileEventHandler(closeFileExplicitly), 
                new object[] { sender, e });
        }
        else
        {
            m_bClosefileExplicitly = true;
            closeToolStripMenuItem_Click(sender, e);
            m_bClosefileExplicitly = false;
        }
    }

    #endregion

    #region "Sets form title as per the file name."

    /// <summary>
    /// This function will set form title as per the file name.
    /// </summary>
    private void SetHeaderTitle()
    {
        if (Gadgets.Util.IsFullVersion())
            this.Text = PrinoVex.UIFramework.Settings.GetSettingValue("AppName") + " " +
                PrinoVex.UIFramework.Settings.GetSettingValue("Version") + " - Full Version  (" +
                Path.GetFileName(m_StrFilePath) + ")";
        else
            this.Text = PrinoVex.UIFramework.Settings.GetSettingValue("AppName") + " " +
                        PrinoVex.UIFramework.Settings.GetSettingValue("Version") +
                        " - Demo Version (" + Path.GetFileName(m_StrFilePath) + ")";
    }
    #endregion

    #region "Utility functions"

    private static bool checkAnyValidFolder(Folder p_ParentFolderObj)
    {
        int indexNo = 0;
        Boolean bTrue = true;
            System.Text.RegularExpressions.Regex regFolder = new System.Text.RegularExpressions.Regex(@"(Recovered folder )[0-9]*");
            System.Text.RegularExpressions.Regex regOrphanFolder = new System.Text.RegularExpressions.Regex(@"(Orphan folder )[0-9]*");
        try
        {
            if (p_ParentFolderObj != null && !String.IsNullOrEmpty(p_ParentFolderObj.Name))
            {
                    if (regFolder.Match(p_ParentFolderObj.Name).Success || regOrphanFolder.Match(p_ParentFolderObj.Name).Success)
                    {
                    bTrue = false;
                    indexNo = 0;
                    if (p_ParentFolderObj.TotalRecoverableEmails > 0)
                    {
                        bTrue = true;
                    }

                    while (indexNo < p_ParentFolderObj.TotalRecoverableSubfolders && bTrue == false)
                    {

                        Folder temp;

                        if (p_ParentFolderObj.GetFolder(indexNo, out temp))
                        bTrue = checkAnyValidFolder(temp);

                        indexNo = indexNo + 1;
                    }
                    return bTrue;
                }
            }

            if (p_ParentFolderObj == null || String.IsNullOrEmpty(p_ParentFolderObj.Name))
            {
                bTrue = false;
            }

            return bTrue;
        }
        catch (Exception exp)
        {
            m_objLogFile.Fatal(exp.Message);
            m_objLogFile.Fatal(exp.StackTrace);
            return bTrue;
        }
    }

    /// <summary>
    /// This function will add all folder specified by parent folder.
    /// </summary>
    /// <param name="p_ParentFolderObj">Parent folder</param>
    /// <param name="parentNode">Parent node of folder.</param>
    private Boolean addFolder(Folder p_ParentFolderObj, TreeNode parentNode)
    {
        try
        {
            int i = 0;
            while (p_ParentFolderObj != null && p_ParentFolderObj.GetFolder(i, out Folder tempPstFolderObj) &&
                  i < p_ParentFolderObj.TotalRecoverableSubfolders)
            {
                Int32 TotalItems = tempPstFolderObj.TotalRecoverableEmails;
                TotalItems.ToString();

                if (tempPstFolderObj != null)
                {
                    String strFolderImage = "";
                    strFolderImage = getFolderImageTag(tempPstFolderObj);

                    if (!checkAnyValidFolder(tempPstFolderObj))
                    {
                        i = i + 1;
                        continue;
                    }

                    TreeNode tempNode = parentNode.Nodes.Add(tempPstFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25","%"),
                      tempPstFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%"), strFolderImage, strFolderImage);
                    tempNode.Nodes.Clear();

                    //Add event props
                    tempNode.Tag = tempPstFolderObj;
                    tempNode.ToolTipText = tempPstFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                    addFolder(tempPstFolderObj, tempNode);
                }

                i = i + 1;
            }
            return true;

        }
        catch (Exception exp)
        {
            m_objLogFile.Fatal(exp.Message);
            m_objLogFile.Fatal(exp.StackTrace);
            return false;
        }
    }

    /// <summary>
    /// This function will return the folder icon as per the name of folder.
    /// </summary>
    /// <param name="p_folderObj">PST folder object.</param>
    /// <returns>Folder icon name.</returns>
    private static string getFolderImageTag(Folder p_folderObj)
    {
        String strFolderImageTag = p_folderObj.Name;
        string strDefFolderName = "";
        String strFolderImage = "";

        switch (strFolderImageTag)
        {
            case "Inbox":
                strFolderImage = "Inbox.ico";
                break;
            case "Outbox":
                strFolderImage = "Outbox.ico";
                break;
            case "Sent Items":
                strFolderImage = "SentItems.ico";
                break;
            case "Drafts":
                strFolderImage = "drafts.gif";
                break;
            case "Junk E-mail":
                strFolderImage = "JunkEmail.ico";
                break;
            case "Deleted Items":
                strFolderImage = "DeletedItems.ico";
                break;

            case "Contacts":
                strFolderImage = "Contacts.ico";
                break;
            case "Journal":
                strFolderImage = "Journals.ico";
                break;
            case "Notes":
                strFolderImage = "Notes.ico";
                break;
            case "Tasks":
                strFolderImage = "Tasks.ico";
                break;
            case "Calendar":
                strFolderImage = "Calendar.ico";
                break;


            case "Search Root":
                strFolderImage = "SearchFolders.ico";
                break;
            default:
                {
                    strDefFolderName = p_folderObj.DefaultFolderType;
                    switch (strDefFolderName)
                    {
                        case "IPF.Note":
                            strFolderImage = "Folders.ico";
                            break;
                        case "IPF.Contact":
                            strFolderImage = "Contacts.ico";
                            break;
                        case "IPF.Journal":
                            strFolderImage = "Journals.ico";
                            break;
                        case "IPF.StickyNote":
                            strFolderImage = "Notes.ico";
                            break;
                        case "IPF.Task":
                            strFolderImage = "Tasks.ico";
                            break;
                        case "IPF.Appointment":
                            strFolderImage = "Calendar.ico";
                            break;
                        default:
                            strFolderImage = "Folders.ico";
                            break;
                    }

                }
                break;

        }
        return strFolderImage;
    }

    #endregion
    #region "Main Application event handling."

    /// <summary>
    /// Event handling  for Open menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void openPSTToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        if (m_bWorkInProgressFlag)
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
            return;
        }

        if (!String.IsNullOrEmpty(m_StrFilePath))
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please close the currently scanned file first.", Choice.OK, IconType.INFORMATION);
            return;
        }

        if (this.browse())
        {
            m_bWorkInProgressFlag = true;
            m_objMainCntrl.Init();
        }
    }

    /// <summary>
    /// Lets the user pick a PST file; the file becomes the open file of the window and of the
    /// main control, which is brought in front of the welcome page.
    /// </summary>
    /// <returns>True if a file was chosen.</returns>
    private Boolean browse()
    {
        OpenFileDialog fDialog = new OpenFileDialog();
        fDialog.Title = "Open File";
        fDialog.Filter = "Outlook Personal Folders (*.pst)|*.pst";
        fDialog.RestoreDirectory = true;
        if (fDialog.ShowDialog() != DialogResult.OK)
        {
            return false;
        }
        m_StrFilePath = fDialog.FileName;
        SetHeaderTitle();
        PrinoVex.UIFramework.RecentFiles.AddFile(m_StrFilePath);
        m_objMainCntrl.m_strFilePath = m_StrFilePath;
        m_objMainCntrl.BringToFront();
        return true;
    }

    /// <summary>
    /// Opens and scans a file picked from the recent files menu, closing the open file first.
    /// </summary>
    /// <param name="filePath">Path of the picked file.</param>
    private void RecentFiles_Click(String filePath)
    {
        closeToolStripMenuItem_Click(openPSTToolStripMenuItem, EventArgs.Empty);
        m_StrFilePath = filePath;
        SetHeaderTitle();
        PrinoVex.UIFramework.RecentFiles.AddFile(m_StrFilePath);
        m_bWorkInProgressFlag = true;
        initUserControlOpen();
    }

    /// <summary>
    /// Event handling  for Open menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void openScanToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        {
            if (m_bWorkInProgressFlag)
            {
               Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }

        }
        if (!String.IsNullOrEmpty(m_StrFilePath))
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please close the currently scanned file first.", Choice.OK, IconType.INFORMATION);
            return;
        }
        OpenFileDialog fDialog = new OpenFileDialog();
        fDialog.Title = "Open Scan";
        fDialog.Filter = "Saved Scan (*.sor)|*.sor";
        fDialog.RestoreDirectory = true;
        if (fDialog.ShowDialog() == DialogResult.OK)
        {
            loadScan(fDialog.FileName);
        }
    }

    /// <summary>
    /// This function will load scan and show it in the main control as a completed scan of its
    /// file, which must still be where it was scanned; any other file is refused with a message.
    /// </summary>
    /// <param name="fileName">File name whose scan has to be loaded.</param>
    private PSTReader64Bit loadScan(String fileName)
    {
        // Scan has been already started so no need to proceed further.
        if (m_bWorkInProgressFlag)
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), 
                "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
            return null;
        }

        Stream openFileStream = null;
        PSTReader64Bit lObj = null;
        try
        {


            BinaryFormatter deserializer = new BinaryFormatter();
            deserializer.Binder = new ScanBinder();
            openFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
            int iKeyInfo = (int)deserializer.Deserialize(openFileStream);
            lObj = PSTReader64Bit.deserializeAll(openFileStream);
            MainControl.pstReaderGenericObj = lObj;
            m_StrFilePath = PSTReaderManager.m_StrFileName;
            SetHeaderTitle();
            m_objMainCntrl.m_strFilePath = m_StrFilePath;
            m_objMainCntrl.BringToFront();
            m_objMainCntrl.populateTree();
            enableAllControls();
        }
        catch (Exception exptLoad)
        {
            m_objLogFile.Fatal(exptLoad.Message);
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"),
                "Selected file is not a saved scan, or its PST file is missing.", Choice.OK, IconType.INFORMATION);
        }
        finally
        {
            if (openFileStream != null)
            {
                openFileStream.Close();
            }
        }
        return lObj;
    }

    /// <summary>
    /// This function will save the scan.
    /// </summary>
    /// <param name="fileName">Filename in which scan has to be saved.</param>
    private void saveScan(PSTReader64Bit p_pstReaderObj, String fileName)
    {
        // Scan has been already started so no need to proceed further.
        if (m_bWorkInProgressFlag)
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), 
                "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
            return;
        }
        Stream saveFileStream = null;
        try
        {


            BinaryFormatter serializer = new BinaryFormatter();
            saveFileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            serializer.Serialize(saveFileStream, 1);
            p_pstReaderObj.serializeAll(saveFileStream);
        }
        catch (Exception exptExport)
        {
            m_objLogFile.Fatal(exptExport.Message);
            m_objLogFile.Fatal(exptExport.StackTrace);
            
        }
        finally
        {
            if (saveFileStream != null)
            {
                saveFileStream.Close();
            }
        }


    }

    /// <summary>
    /// Event handling  for Export menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    internal void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        if (Gadgets.Util.IsFullVersion())
        {
            if (m_bWorkInProgressFlag)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }
            if (m_StrFilePath == null && m_iSelectedOption == -1)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please load/scan the PST file before using the selected export option.", Choice.OK, IconType.INFORMATION);
                return;
            }
            TreeNode tempNode = m_objMainCntrl.folderTree.Nodes[0];
            if (tempNode.Checked == false && MainControl.checkAnySelectedNode(tempNode) == false)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please select a folder to export.", Choice.OK, IconType.INFORMATION);
                return;
            }

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = "pst";
            saveDlg.Filter = "MS Outlook file(*.pst)|*.pst";
            saveDlg.AddExtension = true;
            saveDlg.RestoreDirectory = true;
            saveDlg.Title = "Export File";
            DialogResult result = saveDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                m_iSelectedOption = 1;
                disableAllControls();
            }
            else
            {
                this.enableAllControls();
            }

            saveDlg.Dispose();
            saveDlg = null;
        }
        else
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.", Choice.OK, IconType.INFORMATION);
        }
    }

    /// <summary>
    /// This function will split PST file into multiple PST file as per specified size.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">Event argument.</param>
    private void Menu_SplitPST_Click(object sender, System.EventArgs e)
    {
        if (Gadgets.Util.IsFullVersion())
        {
            if (m_bWorkInProgressFlag)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }
            if (m_StrFilePath == null && m_iSelectedOption == -1)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please load/scan the PST file before using the selected export option.", Choice.OK, IconType.INFORMATION);
                return;
            }

            TreeNode tempNode = m_objMainCntrl.folderTree.Nodes[0];
            if (tempNode.Checked == false && MainControl.checkAnySelectedNode(tempNode) == false)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please select a folder to export.", Choice.OK, IconType.INFORMATION);
                return;
            }


            SpiltBySize frm = new SpiltBySize();
            frm.ShowDialog(this);
            if (SpiltBySize.PSTSize < 0 && frm.m_bIsCancled == true)
            {
                return;
            }
            if (SpiltBySize.PSTSize > 0)
            {
                var saveDlg = new FolderBrowserDialog();
                saveDlg.RootFolder = Environment.SpecialFolder.MyComputer;
                saveDlg.ShowNewFolderButton = true;

                DialogResult result = saveDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    m_iSelectedOption = 2;
                    disableAllControls();
                }
                else
                {
                    this.enableAllControls();
                }
                saveDlg.Dispose();
                saveDlg = null;
            }
            else
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please enter valid PST size.", Choice.OK, IconType.INFORMATION);
            }
        }
        else
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.", Choice.OK, IconType.INFORMATION);
        }
    }


    /// <summary>
    /// Event handling  for Recover menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void recoverAsEMLToolStripMenuItem_Click(object sender, System.EventArgs e)
    {

        if (Gadgets.Util.IsFullVersion())
        {
            if (m_bWorkInProgressFlag)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }
            if (m_StrFilePath == null && m_iSelectedOption == -1)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please load/scan the PST file before using the selected export option.", Choice.OK, IconType.INFORMATION);
                return;
            }

            TreeNode tempNode = m_objMainCntrl.folderTree.Nodes[0];
            if (tempNode.Checked == false && MainControl.checkAnySelectedNode(tempNode) == false)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please select a folder to export.", Choice.OK, IconType.INFORMATION);
                return;
            }

            var saveDlg = new FolderBrowserDialog();
            saveDlg.RootFolder = Environment.SpecialFolder.MyComputer;
            saveDlg.ShowNewFolderButton = true;

            DialogResult result = saveDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                m_iSelectedOption = 3;
                disableAllControls();
                // The checked folders go to the chosen folder under Save As's first naming convention.
                m_objMainCntrl.RecoverAs("EML", saveDlg.SelectedPath, "Subject");
            }
            else
            {
                this.enableAllControls();
            }
            saveDlg.Dispose();
            saveDlg = null;
        }
        else
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.", Choice.OK, IconType.INFORMATION);
            return;
        }
    }

    /// <summary>
    /// Event handling  for Recover menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    internal void recoverAsMSGToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        CreateMSG();
    }

    internal void CreateMSG()
    {
        if (Gadgets.Util.IsFullVersion())
        {
            if (m_bWorkInProgressFlag)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Another work in progress, Please wait till it finish.", Choice.OK, IconType.INFORMATION);
                return;
            }
            if (m_StrFilePath == null && m_iSelectedOption == -1)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please load/scan the PST file before using the selected export option.", Choice.OK, IconType.INFORMATION);
                return;
            }

            TreeNode tempNode = m_objMainCntrl.folderTree.Nodes[0];
            if (tempNode.Checked == false && MainControl.checkAnySelectedNode(tempNode) == false)
            {
                Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please select a folder to export.", Choice.OK, IconType.INFORMATION);
                return;
            }

            var saveDlg = new FolderBrowserDialog();
            saveDlg.RootFolder = Environment.SpecialFolder.MyComputer;
            saveDlg.ShowNewFolderButton = true;
            DialogResult result = saveDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                m_iSelectedOption = 4;
                disableAllControls();
                // The checked folders go to the chosen folder under Save As's first naming convention.
                m_objMainCntrl.RecoverAs("MSG", saveDlg.SelectedPath, "Subject");
            }
            else
            {
                this.enableAllControls();
            }
            saveDlg.Dispose();
            saveDlg = null;
        }
        else
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.", Choice.OK, IconType.INFORMATION);
            return;
        }
    }

    

    /// <summary>
    /// Event handling  for Close menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    internal void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        #region Code to close open file
        mainControlFlag = false;
        if (m_bWorkInProgressFlag)
        {

            DialogResult result = PrinoVex.Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Are you sure you would like to cancel the current activity? Click Yes to cancel the current activity else No to continue.", Choice.YESNO, IconType.QUESTION);


            if (result == System.Windows.Forms.DialogResult.No)
            {
                return;
            }
        }


        Boolean bNormalClose = false;
        if (Company_Name.ToUpper() == "PRINOVEX" && panelForUsrControl.Controls[0].Visible)
        {
            if (sender.ToString().CompareTo("Open") == 0 || sender == this)
            {
                bNormalClose = true;
            }
            else
            {
                // A close that the scan asks for after a failure needs no answer.
                DialogResult result = m_bClosefileExplicitly ? DialogResult.Yes : PrinoVex.Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Are you sure you would like to close currently scanned file? Click Yes to close or No to continue.", Choice.YESNO, IconType.QUESTION);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                try
                {
                    m_StrFilePath = null;
                    this.Text = this.Text.Split('(')[0];
                    initUserControlOpen();
                    return;
                }
                catch (Exception exp)
                {
                    m_objLogFile.Error(exp.Message);
                    bNormalClose = true;
                }
            }
        }
        else if (Company_Name.ToUpper() == "QUARENOR")
        {
            //If it is open file request then no need to ask twice just close whole window.
            if (sender.ToString().CompareTo("Open") == 0 || sender == this)
            {
                bNormalClose = true;
            }
            else
            {
                DialogResult result = m_bClosefileExplicitly ? DialogResult.Yes : PrinoVex.Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Are you sure you would like to close currently scanned file? Click Yes to close or No to continue.", Choice.YESNO, IconType.QUESTION);

                if (result != System.Windows.Forms.DialogResult.No)
                {
                    bNormalClose = true;
                }
            }
        }
        else
            bNormalClose = true;

        if (!bNormalClose)
            return;

        m_StrFilePath = "";

        progressBar.Value = 0;
        progressPercentLabel.Text = "0 %";
        if (sender.ToString().CompareTo("Close") == 0)
            progressStatusLabel.Text = "Ready";
        progressBar.Visible = false;
        progressPercentLabel.Visible = false;

        //if amy export is continued then break it
        m_bWorkInProgressFlag = false;
        if (m_objMainCntrl != null)
        {
           CancelExportEventArgs e1 = new CancelExportEventArgs();
           CancelExport(new Object(), e1);
        }
        if (sender.ToString() != "Open")
        {
            int iPos = this.Text.IndexOf("(");
            if (iPos != -1 && closeToolStripMenuItem.Enabled)
            {
                this.Text = this.Text.Substring(0, iPos);
            }
        }
        disableAllControls();
        if (m_objMainCntrl != null)
        {
            if (panelForUsrControl.Controls.Count >= 2)
            {
                panelForUsrControl.Controls[1].Dispose();
            }
            if (panelForUsrControl.Controls.Count >= 1)
            {
                panelForUsrControl.Controls[0].Visible = true;
            }
            m_objMainCntrl = null;
        }
        if (Company_Name.ToUpper() == "QUARENOR" && sender.ToString().CompareTo("Open") != 0)
        {
            panelForUsrControl.Controls["MainControl"].Visible = true;
            initForQuareNor();
            }
        #endregion
    }


    /// <summary>
    /// Event handling menu item exit of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    #endregion


    #region "Mouse Enter Leave events of tool strips"

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void buyOnlineToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        buyOnline_MouseEnter(sender,e); 
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void buyOnlineToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        buyOnline_MouseLeave(sender,e);
    }
    private void MenuItemSaveAs_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to save currently scanned file.";
    }

    private void MenuItemSaveAs_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void fileToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click file menu.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void fileToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void openPSTToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to open pst file.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void openPSTToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void openScanToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to open saved scan(*.sor) from file.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void openScanToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void saveScanToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to save current scan to file(*.sor).";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void saveScanToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void exportToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void exportToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void recoverAsEMLToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in EML format.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void recoverAsEMLToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void recoverAsMSGToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in MSG format.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void recoverAsMSGToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void closeToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to close currently scanned file.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void closeToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void exitToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to exit program.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void exitToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Onmousemove event to show the product description in status bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Arguments</param>
    private void buyOnline_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to buy full version online.";
    }

    /// <summary>
    /// Onmousemove leave event to show the status message in status bar 
    /// before mouse enter.
    /// </summary>
    /// <param name="sender">Sender Control</param>
    /// <param name="e">System Event Argument</param>
    private void buyOnline_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }
    #endregion

    #region "AboutUs, Help Contnets, activate, visit website, contact support options selected."

    /// <summary>
    /// Event handling menu item about us of help option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void aboutUsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {

        if (Company_Name.ToUpper() == "QUARENOR")
            Gadgets.Util.ShowAboutUs(Company_Name, 
                System.Configuration.ConfigurationManager.AppSettings["AppName"], System.Configuration.ConfigurationManager.AppSettings["AboutUsVersion"], "http://www.brand-home.example/");
        else
            Gadgets.Util.ShowAboutUs(Company_Name, 
                System.Configuration.ConfigurationManager.AppSettings["AppName"], System.Configuration.ConfigurationManager.AppSettings["AboutUsVersion"]
                , "www.product-home.example");
    }

    /// <summary>
    /// Event handling menu item Help Contents of help option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void helpContentsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            Help.ShowHelp(this, "Help.pdf");
        }
        catch (Exception exptHelpContnt)
        {
            m_objLogFile.Fatal(exptHelpContnt.Message);
            m_objLogFile.Fatal(exptHelpContnt.StackTrace);
        }
    }

    /// <summary>
    /// Event handling menu item activate of help option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void activateToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        Gadgets.Util.ActivateProduct(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"));
        if (PrinoVex.Gadgets.Util.IsFullVersion())
        {
            this.Text = System.Configuration.ConfigurationManager.AppSettings["AppName"] + " " +
                        System.Configuration.ConfigurationManager.AppSettings["Version"] + " - Full Version";
            activateToolStripMenuItem.Enabled = false;
        }
        else
        {
            this.Text = System.Configuration.ConfigurationManager.AppSettings["AppName"] + " " +
                     System.Configuration.ConfigurationManager.AppSettings["Version"] +
                        " - Demo Version";
            activateToolStripMenuItem.Enabled = true;
        }
    }

    /// <summary>
    /// Event handling menu item visit website of help option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void visitWebsiteToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start("IExplore.exe",
               PrinoVex.UIFramework.Settings.GetSettingValue("VisitWebsite"));
        }
        catch (Exception exptVisitWebsite)
        {
            m_objLogFile.Fatal(exptVisitWebsite.Message);
            m_objLogFile.Fatal(exptVisitWebsite.StackTrace);
        }
    }

    /// <summary>
    /// Event handling menu item Contact Support of help option in main menu 
    /// bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void contactSupportToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start("IExplore.exe",
                    PrinoVex.UIFramework.Settings.GetSettingValue("OnlineSupport"));
        }
        catch (Exception exptOnlineSupp)
        {
            m_objLogFile.Fatal(exptOnlineSupp.Message);
            m_objLogFile.Fatal(exptOnlineSupp.StackTrace);
        }
    }

    #region "Buy Online Menu Option"

    /// <summary>
    /// Event handling for buy online menu option.
    /// </summary>
    /// <param name="sender">Sender form</param>
    /// <param name="e">System Event Argument</param>
    private void buyOnlineToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start("IExplore.exe",
                    PrinoVex.UIFramework.Settings.GetSettingValue("BuyOnline"));
        }
        catch (Exception exptBuyOnline)
        {
            m_objLogFile.Fatal(exptBuyOnline.Message);
            m_objLogFile.Fatal(exptBuyOnline.StackTrace);
        }
    }

    /// <summary>
    /// Event handling menu item buy online of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void buyOnline_Click(object sender, System.EventArgs e)
    {
        buyOnlineToolStripMenuItem_Click(sender,e);
    }

    #endregion

    #region "Check Prerequisite menu option"

    private void checkPrerequisiteToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        checkPrerequisite(false);
    }

    private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click help menu.";
    }

    private void helpToolStripMenuItem_MouseLeave(object sender, EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }
    #endregion

        #region "Other MouseEnter MouseLeave events."

        private void aboutUsToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to see about us.";
    }

    private void aboutUsToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void helpContentsToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to see help file.";
    }

    private void helpContentsToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void activateToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to activate product to full version.";
    }

    private void activateToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void visitWebsiteToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to visit PST recovery homepage.";
    }

    private void visitWebsiteToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void contactToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to contact " + PrinoVex.UIFramework.Settings.GetSettingValue("BrandName") + " online support";
    }

    private void contactToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void checkPrerequisiteToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to check prerequisite.";
    }

    private void checkPrerequisiteToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void registerPreRequisiteToolStripMenuItem_MouseEnter(object sender, System.EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to register prerequisite.";
    }

    private void registerPreRequisiteToolStripMenuItem_MouseLeave(object sender, System.EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }
    #endregion

    #region "Tool Bar Menu Options Click Events"
    /// <summary>
    /// Event handler to call open from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_OpenPST_Click(object sender, EventArgs e)
    {
        openPSTToolStripMenuItem_Click(sender, e);
    }

    private void Menu_OpenScan_Click(object sender, EventArgs e)
    {
        openScanToolStripMenuItem_Click(sender, e);
    }

    private void Menu_SaveScan_Click(object sender, EventArgs e)
    {
        saveScanToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handling for Save Scan menu item of file option in main menu bar.
    /// </summary>
    /// <param name="sender">Sender Form</param>
    /// <param name="e">System Event Argument</param>
    private void saveScanToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (String.IsNullOrEmpty(m_StrFilePath))
        {
            Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Please scan a PST file first to save its scan.", Choice.OK, IconType.INFORMATION);
            return;
        }
        SaveFileDialog fDialog = new SaveFileDialog();
        fDialog.Title = "Save Scan";
        fDialog.Filter = "Saved Scan (*.sor)|*.sor";
        fDialog.RestoreDirectory = true;
        if (fDialog.ShowDialog() == DialogResult.OK)
        {
            saveScan((PSTReader64Bit)MainControl.pstReaderGenericObj, fDialog.FileName);
        }
    }

    /// <summary>
    /// Event handler to call Export from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportPST_Click(object sender, EventArgs e)
    {
        try
        {
            objSaveForm = new SaveForm();
            objSaveForm.creteItemEvent += new SaveForm.createItem(objSaveForm_creteItemEvent);
            objSaveForm.ShowDialog();
        }
        catch (Exception ex)
        {
            m_objLogFile.Fatal(ex.Message);
            m_objLogFile.Fatal(ex.StackTrace);
        }
        
    }

        private void startConversion()
        {
            try
            {
                objSaveForm.creteItemEvent += new SaveForm.createItem(objSaveForm_creteItemEvent);
                objSaveForm.ShowDialog();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void objSaveForm_creteItemEvent(String path, String option, String p_strNamingConv)
        {
            try
            {
                objSaveForm.Hide();
                if (Company_Name.ToUpper() == "QUARENOR")
                {
                    EmailRecovery.QuarenorStatusForm objStatusForm = new EmailRecovery.QuarenorStatusForm();
                    m_objMainCntrl.Status += new MainControl.StatusHandler(objStatusForm.ShowStatus);
                    objStatusForm.Show(this);
                }
                m_objMainCntrl.RecoverAs(option, path, p_strNamingConv);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }


    /// <summary>
    /// This function will split PST file into multiple PST file as per specified size.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">Event argument.</param>
    private void splitPSTToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Menu_SplitPST_Click(sender, e);
    }

    private void MenuItem_SaveAsPST_Click(object sender, EventArgs e)
    {
        exportToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handler to call Export As EML from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsEML_Click(object sender, EventArgs e)
    {
        recoverAsEMLToolStripMenuItem_Click(sender, e);
    }

    private void saveAsEMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        recoverAsEMLToolStripMenuItem_Click(sender, e);
    }


    /// <summary>
    /// Event handler to call Export As MSG from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsMSG_Click(object sender, EventArgs e)
    {
        recoverAsMSGToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handler to call Export As MSG from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void saveAsMSGToolStripMenuItem_Click(object sender, EventArgs e)
    {
        recoverAsMSGToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handler to call close from file menu.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Close_Click(object sender, EventArgs e)
    {
        closeToolStripMenuItem_Click(sender, e);
    }

    #region "Help & Support Tool Bar Menu Options Click Events"
    /// <summary>
    /// Event handler to call contact support from help support.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ContactSupport_Click(object sender, EventArgs e)
    {
        contactSupportToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handler to call help contents from help support.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Help_Click(object sender, EventArgs e)
    {
        helpContentsToolStripMenuItem_Click(sender, e);
    }

    /// <summary>
    /// Event handler to call exit from main tool bar.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Exit_Click(object sender, EventArgs e)
    {
        exitToolStripMenuItem_Click(sender, e);
    }
    #endregion 

    #endregion 

    #endregion

    /// <summary>
    /// Event handler to call open from file menu.on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_OpenPST_MouseEnter(object sender, EventArgs e)
    {
        openPSTToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call open from file menu on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_OpenPST_MouseLeave(object sender, EventArgs e)
    {
        openPSTToolStripMenuItem_MouseLeave(sender, e);
    }


    /// <summary>
    /// Event handler to call export from file menu on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportPST_MouseEnter(object sender, EventArgs e)
    {
        exportToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call export from file menu on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportPST_MouseLeave(object sender, EventArgs e)
    {
        exportToolStripMenuItem_MouseLeave(sender, e);
    }

    /// <summary>
    /// Event handling when mouse enter over menu item will occur.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">System provided arguments.</param>
    private void Menu_SplitPST_MouseEnter(object sender, EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to split recovered PST file into multiple PST files.";
    }

    /// <summary>
    /// Event handling when mouse leave over menu item will occur.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">System provided arguments.</param>
    private void Menu_SplitPST_MouseLeave(object sender, EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    /// <summary>
    /// Event handling when mouse enter over menu item will occur.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">System provided arguments.</param>
    private void splitPSTToolStripMenuItem_MouseEnter(object sender, EventArgs e)
    {
        Menu_SplitPST_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handling when mouse leave over menu item will occur.
    /// </summary>
    /// <param name="sender">Sender of this event.</param>
    /// <param name="e">System provided arguments.</param>
    private void splitPSTToolStripMenuItem_MouseLeave(object sender, EventArgs e)
    {
        Menu_SplitPST_MouseLeave(sender, e);
    }

    /// <summary>
    /// Event handler to call recover as EML from tool bar on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsEML_MouseEnter(object sender, EventArgs e)
    {
        recoverAsEMLToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call recover as EML from tool bar on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsEML_MouseLeave(object sender, EventArgs e)
    {
        recoverAsEMLToolStripMenuItem_MouseLeave(sender, e);
    }

    /// <summary>
    /// Event handler to call recover as MSG from tool bar on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsMSG_MouseEnter(object sender, EventArgs e)
    {
        recoverAsMSGToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call  recover as MSG from tool bar on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ExportAsMSG_MouseLeave(object sender, EventArgs e)
    {
        recoverAsMSGToolStripMenuItem_MouseLeave(sender, e);
    }

    /// <summary>
    /// Event handler to call close from file menu on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Close_MouseEnter(object sender, EventArgs e)
    {
        closeToolStripMenuItem_MouseEnter(sender, e);
    }
    /// <summary>
    /// Event handler to call close from file menu on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Close_MouseLeave(object sender, EventArgs e)
    {
        closeToolStripMenuItem_MouseLeave(sender, e);
    }

    #region Mouse Enter and Mouse Leave handling for help & support, exit 
    /// <summary>
    /// Event handler to call help contents from help support on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Help_MouseEnter(object sender, EventArgs e)
    {
        helpContentsToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call help contents from help support on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Help_MouseLeave(object sender, EventArgs e)
    {
        helpContentsToolStripMenuItem_MouseLeave(sender, e);
    }

    /// <summary>
    /// Event handler to call contact support from help option in 
    /// main tool bar on mouse enter.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_ContactSupport_MouseEnter(object sender, EventArgs e)
    {
        contactToolStripMenuItem_MouseEnter(sender, e);
    }

        /// <summary>
        /// Event handler to call contact support from help option in 
        /// main tool bar on mouse leave.
        /// </summary>
        /// <param name="sender">Sender control of event</param>
        /// <param name="e">Event Argument</param>
        private void Menu_ContactSupport_MouseLeave(object sender, EventArgs e)
        {
            contactToolStripMenuItem_MouseLeave(sender, e);
        }

        /// <summary>
        /// Event handler to show the product description on mouse enter over image panel.
        /// </summary>
        /// <param name="sender">Sender control of event</param>
        /// <param name="e">Event Argument</param>
        private void imagePanel_MouseEnter(object sender, EventArgs e)
        {
            m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
            progressStatusLabel.Text = PrinoVex.UIFramework.Settings.GetSettingValue("AppName") 
                + " : One click recovery of personal storage table (pst) file.";
        }

        /// <summary>
        /// Event handler to restore the status message on mouse leave from image panel.
        /// </summary>
        /// <param name="sender">Sender control of event</param>
        /// <param name="e">Event Argument</param>
        private void imagePanel_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
        }

      private void contentGrid_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event handler to restore the status message on mouse leave from 
        /// content grid.
        /// </summary>
        /// <param name="sender">Sender control of event</param>
        /// <param name="e">Event Argument</param>
        private void contentGrid_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
        }

        /// <summary>
        /// Event handler to call exit from main tool bar on mouse enter.
        /// </summary>
        /// <param name="sender">Sender control of event</param>
        /// <param name="e">Event Argument</param>
        private void Menu_Exit_MouseEnter(object sender, EventArgs e)
    {
        exitToolStripMenuItem_MouseEnter(sender, e);
    }

    /// <summary>
    /// Event handler to call exit from main tool bar on mouse leave.
    /// </summary>
    /// <param name="sender">Sender control of event</param>
    /// <param name="e">Event Argument</param>
    private void Menu_Exit_MouseLeave(object sender, EventArgs e)
    {
        exitToolStripMenuItem_MouseLeave(sender, e);
    }

    private void MenuItem_SaveAsPST_MouseEnter(object sender, EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in PST format.";
    }

    private void MenuItem_SaveAsPST_MouseLeave(object sender, EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void recoverAsEMLToolStripMenuItem_MouseEnter_1(object sender, EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in EML format.";
    }

    private void recoverAsEMLToolStripMenuItem_MouseLeave_1(object sender, EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }

    private void recoverAsMSGToolStripMenuItem_MouseEnter_1(object sender, EventArgs e)
    {
        m_strStatusBeforeMouseEnter = progressStatusLabel.Text;
        progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in MSG format.";
    }

    private void recoverAsMSGToolStripMenuItem_MouseLeave_1(object sender, EventArgs e)
    {
        progressStatusLabel.Text = m_strStatusBeforeMouseEnter;
    }
    #endregion 

    private void registerPreRequisiteToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            String strDir = null;
            if (System.IO.Directory.Exists(@"C:\Program Files (x86)"))
            {
                strDir = "C:\\Program Files (x86)";
            }
            else
            {
                strDir = "C:\\Program Files";
            }
            try
            {
                if (System.IO.File.Exists(strDir + @"\Common Files\Common Apps\Redemption.dll") == false)
                {
                    if (!System.IO.Directory.Exists(strDir + "\\Common Files\\Common Apps"))
                    {
                        System.IO.Directory.CreateDirectory(strDir + "\\Common Files\\Common Apps");
                    }
                    System.IO.File.Copy(strDir + "\\" + 
                                        PrinoVex.UIFramework.Settings.GetSettingValue("AppName") +
                                        "\\Redemption.dll", strDir + @"\Common Files\Common Apps\Redemption.dll");
                }
                PrinoVex.Gadgets.Util.RegisterOutlookComponent(PrinoVex.UIFramework.Settings.GetSettingValue("CompanyName"), PrinoVex.UIFramework.Settings.GetSettingValue("AppName"));

            }
            catch(Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                PrinoVex.Gadgets.Util.RegisterOutlookComponent(PrinoVex.UIFramework.Settings.GetSettingValue("CompanyName"), PrinoVex.UIFramework.Settings.GetSettingValue("AppName"));
            }
        }
        catch (Exception ex)
        {
            m_objLogFile.Fatal(ex.Message);
            m_objLogFile.Fatal(ex.StackTrace);
        }
    }

    private void mainToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
    }

    private void optionToolStripMenuItem_Click(object sender, EventArgs e)
    {
    }

    private void MenuItemSaveAs_Click(object sender, EventArgs e)
    {
        Menu_ExportPST_Click(sender, e);
    }

    private void mainToolBar_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
    {
    }

    #region "Form on Load and close"
    /// <summary>
    /// Onclosing of form event will invoked.
    /// </summary>
    /// <param name="sender">Sendre of this event.</param>
    /// <param name="e">Event Argument</param>
    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        try
        {
            if (m_bWorkInProgressFlag == false)
            {
                DialogResult result = Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Are you sure you would like to close the application? Click Yes to close the application else No to continue.", Choice.YESNO, IconType.QUESTION);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (m_bWorkInProgressFlag == true)
            {

                DialogResult result = Gadgets.Util.ShowAlert(Company_Name, PrinoVex.UIFramework.Settings.GetSettingValue("AppName"), "Are you sure you would like to cancel the current activity? Click Yes to cancel the current activity else No to continue.", Choice.YESNO, IconType.QUESTION);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            PrinoVex.UIFramework.Settings.encryptConfigSection("appSettings");
            m_bWorkInProgressFlag = false;
            this.closeToolStripMenuItem_Click(sender, e);
        }
        catch (Exception exExit)
        {
            m_objLogFile.Fatal(exExit.Message);
            m_objLogFile.Fatal(exExit.StackTrace);
        }
    }

    /// <summary>
    /// Onload event of form will processed.
    /// </summary>
    /// <param name="sender">Sender of this event</param>
    /// <param name="e">Event Argument</param>
    private void FrmMain_Load(object sender, EventArgs e)
    {
        if (Company_Name.ToUpper() == "QUARENOR")
        {
            registerPreRequisiteToolStripMenuItem.Visible = false;
        }
        disableAllControls();
        try
        {
            if (Gadgets.Util.IsFullVersion())
            {
                this.Text = PrinoVex.UIFramework.Settings.GetSettingValue("AppName") + " " 
                    + PrinoVex.UIFramework.Settings.GetSettingValue("Version") + " - Full Version";
                buyOnlineToolStripMenuItem.Enabled = false;
                buyOnline.Enabled = false;
            }
            else
            {
                this.Text = PrinoVex.UIFramework.Settings.GetSettingValue("AppName") + " " 
                    + PrinoVex.UIFramework.Settings.GetSettingValue("Version") + " - Demo Version";
            }
        }
        catch (Exception exptLoad)
        {
            m_objLogFile.Fatal(exptLoad.Message);
            m_objLogFile.Fatal(exptLoad.StackTrace);
        }
    }

    /// <summary>
    /// This function will disable all controls
    /// </summary>
    /// <returns>True if everything is fine</returns>
    private Boolean disableAllControls()
    {
        try
        {
            MenuItemSaveAs.Enabled = false;
            MenuItem_SaveAsPST.Enabled = false;
            splitPSTToolStripMenuItem.Enabled = false;

            saveAsEMLToolStripMenuItem.Enabled = false;
            saveAsMSGToolStripMenuItem.Enabled = false;


            saveScanToolStripMenuItem.Enabled = false;
            exportToolStripMenuItem1.Enabled = false;
            closeToolStripMenuItem.Enabled = false;
            recoverAsEMLToolStripMenuItem1.Enabled = false;
            recoverAsMSGToolStripMenuItem1.Enabled = false;

            Menu_SaveScan.Enabled = false;
            Menu_ExportPST.Enabled = false;
            Menu_SplitPST.Enabled = false;

            Menu_ExportAsEML.Enabled = false;
            Menu_ExportAsMSG.Enabled = false;
            Menu_Close.Enabled = false;
            return true;
        }
        catch (Exception exptDisable)
        {
            m_objLogFile.Fatal(exptDisable.Message);
            m_objLogFile.Fatal(exptDisable.StackTrace);
            return true;
        }
    }

    /// <summary>
    /// This function will enable the controls.
    /// </summary>
    /// <returns>True if all fine</returns>
    private Boolean enableAllControls()
    {
        try
        {

            MenuItemSaveAs.Enabled = true;
            MenuItem_SaveAsPST.Enabled = true;
            splitPSTToolStripMenuItem.Enabled = true;

            saveAsEMLToolStripMenuItem.Enabled = true;
            saveAsMSGToolStripMenuItem.Enabled = true;

            saveScanToolStripMenuItem.Enabled = true;
            exportToolStripMenuItem1.Enabled = true;
            recoverAsEMLToolStripMenuItem1.Enabled = true;
            recoverAsMSGToolStripMenuItem1.Enabled = true;
            closeToolStripMenuItem.Enabled = true;


            Menu_SaveScan.Enabled = true;
            Menu_ExportPST.Enabled = true;
            Menu_SplitPST.Enabled = true;
            Menu_ExportAsEML.Enabled = true;
            Menu_ExportAsMSG.Enabled = true;


            MenuItemSaveAs.Enabled = true;
            Menu_Close.Enabled = true;
            return true;
        }
        catch (Exception exptEnable)
        {
            m_objLogFile.Fatal(exptEnable.Message);
            m_objLogFile.Fatal(exptEnable.StackTrace);
            return true;
        }
    }
    #endregion

    private void contentGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.ColumnIndex == 0 && e.RowIndex >= 0)
        {
            e.PaintBackground(e.ClipBounds, false);

            Point pt;
            pt = e.CellBounds.Location;
            int cellWidth = e.CellBounds.Width;
            int cellHeight = e.CellBounds.Height; ;
            int offsetToCenter = (cellWidth - mainImages.ImageSize.Width) / 2;
            pt.X += offsetToCenter;
            pt.Y = pt.Y + 1;

            string path = (string)e.Value;
            if (path == "IPM.Contact")
            {
                mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Contacts.ico"));
            }
            else if (path == "IPM.Appointment")
            {
                mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Calendar.ico"));
            }
            else if (path == "IPM.StickyNote")
            {
                mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Notes.ico"));
            }
            else if (path == "IPM.Task")
            {
                mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Tasks.ico"));
            }
            else if (path == "IPM.Journal")
            {
                mainImages.Draw(e.Graphics, pt, mainImages.Images.IndexOfKey("Journals.ico"));
            }
            else if (path == "IPM.DistList")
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

    #region "Form controls"

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openPSTToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveScanToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutUsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem activateToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem visitWebsiteToolStripMenuItem;
    private System.Windows.Forms.StatusStrip statusBar;
    private System.Windows.Forms.ToolStripButton Menu_OpenPST;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton Menu_OpenScan;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripButton Menu_SaveScan;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton Menu_Help;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripButton Menu_Exit;
    private System.Windows.Forms.ImageList mainImages2;
    private System.Windows.Forms.ToolStripMenuItem openScanToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem1;
    private System.Windows.Forms.ToolStripStatusLabel progressPercentLabel;
    private System.Windows.Forms.ToolStripStatusLabel progressStatusLabel;
    private System.Windows.Forms.ToolStripMenuItem contactToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripButton Menu_ContactSupport;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripButton Menu_Close;
    private System.Windows.Forms.ImageList mainImages;
    private System.Windows.Forms.ToolStripMenuItem checkPrerequisiteToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton Menu_ExportAsEML;
    private System.Windows.Forms.ToolStripMenuItem recoverAsEMLToolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem recoverAsMSGToolStripMenuItem1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripMenuItem MenuItem_SaveAsPST;
    private System.Windows.Forms.ToolStripMenuItem saveAsMSGToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsEMLToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripMenuItem buyOnlineToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.ToolStripButton buyOnline;
    private System.Windows.Forms.ToolStripProgressBar progressBar;
    private System.Windows.Forms.ToolStripMenuItem MenuItemSaveAs;
    private System.Windows.Forms.ToolStripButton Menu_ExportPST;
    private System.Windows.Forms.ToolStripMenuItem registerPreRequisiteToolStripMenuItem;
    private System.Windows.Forms.Panel imagePanel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecentFiles;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
    private System.Windows.Forms.ToolStripButton Menu_SplitPST;
    private System.Windows.Forms.Panel panelForUsrControl;
    private System.Windows.Forms.ToolStripMenuItem splitPSTToolStripMenuItem;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label1;
    internal System.Windows.Forms.ToolStripButton Menu_ExportAsMSG;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    internal System.Windows.Forms.ToolStrip mainToolBar;
    internal System.Windows.Forms.MenuStrip mainMenu;

    #endregion


}

}
