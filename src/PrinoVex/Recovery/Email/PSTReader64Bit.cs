/*
 * Recovers mail and contact items from a PST file into table rows and typed item objects. The bulk
 * passes, recoverMails and recoverContacts, walk every descriptor in m_uniqueDescDictList and look
 * up its desc and list blocks in m_uniqueIndexDictList. They read those blocks into a MessageItem
 * and report progress through the ItemFound event. recoverItem recovers one item on demand: it
 * tries recoverItemBase on the node, then on its child nodes, then on the blocks remembered in
 * m_TempLastValidObj, and finally turns any embedded messages into typed objects added as
 * attachment rows. recoverItemBase and recoverItem share m_TempLastValidObj, so ids from the
 * latest attempt feed the last fallback.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PrinoVex.Recovery.Email
{
    [Serializable]
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region Common Variables for Both Contact and Mails
        /// <summary>
        /// Advance Settings object
        /// </summary>
        private AdvSettings m_AdvSettingsObj;
        /// <summary>
        /// Block ids from the latest recoverItemBase call. Id is set to 100 once that call finds
        /// the desc block in the index, and DescID and ListID hold the index ids of the desc and
        /// list blocks that read successfully. recoverItem uses it as its last fallback.
        /// </summary>
        private BTreeDescLeafNode m_TempLastValidObj;
        private ArrayList m_arrAMapMarkLst;
        private ArrayList m_arrPMapMarkLst;
        private ArrayList m_arrBCTabNormalMarkLst;
        private ArrayList m_arrBCTabCompMarkLst;
        private ArrayList m_arrBCTabHighMarkLst;
        private ArrayList m_arr7CTabNormalMarkLst;
        private ArrayList m_arr7CTabCompMarkLst;
        private ArrayList m_arr7CTabHighMarkLst;
        private ArrayList m_arrXBlockMarkLst;
        private ArrayList m_arrXXBlockMarkLst;
        private ArrayList m_arrSLBlockMarkLst;
        private ArrayList m_arrSIBlockMarkLst;
        private ArrayList m_allFolderIDList;
        private ArrayList m_allMessageList;
        /// <summary>
        /// Copy of the static m_mpbbCrypt table from byte 512 onward, made once when the type is
        /// first initialised.
        /// </summary>
        private static byte[] m_arrCompressibleEncryption = m_mpbbCrypt.Skip(512).ToArray();
        private static byte[] m_arrHighEncryption1;
        private static byte[] m_arrHighEncryption2;
        /// <summary>
        /// Handlers are kept in m_OnItemFound, which the recovery loops in this class call with a
        /// percentage and a zero.
        /// </summary>
        public override event OnItemFound ItemFound
        {
            add { m_OnItemFound += value; }
            remove { m_OnItemFound -= value; }
        }
        /// <summary>
        /// Handlers are kept in m_OnExportProgress.
        /// </summary>
        public override event OnExportProgress ExportProgress
        {
            add { m_OnExportProgress += value; }
            remove { m_OnExportProgress -= value; }
        }
        public AdvSettings AdvSettingsObj
        {
            set { m_AdvSettingsObj = value; }
            get { return m_AdvSettingsObj; }
        }
        #endregion
        #region Common Methods Both for Mail and Contact Recovery
        /// <summary>
        /// use to validate node trailer  
        /// </summary>
        /// <param name="nodeToValidate"></param>
        /// <returns></returns>
        private bool validatePageTrailer(BTreeIndexLeafNode  nodeToValidate)
        {
            // Returns true only when the trailer at the end of the node's padded block repeats the
            // node's size and id. A block that would run past m_fileSize, or any read error, gives
            // false.
            bool returnVal = false;
            // trailerSize covers 8 fixed bytes plus one id, so it is 16 when IDSize is 8.
            long trailerSize = 8 + IDSize;
            long PstPageSize = 64;
            long nextSize = 0;
            long nextOffset = 0;
            short dataSize = 0;
            long dataID = 0;
            try
            {
                // Block length on disk is the data size plus the trailer (16 bytes, 12 in ANSI),
                // rounded up to a whole number of 64-byte units. For example, size 100 gives 116,
                // padding 52, so the block spans 128 bytes and the trailer starts at offset + 112.
                nextSize = nodeToValidate.Size + trailerSize;
                nextOffset = 0;

                // Anything that fits in one unit still takes a full 64 bytes; for example size 40
                // plus 16 = 56 gives 64.
                if (nextSize <= PstPageSize)
                {
                    nextOffset = PstPageSize;
                }
                else
                {
                    // must be a multiple of 64
                    long padding = nextSize % PstPageSize;

                    // An exact multiple needs no rounding: size 112 plus 16 = 128 is used as is.
                    if (0 == padding)
                    {
                        nextOffset = nextSize;
                    }
                    else
                    {
                        nextOffset = ((nextSize - padding) + PstPageSize);
                    }
                }
                // The end of the padded block is compared with m_fileSize, so a block cut off by
                // the end of the file is rejected before any seek.
                if ((nodeToValidate.Offset + nextOffset) > m_fileSize)
                {
                    returnVal = false;
                }
                else
                {
                    long tempRef = 0;
                    tempRef = m_fileStream.Position;
                    // Seeks to the trailer at the end of the padded block, reads its 2-byte size,
                    // skips to the id (8 bytes in, 4 in ANSI) and reads it, then puts the stream
                    // back where it was, so a caller's read position is never moved by this check.
                    m_fileStream.Position = (nodeToValidate.Offset + nextOffset) - trailerSize;                              
                    dataSize = (Int16)m_BinaryReader.ReadInt16();
                    m_fileStream.Position += IDSize - 2;
                    dataID = readID(m_BinaryReader);
                    m_fileStream.Position = tempRef;
                    // Both the size and the id must match; a matching size alone is not enough.
                    if (((dataSize == nodeToValidate.Size) && ( dataID == nodeToValidate.Id)) )
                    {
                        returnVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as an invalid trailer rather than thrown.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
            return returnVal;
        }
        private bool hexBytesToString(byte[] p_Page, int p_iStartPos, int p_iLen, out System.Text.StringBuilder p_strBuilder)
        {
            // Appends each byte as two uppercase hex digits. p_iLen is an end index, not a count:
            // start 2 and p_iLen 5 give bytes 2, 3 and 4, and the loop also stops at the end of
            // p_Page.
            p_strBuilder = new System.Text.StringBuilder();
            try
            {
                for (int x = p_iStartPos; (x < p_iLen && x < p_Page.Length); x = x + 1)
                {
                    p_strBuilder.Append(p_Page[x].ToString("X2"));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. The method returns true regardless, and p_strBuilder
                // keeps whatever was appended.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return true;
        }
        private bool readRefValue(int p_iRefValue, ref int p_iMapPageNo, ref int p_iMapRecordNo)
        {
            // Both outputs start at -1, so a caller sees -1 if the split fails.
            p_iMapPageNo = -1;
            p_iMapRecordNo = -1;
            try
            {
                // The upper 16 bits give the map page number and bits 5 to 15 give the record
                // number; bits 0 to 4 are dropped. For example 0x00030040 gives page 3 and record
                // 0x40 >> 5 = 2.
                int iTemp = (int)(p_iRefValue & 0xFFFF0000);
                iTemp = iTemp >> 16;
                p_iMapPageNo = iTemp;

                // Record numbers range from 0 to 2047, since at most 11 bits remain after the
                // shift.
                iTemp = p_iRefValue & 0xFFFF;
                iTemp = iTemp >> 5;
                p_iMapRecordNo = iTemp;

                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }       
        #endregion
        #region Email Recovery Methods
        private bool m_bNameToIDSuccess=false;
        private int m_iNoOfThreads;        
        private int m_iThreadProgressBar;
        private long m_iThreadBytesRead;
        /// <summary>
        /// this method use to recovery Mails from PST
        /// </summary>
        /// <returns></returns>
        private bool recoverMails()
        {
            // Fills m_dTblEmail with one row per descriptor and reports progress from 35 to 100. A
            // failure on any single item ends the whole pass with false, and rows already added
            // stay in the table.
            BTreeIndexLeafNode indexDescObj, indexListObj;            
            BTreeDescLeafNode descObj=default(BTreeDescLeafNode);
            MessageItem contItemObj=null;
            int iMailCounter = 0;
            int iPerc = 0;
            // iPos is not reset between items, so each read starts with the value the previous
            // item left.
            int iPos = 0, iItemType = 0;            
            long lDescID = 0;
            long lListID = 0;
            bool retVal = false;
            try
            {                
                // If initMailTable fails, no descriptor is read.
                retVal = initMailTable();
                if(retVal == false)
                {
                    return false;
                }

                // Descriptor 97, when present, is passed to readNameToIDMapping before the item
                // loop, so every item is read after that step has run.
                retVal = m_uniqueDescDictList.TryGetValue(97, out descObj);
                if (retVal==true)
                {
                    readNameToIDMapping(ref descObj);
                }
                //Events to Get Progress
                if (m_OnItemFound != null)
                {
                    // The first 35 percent is reported before any item is read; the loop spreads
                    // the remaining 65 over the descriptors.
                    m_OnItemFound(35,0);
                }

                // Every descriptor in the dictionary is read and added as a row of the mail table.
                foreach (KeyValuePair<long, BTreeDescLeafNode> descOb in m_uniqueDescDictList)
                {
                    try
                    {
                        descObj = descOb.Value;
                        // The item type is reset for each descriptor, so if no desc block is read
                        // the row is added with type 0.
                        iItemType = 0;
                        lDescID = descObj.DescID;
                        lListID = descObj.ListID;
                        contItemObj = new MessageItem();
                        //Read Parent node/Desc Node to get all attachments and recipient info
                        if (lDescID > 0 && m_uniqueIndexDictList.TryGetValue(lDescID, out indexDescObj)
                            && ((indexDescObj.Offset) + (indexDescObj.Size)) <= m_fileStream.Length)
                        {
                            // The desc block is read only when its id is non-zero, present in the
                            // index and its end lies within the stream. Its result is not checked
                            // here, so a failed read still produces a row.
                            readDescBlock(ref iItemType, ref iPos, ref indexDescObj, ref contItemObj);
                        }
                        //Read List block to get item Content
                        if (lListID > 0 && m_uniqueIndexDictList.TryGetValue(lListID, out indexListObj)
                            && ((indexListObj.Offset) + (indexListObj.Size)) <= m_fileStream.Length)
                        {
                            // The list-node dictionary is created only for items that have a
                            // readable list block.
                            contItemObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                            readListBlock(ref iPos, ref indexListObj, ref contItemObj);
                        }
                        //AddRow in data Table
                        this.addRowToTable(ref contItemObj, iItemType, m_dTblEmail);
                        // The raw page bytes are dropped once the row is added, so they are not
                        // held for the rest of the pass.
                        contItemObj.ByteArrPages = null;
                        if (m_OnItemFound != null)
                        {
                            iMailCounter = iMailCounter + 1;
                            // Integer arithmetic: with 200 descriptors the 100th item reports 35 +
                            // 6500 / 200 = 67, and the last reports 100. The counter only advances
                            // while a handler is attached.
                            iPerc = 35 + (iMailCounter * 65 / m_uniqueDescDictList.Count);
                            m_OnItemFound(iPerc, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                        // One bad descriptor aborts the pass rather than being skipped.
                        return false;
                    }
                }

                if (m_OnItemFound != null)
                {
                    iPerc = 100;
                    m_OnItemFound(iPerc,0);
                }
                // Column names and order are fixed only after all rows are in.
                getEmailTblActualName();
                reorderEmailTblColumn(new DataTable());
                //
                m_objLogFile.Info("recoverMails : contact recovered successfully; Emails found = " + 0);
                
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        #endregion
        #region Contact Recovery Methods
        /// <summary>
        /// This method use to recover contact related information from the PST
        /// </summary>
        /// <returns></returns>
        private bool recoverContacts()
        {
            // Walks the same descriptors as recoverMails on the same 35-to-100 progress scale. It
            // prepares no table first, and unlike recoverMails it adds no row inside the loop. It
            // skips an item whose desc block fails to read, then reads the contact table's actual
            // names and reorders its columns.
            BTreeIndexLeafNode indexDescObj, indexListObj;            
            BTreeDescLeafNode descObj=default(BTreeDescLeafNode);
            MessageItem contItemObj=null;
            int iContactCounter = 0;
            int iPerc = 0;
            int iPos = 0, iItemType = 0;            
            long lDescID = 0;
            long lListID = 0;
            try
            {
                bool retVal;
                retVal = m_uniqueDescDictList.TryGetValue(97, out descObj);
                if (retVal == true)
                {
                    readNameToIDMapping(ref descObj);
                }
                //Events to Get Progress
                if (m_OnItemFound != null)
                {
                    m_OnItemFound(35,0);
                }
                foreach (KeyValuePair<long, BTreeDescLeafNode> descOb in m_uniqueDescDictList)
                {
                    try
                    {
                        descObj = descOb.Value;
                        iItemType = 0;
                        lDescID = descObj.DescID;
                        lListID = descObj.ListID;
                        contItemObj = new MessageItem();
                        //Read Parent Node/Desc Node To Read Attachment and Recipient
                        if (lDescID > 0 && m_uniqueIndexDictList.TryGetValue(lDescID, out indexDescObj)
                            && ((indexDescObj.Offset) + (indexDescObj.Size)) <= m_fileStream.Length)
                        {
                            // A failed desc read skips the list read and the progress update. The
                            // counter then lags, and 100 is reached only by the final report.
                            if (readDescBlock(ref iItemType, ref iPos, ref indexDescObj, ref contItemObj) == false)
                            {
                                continue;
                            }
                        }
                        //Read List Node to Get Content
                        if (lListID > 0 && m_uniqueIndexDictList.TryGetValue(lListID, out indexListObj)
                            && ((indexListObj.Offset) + (indexListObj.Size)) <= m_fileStream.Length)
                        {
                            contItemObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                            readListBlock(ref iPos, ref indexListObj, ref contItemObj);
                        }
                        contItemObj.ByteArrPages = null;
                        if (m_OnItemFound != null)
                        {
                            iContactCounter = iContactCounter + 1;
                            iPerc = 35 + (iContactCounter * 65 / m_uniqueDescDictList.Count);
                            m_OnItemFound(iPerc,0);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal(ex.Message);
                        m_objLogFile.Fatal(ex.StackTrace);
                        return false;
                    }
                }
                //
                //read actual name for contact as mapped table require
                getContTblActualName(new DataTable());                
                // Reordering runs after the actual names are read, and the final 100 percent is
                // sent only after both.
                reorderContactTblColumn(new DataTable());
                if (m_OnItemFound != null)
                {
                    iPerc = 100;
                    m_OnItemFound(iPerc,0);
                }                
                //
                m_objLogFile.Info("recoverContacts : contact recovered successfully; Contacts found = " + 0);
                
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        #endregion
        #region Items Common Recovery Methods for Mail and Contact
        /// <summary>
        /// This method use to recovery items from PST and provides attachments in Data table and regenerative object 
        /// </summary>
        /// <param name="p_contactObj"></param>
        /// <param name="p_iMailItemType"></param>
        /// <param name="p_dataRowObj"></param>
        /// <returns></returns>
        internal bool recoverItem(BTreeDescLeafNode p_contactObj, ref DataRow p_dataRowObj, out System.Data.DataTable p_allAttachments, out System.Data.DataTable p_allRecipient, ref int p_iMailItemType)
        {
            // Tries the given descriptor first, then its child descriptors from last to first,
            // then the blocks remembered by the last attempt. The first success wins, and its row,
            // attachments and recipients are what the caller receives.
            bool bRetVal = false;
            MessageItem contItemObj = null;
            p_allAttachments = null;
            p_allRecipient = null;
            try
            {
                if (recoverItemBase(p_contactObj, ref p_dataRowObj, out p_allAttachments, out p_allRecipient, ref p_iMailItemType, ref contItemObj) == true)
                {
                    bRetVal = true;
                }
                else
                {
                    // A node with no ChildNodes list is treated as having zero children.
                    int iTotalChildCount = (p_contactObj.ChildNodes == null) ? 0 : p_contactObj.ChildNodes.Count;
                    BTreeDescLeafNode bTreeNodeObj;
                    for (int index = iTotalChildCount; ((!bRetVal) && (index > 0)); )
                    {
                        // Only these six fields of the child are copied into the new node passed
                        // to recoverItemBase.
                        bTreeNodeObj = new BTreeDescLeafNode();
                        bTreeNodeObj.Id = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).Id;
                        bTreeNodeObj.DescID = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).DescID;
                        bTreeNodeObj.ListID = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).ListID; ;
                        bTreeNodeObj.ParentID = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).ParentID;
                        bTreeNodeObj.FileOffset = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).FileOffset;
                        bTreeNodeObj.Unknown2 = ((BTreeDescLeafNode)(p_contactObj.ChildNodes[index - 1])).Unknown2;
                        // index counts down before the call, so the loop ends after the first
                        // child or at the first success.
                        index = index - 1;
                        contItemObj = null;
                        if (recoverItemBase(bTreeNodeObj, ref p_dataRowObj, out p_allAttachments, out p_allRecipient, ref p_iMailItemType, ref contItemObj) == true)
                        {
                            bRetVal = true;
                        }
                    }
                }
                // Id 100 means the last recoverItemBase call found a desc block in the index, and
                // DescID holds that block's index id. recoverItemBase replaces m_TempLastValidObj
                // with a new object at its start, but the argument still refers to the old one, so
                // its values are read.
                if (bRetVal == false && 100 == m_TempLastValidObj.Id && m_TempLastValidObj.DescID > 0)
                {
                    contItemObj = null;
                    if (recoverItemBase(m_TempLastValidObj, ref p_dataRowObj, out p_allAttachments, out p_allRecipient, ref p_iMailItemType, ref contItemObj) == true)
                    {
                        bRetVal = true;
                    }
                }
                // Embedded messages come from whichever attempt ran last and are appended to
                // p_allAttachments as extra rows.
                if (contItemObj.m_dictEmbeddedMessagesNodes != null && contItemObj.m_dictEmbeddedMessagesNodes.Count > 0)
                {
                    contItemObj = recoverEmbeddedAttachments(ref p_allAttachments, contItemObj);                    
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the result so far is returned; the out tables may hold
                // values from an earlier attempt.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return bRetVal;
        }
        /// <summary>
        /// This method use to provide embedded attachments in the Table format and populated regenerative object in p_dataRowObj
        /// If any items found or embedded then again this method call recursively
        /// </summary>
        /// <param name="p_allAttachments"></param>
        /// <param name="f_contItemObj"></param>
        /// <returns></returns>
        private MessageItem recoverEmbeddedAttachments(ref System.Data.DataTable p_allAttachments, MessageItem f_contItemObj)
        {
            // Adds one row per embedded message to p_allAttachments, holding a typed item object,
            // its item type and Embedded = true. Rows already present are marked Embedded = false,
            // and f_contItemObj is returned as passed in.
            try
            {
                if (f_contItemObj.m_dictEmbeddedMessagesNodes != null && f_contItemObj.m_dictEmbeddedMessagesNodes.Count > 0)
                {
                    // Column names contain a comma and a type name as literal text, so callers
                    // must look them up with exactly these strings.
                    string strType = "Embedded,bool";
                    string strAttachObj = "EmbeddedMessageObj,object";
                    string strAttachType = "EmbeddedMessageType,int";
                    if (p_allAttachments != null && !p_allAttachments.Columns.Contains(strType))
                    {
                        p_allAttachments.Columns.Add(strType, typeof(bool));
                    }
                    // Existing attachment rows are marked false so every row has a value in the
                    // Embedded column.
                    if (p_allAttachments.Rows.Count > 0)
                    {
                        for (int index = 0; index < p_allAttachments.Rows.Count; index++)
                        {
                            p_allAttachments.Rows[index][strType] = false;
                        }
                    }
                    foreach (KeyValuePair<long, BTreeDescLeafNode> embeddedNodeId in f_contItemObj.m_dictEmbeddedMessagesNodes)
                    {
                        MessageItem f_childObj = null;
                        System.Data.DataTable f_childAttachments=null;
                        System.Data.DataTable f_childRecipients=null;
                        System.Data.DataRow f_childdataRowObj=null;
                        f_childRecipients = new System.Data.DataTable();
                        f_childdataRowObj = new System.Data.DataTable().NewRow();
                        // The type starts as mail. recoverItemBase resets it to 0 and passes it to
                        // readDescBlock, and in preview only readDescBlock can change it.
                        int iItemType = (int)FileBasedMailItemType.TMAIL;
                        // Outside preview the embedded item is fully recovered. Its own embedded
                        // messages are handled by a recursive call on its attachment table, so
                        // nesting is kept as objects inside attachment rows.
                        if (!PSTReaderManager.IsPreview)
                        {
                            recoverItemBase(embeddedNodeId.Value, ref f_childdataRowObj, out f_childAttachments, out f_childRecipients, ref iItemType, ref f_childObj);
                            if (f_childObj != null && f_childObj.m_dictEmbeddedMessagesNodes != null && f_childObj.m_dictEmbeddedMessagesNodes.Count > 0)
                            {
                                f_childObj = recoverEmbeddedAttachments(ref f_childAttachments, f_childObj);
                            }
                        }
                        else
                        {
                            // Preview reads only the desc block, with the same id masking as
                            // recoverItemBase. No list block is read, and f_childAttachments stays
                            // null.
                            long descId = embeddedNodeId.Value.DescID & 0x7FFFFFFFFFFFFFFE;
                            BTreeIndexLeafNode nodeIndex;
                            int iPos;
                            if (descId > 0 && m_uniqueIndexDictList.TryGetValue(descId, out nodeIndex)                                    
                                    && ((nodeIndex.Offset) + (nodeIndex.Size)) <= m_fileStream.Length)
                            {
                                iPos = 0;
                                f_childObj = new MessageItem();
                                if (readDescBlock(ref iItemType,ref iPos, ref nodeIndex, ref f_childObj))
                                {
                                    ReadDataRowFromMessageItem(ref f_childObj, ref f_childdataRowObj);
                                }
                            }
                        }
                        object GenericObj=null;
                        // The typed object is built whether or not the reads succeeded; a type
                        // with no matching class leaves it null.
                        GenericObj=MapObjectByItemType(embeddedNodeId.Value, f_childAttachments, f_childRecipients,f_childdataRowObj,iItemType,ref GenericObj);
                        // The object and type columns are added on first use; the Embedded column
                        // already exists by then.
                        if (!p_allAttachments.Columns.Contains(strAttachObj))
                        {
                            p_allAttachments.Columns.Add(strAttachObj, typeof(object));
                        }
                        if (!p_allAttachments.Columns.Contains(strAttachType))
                        {
                            p_allAttachments.Columns.Add(strAttachType, typeof(int));
                        }
                        System.Data.DataRow attachments=p_allAttachments.NewRow();
                        attachments[strAttachObj] = GenericObj;
                        attachments[strAttachType] = iItemType;
                        attachments[strType] = true;
                        p_allAttachments.Rows.Add(attachments);
                    }
                }
                return f_contItemObj;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                // Errors are logged and the item returned; rows added before the error remain in
                // p_allAttachments.
                return f_contItemObj;
            }
        }
        /// <summary>
        /// This method create regenerative object according to there type
        /// </summary>
        /// <param name="embeddedNodeId"></param>
        /// <param name="f_childAttachments"></param>
        /// <param name="f_childRecipients"></param>
        /// <param name="f_childdataRowObj"></param>
        /// <param name="iItemType"></param>
        /// <returns></returns>
        private static object MapObjectByItemType(BTreeDescLeafNode embeddedNodeId, System.Data.DataTable f_childAttachments, System.Data.DataTable f_childRecipients, System.Data.DataRow f_childdataRowObj, int iItemType,ref Object p_GenericObj)
        {
            // Builds the item class for the type, keyed by the node's Id. Mail and appointment
            // items also take the recipient table; the other classes take only the row and
            // attachments. TRECEIPT, TCOMPLAINTMENTS, TOUTBOX, TSENTMAILS, TDELETEDITEMS,
            // TOTHERTYPES and unknown values leave p_GenericObj as it was, which
            // recoverEmbeddedAttachments passes in as null.
            switch (iItemType)
            {
                case (int)(FileBasedMailItemType.TCONTACT):
                    {
                        ContactItem GenericObj = null;
                        GenericObj = new ContactItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)(FileBasedMailItemType.TAPPOINTMENTS):
                    {
                        AppointmentItem GenericObj = null;
                        GenericObj = new AppointmentItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments, f_childRecipients);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)(FileBasedMailItemType.TDISTLIST):
                    {
                        DistListItem GenericObj = null;
                        GenericObj = new DistListItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)FileBasedMailItemType.TMAIL:
                    {
                        EmailItem GenericObj = null;
                        GenericObj = new EmailItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments, f_childRecipients);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)(FileBasedMailItemType.TRECEIPT):
                    break;
                case (int)(FileBasedMailItemType.TNOTES):
                    {
                        NoteItem GenericObj = null;
                        GenericObj = new NoteItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)(FileBasedMailItemType.TTASKS):
                    {
                        TaskItem GenericObj = null;
                        GenericObj = new TaskItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments);
                        p_GenericObj = GenericObj;
                        break;
                    }
                case (int)(FileBasedMailItemType.TCOMPLAINTMENTS):
                    break;
                case (int)(FileBasedMailItemType.TOUTBOX):
                    break;
                case (int)(FileBasedMailItemType.TSENTMAILS):
                    break;
                case (int)(FileBasedMailItemType.TDELETEDITEMS):
                    break;
                case (int)(FileBasedMailItemType.TOTHERTYPES):
                    break;
                case (int)(FileBasedMailItemType.TJOURNAL):
                    {
                        JournalItem GenericObj = null;
                        GenericObj = new JournalItem(embeddedNodeId.Id, f_childdataRowObj, f_childAttachments);
                        p_GenericObj = GenericObj;
                        break;
                    }
                default:
                    break;
            }
            // The same object is both stored in the ref argument and returned.
            return p_GenericObj;
        }
        /// <summary>
        /// This method use to read individual item and map there items and properties with regenerative object and also provide attachments
        /// </summary>
        /// <param name="p_contactObj"> Specify Desc object</param>
        /// <param name="p_iMailItemType">Specify type for item</param>
        /// <param name="p_dataRowObj">Reference object for collecting items information</param>
        /// <param name="p_allAttachments">Reference sata table for msg's attachments</param>
        /// <param name="p_allRecipient">Reference sata table for msg's recipients if any</param>
        /// <returns>
        /// bool type method return True if it successfully read else False
        /// </returns>
        internal bool recoverItemBase(BTreeDescLeafNode p_contactObj, ref DataRow p_dataRowObj, out System.Data.DataTable p_allAttachments, out System.Data.DataTable p_allRecipient, ref int p_iMailItemType, ref MessageItem p_contItemObj)
        {
            // Returns true whenever no stage fails, including when neither the desc nor the list
            // block is found in the index; in that case the row is built from a new, unread
            // MessageItem.
            bool bRetVal = false;
            BTreeIndexLeafNode indexDescObj;
            BTreeIndexLeafNode indexListObj;
            int iPos = 0;
            long lDescID = 0, lListID = 0;
            p_allAttachments = null;
            p_allRecipient = null;
            //This to reset value  
            this.m_TempLastValidObj = new BTreeDescLeafNode();
            try
            {
                p_iMailItemType = 0;
                // Clearing the top and lowest bits turns a node id into its index key; for example
                // 0x25 becomes 0x24. A result of 0 means there is no block.
                lDescID = p_contactObj.DescID & 0x7FFFFFFFFFFFFFFE;
                lListID = p_contactObj.ListID & 0x7FFFFFFFFFFFFFFE;
                p_contItemObj = new MessageItem();
                if (lDescID > 0 && m_uniqueIndexDictList.TryGetValue(lDescID, out indexDescObj)
                    && ((indexDescObj.Offset) + (indexDescObj.Size)) <= m_fileStream.Length)
                {
                    // Marks that the desc block was found; recoverItem checks this before its last
                    // fallback.
                    this.m_TempLastValidObj.Id = 100;
                    if (readDescBlock(ref p_iMailItemType, ref iPos, ref indexDescObj, ref p_contItemObj) == false)
                    {
                        bRetVal = false;
                        // On failure, each child of the index node is tried from last to first as
                        // the desc block. Type and iPos are set to -1 and a new MessageItem is
                        // made before each try, so nothing from the failed read carries over.
                        int iTotalChildCount = (indexDescObj.ChildNodes == null) ? 0 : indexDescObj.ChildNodes.Count;
                        for (int i = iTotalChildCount; ((!bRetVal) && (i > 0)); )
                        {
                            indexListObj = new BTreeIndexLeafNode();
                            indexListObj.FileOffset = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).FileOffset; ;
                            indexListObj.Id = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).Id;
                            indexListObj.Unknown = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).Unknown;
                            indexListObj.Offset = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).Offset;
                            indexListObj.Size = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).Size;
                            indexListObj.AllocTableOffset = ((BTreeIndexLeafNode)(indexDescObj.ChildNodes[i - 1])).AllocTableOffset;
                            i = i - 1;
                            p_iMailItemType = -1;
                            iPos =-1;
                            p_contItemObj = new MessageItem();
                            if (readDescBlock(ref p_iMailItemType,ref iPos, ref indexListObj, ref p_contItemObj))
                            {
                                // The parent index node's id is recorded, not the child's.
                                this.m_TempLastValidObj.DescID = indexDescObj.Id;
                                bRetVal = true;
                            }
                        }
                        if (bRetVal == false)
                        {
                            // If no child reads either, the item fails before the list block is
                            // tried.
                            return false;
                        }
                    }
                    else
                    {
                        this.m_TempLastValidObj.DescID = indexDescObj.Id;
                    }
                    // Whatever iPos holds after the desc read is stored as EnryptionType, and it
                    // is also passed on to readListBlock.
                    p_contItemObj.EnryptionType = iPos;
                }
                // Reset so the list stage's fallback loop can run after a desc success.
                bRetVal = false;
                if (lListID > 0 && m_uniqueIndexDictList.TryGetValue(lListID, out indexListObj)
                    && ((indexListObj.Offset) + (indexListObj.Size)) <= m_fileStream.Length)
                {
                    // The list tables and SLNodes and SINodes are cleared before each read, so
                    // data from a failed attempt is not mixed with the next.
                    p_contItemObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                    p_contItemObj.recipientTable = null;
                    p_contItemObj.attachmentTable = null;
                    p_contItemObj.SLNodes = null;
                    p_contItemObj.SINodes = null;
                    if (readListBlock(ref iPos, ref indexListObj, ref p_contItemObj) == false)
                    {
                        bRetVal = false;
                        int iTotalChildCount = (indexListObj.ChildNodes == null) ? 0 : indexListObj.ChildNodes.Count;
                        for (int i = iTotalChildCount; ((!bRetVal) && (i > 0)); )
                        {
                            // indexDescObj is reused here to hold a copy of the list block's
                            // child.
                            indexDescObj = new BTreeIndexLeafNode();
                            indexDescObj.FileOffset = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).FileOffset; ;
                            indexDescObj.Id = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).Id;
                            indexDescObj.Unknown = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).Unknown;
                            indexDescObj.Offset = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).Offset;
                            indexDescObj.Size = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).Size;
                            indexDescObj.AllocTableOffset = ((BTreeIndexLeafNode)(indexListObj.ChildNodes[i - 1])).AllocTableOffset;
                            i = i - 1;
                            p_contItemObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                            p_contItemObj.recipientTable = null;
                            p_contItemObj.attachmentTable = null;
                            p_contItemObj.SLNodes = null;
                            p_contItemObj.SINodes = null;
                            if (readListBlock(ref iPos,  ref indexDescObj, ref p_contItemObj))
                            {
                                // As in the desc stage, the parent list id is recorded.
                                this.m_TempLastValidObj.ListID = indexListObj.Id;
                                bRetVal = true;
                            }
                        }
                        if (bRetVal == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.m_TempLastValidObj.ListID = indexListObj.Id;
                    }
                }
                // The row is filled from the item even when only one block, or neither, was read.
                ReadDataRowFromMessageItem(ref p_contItemObj, ref p_dataRowObj);
                if (p_contItemObj.attachmentObjectTable != null)
                {
                    p_allAttachments = p_contItemObj.attachmentObjectTable;
                }
                if (p_contItemObj.recipientTable != null)
                {
                    p_allRecipient = p_contItemObj.recipientTable;
                }
                // Page bytes are dropped after the row is built; the attachment and recipient
                // tables stay on the MessageItem.
                p_contItemObj.ByteArrPages = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                // On error false is returned, and the out tables may be null or partly set.
                return false;
            }
            return true;
        }
        #endregion
    }
}
