using System;
using System.Windows.Forms;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Save options dialog: destination folder, output format and file naming convention of the
    /// converted items.
    /// </summary>
    public partial class SaveForm : Form
    {
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        public delegate void createItem(string path, string option, string namingConv);

        /// <summary>
        /// Raised on OK with the destination folder, the format (MSG, EML, PDF or VCARD) and the
        /// naming convention.
        /// </summary>
        public event createItem creteItemEvent;

        public SaveForm()
        {
            InitializeComponent();
            cmbSaveAs.SelectedIndex = 0;
            cmbNamingConv.SelectedIndex = 0;
        }

        private void btnBroseDest_Click(object sender, EventArgs e)
        {
            try
            {
                using (FolderBrowserDialog objFolderDlg = new FolderBrowserDialog())
                {
                    objFolderDlg.ShowNewFolderButton = true;
                    if (objFolderDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtDestPath.Text = objFolderDlg.SelectedPath;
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
        /// OK is offered only once a destination is given.
        /// </summary>
        private void txtDestPath_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtDestPath.Text.Trim().Length > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (creteItemEvent != null)
            {
                creteItemEvent(txtDestPath.Text.Trim(), cmbSaveAs.Text, cmbNamingConv.Text);
            }
            this.Close();
        }
    }
}
