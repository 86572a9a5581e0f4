using System;
using System.Windows.Forms;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Asks for the size of each part when a PST file is split.
    /// </summary>
    public partial class SpiltBySize : Form
    {
        /// <summary>
        /// Size of each part in MB: -1 when the dialog is cancelled, 0 when the entry is not a
        /// number.
        /// </summary>
        public static Int32 PSTSize = -1;

        /// <summary>
        /// True unless the dialog is left with OK.
        /// </summary>
        public bool m_bIsCancled = true;

        public SpiltBySize()
        {
            InitializeComponent();
            PSTSize = -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Int32 iSize = 0;
            // An entry that is not a number leaves 0, which the caller reports as invalid.
            Int32.TryParse(txtSize.Text.Trim(), out iSize);
            PSTSize = iSize;
            m_bIsCancled = false;
            this.Close();
        }
    }
}
