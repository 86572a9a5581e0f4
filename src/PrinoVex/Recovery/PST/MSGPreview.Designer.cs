namespace PrinoVex.Recovery.PST
{
    partial class MSGPreview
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
            this.tblHeader = new System.Windows.Forms.TableLayoutPanel();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblFromValue = new System.Windows.Forms.Label();
            this.lblSent = new System.Windows.Forms.Label();
            this.lblSentValue = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblToValue = new System.Windows.Forms.Label();
            this.lblCC = new System.Windows.Forms.Label();
            this.lblCCValue = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblSubjectValue = new System.Windows.Forms.Label();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.lblAttachmentsValue = new System.Windows.Forms.Label();
            this.rtbBody = new System.Windows.Forms.RichTextBox();
            this.tblHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblHeader
            // 
            this.tblHeader.BackColor = System.Drawing.SystemColors.Control;
            this.tblHeader.ColumnCount = 2;
            this.tblHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tblHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblHeader.Controls.Add(this.lblFrom, 0, 0);
            this.tblHeader.Controls.Add(this.lblFromValue, 1, 0);
            this.tblHeader.Controls.Add(this.lblSent, 0, 1);
            this.tblHeader.Controls.Add(this.lblSentValue, 1, 1);
            this.tblHeader.Controls.Add(this.lblTo, 0, 2);
            this.tblHeader.Controls.Add(this.lblToValue, 1, 2);
            this.tblHeader.Controls.Add(this.lblCC, 0, 3);
            this.tblHeader.Controls.Add(this.lblCCValue, 1, 3);
            this.tblHeader.Controls.Add(this.lblSubject, 0, 4);
            this.tblHeader.Controls.Add(this.lblSubjectValue, 1, 4);
            this.tblHeader.Controls.Add(this.lblAttachments, 0, 5);
            this.tblHeader.Controls.Add(this.lblAttachmentsValue, 1, 5);
            this.tblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblHeader.Location = new System.Drawing.Point(0, 0);
            this.tblHeader.Name = "tblHeader";
            this.tblHeader.RowCount = 6;
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblHeader.Size = new System.Drawing.Size(836, 124);
            this.tblHeader.TabIndex = 0;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrom.Location = new System.Drawing.Point(3, 3);
            this.lblFrom.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(80, 14);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "From:";
            // 
            // lblFromValue
            // 
            this.lblFromValue.AutoEllipsis = true;
            this.lblFromValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFromValue.Location = new System.Drawing.Point(108, 3);
            this.lblFromValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblFromValue.Name = "lblFromValue";
            this.lblFromValue.Size = new System.Drawing.Size(725, 17);
            this.lblFromValue.TabIndex = 1;
            // 
            // lblSent
            // 
            this.lblSent.AutoSize = true;
            this.lblSent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSent.Location = new System.Drawing.Point(3, 23);
            this.lblSent.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSent.Name = "lblSent";
            this.lblSent.Size = new System.Drawing.Size(80, 14);
            this.lblSent.TabIndex = 2;
            this.lblSent.Text = "Sent:";
            // 
            // lblSentValue
            // 
            this.lblSentValue.AutoEllipsis = true;
            this.lblSentValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSentValue.Location = new System.Drawing.Point(108, 23);
            this.lblSentValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSentValue.Name = "lblSentValue";
            this.lblSentValue.Size = new System.Drawing.Size(725, 17);
            this.lblSentValue.TabIndex = 3;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.Location = new System.Drawing.Point(3, 43);
            this.lblTo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(80, 14);
            this.lblTo.TabIndex = 4;
            this.lblTo.Text = "To:";
            // 
            // lblToValue
            // 
            this.lblToValue.AutoEllipsis = true;
            this.lblToValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblToValue.Location = new System.Drawing.Point(108, 43);
            this.lblToValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblToValue.Name = "lblToValue";
            this.lblToValue.Size = new System.Drawing.Size(725, 17);
            this.lblToValue.TabIndex = 5;
            // 
            // lblCC
            // 
            this.lblCC.AutoSize = true;
            this.lblCC.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCC.Location = new System.Drawing.Point(3, 63);
            this.lblCC.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(80, 14);
            this.lblCC.TabIndex = 6;
            this.lblCC.Text = "CC:";
            // 
            // lblCCValue
            // 
            this.lblCCValue.AutoEllipsis = true;
            this.lblCCValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCCValue.Location = new System.Drawing.Point(108, 63);
            this.lblCCValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblCCValue.Name = "lblCCValue";
            this.lblCCValue.Size = new System.Drawing.Size(725, 17);
            this.lblCCValue.TabIndex = 7;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubject.Location = new System.Drawing.Point(3, 83);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(80, 14);
            this.lblSubject.TabIndex = 8;
            this.lblSubject.Text = "Subject:";
            // 
            // lblSubjectValue
            // 
            this.lblSubjectValue.AutoEllipsis = true;
            this.lblSubjectValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSubjectValue.Location = new System.Drawing.Point(108, 83);
            this.lblSubjectValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSubjectValue.Name = "lblSubjectValue";
            this.lblSubjectValue.Size = new System.Drawing.Size(725, 17);
            this.lblSubjectValue.TabIndex = 9;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttachments.Location = new System.Drawing.Point(3, 103);
            this.lblAttachments.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(80, 14);
            this.lblAttachments.TabIndex = 10;
            this.lblAttachments.Text = "Attachments:";
            // 
            // lblAttachmentsValue
            // 
            this.lblAttachmentsValue.AutoEllipsis = true;
            this.lblAttachmentsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAttachmentsValue.Location = new System.Drawing.Point(108, 103);
            this.lblAttachmentsValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblAttachmentsValue.Name = "lblAttachmentsValue";
            this.lblAttachmentsValue.Size = new System.Drawing.Size(725, 17);
            this.lblAttachmentsValue.TabIndex = 11;
            // 
            // rtbBody
            // 
            this.rtbBody.BackColor = System.Drawing.SystemColors.Window;
            this.rtbBody.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbBody.Location = new System.Drawing.Point(0, 124);
            this.rtbBody.Name = "rtbBody";
            this.rtbBody.ReadOnly = true;
            this.rtbBody.Size = new System.Drawing.Size(836, 122);
            this.rtbBody.TabIndex = 1;
            this.rtbBody.Text = "";
            // 
            // MSGPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtbBody);
            this.Controls.Add(this.tblHeader);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MSGPreview";
            this.Size = new System.Drawing.Size(836, 246);
            this.tblHeader.ResumeLayout(false);
            this.tblHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblHeader;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblFromValue;
        private System.Windows.Forms.Label lblSent;
        private System.Windows.Forms.Label lblSentValue;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblToValue;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.Label lblCCValue;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblSubjectValue;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.Label lblAttachmentsValue;
        private System.Windows.Forms.RichTextBox rtbBody;
    }
}
