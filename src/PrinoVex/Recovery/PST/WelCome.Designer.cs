namespace PrinoVex.Recovery.PST
{
    partial class WelCome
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWelcome = new System.Windows.Forms.Label();
            this.linkFirst = new System.Windows.Forms.LinkLabel();
            this.lblFirstLinkText = new System.Windows.Forms.Label();
            this.linkSecond = new System.Windows.Forms.LinkLabel();
            this.lblSecondLinkText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWelcome.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblWelcome.Location = new System.Drawing.Point(40, 30);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(96, 23);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "Welcome";
            // 
            // linkFirst
            // 
            this.linkFirst.AutoSize = true;
            this.linkFirst.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkFirst.Location = new System.Drawing.Point(60, 80);
            this.linkFirst.Name = "linkFirst";
            this.linkFirst.Size = new System.Drawing.Size(70, 17);
            this.linkFirst.TabIndex = 1;
            this.linkFirst.TabStop = true;
            this.linkFirst.Text = "Scan";
            this.linkFirst.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFirst_LinkClicked);
            // 
            // lblFirstLinkText
            // 
            this.lblFirstLinkText.AutoSize = true;
            this.lblFirstLinkText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstLinkText.Location = new System.Drawing.Point(60, 102);
            this.lblFirstLinkText.Name = "lblFirstLinkText";
            this.lblFirstLinkText.Size = new System.Drawing.Size(0, 14);
            this.lblFirstLinkText.TabIndex = 2;
            // 
            // linkSecond
            // 
            this.linkSecond.AutoSize = true;
            this.linkSecond.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkSecond.Location = new System.Drawing.Point(60, 140);
            this.linkSecond.Name = "linkSecond";
            this.linkSecond.Size = new System.Drawing.Size(38, 17);
            this.linkSecond.TabIndex = 3;
            this.linkSecond.TabStop = true;
            this.linkSecond.Text = "Help";
            this.linkSecond.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSecond_LinkClicked);
            // 
            // lblSecondLinkText
            // 
            this.lblSecondLinkText.AutoSize = true;
            this.lblSecondLinkText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondLinkText.Location = new System.Drawing.Point(60, 162);
            this.lblSecondLinkText.Name = "lblSecondLinkText";
            this.lblSecondLinkText.Size = new System.Drawing.Size(0, 14);
            this.lblSecondLinkText.TabIndex = 4;
            // 
            // WelCome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblSecondLinkText);
            this.Controls.Add(this.linkSecond);
            this.Controls.Add(this.lblFirstLinkText);
            this.Controls.Add(this.linkFirst);
            this.Controls.Add(this.lblWelcome);
            this.Name = "WelCome";
            this.Size = new System.Drawing.Size(600, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.LinkLabel linkFirst;
        private System.Windows.Forms.Label lblFirstLinkText;
        private System.Windows.Forms.LinkLabel linkSecond;
        private System.Windows.Forms.Label lblSecondLinkText;
    }
}
