/*
 * Reads folder records out of a 64-bit PST into shared DataTables, derives each folder's path and
 * deleted state, and writes tables out as CSV. readNormalFolderBlock finds a folder's descriptor
 * node and hands it to readFolderObject, which reads the descriptor and list blocks and appends
 * one row keyed by "Folder ID". If that fails, it tries the node's child nodes and then
 * addDefaultFolderObject. Once rows exist, setFolderPath fills "Parent ID", "Absolute Path" and
 * "Is Deleted" in m_dTblFolders using m_uniqueDescDictList and m_dTblHierarchy. exportAsCSV sends
 * m_dTblEmail through exportDataTableToCSV, which reports progress via m_OnExportProgress.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using System.Diagnostics;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        /// <summary>
        /// Callback slot; NonSerialized keeps the delegate out of binary serialization of the
        /// reader.
        /// </summary>
        [NonSerialized] private OnItemFound m_OnItemFound = null;
        /// <summary>
        /// Progress callback; exportDataTableToCSV calls it with a percentage and 0, and a null
        /// value simply means no progress is reported.
        /// </summary>
        [NonSerialized] private OnExportProgress m_OnExportProgress = null;

        /// <summary>
        /// Writes a header line and then one line per row, skipping columns named in the ignore
        /// list. It returns true when the file is written or the table has no columns, and false
        /// for a null table, an empty path or any exception outside the per-row handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool exportDataTableToCSV(DataTable p_dataTableObj , 
                string p_strDestPath , string[] p_arrStrIgnoreColNames)
        {
            int i = 0, tmpProgress = 0 ;
            int iIndex = 0,iColCnt =0;
            int j = -1;
            bool [] bEnterFlg = null;
            string strTemp = "";
            StreamWriter streamWtr = null ;

            try
            {
                // A null path passes this test, but the StreamWriter constructor then throws and
                // the outer catch returns false.
                if (p_dataTableObj != null
                        && p_strDestPath != String.Empty)
                {
                    // This StreamWriter constructor creates the file or overwrites an existing
                    // one.
                    streamWtr = new StreamWriter(p_strDestPath);

                    if (streamWtr != null)
                    {
                        iColCnt = p_dataTableObj.Columns.Count;
                        // A table with no columns counts as successfully exported, with nothing
                        // written.
                        if (iColCnt <= 0)
                        {
                            return true;
                        }
                        // Each flag matches a column index, and true means the column is left out.
                        // Names that IndexOf cannot find (-1) are ignored, and a repeated name
                        // just sets the same flag again.
                        bEnterFlg = new bool[iColCnt];
                        if (p_arrStrIgnoreColNames != null)
                        {
                            foreach (string strColName in p_arrStrIgnoreColNames)
                            {
                                j = -1;
                                if ((j = p_dataTableObj.Columns.IndexOf(strColName)) != -1)
                                {
                                    bEnterFlg[j] = true;
                                }
                            }
                        }

                        // A comma follows each written column except the one at the last index.
                        // With columns A, B and C and none ignored, the header is "A,B,C".
                        for (int iHdr = 0; iHdr < iColCnt; iHdr++)
                        {
                            if (!bEnterFlg[iHdr])
                            {
                                streamWtr.Write(p_dataTableObj.Columns[iHdr]);
                                if (iHdr < iColCnt - 1)
                                {
                                    streamWtr.Write(",");
                                }
                            }
                        }
                        streamWtr.Write(streamWtr.NewLine);

                        // Each row has its own try. An exception is logged with the row counter
                        // and the loop moves on, and whatever was already written for that row
                        // stays in the file.
                        foreach (DataRow dr in p_dataTableObj.Rows)
                        {
                            try
                            {
                                for (iIndex = 0; iIndex < iColCnt; iIndex++)
                                {
                                    if (!bEnterFlg[iIndex])
                                    {
                                        strTemp = "";

                                        // A DBNull cell produces an empty field, but its
                                        // separating comma is still written, so the columns stay
                                        // aligned.
                                        if (!Convert.IsDBNull(dr[iIndex]))
                                        {
                                            strTemp = dr[iIndex].ToString();
                                            // strTemp is passed by ref, so the text written is
                                            // whatever removeInvalidCharacters leaves in it.
                                            removeInvalidCharacters(ref strTemp);
                                            streamWtr.Write(strTemp);
                                        }
                                        
                                        if (iIndex < iColCnt - 1)
                                        {
                                            streamWtr.Write(",");
                                        }                                        
                                    }
                                }
                                streamWtr.Write(streamWtr.NewLine);
                            }
                            catch (Exception dre)
                            {
                                m_objLogFile.Fatal("exportDataTableToCSV: Exception exporting contacts no:" 
                                        + i + "; Exception 1: " + dre.Message);
                            }

                            // The counter advances for failed rows too, so progress still reaches
                            // 100. With 3 rows, integer division reports 33, 66 and then 100.
                            ++i;

                            // Rows.Count is only read inside this loop, so an empty table never
                            // divides by zero here.
                            tmpProgress = (i * 100) / p_dataTableObj.Rows.Count;
                            if (m_OnExportProgress != null)
                                m_OnExportProgress(tmpProgress, 0);
                        }
                        if(streamWtr!=null)
                            streamWtr.Close();

                        // The final 100 is reported after the file is closed, even for an empty
                        // table where the loop never ran.
                        tmpProgress = 100;
                        if (m_OnExportProgress != null)
                            m_OnExportProgress(tmpProgress, 0);

                        return true;
                    }
                }
            }
            catch (Exception dce)
            {
                // Closes the writer on failure so the file handle is released before the method
                // returns false.
                if (streamWtr != null)
                    streamWtr.Close();
                PSTReaderManager.m_objLogFile.Fatal(dce.Message);
                PSTReaderManager.m_objLogFile.Fatal(dce.StackTrace);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds one folder row from a descriptor node. The descriptor block is required and the
        /// list block is optional. The method returns true once the row is added to p_dTblFolders,
        /// and false if either block is missing, out of bounds or unreadable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool readFolderObject(ref BTreeDescLeafNode p_contactObj 
                , ref DataTable p_dTblFolders)
        {
            long lDescID = 0;
            long lListID = 0;
            BTreeIndexLeafNode iNode;
            BTreeIndexLeafNode lNode;
            MessageItem folderObj = new MessageItem() ;
            byte[] arrbValue = new byte[0] ;
            byte[] arrbIVector = new byte[0];
            Stream descMemStream = null;
            BinaryReader descBinRdr = null;
            Stream listMemStream = null;
            BinaryReader listBinRdr = null;

            int iEncrFlag = 0 
                    ,iNumOfRecTables = 0
                    ,iNumOfIndRecords = 0
                    ,iNumOfListPages = 0;
            long llIndValueFileOffset = 0
                    ,llIndValueSize =0
                    ,llIndListOffset =0
                    ,llIndListSize = 0;
            Object objValue = new object();

            try
            {
                lDescID = p_contactObj.DescID;
                lListID = p_contactObj.ListID;

                // The node's offset plus size must fit within the file before anything is read. A
                // zero DescID or an ID absent from m_uniqueIndexDictList ends the read with false.
                if (lDescID > 0
                    && m_uniqueIndexDictList.TryGetValue(lDescID, out iNode)
                    && iNode.Offset + iNode.Size <= m_fileStream.Length)
                {
                    if (!readDescBlock(ref iEncrFlag
                            , ref iNumOfRecTables
                            , ref iNode
                            , ref folderObj))
                    {
                        return false;                                           //if we cannot read folder's desc block then we cannot read its data
                    }
                }
                else
                {
                    return false;
                }

                // A ListID of 0 means the folder has no list block, and the row is still built
                // from the descriptor alone.
                if (lListID > 0
                    && m_uniqueIndexDictList.TryGetValue(lListID, out lNode)
                    && lNode.Offset + lNode.Size <= m_fileStream.Length)
                {
                    // A fresh dictionary is assigned before readListBlock runs, so it starts with
                    // no entries from any earlier folder.
                    folderObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                    if (!readListBlock(ref iNumOfRecTables
                            , ref lNode
                            , ref folderObj))
                    {
                        return false;                                           //if we cannot read the list then we cannot read its data
                    }
                }
                else if (lListID != 0)
                {
                    return false;       //if listID!=0, then as it is not -ve, lListID>0; therefore, it means that it was pointing to an incorrect or wrong id, therefore return false
                }          

                //create a datarow for the folder and fill all its properties
                //it may be possible that there are no listDNodeLeaf/file mapping table
                //in such a case, the folder will be an empty one, so add it to the folderTable

                /*---------------fill folder properties into table------------------------------------------------------*/
                string prtyData = "" ;
                int iDataType = 0;
                bool bValueGot = false;
                string sPrtyName = "";
                DataRow drow = p_dTblFolders.NewRow();

                // The column is created on demand as a string. setFolderPath later reads it back
                // with long.Parse, so it must hold the numeric Id text.
                sPrtyName = "Folder ID" ;
                if (!p_dTblFolders.Columns.Contains(sPrtyName))
                    p_dTblFolders.Columns.Add(sPrtyName, typeof(string));
                if (p_dTblFolders.Columns.Contains(sPrtyName))
                    drow[sPrtyName] = p_contactObj.Id.ToString();

                try
                {
                    foreach (MessageItem.listdata prtyItem in folderObj.DataItems)
                    {
                        MessageItem.listdata prtyObj = prtyItem;
                        prtyData = "" ;
                        bValueGot = false;
                        // Only the four types listed in the comment below are copied into the row,
                        // and properties of any other type are skipped.
                        if (prtyObj.RefType == 0x1E
                                || prtyObj.RefType == 0x1F
                                || prtyObj.RefType == 0x03
                                || prtyObj.RefType == 0x0B)
                        {
                            /*
                                                         * String 0x001E 
                                                         * Unicode String 0x001F 
                                                         * Boolean 0x000B 
                                                         * Integer 0x0003
                                                         * */

                            getItemValue(ref folderObj, ref prtyObj, ref objValue);
                            // The cast expects getItemValue to leave a string in objValue.
                            // Anything else throws InvalidCastException, which the inner catch
                            // logs; that ends the property loop, but the row is still added.
                            prtyData = (String)objValue;
                            bValueGot = true;
                        }

                        if (bValueGot)
                        {
                            // The column name is ItemType in lowercase hex with no prefix. For
                            // example, an ItemType of 12289 (0x3001) becomes the column "3001"
                            // that setFolderPath reads.
                            sPrtyName = prtyObj.ItemType.ToString("x");
                            if (!p_dTblFolders.Columns.Contains(sPrtyName))
                                p_dTblFolders.Columns.Add(sPrtyName, typeof(string));
                            if (p_dTblFolders.Columns.Contains(sPrtyName))
                                drow[sPrtyName] = prtyData;
                        }
                    }
                }
                catch (Exception exc)
                {
                    PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                    PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
                }

                // The row is added even when the property loop stopped early, so the folder
                // appears with whatever columns were filled.
                p_dTblFolders.Rows.Add(drow);
                return true;
            }
            catch (Exception exc)
            {
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Passes null as the ignore list, so every column of m_dTblEmail is written, and returns
        /// the helper's result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool exportAsCSV(String p_strDestPath)
        {
            try
            {
                string[] arrStrColsToIgnore = new string[]
                {
                    "PrAlternate Recipient Allowed"
                    ,"Extended Attribute Table"
                    ,"Importance Level"
                    ,"IPM Class"
                    ,"Priority"
                    ,"Original Sensitivity"
                    ,"Sensitivity"
                    ,"Submit date"
                    ,"Reply Requested"
                    ,"NDR Status Code"
                    ,"Delete After Submit"
                    ,"Date"
                    ,"Flags"
                    ,"Message Size"
                    ,"Sent Mail EntryID"
                    ,"Attachment Size"
                    ,"Binary Record Header"
                    ,"Message ID"
                    ,"Creation Date"
                    ,"Modification Date"
                    ,"Valid Folder Mask"
                    ,"Internet Code Page"
                    ,"Message Code Page"
                    ,"Entry ID"
                    ,"Password Checksum"
                    ,"Top Of Folders RecID"
                    ,"Outlook Version"
                };

                if(exportDataTableToCSV(PSTReaderManager.m_dTblEmail, p_strDestPath, null))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch(Exception exc)
            {
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs three stages in order: decryptNodePage with 1, readPageMetaData and
        /// readMappingRecord. Any stage returning false stops the chain, and an exception is logged
        /// and returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool readCompressibleBCBlock(ref int p_iMailItemType, ref BTreeIndexLeafNode p_DIDNodeObj, ref MessageItem p_tempTblObj)
        {
            try
            {
                // ByteArrPages is replaced before decryptNodePage and PDataPages before
                // readPageMetaData, so lists held from an earlier node are not reused.
                p_tempTblObj.ByteArrPages = new ArrayList();
                if (!decryptNodePage(1, p_DIDNodeObj, ref p_tempTblObj))
                {
                    return false;
                }
                p_tempTblObj.PDataPages = new ArrayList();

                if (!readPageMetaData(0, ref p_tempTblObj))
                {
                    return false;
                }
                if (!readMappingRecord(ref p_iMailItemType, ref p_tempTblObj))
                {
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Same three-stage sequence as readCompressibleBCBlock. The only difference is that
        /// decryptNodePage receives 2 instead of 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool readStrongBCBlock(ref int p_iMailItemType, ref BTreeIndexLeafNode p_DIDNodeObj, ref MessageItem p_tempTblObj)
        {
            try
            {
                p_tempTblObj.ByteArrPages = new ArrayList();
                if (!decryptNodePage(2, p_DIDNodeObj, ref p_tempTblObj))
                {
                    return false;
                }
                p_tempTblObj.PDataPages = new ArrayList();
                if (!readPageMetaData(0, ref p_tempTblObj))
                {
                    return false;
                }
                                
                if (!readMappingRecord(ref p_iMailItemType, ref p_tempTblObj))
                {
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Dumps m_dTblFolders, m_dTblEmail and m_dTblHierarchy as CSV files, but only when a fixed
        /// debug directory already exists. Values are written raw, with a trailing comma after
        /// every field and "\n" line endings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PrintFolderNEmailDetails()
        {
            try
            {
                // Each table has its own try, so a failure on one file does not stop the others.
                // Exceptions are swallowed without logging.
                if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Folder Details.csv");
                    StreamWriter sw = file.CreateText();

                    foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblFolders.Columns)
                    {
                        sw.Write("{0},", column.ColumnName);
                    }
                    sw.Write("\n");

                    foreach (System.Data.DataRow row in PSTReaderManager.m_dTblFolders.Rows)
                    {
                        foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblFolders.Columns)
                        {
                            sw.Write("{0},", row[column.ColumnName]);
                        }
                        sw.Write("\n");
                    }
                    sw.Close();
                    sw = null;
                    file = null;
                }
            }
            catch (Exception exc)
            {
            }

            // Same dump as above, applied to the email table.
            try
            {
                if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Email Details.csv");
                    StreamWriter sw = file.CreateText();

                    foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblEmail.Columns)
                    {
                        sw.Write("{0},", column.ColumnName);
                    }
                    sw.Write("\n");

                    foreach (System.Data.DataRow row in PSTReaderManager.m_dTblEmail.Rows)
                    {
                        foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblEmail.Columns)
                        {
                            sw.Write("{0},", row[column.ColumnName]);
                        }
                        sw.Write("\n");
                    }
                    sw.Close();
                    sw = null;
                    file = null;
                }
            }
            catch (Exception exc)
            {
            }

            // Same dump again, for the hierarchy table.
            try
            {
                if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Hiearachy Details.csv");
                    StreamWriter sw = file.CreateText();

                    foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblHierarchy.Columns)
                    {
                        sw.Write("{0},", column.ColumnName);
                    }
                    sw.Write("\n");

                    foreach (System.Data.DataRow row in PSTReaderManager.m_dTblHierarchy.Rows)
                    {
                        foreach (System.Data.DataColumn column in PSTReaderManager.m_dTblHierarchy.Columns)
                        {
                            sw.Write("{0},", row[column.ColumnName]);
                        }
                        sw.Write("\n");
                    }
                    sw.Close();
                    sw = null;
                    file = null;
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Fills "Parent ID", "Absolute Path" and "Is Deleted" for every folder row. It makes one
        /// pass in ascending Folder ID order, then at most one repair pass in descending order when
        /// some parent's path was not ready. It returns false if the folder table is null or an
        /// exception escapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool setFolderPath()
        {
            if (PSTReaderManager.m_dTblFolders == null)
            {
                return false;
            }
            try
            {
                if (!PSTReaderManager.m_dTblFolders.Columns.Contains("Parent ID"))
                {
                    PSTReaderManager.m_dTblFolders.Columns.Add("Parent ID", typeof(string));
                }

                if (!PSTReaderManager.m_dTblFolders.Columns.Contains("Absolute Path"))
                {
                    PSTReaderManager.m_dTblFolders.Columns.Add("Absolute Path", typeof(string));
                }

                if (!PSTReaderManager.m_dTblFolders.Columns.Contains("Is Deleted"))
                {
                    PSTReaderManager.m_dTblFolders.Columns.Add("Is Deleted", typeof(string));
                }

                // These columns are added if absent, so the reads below do not throw on tables
                // where no folder produced that property.
                if (!PSTReaderManager.m_dTblFolders.Columns.Contains("3001"))
                {
                    PSTReaderManager.m_dTblFolders.Columns.Add("3001", typeof(string));
                }
                // The sort is on a string column, so the order is textual: "1000" comes before
                // "999".
                System.Data.DataRow[] sortedRows = PSTReaderManager.m_dTblFolders.Select("", "[Folder ID] asc");
                bool bIsSwitchToAnotherPath = false;
                long llFolderID;
                long llFilParentID, llTpParentID;
                string strTpName;
                BTreeDescLeafNode descNode;

                for (int i = 0; i < sortedRows.Length; i++)
                {
                    try
                    {
                        strTpName = Convert.ToString(sortedRows[i]["3001"]);
                        // "%" is escaped first so the escapes added afterwards are not escaped
                        // again. For example, "a/b%" becomes "a%2Fb%25", so slashes in a name
                        // cannot act as path separators.
                        strTpName = strTpName.Replace("%", "%25").Replace("/", "%2F").Replace("\\", "%5C");
                        sortedRows[i]["3001"] = strTpName;

                        llFilParentID = 0;
                        // A DBNull Folder ID makes the string cast throw, and the per-row catch
                        // skips that row.
                        llFolderID = long.Parse((string)sortedRows[i]["Folder ID"]);

                        // If the folder has no descriptor entry, the parent stays 0 and "Parent
                        // ID" is left unset for that row.
                        if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(llFolderID, out descNode))
                        {
                            llFilParentID = descNode.ParentID;
                            sortedRows[i]["Parent ID"] = llFilParentID.ToString();
                        }

                        // Every folder starts as deleted, and only the root or a matching
                        // hierarchy row sets the flag back to "0".
                        sortedRows[i]["Is Deleted"] = "1";
                        // The root's path is its fixed name, so a direct child named "Inbox" gets
                        // "IPMRoot\Inbox".
                        if (llFolderID == (long)SpecialNIDs.NID_ROOT_FOLDER)
                        {
                            sortedRows[i]["3001"] = "IPMRoot";
                            sortedRows[i]["Absolute Path"] = "IPMRoot";
                            sortedRows[i]["Is Deleted"] = "0";
                        }
                        else
                        {
                            // A parent with a larger ID appears later in this order, so its path
                            // is not built yet; the flag requests the repair pass.
                            if (llFolderID < llFilParentID)
                            {
                                bIsSwitchToAnotherPath = true;
                            }

                            // Linear search for the parent row, which stops at the first match. If
                            // the parent's path is still DBNull, the concatenation uses an empty
                            // string and yields "\Inbox", and the repair pass is requested.
                            for (int j = 0; j < sortedRows.Length; j++)
                            {                                
                                llTpParentID = long.Parse((string)sortedRows[j]["Folder ID"]);
                                if (llTpParentID == llFilParentID)
                                {
                                    if (sortedRows[j]["Absolute Path"] == System.DBNull.Value || string.IsNullOrEmpty((string)sortedRows[j]["Absolute Path"]))
                                    {
                                        bIsSwitchToAnotherPath = true;
                                    }

                                    sortedRows[i]["Absolute Path"] = sortedRows[j]["Absolute Path"] + "\\" + sortedRows[i]["3001"];
                                    break;
                                }
                            }

                            // The folder is marked not deleted when some hierarchy row has this
                            // folder's ID in "67f2" and this folder's parent in "Folder ID". Rows
                            // that fail to parse are skipped.
                            for (int j = 0; j < m_dTblHierarchy.Rows.Count; j++)
                            {
                                try
                                {
                                    long llVirtualFolderID = long.Parse((string)m_dTblHierarchy.Rows[j]["67f2"]);
                                    long llActualFolderID = long.Parse((string)m_dTblHierarchy.Rows[j]["Folder ID"]);
                                    string sFolderName = Convert.ToString(m_dTblHierarchy.Rows[j]["3001"]);
                                    if (llFolderID == llVirtualFolderID && llActualFolderID == llFilParentID)
                                    {
                                        sortedRows[i]["Is Deleted"] = "0";
                                        break;
                                    }
                                }
                                catch (Exception exc)
                                {
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                }

                // The counter starts at 1, so the repair loop body runs at most once.
                int iCounter = 1;

                while (bIsSwitchToAnotherPath && iCounter-- > 0)
                {
                    // Descending order visits higher IDs first, so paths of parents with larger
                    // IDs are refreshed.
                    sortedRows = PSTReaderManager.m_dTblFolders.Select("", "[Folder ID] desc");
                    bIsSwitchToAnotherPath = false;

                    for (int i = 0; i < sortedRows.Length - 1; i++)
                    {
                        // A row whose "Parent ID" was never set makes long.Parse throw here. The
                        // outer catch logs it and the method returns false.
                        llFilParentID = long.Parse((string)sortedRows[i]["Parent ID"]);
                        for (int j = 0; j < sortedRows.Length; j++)
                        {
                            llTpParentID = long.Parse((string)sortedRows[j]["Folder ID"]);
                            if (llTpParentID == llFilParentID)
                            {
                                string sFolderCompletePath = sortedRows[j]["Absolute Path"] + "\\" + sortedRows[i]["3001"];
                                // The path is rewritten only when it is missing or differs from
                                // the parent's path plus this folder's name.
                                // bIsSwitchToAnotherPath records that a change happened.
                                if (sortedRows[i]["Absolute Path"] == System.DBNull.Value || sFolderCompletePath != (string)sortedRows[i]["Absolute Path"])
                                {
                                    sortedRows[i]["Absolute Path"] = sortedRows[j]["Absolute Path"] + "\\" + sortedRows[i]["3001"];
                                    bIsSwitchToAnotherPath = true;
                                }
                                break;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Adds one row for folderID to p_dTblFolders, creating the table if it is null. It tries
        /// the folder's own descriptor first, then its child nodes, then a default row. It returns
        /// true only when readFolderObject succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool readNormalFolderBlock(long folderID
                , ref DataTable p_dTblFolders)
        {
            BTreeDescLeafNode folderObj;
            bool bResult = false;
            int iTempCnt = 0;

            try
            {
                if (p_dTblFolders == null)
                {
                    p_dTblFolders = new DataTable();
                }

                // An ID missing from m_uniqueDescDictList skips straight to the default row below.
                if (m_uniqueDescDictList.TryGetValue(folderID, out folderObj))
                {
                    if (readFolderObject(ref folderObj
                            , ref p_dTblFolders))
                    {
                        bResult = true;
                    }
                    else
                    {
                        if (folderObj.ChildNodes != null)
                        {
                            iTempCnt = folderObj.ChildNodes.Count;
                        }
                        else
                        {
                            iTempCnt = 0;
                        }

                        while (!bResult && iTempCnt > 0)
                        {
                            // A cast ArrayList element cannot be passed by ref, so the child's six
                            // fields are copied into a local node first.
                            BTreeDescLeafNode desc7CObj = new BTreeDescLeafNode();

                            desc7CObj.Id = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).Id;
                            desc7CObj.DescID = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).DescID;
                            desc7CObj.ListID = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).ListID;
                            desc7CObj.ParentID = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).ParentID;
                            desc7CObj.FileOffset = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).FileOffset;
                            desc7CObj.Unknown2 = ((BTreeDescLeafNode)folderObj.ChildNodes[iTempCnt - 1]).Unknown2;

                            // The index decreases before the read, so with 3 children the tries go
                            // to indexes 2, 1 and 0, and the first success ends the loop.
                            iTempCnt--;
                            if (readFolderObject(ref desc7CObj
                                    , ref p_dTblFolders))
                            {
                                bResult = true;
                                break;
                            }
                        }
                    }
                }
                // Reached both when no read succeeded and when the ID was not in the dictionary.
                // The default row is added, but the method still returns false.
                if (!bResult)
                {
                    this.addDefaultFolderObject(folderID, ref p_dTblFolders);
                }
            }
            catch (Exception exc)
            {
                // After an exception, bResult is returned as it stood, and the default row may not
                // have been added.
                PSTReaderManager.m_objLogFile.Fatal(exc.Message);
                PSTReaderManager.m_objLogFile.Fatal(exc.StackTrace);
            }

            return bResult;
        }
    }
}
