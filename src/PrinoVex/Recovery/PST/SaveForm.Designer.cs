namespace PrinoVex.Recovery.PST
{
    partial class SaveForm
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
            this.lblDestPath = new System.Windows.Forms.Label();
            this.txtDestPath = new System.Windows.Forms.TextBox();
            this.btnBroseDest = new System.Windows.Forms.Button();
            this.lblSaveAs = new System.Windows.Forms.Label();
            this.cmbSaveAs = new System.Windows.Forms.ComboBox();
            this.lblNamingConv = new System.Windows.Forms.Label();
            this.cmbNamingConv = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDestPath
            // 
            this.lblDestPath.AutoSize = true;
            this.lblDestPath.Location = new System.Drawing.Point(12, 15);
            this.lblDestPath.Name = "lblDestPath";
            this.lblDestPath.Size = new System.Drawing.Size(105, 14);
            this.lblDestPath.TabIndex = 0;
            this.lblDestPath.Text = "Destination folder:";
            // 
            // txtDestPath
            // 
            this.txtDestPath.Location = new System.Drawing.Point(15, 35);
            this.txtDestPath.Name = "txtDestPath";
            this.txtDestPath.Size = new System.Drawing.Size(330, 22);
            this.txtDestPath.TabIndex = 1;
            this.txtDestPath.TextChanged += new System.EventHandler(this.txtDestPath_TextChanged);
            // 
            // btnBroseDest
            // 
            this.btnBroseDest.Location = new System.Drawing.Point(351, 34);
            this.btnBroseDest.Name = "btnBroseDest";
            this.btnBroseDest.Size = new System.Drawing.Size(80, 25);
            this.btnBroseDest.TabIndex = 2;
            this.btnBroseDest.Text = "Browse...";
            this.btnBroseDest.UseVisualStyleBackColor = true;
            this.btnBroseDest.Click += new System.EventHandler(this.btnBroseDest_Click);
            // 
            // lblSaveAs
            // 
            this.lblSaveAs.AutoSize = true;
            this.lblSaveAs.Location = new System.Drawing.Point(12, 75);
            this.lblSaveAs.Name = "lblSaveAs";
            this.lblSaveAs.Size = new System.Drawing.Size(52, 14);
            this.lblSaveAs.TabIndex = 3;
            this.lblSaveAs.Text = "Save as:";
            // 
            // cmbSaveAs
            // 
            this.cmbSaveAs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSaveAs.Items.AddRange(new object[] {
            "MSG",
            "EML",
            "PDF",
            "VCARD"});
            this.cmbSaveAs.Location = new System.Drawing.Point(140, 72);
            this.cmbSaveAs.Name = "cmbSaveAs";
            this.cmbSaveAs.Size = new System.Drawing.Size(120, 22);
            this.cmbSaveAs.TabIndex = 4;
            // 
            // lblNamingConv
            // 
            this.lblNamingConv.AutoSize = true;
            this.lblNamingConv.Location = new System.Drawing.Point(12, 108);
            this.lblNamingConv.Name = "lblNamingConv";
            this.lblNamingConv.Size = new System.Drawing.Size(113, 14);
            this.lblNamingConv.TabIndex = 5;
            this.lblNamingConv.Text = "Naming convention:";
            // 
            // cmbNamingConv
            // 
            this.cmbNamingConv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNamingConv.Items.AddRange(new object[] {
            "Subject",
            "Subject+Date (DD-MM-YYYY)",
            "From+Subject+Date (DD-MM-YYYY)",
            "From+Subject+Date (YYYY-MM-DD)",
            "Date (DD-MM-YYYY)+From+Subject",
            "Date (YYYY-MM-DD)+From+Subject",
            "Date (MM-DD-YYYY)+Subject+From"});
            this.cmbNamingConv.Location = new System.Drawing.Point(140, 105);
            this.cmbNamingConv.Name = "cmbNamingConv";
            this.cmbNamingConv.Size = new System.Drawing.Size(291, 22);
            this.cmbNamingConv.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(270, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SaveForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(445, 190);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbNamingConv);
            this.Controls.Add(this.lblNamingConv);
            this.Controls.Add(this.cmbSaveAs);
            this.Controls.Add(this.lblSaveAs);
            this.Controls.Add(this.btnBroseDest);
            this.Controls.Add(this.txtDestPath);
            this.Controls.Add(this.lblDestPath);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDestPath;
        private System.Windows.Forms.TextBox txtDestPath;
        private System.Windows.Forms.Button btnBroseDest;
        private System.Windows.Forms.Label lblSaveAs;
        private System.Windows.Forms.ComboBox cmbSaveAs;
        private System.Windows.Forms.Label lblNamingConv;
        private System.Windows.Forms.ComboBox cmbNamingConv;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
