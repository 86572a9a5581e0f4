/*
 * Event data with two forms: the bool constructor carries only a clear-values flag, while the
 * row-and-folder constructor carries a row id and a Folder with the flag off. All three properties
 * are plain read/write wrappers over the fields.
 */
using System;
using PrinoVex.Recovery.Email;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// To know whether to clear the values or show only the counts.
    /// </summary>
    public class ShowPreviewEventArgs:EventArgs
    {
        #region Members
        /// <summary>
        /// Stays 0 when the bool constructor is used.
        /// </summary>
        int m_iRowid;

        /// <summary>
        /// Null unless the row-and-folder constructor or the setter supplies a folder.
        /// </summary>
        Folder m_SelectedFolder = null;

        bool m_bClearValues = false;

        #endregion

        #region Properties

        public int RowID
        {
            get { return m_iRowid; }
            set { m_iRowid = value; }
        }

        public Folder SelectedFolder
        {
            get { return m_SelectedFolder; }
            set { m_SelectedFolder = value; }
        }

        public bool ClearValues
        {
            get { return m_bClearValues; }
            set { m_bClearValues = value; }
        }

        #endregion 

        #region Constructor

        public ShowPreviewEventArgs(bool p_bClearVal)
        {
            m_bClearValues = p_bClearVal;
        }

        public ShowPreviewEventArgs(int p_iRowId, Folder p_selFolder)
        {
            // Sets the flag to false.
            m_bClearValues = false;
            m_iRowid = p_iRowId;
            m_SelectedFolder = p_selFolder;
        }

        #endregion
    }
}
