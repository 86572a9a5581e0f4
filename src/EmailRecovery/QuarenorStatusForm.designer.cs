using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EmailRecovery
{
	/// <summary>
	/// Form that shows the conversion status.
	/// </summary>
	public partial class QuarenorStatusForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuarenorStatusForm));
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.labelTotalItemCnt = new System.Windows.Forms.Label();
            this.labelFolderCnt = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.lbelCurrentStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelProgressBar = new System.Windows.Forms.Label();
            this.groupBoxStus = new System.Windows.Forms.GroupBox();
            this.panelmain = new System.Windows.Forms.Panel();
            this.tablelayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxStus.SuspendLayout();
            this.panelmain.SuspendLayout();
            this.tablelayoutMain.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStatus
            // 
            this.groupBoxStatus.Controls.Add(this.labelTotalItemCnt);
            this.groupBoxStatus.Controls.Add(this.labelFolderCnt);
            this.groupBoxStatus.Controls.Add(this.labelSubject);
            this.groupBoxStatus.Controls.Add(this.lbelCurrentStatus);
            this.groupBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStatus.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxStatus.Location = new System.Drawing.Point(3, 3);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Size = new System.Drawing.Size(740, 206);
            this.groupBoxStatus.TabIndex = 0;
            this.groupBoxStatus.TabStop = false;
            this.groupBoxStatus.Text = "Converstion Status";
            // 
            // labelTotalItemCnt
            // 
            this.labelTotalItemCnt.AutoSize = true;
            this.labelTotalItemCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelTotalItemCnt.Location = new System.Drawing.Point(30, 165);
            this.labelTotalItemCnt.Name = "labelTotalItemCnt";
            this.labelTotalItemCnt.Size = new System.Drawing.Size(103, 14);
            this.labelTotalItemCnt.TabIndex = 3;
            this.labelTotalItemCnt.Text = "Total item count:";
            // 
            // labelFolderCnt
            // 
            this.labelFolderCnt.AutoSize = true;
            this.labelFolderCnt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelFolderCnt.Location = new System.Drawing.Point(30, 124);
            this.labelFolderCnt.Name = "labelFolderCnt";
            this.labelFolderCnt.Size = new System.Drawing.Size(108, 14);
            this.labelFolderCnt.TabIndex = 2;
            this.labelFolderCnt.Text = "Folder item count:";
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSubject.Location = new System.Drawing.Point(15, 81);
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
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 53);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(735, 23);
            this.progressBar1.TabIndex = 4;
            // 
            // labelProgressBar
            // 
            this.labelProgressBar.AutoSize = true;
            this.labelProgressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelProgressBar.Location = new System.Drawing.Point(7, 27);
            this.labelProgressBar.Name = "labelProgressBar";
            this.labelProgressBar.Size = new System.Drawing.Size(78, 14);
            this.labelProgressBar.TabIndex = 3;
            this.labelProgressBar.Text = "Progress bar:";
            // 
            // groupBoxStus
            // 
            this.groupBoxStus.Controls.Add(this.progressBar1);
            this.groupBoxStus.Controls.Add(this.labelProgressBar);
            this.groupBoxStus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStus.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupBoxStus.Location = new System.Drawing.Point(0, 212);
            this.groupBoxStus.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxStus.Name = "groupBoxStus";
            this.groupBoxStus.Size = new System.Drawing.Size(746, 92);
            this.groupBoxStus.TabIndex = 1;
            this.groupBoxStus.TabStop = false;
            this.groupBoxStus.Text = "Overwall Status";
            // 
            // panelmain
            // 
            this.panelmain.Controls.Add(this.tablelayoutMain);
            this.panelmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelmain.Location = new System.Drawing.Point(0, 0);
            this.panelmain.Margin = new System.Windows.Forms.Padding(0);
            this.panelmain.Name = "panelmain";
            this.panelmain.Size = new System.Drawing.Size(746, 343);
            this.panelmain.TabIndex = 1;
            // 
            // tablelayoutMain
            // 
            this.tablelayoutMain.ColumnCount = 1;
            this.tablelayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablelayoutMain.Controls.Add(this.groupBoxStatus, 0, 0);
            this.tablelayoutMain.Controls.Add(this.groupBoxStus, 0, 1);
            this.tablelayoutMain.Controls.Add(this.panelBottom, 0, 2);
            this.tablelayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablelayoutMain.Location = new System.Drawing.Point(0, 0);
            this.tablelayoutMain.Name = "tablelayoutMain";
            this.tablelayoutMain.RowCount = 3;
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.08809F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.87058F));
            this.tablelayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.04133F));
            this.tablelayoutMain.Size = new System.Drawing.Size(746, 343);
            this.tablelayoutMain.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.BackgroundImage = global::EmailRecovery.Properties.Resources.sectionheader1;
            this.panelBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 304);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(746, 39);
            this.panelBottom.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(327, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // QuarenorStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 343);
            this.Controls.Add(this.panelmain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "QuarenorStatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuarenorStatusForm";
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxStus.ResumeLayout(false);
            this.groupBoxStus.PerformLayout();
            this.panelmain.ResumeLayout(false);
            this.tablelayoutMain.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.Label labelTotalItemCnt;
        private System.Windows.Forms.Label labelFolderCnt;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label lbelCurrentStatus;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelProgressBar;
        private System.Windows.Forms.GroupBox groupBoxStus;
        private System.Windows.Forms.Panel panelmain;
        private System.Windows.Forms.TableLayoutPanel tablelayoutMain;
	}
}
