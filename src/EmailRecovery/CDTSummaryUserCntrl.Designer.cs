namespace EmailRecovery
{
    partial class CDTSummaryUserCntrl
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabelLayOutMain = new System.Windows.Forms.TableLayoutPanel();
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
            this.TabelLayOutMain.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxStus.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabelLayOutMain
            // 
            this.TabelLayOutMain.ColumnCount = 1;
            this.TabelLayOutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TabelLayOutMain.Controls.Add(this.groupBoxStus, 0, 1);
            this.TabelLayOutMain.Controls.Add(this.groupBoxStatus, 0, 0);
            this.TabelLayOutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabelLayOutMain.Location = new System.Drawing.Point(0, 0);
            this.TabelLayOutMain.Margin = new System.Windows.Forms.Padding(0);
            this.TabelLayOutMain.Name = "TabelLayOutMain";
            this.TabelLayOutMain.RowCount = 2;
            this.TabelLayOutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.TabelLayOutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.TabelLayOutMain.Size = new System.Drawing.Size(863, 368);
            this.TabelLayOutMain.TabIndex = 0;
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
            this.groupBoxStatus.Size = new System.Drawing.Size(857, 251);
            this.groupBoxStatus.TabIndex = 1;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Conversion Status";
            // 
            // lbelTotalCnt
            // 
            this.lbelTotalCnt.AutoSize = true;
            this.lbelTotalCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbelTotalCnt.Location = new System.Drawing.Point(157, 131);
            this.lbelTotalCnt.Name = "lbelTotalCnt";
            this.lbelTotalCnt.Size = new System.Drawing.Size(14, 14);
            this.lbelTotalCnt.TabIndex = 7;
            this.lbelTotalCnt.Text = "*";
            // 
            // lblFolderCnt
            // 
            this.lblFolderCnt.AutoSize = true;
            this.lblFolderCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFolderCnt.Location = new System.Drawing.Point(157, 179);
            this.lblFolderCnt.Name = "lblFolderCnt";
            this.lblFolderCnt.Size = new System.Drawing.Size(14, 14);
            this.lblFolderCnt.TabIndex = 6;
            this.lblFolderCnt.Text = "*";
            // 
            // lblCurrentSubject
            // 
            this.lblCurrentSubject.AutoSize = true;
            this.lblCurrentSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCurrentSubject.Location = new System.Drawing.Point(157, 84);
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
            this.labelTotalItemCnt.Location = new System.Drawing.Point(35, 131);
            this.labelTotalItemCnt.Name = "labelTotalItemCnt";
            this.labelTotalItemCnt.Size = new System.Drawing.Size(103, 14);
            this.labelTotalItemCnt.TabIndex = 3;
            this.labelTotalItemCnt.Text = "Total item count:";
            // 
            // labelFolderCnt
            // 
            this.labelFolderCnt.AutoSize = true;
            this.labelFolderCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFolderCnt.Location = new System.Drawing.Point(28, 179);
            this.labelFolderCnt.Name = "labelFolderCnt";
            this.labelFolderCnt.Size = new System.Drawing.Size(110, 14);
            this.labelFolderCnt.TabIndex = 2;
            this.labelFolderCnt.Text = "Total folder count:";
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSubject.Location = new System.Drawing.Point(14, 84);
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
            this.groupBoxStus.Location = new System.Drawing.Point(0, 257);
            this.groupBoxStus.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxStus.Name = "groupBoxStus";
            this.groupBoxStus.Size = new System.Drawing.Size(863, 111);
            this.groupBoxStus.TabIndex = 2;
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
            this.progressBarOverwall.Size = new System.Drawing.Size(851, 23);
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
            // CDTSummaryUserCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabelLayOutMain);
            this.Name = "CDTSummaryUserCntrl";
            this.Size = new System.Drawing.Size(863, 368);
            this.TabelLayOutMain.ResumeLayout(false);
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxStus.ResumeLayout(false);
            this.groupBoxStus.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel TabelLayOutMain;
        private System.Windows.Forms.GroupBox groupBoxStus;
        internal System.Windows.Forms.Label labelPercentage;
        internal System.Windows.Forms.ProgressBar progressBarOverwall;
        private System.Windows.Forms.Label labelProgressBar;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        internal System.Windows.Forms.Label lbelTotalCnt;
        internal System.Windows.Forms.Label lblFolderCnt;
        internal System.Windows.Forms.Label lblCurrentSubject;
        internal System.Windows.Forms.Label lbelCurrentFolderPath;
        private System.Windows.Forms.Label labelTotalItemCnt;
        private System.Windows.Forms.Label labelFolderCnt;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label lbelCurrentStatus;
    }
}
