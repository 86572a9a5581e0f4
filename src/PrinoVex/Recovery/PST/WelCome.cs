using System;
using System.Windows.Forms;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Start page of the main window with two links: one to scan a file and one to the help.
    /// </summary>
    public partial class WelCome : UserControl
    {
        public delegate void SendEventHandler(object sender, LinkEventArgs e);

        /// <summary>
        /// Raised when the first (product) link is clicked.
        /// </summary>
        public event SendEventHandler SendProductLinkEvent;

        /// <summary>
        /// Raised when the help link is clicked.
        /// </summary>
        public event SendEventHandler SendHelpLinkEvent;

        public WelCome()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Text of the first link.
        /// </summary>
        public string FirstLink
        {
            get { return linkFirst.Text; }
            set { linkFirst.Text = value; }
        }

        /// <summary>
        /// Description shown under the first link.
        /// </summary>
        public string FirstLinkText
        {
            get { return lblFirstLinkText.Text; }
            set { lblFirstLinkText.Text = value; }
        }

        /// <summary>
        /// Description shown under the help link.
        /// </summary>
        public string SecondLinkText
        {
            get { return lblSecondLinkText.Text; }
            set { lblSecondLinkText.Text = value; }
        }

        #endregion

        private void linkFirst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SendProductLinkEvent != null)
            {
                SendProductLinkEvent(this, new LinkEventArgs());
            }
        }

        private void linkSecond_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SendHelpLinkEvent != null)
            {
                SendHelpLinkEvent(this, new LinkEventArgs());
            }
        }
    }
}
