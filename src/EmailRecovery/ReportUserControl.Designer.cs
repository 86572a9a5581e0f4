namespace EmailRecovery
{
    partial class ReportUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tablelayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.lbelTotalCnt = new System.Windows.Forms.Label();
            this.lblFolderCnt = new System.Windows.Forms.Label();
            this.lblCurrentSubject = new System.Windows.Forms.Label();
            this.lbelCurrentFolderPath = new System.Windows.Forms.Label();
            this.labelTotalItemCnt = new System.Windows.Forms.Label();
            this.labelFolderCnt = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.lbelCurrentStatus = new System.Windows.Forms.Label();
            this.groupBoxStus = new System.Windows.Forms.GroupBox();
            this.labelPercentage = new System.Windows.Forms.Label();
            this.progressBarOverwall = new System.Windows.Forms.ProgressBar();
            this.labelProgressBar = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tablelayoutMain.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxStus.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablelayoutMain
            // 
            this.tablelayoutMain.ColumnCount = 1;
            this.tablelayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutMain.Controls.Add(this.groupBoxStatus, 0, 0);
            this.tablelayoutMain.Controls.Add(this.groupBoxStus, 0, 1);
            this.tablelayoutMain.Controls.Add(this.panelBottom, 0, 2);
            this.tablelayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutMain.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutMain.Name = "tablelayoutMain";
            this.tablelayoutMain.RowCount = 3;
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.08809F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.87058F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.04133F));
            this.tablelayoutMain.Size = new System.Drawing.Size(724, 327);
            this.tablelayoutMain.TabIndex = 1;
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.lbelTotalCnt);
            this.groupBoxStatus.Controls.Add(this.lblFolderCnt);
            this.groupBoxStatus.Controls.Add(this.lblCurrentSubject);
            this.groupBoxStatus.Controls.Add(this.lbelCurrentFolderPath);
            this.groupBoxStatus.Controls.Add(this.labelTotalItemCnt);
            this.groupBoxStatus.Controls.Add(this.labelFolderCnt);
            this.groupBoxStatus.Controls.Add(this.labelSubject);
            this.groupBoxStatus.Controls.Add(this.lbelCurrentStatus);
            this.groupBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStatus.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxStatus.Location = new System.Drawing.Point(3, 3);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(718, 197);
            this.groupBoxStatus.TabIndex = 0;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Conversion Status";
            // 
            // lbelTotalCnt
            // 
            this.lbelTotalCnt.AutoSize = true;
            this.lbelTotalCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbelTotalCnt.Location = new System.Drawing.Point(157, 103);
            this.lbelTotalCnt.Name = "lbelTotalCnt";
            this.lbelTotalCnt.Size = new System.Drawing.Size(14, 14);
            this.lbelTotalCnt.TabIndex = 7;
            this.lbelTotalCnt.Text = "*";
            // 
            // lblFolderCnt
            // 
            this.lblFolderCnt.AutoSize = true;
            this.lblFolderCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFolderCnt.Location = new System.Drawing.Point(157, 138);
            this.lblFolderCnt.Name = "lblFolderCnt";
            this.lblFolderCnt.Size = new System.Drawing.Size(14, 14);
            this.lblFolderCnt.TabIndex = 6;
            this.lblFolderCnt.Text = "*";
            // 
            // lblCurrentSubject
            // 
            this.lblCurrentSubject.AutoSize = true;
            this.lblCurrentSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCurrentSubject.Location = new System.Drawing.Point(157, 71);
            this.lblCurrentSubject.Name = "lblCurrentSubject";
            this.lblCurrentSubject.Size = new System.Drawing.Size(14, 14);
            this.lblCurrentSubject.TabIndex = 5;
            this.lblCurrentSubject.Text = "*";
            // 
            // lbelCurrentFolderPath
            // 
            this.lbelCurrentFolderPath.AutoSize = true;
            this.lbelCurrentFolderPath.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbelCurrentFolderPath.Location = new System.Drawing.Point(157, 40);
            this.lbelCurrentFolderPath.Name = "lbelCurrentFolderPath";
            this.lbelCurrentFolderPath.Size = new System.Drawing.Size(14, 14);
            this.lbelCurrentFolderPath.TabIndex = 4;
            this.lbelCurrentFolderPath.Text = "*";
            // 
            // labelTotalItemCnt
            // 
            this.labelTotalItemCnt.AutoSize = true;
            this.labelTotalItemCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTotalItemCnt.Location = new System.Drawing.Point(35, 103);
            this.labelTotalItemCnt.Name = "labelTotalItemCnt";
            this.labelTotalItemCnt.Size = new System.Drawing.Size(103, 14);
            this.labelTotalItemCnt.TabIndex = 3;
            this.labelTotalItemCnt.Text = "Total item count:";
            // 
            // labelFolderCnt
            // 
            this.labelFolderCnt.AutoSize = true;
            this.labelFolderCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFolderCnt.Location = new System.Drawing.Point(28, 138);
            this.labelFolderCnt.Name = "labelFolderCnt";
            this.labelFolderCnt.Size = new System.Drawing.Size(110, 14);
            this.labelFolderCnt.TabIndex = 2;
            this.labelFolderCnt.Text = "Total folder count:";
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSubject.Location = new System.Drawing.Point(14, 71);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(124, 14);
            this.labelSubject.TabIndex = 1;
            this.labelSubject.Text = "Current item subject:";
            // 
            // lbelCurrentStatus
            // 
            this.lbelCurrentStatus.AutoSize = true;
            this.lbelCurrentStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbelCurrentStatus.Location = new System.Drawing.Point(22, 40);
            this.lbelCurrentStatus.Name = "lbelCurrentStatus";
            this.lbelCurrentStatus.Size = new System.Drawing.Size(116, 14);
            this.lbelCurrentStatus.TabIndex = 0;
            this.lbelCurrentStatus.Text = "Current folder path:";
            // 
            // groupBoxStus
            // 
            this.groupBoxStus.Controls.Add(this.labelPercentage);
            this.groupBoxStus.Controls.Add(this.progressBarOverwall);
            this.groupBoxStus.Controls.Add(this.labelProgressBar);
            this.groupBoxStus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStus.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxStus.Location = new System.Drawing.Point(0, 203);
            this.groupBoxStus.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxStus.Name = "groupBoxStus";
            this.groupBoxStus.Size = new System.Drawing.Size(724, 87);
            this.groupBoxStus.TabIndex = 1;
            this.groupBoxStus.TabStop = false;
            this.groupBoxStus.Text = "Overall Status";
            // 
            // labelPercentage
            // 
            this.labelPercentage.AutoSize = true;
            this.labelPercentage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPercentage.Location = new System.Drawing.Point(696, 70);
            this.labelPercentage.Name = "labelPercentage";
            this.labelPercentage.Size = new System.Drawing.Size(0, 14);
            this.labelPercentage.TabIndex = 5;
            // 
            // progressBarOverwall
            // 
            this.progressBarOverwall.Location = new System.Drawing.Point(6, 44);
            this.progressBarOverwall.Name = "progressBarOverwall";
            this.progressBarOverwall.Size = new System.Drawing.Size(735, 23);
            this.progressBarOverwall.TabIndex = 4;
            // 
            // labelProgressBar
            // 
            this.labelProgressBar.AutoSize = true;
            this.labelProgressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelProgressBar.Location = new System.Drawing.Point(7, 22);
            this.labelProgressBar.Name = "labelProgressBar";
            this.labelProgressBar.Size = new System.Drawing.Size(66, 14);
            this.labelProgressBar.TabIndex = 3;
            this.labelProgressBar.Text = "Conversion";
            // 
            // panelBottom
            // 
            this.panelBottom.BackgroundImage = global::EmailRecovery.Properties.Resources.Dark_blue_background;
            this.panelBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 290);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(724, 37);
            this.panelBottom.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnCancel.Location = new System.Drawing.Point(322, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 29);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ReportUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablelayoutMain);
            this.Name = "ReportUserControl";
            this.Size = new System.Drawing.Size(724, 327);
            this.tablelayoutMain.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxStus.ResumeLayout(false);
            this.groupBoxStus.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tablelayoutMain;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label lbelTotalCnt;
        private System.Windows.Forms.Label lblFolderCnt;
        private System.Windows.Forms.Label lblCurrentSubject;
        private System.Windows.Forms.Label lbelCurrentFolderPath;
        private System.Windows.Forms.Label labelTotalItemCnt;
        private System.Windows.Forms.Label labelFolderCnt;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label lbelCurrentStatus;
        private System.Windows.Forms.GroupBox groupBoxStus;
        private System.Windows.Forms.Label labelPercentage;
        private System.Windows.Forms.ProgressBar progressBarOverwall;
        private System.Windows.Forms.Label labelProgressBar;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnCancel;
    }
}
