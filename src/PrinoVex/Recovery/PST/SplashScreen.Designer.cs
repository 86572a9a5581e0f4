namespace PrinoVex.Recovery.PST
{
    partial class SplashScreen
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
            this.SplashPic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.SplashPic)).BeginInit();
            this.SuspendLayout();
            // 
            // SplashPic
            // 
            this.SplashPic.BackColor = System.Drawing.SystemColors.Control;
            this.SplashPic.BackgroundImage = global::EmailRecovery.Properties.Resources.Splash;
            this.SplashPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.SplashPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplashPic.Location = new System.Drawing.Point(0, 0);
            this.SplashPic.Name = "SplashPic";
            this.SplashPic.Size = new System.Drawing.Size(347, 180);
            this.SplashPic.TabIndex = 1;
            this.SplashPic.TabStop = false;
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(347, 180);
            this.Controls.Add(this.SplashPic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            ((System.ComponentModel.ISupportInitialize)(this.SplashPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox SplashPic;



    }
}
