using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using PrinoVex.Gadgets;
using PrinoVex.Recovery.PST;
using log4net;

namespace EmailRecovery
{
    /// <summary>
    /// UI class which shows details of the conversion proccess to the end user.
    /// </summary>
    public partial class QuarenorStatusForm : System.Windows.Forms.Form
    {
        #region Global Variables

        /// <summary>
        /// One static logger named "EmailRecoveryPSTUI" is shared by every instance of this form.
        /// </summary>
        static readonly ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        #endregion

        /// <summary>
        /// Constructor, developers use it to initialize member variables.
        /// </summary>
        public QuarenorStatusForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The title is the app name, " V", then the version. For example, "Tool" and "2.1"
            // give "Tool V2.1". A missing setting adds nothing, leaving only " V".
            this.Text = ConfigurationManager.AppSettings["AppNameQuarenor"] +
                " V" + ConfigurationManager.AppSettings["Version"];
        }

        /// <summary>
        /// Event handler for cancel button, when user clicks on the cancel button.
        /// </summary>
        /// <param name="sender">Object of button control</param>
        /// <param name="e">Eventarguments</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only an explicit No keeps the form open; any other result from the alert falls
                // through and closes it.
                if (Util.ShowAlert("QUARENOR", ConfigurationManager.AppSettings["AppNameQuarenor"],
                                "Are you sure you would like to cancel the current activity? Click Yes to cancel the current activity else No to continue.",
                               Choice.YESNO, IconType.QUESTION) == DialogResult.No)
                {
                    return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                //if any error occurs in the try block it is caught here
                //and error is logged in the applications log file
                m_objLogFile.Fatal(ex.Message);
                // The exception is logged and swallowed, so if the alert or Close throws, the form
                // stays open and nothing propagates.
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows the progress the main control reports for the conversion; at its end (or once the
        /// form is cancelled) the form stops listening and closes.
        /// </summary>
        /// <param name="sender">Main control that converts</param>
        /// <param name="se">Percent and status text</param>
        internal void ShowStatus(object sender, StatusEventArgs se)
        {
            if (se.StatusPercent == 100 || this.IsDisposed)
            {
                ((MainControl)sender).Status -= ShowStatus;
                this.Close();
                return;
            }
            progressBar1.Value = se.StatusPercent;
        }

    }
}
