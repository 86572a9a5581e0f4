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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablelayoutmain = new System.Windows.Forms.TableLayoutPanel();
            this.panelDiscription = new System.Windows.Forms.Panel();
            this.panelTip = new System.Windows.Forms.Panel();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelBtm = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.tablelayoutmain.SuspendLayout();
            this.panelDiscription.SuspendLayout();
            this.panelTip.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelBtm.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablelayoutmain
            // 
            this.tablelayoutmain.ColumnCount = 1;
            this.tablelayoutmain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutmain.Controls.Add(this.panelDiscription, 0, 0);
            this.tablelayoutmain.Controls.Add(this.panelUserControl, 0, 1);
            this.tablelayoutmain.Controls.Add(this.panelBottom, 0, 2);
            this.tablelayoutmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutmain.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutmain.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutmain.Name = "tablelayoutmain";
            this.tablelayoutmain.RowCount = 3;
            this.tablelayoutmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tablelayoutmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutmain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tablelayoutmain.Size = new System.Drawing.Size(869, 498);
            this.tablelayoutmain.TabIndex = 0;
            // 
            // panelDiscription
            // 
            this.panelDiscription.BackColor = System.Drawing.Color.White;
            this.panelDiscription.Controls.Add(this.panelTip);
            this.panelDiscription.Controls.Add(this.labelTitle);
            this.panelDiscription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDiscription.Location = new System.Drawing.Point(0, 0);
            this.panelDiscription.Margin = new System.Windows.Forms.Padding(0);
            this.panelDiscription.Name = "panelDiscription";
            this.panelDiscription.Size = new System.Drawing.Size(869, 80);
            this.panelDiscription.TabIndex = 0;
            // 
            // panelTip
            // 
            this.panelTip.Controls.Add(this.labelDescription);
            this.panelTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTip.Location = new System.Drawing.Point(0, 26);
            this.panelTip.Name = "panelTip";
            this.panelTip.Padding = new System.Windows.Forms.Padding(30, 0, 10, 4);
            this.panelTip.Size = new System.Drawing.Size(869, 54);
            this.panelTip.TabIndex = 1;
            // 
            // labelDescription
            // 
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(30, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(829, 50);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "Choose Outlook(.PST) file  to convert into muliple format such as EML,MSG,PDF,vCard.You can choose Outlook PST file in two ways 1) By selecting the  default profile .2)By choosing th OutlookPST file manually. Default profile will show default profile name and PST details";
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(869, 26);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Mail Sources";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUserControl
            // 
            this.panelUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUserControl.Location = new System.Drawing.Point(3, 83);
            this.panelUserControl.Name = "panelUserControl";
            this.panelUserControl.Size = new System.Drawing.Size(863, 362);
            this.panelUserControl.TabIndex = 1;
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.panelBtm);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 448);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(869, 50);
            this.panelBottom.TabIndex = 2;
            // 
            // panelBtm
            // 
            this.panelBtm.Controls.Add(this.button1);
            this.panelBtm.Controls.Add(this.btnBack);
            this.panelBtm.Controls.Add(this.btnNext);
            this.panelBtm.Controls.Add(this.btnExport);
            this.panelBtm.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBtm.Location = new System.Drawing.Point(507, 0);
            this.panelBtm.Name = "panelBtm";
            this.panelBtm.Size = new System.Drawing.Size(360, 48);
            this.panelBtm.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(4, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 3;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(22, 10);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 28);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(132, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(100, 28);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(242, 10);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(100, 28);
            this.btnExport.TabIndex = 2;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // CDTFrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 498);
            this.Controls.Add(this.tablelayoutmain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CDTFrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CoreDataTree";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDTFrmMain_FormClosing);
            this.Load += new System.EventHandler(this.CDTFrmMain_Load);
            this.tablelayoutmain.ResumeLayout(false);
            this.panelDiscription.ResumeLayout(false);
            this.panelTip.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBtm.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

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
