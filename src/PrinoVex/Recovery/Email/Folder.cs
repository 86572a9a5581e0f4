/*
 * Holds one recovered folder. Its metadata comes from a DataRow of a folder table; it later links
 * to its parent and child Folder objects and to the descriptor nodes of the items it holds. The
 * expected order is: build each Folder through a reader-specific constructor, call
 * GetSubFoldersList on the folder table, call GetObjectLinks with the full set of Folder objects,
 * and call GetEmailList before asking for items. Item getters pass a descriptor node to the
 * folder's reader and wrap the recovered row and tables in a typed item chosen by the returned
 * type code. Every item call replaces the static PSTReaderManager.m_dTblMailObj table, and each
 * folder keeps its own cursors for sequential item and subfolder walks.
 */
using System;
using System.Data;
using System.Collections;

namespace PrinoVex.Recovery.Email
{
    [Serializable]
    public class Folder
    {
        #region Private Members
        /// <summary>
        /// Item count as recorded in the folder row. It is not derived from the items actually
        /// collected, which TotalRecoverableEmails reports.
        /// </summary>
        private int m_TotalItems;
        private int m_UnreadItems;
        /// <summary>
        /// Cursor for GetNextItem: the index of the next entry in m_allMails to recover.
        /// GetFirstItem sets it to 1 after a successful first item, and GetNextItem advances it by
        /// one per call.
        /// </summary>
        private int m_LastEmailIndex;
        /// <summary>
        /// Cursor for GetNextSubFolder, holding the index of the last subfolder it returned. It
        /// starts at 0, so the first GetNextSubFolder call yields element 1, after
        /// GetFirstSubFolder has yielded element 0.
        /// </summary>
        private int m_LastFolderIndex;

        /// <summary>
        /// Set true only by GetObjectLinks, and only when GetSubFoldersList listed at least one
        /// child ID.
        /// </summary>
        private bool m_HasSubFolder;
        /// <summary>
        /// True only when the row's "Is Deleted" text parses to the integer 1.
        /// </summary>
        private bool m_isDeleted;

        /// <summary>
        /// Both IDs are parsed from text columns with long.Parse, and the lookups below format them
        /// back with ToString to compare against table text.
        /// </summary>
        private long m_FolderID;
        private long m_ParentID;

        private string m_Name;
        private string m_AbsolutePath;
        private string m_Comment;
        /// <summary>
        /// Content class text from the row's "Folder Content Description" item; it stays "IPF.Note"
        /// when the row has none.
        /// </summary>
        private string m_defaultFolderType;

        /// <summary>
        /// Descriptor nodes (BTreeDescLeafNode) of the items in this folder, filled by
        /// GetEmailList. It is null until then, so every item getter returns false before that
        /// call.
        /// </summary>
        private ArrayList m_allMails;
        /// <summary>
        /// Child folder IDs, stored as boxed longs, found by GetSubFoldersList. GetObjectLinks
        /// resolves them into m_allSubFolderObj in the same order.
        /// </summary>
        private ArrayList m_allSubFolders;

        /// <summary>
        /// Child Folder objects, parallel to m_allSubFolders. A slot stays null when no Folder with
        /// that ID was passed to GetObjectLinks.
        /// </summary>
        private Folder[] m_allSubFolderObj;
        /// <summary>
        /// Set by GetObjectLinks when a Folder whose ID equals m_ParentID is found; null otherwise.
        /// </summary>
        private Folder m_ParentFolderObj;

        /// <summary>
        /// At most one reader is set, by the matching internal constructor, and item getters try
        /// the 64-bit one first. Folders made with the default constructor or by GetSubFolders have
        /// neither reader, so their item getters return false.
        /// </summary>
        private PSTReader32Bit m_PSTReader32BitObj;
        private PSTReader64Bit m_PSTReader64BitObj;
        #endregion

        #region Properties.
        public int TotalRecoverableEmails
        {
            get
            {
                // Counts collected descriptors, so it is 0 before GetEmailList runs and can differ
                // from TotalItems.
                return m_allMails == null ? 0 : m_allMails.Count;
            }
        }
        public int TotalRecoverableSubfolders
        {
            get
            {
                // Counts array slots, including any left null because the matching Folder was not
                // found.
                return m_allSubFolderObj == null ? 0 : m_allSubFolderObj.Length;
            }
        }
        /// <summary>
        /// These two counts come straight from the folder row and are not checked against the items
        /// actually collected.
        /// </summary>
        public int TotalItems { get { return m_TotalItems; } }
        public int UnreadItems { get { return m_UnreadItems; } }
        public bool HasSubFolder { get { return m_HasSubFolder; } }
        public bool IsDeleted { get { return m_isDeleted; } }
        public string Name { get { return m_Name; } set { m_Name = value; } }
        public string AbsolutePath { get { return m_AbsolutePath; } }
        public string Comment { get { return m_Comment; } set { m_Comment = value; } }
        public string DefaultFolderType { get { return m_defaultFolderType; } }
        public long FolderID { get { return m_FolderID; } set { m_FolderID = value; } }
        public long ParentID { get { return m_ParentID; } set { m_ParentID = value; } }
        #endregion

        #region Default Constructor
        /// <summary>
        /// Yields a folder with default metadata and no reader, parent, children or item list; the
        /// collection, link and reader fields keep their default null. GetSubFolders uses it to
        /// create child folders before filling their fields directly.
        /// </summary>
        public Folder()
        {
            m_TotalItems = 0;
            m_UnreadItems = 0;
            m_LastEmailIndex = 0;
            m_LastFolderIndex = 0;

            m_HasSubFolder = false;
            m_isDeleted = false;

            m_FolderID = 0;
            m_ParentID = 0;

            m_Name = "";
            m_AbsolutePath = "";
            m_Comment = "";
            m_defaultFolderType = "IPF.Note";
        }
        #endregion

        #region initialize()
        /// <summary>
        /// Puts every field, including collections, links and readers, back to its empty state.
        /// Both internal constructors call it before reading a row.
        /// </summary>
        private void initialize()
        {
            m_TotalItems = 0;
            m_UnreadItems = 0;
            m_LastEmailIndex = 0;
            m_LastFolderIndex = 0;

            m_HasSubFolder = false;
            m_isDeleted = false;

            m_FolderID = 0;
            m_ParentID = 0;

            m_Name = "";
            m_AbsolutePath = "";
            m_Comment = "";
            m_defaultFolderType = "IPF.Note";

            m_allMails = null;
            m_allSubFolders = null;

            m_allSubFolderObj = null;
            m_ParentFolderObj = null;

            m_PSTReader32BitObj = null;
            m_PSTReader64BitObj = null;
        }
        #endregion

        #region internal Folder()

        /// <summary>
        /// Builds a folder from one folder-table row and keeps the 32-bit reader for later item
        /// recovery. Each column is handled in its own try block: a DBNull or empty value is
        /// skipped, and a column whose value is not a string or does not parse is dropped while the
        /// rest of the row is still read.
        /// </summary>
        internal Folder(DataRow data, PSTReader32Bit p_PSTReader32BitObj)
        {
            initialize();

            int itemType = 0;
            string strName = "";
            string strValue = "";
            string strColName = "";

            m_PSTReader32BitObj = p_PSTReader32BitObj;
            for (int j = 0; j < data.Table.Columns.Count; j++)
            {
                try
                {
                    strColName = data.Table.Columns[j].ColumnName;

                    // The string cast also throws for a non-string column value; the catch below
                    // then skips that column.
                    if (data[strColName] == DBNull.Value ||
                        string.IsNullOrEmpty((string)data[strColName]))
                        continue;

                    switch (strColName)
                    {
                        case "Folder ID":
                            // long.Parse throws on non-numeric or out-of-range text; the catch
                            // then leaves m_FolderID at 0.
                            m_FolderID = long.Parse((string)data["Folder ID"]);
                            break;

                        case "Parent ID":
                            m_ParentID = long.Parse((string)data["Parent ID"]);
                            break;

                        case "Absolute Path":
                            m_AbsolutePath = (string)data["Absolute Path"];
                            break;

                        case "Is Deleted":
                            // "1" gives true, while "0" or "2" give false. Non-numeric text
                            // throws, and the field stays false.
                            m_isDeleted = (int.Parse((string)data["Is Deleted"]) == 1) ? true : false;
                            break;

                        default:
                            // Any other column name is read as a hexadecimal item type; for
                            // example, a column named "1f" becomes 31. A name that is not hex
                            // throws, and the column is skipped.
                            itemType = int.Parse(strColName, System.Globalization.NumberStyles.HexNumber);
                            // Maps the item type to a descriptive name. Only the five names below
                            // are stored; types the lookup does not know, and names not listed,
                            // are ignored.
                            if (PSTReader32Bit.getItemNameFrmItemType(itemType, ref strName))
                            {
                                switch (strName)
                                {
                                    case "Folder Name":
                                        m_Name = (string)data[strColName];
                                        break;

                                    case "Comment":
                                        m_Comment = (string)data[strColName];
                                        break;

                                    case "No Of Emails In Folder":
                                        // Counts use int.Parse, so text beyond the int range
                                        // throws and the count stays 0.
                                        m_TotalItems = int.Parse((string)data[strColName]);
                                        break;

                                    case "No Of Unread Emails In Folder":
                                        m_UnreadItems = int.Parse((string)data[strColName]);
                                        break;

                                    case "Folder Content Description":
                                        // Overrides the "IPF.Note" default only when the row
                                        // supplies a non-empty value.
                                        m_defaultFolderType = (string)data[strColName];
                                        break;
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {

                }
            }}
        #endregion

        #region internal Folder()

        /// <summary>
        /// Same row parsing as the 32-bit constructor, but the folder keeps the 64-bit reader,
        /// which the item getters prefer. The item-type name lookup below still goes through
        /// PSTReader32Bit's static method.
        /// </summary>
        internal Folder(DataRow data, PSTReader64Bit p_PSTReader64BitObj)
        {
            initialize();

            int itemType = 0;
            string strName = "";
            string strValue = "";
            string strColName = "";

            m_PSTReader64BitObj = p_PSTReader64BitObj;
            for (int j = 0; j < data.Table.Columns.Count; j++)
            {
                try
                {
                    strColName = data.Table.Columns[j].ColumnName;

                    if (data[strColName] == DBNull.Value ||
                        string.IsNullOrEmpty((string)data[strColName]))
                        continue;

                    switch (strColName)
                    {
                        case "Folder ID":
                            m_FolderID = long.Parse((string)data["Folder ID"]);
                            break;

                        case "Parent ID":
                            m_ParentID = long.Parse((string)data["Parent ID"]);
                            break;

                        case "Absolute Path":
                            m_AbsolutePath = (string)data["Absolute Path"];
                            break;

                        case "Is Deleted":
                            m_isDeleted = (int.Parse((string)data["Is Deleted"]) == 1) ? true : false;
                            break;

                        default:
                            itemType = int.Parse(strColName, System.Globalization.NumberStyles.HexNumber);
                            if (PSTReader32Bit.getItemNameFrmItemType(itemType, ref strName))
                            {
                                switch (strName)
                                {
                                    case "Folder Name":
                                        m_Name = (string)data[strColName];
                                        break;

                                    case "Comment":
                                        m_Comment = (string)data[strColName];
                                        break;

                                    case "No Of Emails In Folder":
                                        m_TotalItems = int.Parse((string)data[strColName]);
                                        break;

                                    case "No Of Unread Emails In Folder":
                                        m_UnreadItems = int.Parse((string)data[strColName]);
                                        break;

                                    case "Folder Content Description":
                                        m_defaultFolderType = (string)data[strColName];
                                        break;
                                }
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {

                }
            }}
        #endregion

        #region internal bool GetSubFoldersList(ref DataTable p_FolderTbl)
        /// <summary>
        /// Collects the IDs of rows whose Parent ID equals this folder's ID into a fresh
        /// m_allSubFolders list, which GetObjectLinks later resolves. Returns false when no rows
        /// match or on any exception. Otherwise it returns true, even if every row was skipped and
        /// the list ends up empty.
        /// </summary>
        internal bool GetSubFoldersList(ref DataTable p_FolderTbl)
        {
            bool bVal = false;
            try
            {
                m_allSubFolders = new ArrayList();

                // The quoted filter compares Parent ID as text, matching how the table stores IDs;
                // for example, an ID of 290 produces the filter [Parent ID] = '290'.
                DataRow[] rows = p_FolderTbl.Select("[Parent ID] = '" + m_FolderID.ToString() + "'");
                if (rows == null || rows.Length <= 0)
                {
                    return false;
                }
                for (int i = 0; i < rows.Length; i++)
                {
                    // When this folder is the root, a row naming the root as both its own ID and
                    // its parent is skipped, so the root never lists itself as a child.
                    if ((m_FolderID == (long)SpecialNIDs.NID_ROOT_FOLDER) && ((long.Parse((string)rows[i]["Folder ID"]) == (long)SpecialNIDs.NID_ROOT_FOLDER)))
                    {
                        continue;
                    }
                    // A Folder ID that does not parse throws and ends the loop. The method then
                    // returns false, leaving the IDs gathered so far in the list.
                    m_allSubFolders.Add(long.Parse((string)rows[i]["Folder ID"]));
                }
                return true;
            }
            catch (Exception ex)
            {
                bVal = false;
            }
            return bVal;
        }
        #endregion

        #region internal bool GetObjectLinks(ref Folder [] f_folderObjs)
        /// <summary>
        /// Resolves this folder's parent ID and child IDs into object references by linear search
        /// over f_folderObjs, which is expected to hold every Folder built from the table. It needs
        /// GetSubFoldersList first; without that list, only the parent is linked. Returns true only
        /// when child slots were built, though the parent link is set either way. A null element in
        /// the array throws, and the method returns false.
        /// </summary>
        internal bool GetObjectLinks(ref Folder[] f_folderObjs)
        {
            bool isFound = false;
            int i;
            try
            {
                for (i = 0; i < f_folderObjs.Length; i++)
                {
                    // Reading another instance's private m_FolderID is allowed within the same
                    // class. After the break, i holds the matching index used below.
                    if (f_folderObjs[i].m_FolderID == m_ParentID)
                    {
                        isFound = true;
                        break;
                    }
                }

                if (isFound)
                    m_ParentFolderObj = f_folderObjs[i];

                if (m_allSubFolders != null && m_allSubFolders.Count > 0)
                {
                    // One slot per child ID, in list order. With child IDs {12, 15} and only a
                    // Folder for 15 in the array, the result is {null, folder15}.
                    m_allSubFolderObj = new Folder[m_allSubFolders.Count];
                    if (m_allSubFolderObj != null && m_allSubFolderObj.Length >= 0)
                    {
                        isFound = false;
                        for (int j = 0; j < m_allSubFolders.Count; j++)
                        {
                            isFound = false;
                            for (i = 0; i < f_folderObjs.Length; i++)
                            {
                                // m_allSubFolders holds boxed longs, so the unboxing cast must be
                                // to long exactly.
                                if (f_folderObjs[i].m_FolderID == (long)m_allSubFolders[j])
                                {
                                    isFound = true;
                                    break;
                                }
                            }
                            if (isFound)
                                m_allSubFolderObj[j] = f_folderObjs[i];
                        }

                        // Set as soon as the child list is non-empty, even if no slot was filled.
                        m_HasSubFolder = true;
                        return true;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region internal bool GetEmailList(ref LeafNodeDictionary<long, BTreeDescLeafNode> p_uniqueDescDictList, ArrayList p_allMessageList)
        /// <summary>
        /// Fills a fresh m_allMails with descriptor nodes from p_uniqueDescDictList for each
        /// message ID in p_allMessageList that belongs to this folder. Unless
        /// PSTReaderManager.m_bRecoverDeletedItems is set, a message must first have a row in
        /// PSTReaderManager.m_dTblEmail naming this folder. Returns false on any exception, keeping
        /// whatever was added before it.
        /// </summary>
        internal bool GetEmailList(ref LeafNodeDictionary<long, BTreeDescLeafNode> p_uniqueDescDictList, ArrayList p_allMessageList)
        {
            try
            {
                m_allMails = new ArrayList();
                BTreeDescLeafNode objDesc;
                foreach (long l in p_allMessageList)
                {
                    if (!PSTReaderManager.m_bRecoverDeletedItems)
                    {
                        // Matches the message ID as text against the "67f2" column of the shared
                        // email table; if the table lacks that column, Select throws and the
                        // method returns false.
                        DataRow[] rows = PSTReaderManager.m_dTblEmail.Select("[67f2] = '" + l + "'");
                        if (rows == null || rows.Length == 0) continue;
                        bool bFiltered = true;
                        foreach (DataRow row in rows)
                        {
                            // Rows without a Folder ID are ignored. The message passes only if one
                            // row's Folder ID text equals this folder's ID text, e.g. "290" for ID
                            // 290.
                            if (!row.Table.Columns.Contains("Folder ID") || row["Folder ID"] == DBNull.Value) continue;
                            if (((string)row["Folder ID"]) == m_FolderID.ToString())
                            {
                                bFiltered = false;
                                break;
                            }
                        }
                        if (bFiltered) continue;
                    }

                    // Message IDs missing from the dictionary are skipped without error.
                    if (p_uniqueDescDictList.TryGetValue(l, out objDesc))
                    {
                        // A node whose own parent is this folder is added, and its child nodes are
                        // not examined.
                        if (objDesc.ParentID == m_FolderID)
                        {
                            m_allMails.Add(objDesc);
                            continue;
                        }

                        // Otherwise, each child node whose ParentID is this folder is added
                        // individually, so one message ID can contribute several nodes.
                        if (objDesc.ChildNodes != null)
                        {
                            foreach (BTreeDescLeafNode obj in objDesc.ChildNodes)
                            {
                                if (obj.ParentID == m_FolderID)
                                {
                                    m_allMails.Add(obj);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion

        #region internal bool GetSubFolders(ref DataTable p_FolderTbl ,out Folder [] p_FolderArrObj)
        /// <summary>
        /// Builds new, unlinked Folder objects for the rows whose Parent ID equals this folder's
        /// ID, fills them from the row as the constructors do, and returns them through
        /// p_FolderArrObj. These children come from the default constructor, so they have no
        /// reader, item list or links. An exception from Select itself is not caught here.
        /// </summary>
        internal bool GetSubFolders(ref DataTable p_FolderTbl, out Folder[] p_FolderArrObj)
        {
            DataRow row;
            int intValue = 0;
            string strName = "";
            string strValue = "";
            long l = 0;
            bool bFoundSubFolder = false;

            p_FolderArrObj = new Folder[0];
            // Unlike GetSubFoldersList, this filter compares Parent ID without quotes. Column
            // names here are parsed as hex, as in the constructors.
            DataRow[] rows = p_FolderTbl.Select("[Parent ID] = " + m_FolderID.ToString());

            // The array is sized from the match count, so when no rows match, the caller gets an
            // empty array and false.
            p_FolderArrObj = new Folder[rows.Length];
            if (rows != null && rows.Length > 0)
            {
                for (int j = 0; j < rows.Length; j++)
                {
                    row = rows[j];
                    p_FolderArrObj[j] = new Folder();
                    // Unlike the constructors, DBNull and empty values are not skipped up front.
                    // They fail in the cast or parse, and the catch moves on, leaving that field
                    // at its default.
                    for (int x = 0; x < row.Table.Columns.Count; x++)
                    {
                        try
                        {
                            strName = row.Table.Columns[x].ColumnName;
                            switch (strName)
                            {
                                case "Folder ID":
                                    // Folder ID and Parent ID are parsed from strings, as in the
                                    // constructors.
                                    p_FolderArrObj[j].m_FolderID = long.Parse((string)row["Folder ID"]);
                                    break;

                                case "Parent ID":
                                    p_FolderArrObj[j].m_ParentID = long.Parse((string)row["Parent ID"]);
                                    break;

                                case "Absolute Path":
                                    p_FolderArrObj[j].m_AbsolutePath = (string)row["Absolute Path"];
                                    break;

                                case "Is Deleted":
                                    // Only the text "1" marks the folder deleted, as in the
                                    // constructors.
                                    p_FolderArrObj[j].m_isDeleted = (int.Parse((string)row["Is Deleted"]) == 1) ? true : false;
                                    break;

                                default:
                                    {
                                        // Same hexadecimal item-type mapping as the constructors
                                        // use.
                                        intValue = int.Parse(strName, System.Globalization.NumberStyles.HexNumber);
                                        if (PSTReader32Bit.getItemNameFrmItemType(intValue, ref strValue))
                                        {
                                            switch (strValue)
                                            {
                                                case "Folder Name":
                                                    p_FolderArrObj[j].m_Name = (string)row[strName];
                                                    break;

                                                case "Comment":
                                                    p_FolderArrObj[j].m_Comment = (string)row[strName];
                                                    break;

                                                case "No Of Emails In Folder":
                                                    p_FolderArrObj[j].m_TotalItems = int.Parse((string)row[strName]);
                                                    break;

                                                case "No Of Unread Emails In Folder":
                                                    p_FolderArrObj[j].m_UnreadItems = int.Parse((string)row[strName]);
                                                    break;

                                                case "Folder Content Description":
                                                    p_FolderArrObj[j].m_defaultFolderType = (string)row[strName];
                                                    break;
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing column leaves its field at the default, and parsing
                            // continues with the next column.
                            continue;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        #endregion

        #region public bool GetFirstItem(out object p_GenericObj, ref int p_iMailItemType)
        /// <summary>
        /// Recovers the first collected item through the folder's reader and wraps it by type code:
        /// 4 EmailItem, 1 ContactItem, 2 AppointmentItem, 5 NoteItem, 6 TaskItem, 13 JournalItem, 3
        /// DistListItem. Returns false when the list is empty, no reader is set, recovery fails, or
        /// the code is none of these. On success it sets the item cursor to 1, so GetNextItem
        /// continues from the second entry.
        /// </summary>
        public bool GetFirstItem(out object p_GenericObj, ref int p_iMailItemType)
        {
            p_GenericObj = null;
            p_iMailItemType = 0;
            if (m_allMails == null || m_allMails.Count <= 0)
                return false;

            DataTable itemTbl, lTbl;
            DataRow itemRow;
            
            itemTbl = null;
            lTbl = null;
            itemRow = null;

            if (m_PSTReader64BitObj != null)
            {
                // The static m_dTblMailObj is replaced with a new table on every item call, and
                // the row passed to recoverItem is created from it. A row from an earlier call
                // therefore belongs to a table that is no longer held there.
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                if (!m_PSTReader64BitObj.recoverItem((BTreeDescLeafNode)m_allMails[0], ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else if (m_PSTReader32BitObj != null)
            {
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                if (!m_PSTReader32BitObj.recoverItem((BTreeDescLeafNode)m_allMails[0], ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else
                return false;

            // EmailItem and AppointmentItem also receive lTbl; the other types take only the row
            // and the item table.
            if (p_iMailItemType == 4)
            {
                EmailItem objEmail = null;
                objEmail = new EmailItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl, lTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (EmailItem)objEmail;
            }
            else if (p_iMailItemType == 1)
            {
                ContactItem objContact = null;
                objContact = new ContactItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (ContactItem)objContact;
            }
            else if (p_iMailItemType == 2)
            {
                AppointmentItem objApt = null;
                objApt = new AppointmentItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl, lTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (AppointmentItem)objApt;
            }
            else if (p_iMailItemType == 5)
            {
                NoteItem objNoteItem = null;
                objNoteItem = new NoteItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (NoteItem)objNoteItem;
            }
            else if (p_iMailItemType == 6)
            {
                TaskItem objTaskItem = null;
                objTaskItem = new TaskItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (TaskItem)objTaskItem;
            }
            else if (p_iMailItemType == 13)
            {
                JournalItem objJournalItem = null;
                objJournalItem = new JournalItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (JournalItem)objJournalItem;
            }
            else if (p_iMailItemType == 3)
            {
                DistListItem objDistListItem = null;
                objDistListItem = new DistListItem(((BTreeDescLeafNode)m_allMails[0]).Id, itemRow, itemTbl);
                this.m_LastEmailIndex = 1;
                p_GenericObj = (DistListItem)objDistListItem;
            }
            // An unlisted type code leaves p_GenericObj null, so the method reports false even
            // though recoverItem succeeded.
            if (p_GenericObj == null)
                return false;
            else return true;
        }
        #endregion

        #region public bool GetNextItem(out object p_GenericObj, ref int p_iMailItemType)
        /// <summary>
        /// Returns the item at the cursor and advances the cursor. The bounds test Count &lt; index
        /// + 1 means index &gt;= Count: with three items, after GetFirstItem the calls read entries
        /// 1 and 2, and the next call returns false because 3 &lt; 4. Called without GetFirstItem,
        /// the cursor starts at 0, so the first call reads entry 0.
        /// </summary>
        public bool GetNextItem(out object p_GenericObj, ref int p_iMailItemType)
        {
            p_GenericObj = null;
            p_iMailItemType = 0;
            if (m_allMails == null || m_allMails.Count <= 0 || ((m_allMails.Count < (m_LastEmailIndex + 1))))
                return false;

            DataTable itemTbl, lTbl;
            DataRow itemRow;

            itemTbl = null;
            lTbl = null;
            itemRow = null;

            if (m_PSTReader64BitObj != null)
            {
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                // The cursor is incremented while the argument is evaluated, so it advances even
                // when recoverItem fails or the type code is unknown; the next call then moves
                // past that entry.
                if (!m_PSTReader64BitObj.recoverItem((BTreeDescLeafNode)(m_allMails[this.m_LastEmailIndex++]), ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else if (m_PSTReader32BitObj != null)
            {
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                if (!m_PSTReader32BitObj.recoverItem((BTreeDescLeafNode)(m_allMails[this.m_LastEmailIndex++]), ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else
                return false;

            if (p_iMailItemType == 4)
            {
                EmailItem objEmail = null;
                // The cursor has already moved, so the entry just recovered is at m_LastEmailIndex
                // - 1.
                objEmail = new EmailItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl, lTbl);
                p_GenericObj = (EmailItem)objEmail;
            }
            else if (p_iMailItemType == 1)
            {
                ContactItem objContact = null;
                objContact = new ContactItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl);
                p_GenericObj = (ContactItem)objContact;
            }
            else if (p_iMailItemType == 2)
            {
                AppointmentItem objApt = null;
                objApt = new AppointmentItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl, lTbl);
                p_GenericObj = (AppointmentItem)objApt;
            }
            else if (p_iMailItemType == 5)
            {
                NoteItem objNoteItem = null;
                objNoteItem = new NoteItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl);
                p_GenericObj = (NoteItem)objNoteItem;
            }
            else if (p_iMailItemType == 6)
            {
                TaskItem objTaskItem = null;
                objTaskItem = new TaskItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl);
                p_GenericObj = (TaskItem)objTaskItem;
            }
            else if (p_iMailItemType == 13)
            {
                JournalItem objJournalItem = null;
                objJournalItem = new JournalItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl);
                p_GenericObj = (JournalItem)objJournalItem;
            }
            else if (p_iMailItemType == 3)
            {
                DistListItem objDistListItem = null;
                objDistListItem = new DistListItem(((BTreeDescLeafNode)m_allMails[this.m_LastEmailIndex - 1]).Id, itemRow, itemTbl);
                p_GenericObj = (DistListItem)objDistListItem;
            }

            if (p_GenericObj == null)
                return false;
            else return true;
        }
        #endregion

        #region public bool GetParentFolder(out Folder p_FolderObj)
        /// <summary>
        /// Always returns true. The out value is null when GetObjectLinks linked no parent, so
        /// callers must test the value rather than the result.
        /// </summary>
        public bool GetParentFolder(out Folder p_FolderObj)
        {
            p_FolderObj = null;
            if (m_ParentFolderObj != null)
            {
                p_FolderObj = m_ParentFolderObj;
            }

            return true;
        }
        #endregion

        #region public bool GetFirstSubFolder(out Folder p_FirstSubFolder)
        /// <summary>
        /// Returns slot 0 of the linked children. A true result can still give null when
        /// GetObjectLinks found no Folder for that child ID.
        /// </summary>
        public bool GetFirstSubFolder(out Folder p_FirstSubFolder)
        {
            p_FirstSubFolder = null;
            if (m_allSubFolderObj != null && (m_allSubFolderObj.Length > 0))
            {
                p_FirstSubFolder = m_allSubFolderObj[0];
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region public bool GetNextSubFolder(out Folder p_NextSubFolder)
        /// <summary>
        /// Pre-increments the cursor before reading, so starting from 0 it returns elements 1, 2
        /// and so on. With three children it returns elements 1 and 2, then false because 3 &gt; 3
        /// fails. As with GetFirstSubFolder, a returned slot may be null.
        /// </summary>
        public bool GetNextSubFolder(out Folder p_NextSubFolder)
        {
            p_NextSubFolder = null;
            if (m_allSubFolderObj != null && (m_allSubFolderObj.Length > 0) &&
                (m_allSubFolderObj.Length > (m_LastFolderIndex + 1)))
            {
                p_NextSubFolder = m_allSubFolderObj[++m_LastFolderIndex];
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region public bool GetFolder(int p_Index, out Folder p_FirstSubFolder)
        /// <summary>
        /// Gives random access to a linked child by index without moving m_LastFolderIndex.
        /// Negative or too-large indexes return false, and the returned slot may be null.
        /// </summary>
        public bool GetFolder(int p_Index, out Folder p_FirstSubFolder)
        {
            p_FirstSubFolder = null;
            if (m_allSubFolderObj != null && (m_allSubFolderObj.Length > 0) && p_Index >= 0 &&
                (m_allSubFolderObj.Length > p_Index))
            {
                p_FirstSubFolder = m_allSubFolderObj[p_Index];
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region public bool GetItem(int p_Index, out object p_GenericObj, ref int p_iMailItemType)
        /// <summary>
        /// Gives random access: it recovers entry p_Index of m_allMails as GetFirstItem does,
        /// without reading or changing m_LastEmailIndex. With 5 entries, indexes 0 to 4 pass, and 5
        /// fails because 5 &lt; 6.
        /// </summary>
        public bool GetItem(int p_Index, out object p_GenericObj, ref int p_iMailItemType)
        {
            p_GenericObj = null;
            p_iMailItemType = 0;
            if (m_allMails == null || m_allMails.Count <= 0 || p_Index < 0 ||
                ((m_allMails.Count < (p_Index + 1))))
                return false;

            DataTable itemTbl, lTbl;
            DataRow itemRow;

            itemTbl = null;
            lTbl = null;
            itemRow = null;

            // The 64-bit reader is tried first, as in the sequential getters, and the shared mail
            // table is replaced here too.
            if (m_PSTReader64BitObj != null)
            {
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                if (!m_PSTReader64BitObj.recoverItem((BTreeDescLeafNode)(m_allMails[p_Index]), ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else if (m_PSTReader32BitObj != null)
            {
                PSTReaderManager.m_dTblMailObj = new DataTable();
                itemRow = PSTReaderManager.m_dTblMailObj.NewRow();
                if (!m_PSTReader32BitObj.recoverItem((BTreeDescLeafNode)(m_allMails[p_Index]), ref itemRow, out itemTbl, out lTbl, ref p_iMailItemType))
                    return false;
            }
            else
                return false;

            if (p_iMailItemType == 4)
            {
                EmailItem objEmail = null;
                objEmail = new EmailItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl, lTbl);
                p_GenericObj = (EmailItem)objEmail;
            }
            else if (p_iMailItemType == 1)
            {
                ContactItem objContact = null;
                objContact = new ContactItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl);
                p_GenericObj = (ContactItem)objContact;
            }
            else if (p_iMailItemType == 2)
            {
                AppointmentItem objApt = null;
                objApt = new AppointmentItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl, lTbl);
                p_GenericObj = (AppointmentItem)objApt;
            }
            else if (p_iMailItemType == 5)
            {
                NoteItem objNoteItem = null;
                objNoteItem = new NoteItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl);
                p_GenericObj = (NoteItem)objNoteItem;
            }
            else if (p_iMailItemType == 6)
            {
                TaskItem objTaskItem = null;
                objTaskItem = new TaskItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl);
                p_GenericObj = (TaskItem)objTaskItem;
            }
            else if (p_iMailItemType == 13)
            {
                JournalItem objJournalItem = null;
                objJournalItem = new JournalItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl);
                p_GenericObj = (JournalItem)objJournalItem;
            }
            else if (p_iMailItemType == 3)
            {
                DistListItem objDistListItem = null;
                objDistListItem = new DistListItem(((BTreeDescLeafNode)m_allMails[p_Index]).Id, itemRow, itemTbl);
                p_GenericObj = (DistListItem)objDistListItem;
            }

            if (p_GenericObj == null)
                return false;
            else return true;
        }
        #endregion
    }
}
