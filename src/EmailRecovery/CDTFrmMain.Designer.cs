namespace EmailRecovery
{
    partial class CDTFrmMain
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

        private System.Windows.Forms.TableLayoutPanel tablelayoutmain;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelUserControl;
        private System.Windows.Forms.Panel panelDiscription;
        private System.Windows.Forms.Panel panelBtm;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panelTip;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnExport;
    }
}
