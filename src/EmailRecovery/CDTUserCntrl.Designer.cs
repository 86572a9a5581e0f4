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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablelayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPstSelection = new System.Windows.Forms.GroupBox();
            this.radioBtnDefaultOutlook = new System.Windows.Forms.RadioButton();
            this.textBoxDefaultPSTPath = new System.Windows.Forms.TextBox();
            this.radioBtnSelectPST = new System.Windows.Forms.RadioButton();
            this.textBoxSrcPSTPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.GroupBoxDetails = new System.Windows.Forms.GroupBox();
            this.lbelStatusOfPSTFile = new System.Windows.Forms.Label();
            this.labelPSTName = new System.Windows.Forms.Label();
            this.labelPSTFileName = new System.Windows.Forms.Label();
            this.labelPSTSize = new System.Windows.Forms.Label();
            this.labelPSTFileSize = new System.Windows.Forms.Label();
            this.labelPSTSizeCreated = new System.Windows.Forms.Label();
            this.labelFileCreationDate = new System.Windows.Forms.Label();
            this.tablelayoutMain.SuspendLayout();
            this.groupBoxPstSelection.SuspendLayout();
            this.GroupBoxDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablelayoutMain
            // 
            this.tablelayoutMain.ColumnCount = 1;
            this.tablelayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutMain.Controls.Add(this.groupBoxPstSelection, 0, 0);
            this.tablelayoutMain.Controls.Add(this.GroupBoxDetails, 0, 1);
            this.tablelayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutMain.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutMain.Name = "tablelayoutMain";
            this.tablelayoutMain.RowCount = 2;
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablelayoutMain.Size = new System.Drawing.Size(863, 362);
            this.tablelayoutMain.TabIndex = 0;
            // 
            // groupBoxPstSelection
            // 
            this.groupBoxPstSelection.Controls.Add(this.radioBtnDefaultOutlook);
            this.groupBoxPstSelection.Controls.Add(this.textBoxDefaultPSTPath);
            this.groupBoxPstSelection.Controls.Add(this.radioBtnSelectPST);
            this.groupBoxPstSelection.Controls.Add(this.textBoxSrcPSTPath);
            this.groupBoxPstSelection.Controls.Add(this.btnBrowse);
            this.groupBoxPstSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPstSelection.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPstSelection.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxPstSelection.Location = new System.Drawing.Point(3, 3);
            this.groupBoxPstSelection.Name = "groupBoxPstSelection";
            this.groupBoxPstSelection.Size = new System.Drawing.Size(857, 175);
            this.groupBoxPstSelection.TabIndex = 0;
            this.groupBoxPstSelection.TabStop = false;
            this.groupBoxPstSelection.Text = "Outlook (.PST) File Selection";
            // 
            // radioBtnDefaultOutlook
            // 
            this.radioBtnDefaultOutlook.AutoSize = true;
            this.radioBtnDefaultOutlook.Checked = true;
            this.radioBtnDefaultOutlook.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnDefaultOutlook.Location = new System.Drawing.Point(20, 28);
            this.radioBtnDefaultOutlook.Name = "radioBtnDefaultOutlook";
            this.radioBtnDefaultOutlook.Size = new System.Drawing.Size(250, 18);
            this.radioBtnDefaultOutlook.TabIndex = 0;
            this.radioBtnDefaultOutlook.TabStop = true;
            this.radioBtnDefaultOutlook.Text = "Default Outlook profile PST file";
            this.radioBtnDefaultOutlook.UseVisualStyleBackColor = true;
            this.radioBtnDefaultOutlook.CheckedChanged += new System.EventHandler(this.radioBtnDefaultOutlook_CheckedChanged);
            // 
            // textBoxDefaultPSTPath
            // 
            this.textBoxDefaultPSTPath.Location = new System.Drawing.Point(40, 52);
            this.textBoxDefaultPSTPath.Name = "textBoxDefaultPSTPath";
            this.textBoxDefaultPSTPath.ReadOnly = true;
            this.textBoxDefaultPSTPath.Size = new System.Drawing.Size(680, 22);
            this.textBoxDefaultPSTPath.TabIndex = 1;
            // 
            // radioBtnSelectPST
            // 
            this.radioBtnSelectPST.AutoSize = true;
            this.radioBtnSelectPST.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnSelectPST.Location = new System.Drawing.Point(20, 92);
            this.radioBtnSelectPST.Name = "radioBtnSelectPST";
            this.radioBtnSelectPST.Size = new System.Drawing.Size(250, 18);
            this.radioBtnSelectPST.TabIndex = 2;
            this.radioBtnSelectPST.Text = "Select Outlook (.PST) file manually";
            this.radioBtnSelectPST.UseVisualStyleBackColor = true;
            this.radioBtnSelectPST.CheckedChanged += new System.EventHandler(this.radioBtnSelectPST_CheckedChanged);
            // 
            // textBoxSrcPSTPath
            // 
            this.textBoxSrcPSTPath.Enabled = false;
            this.textBoxSrcPSTPath.Location = new System.Drawing.Point(40, 116);
            this.textBoxSrcPSTPath.Name = "textBoxSrcPSTPath";
            this.textBoxSrcPSTPath.Size = new System.Drawing.Size(680, 22);
            this.textBoxSrcPSTPath.TabIndex = 3;
            this.textBoxSrcPSTPath.TextChanged += new System.EventHandler(this.textBoxSrcPSTPath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Enabled = false;
            this.btnBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.Location = new System.Drawing.Point(730, 114);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 26);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // GroupBoxDetails
            // 
            this.GroupBoxDetails.Controls.Add(this.lbelStatusOfPSTFile);
            this.GroupBoxDetails.Controls.Add(this.labelPSTName);
            this.GroupBoxDetails.Controls.Add(this.labelPSTFileName);
            this.GroupBoxDetails.Controls.Add(this.labelPSTSize);
            this.GroupBoxDetails.Controls.Add(this.labelPSTFileSize);
            this.GroupBoxDetails.Controls.Add(this.labelPSTSizeCreated);
            this.GroupBoxDetails.Controls.Add(this.labelFileCreationDate);
            this.GroupBoxDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxDetails.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBoxDetails.ForeColor = System.Drawing.Color.MediumBlue;
            this.GroupBoxDetails.Location = new System.Drawing.Point(3, 184);
            this.GroupBoxDetails.Name = "GroupBoxDetails";
            this.GroupBoxDetails.Size = new System.Drawing.Size(857, 175);
            this.GroupBoxDetails.TabIndex = 1;
            this.GroupBoxDetails.TabStop = false;
            this.GroupBoxDetails.Text = "PST File Details";
            // 
            // lbelStatusOfPSTFile
            // 
            this.lbelStatusOfPSTFile.AutoSize = true;
            this.lbelStatusOfPSTFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbelStatusOfPSTFile.Location = new System.Drawing.Point(20, 28);
            this.lbelStatusOfPSTFile.Name = "lbelStatusOfPSTFile";
            this.lbelStatusOfPSTFile.Size = new System.Drawing.Size(260, 14);
            this.lbelStatusOfPSTFile.TabIndex = 0;
            this.lbelStatusOfPSTFile.Text = "Status of the selected Outlook (.PST) file:";
            // 
            // labelPSTName
            // 
            this.labelPSTName.AutoSize = true;
            this.labelPSTName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPSTName.Location = new System.Drawing.Point(40, 60);
            this.labelPSTName.Name = "labelPSTName";
            this.labelPSTName.Size = new System.Drawing.Size(70, 14);
            this.labelPSTName.TabIndex = 1;
            this.labelPSTName.Text = "File name :";
            // 
            // labelPSTFileName
            // 
            this.labelPSTFileName.AutoSize = true;
            this.labelPSTFileName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPSTFileName.Location = new System.Drawing.Point(160, 60);
            this.labelPSTFileName.Name = "labelPSTFileName";
            this.labelPSTFileName.Size = new System.Drawing.Size(0, 14);
            this.labelPSTFileName.TabIndex = 2;
            // 
            // labelPSTSize
            // 
            this.labelPSTSize.AutoSize = true;
            this.labelPSTSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPSTSize.Location = new System.Drawing.Point(40, 90);
            this.labelPSTSize.Name = "labelPSTSize";
            this.labelPSTSize.Size = new System.Drawing.Size(63, 14);
            this.labelPSTSize.TabIndex = 3;
            this.labelPSTSize.Text = "File size :";
            // 
            // labelPSTFileSize
            // 
            this.labelPSTFileSize.AutoSize = true;
            this.labelPSTFileSize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPSTFileSize.Location = new System.Drawing.Point(160, 90);
            this.labelPSTFileSize.Name = "labelPSTFileSize";
            this.labelPSTFileSize.Size = new System.Drawing.Size(0, 14);
            this.labelPSTFileSize.TabIndex = 4;
            // 
            // labelPSTSizeCreated
            // 
            this.labelPSTSizeCreated.AutoSize = true;
            this.labelPSTSizeCreated.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPSTSizeCreated.Location = new System.Drawing.Point(40, 120);
            this.labelPSTSizeCreated.Name = "labelPSTSizeCreated";
            this.labelPSTSizeCreated.Size = new System.Drawing.Size(77, 14);
            this.labelPSTSizeCreated.TabIndex = 5;
            this.labelPSTSizeCreated.Text = "Created on :";
            // 
            // labelFileCreationDate
            // 
            this.labelFileCreationDate.AutoSize = true;
            this.labelFileCreationDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFileCreationDate.Location = new System.Drawing.Point(160, 120);
            this.labelFileCreationDate.Name = "labelFileCreationDate";
            this.labelFileCreationDate.Size = new System.Drawing.Size(0, 14);
            this.labelFileCreationDate.TabIndex = 6;
            // 
            // CDTUserCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablelayoutMain);
            this.Name = "CDTUserCntrl";
            this.Size = new System.Drawing.Size(863, 362);
            this.tablelayoutMain.ResumeLayout(false);
            this.groupBoxPstSelection.ResumeLayout(false);
            this.groupBoxPstSelection.PerformLayout();
            this.GroupBoxDetails.ResumeLayout(false);
            this.GroupBoxDetails.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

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
