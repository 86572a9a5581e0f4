namespace EmailRecovery
{
    partial class CDTUserCntrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TableLayoutPanel tablelayoutMain;
        private System.Windows.Forms.GroupBox groupBoxPstSelection;
        private System.Windows.Forms.Label lbelStatusOfPSTFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox textBoxSrcPSTPath;
        private System.Windows.Forms.RadioButton radioBtnSelectPST;
        private System.Windows.Forms.RadioButton radioBtnDefaultOutlook;
        private System.Windows.Forms.Label labelPSTName;
        private System.Windows.Forms.Label labelPSTSizeCreated;
        private System.Windows.Forms.Label labelPSTSize;
        internal System.Windows.Forms.Label labelPSTFileName;
        internal System.Windows.Forms.Label labelFileCreationDate;
        internal System.Windows.Forms.Label labelPSTFileSize;
        internal System.Windows.Forms.GroupBox GroupBoxDetails;
        internal System.Windows.Forms.TextBox textBoxDefaultPSTPath;
    }
}
