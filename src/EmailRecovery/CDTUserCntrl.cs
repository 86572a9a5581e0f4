/*
 * Lets the user pick the source PST, either the default Outlook profile's file found by the
 * profile reader or a file chosen by hand, and shows the file's name, size and creation date. The
 * two radio buttons switch which input is enabled and clear the other input's values. The parent
 * form reads the fields and labels directly: m_strPathSource holds a browsed path, and
 * labelPSTFileName holds the path step 2 falls back to. FileInfoEvnt tells the form when the
 * manual path names an existing file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace EmailRecovery 
{
    public partial class CDTUserCntrl : UserControl
    {
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        /// <summary>
        /// Set only by Browse and cleared when the default option is chosen; a typed path never
        /// reaches this field here.
        /// </summary>
        public String m_strPathSource;
        /// <summary>
        /// The last manual path found to exist, along with its creation date and size text; all
        /// three are filled before FileInfoEvnt is raised.
        /// </summary>
        internal String m_strPSTPath ;
        internal String m_strPSTCreaionDate;
        internal String m_strPSTFileLength;
        
        /// <summary>
        /// Handlers receive the same values that m_strPSTPath, m_strPSTCreaionDate and
        /// m_strPSTFileLength hold at that moment.
        /// </summary>
        public delegate void FileInfoDlegate(String name, string creationDate, String Size);

        public event FileInfoDlegate FileInfoEvnt;

        /// <summary>
        /// Contructor
        /// </summary>
        public CDTUserCntrl()
        {
           
            InitializeComponent();

        }/// <summary>
        /// This funtion is used to load the PST details of the default Outlook profile when the default option is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnDefaultOutlook_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing the default profile turns off manual browsing and clears the manual
                // path, the browsed one too. The text change that follows raises no event, because
                // the handler skips empty text.
                if (radioBtnDefaultOutlook.Checked)
                {
                    btnBrowse.Enabled = false;
                    textBoxSrcPSTPath.Enabled = false;
                    textBoxSrcPSTPath.Text = "";
                    m_strPathSource = null;
                    textBoxDefaultPSTPath.Enabled = true;
                    //Get the PST details of the default Outlook profile
                    PrinoVex.Recovery.PST.ProfileReader r = new PrinoVex.Recovery.PST.ProfileReader();
                    // The same scan as the form's Load: each profile overwrites the labels, so the
                    // last readable one wins, and a failing profile is logged and skipped.
                    PrinoVex.Recovery.PST.Profile[] profiles = r.ReadRegisteryForOutlookProfiles();

                    if (profiles != null && profiles.Length > 0)
                    {
                        for (int i = 0; i < profiles.Length; i++)
                        {
                            try
                            {
                                String pst = profiles[i].PSTFiles[0].ToString();
                                FileInfo f = new FileInfo(pst);

                                labelFileCreationDate.Text = f.CreationTime.ToLongDateString();
                                labelPSTFileSize.Text = f.Length.ToString() + " (Bytes)";
                                labelPSTFileName.Text = pst;
                                textBoxDefaultPSTPath.Text = pst;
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
                        textBoxDefaultPSTPath.Text = "Unable to load default outlook file";
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog browser = new OpenFileDialog();
                browser.Filter = "PST file (*.pst)|*.pst";
                // On Cancel nothing changes. On OK, setting the text raises TextChanged, which
                // fills the detail fields and raises FileInfoEvnt if the file exists; the box then
                // turns read-only.
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    m_strPathSource = browser.FileName;
                    textBoxSrcPSTPath.Text = m_strPathSource;
                    textBoxSrcPSTPath.ReadOnly = true;               

                }
                
                browser.Dispose();
                browser = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void radioBtnSelectPST_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires on unchecking as well, so only the newly checked button
                // acts.
                if (this.radioBtnSelectPST.Checked)
                {
                    this.textBoxSrcPSTPath.Enabled = true;
                    this.btnBrowse.Enabled = true;
                    this.textBoxDefaultPSTPath.Text = "";
                    this.textBoxDefaultPSTPath.Enabled = false;
                    // labelPSTFileName is cleared so that, with no manual path given, the form's
                    // Next refuses step 2 rather than using the default file.
                    labelFileCreationDate.Text = null;
                    labelPSTFileSize.Text = null;
                    labelPSTFileName.Text = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void textBoxSrcPSTPath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every keystroke as well as after Browse; a path that does not exist
                // updates m_strPSTPath but raises nothing, so the labels keep whatever they showed
                // before.
                if (!String.IsNullOrEmpty(textBoxSrcPSTPath.Text))
                {
                    m_strPSTPath = textBoxSrcPSTPath.Text;
                    FileInfo f = new FileInfo(m_strPSTPath);
                    if (f.Exists)
                    {
                        m_strPSTCreaionDate = f.CreationTime.ToLongDateString();
                        // For example, a 2048-byte file gives "2048 (Bytes)", the same format the
                        // default-profile path uses.
                        m_strPSTFileLength = f.Length.ToString() + " (Bytes)";
                        //Invoke delegate
                        if (FileInfoEvnt != null)
                        {
                            FileInfoEvnt(m_strPSTPath, m_strPSTCreaionDate,m_strPSTFileLength);                        
                        }
                    }
                }

            }
            catch (Exception EventArgs)
            { 
                m_objLogFile.Fatal(EventArgs.Message);
                m_objLogFile.Fatal(EventArgs.StackTrace);
            }
        }
    }
}
