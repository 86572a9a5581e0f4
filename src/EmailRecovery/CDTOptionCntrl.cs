using System;
using System.Windows.Forms;

namespace EmailRecovery
{
    /// <summary>
    /// Step 3 of the wizard: where the converted items go, in which format and under which file
    /// names.
    /// </summary>
    public partial class CDTOptionCntrl : UserControl
    {
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        /// <summary>
        /// The destination folder. Set only by Browse.
        /// </summary>
        public String m_strPathDestination;
        /// <summary>
        /// One of the naming strings ReadPST knows, such as "Subject". Empty until one is chosen.
        /// </summary>
        public String m_strNamingConvention;
        /// <summary>
        /// The output type for MainControl.RecoverAs: "MSG", "EML", "PDF" or "VCARD".
        /// </summary>
        public String m_strOutputFormat = "MSG";

        /// <summary>
        /// Contructor
        /// </summary>
        public CDTOptionCntrl()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog browser = new FolderBrowserDialog();
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    m_strPathDestination = browser.SelectedPath;
                    textBoxDestination.Text = m_strPathDestination;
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

        /// <summary>
        /// The format buttons share this handler; each one's Tag holds its output type.
        /// </summary>
        private void radioBtnFormat_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioBtn = (RadioButton)sender;
            if (radioBtn.Checked)
            {
                m_strOutputFormat = radioBtn.Tag.ToString();
            }
        }

        private void comboBoxNamingConvention_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_strNamingConvention = comboBoxNamingConvention.Text;
        }
    }
}
