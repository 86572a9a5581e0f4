namespace PrinoVex.Recovery.PST
{
    partial class FileFormatSelector
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rad32BitFormat = new System.Windows.Forms.RadioButton();
            this.rad64BitFormat = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.OKButton = new System.Windows.Forms.Button();
            this.mainTableLayout.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTableLayout
            // 
            this.mainTableLayout.ColumnCount = 1;
            this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayout.Controls.Add(this.label1, 0, 0);
            this.mainTableLayout.Controls.Add(this.panel2, 0, 1);
            this.mainTableLayout.Controls.Add(this.panel1, 0, 2);
            this.mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayout.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayout.Name = "mainTableLayout";
            this.mainTableLayout.Padding = new System.Windows.Forms.Padding(6);
            this.mainTableLayout.RowCount = 3;
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.mainTableLayout.Size = new System.Drawing.Size(384, 171);
            this.mainTableLayout.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(9, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(366, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "The file format of the selected PST file could not be detected. Please select the Outlook version that created the file.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rad64BitFormat);
            this.panel2.Controls.Add(this.rad32BitFormat);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(9, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(366, 69);
            this.panel2.TabIndex = 1;
            // 
            // rad32BitFormat
            // 
            this.rad32BitFormat.AutoSize = true;
            this.rad32BitFormat.Location = new System.Drawing.Point(12, 10);
            this.rad32BitFormat.Name = "rad32BitFormat";
            this.rad32BitFormat.Size = new System.Drawing.Size(206, 17);
            this.rad32BitFormat.TabIndex = 0;
            this.rad32BitFormat.Text = "Outlook 97-2000 (ANSI) file format";
            this.rad32BitFormat.UseVisualStyleBackColor = true;
            this.rad32BitFormat.CheckedChanged += new System.EventHandler(this.rad32BitFormat_CheckedChanged);
            // 
            // rad64BitFormat
            // 
            this.rad64BitFormat.AutoSize = true;
            this.rad64BitFormat.Location = new System.Drawing.Point(12, 38);
            this.rad64BitFormat.Name = "rad64BitFormat";
            this.rad64BitFormat.Size = new System.Drawing.Size(266, 17);
            this.rad64BitFormat.TabIndex = 1;
            this.rad64BitFormat.Text = "Outlook 2003/2007/2010 (Unicode) file format";
            this.rad64BitFormat.UseVisualStyleBackColor = true;
            this.rad64BitFormat.CheckedChanged += new System.EventHandler(this.rad64BitFormat_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(9, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(366, 34);
            this.panel1.TabIndex = 2;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(284, 5);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FileFormatSelector
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 171);
            this.Controls.Add(this.mainTableLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileFormatSelector";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select PST File Format";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileFormatSelector_FormClosing);
            this.mainTableLayout.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
