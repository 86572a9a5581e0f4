/*
 * Builds a checkbox tree of fixed placeholder nodes: an "Outlook (.PST) File" root, "Top Of
 * Personal Folders" under it, and five folder children beneath that. Each node picks its icon by
 * key from an image list loaded from the control's resources.
 */
namespace EmailRecovery
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Data.OleDb;

    /// <summary>
    /// This control shows the folder structure of an Outlook (.PST) file.
    /// </summary>
    public class CDTFolderTreeViewCntrl : UserControl
    {
        private IContainer components = null;
        internal TreeView folderTree;
        private ImageList mainImages;

        /// <summary>
        /// Constructor to initialize the controls.
        /// </summary>
        public CDTFolderTreeViewCntrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// It is used to clear up the reources.
        /// </summary>
        /// <param name="disposing">This variable is used to clear up the resources.</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null))
                )
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nodes with no image key fall back to ImageIndex 15, which maps to "PersonalFolders.ico".
        /// Selected nodes without a key use index 0, "Contacts.ico".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Deleted Item");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Draft");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Junk E-mail");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Outbox");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Sent Item");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Top Of Personal Folders", new System.Windows.Forms.TreeNode[] {
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Outlook (.PST) File", new System.Windows.Forms.TreeNode[] {
            treeNode15});

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDTFolderTreeViewCntrl));
            this.folderTree = new TreeView();
            this.mainImages = new ImageList(this.components);

            this.SuspendLayout();

            // 
            // folderTree
            // 
            this.folderTree.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.folderTree.CheckBoxes = true;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderTree.ImageIndex = 15;
            this.folderTree.ImageList = this.mainImages;
            this.folderTree.ItemHeight = 19;
            this.folderTree.Location = new System.Drawing.Point(0, 0);
            this.folderTree.Margin = new System.Windows.Forms.Padding(0);
            this.folderTree.Name = "folderTree";
            treeNode10.Checked = true;
            treeNode10.ImageKey = "DeletedItems.ico";
            treeNode10.Name = "Deleted Item";
            treeNode10.SelectedImageKey = "DeletedItems.ico";
            treeNode10.Text = "Deleted Item";
            treeNode11.ImageKey = "drafts.gif";
            treeNode11.Name = "Draft";
            treeNode11.SelectedImageKey = "drafts.gif";
            treeNode11.Text = "Draft";
            treeNode12.ImageKey = "JunkEmail.ico";
            treeNode12.Name = "Junk E-mail";
            treeNode12.SelectedImageKey = "JunkEmail.ico";
            treeNode12.Text = "Junk E-mail";
            treeNode13.ImageKey = "Outbox.ico";
            treeNode13.Name = "Outbox";
            treeNode13.SelectedImageKey = "Outbox.ico";
            treeNode13.Text = "Outbox";
            treeNode14.ImageKey = "SentItems.ico";
            treeNode14.Name = "Sent Item";
            treeNode14.SelectedImageKey = "SentItems.ico";
            treeNode14.Text = "Sent Item";
            treeNode15.Checked = true;
            treeNode15.ImageKey = "Folders.ico";
            treeNode15.Name = "Top Of Personal Folders";
            treeNode15.SelectedImageKey = "Folders.ico";
            treeNode15.Tag = "Top Of Personal Folders";
            treeNode15.Text = "Top Of Personal Folders";
            treeNode16.Checked = true;
            treeNode16.ImageKey = "Outlook.ico";
            treeNode16.Name = "Outlook (.PST) File";
            treeNode16.SelectedImageKey = "Outlook.ico";
            treeNode16.Tag = "Outlook PST Name";
            treeNode16.Text = "Outlook (.PST) File";
            this.folderTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode16});
            this.folderTree.SelectedImageIndex = 0;
            this.folderTree.ShowNodeToolTips = true;
            this.folderTree.Size = new System.Drawing.Size(1050, 399);
            this.folderTree.TabIndex = 8;
            // 
            // mainImages
            // 
            this.mainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImages.ImageStream")));
            this.mainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImages.Images.SetKeyName(0, "Contacts.ico");
            this.mainImages.Images.SetKeyName(1, "DeletedItems.ico");
            this.mainImages.Images.SetKeyName(2, "Email.ico");
            this.mainImages.Images.SetKeyName(3, "Notes.ico");
            this.mainImages.Images.SetKeyName(4, "search.jpg");
            this.mainImages.Images.SetKeyName(5, "SentItems.ico");
            this.mainImages.Images.SetKeyName(6, "Tasks.ico");
            this.mainImages.Images.SetKeyName(7, "Attachment.ico");
            this.mainImages.Images.SetKeyName(8, "Calendar.ico");
            this.mainImages.Images.SetKeyName(9, "Folders.ico");
            this.mainImages.Images.SetKeyName(10, "Groups.ico");
            this.mainImages.Images.SetKeyName(11, "icon2.ico");
            this.mainImages.Images.SetKeyName(12, "JunkEmail.ico");
            this.mainImages.Images.SetKeyName(13, "Outbox.ico");
            this.mainImages.Images.SetKeyName(14, "Outlook.ico");
            this.mainImages.Images.SetKeyName(15, "PersonalFolders.ico");
            this.mainImages.Images.SetKeyName(16, "vCard.ico");
            this.mainImages.Images.SetKeyName(17, "Inbox.ico");
            this.mainImages.Images.SetKeyName(18, "Journals.ico");
            this.mainImages.Images.SetKeyName(19, "drafts.gif");

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.folderTree);
            this.Name = "CDTFolderTreeViewCntrl";
            this.Size = new System.Drawing.Size(1050, 399);
            this.ResumeLayout(false);
        }
    }
}
