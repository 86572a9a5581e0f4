using System;
using System.Data;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Reader for the ANSI (Outlook 97-2002) format. It does not read that format yet: Open
    /// refuses the file with a recovery error.
    /// </summary>
    [Serializable]
    public class PSTReader32Bit : PSTReaderManager
    {
        public override event OnItemFound ItemFound;
        public override event OnExportProgress ExportProgress;

        public override bool Open(string strFileName, bool bThoroughScan, bool bRecoverDeletedItems)
        {
            m_RecoveryError = "The Outlook 97-2002 (ANSI) file format cannot be read yet.";
            return false;
        }

        public override bool Close()
        {
            m_FolderObj = null;
            return true;
        }

        public override bool GetIPMRoot(out Folder p_IPMRootObj)
        {
            p_IPMRootObj = null;
            return false;
        }

        /// <summary>
        /// Recovers one item of the scanned file; no item is found while the format is unread.
        /// </summary>
        internal bool recoverItem(BTreeDescLeafNode p_descNodeObj, ref DataRow p_dataRowObj, out DataTable p_attachments, out DataTable p_recipients, ref int p_iItemType)
        {
            p_attachments = null;
            p_recipients = null;
            return false;
        }
    }
}
