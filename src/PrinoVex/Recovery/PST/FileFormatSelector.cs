/*
 * Shows a dialog that makes the user pick one of two file format options before it can close. Each
 * radio button handler stores a format code in the shared field behind FileFormat and sets the
 * flag that permits closing. The OK button and the FormClosing handler both read that flag, so the
 * form stays open until a choice is made. Callers read the choice through FileFormat.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PrinoVex.Gadgets;
using PrinoVex.UIFramework;

namespace PrinoVex.Recovery.PST
{
    public partial class FileFormatSelector : Form
    {
        #region Decalaration
        private IContainer components;
        private TableLayoutPanel mainTableLayout;
        private Panel panel1;
        private Button OKButton;
        private Panel panel2;
        private RadioButton rad64BitFormat;
        private RadioButton rad32BitFormat;
        private Label label1;
        #endregion
        
        #region Variables
        /// <summary>
        /// Stays false until a radio button handler runs, and FormClosing cancels every close while
        /// it is false.
        /// </summary>
        private bool m_AllowClose;
        private String Company_Name;

        /// <summary>
        /// Stays 0 until a selection is made; then it is 1 for the 32-bit option or 2 for the
        /// 64-bit option. Setting FileFormat from outside does not unlock closing.
        /// </summary>
        private int m_iFileFormat;
        #endregion

        #region Properties
        /// <summary>
        /// FileFormat.
        /// Summary: Selected file format.
        /// </summary>
        public int FileFormat
        {
            get { return m_iFileFormat; }
            set { m_iFileFormat = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// FileFormatSelector.
        /// Summary: Constructor.
        /// </summary>
        public FileFormatSelector()
        {
            Company_Name = "";
            Company_Name = Settings.GetSettingValue("BrandName");
            this.InitializeComponent();
        }
        #endregion

        #region Events

        #region Radio Button Event
        /// <summary>
        /// FileFormatSelector.rad32BitFormat_CheckedChanged.
        /// Summary: 32 Bit Option selected event.
        /// </summary>
        private void rad32BitFormat_CheckedChanged( object sender, EventArgs e )
        {
            // Runs on any Checked change, including being unchecked, because the handler does not
            // read Checked.
            m_iFileFormat = 1;
            m_AllowClose = true;
        }

        /// <summary>
        /// FileFormatSelector.rad64BitFormat_CheckedChanged.
        /// Summary: 64 Bit Option selected event.
        /// </summary>
        private void rad64BitFormat_CheckedChanged( object sender, EventArgs e )
        {
            m_iFileFormat = 2;
            m_AllowClose = true;
        }
        #endregion

        #region Button Event
        /// <summary>
        /// FileFormatSelector.OKButton_Click.
        /// Summary: Button Close event.
        /// </summary>
        private void OKButton_Click( object sender, EventArgs e )
        {
            // With no selection the alert is shown, but Close() still runs and FormClosing then
            // cancels it, so the dialog stays open.
            if( m_AllowClose == false )
            {
                Util.ShowAlert( Company_Name, Settings.GetSettingValue( "AppName" ), "Please select file format first.", Choice.OK, IconType.INFORMATION );
            }
            Close();
        }
        #endregion

        #region Form Event
        /// <summary>
        /// FileFormatSelector.FileFormatSelector_FormClosing.
        /// Summary: Form Close event.
        /// </summary>
        private void FileFormatSelector_FormClosing( object sender, FormClosingEventArgs e )
        {
            if( m_AllowClose == false )
            {
                // This also blocks user close attempts such as the title-bar button until a format
                // is chosen.
                e.Cancel = true;
            }
        }
        #endregion

        #endregion

        #region Functions
        /// <summary>
        /// FileFormatSelector.Dispose.
        /// Summary: CleanUp.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed designer components are released, and only when called from Dispose
            // rather than a finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
