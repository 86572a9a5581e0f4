/*
 * Runs a Windows Forms window that scans an OST file on a background worker, shows the recovered
 * folder tree and the items of the selected folder, and writes checked folders out as MSG files. A
 * scan runs in scanThread_DoWork through the shared static pstReaderGenericObj. When the scan
 * completes, populateTree builds the tree from that reader, and selecting a node fills contentGrid
 * through printDataGridHeader and populateData. Scans can be saved to and reloaded from .sor files
 * with BinaryFormatter, with a version number written first. m_bWorkInProgressFlag and
 * m_bRecoverFlag gate the open, save and export actions, and closeToolStripMenuItem_Click resets
 * that state before each new open.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mail;
using System.Text.RegularExpressions;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PrinoVex.Recovery.Email;
using PrinoVex.UIFramework;
using PrinoVex.License;
using PrinoVex.Gadgets;
using PrinoVex.Recovery.PST;
using log4net;
using log4net.Config;



#endregion

namespace EmailRecovery
{
    public partial class FrmMain : Form
    {
        #region constants and member variables

        /// <summary>
        /// Written as the first object of every .sor file and compared on load. A scan saved with
        /// any other value is refused with a message asking for a new scan.
        /// </summary>
        private const int VERSION = 1;
        /// <summary>
        /// Running sum of TotalRecoverableEmails over the checked folders, built by
        /// totalSelectedItems. exportThreadAsMSG_DoWork zeroes it first because totalSelectedItems
        /// only adds to it.
        /// </summary>
        private int m_iTotalItems;
        private int m_iExportedItems;

        private int m_iExportAsOption;
        private string m_strExportAsExtension;

        /// <summary>
        /// Path of the OST file chosen in browse or, after loadScan, the one read back from
        /// PSTReaderManager.m_StrFileName. The scan opens this file, and the MSG export names its
        /// output folder after it.
        /// </summary>
        private string m_StrFilePath = null;
        private string m_StrExportFilePath = null;
        /// <summary>
        /// Destination folder picked in the MSG export dialog. The export root is this folder plus
        /// the OST file name without its extension.
        /// </summary>
        private string m_StrExportFolderPath = null;
        /// <summary>
        /// The checked folders and their tree paths, gathered by totalSelectedItems for export.
        /// </summary>
        private ArrayList m_arrExportFolders = new ArrayList();
        /// <summary>
        /// Maps each checked folder's FolderID to its tree path (TreeNode.FullPath) and is handed
        /// to ReadPST.IterateFolder with every folder. When a FolderID repeats, only the last path
        /// written is kept.
        /// </summary>
        private Dictionary<long, string> m_dictExportFolderPaths = new Dictionary<long, string>();
        internal static PrinoVex.Recovery.Email.PSTReader32Bit pstReaderObj = null;
        /// <summary>
        /// The one reader the whole form works from. A scan replaces it after closing the old one,
        /// and loadScan assigns a deserialized one. populateTree, saveScan and the export read it.
        /// Because it is static, every FrmMain instance shares it.
        /// </summary>
        internal static PrinoVex.Recovery.Email.PSTReaderManager pstReaderGenericObj = null;
        /// <summary>
        /// Export root computed in exportThreadAsMSG_DoWork and reused in its completion message.
        /// </summary>
        private string m_strExportRootDir = null;
        private string m_strTempPSTFilePath = null;
        /// <summary>
        /// Set once a scan has been started or a saved scan loaded, and cleared by
        /// closeToolStripMenuItem_Click. Save and export check it together with a non-null
        /// pstReaderGenericObj.
        /// </summary>
        private bool m_bRecoverFlag = false;
        /// <summary>
        /// True while a scan or export runs. Open, save and export refuse to start while it is set,
        /// and close and form closing ask before cancelling. scanThread_RunWorkerCompleted
        /// re-enables the controls only if the flag is still true, so work cancelled by close
        /// leaves them disabled.
        /// </summary>
        private bool m_bWorkInProgressFlag = false;
        /// <summary>
        /// Re-entry guard for folderTree_AfterSelect. populateData clears it on each of its return
        /// paths.
        /// </summary>
        private bool m_bPopulatingItems = false;
        /// <summary>
        /// Result text handed from a worker's DoWork to its completion handler, which shows it in
        /// the status bar and in an alert. populateTree may replace a success text before it is
        /// shown.
        /// </summary>
        private string m_strDisplayMsg = null;
        /// <summary>
        /// Status text cached by populateData and shown again when the mouse enters the grid.
        /// </summary>
        private string m_strPopulateMsg = null;

        /// <summary>
        /// Shared log4net logger. The catch blocks write exception messages, mostly with their
        /// stack traces, to it at Fatal level.
        /// </summary>
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryUI");
        private IContainer components;
        internal MenuStrip mainMenu;
        internal ToolStripMenuItem fileToolStripMenuItem;
        internal ToolStripMenuItem openPSTToolStripMenuItem;
        internal ToolStripMenuItem saveScanToolStripMenuItem;
        internal ToolStripMenuItem closeToolStripMenuItem;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripMenuItem exitToolStripMenuItem;
        internal ToolStripMenuItem optionToolStripMenuItem;
        internal ToolStripMenuItem helpToolStripMenuItem;
        internal ToolStripMenuItem aboutUsToolStripMenuItem;
        internal ToolStripMenuItem helpContentsToolStripMenuItem;
        internal ToolStripMenuItem activateToolStripMenuItem;
        internal ToolStripMenuItem visitWebsiteToolStripMenuItem;
        internal StatusStrip statusBar;
        private Panel imagePanel;
        private ToolStrip mainToolBar;
        private TreeView folderTree;
        private Splitter splitter1;
        private DataGridView contentGrid;
        internal ToolStripButton Menu_OpenPST;
        private ToolStripSeparator toolStripSeparator2;
        internal ToolStripButton Menu_OpenScan;
        private ToolStripSeparator toolStripSeparator6;
        internal ToolStripButton Menu_SaveScan;
        private ToolStripSeparator toolStripSeparator5;
        internal ToolStripButton Menu_ExportPST;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton Menu_Help;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton Menu_Exit;
        private ImageList mainImages2;
        /// <summary>
        /// Background worker for the scan. recover attaches its ProgressChanged handler before
        /// starting it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker scanThread;
        /// <summary>
        /// Worker that closeToolStripMenuItem_Click cancels and that totalSelectedItems checks for
        /// a pending cancellation.
        /// </summary>
        private System.ComponentModel.BackgroundWorker exportThread;
        private ToolStripMenuItem openScanToolStripMenuItem;
        internal ToolStripMenuItem exportToolStripMenuItem;
        internal ToolStripProgressBar progressBar;
        internal ToolStripStatusLabel progressPercentLabel;
        internal ToolStripStatusLabel progressStatusLabel;
        private ToolStripMenuItem contactToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton Menu_ContactSupport;
        private ToolStripSeparator toolStripSeparator8;
        internal ToolStripButton Menu_Close;
        private ImageList mainImages;
        private ToolStripMenuItem checkPrerequisiteToolStripMenuItem;
        internal ToolStripButton Menu_ExportAsEML;
        internal ToolStripButton Menu_ExportAsMSG;
        private ToolStripMenuItem recoverAsEMLToolStripMenuItem;
        private ToolStripMenuItem recoverAsMSGToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator9;
        private System.ComponentModel.BackgroundWorker exportThreadAsEML;
        /// <summary>
        /// Runs exportThreadAsMSG_DoWork and is started by recoverAsMSG.
        /// </summary>
        private System.ComponentModel.BackgroundWorker exportThreadAsMSG;

        #endregion

        /// <summary>
        /// Before InitializeComponent builds the controls, a splash shows for about three seconds
        /// and the prerequisites are checked once. log4net is configured from the application
        /// config after those two steps and before the controls exist.
        /// </summary>
        public FrmMain()
        {
            doSplash();
            checkPrerequisite(true);
            XmlConfigurator.Configure();
            InitializeComponent();
        }


        #region Toolstrip Menu Operations

        #region open pst

        /// <summary>
        /// Shows an open dialog limited to *.ost files and stores the choice in m_StrFilePath. On
        /// OK the window title becomes the app name, the license state and the part after the last
        /// backslash, so C:\Mail\work.ost gives "...- Full Version : work.ost". Returns false on
        /// cancel, on an empty name, or on an exception, which is only logged.
        /// </summary>
        private bool browse()
        {
            try
            {
                OpenFileDialog fDialog = new OpenFileDialog();
                fDialog.Title = "Open File";
                fDialog.Filter = "MS Offline storage folder (*.ost)|*.ost";
                // Only .ost files can be picked. RestoreDirectory puts the working directory back
                // after the dialog closes.
                fDialog.FilterIndex = 1;
                fDialog.RestoreDirectory = true;

                DialogResult dResult = fDialog.ShowDialog();
                if (dResult == DialogResult.OK)
                {
                    m_StrFilePath = fDialog.FileName;
                    if(string.IsNullOrEmpty(m_StrFilePath))
                    {
                        Util.ShowAlert(Settings.GetSettingValue("AppName"),
                            "Please select proper file.");
                        return false;
                    }
                    
                    // closeToolStripMenuItem_Click later cuts off the text from the ':' on, taking
                    // the file name out of the title.
                    if (Util.IsFullVersion())
                        Text = Settings.GetSettingValue("AppName") + "- Full Version : " + m_StrFilePath.Substring(m_StrFilePath.LastIndexOf('\\') + 1);
                    else
                        Text = Settings.GetSettingValue("AppName") + "- Demo Version : " + m_StrFilePath.Substring(m_StrFilePath.LastIndexOf('\\') + 1);
                    return true;
                }
                return false;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Recover OST file 
        /// </summary>
        /// <returns></returns>
        private bool recover()
        {
            // Disables the scan-dependent controls for the length of the scan, shows the progress
            // bar and starts scanThread. The method returns at once, and the outcome arrives later
            // in scanThread_RunWorkerCompleted. It returns true on both paths.
            disableAllControls();
           
            try
            {
                progressBar.Visible = true;
                progressPercentLabel.Visible = true;

                progressStatusLabel.Text = "Scanning OST file...";
                // The handler is attached before RunWorkerAsync, so the first ReportProgress from
                // the scan already updates the bar.
                this.scanThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.scanThread_ProgressChanged);

                // RunWorkerAsync throws InvalidOperationException if the worker is still busy. The
                // catch below only logs that exception.
                scanThread.RunWorkerAsync();
                return true;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return true;
            }
        }

        /// <summary>
        /// Runs on the worker thread. It closes any reader left from an earlier scan and lets
        /// PSTReaderManager.CheckFileFormat create a reader for the file. It then opens that
        /// reader, which raises ItemFound as it progresses. The outcome is left in m_strDisplayMsg
        /// for the completion handler: success, a user abort, or a failure with the reader's error
        /// text.
        /// </summary>
        private void scanThread_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The previous reader lives in a static field and outlives its scan, so it is
                // closed here before a new one is made.
                if (null != pstReaderGenericObj)
                {
                    pstReaderGenericObj.Close();
                }

                // A false result and a null reader both count as failure. The error text then
                // comes from the static PSTReaderManager.m_RecoveryError, because there may be no
                // instance to ask.
                if (!PrinoVex.Recovery.Email.PSTReaderManager.CheckFileFormat(m_StrFilePath, out pstReaderGenericObj) || null == pstReaderGenericObj)
                {
                    m_strDisplayMsg = "Failed to Recover : " + PrinoVex.Recovery.Email.PSTReaderManager.m_RecoveryError;
                }
                else
                {
                    // ItemFound is attached to each new reader before Open, so progress reports
                    // flow while Open runs.
                    pstReaderGenericObj.ItemFound += new PrinoVex.Recovery.Email.PSTReaderManager.OnItemFound(pstReaderObj_ItemFound);
                    // When Open returns false, the reader's Stop flag separates a user abort from
                    // a real failure. closeToolStripMenuItem_Click sets Stop. It is reset here so
                    // the next scan does not start already stopped.
                    if (true == pstReaderGenericObj.Open(m_StrFilePath, false, true))
                    {
                        m_strDisplayMsg = "Recovery completed successfully.";
                    }
                    else if (true == pstReaderGenericObj.Stop)
                    {
                        m_strDisplayMsg = "Scan aborted by user.";
                        pstReaderGenericObj.Stop = false;
                    }
                    else
                    {
                        m_strDisplayMsg = "Failed to Recover : " + pstReaderGenericObj.RecoveryError;
                    }
                    
                }
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }

        /// <summary>
        /// The reader calls this during the scan with a percentage. A report goes out only when the
        /// percentage is above the bar's current value, so repeated or falling percentages cause no
        /// extra ReportProgress calls.
        /// </summary>
        private void pstReaderObj_ItemFound(int Percentage, long BytesRead)
        {
            try
            {
                if (Percentage > progressBar.Value)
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
        /// Runs on the UI thread. Values of 100 or more are pinned at 100: 104 shows "100 %", and
        /// 37 shows "37 %".
        /// </summary>
        private void scanThread_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {

                if (e.ProgressPercentage >= 100)
                {
                    this.progressBar.Value = 100;
                    this.progressPercentLabel.Text = "100 %";
                }
                else
                {
                    this.progressBar.Value = e.ProgressPercentage;
                    this.progressPercentLabel.Text = e.ProgressPercentage.ToString() + " %";
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Ends a scan. loadScan also calls it directly with null arguments, so it must not use e.
        /// It builds the tree first because populateTree may turn a success message into a failure
        /// one. Only then does it show the message, reset the progress display to 0 % and "Ready",
        /// and hide the bar.
        /// </summary>
        private void scanThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            populateTree();
            try
            {
                this.progressBar.Value = 100;
                this.progressPercentLabel.Text = "100 %";

                this.progressStatusLabel.Text = m_strDisplayMsg;
                
                // The alert appears while the status bar still shows the result. The status
                // returns to "Ready" only after the alert is dismissed.
                Util.ShowAlert("PrinoVex OST Recovery", m_strDisplayMsg);
                this.progressBar.Value = 0;
                this.progressPercentLabel.Text = "0 %";
                this.progressStatusLabel.Text = "Ready";
                this.progressBar.Visible = false;
                this.progressPercentLabel.Visible = false;
                this.progressStatusLabel.Visible = true;
                // Controls come back only if the work was not cancelled. Close and populateTree's
                // empty-result path clear the flag first, which leaves the form disabled.
                if (m_bWorkInProgressFlag)
                    enableAllControls();
                m_bWorkInProgressFlag = false;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }


        /// <summary>
        /// Finds the folder to show as the tree root under the reader's IPM root, then fills
        /// folderTree from it. Two layouts are recognised. The first is a direct child that is the
        /// top of personal folders, matched by name or as NID_IPM_SUBTREE_FOLDER under
        /// NID_ROOT_FOLDER. The second is a "Root - Mailbox" child, matched by name or as ID 8354
        /// under the root, whose child IPM_SUBTREE (name, or ID 8514 under 8354) is used. If
        /// neither is found, the IPM root itself becomes the tree root.
        /// </summary>
        private void populateTree()
        {
            PrinoVex.Recovery.Email.Folder pTopOfPersonalFolderObj = null;
            PrinoVex.Recovery.Email.Folder pRootFolderObj = null;
            PrinoVex.Recovery.Email.Folder pTmpFolderObj = null;
            PrinoVex.Recovery.Email.Folder pRootMailboxFolderObj = null;

            int i;

            // With no reader, for example after a failed format check, there is nothing to show,
            // and the tree keeps whatever close left in it.
            if (null == pstReaderGenericObj)
                return;

            try
            {
                pstReaderGenericObj.GetIPMRoot(out pRootFolderObj);
                // GetFolder is called before the count test, so the loop also stops at the first
                // index the folder cannot return. A null root skips the loop entirely. The first
                // match ends the search, so when both forms exist the earlier child wins.
                for (i = 0; null != pRootFolderObj && pRootFolderObj.GetFolder(i, out pTmpFolderObj) && (i < pRootFolderObj.TotalRecoverableSubfolders); i++)
                {
                    if (null != pTmpFolderObj)
                    {
                        if (pTmpFolderObj.Name == "Top of Personal Folders" || 
                            (pTmpFolderObj.FolderID == (long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER && pTmpFolderObj.ParentID == (long)SpecialNIDs.NID_ROOT_FOLDER))
                        {
                            pTopOfPersonalFolderObj = pTmpFolderObj;
                            break;
                        }
                        if ((pTmpFolderObj.Name == "Root - Mailbox")||
                            (pTmpFolderObj.FolderID == 8354 && pTmpFolderObj.ParentID == (long)SpecialNIDs.NID_ROOT_FOLDER))
                        {
                            pRootMailboxFolderObj = pTmpFolderObj;
                            break;
                        }
                    }
                }

                // This loop has a folder to search only when the first loop matched the mailbox
                // form, and pTopOfPersonalFolderObj is then still null. If no IPM_SUBTREE child is
                // found, it stays null and the IPM root is used below.
                for (i = 0; pRootMailboxFolderObj != null && (pRootMailboxFolderObj.GetFolder(i, out pTmpFolderObj) && i < pRootMailboxFolderObj.TotalRecoverableSubfolders); i++)
                {
                    if (pTmpFolderObj != null)
                    {
                        if (pTmpFolderObj.Name == "IPM_SUBTREE" ||
                            (pTmpFolderObj.FolderID == 8514 && pTmpFolderObj.ParentID == 8354))
                        {
                            pTopOfPersonalFolderObj = pTmpFolderObj;
                            break;
                        }
                    }
                }

                // The tree is rebuilt from scratch with a single root node. Its placeholder text
                // is replaced by the real folder name when a folder was found.
                folderTree.Nodes.Clear();
                folderTree.Nodes.Add("Top of Personal Folders", "Top of Personal Folders", "Outlook.ico", "Outlook.ico");
                TreeNode rootNode = folderTree.Nodes[0];

                if (pTopOfPersonalFolderObj == null && pRootFolderObj != null)
                {
                    pTopOfPersonalFolderObj = pRootFolderObj;
                }

                if (null != pTopOfPersonalFolderObj)
                {
                    rootNode.Text = pTopOfPersonalFolderObj.Name;
                    rootNode.Tag = pTopOfPersonalFolderObj;
                }

                rootNode.ToolTipText = "Top of Personal Folders";

                // addFolder accepts a null folder and adds nothing, so an empty root node remains
                // when no folder was found.
                addFolder(pTopOfPersonalFolderObj, rootNode);
                rootNode.Expand();

                // Sort orders nodes alphabetically by text at every level, so the tree order is
                // not the order in which folders appear in the file.
                rootNode.TreeView.Sort();
                
                // Checking the root raises folderTree_AfterCheck, which checks each child. Each
                // child's own AfterCheck then checks its descendants, so the whole tree starts out
                // selected for export.
                rootNode.Checked = true;
                // A root with no children after a reported success means nothing usable was
                // recovered. The message becomes a failure text, and the work flag is cleared so
                // close does not prompt. Close then resets the form, and the completion handler
                // leaves the controls disabled.
                if (rootNode.Nodes.Count == 0 && m_strDisplayMsg == "Recovery completed successfully.")
                {
                    m_strDisplayMsg = "Fail to recover : File is highly corrupted Or File is not a valid OST file, Please contact online support for assistance.";
                    m_bWorkInProgressFlag = false;
                    closeToolStripMenuItem_Click(new object(), new EventArgs());
                }
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }


        /// <summary>
        /// Decides whether a folder gets a tree node. A folder with a non-empty name passes unless
        /// its name contains "Recovered folder " or "Orphan folder "; the patterns are unanchored
        /// and the digits optional. Such a folder passes only if it holds recoverable emails or
        /// some subfolder passes in turn, checked depth first. A null folder, or one with an empty
        /// name, fails. Example: "Orphan folder 7" with no emails and one child "Inbox" passes,
        /// because the child does.
        /// </summary>
        private static bool checkAnyValidFolder(PrinoVex.Recovery.Email.Folder p_ParentFolderObj)
        {
            int iCounter = 0;
            bool bResult = true;
            Regex oRegex = new Regex("(Recovered folder )[0-9]*");
            Regex oRegexOrphan = new Regex("(Orphan folder )[0-9]*");
            
            try
            {
                if (p_ParentFolderObj != null && !string.IsNullOrEmpty(p_ParentFolderObj.Name))
                {
                    if (oRegex.Match(p_ParentFolderObj.Name).Success || oRegexOrphan.Match(p_ParentFolderObj.Name).Success)
                    {
                        bResult = false;
                        iCounter = 0;
                        if (p_ParentFolderObj.TotalRecoverableEmails > 0)
                        {
                            bResult = true;
                        }
                        else
                        {
                            // bResult is overwritten for each subfolder that GetFolder returns,
                            // and the loop breaks on the first true. The result is therefore true
                            // exactly when some examined subfolder passes.
                            while (iCounter < p_ParentFolderObj.TotalRecoverableSubfolders)
                            {
                                PrinoVex.Recovery.Email.Folder pFolderObj = null;
                                if (p_ParentFolderObj.GetFolder(iCounter, out pFolderObj))
                                {
                                    bResult = checkAnyValidFolder(pFolderObj);
                                }
                                iCounter++;
                                if (bResult)
                                    break;
                            }
                        }
                    }
                }

                // Applied after the main test, so a null or unnamed folder fails even though
                // bResult started as true.
                if (null == p_ParentFolderObj || string.IsNullOrEmpty(p_ParentFolderObj.Name))
                    bResult = false;

                return bResult;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                // On an exception, the value reached so far is returned, which may still be the
                // initial true.
                return bResult;
            }
        }


        /// <summary>
        /// Recursively add folder to tree to populate folder structure
        /// </summary>
        /// <param name="p_ParentFolderObj"></param>
        /// <returns></returns>
        private bool addFolder(PrinoVex.Recovery.Email.Folder p_ParentFolderObj, TreeNode parentNode)
        {
            PrinoVex.Recovery.Email.Folder pFolderObj;
            int iCounter;
            string strImageTag;

            try
            {
                // Walks the children by index until GetFolder fails or the index reaches
                // TotalRecoverableSubfolders. A null parent adds nothing. A child that fails
                // checkAnyValidFolder is skipped together with its whole subtree. The method
                // returns false only when an exception stops the walk, and any nodes added before
                // that remain.
                iCounter = 0;
                while (null != p_ParentFolderObj && (p_ParentFolderObj.GetFolder(iCounter, out pFolderObj) && (iCounter < p_ParentFolderObj.TotalRecoverableSubfolders) ))
                {
                    int iFolderCount = pFolderObj.TotalRecoverableEmails;
                    iFolderCount.ToString();
                    if (null != pFolderObj)
                    {
                        strImageTag = "";
                        // The image key chosen here later decides which grid layout
                        // printDataGridHeader and populateData use for this folder.
                        strImageTag = getFolderImageTag(pFolderObj);
                        if (!checkAnyValidFolder(pFolderObj))
                        {
                            iCounter++;
                            continue;
                        }


                        // Folder names store '/', '\' and '%' escaped. %25 is decoded last so that
                        // an escaped percent followed by 2F stays literal: "A%2FB%252F" shows as
                        // "A/B%2F". The decoded name serves as both node key and text.
                        TreeNode childNode = parentNode.Nodes.Add(
                           pFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%"), 
                           pFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%"), 
                           strImageTag, strImageTag);
                        childNode.Nodes.Clear();
                        // populateData and totalSelectedItems cast Tag back to Folder, so every
                        // real folder node must carry its Folder here.
                        childNode.Tag = pFolderObj;
                        childNode.ToolTipText = pFolderObj.Name.Replace("%2F", "/").Replace("%5C", "\\").Replace("%25", "%");
                        // Recurses to add the child's own subfolders under the new node before
                        // moving on to the next sibling.
                        addFolder(pFolderObj, childNode);
                    }
                    iCounter++;
                }

                return true;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Soft search the given folder name based on common known folder names
        /// </summary>
        /// <param name="p_folderObj"></param>
        /// <returns></returns>
        private static string getFolderImageTag(PrinoVex.Recovery.Email.Folder p_folderObj)
        {

            // Exact, case-sensitive name matches are tried first, then the folder's
            // DefaultFolderType, and anything else gets Folders.ico. A folder named "Kontakte" of
            // type IPF.Contact gets Contacts.ico, while one named "Inbox" gets Inbox.ico whatever
            // its type. Only the Contacts, Journals, Notes, Tasks and Calendar icons select a
            // special grid layout; the rest, including drafts.gif, use the mail layout.
            string strFolderName = p_folderObj.Name;
            string strFolderDefaultType = "";
            string strReturnValue = "";

            switch (strFolderName)
            { 
                case "Inbox":
                    strReturnValue = "Inbox.ico";
                    return strReturnValue;
                case "Outbox":
                    strReturnValue = "Outbox.ico";
                    return strReturnValue;
                case "Sent Items":
                    strReturnValue = "SentItems.ico";
                    return strReturnValue;
                case "Drafts":
                    strReturnValue = "drafts.gif";
                    return strReturnValue;
                case "Junk E-mail":
                    strReturnValue = "JunkEmail.ico";
                    return strReturnValue;
                case "Deleted Items":
                    strReturnValue = "DeletedItems.ico";
                    return strReturnValue;
                case "Contacts":
                    strReturnValue = "Contacts.ico";
                    return strReturnValue;
                case "Journal":
                    strReturnValue = "Journals.ico";
                    return strReturnValue;
                case "Notes":
                    strReturnValue = "Notes.ico";
                    return strReturnValue;
                case "Tasks":
                    strReturnValue = "Tasks.ico";
                    return strReturnValue;
                case "Calendar":
                    strReturnValue = "Calendar.ico";
                    return strReturnValue;
                case "Search Root":
                    strReturnValue = "SearchFolders.ico";
                    return strReturnValue;
            }


            // Reached only when no known name matched. IPF.Note, unknown types and a null type all
            // end in Folders.ico.
            strFolderDefaultType = p_folderObj.DefaultFolderType;

            switch (strFolderDefaultType)
            {
                case "IPF.Note":
                    strReturnValue = "Folders.ico";
                    return strReturnValue;
                case "IPF.Contact":
                    strReturnValue = "Contacts.ico";
                    return strReturnValue;
                case "IPF.Journal":
                    strReturnValue = "Journals.ico";
                    return strReturnValue;
                case "IPF.StickyNote":
                    strReturnValue = "Notes.ico";
                    return strReturnValue;
                case "IPF.Task":
                    strReturnValue = "Tasks.ico";
                    return strReturnValue;
                case "IPF.Appointment":
                    strReturnValue = "Calendar.ico";
                    return strReturnValue;
            }

            strReturnValue = "Folders.ico";

            return strReturnValue;
        }

        /// <summary>
        /// Count total selected items 
        /// </summary>
        /// <param name="parentNode"></param>
        /// <returns></returns>
        private bool totalSelectedItems(TreeNode parentNode)
        {
            PrinoVex.Recovery.Email.Folder pFolderObj;
            TreeNode childNode = null;
            int iCounter;

            try
            {
                // A null node, or a node with no Folder in Tag such as the placeholder root that
                // close adds, ends this branch with false and adds nothing.
                if (null == parentNode)
                    return false;

                pFolderObj = (PrinoVex.Recovery.Email.Folder)parentNode.Tag;
                childNode = null;

                if (null == pFolderObj)
                    return false;

                // Only checked folders add their items to m_iTotalItems and themselves to the export
                // list. Unchecked folders are still descended into when a checked node lies somewhere
                // below them. Nothing is reset here, so the caller must clear them before the first call.
                if (parentNode.Checked)
                {
                    m_iTotalItems += pFolderObj.TotalRecoverableEmails;
                    m_arrExportFolders.Add(pFolderObj);
                    // FullPath joins node texts with the tree's path separator, so the dictionary
                    // holds the decoded display names from the root down to this folder.
                    m_dictExportFolderPaths[pFolderObj.FolderID] = parentNode.FullPath;
                }

                iCounter = 0;
                // Children are visited in tree order, and the walk stops early once exportThread
                // has a cancellation pending. checkAnySelectedNode is consulted only for unchecked
                // children, because || short-circuits.
                while (!exportThread.CancellationPending && parentNode.Nodes.Count > 0 && iCounter < parentNode.Nodes.Count)
                {
                    childNode = parentNode.Nodes[iCounter++];
                    if (childNode.Checked || checkAnySelectedNode(childNode))
                    {
                        totalSelectedItems(childNode);
                    }
                }

                return true;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Remove invalid or illegal character before saving the file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string removeInvalidChar(string fileName)
        {
            String invalidChars;

            char invalidChar;

            try
            {
                // The invalid set comes from Path.GetInvalidFileNameChars, which includes the path
                // separators, so the result is a single file name: "Re: a/b?" becomes "Re_ a_b_".
                // Null or empty input returns null, and so does an exception.
                invalidChars = new String(System.IO.Path.GetInvalidFileNameChars());

                if (string.IsNullOrEmpty(fileName))
                    return null;

                // Replace Invalid characters with underscore
                foreach (char cInvalidChar in invalidChars)
                {
                    invalidChar = cInvalidChar;
                    fileName = fileName.Replace(invalidChar, '_');
                }


                return fileName;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Utility to check whether given node has any selected check or not
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static bool checkAnySelectedNode(TreeNode node)
        {
            int iCounter = 0;
            bool isChecked = false;

            try
            {

                // To traverse only the checked items and their childs
                while (iCounter < node.Nodes.Count && !isChecked)
                {
                    // Stops at the first checked child, because that child already answers true
                    // and its own subtree needs no search. Example: for children [unchecked leaf,
                    // unchecked node with a checked grandchild], the first gives false, the
                    // recursion on the second gives true, and the loop ends.
                    if (node.Nodes[iCounter].Checked)
                    {
                        isChecked = true;
                    }
                    // An unchecked child with children gives the result for its subtree.
                    else if (node.Nodes[iCounter].Nodes.Count > 0)
                    {
                        isChecked = checkAnySelectedNode(node.Nodes[iCounter]);
                    }

                    iCounter++;
                }
                // A node without children returns false.
                return isChecked;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return isChecked;
            }
        }

        /// <summary>
        /// Event handler when user try to open OST file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openPSTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            // The close call comes after the dialog, so cancelling the dialog keeps the current
            // scan; close then clears the previous tree and flags before the new scan. Inside
            // close, ToString of this sender is compared with "Open OST" to decide whether the
            // title browse just set keeps its file name.
            if (browse())
            {
                closeToolStripMenuItem_Click(sender, e);
                // The flag is set before recover, so scanThread_RunWorkerCompleted later
                // re-enables the controls.
                m_bWorkInProgressFlag = true;
                if (recover())
                {
                    m_bRecoverFlag = true;
                }
            }
        }

        #endregion

        #region open  scan


        /// <summary>
        /// Picks a .sor file, resets the form through close and then loads the file. The dialog is
        /// disposed whether or not a file was chosen.
        /// </summary>
        private void openScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            OpenFileDialog openObject = new OpenFileDialog();
            openObject.Title = "Open Scan";
            openObject.Filter = "PrinoVex MS Outlook Recovery(*.sor)|*.sor";
            openObject.RestoreDirectory = true;
            if (openObject.ShowDialog() == DialogResult.OK)
            {
                closeToolStripMenuItem_Click(sender, e);
                loadScan(openObject.FileName);
            }
            openObject.Dispose();
        }


        /// <summary>
        /// Reads a scan that saveScan wrote and shows it as a completed scan of its file, which must
        /// still be where it was scanned. Any other file is refused with a message.
        /// </summary>
        private PrinoVex.Recovery.Email.PSTReader64Bit loadScan(string fileName)
        {
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return null;
            }

            Stream s = null;
            PrinoVex.Recovery.Email.PSTReader64Bit fi = null;

            try
            {
                // The version number is read with a formatter whose Binder is ScanBinder. The
                // stream is opened with FileShare.None and is closed in finally on every path.
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ScanBinder();
                s = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                int mVERSION = (int)formatter.Deserialize(s);
                // As we have stored version number and then stored list of items - deserialize data in same order
                if (VERSION != mVERSION)
                {
                    Util.ShowAlert("PrinoVex OST Recovery",
                                        "Data saved is of different version, Pls scan again.");
                    return null;
                }
                // deserializeAll continues from the stream position just after the version object,
                // in the same order that serializeAll wrote in saveScan.
                fi = PrinoVex.Recovery.Email.PSTReader64Bit.deserializeAll(s);
                pstReaderGenericObj = fi;
                // The OST path is taken from PSTReaderManager.m_StrFileName after deserialization,
                // because the file chosen in the dialog is the .sor file, not the OST.
                m_StrFilePath = PrinoVex.Recovery.Email.PSTReaderManager.m_StrFileName;
                m_strDisplayMsg = "Recovery completed successfully.";
                // Both flags are set so that the direct call below behaves like the end of a real
                // scan. It rebuilds the tree, shows the success text and, seeing the work flag,
                // re-enables the controls before clearing the flag.
                m_bWorkInProgressFlag = m_bRecoverFlag = true;
                scanThread_RunWorkerCompleted(this, null);

                return fi;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                // Any exception while opening or deserializing ends here with a single message and
                // a null result.
                Util.ShowAlert("PrinoVex OST Recovery", "Selected file is not a saved scan, or its OST file is missing.");
            }
            finally
            {
                if (null != s)
                    s.Close();
            }
            return null;
        }


        #endregion

        #region save scan

        private void saveScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            // Saving needs both a completed scan and a non-null pstReaderGenericObj.
            if (!m_bRecoverFlag || null == pstReaderGenericObj)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Pls Scan OST file first to save scan.");
                return;
            }

            SaveFileDialog saveObject = new SaveFileDialog();
            saveObject.Title = "Save Scan";
           
            saveObject.Filter = "PrinoVex MS Outlook Recovery(*.sor)|*.sor";
            saveObject.FilterIndex = 1;
            saveObject.DefaultExt = "sor";
            saveObject.OverwritePrompt = true;
            saveObject.RestoreDirectory = true;
            saveObject.ValidateNames = true;

            if (saveObject.ShowDialog() == DialogResult.OK)
            {
                // pstReaderGenericObj is cast to PSTReader64Bit, the type that loadScan also
                // restores. A reader of another type makes this cast throw. Afterwards the alert
                // shows the chosen path.
                saveScan((PrinoVex.Recovery.Email.PSTReader64Bit)pstReaderGenericObj, saveObject.FileName);
                Util.ShowAlert("PrinoVex OST Recovery", saveObject.FileName);
            }
            saveObject.Dispose();
            saveObject = null;
        }

        /// <summary>
        /// This writes the VERSION value and then the scan (serializeAll) with BinaryFormatter. loadScan
        /// expects exactly this order. Raising VERSION makes older saved scans unreadable.
        /// </summary>
        private void saveScan(PrinoVex.Recovery.Email.PSTReader64Bit p_pstReaderObj, string fileName)
        {
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            Stream s = null;
            try
            {
                // FileMode.Create replaces an existing file; the dialog already asked about
                // overwriting. Errors are only logged, and the stream is closed in finally.
                IFormatter formatter = new BinaryFormatter();
                s = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);

                formatter.Serialize(s, VERSION);
                p_pstReaderObj.serializeAll(s);
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
            finally
            {
                if (null != s)
                    s.Close();
            }

        }

        #endregion

        #region export

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks, in order, the license, the idle state and a finished scan, each with its own
            // alert.
            if (PrinoVex.Gadgets.Util.IsFullVersion() == false)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Please purchase full version to recover OST file.");
                return;
            }

            
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            if (!m_bRecoverFlag || null == pstReaderGenericObj)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Pls Scan OST file prior to export.");
                return;
            }

        }



        private void recoverAsEMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same three checks as the export entry, in the same order.
            if (PrinoVex.Gadgets.Util.IsFullVersion() == false)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Please purchase full version to recover OST file.");
                return;
            }


            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            if (!m_bRecoverFlag || null == pstReaderGenericObj)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Pls Scan OST file prior to export.");
                return;
            }

        }

        private void recoverAsMSGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This entry has no license check of its own. After the idle and scan checks it asks
            // for a destination folder and, on OK, starts the background MSG export.
            if (m_bWorkInProgressFlag)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Another work in progress, Please wait till it finish.");
                return;
            }

            if (!m_bRecoverFlag || null == pstReaderGenericObj)
            {
                Util.ShowAlert("PrinoVex OST Recovery", "Pls Scan OST file prior to export.");
                return;
            }

            FolderBrowserDialog fDialog = new FolderBrowserDialog();
            fDialog.Description = "Select destination folder";
            fDialog.ShowNewFolderButton = true;
            if (fDialog.ShowDialog() == DialogResult.OK)
            {
                m_StrExportFolderPath = fDialog.SelectedPath;
                recoverAsMSG();
            }
            fDialog.Dispose();
        }

        /// <summary>
        /// Starts converting the checked folders to .msg files under m_StrExportFolderPath.
        /// </summary>
        private void recoverAsMSG()
        {
            // The flag is set and the controls disabled on the UI thread before the worker starts,
            // so no other action can begin meanwhile.
            m_bWorkInProgressFlag = true;
            disableAllControls();
            progressStatusLabel.Text = "Recovering as MSG...";
            exportThreadAsMSG.RunWorkerAsync();
        }

        /// <summary>
        /// This runs on the worker thread. Each checked folder is written by ReadPST into a folder
        /// named after the OST file; the demo writes only the first items of each folder.
        /// </summary>
        private void exportThreadAsMSG_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // totalSelectedItems only adds to these three, so they are cleared before each
                // export. The walk starts at the tree's first root node, which close and
                // populateTree always leave in place.
                m_iTotalItems = 0;
                m_arrExportFolders.Clear();
                m_dictExportFolderPaths.Clear();
                totalSelectedItems(folderTree.Nodes[0]);
                // If no folder is checked, the export ends with a prompt and creates no output.
                if (m_arrExportFolders.Count == 0)
                {
                    m_strDisplayMsg = "Please select folder to recover.";
                    return;
                }

                // Example: export folder D:\Out and OST file C:\Mail\work.ost give D:\Out\work as
                // the root passed to ReadPST.
                m_strExportRootDir = Path.Combine(m_StrExportFolderPath, Path.GetFileNameWithoutExtension(m_StrFilePath));
                ReadPST convertorObj = new ReadPST();
                convertorObj.SetValues("MSG", "Subject", m_strExportRootDir);
                // Folders are converted in the order totalSelectedItems found them, with parents
                // before their checked children. Each call receives the whole path map.
                foreach (PrinoVex.Recovery.Email.Folder pFolderObj in m_arrExportFolders)
                {
                    convertorObj.IterateFolder(pFolderObj, m_dictExportFolderPaths);
                }
                m_strDisplayMsg = "Recovery completed successfully. MSG files are saved in " + m_strExportRootDir;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                // Errors become the message that the completion handler shows, instead of being
                // only logged.
                m_strDisplayMsg = "Failed to Recover : " + oException.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread after the export, whether it succeeded or not, and returns the
        /// form to idle before showing the result.
        /// </summary>
        private void exportThreadAsMSG_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_bWorkInProgressFlag = false;
            enableAllControls();
            progressStatusLabel.Text = "Ready";
            Util.ShowAlert("PrinoVex OST Recovery", m_strDisplayMsg);
        }

        #endregion

        #region close

        /// <summary>
        /// Resets the form to its empty state. If work is running, it first asks a yes/no question
        /// and cancels the workers on yes. It then forgets the scan, clears the tree and grid, and
        /// disables the scan-dependent controls. It is called before each open, from populateTree
        /// when a scan found nothing, and when the form closes. pstReaderGenericObj is left as it
        /// is, and the next scan closes it.
        /// </summary>
        internal void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int iCounter = 0;

            if (m_bWorkInProgressFlag)
                if (Util.ShowAlert("PrinoVex OST Recovery", "Previous work in progress, Are you sure you want to cancel it ?", Choice.YESNO) == DialogResult.No)
                    return;
            
            // The scan is asked to stop both through the worker and through the reader's Stop
            // flag, which scanThread_DoWork reads after Open returns to report an abort. The UI
            // thread then polls up to 60 times at 50 ms, about 3 seconds at most, while the cancel
            // is pending.
            if (scanThread.IsBusy)
            {
                iCounter = 0;
                scanThread.CancelAsync();
                if (null != pstReaderGenericObj)
                    pstReaderGenericObj.Stop = true; 
                
                while (scanThread.CancellationPending && iCounter < 60)
                {
                    iCounter++;
                    Thread.Sleep(50);
                }
            }

            // Only a cancel request is sent to exportThread, and the wait loop that follows is
            // bounded at 60 polls of 50 ms.
            if (exportThread.IsBusy)
            {
                iCounter = 0;
                exportThread.CancelAsync();
               
                while (scanThread.CancellationPending && iCounter < 60)
                {
                    iCounter++;
                    Thread.Sleep(50);
                }
            }


            // Clearing both flags makes save and export refuse until a new scan. It also keeps a
            // pending scan completion from re-enabling the controls.
            m_bRecoverFlag = false;
            m_bWorkInProgressFlag = false;

            this.folderTree.Nodes.Clear();
            this.contentGrid.Rows.Clear();
            this.contentGrid.Columns.Clear();
            // A placeholder root without a Tag is added again, so the tree always has a root node.
            // totalSelectedItems and populateData return false on it.
            this.folderTree.Nodes.Add("Top of Personal Folders", "Top of Personal Folders", "Outlook.ico", "Outlook.ico");


            // ToString of a ToolStripItem is its Text, so only an item whose text is "Open OST"
            // keeps the title. Otherwise, if the close item is enabled, everything from the first
            // ':' is cut: "App- Full Version : work.ost" becomes "App- Full Version ".
            if (sender.ToString() != "Open OST")
            {
                int i = Text.IndexOf(":");
                if (i != -1)
                {
                    if (true == closeToolStripMenuItem.Enabled)
                        Text = Text.Substring(0, i);
                }
            }

            // Controls stay disabled until a scan or a loaded scan completes and enables them
            // again.
            disableAllControls();
        }


        #endregion

        #region exit application

        /// <summary>
        /// Event handler for exit mneu item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FrmMain_FormClosing, which asks for confirmation before anything is
            // reset.
            Close();
        }

        #endregion
        #endregion

        #region Toolstrip Menu Mouse Enter or Leave Events to display menu detail in status bar


        #region toolstrip menu

        /// <summary>
        /// Status bar hints: each MouseEnter handler writes a short description of its item, and
        /// each MouseLeave handler puts back "Ready".
        /// </summary>
        private void fileToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click file menu.";
        }

        private void fileToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }
        #region open PST

        private void openPSTToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to open ost file";
        }

        private void openPSTToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }
        #endregion

        #region open scan

        private void openScanToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to open saved scan(*.sor) from file";
        }

        private void openScanToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        #endregion

        #region save scan

        private void saveScanToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to save current scan to file(*.sor)";
        }

        private void saveScanToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        #endregion

        #region export

        private void exportToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination";
        }

        private void exportToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }


        private void recoverAsEMLToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in EML format";
        }

        private void recoverAsEMLToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void recoverAsMSGToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to recover corrupt file and save on desired destination in MSG format";
        }

        private void recoverAsMSGToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        #endregion

        #region close

        private void closeToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to close current scanned file";
        }

        private void closeToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        #endregion

        #region exit

        private void exitToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to exit program";
        }

        private void exitToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }
        #endregion

        #region about us
        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The About box takes the name and version from the application's appSettings, while
            // the site string is passed as written.
            Util.ShowAboutUs(ConfigurationManager.AppSettings["AppName"],
                             ConfigurationManager.AppSettings["Version"],
                             "www.vendor-home.example");
        }
        #endregion

        #region help content

        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both the Help menu item and the toolbar help button end here.
            Help.ShowHelp(this, "Help.chm");
        }

        #endregion

        #region activate

        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the activation attempt, the title and the Activate item are set again from the
            // license state, so a successful activation disables the item at once.
            Util.ActivateProduct("PrinoVex OST Recovery");
            if (Util.IsFullVersion() == true)
            {
                this.Text = ConfigurationManager.AppSettings["AppName"] + " - Full Version";
                activateToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.Text = ConfigurationManager.AppSettings["AppName"] + "- Demo Version";
                activateToolStripMenuItem.Enabled = true;
            }
        }

        #endregion

        #region visit website

        private void visitWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts IExplore.exe with the product site as its argument.
            Process.Start("IExplore.exe", "http://www.mailbox-recovery-home.example");
        }

        #endregion

        #region   Contact Support

        private void contactSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts IExplore.exe with the support chat page as its argument.
            Process.Start("IExplore.exe", "http://messenger.providesupport.com/messenger/SUPPORT_ACCOUNT_ID.html");
        }

        #endregion

        #region prerequisite

        private void checkPrerequisiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes false here, whereas the constructor passes true. The flag goes straight to
            // Util.CheckPrerequisite.
            checkPrerequisite(false);
        }

        #endregion

        #region help
        /// <summary>
        /// Help menu hints follow the same pattern: MouseEnter describes the item, and MouseLeave
        /// restores "Ready".
        /// </summary>
        private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click help menu.";
        }

        private void helpToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void aboutUsToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to see about us.";
        }

        private void aboutUsToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void helpContentsToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to see help file.";
        }

        private void helpContentsToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void activateToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to activate product to full version.";
        }

        private void activateToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void visitWebsiteToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to visit OST recovery homepage.";
        }

        private void visitWebsiteToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void contactToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to contact PrinoVex online support.";
        }

        private void contactToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void checkPrerequisiteToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click to check prerequisite.";
        }

        private void checkPrerequisiteToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }
        #endregion

        #endregion

        #endregion



        #region Tool Bar Operations

        /// <summary>
        /// Each toolbar button forwards to the matching menu handler, so both paths share the same
        /// checks and state changes.
        /// </summary>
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

        private void Menu_ExportPST_Click(object sender, EventArgs e)
        {
            exportToolStripMenuItem_Click(sender, e);
        }

        private void Menu_ExportAsEML_Click(object sender, EventArgs e)
        {
            recoverAsEMLToolStripMenuItem_Click(sender, e);
        }

        private void Menu_ExportAsMSG_Click(object sender, EventArgs e)
        {
            recoverAsMSGToolStripMenuItem_Click(sender, e);
        }

        private void Menu_Close_Click(object sender, EventArgs e)
        {
            closeToolStripMenuItem_Click(sender, e);
        }

        private void Menu_ContactSupport_Click(object sender, EventArgs e)
        {
            contactSupportToolStripMenuItem_Click(sender, e);
        }

        private void Menu_Help_Click(object sender, EventArgs e)
        {
            helpContentsToolStripMenuItem_Click(sender, e);
        }

        private void Menu_Exit_Click(object sender, EventArgs e)
        {
            exitToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Toolbar hover events reuse the menu items' status bar hints.
        /// </summary>
        private void Menu_OpenPST_MouseEnter(object sender, EventArgs e)
        {
            openPSTToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_OpenPST_MouseLeave(object sender, EventArgs e)
        {
            openPSTToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_ExportPST_MouseEnter(object sender, EventArgs e)
        {
            exportToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_ExportPST_MouseLeave(object sender, EventArgs e)
        {
            exportToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_ExportAsEML_MouseEnter(object sender, EventArgs e)
        {
            recoverAsEMLToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_ExportAsEML_MouseLeave(object sender, EventArgs e)
        {
            recoverAsEMLToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_ExportAsMSG_MouseEnter(object sender, EventArgs e)
        {
            recoverAsMSGToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_ExportAsMSG_MouseLeave(object sender, EventArgs e)
        {
            recoverAsMSGToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_Close_MouseEnter(object sender, EventArgs e)
        {
            closeToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_Close_MouseLeave(object sender, EventArgs e)
        {
            closeToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_Help_MouseEnter(object sender, EventArgs e)
        {
            helpContentsToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_Help_MouseLeave(object sender, EventArgs e)
        {
            helpContentsToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_ContactSupport_MouseEnter(object sender, EventArgs e)
        {
            contactToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_ContactSupport_MouseLeave(object sender, EventArgs e)
        {
            contactToolStripMenuItem_MouseLeave(sender, e);
        }

        private void Menu_Exit_MouseEnter(object sender, EventArgs e)
        {
            exitToolStripMenuItem_MouseEnter(sender, e);
        }

        private void Menu_Exit_MouseLeave(object sender, EventArgs e)
        {
            exitToolStripMenuItem_MouseLeave(sender, e);
        }
        #endregion


        #region Form events

        /// <summary>
        /// Asks for confirmation, with wording that depends on whether work is running, and
        /// answering No cancels the close. On Yes, the work flag is cleared first so the close call
        /// below does not ask a second time. That call then cancels the running workers and resets
        /// the form.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool iFlag = false;


            if (!m_bWorkInProgressFlag)
                iFlag = Util.ShowAlert("PrinoVex OST Recovery", "Are you sure, you want to exit ?", Choice.YESNO) == DialogResult.No;
            else
            iFlag = Util.ShowAlert("PrinoVex OST Recovery", "Previous work in progress, Are you sure you want to cancel it ?", Choice.YESNO) == DialogResult.No;
            if (iFlag)
            {
                e.Cancel = true;
                return;
            }

            

            m_bWorkInProgressFlag = false;
            
            closeToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Shows the splash and forces it to paint with Update and DoEvents. It then blocks the
        /// calling thread for 500 × 6 = 3000 ms before closing it. Because this runs in the
        /// constructor, the main window appears only afterwards.
        /// </summary>
        private void doSplash()
        {
            try
            {
                SplashScreen sp = new SplashScreen();
                sp.Show();
                sp.Opacity = 1;
                sp.Update();
                Application.DoEvents();
                Thread.Sleep(500 * 6);
                sp.Close();
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }

        /// <summary>
        /// Sets all four Requisite flags and passes them to Util.CheckPrerequisite together with
        /// checkOnce. Any error is only logged.
        /// </summary>
        private void checkPrerequisite(bool checkOnce)
        {
            try
            {
                Requisite rq = new Requisite();
                rq.AccessToFileSystem = true;
                rq.Redemption = true;
                rq.Outlook = true;
                rq.OutlookConfigured = true;

                Util.CheckPrerequisite(rq, checkOnce);
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }

        /// <summary>
        /// Controls start disabled because there is no scan yet. The title shows the license state,
        /// and the Activate item is enabled only in demo mode.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            disableAllControls();
            try
            {
                if (Util.IsFullVersion() == true)
                {
                    this.Text = ConfigurationManager.AppSettings["AppName"] + " - Full Version";
                    activateToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.Text = ConfigurationManager.AppSettings["AppName"] + " - Demo Version";
                    activateToolStripMenuItem.Enabled = true;
                }
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }


        #endregion

        #region Display Folder Details


        /// <summary>
        /// Shows the selected folder's items. The m_bPopulatingItems guard drops a selection that
        /// arrives while a previous one is still being filled.
        /// </summary>
        private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (m_bPopulatingItems)
                    return;

                m_bPopulatingItems = true;

                TreeNode oNode2 = e.Node;

                contentGrid.Columns.Clear();

                populateData(oNode2);
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }


        /// <summary>
        /// Copies a node's check state to its direct children. Each assignment raises AfterCheck
        /// again for that child, so the change cascades to every descendant. Parents are not
        /// updated: unchecking one child leaves its parent checked, and totalSelectedItems still
        /// exports the parent's own items.
        /// </summary>
        private void folderTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                TreeNode parentNode = e.Node;
                if (parentNode.Nodes.Count > 0)
                    foreach (TreeNode childNode in parentNode.Nodes)
                    {
                        childNode.Checked = parentNode.Checked;
                    }
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
            }
        }

        /// <summary>
        /// Utility to populate folder items
        /// </summary>
        /// <param name="p_SelectedNode"></param>
        /// <returns></returns>
        private bool populateData(TreeNode p_SelectedNode)
        {

            // Every return path clears m_bPopulatingItems, so the next selection is accepted.
            if (null == p_SelectedNode)
            {
                m_bPopulatingItems = false;
                return false;
            }
            
            contentGrid.Rows.Clear();
            contentGrid.Columns.Clear();
            PrinoVex.Recovery.Email.Folder pSelectedFolderObj = (PrinoVex.Recovery.Email.Folder)p_SelectedNode.Tag;
            // The grid gets no content for a node without a Folder, such as the placeholder root.
            // The same holds for the top personal folder at "IPMRoot\Top of Personal Folders" when
            // it holds no emails. The columns are already cleared, so the grid shows empty.
            if (null == pSelectedFolderObj || (pSelectedFolderObj.AbsolutePath == "IPMRoot\\Top of Personal Folders" && pSelectedFolderObj.TotalRecoverableEmails == 0))
            {
                m_bPopulatingItems = false;
                return false;
            }

            // The header layout is picked from the node's image key, and the same key later picks
            // the row layout. Both switches must therefore list the same cases with the same
            // column order.
            string strFolderImageTag = printDataGridHeader(p_SelectedNode);
            object pItemObj = null;
            int iItemType = 0;
            int iItemSize = 0;

            int iCounter = 0;
            string strEntryType = "IPM.Note";
            string strFullName = "";
            string strCompany = "";
            string strFileAs = "";
            string strCategories = "";
            string strBusinessPhone = "";
            string strBusinessFax = "";
            string strHomePhone = "";
            string strMobilePhone = "";
            string strSize = "";

            string strJournalType = "";
            string strStart = "";
            string strDuration = "";

            string strCreated = "";

            string strStatus = "";
            string strDueDate = "";
            string strPrecentage = "";

            string strLocation = "";
            string strEnd = "";
            string strRecurrencePattern = "";

            string strFrom = "";
            string strSubject = "";
            string strRecievedTime = "";

            int iStatusIndex = 0;

            // At most 500 items are listed per folder, however many the folder reports. Each item
            // sits in its own try, so an item that throws is logged and skipped.
            for (iCounter = 0; iCounter < pSelectedFolderObj.TotalRecoverableEmails && iCounter < 500; iCounter++)
            {
                try
                {
                    // All fields are reset for each item, so values from the previous item never
                    // leak into a row whose type does not set them.
                    strEntryType = "IPM.Note";
                    strFullName = "";
                    strCompany = "";
                    strFileAs = "";
                    strCategories = "";
                    strBusinessPhone = "";
                    strBusinessFax = "";
                    strHomePhone = "";
                    strMobilePhone = "";
                    strSize = "";

                    strJournalType = "";
                    strStart = "";
                    strDuration = "";

                    strCreated = "";

                    strStatus = "";
                    strDueDate = "";
                    strPrecentage = "";

                    strLocation = "";
                    strEnd = "";
                    strRecurrencePattern = "";

                    strFrom = "";
                    strSubject = "";
                    strRecievedTime = "";

                    iStatusIndex = 0;
                    iItemSize = 0;


                    // GetItem reports the item's type through the ref argument. An item that
                    // cannot be read, or comes back null, is skipped without a row.
                    if (!pSelectedFolderObj.GetItem(iCounter, out pItemObj, ref iItemType) || null == pItemObj)
                        continue;

                    strEntryType = "IPM.Note";

                    // Each known type fills the fields its own layout needs, plus the mail-style
                    // From, Subject and received time. An item whose type differs from the
                    // folder's still fills the default layout. An unknown type keeps "IPM.Note"
                    // with empty fields and a size of "0 b".
                    if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olMail)
                    {
                        strEntryType = "IPM.Note";
                        strFrom = ((PrinoVex.Recovery.Email.EmailItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.EmailItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.EmailItem)pItemObj).ReceivedTime.ToString();
                        iItemSize = ((PrinoVex.Recovery.Email.EmailItem)pItemObj).Size;
                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olContact)
                    {
                        strEntryType = "IPM.Contact";
                        strFullName = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).FullName;
                        strCompany = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).CompanyName;
                        strFileAs = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).FileAs;
                        strCategories = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).Categories;
                        strBusinessPhone = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).BusinessTelephoneNumber;
                        strBusinessFax = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).BusinessFaxNumber;
                        strHomePhone = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).HomeTelephoneNumber;
                        strMobilePhone = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).MobileTelephoneNumber;
                        iItemSize = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.ContactItem)pItemObj).ReceivedTime.ToString();
                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olAppointment)
                    {
                        strEntryType = "IPM.Appointment";
                        strSubject = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Subject;
                        strLocation = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Location;
                        strStart = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Start.ToString();
                        strEnd = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).End.ToString();
                        strRecurrencePattern = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).RecurrencePattern;
                        strCategories = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Categories;
                        iItemSize = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.AppointmentItem)pItemObj).ReceivedTime.ToString();
                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olNote)
                    {
                        strEntryType = "IPM.StickyNote";
                        strSubject = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).Subject;
                        strCreated = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).CreationTime.ToString();
                        strCategories = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).Categories;
                        iItemSize = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.NoteItem)pItemObj).ReceivedTime.ToString();

                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olTask)
                    {
                        strEntryType = "IPM.Task";
                        strSubject = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).Subject;

                        iStatusIndex = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).Status;
                        // Status codes 0 to 4 map to names. Any other value leaves the Status
                        // column empty.
                        switch (iStatusIndex)
                        {
                            case 0:
                                strStatus = "Not Started";
                                break;
                            case 1:
                                strStatus = "In Progress";
                                break;
                            case 2:
                                strStatus = "Completed";
                                break;
                            case 3:
                                strStatus = "Waiting on someone else";
                                break;
                            case 4:
                                strStatus = "Deferred";
                                break;
                        }


                        strDueDate = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).DueDate.ToString();
                        strPrecentage = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).PercentComplete.ToString();
                        strCategories = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).Categories;
                        iItemSize = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.TaskItem)pItemObj).ReceivedTime.ToString();
                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olJournal)
                    {
                        strEntryType = "IPM.Journal";
                        strJournalType = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Type;
                        strSubject = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Subject;
                        strStart = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Start.ToString();
                        strDuration = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Duration.ToString();
                        strCategories = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Categories;
                        iItemSize = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.JournalItem)pItemObj).ReceivedTime.ToString();
                    }
                    else if (iItemType == (int)PrinoVex.Recovery.Email.ItemType.olDistributionList)
                    {
                        strEntryType = "IPM.DistList";
                        strFullName = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).DLName;
                        strCompany = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).Companies;
                        strFileAs = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).FileAs;
                        strCategories = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).Categories;
                        iItemSize = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).Size;
                        strFrom = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).SenderName;
                        strSubject = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).Subject;
                        strRecievedTime = ((PrinoVex.Recovery.Email.DistListItem)pItemObj).ReceivedTime.ToString();
                    }

                    // Sizes are shown in whole megabytes or kilobytes, rounded down by integer
                    // division: 3,500,000 bytes is 3 Mb, 5,000 bytes is 4 Kb, and 700 bytes stays
                    // 700 b.
                    int intMByte = 0;
                    intMByte = iItemSize / (1048576);
                    if (intMByte > 0)
                        strSize = intMByte + " Mb";
                    else
                    {
                        intMByte = iItemSize / (1024);
                        if (intMByte > 0)
                            strSize = intMByte + " Kb";
                        else
                            strSize = iItemSize + " b";
                    }

                    // The number of values matches printDataGridHeader's columns: 10 for contacts,
                    // 7 for journals and tasks, 5 for notes and mail, and 8 for calendar. The
                    // first value is the entry type, which contentGrid_CellPainting turns into an
                    // icon.
                    switch (strFolderImageTag)
                    {
                        case "Contacts.ico":
                            contentGrid.Rows.Add(strEntryType, strFullName, strCompany, strFileAs, strCategories, strBusinessPhone, strBusinessFax, strHomePhone, strMobilePhone, strSize);
                            break;

                        case "Journals.ico":
                            contentGrid.Rows.Add(strEntryType, strJournalType, strSubject, strStart, strDuration, strCategories, strSize);
                            break;

                        case "Notes.ico":
                            contentGrid.Rows.Add(strEntryType, strSubject, strCreated, strCategories, strSize);
                            break;

                        case "Tasks.ico":
                            contentGrid.Rows.Add(strEntryType, strSubject, strStatus, strDueDate, strPrecentage, strCategories, strSize);
                            break;

                        case "Calendar.ico":
                            contentGrid.Rows.Add(strEntryType, strSubject, strLocation, strStart, strEnd, strRecurrencePattern, strCategories, strSize);
                            break;

                        default:
                            contentGrid.Rows.Add(strEntryType, strFrom, strSubject, strRecievedTime, strSize);
                            break;
                    }
                }
                catch (Exception oException)
                {
                    m_objLogFile.Fatal(oException.Message);
                    m_objLogFile.Fatal(oException.StackTrace);
                }
            }

            // The final status text is cached so that contentGrid_MouseEnter can show it again.
            progressStatusLabel.Text = "Ready";
            m_bPopulatingItems = false;
            m_strPopulateMsg = progressStatusLabel.Text;
            return true;
        }

        /// <summary>
        /// Adds the column set for the node's image key and returns that key for populateData.
        /// Every layout starts with a fixed 25-pixel "Msg" column that holds the type icon and ends
        /// with a fixed 70-pixel Size column. Columns with AutoSizeMode None keep their set width,
        /// while the others get only a minimum width.
        /// </summary>
        private string printDataGridHeader(TreeNode p_SelectedNode)
        {
            string strFolderImageTag = p_SelectedNode.ImageKey;

            try
            {
                switch (strFolderImageTag)
                {
                    case "Contacts.ico":

                        // The "Msg" column receives the entry type string, which
                        // contentGrid_CellPainting draws as an icon instead of text.
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        contentGrid.Columns.Add("FullName", "Full Name");
                        contentGrid.Columns["FullName"].MinimumWidth = 80;

                        contentGrid.Columns.Add("Company", "Company");
                        contentGrid.Columns["Company"].MinimumWidth = 80;

                        contentGrid.Columns.Add("FileAs", "File As");
                        contentGrid.Columns["FileAs"].MinimumWidth = 80;

                        contentGrid.Columns.Add("Categories", "Categories");
                        contentGrid.Columns["Categories"].MinimumWidth = 80;

                        contentGrid.Columns.Add("BusinessPhone", "Business Phone");
                        contentGrid.Columns["BusinessPhone"].MinimumWidth = 80;

                        contentGrid.Columns.Add("BusinessFax", "Business Fax");
                        contentGrid.Columns["BusinessFax"].MinimumWidth = 80;

                        contentGrid.Columns.Add("HomePhone", "Home Phone");
                        contentGrid.Columns["HomePhone"].MinimumWidth = 80;

                        contentGrid.Columns.Add("MobilePhone", "Mobile Phone");
                        contentGrid.Columns["MobilePhone"].MinimumWidth = 80;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;


                        break;

                    case "Journals.ico":
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        // In the journal layout, this second column receives the journal's own
                        // Type. The IPM entry type sits in the first column.
                        contentGrid.Columns.Add("EntryType", "EntryType");
                        contentGrid.Columns["EntryType"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["EntryType"].Width = 120;
                        contentGrid.Columns["EntryType"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Subject", "Subject");
                        contentGrid.Columns["Subject"].MinimumWidth = 240;

                        contentGrid.Columns.Add("Start", "Start");
                        contentGrid.Columns["Start"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Start"].Width = 120;
                        contentGrid.Columns["Start"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Duration", "Duration");
                        contentGrid.Columns["Duration"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Duration"].Width = 120;
                        contentGrid.Columns["Duration"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Categories", "Categories");
                        contentGrid.Columns["Categories"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Categories"].Width = 120;
                        contentGrid.Columns["Categories"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;



                        break;

                    case "Notes.ico":
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        contentGrid.Columns.Add("Subject", "Subject");
                        contentGrid.Columns["Subject"].MinimumWidth = 240;

                        contentGrid.Columns.Add("Created", "Created");
                        contentGrid.Columns["Created"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Created"].Width = 120;
                        contentGrid.Columns["Created"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Categories", "Categories");
                        contentGrid.Columns["Categories"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Categories"].Width = 120;
                        contentGrid.Columns["Categories"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;



                        break;

                    case "Tasks.ico":
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        contentGrid.Columns.Add("Subject", "Subject");
                        contentGrid.Columns["Subject"].MinimumWidth = 280;

                        contentGrid.Columns.Add("Status", "Status");
                        contentGrid.Columns["Status"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Status"].Width = 170;
                        contentGrid.Columns["Status"].MinimumWidth = 170;

                        contentGrid.Columns.Add("DueDate", "Due Date");
                        contentGrid.Columns["DueDate"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["DueDate"].Width = 140;
                        contentGrid.Columns["DueDate"].MinimumWidth = 140;

                        contentGrid.Columns.Add("%Complete", "% Complete");
                        contentGrid.Columns["%Complete"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["%Complete"].Width = 90;
                        contentGrid.Columns["%Complete"].MinimumWidth = 90;

                        contentGrid.Columns.Add("Categories", "Categories");
                        contentGrid.Columns["Categories"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Categories"].Width = 120;
                        contentGrid.Columns["Categories"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;
                        break;

                    case "Calendar.ico":
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        contentGrid.Columns.Add("Subject", "Subject");
                        contentGrid.Columns["Subject"].MinimumWidth = 240;

                        contentGrid.Columns.Add("location", "location");
                        contentGrid.Columns["location"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["location"].Width = 120;
                        contentGrid.Columns["location"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Start", "Start");
                        contentGrid.Columns["Start"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Start"].Width = 120;
                        contentGrid.Columns["Start"].MinimumWidth = 120;

                        contentGrid.Columns.Add("End", "End");
                        contentGrid.Columns["End"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["End"].Width = 120;
                        contentGrid.Columns["End"].MinimumWidth = 120;

                        contentGrid.Columns.Add("RecurrencePattern", "Recurrence Pattern");
                        contentGrid.Columns["RecurrencePattern"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["RecurrencePattern"].Width = 120;
                        contentGrid.Columns["RecurrencePattern"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Categories", "Categories");
                        contentGrid.Columns["Categories"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Categories"].Width = 120;
                        contentGrid.Columns["Categories"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;
                        break;

                    // Every other key, including the mail folders and Folders.ico, gets the
                    // five-column mail layout.
                    default:
                        contentGrid.Columns.Add("Msg", " ");
                        contentGrid.Columns["Msg"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Msg"].Width = 25;
                        contentGrid.Columns["Msg"].MinimumWidth = 25;

                        contentGrid.Columns.Add("From", "From");
                        contentGrid.Columns["From"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["From"].Width = 120;
                        contentGrid.Columns["From"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Subject", "Subject");
                        contentGrid.Columns["Subject"].MinimumWidth = 240;

                        contentGrid.Columns.Add("RecievedTime", "Recieved Time");
                        contentGrid.Columns["RecievedTime"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["RecievedTime"].Width = 120;
                        contentGrid.Columns["RecievedTime"].MinimumWidth = 120;

                        contentGrid.Columns.Add("Size", "Size");
                        contentGrid.Columns["Size"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        contentGrid.Columns["Size"].Width = 70;
                        contentGrid.Columns["Size"].MinimumWidth = 70;

                        break;
                }


                return strFolderImageTag;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return strFolderImageTag;
            }
        }


        #endregion

        #region Status message

        private void folderTree_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Click folder to view data";
        }

        private void folderTree_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        #endregion



        #region Utilities

        /// <summary>
        /// Utility to disable all controls in main form
        /// </summary>
        /// <returns></returns>
        private bool disableAllControls()
        {

            try
            {
                // Only the scan-dependent controls are switched off: save, export, the two recover
                // entries, close, their toolbar buttons, the tree and the grid. Open, open scan,
                // help and exit stay available, and their handlers check m_bWorkInProgressFlag
                // instead.
                saveScanToolStripMenuItem.Enabled = false;
                exportToolStripMenuItem.Enabled = false;
                closeToolStripMenuItem.Enabled = false;

                recoverAsEMLToolStripMenuItem.Enabled = false;
                recoverAsMSGToolStripMenuItem.Enabled = false;

                Menu_SaveScan.Enabled = false;
                Menu_ExportPST.Enabled = false;
                Menu_ExportAsEML.Enabled = false;
                Menu_ExportAsMSG.Enabled = false;
                Menu_Close.Enabled = false;

                folderTree.Enabled = false;
                contentGrid.Enabled = false;

                return true;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return true;
            }
        }


        /// <summary>
        /// Utility to enable all controls in main form
        /// </summary>
        /// <returns></returns>
        private bool enableAllControls()
        {

            try
            {
                // Turns back on the same set of controls that disableAllControls switches off.
                // Callers decide when a scan is ready.
                saveScanToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = true;

                recoverAsEMLToolStripMenuItem.Enabled = true;
                recoverAsMSGToolStripMenuItem.Enabled = true;

                closeToolStripMenuItem.Enabled = true;

                Menu_SaveScan.Enabled = true;
                Menu_ExportPST.Enabled = true;
                Menu_ExportAsEML.Enabled = true;
                Menu_ExportAsMSG.Enabled = true;
                Menu_Close.Enabled = true;

                folderTree.Enabled = true;
                contentGrid.Enabled = true;

                return true;
            }
            catch (Exception oException)
            {
                m_objLogFile.Fatal(oException.Message);
                m_objLogFile.Fatal(oException.StackTrace);
                return true;
            }
        }


        /// <summary>
        /// Method: to draw the item type icon in the first column of the content grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contentGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Custom painting applies only to the first column of data rows. The header row has
            // index -1, and all other cells paint normally.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                e.PaintBackground(e.ClipBounds, false);

                Point imagePoint = e.CellBounds.Location;

                // Centres the image horizontally: a 25-pixel column with 16-pixel images gives (25
                // - 16) / 2 = 4, so the icon is drawn 4 pixels in and 1 pixel down.
                int iImageArea = (e.CellBounds.Width - mainImages.ImageSize.Width) / 2;
                imagePoint.X += iImageArea;
                imagePoint.Y += 1;

                // The cell's value is the entry type string that populateData put in the row.
                // "IPM.Note" and any unlisted type get the general icon.
                string strMsgType = (string)e.Value;
                switch (strMsgType)
                {
                   case "IPM.Contact":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Contacts.ico"));
                        break;
                   case "IPM.Appointment":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Calendar.ico"));
                        break;
                   case "IPM.StickyNote":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Notes.ico"));
                        break;
                   case "IPM.Task":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Tasks.ico"));
                        break;
                   case "IPM.Journal":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Journals.ico"));
                        break;
                   case "IPM.DistList":
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("Groups.ico"));
                        break;
                    default :
                        mainImages.Draw(e.Graphics, imagePoint, mainImages.Images.IndexOfKey("icon2.ico"));
                        break;
                }

                // Handled stops the grid from drawing the type text over the icon.
                e.Handled = true;

            }
        }
        #endregion

        #region MouseOver

        private void imagePanel_MouseEnter(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "PrinoVex OST Recovery : One click recovery of offline storage table (ost) file";
        }

        private void imagePanel_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }

        private void contentGrid_MouseEnter(object sender, EventArgs e)
        {
            // Shows the text cached by populateData, which stays null until a folder has been
            // shown.
            progressStatusLabel.Text = m_strPopulateMsg;
        }

        private void contentGrid_MouseLeave(object sender, EventArgs e)
        {
            progressStatusLabel.Text = "Ready";
        }


        #endregion



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose rather than from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
