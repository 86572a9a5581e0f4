using System;
using System.Windows.Forms;

namespace EmailRecovery
{
    /// <summary>
    /// User control class to show conversion status.
    /// </summary>
    public partial class CDTSummaryUserCntrl : UserControl
    {
      
        /// <summary>
        /// Constructor initializing UserControl component.
        /// </summary>
        public CDTSummaryUserCntrl()
        {
            // Every value label starts as "*" and keeps it until the caller sets real counts,
            // subject and folder path.
            InitializeComponent();
        }

        private void groupBoxDetails_Enter(object sender, EventArgs e)
        {

        }
    } //end of class CDTSummaryUserCntrl
} //end of namespace EmailRecovery
