/*
 * Defines a user control showing conversion status labels, an overall progress bar and a Cancel
 * button.
 */
using System.Windows.Forms;
using log4net;
using System.Security.Permissions;
using System.Data.SqlTypes;

namespace EmailRecovery
{
    public partial class ReportUserControl : UserControl
    {
        public ReportUserControl()
        {
            // Creates and lays out every child control; the control fields stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
