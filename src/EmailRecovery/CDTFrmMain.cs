/*
 * Drives a four-step wizard that picks an Outlook PST file, shows its folder tree, takes output
 * options, and then runs and watches the conversion. Each step control is built once as a field
 * and stacked into panelUserControl in a fixed order: picker, tree, options, summary. Next hides
 * the top control and adds the next one. Back removes the top control and unhides the one beneath
 * it, and m_intUserCntrlNo tracks how many are stacked. The picker's chosen path goes to the tree
 * control before its Init, and the option control's choices go to RecoverAs on Export. The tree
 * control's events fill the summary's counters and progress bar.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.Gadgets;

namespace EmailRecovery
{
    public partial class CDTFrmMain : Form
    {
        /// <summary>
        /// Logger looked up by name; CDTUserCntrl asks for the same name, so both classes write to
        /// one log4net logger.
        /// </summary>
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");
        /// <summary>
        /// Read from the AppNameCDT setting in the constructor and passed to every alert; it is
        /// null if that key is absent.
        /// </summary>
        private String m_strApplicationName;

        /// <summary>
        /// Step 1, the PST picker; InitUserCntrl puts it at Controls[0] and no code removes it, so
        /// Next and Back can address it by index.
        /// </summary>
        CDTUserCntrl objCDTUserCntrl = new CDTUserCntrl();
        /// <summary>
        /// Step 2, the folder tree; Next adds it as Controls[1] and Back removes it, but the same
        /// instance is reused, so its state and the event subscriptions made in the constructor
        /// survive.
        /// </summary>
        PrinoVex.Recovery.PST.MainControl objMainCntrl = new PrinoVex.Recovery.PST.MainControl();
        /// <summary>
        /// Step 3, the output options; it sits at Controls[2] while shown, and Export reads its
        /// destination, naming convention and format.
        /// </summary>
        CDTOptionCntrl objCDTOptionControl = new CDTOptionCntrl();
        /// <summary>
        /// Step 4, the conversion summary; it sits at Controls[3] while shown, and the three
        /// progress handlers write into its labels and bar.
        /// </summary>
        CDTSummaryUserCntrl objCDTSummaryCntrl = new CDTSummaryUserCntrl();

        /// <summary>
        /// Step 1 description; it matches the text the designer puts in labelDescription at start,
        /// so Back from step 2 restores the first screen exactly.
        /// </summary>
        public static string m_strMainControlText = "Choose Outlook(.PST) file " +
            " to convert into muliple format such as EML,MSG,PDF,vCard.You can " +
            "choose Outlook PST file in two ways 1) By selecting the "+
            " default profile .2)By choosing th OutlookPST file manually. Default"+ 
            " profile will show default profile name and PST details";
        
        /// <summary>
        /// Step 1 title, restored by Back and by a Next that is refused for lack of a source.
        /// </summary>
        public static string m_strMainCntrlTitle = "Mail Sources";

        /// <summary>
        /// Title and description for step 2, the folder tree.
        /// </summary>
        public static string m_strUserCntrlTitle = "Folder Details";
        public static string m_strUserCntrlText = "Choose Outlook(.PST) file " +
            " to convert into muliple format such as EML,MSG,PDF,vCard.You can " +
            "choose Outlook PST file in two ways 1) By selecting the " +
            " default profile .2)By choosing th OutlookPST file manually. Default" +
            " profile will show default profile name and PST details";
        
        /// <summary>
        /// Title and description for step 3, the output options.
        /// </summary>
        public static string m_strSelectionOptionCntrlTitle = "Selection Details";
        public static string m_strSelectionOptionCntrlText = "Choose Outlook(.PST) file " +
             " to convert into muliple format such as EML,MSG,PDF,vCard.You can " +
             "choose Outlook PST file ";
        
        /// <summary>
        /// Title and description for step 4, the summary with Export.
        /// </summary>
        public static string m_strSummaryDetailsTitle = "Summary Details";
        public static string m_strSummaryDetailsText = "Choose Outlook(.PST) file " +
           " to convert into muliple format such as EML,MSG,PDF,vCard";

        /// <summary>
        /// Current step from 1 to 4; it equals the number of controls stacked in panelUserControl.
        /// btnBack_Click uses it to pick its case, and objMainCntrl_Status uses it to tell whether
        /// the summary is showing.
        /// </summary>
        private int m_intUserCntrlNo = 1;
        /// <summary>
        /// Running counts shown on the summary; Export resets them, and only the two update
        /// handlers raise them, inside their Invoke calls.
        /// </summary>
        private int m_intFolderCnt = 0;
        private int m_intItemCnt = 0;


       [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This warning is suppressed because this method is the constructor of the class and hence this method has to perform all the initialization.")]
        public CDTFrmMain()
        {
            // InitializeComponent must run first because it creates panelUserControl, which
            // InitUserCntrl fills; the handlers below are attached only here, once per form.
            InitializeComponent();

            /* Machine details */
            MachineDetails();

            // Initialize User Cntrl
            InitUserCntrl();

            // The conversion's folders, items and progress feed the summary step.
            objMainCntrl.UpdateFolderPathEvent += objMainCntrl_UpdateFolderPathEvent;
            objMainCntrl.UpdateCurrntSubjectEvnt += objMainCntrl_UpdateCurrntSubjectEvnt;
            objMainCntrl.Status += objMainCntrl_Status;

            //To set the title of Application
            Text = ConfigurationManager.AppSettings["AppNameCDT"] + " v" + ConfigurationManager.AppSettings["Version"];

            //Get the application NAme

            m_strApplicationName = ConfigurationManager.AppSettings["AppNameCDT"];
        }

        //To display machine details
        private void MachineDetails()
        {
            // Writes a banner of host facts to the debug log at start-up; any failure is logged
            // and swallowed, so the form still opens.
            try
            {
                m_objLogFile.Debug("----------------------------------------------------------------------");
                string arch = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

                m_objLogFile.Debug("MACHINE NAME :- " + System.Environment.MachineName);
                m_objLogFile.Debug("OS VERSION   :- " + System.Environment.OSVersion);

                //check OS architecture 64/32 bit 
                if (!string.IsNullOrEmpty(arch))
                {
                    // IndexOf returns -1 when the text is absent, so "AMD64" (index 3) logs 64bit
                    // and "x86" logs 32bit; when the variable is unset, no type line is written.
                    if (arch.IndexOf("64") > 0)
                    {
                        m_objLogFile.Debug("SYSTEM TYPE  :- 64bit \n");
                    }
                    else
                    {
                        m_objLogFile.Debug("SYSTEM TYPE  :- 32bit \n");
                    }

                }
                m_objLogFile.Debug("----------------------------------------------------------------------");
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
            }
        }

        // Method to initialize the User cntrl to Main panel
        private void InitUserCntrl()
        {
            try
            {
                // Clearing first guarantees the picker lands at index 0, which Next and Back rely
                // on when they address controls by position.
                panelUserControl.Controls.Clear();
                objCDTUserCntrl.Dock = DockStyle.Fill;
                // The picker raises this when a typed or browsed manual path names an existing
                // file; the handler then copies that file's facts into the details labels.
                objCDTUserCntrl.FileInfoEvnt += new CDTUserCntrl.FileInfoDlegate(objCDTUserCntrl_FileInfoEvnt);
                panelUserControl.Controls.Add(objCDTUserCntrl);
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
            }
        }

        private void panelproductlabel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Fills step 1 with the default profile's PST at start-up. The designer checks
        /// radioBtnDefaultOutlook before attaching its CheckedChanged handler, so that handler
        /// never runs for the initial state, and this method does the same work instead.
        /// </summary>
        private void CDTFrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                PrinoVex.Recovery.PST.ProfileReader r = new PrinoVex.Recovery.PST.ProfileReader();
                PrinoVex.Recovery.PST.Profile[] profiles = r.ReadRegisteryForOutlookProfiles();

                if (profiles != null && profiles.Length > 0)
                {
                    // Every profile overwrites the same labels, so with several profiles the last
                    // readable one is shown. A failure for one profile is logged and the loop
                    // moves on, but labels written earlier in that pass stay set.
                    for (int i = 0; i < profiles.Length; i++)
                    {
                        try
                        {
                            String pst = profiles[i].PSTFiles[0].ToString();
                            FileInfo f = new FileInfo(pst);

                            objCDTUserCntrl.labelFileCreationDate.Text = f.CreationTime.ToLongDateString();
                            objCDTUserCntrl.labelPSTFileSize.Text = f.Length.ToString() + " (Bytes)";
                            // Step 2 falls back to labelPSTFileName when no path was browsed, so
                            // this line is how the default profile's file reaches the tree
                            // control.
                            objCDTUserCntrl.labelPSTFileName.Text = pst;
                            objCDTUserCntrl.textBoxDefaultPSTPath.Text = pst;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                    }

                }
                else
                {
                    // The picker's labels stay empty in this case, so a Next without a manual path
                    // is refused.
                    objCDTUserCntrl.textBoxDefaultPSTPath.Text = "Unable to load default outlook file";
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {

                // The panel's contents tell which step is showing: no tree means step 1; a tree
                // without options means step 2; options present means step 3 or 4.
                Boolean bIsMainCntrl = panelUserControl.Controls.Contains(objMainCntrl);
                Boolean bIsCDTOPtionCntrl = panelUserControl.Controls.Contains(objCDTOptionControl);
                Boolean bIsSummaryCDT = panelUserControl.Controls.Contains(objCDTSummaryCntrl);

                if (!bIsMainCntrl)
                {
                    try
                    {
                        // The picker is only hidden, not removed, so Back can show it again
                        // without rebuilding it.
                        panelUserControl.Controls[0].Visible = false;
                        // The counter is raised before the source check; the else branch below
                        // lowers it again when the step is refused.
                        m_intUserCntrlNo++;
                        objMainCntrl.Dock = DockStyle.Fill;

                        labelTitle.Text = m_strUserCntrlTitle;
                        labelDescription.Text = m_strUserCntrlText;

                        
                        // Inside the wizard, only the tree part of the main control is shown,
                        // docked to fill the step.
                        objMainCntrl.contentGrid.Visible = false;
                        objMainCntrl.MsgPrevPanel.Visible = false;
                        objMainCntrl.panelForDetails.Visible = false;
                        objMainCntrl.folderTree.Dock = DockStyle.Fill;

                        panelUserControl.Controls.Add(objMainCntrl);



                        // A browsed path takes priority. Otherwise the label path (the default
                        // profile's file or a typed path) is used and is also written back to
                        // m_strPathSource, so a later return to this step takes the first branch.
                        if (!string.IsNullOrEmpty(objCDTUserCntrl.m_strPathSource))
                        {
                            PSTDetails(objCDTUserCntrl.m_strPathSource);
                            objMainCntrl.m_strFilePath = objCDTUserCntrl.m_strPathSource;

                            // Init is called on every entry into step 2, and only after
                            // m_strFilePath has been set from the chosen source.
                            objMainCntrl.Init();
                        }
                        else if (!string.IsNullOrEmpty(objCDTUserCntrl.labelPSTFileName.Text.ToString()))
                        {
                            PSTDetails(objCDTUserCntrl.m_strPathSource);
                            objMainCntrl.m_strFilePath = objCDTUserCntrl.labelPSTFileName.Text.ToString();

                            objCDTUserCntrl.m_strPathSource = objCDTUserCntrl.labelPSTFileName.Text.ToString();

                            objMainCntrl.Init();
                        }
                        else
                        {
                            // No source is chosen, so the tree control is taken back out. The
                            // panel then holds only the picker under step 1's title, and the next
                            // click tries step 2 again.
                            panelUserControl.Controls.Remove(objMainCntrl);
                            panelUserControl.Controls[0].Visible = true;
                            m_intUserCntrlNo--;
                            labelTitle.Text = m_strMainCntrlTitle;
                            Util.ShowAlert("CoreDataTree", m_strApplicationName, "Please select the Outlook (.PST file) first.", PrinoVex.Gadgets.Choice.OK, IconType.WARNING);
                            return;

                        }

                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                }
                else if (bIsCDTOPtionCntrl)
                {
                    // Both choices must be non-empty before step 4 opens; when both are missing,
                    // only the destination alert appears, because it is checked first.
                    if ((!string.IsNullOrEmpty(objCDTOptionControl.m_strPathDestination)) && (!string.IsNullOrEmpty(objCDTOptionControl.m_strNamingConvention)))
                    {
                        // At step 4 the options control is still in the panel, so Next lands here
                        // again; with the summary already present, nothing is added and the click
                        // has no effect.
                        if (!bIsSummaryCDT)
                        {
                            try
                            {
                                // Controls[2] is the options control; it is hidden beneath the
                                // summary so Back can unhide it.
                                panelUserControl.Controls[2].Visible = false;
                                // Export appears only on step 4; Back from step 4 hides it again.
                                btnExport.Visible = true;
                                m_intUserCntrlNo++;
                                objCDTSummaryCntrl.Dock = DockStyle.Fill;
                                labelTitle.Text = m_strSummaryDetailsTitle;
                                labelDescription.Text = m_strSummaryDetailsText;
                                panelUserControl.Controls.Add(objCDTSummaryCntrl);
                            }
                            catch (Exception ex)
                            {
                                m_objLogFile.Fatal(ex.Message);
                                m_objLogFile.Fatal(ex.StackTrace);

                            }
                        }

                    }
                    else
                    {

                        if (string.IsNullOrEmpty(objCDTOptionControl.m_strPathDestination))
                        {
                            Util.ShowAlert("CoreDataTree", m_strApplicationName, "Please select thedestination path.", PrinoVex.Gadgets.Choice.OK, IconType.WARNING);
                        }
                        else if (string.IsNullOrEmpty(objCDTOptionControl.m_strNamingConvention))
                        {
                            Util.ShowAlert("CoreDataTree", m_strApplicationName, "Please select naming convention.", PrinoVex.Gadgets.Choice.OK, IconType.WARNING);
                        }
                    }

                    return;
                }
                else
                {
                    // Moving from step 2 to step 3: the tree at Controls[1] is hidden rather than
                    // removed, so its state is still there when Export calls RecoverAs on it.
                    try
                    {
                        panelUserControl.Controls[1].Visible = false;
                        m_intUserCntrlNo++;
                        objCDTOptionControl.Dock = DockStyle.Fill;
                        labelTitle.Text = m_strSelectionOptionCntrlTitle;
                        labelDescription.Text = m_strSelectionOptionCntrlText;
                        panelUserControl.Controls.Add(objCDTOptionControl);
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                    }
                    return;



                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Ignores its arguments and reads the picker's fields instead; the picker's TextChanged
        /// handler sets those fields just before raising the event, so they hold the same values.
        /// </summary>
        private void objCDTUserCntrl_FileInfoEvnt(String name, string creationDate, String Size)
        {
            try
            {
                // Writing the path into labelPSTFileName also makes a typed or browsed path the
                // source that step 2 falls back to.
                objCDTUserCntrl.labelPSTFileName.Text = objCDTUserCntrl.m_strPSTPath;
                objCDTUserCntrl.labelPSTFileSize.Text = objCDTUserCntrl.m_strPSTFileLength;
                objCDTUserCntrl.labelFileCreationDate.Text = objCDTUserCntrl.m_strPSTCreaionDate;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void PSTDetails(string p_strName)
        {
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The step number picks what to undo; on step 1 no case matches and Back does
                // nothing. Each case removes the control Next added last, unhides the one below by
                // its fixed index, and lowers the count by one.
                switch (m_intUserCntrlNo)
                {
                    case 2:
                        try
                        {
                            panelUserControl.Controls.Remove(objMainCntrl);
                            panelUserControl.Controls[0].Visible = true;
                            labelTitle.Text = m_strMainCntrlTitle;
                            labelDescription.Text = m_strMainControlText;
                            panelUserControl.Refresh();
                            m_intUserCntrlNo--;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                        break;
                    case 3:
                        try
                        {
                            panelUserControl.Controls.Remove(objCDTOptionControl);
                            // Index 1 is the tree control, shown again with the state it had
                            // before step 3.
                            panelUserControl.Controls[1].Visible = true;
                            labelTitle.Text = m_strUserCntrlTitle;
                            labelDescription.Text = m_strUserCntrlText;
                            panelUserControl.Refresh();
                            m_intUserCntrlNo--;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                        break;
                    case 4:
                        try
                        {
                            panelUserControl.Controls.Remove(objCDTSummaryCntrl);
                            panelUserControl.Controls[2].Visible = true;
                            btnExport.Visible = false;
                            labelTitle.Text = m_strSelectionOptionCntrlTitle;
                            labelDescription.Text = m_strSelectionOptionCntrlText;
                            panelUserControl.Refresh();
                            m_intUserCntrlNo--;
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Fatal(ex.Message);
                            m_objLogFile.Fatal(ex.StackTrace);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void CDTFrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Every close asks first; No sets e.Cancel and the form stays open. If the alert
                // itself throws, the exception is logged, e.Cancel stays false and the close goes
                // ahead.
                if (Util.ShowAlert("", m_strApplicationName, "Are you sure you would like to cancel the current activity? Click Yes to cancel the current activity else No to continue.", PrinoVex.Gadgets.Choice.YESNO, IconType.QUESTION) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    // CodeBase is the executing assembly's location as a file URI string; it is
                    // passed to Util.FindAndKillProcess before the form finishes closing.
                    String sTempPath = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                    Util.FindAndKillProcess(sTempPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }        

        /// <summary>
        /// Converts the checked folders into the chosen format and destination. The summary's
        /// counts start from zero and follow the conversion.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                m_intFolderCnt = 0;
                m_intItemCnt = 0;
                objCDTSummaryCntrl.lblFolderCnt.Text = "0";
                objCDTSummaryCntrl.lbelTotalCnt.Text = "0";
                objCDTSummaryCntrl.progressBarOverwall.Value = 0;
                objCDTSummaryCntrl.labelPercentage.Text = "0%";
                // Step 4 only opens once the destination and naming convention are set; the output
                // format is passed as it is, since Next does not check it.
                objMainCntrl.RecoverAs(objCDTOptionControl.m_strOutputFormat, objCDTOptionControl.m_strPathDestination, objCDTOptionControl.m_strNamingConvention);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Raised by the conversion worker for each folder it converts.
        /// </summary>
        private void objMainCntrl_UpdateFolderPathEvent(string p_strPath)
        {
            // Invoke runs the update on the UI thread and blocks the worker until it finishes, so
            // every label change and counter increment happens on one thread and in order. The
            // pre-increment means the first folder shows 1.
            Invoke(new MethodInvoker(delegate
            {
                objCDTSummaryCntrl.lbelCurrentFolderPath.Text = p_strPath;
                objCDTSummaryCntrl.lblFolderCnt.Text = (++m_intFolderCnt).ToString();
            }));
        }

        /// <summary>
        /// Raised by the conversion worker for each item it writes.
        /// </summary>
        private void objMainCntrl_UpdateCurrntSubjectEvnt(string p_strSubject)
        {
            // Same pattern for items: after Export resets the count to 0, the third item written
            // shows 3.
            Invoke(new MethodInvoker(delegate
            {
                objCDTSummaryCntrl.lblCurrentSubject.Text = p_strSubject;
                objCDTSummaryCntrl.lbelTotalCnt.Text = (++m_intItemCnt).ToString();
            }));
        }

        /// <summary>
        /// Only the summary step shows progress, so the scan's reports and the idle report after a
        /// conversion leave the bar as it is.
        /// </summary>
        private void objMainCntrl_Status(object sender, PrinoVex.Recovery.PST.StatusEventArgs e)
        {
            // The percent goes straight into the bar's Value and label; for example, 45 sets the
            // bar to 45 and shows "45%".
            if (m_intUserCntrlNo == 4 && e.StatusPercent > 0)
            {
                objCDTSummaryCntrl.progressBarOverwall.Value = e.StatusPercent;
                objCDTSummaryCntrl.labelPercentage.Text = e.StatusPercent + "%";
            }
        }
    }
}
