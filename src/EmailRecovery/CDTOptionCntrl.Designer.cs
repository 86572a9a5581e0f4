namespace EmailRecovery
{
    partial class CDTOptionCntrl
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
            this.tablelayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxDestination = new System.Windows.Forms.GroupBox();
            this.labelDestination = new System.Windows.Forms.Label();
            this.textBoxDestination = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.groupBoxOutputFormat = new System.Windows.Forms.GroupBox();
            this.radioBtnMSG = new System.Windows.Forms.RadioButton();
            this.radioBtnEML = new System.Windows.Forms.RadioButton();
            this.radioBtnPDF = new System.Windows.Forms.RadioButton();
            this.radioBtnVCard = new System.Windows.Forms.RadioButton();
            this.groupBoxNamingConvention = new System.Windows.Forms.GroupBox();
            this.labelNamingConvention = new System.Windows.Forms.Label();
            this.comboBoxNamingConvention = new System.Windows.Forms.ComboBox();
            this.tablelayoutMain.SuspendLayout();
            this.groupBoxDestination.SuspendLayout();
            this.groupBoxOutputFormat.SuspendLayout();
            this.groupBoxNamingConvention.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablelayoutMain
            // 
            this.tablelayoutMain.ColumnCount = 1;
            this.tablelayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutMain.Controls.Add(this.groupBoxDestination, 0, 0);
            this.tablelayoutMain.Controls.Add(this.groupBoxOutputFormat, 0, 1);
            this.tablelayoutMain.Controls.Add(this.groupBoxNamingConvention, 0, 2);
            this.tablelayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutMain.Margin = new System.Windows.Forms.Padding(0);
            this.tablelayoutMain.Name = "tablelayoutMain";
            this.tablelayoutMain.RowCount = 3;
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tablelayoutMain.Size = new System.Drawing.Size(863, 362);
            this.tablelayoutMain.TabIndex = 0;
            // 
            // groupBoxDestination
            // 
            this.groupBoxDestination.Controls.Add(this.labelDestination);
            this.groupBoxDestination.Controls.Add(this.textBoxDestination);
            this.groupBoxDestination.Controls.Add(this.btnBrowse);
            this.groupBoxDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDestination.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDestination.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxDestination.Location = new System.Drawing.Point(3, 3);
            this.groupBoxDestination.Name = "groupBoxDestination";
            this.groupBoxDestination.Size = new System.Drawing.Size(857, 114);
            this.groupBoxDestination.TabIndex = 0;
            this.groupBoxDestination.TabStop = false;
            this.groupBoxDestination.Text = "Destination";
            // 
            // labelDestination
            // 
            this.labelDestination.AutoSize = true;
            this.labelDestination.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelDestination.Location = new System.Drawing.Point(20, 30);
            this.labelDestination.Name = "labelDestination";
            this.labelDestination.Size = new System.Drawing.Size(220, 14);
            this.labelDestination.TabIndex = 0;
            this.labelDestination.Text = "Save the converted items in this folder:";
            // 
            // textBoxDestination
            // 
            this.textBoxDestination.Location = new System.Drawing.Point(40, 56);
            this.textBoxDestination.Name = "textBoxDestination";
            this.textBoxDestination.ReadOnly = true;
            this.textBoxDestination.Size = new System.Drawing.Size(680, 22);
            this.textBoxDestination.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.Location = new System.Drawing.Point(730, 54);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 26);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // groupBoxOutputFormat
            // 
            this.groupBoxOutputFormat.Controls.Add(this.radioBtnMSG);
            this.groupBoxOutputFormat.Controls.Add(this.radioBtnEML);
            this.groupBoxOutputFormat.Controls.Add(this.radioBtnPDF);
            this.groupBoxOutputFormat.Controls.Add(this.radioBtnVCard);
            this.groupBoxOutputFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutputFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxOutputFormat.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxOutputFormat.Location = new System.Drawing.Point(3, 123);
            this.groupBoxOutputFormat.Name = "groupBoxOutputFormat";
            this.groupBoxOutputFormat.Size = new System.Drawing.Size(857, 114);
            this.groupBoxOutputFormat.TabIndex = 1;
            this.groupBoxOutputFormat.TabStop = false;
            this.groupBoxOutputFormat.Text = "Output Format";
            // 
            // radioBtnMSG
            // 
            this.radioBtnMSG.AutoSize = true;
            this.radioBtnMSG.Checked = true;
            this.radioBtnMSG.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnMSG.Location = new System.Drawing.Point(40, 45);
            this.radioBtnMSG.Name = "radioBtnMSG";
            this.radioBtnMSG.Size = new System.Drawing.Size(50, 18);
            this.radioBtnMSG.TabIndex = 0;
            this.radioBtnMSG.TabStop = true;
            this.radioBtnMSG.Tag = "MSG";
            this.radioBtnMSG.Text = "MSG";
            this.radioBtnMSG.UseVisualStyleBackColor = true;
            this.radioBtnMSG.CheckedChanged += new System.EventHandler(this.radioBtnFormat_CheckedChanged);
            // 
            // radioBtnEML
            // 
            this.radioBtnEML.AutoSize = true;
            this.radioBtnEML.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnEML.Location = new System.Drawing.Point(200, 45);
            this.radioBtnEML.Name = "radioBtnEML";
            this.radioBtnEML.Size = new System.Drawing.Size(48, 18);
            this.radioBtnEML.TabIndex = 1;
            this.radioBtnEML.Tag = "EML";
            this.radioBtnEML.Text = "EML";
            this.radioBtnEML.UseVisualStyleBackColor = true;
            this.radioBtnEML.CheckedChanged += new System.EventHandler(this.radioBtnFormat_CheckedChanged);
            // 
            // radioBtnPDF
            // 
            this.radioBtnPDF.AutoSize = true;
            this.radioBtnPDF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnPDF.Location = new System.Drawing.Point(360, 45);
            this.radioBtnPDF.Name = "radioBtnPDF";
            this.radioBtnPDF.Size = new System.Drawing.Size(46, 18);
            this.radioBtnPDF.TabIndex = 2;
            this.radioBtnPDF.Tag = "PDF";
            this.radioBtnPDF.Text = "PDF";
            this.radioBtnPDF.UseVisualStyleBackColor = true;
            this.radioBtnPDF.CheckedChanged += new System.EventHandler(this.radioBtnFormat_CheckedChanged);
            // 
            // radioBtnVCard
            // 
            this.radioBtnVCard.AutoSize = true;
            this.radioBtnVCard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioBtnVCard.Location = new System.Drawing.Point(520, 45);
            this.radioBtnVCard.Name = "radioBtnVCard";
            this.radioBtnVCard.Size = new System.Drawing.Size(56, 18);
            this.radioBtnVCard.TabIndex = 3;
            this.radioBtnVCard.Tag = "VCARD";
            this.radioBtnVCard.Text = "vCard";
            this.radioBtnVCard.UseVisualStyleBackColor = true;
            this.radioBtnVCard.CheckedChanged += new System.EventHandler(this.radioBtnFormat_CheckedChanged);
            // 
            // groupBoxNamingConvention
            // 
            this.groupBoxNamingConvention.Controls.Add(this.labelNamingConvention);
            this.groupBoxNamingConvention.Controls.Add(this.comboBoxNamingConvention);
            this.groupBoxNamingConvention.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNamingConvention.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNamingConvention.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxNamingConvention.Location = new System.Drawing.Point(3, 243);
            this.groupBoxNamingConvention.Name = "groupBoxNamingConvention";
            this.groupBoxNamingConvention.Size = new System.Drawing.Size(857, 116);
            this.groupBoxNamingConvention.TabIndex = 2;
            this.groupBoxNamingConvention.TabStop = false;
            this.groupBoxNamingConvention.Text = "Naming Convention";
            // 
            // labelNamingConvention
            // 
            this.labelNamingConvention.AutoSize = true;
            this.labelNamingConvention.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelNamingConvention.Location = new System.Drawing.Point(20, 30);
            this.labelNamingConvention.Name = "labelNamingConvention";
            this.labelNamingConvention.Size = new System.Drawing.Size(180, 14);
            this.labelNamingConvention.TabIndex = 0;
            this.labelNamingConvention.Text = "Name each converted item by:";
            // 
            // comboBoxNamingConvention
            // 
            this.comboBoxNamingConvention.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNamingConvention.FormattingEnabled = true;
            this.comboBoxNamingConvention.Items.AddRange(new object[] {
            "Subject",
            "Subject+Date (DD-MM-YYYY)",
            "From+Subject+Date (DD-MM-YYYY)",
            "From+Subject+Date (YYYY-MM-DD)",
            "Date (DD-MM-YYYY)+From+Subject",
            "Date (YYYY-MM-DD)+From+Subject",
            "Date (MM-DD-YYYY)+Subject+From"});
            this.comboBoxNamingConvention.Location = new System.Drawing.Point(40, 56);
            this.comboBoxNamingConvention.Name = "comboBoxNamingConvention";
            this.comboBoxNamingConvention.Size = new System.Drawing.Size(300, 22);
            this.comboBoxNamingConvention.TabIndex = 1;
            this.comboBoxNamingConvention.SelectedIndexChanged += new System.EventHandler(this.comboBoxNamingConvention_SelectedIndexChanged);
            // 
            // CDTOptionCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablelayoutMain);
            this.Name = "CDTOptionCntrl";
            this.Size = new System.Drawing.Size(863, 362);
            this.tablelayoutMain.ResumeLayout(false);
            this.groupBoxDestination.ResumeLayout(false);
            this.groupBoxDestination.PerformLayout();
            this.groupBoxOutputFormat.ResumeLayout(false);
            this.groupBoxOutputFormat.PerformLayout();
            this.groupBoxNamingConvention.ResumeLayout(false);
            this.groupBoxNamingConvention.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tablelayoutMain;
        private System.Windows.Forms.GroupBox groupBoxDestination;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.TextBox textBoxDestination;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox groupBoxOutputFormat;
        private System.Windows.Forms.RadioButton radioBtnMSG;
        private System.Windows.Forms.RadioButton radioBtnEML;
        private System.Windows.Forms.RadioButton radioBtnPDF;
        private System.Windows.Forms.RadioButton radioBtnVCard;
        private System.Windows.Forms.GroupBox groupBoxNamingConvention;
        private System.Windows.Forms.Label labelNamingConvention;
        private System.Windows.Forms.ComboBox comboBoxNamingConvention;
    }
}
