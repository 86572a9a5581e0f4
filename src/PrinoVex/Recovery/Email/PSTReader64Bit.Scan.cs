/*
 * Recovers a folder tree and item lists from a damaged mail store by working on descriptor, index
 * and generic-item dictionaries that are static fields of PSTReaderManager, so every reader in the
 * process shares them. addDefaultFolderObject turns a folder ID into a row of the folders table,
 * and when the ID has no descriptor it invents a parent and registers a new descriptor, so the
 * order of calls decides where later orphans are attached. readContentFolderBlock and
 * readHiearachyFolderBlock expand a descriptor's table context into rows of the email and
 * hierarchy tables. checkOffsetErrorsNSearchObjects reconciles index offsets against scanned
 * items, and findObjectsWithID searches the raw file for IDs through the shared stream and reader.
 * serializeAll and deserializeAll save and restore the scan state in one fixed order, with
 * ScanBinder limiting which types a saved scan may name.
 */
namespace PrinoVex.Recovery.Email
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class PSTReader64Bit : PSTReaderManager
    {
        /// <summary>
        /// Adds at most one row to p_dTblFolders, creating the "Folder ID" and "3001" columns on
        /// first use. A folder with a known descriptor is named "Recovered folder N", or skipped
        /// without a row when its parent lies outside the accepted range. A folder with no
        /// descriptor is named and placed under a chosen parent, and a new descriptor is stored for
        /// it so later lookups, including later calls here, see it as known. Errors are logged and
        /// not rethrown, so the caller gets no signal that the row is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addDefaultFolderObject(long folderID, ref DataTable p_dTblFolders)
        {
            BTreeDescLeafNode node;
            // NewRow gives a row detached from the table; it only becomes part of p_dTblFolders at
            // the Rows.Add near the end, so every early return discards it.
            DataRow row = p_dTblFolders.NewRow();
            try
            {
                int parentID;
                BTreeDescLeafNode newNode;
                if (!p_dTblFolders.Columns.Contains("Folder ID"))
                {
                    p_dTblFolders.Columns.Add("Folder ID", typeof(string));
                }
                if (p_dTblFolders.Columns.Contains("Folder ID"))
                {
                    // The ID is stored as a decimal string, so folder 0x8022 appears as "32802".
                    row["Folder ID"] = folderID.ToString();
                }
                if (!p_dTblFolders.Columns.Contains("3001"))
                {
                    p_dTblFolders.Columns.Add("3001", typeof(string));
                }
                // A descriptor stored by an earlier call for an orphan is found here too, so
                // calling this twice for the same orphan ID gives "Orphan folder" the first time
                // and "Recovered folder" the second.
                if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(folderID, out node))
                {
                    // The early return happens before any counter is touched, so a skipped folder
                    // uses up no recovered-folder number.
                    if ((node.ParentID < (long)SpecialNIDs.NID_ROOT_FOLDER) || (node.ParentID > 0x200024))
                    {
                        return;
                    }
                    if (p_dTblFolders.Columns.Contains("3001"))
                    {
                        // The name takes the counter's current value and then increments it, so a
                        // counter at 3 names this folder "Recovered folder 3" and leaves 4 for the
                        // next one.
                        row["3001"] = "Recovered folder " + PSTReaderManager.m_RecoveredFolderCount++;
                    }
                }
                else
                {
                    if (p_dTblFolders.Columns.Contains("3001"))
                    {
                        // The orphan name is written first and may be overwritten below. With the
                        // counter at 5 and folderID equal to the root, the row first reads "Orphan
                        // folder 5", then "IPMRoot", and the decrement puts the counter back to 5.
                        row["3001"] = "Orphan folder " + PSTReaderManager.m_OrphanFolderCount++;
                    }
                    // By default an orphan is attached under 0x8022. The well-known root IDs below
                    // get fixed names and parents instead, and they give back the orphan number
                    // they took, so orphan numbering stays consecutive.
                    parentID = (int)SpecialNIDs.NID_IPM_SUBTREE_FOLDER;
                    // The root is recorded as its own parent, since parentID is set to the same ID
                    // it carries.
                    if (folderID == (long)SpecialNIDs.NID_ROOT_FOLDER)
                    {
                        parentID = (int)SpecialNIDs.NID_ROOT_FOLDER;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "IPMRoot";
                        }
                    }
                    else if (folderID == 0x20A2L)
                    {
                        parentID = (int)SpecialNIDs.NID_ROOT_FOLDER;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "Root - Mailbox";
                        }
                    }
                    else if (folderID == 0x2142L)
                    {
                        parentID = 0x20A2;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "IPM_SUBTREE";
                        }
                    }
                    else if (folderID == (long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER)
                    {
                        // 0x8022 becomes the top folder, parented to 290, only when neither 0x2142
                        // nor 0x20A2 exists. Otherwise it hangs under 0x2142.
                        if (!PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x2142L, out node) && !PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x20A2L, out node))
                        {
                            parentID = (int)SpecialNIDs.NID_ROOT_FOLDER;
                            PSTReaderManager.m_OrphanFolderCount--;
                            if (p_dTblFolders.Columns.Contains("3001"))
                            {
                                row["3001"] = "Top of Personal Folders";
                            }
                        }
                        else
                        {
                            // The second lookup in the condition runs only when the first fails,
                            // and node is only used as an out target here, so its value after
                            // these lookups does not matter.
                            parentID = 0x2142;
                        }
                    }
                    else
                    {
                        // A plain orphan goes under 0x2142 when that folder sits under 0x20A2.
                        // Failing that, it goes under 0x8022 when that folder sits under 290, and
                        // otherwise it keeps the default of 0x8022.
                        if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x2142L, out node) && (node.ParentID == 0x20A2))
                        {
                            parentID = 0x2142;
                        }
                        else if (PSTReaderManager.m_uniqueDescDictList.TryGetValue((long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER, out node) && (node.ParentID == (long)SpecialNIDs.NID_ROOT_FOLDER))
                        {
                            parentID = (int)SpecialNIDs.NID_IPM_SUBTREE_FOLDER;
                        }
                    }
                    // The stored descriptor has zero offset, descriptor and list IDs, so it points
                    // at no data in the file; only Id and ParentID carry information.
                    newNode = new BTreeDescLeafNode();
                    newNode.FileOffset = 0L;
                    newNode.Id = folderID;
                    newNode.DescID = 0L;
                    newNode.ListID = 0L;
                    newNode.Unknown2 = 0;
                    newNode.ParentID = parentID;
                    // Add throws on a duplicate key. That cannot happen here, because this branch
                    // runs only when TryGetValue has failed.
                    PSTReaderManager.m_uniqueDescDictList.Add(folderID, newNode);
                }
                // Reached by both the recovered and the orphan branch; only the parent-range
                // return skips it.
                p_dTblFolders.Rows.Add(row);
            }
            catch (Exception exception)
            {
                // A throw after a counter was incremented leaves that number used up, and a throw
                // after the descriptor was stored leaves the descriptor in place without a table
                // row.
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
        }

        /// <summary>
        /// Reads the table context of descriptor conFID and appends one row per context row to
        /// p_dTblEmail, each tagged with fID as its folder and carrying the context's 67f2 value.
        /// Returns true only when the descriptor exists, readFolderTableContext succeeds and no
        /// exception follows; rows appended before an exception stay in the table even though false
        /// is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readContentFolderBlock(long fID, long conFID, ref DataTable p_dTblEmail)
        {
            bool success = false;
            BTreeDescLeafNode node;
            DataTable p_dTblContext = new DataTable();
            int rowIndex = 0;
            DataRow contextRow = null;
            DataRow emailRow = null;
            try
            {
                // p_dTblEmail is passed by ref, so a null table is replaced here and the caller
                // keeps the new table even when the method returns false.
                if (p_dTblEmail == null)
                {
                    p_dTblEmail = new DataTable();
                }
                // The && means readFolderTableContext is not called for an ID that has no
                // descriptor; p_dTblContext starts empty for each call, so only this descriptor's
                // rows are copied.
                if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(conFID, out node) && readFolderTableContext(node, ref p_dTblContext))
                {
                    contextRow = null;
                    emailRow = null;
                    if (!p_dTblEmail.Columns.Contains("Folder ID"))
                    {
                        p_dTblEmail.Columns.Add("Folder ID");
                    }
                    if (!p_dTblEmail.Columns.Contains("67f2"))
                    {
                        p_dTblEmail.Columns.Add("67f2");
                    }
                    // An empty context table adds no rows but still counts as success.
                    for (rowIndex = 0; rowIndex < p_dTblContext.Rows.Count; rowIndex++)
                    {
                        contextRow = p_dTblContext.Rows[rowIndex];
                        emailRow = p_dTblEmail.NewRow();
                        // fID is written as a decimal string, the same form addDefaultFolderObject
                        // uses, so 0x8022 becomes "32802" in both tables.
                        emailRow["Folder ID"] = fID.ToString();
                        if (p_dTblEmail.Columns.Contains("67f2"))
                        {
                            // The 67f2 column is read from the context table without checking that
                            // it exists there, so a table without that column throws and is
                            // handled by the catch.
                            emailRow["67f2"] = p_dTblContext.Rows[rowIndex]["67f2"];
                        }
                        p_dTblEmail.Rows.Add(emailRow);
                    }
                    success = true;
                }
            }
            catch (Exception exception)
            {
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// Works like readContentFolderBlock but fills p_dTblHierarchy, recording both the folder
        /// ID and the ID of the descriptor whose table was read, plus the 67f2 and 3001 values.
        /// Returns true only when the descriptor is found, its table context is read and no
        /// exception follows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readHiearachyFolderBlock(long fID, long hierFID, ref DataTable p_dTblHierarchy)
        {
            bool success = false;
            BTreeDescLeafNode node;
            DataTable p_dTblContext = new DataTable();
            int rowIndex = 0;
            DataRow row = null;
            try
            {
                // Being a ref parameter, a null p_dTblHierarchy is replaced and the new table
                // reaches the caller even on failure.
                if (p_dTblHierarchy == null)
                {
                    p_dTblHierarchy = new DataTable();
                }
                // readFolderTableContext is skipped when hierFID has no descriptor, because of the
                // short-circuit &&.
                if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(hierFID, out node) && readFolderTableContext(node, ref p_dTblContext))
                {
                    if (!p_dTblHierarchy.Columns.Contains("Folder ID"))
                    {
                        p_dTblHierarchy.Columns.Add("Folder ID");
                    }
                    if (!p_dTblHierarchy.Columns.Contains("3001"))
                    {
                        p_dTblHierarchy.Columns.Add("3001");
                    }
                    if (!p_dTblHierarchy.Columns.Contains("Hierarchy Folder ID"))
                    {
                        p_dTblHierarchy.Columns.Add("Hierarchy Folder ID");
                    }
                    if (!p_dTblHierarchy.Columns.Contains("67f2"))
                    {
                        p_dTblHierarchy.Columns.Add("67f2");
                    }
                    for (rowIndex = 0; rowIndex < p_dTblContext.Rows.Count; rowIndex++)
                    {
                        row = p_dTblHierarchy.NewRow();
                        row["Folder ID"] = fID.ToString();
                        // Keeping hierFID on each row lets a row be traced back to the descriptor
                        // whose table produced it when several blocks feed one table.
                        row["Hierarchy Folder ID"] = hierFID.ToString();
                        // Each context column is checked before it is read, so a context table
                        // lacking 67f2 or 3001 leaves that cell empty instead of throwing.
                        if (p_dTblContext.Columns.Contains("67f2"))
                        {
                            row["67f2"] = p_dTblContext.Rows[rowIndex]["67f2"];
                        }
                        if (p_dTblContext.Columns.Contains("3001"))
                        {
                            row["3001"] = p_dTblContext.Rows[rowIndex]["3001"];
                        }
                        p_dTblHierarchy.Rows.Add(row);
                    }
                    success = true;
                }
            }
            catch (Exception exception)
            {
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
            return success;
        }

        /// <summary>
        /// Walks every entry of the index dictionary and looks up the generic item with the same
        /// key. When both exist, a matching offset leaves the entry alone, an item with children
        /// and no matching offset goes to the conflict dictionary, and a childless item with a
        /// different offset overwrites the index offset. Entries without a generic item are
        /// gathered into lists. When the debug folder exists, three CSV files are written from
        /// these lists. Returns true unless the reconciliation loop throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkOffsetErrorsNSearchObjects()
        {
            long key;
            bool offsetMatches;
            bool childOffsetMatches;
            ulong minID;
            ulong maxID;
            GenericItem item;
            BTreeIndexLeafNode node;
            ArrayList items;
            ArrayList ids;
            int indexCount;
            KeyValuePair<long, BTreeIndexLeafNode> indexEntry;
            GenericItem ele;
            FileInfo csvInfo;
            StreamWriter sw;
            BTreeIndexLeafNode unmatchedNode;
            BTreeIndexLeafNode childNode;
            Exception ex;
            FileInfo idCsvInfo;
            StreamWriter idCsvWriter;
            long id;
            KeyValuePair<long, GenericItem> conflictEntry;
            GenericItem childItem;
            IEnumerator listEnumerator;
            try
            {
                offsetMatches = false;
                childOffsetMatches = false;
                minID = 0L;
                maxID = 0L;
                items = new ArrayList();
                ids = new ArrayList();
                indexCount = 0;
                PrinoVexDictEnum<long, BTreeIndexLeafNode> indexEnumerator = PSTReaderManager.m_uniqueIndexDictList.GetEnumerator();
                try
                {
                    while (indexEnumerator.MoveNext())
                    {
                        indexEntry = (KeyValuePair<long, BTreeIndexLeafNode>)indexEnumerator.Current;
                        key = indexEntry.Key;
                        node = PSTReaderManager.m_uniqueIndexDictList[indexEntry.Key];
                        indexCount++;
                        if (PSTReaderManager.m_genericItemsDictList.ContainsKey(key))
                        {
                            // Both flags are reset for every entry, so a match found for one key
                            // never carries over to the next.
                            offsetMatches = false;
                            childOffsetMatches = false;
                            item = PSTReaderManager.m_genericItemsDictList[key];
                            // The index offset is accepted when it equals the generic item's own
                            // offset or the offset of one of its children.
                            if (node.Offset == item.FileOffset)
                            {
                                offsetMatches = true;
                            }
                            // Children are only searched when the item's own offset did not match,
                            // and the search stops at the first child whose offset equals the
                            // index offset.
                            if ((item.ChildNodes != null) && !offsetMatches)
                            {
                                listEnumerator = item.ChildNodes.GetEnumerator();
                                try
                                {
                                    while (listEnumerator.MoveNext())
                                    {
                                        ele = (GenericItem)listEnumerator.Current;
                                        if (node.Offset != ele.FileOffset)
                                        {
                                            continue;
                                        }
                                        childOffsetMatches = true;
                                        break;
                                    }
                                }
                                finally
                                {
                                    // The enumerator is disposed in a finally block, as a foreach
                                    // would do, so it is released even when a cast or comparison
                                    // throws.
                                    IDisposable listDisposable = listEnumerator as IDisposable;
                                    if (listDisposable != null)
                                    {
                                        listDisposable.Dispose();
                                    }
                                }
                                // An item with children where no offset matches goes into the
                                // conflict list for the debug report; the index offset is left
                                // untouched in that case. Adding the same key twice throws, so
                                // this relies on each index key being visited once per call.
                                if (!childOffsetMatches)
                                {
                                    PSTReaderManager.m_genericConflictItemsDictList.Add(key, item);
                                }
                            }
                            // Only a childless item whose offset differs has its index offset
                            // overwritten by the scanned offset. The node is removed and added
                            // again so the dictionary holds the updated value under the same key.
                            if (!offsetMatches && (item.ChildNodes == null))
                            {
                                node.Offset = item.FileOffset;
                                PSTReaderManager.m_uniqueIndexDictList.Remove(key);
                                PSTReaderManager.m_uniqueIndexDictList.Add(key, node);
                            }
                        }
                        else
                        {
                            // Index entries with no matching generic item are collected, together
                            // with the smallest and largest ID seen. These bounds and lists are
                            // written only to the debug files.
                            items.Add(node);
                            ids.Add(node.Id);
                            if (ids.Count == 1)
                            {
                                // The first unmatched node sets both the minimum and the maximum,
                                // so that later comparisons have a starting point.
                                maxID = minID = (ulong)node.Id;
                            }
                            // For the first unmatched node both bounds already equal its ID, so
                            // neither branch changes them. For IDs 40, 12 and 90 in that order,
                            // the bounds end as 12 and 90.
                            if (((ulong)node.Id) < minID)
                            {
                                minID = (ulong)node.Id;
                            }
                            else if (((ulong)node.Id) > maxID)
                            {
                                maxID = (ulong)node.Id;
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable indexDisposable = indexEnumerator as IDisposable;
                    if (indexDisposable != null)
                    {
                        indexDisposable.Dispose();
                    }
                }
                // All debug output depends on this folder existing; without it the method returns
                // right after the reconciliation.
                if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
                {
                    try
                    {
                        // CreateText replaces any file of the same name left by an earlier run.
                        csvInfo = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Not found Indexs.csv");
                        sw = csvInfo.CreateText();
                        sw.WriteLine("ID,file offset,ItemType,Size,No of Childs");
                        listEnumerator = items.GetEnumerator();
                        try
                        {
                            while (listEnumerator.MoveNext())
                            {
                                unmatchedNode = (BTreeIndexLeafNode)listEnumerator.Current;
                                // Four values are written under a five-column header, and the size
                                // lands in the ItemType column.
                                sw.WriteLine("{0},{1},{2},{3}", unmatchedNode.Id, unmatchedNode.Offset, unmatchedNode.Size, (unmatchedNode.ChildNodes == null) ? 0 : unmatchedNode.ChildNodes.Count);
                                if (unmatchedNode.ChildNodes != null)
                                {
                                    IEnumerator childEnumerator = unmatchedNode.ChildNodes.GetEnumerator();
                                    try
                                    {
                                        while (childEnumerator.MoveNext())
                                        {
                                            childNode = (BTreeIndexLeafNode)childEnumerator.Current;
                                            sw.WriteLine("{0},{1},{2},{3}", unmatchedNode.Id, unmatchedNode.Offset, unmatchedNode.Size, (unmatchedNode.ChildNodes == null) ? 0 : unmatchedNode.ChildNodes.Count);
                                        }
                                    }
                                    finally
                                    {
                                        IDisposable childDisposable = childEnumerator as IDisposable;
                                        if (childDisposable != null)
                                        {
                                            childDisposable.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable listDisposable = listEnumerator as IDisposable;
                            if (listDisposable != null)
                            {
                                listDisposable.Dispose();
                            }
                        }
                        sw.Close();
                        sw = null;
                        csvInfo = null;
                    }
                    catch (Exception exIndexCsv)
                    {
                        // Each of the three debug files has its own try block, so a failure
                        // writing one does not stop the others; the exception is kept in ex and
                        // not logged.
                        ex = exIndexCsv;
                    }
                    try
                    {
                        idCsvInfo = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Not found Indexs ID.csv");
                        idCsvWriter = idCsvInfo.CreateText();
                        idCsvWriter.WriteLine("ID");
                        // ArrayList.Sort orders the boxed IDs ascending, so the ID file lists them
                        // smallest first regardless of dictionary order.
                        ids.Sort();
                        listEnumerator = ids.GetEnumerator();
                        try
                        {
                            while (listEnumerator.MoveNext())
                            {
                                // The unboxing cast to long requires every element of ids to be a
                                // boxed long, which holds as long as node.Id is a long.
                                id = (long)listEnumerator.Current;
                                idCsvWriter.WriteLine("{0}", id);
                            }
                        }
                        finally
                        {
                            IDisposable listDisposable = listEnumerator as IDisposable;
                            if (listDisposable != null)
                            {
                                listDisposable.Dispose();
                            }
                        }
                        idCsvWriter.Close();
                        idCsvWriter = null;
                        idCsvInfo = null;
                    }
                    catch (Exception exIdCsv)
                    {
                        ex = exIdCsv;
                    }
                    try
                    {
                        csvInfo = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\generic Conflict Items.csv");
                        sw = csvInfo.CreateText();
                        sw.WriteLine("ID,file offset,ItemType,Size,No of Childs");
                        // The conflict dictionary is static, so this file lists every conflict
                        // entry it holds at this point, not only those from this loop.
                        PrinoVexDictEnum<long, GenericItem> conflictEnumerator = PSTReaderManager.m_genericConflictItemsDictList.GetEnumerator();
                        try
                        {
                            while (conflictEnumerator.MoveNext())
                            {
                                conflictEntry = (KeyValuePair<long, GenericItem>)conflictEnumerator.Current;
                                // The key is written on its own line before each conflict row.
                                sw.WriteLine("{0}", conflictEntry.Key);
                                sw.WriteLine("{0},{1},{2},{3},{4}", conflictEntry.Value.Id, conflictEntry.Value.FileOffset, conflictEntry.Value.itemType, conflictEntry.Value.size, (conflictEntry.Value.ChildNodes == null) ? 0 : conflictEntry.Value.ChildNodes.Count);
                                if (conflictEntry.Value.ChildNodes != null)
                                {
                                    IEnumerator conflictChildEnumerator = conflictEntry.Value.ChildNodes.GetEnumerator();
                                    try
                                    {
                                        while (conflictChildEnumerator.MoveNext())
                                        {
                                            childItem = (GenericItem)conflictChildEnumerator.Current;
                                            sw.WriteLine("{0},{1},{2},{3},{4}", childItem.Id, childItem.FileOffset, childItem.itemType, childItem.size, 0);
                                        }
                                    }
                                    finally
                                    {
                                        IDisposable conflictChildDisposable = conflictChildEnumerator as IDisposable;
                                        if (conflictChildDisposable != null)
                                        {
                                            conflictChildDisposable.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable conflictDisposable = conflictEnumerator as IDisposable;
                            if (conflictDisposable != null)
                            {
                                conflictDisposable.Dispose();
                            }
                        }
                        sw.Close();
                        sw = null;
                        csvInfo = null;
                    }
                    catch (Exception exConflictCsv)
                    {
                        ex = exConflictCsv;
                    }
                }
                // Reached whether or not the debug files were written, so the result reflects only
                // the reconciliation loop.
                return true;
            }
            catch (Exception exScan)
            {
                // A throw anywhere in the loop ends the whole pass; index entries not yet visited
                // keep their old offsets and false is returned.
                ex = exScan;
                PSTReaderManager.m_objLogFile.Fatal("checkOffsetErrorsNSearchObjects : Exception : " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Searches the whole file for 8-byte little-endian values that equal one of the IDs in
        /// p_AlistObj and lie between p_MinID and p_MaxID, accepting a hit only when the 16-bit
        /// value 8 bytes earlier is at most 0x2000 and equals the size of that ID's index node.
        /// Hits are gathered per ID in a local dictionary and written to a debug CSV when the debug
        /// folder exists. The shared file position is changed, and the method returns true on every
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool findObjectsWithID(ArrayList p_AlistObj, ulong p_MinID, ulong p_MaxID)
        {
            IEnumerator offsetEnumerator;
            // Keyed by the object ID, so each ID has one entry holding its first offset and any
            // later ones.
            Dictionary<long, lostObj> dictionary = new Dictionary<long, lostObj>();
            ushort sizeField = 0;
            ulong candidateID = 0L;
            int bufferIndex = 0;
            int idIndex = 0;
            byte[] buffer = null;
            Stream stream = null;
            BinaryReader reader = null;
            // The mark list is replaced by a new empty ArrayList on every call, before scanning
            // starts.
            PSTReaderManager.m_arrDescMarkLst = new ArrayList();
            try
            {
                // Scans the whole data file from its start in 100000-byte chunks, using the shared
                // reader and stream. Position is moved here and is left at the end of the file
                // afterwards.
                PSTReaderManager.m_fileStream.Position = 0L;
                bufferIndex = 0;
                // ReadBytes returns fewer than 100000 bytes near the end of the file and an empty
                // array at the end, which ends the loop.
                while ((PSTReaderManager.m_fileStream.Position <= PSTReaderManager.m_fileSize) && ((buffer = PSTReaderManager.m_BinaryReader.ReadBytes(100000)).Length > 0))
                {
                    try
                    {
                        stream = new MemoryStream(buffer);
                        // Each chunk gets its own in-memory stream and reader, so moving their
                        // position never disturbs the shared file stream.
                        reader = new BinaryReader(stream);
                        // Slides one byte at a time and stops 7 bytes before the end of the
                        // buffer, so ReadUInt64 always has 8 bytes available.
                        for (bufferIndex = 0; bufferIndex < (buffer.Length - 7); bufferIndex++)
                        {
                            // The position is reset each step because ReadUInt64 advances by 8
                            // bytes; with a 100000-byte buffer the last start index is 99992,
                            // whose read covers bytes 99992 to 99999.
                            stream.Position = bufferIndex;
                            candidateID = reader.ReadUInt64();
                            // A candidate is skipped when the 8-byte value lies outside p_MinID
                            // to p_MaxID or when fewer than 9 bytes precede it in the buffer,
                            // since the 16-bit size field is read from 8 bytes before the match.
                            if (((candidateID < p_MinID) || (candidateID > p_MaxID)) || ((bufferIndex - 8) <= 0))
                            {
                                continue;
                            }
                            // The size field is read as two bytes starting 8 bytes before the
                            // candidate ID.
                            stream.Position = bufferIndex - 8;
                            sizeField = reader.ReadUInt16();
                            // Size values above 0x2000 are rejected before the list of IDs is
                            // searched, which keeps that inner loop off most byte positions.
                            if (sizeField > 0x2000)
                            {
                                continue;
                            }
                            // The ID list is searched from the end backwards, and the break after
                            // a match means at most one list entry is used per file position.
                            for (idIndex = p_AlistObj.Count - 1; idIndex >= 0; idIndex--)
                            {
                                if (((long)candidateID == (long)p_AlistObj[idIndex]) && ((bufferIndex - 8) > 0))
                                {
                                    BTreeIndexLeafNode indexNode = new BTreeIndexLeafNode();
                                    PSTReaderManager.m_uniqueIndexDictList.TryGetValue((long)p_AlistObj[idIndex], out indexNode);
                                    // A match only counts when the 16-bit value 8 bytes before the
                                    // ID equals the size recorded in the index node, so a random
                                    // 8-byte value that happens to equal an ID is not taken as an
                                    // object.
                                    if (sizeField == indexNode.Size)
                                    {
                                        lostObj foundObj = default(lostObj);
                                        // The first offset found for an ID becomes the object's
                                        // main offset, and every later match for the same ID is
                                        // collected in childOffsets.
                                        if (dictionary.TryGetValue((long)p_AlistObj[idIndex], out foundObj))
                                        {
                                            if (foundObj.childOffsets == null)
                                            {
                                                foundObj.childOffsets = new ArrayList();
                                            }
                                            // The absolute file offset of a match is the stream
                                            // position after the read, minus the buffer length,
                                            // plus the index inside the buffer. For example,
                                            // position 300000 after reading 100000 bytes with a
                                            // match at index 40 gives offset 200040.
                                            foundObj.childOffsets.Add((PSTReaderManager.m_fileStream.Position - buffer.Length) + bufferIndex);
                                        }
                                        else
                                        {
                                            foundObj.offset = (PSTReaderManager.m_fileStream.Position - buffer.Length) + bufferIndex;
                                            dictionary.Add((long)p_AlistObj[idIndex], foundObj);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // Steps the file position back 15 bytes so a value straddling two
                        // 100000-byte reads, together with the size field 8 bytes before it, is
                        // seen whole in the next buffer. The step back is skipped when 15 or fewer
                        // bytes remain, which keeps the final pass from rereading the tail
                        // forever.
                        if ((PSTReaderManager.m_fileSize - PSTReaderManager.m_fileStream.Position) > 15L)
                        {
                            // After a full read ending at position 100000 the next read starts at
                            // 99985. The offset formula still holds there: a hit at index 20 of
                            // that next buffer is reported at 199985 - 100000 + 20 = 100005, which
                            // is 99985 + 20.
                            PSTReaderManager.m_fileStream.Position -= 15L;
                        }
                    }
                    catch (Exception exception)
                    {
                        // The log line records the shared stream's position and the file size. The
                        // break that follows is taken whenever the position has not passed the
                        // file size, so an exception inside a chunk normally ends the whole scan.
                        PSTReaderManager.m_objLogFile.Fatal("findObjectsWithID: Exception at file offset : " + PSTReaderManager.m_fileStream.Position.ToString() + "file size : " + PSTReaderManager.m_fileSize.ToString() + "; Exception 1: " + exception.Message);
                        if (PSTReaderManager.m_fileSize >= PSTReaderManager.m_fileStream.Position)
                        {
                            break;
                        }
                    }
                }
                // This message is logged even when the scan ended early through the inner catch.
                PSTReaderManager.m_objLogFile.Info("findObjectsWithID: File scanned successfully");
            }
            catch (Exception ex)
            {
                PSTReaderManager.m_objLogFile.Fatal("findObjectsWithID: Exception scanning file; Exception 2: " + ex.Message);
            }
            if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
            {
                try
                {
                    // The CSV lists one main offset per found ID, followed by any further offsets
                    // for that ID.
                    FileInfo csvInfo = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\findObjectsWithID.csv");
                    StreamWriter csvWriter = csvInfo.CreateText();
                    csvWriter.WriteLine("offset");
                    Dictionary<long, lostObj>.Enumerator lostObjEnumerator = dictionary.GetEnumerator();
                    try
                    {
                        while (lostObjEnumerator.MoveNext())
                        {
                            KeyValuePair<long, lostObj> current = lostObjEnumerator.Current;
                            csvWriter.WriteLine("{0}", current.Value.offset);
                            if (current.Value.childOffsets != null)
                            {
                                offsetEnumerator = current.Value.childOffsets.GetEnumerator();
                                try
                                {
                                    while (offsetEnumerator.MoveNext())
                                    {
                                        long childOffset = (long)offsetEnumerator.Current;
                                        csvWriter.Write("{0}", childOffset);
                                    }
                                }
                                finally
                                {
                                    IDisposable offsetDisposable = offsetEnumerator as IDisposable;
                                    if (offsetDisposable != null)
                                    {
                                        offsetDisposable.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Dictionary's enumerator is a struct, and disposing it in finally matches
                        // what a foreach would do.
                        lostObjEnumerator.Dispose();
                    }
                    csvWriter.Close();
                    csvWriter = null;
                    csvInfo = null;
                }
                catch (Exception)
                {
                }
            }
            // The found offsets are dropped here, so nothing from the scan survives the call
            // except the debug file and the new mark list.
            dictionary.Clear();
            return true;
        }

        /// <summary>
        /// Writes obj as XML with an XmlSerializer built for T; FileMode.Create creates the file or
        /// truncates an existing one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SerializeToXml<T>(T obj, string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream stream = new FileStream(fileName, FileMode.Create);
            serializer.Serialize(stream, obj);
            stream.Close();
        }

        /// <summary>
        /// Reads a whole XML file back into a new T; the cast fails if the root element does not
        /// describe a T.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T DeserializeFromXml<T>(string xmlFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            TextReader reader = new StreamReader(xmlFileName);
            T result = (T)serializer.Deserialize(reader);
            reader.Close();
            return result;
        }

        /// <summary>
        /// Writes tempAdvSet as XML to one fixed path and then reads an AdvSettings from a
        /// different fixed path into a local. Any failure, such as a missing drive or file, is
        /// swallowed, and true is returned in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool serializeAdvanceSetting(AdvSettings tempAdvSet)
        {
            try
            {
                SerializeToXml<AdvSettings>(tempAdvSet, @"d:\list.xml");
                AdvSettings settings = DeserializeFromXml<AdvSettings>(@"d:\list22.xml");
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Writes the scan to stream: this reader, the scanned file's name and the static tables
        /// its folders and items are read from. deserializeAll reads it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool serializeAll(Stream stream)
        {
            try
            {
                // Every object goes through the same formatter into one stream, and deserializeAll
                // reads them back in exactly this order, so the two lists must change together.
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                // Only the file's name is saved, not its contents; this is why deserializeAll has
                // to reopen the file. The three values are packed into one array so they are read
                // back with a single Deserialize call.
                formatter.Serialize(stream, new object[] { m_StrFileName, m_bRecoverDeletedItems, m_iString8CodePage });
                formatter.Serialize(stream, PSTReaderManager.m_dTblEmail);
                formatter.Serialize(stream, PSTReaderManager.m_dTblFolders);
                formatter.Serialize(stream, PSTReaderManager.m_dTblHierarchy);
                formatter.Serialize(stream, PSTReaderManager.m_uniqueIndexDictList);
                formatter.Serialize(stream, PSTReaderManager.m_uniqueDescDictList);
                formatter.Serialize(stream, PSTReaderManager.m_genericItemsDictList);
                formatter.Serialize(stream, PSTReaderManager.m_IDToNameDictList);
            }
            catch (Exception exp)
            {
                // On failure the stream may already hold some of the objects, so a partially
                // written scan can remain in it.
                m_objLogFile.Fatal(exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a scan that serializeAll wrote and reopens the scanned file, from which the items
        /// are read on demand. Throws when the stream holds no saved scan or the file is gone.
        /// </summary>
        public static PSTReader64Bit deserializeAll(Stream stream)
        {
            // The binder is set before the first Deserialize call, so every type named anywhere in
            // the stream is checked by ScanBinder.
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new ScanBinder();
            // The first object must be a PSTReader64Bit; anything else makes this cast throw.
            PSTReader64Bit readerObj = (PSTReader64Bit)formatter.Deserialize(stream);
            object[] fileInfo = (object[])formatter.Deserialize(stream);
            // The file stream and reader are static and shared, so the one opened for a previous
            // scan is closed before it is replaced.
            if (m_fileStream != null)
                m_fileStream.Close();
            // FileShare.Read lets other code open the file for reading at the same time but not
            // for writing while this stream is open.
            m_fileStream = new FileStream((string)fileInfo[0], FileMode.Open, FileAccess.Read, FileShare.Read);
            m_BinaryReader = new BinaryReader(m_fileStream);
            // The size is taken from the reopened file, and findObjectsWithID uses this value as
            // its scan bound.
            m_fileSize = m_fileStream.Length;
            m_StrFileName = (string)fileInfo[0];
            m_bRecoverDeletedItems = (bool)fileInfo[1];
            m_iString8CodePage = (int)fileInfo[2];
            // Each static table is replaced in the order serializeAll wrote it. If one of these
            // reads throws, the file has already been reopened and the earlier tables already
            // replaced, while the later ones keep their old contents.
            m_dTblEmail = (DataTable)formatter.Deserialize(stream);
            m_dTblFolders = (DataTable)formatter.Deserialize(stream);
            m_dTblHierarchy = (DataTable)formatter.Deserialize(stream);
            m_uniqueIndexDictList = (LeafNodeDictionary<long, BTreeIndexLeafNode>)formatter.Deserialize(stream);
            m_uniqueDescDictList = (LeafNodeDictionary<long, BTreeDescLeafNode>)formatter.Deserialize(stream);
            m_genericItemsDictList = (LeafNodeDictionary<long, GenericItem>)formatter.Deserialize(stream);
            m_IDToNameDictList = (LeafNodeDictionary<int, NameToIDEntry>)formatter.Deserialize(stream);
            return readerObj;
        }

        /// <summary>
        /// Returns true without reading or changing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool thoroughScan()
        {
            return true;
        }

        /// <summary>
        /// Makes sure the root and the IPM subtree IDs are in m_allFolderIDList. 0x20A2 and 0x2142
        /// are treated as a pair: if either one is listed the other is added, and if neither is
        /// listed neither is added. Contains checks keep each ID from being added twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addMissingRootFolder()
        {
            if (!this.m_allFolderIDList.Contains((long)SpecialNIDs.NID_ROOT_FOLDER))
            {
                this.m_allFolderIDList.Add((long)SpecialNIDs.NID_ROOT_FOLDER);
            }
            if (!this.m_allFolderIDList.Contains((long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER))
            {
                this.m_allFolderIDList.Add((long)SpecialNIDs.NID_IPM_SUBTREE_FOLDER);
            }
            if (this.m_allFolderIDList.Contains(0x20A2L) || this.m_allFolderIDList.Contains(0x2142L))
            {
                if (!this.m_allFolderIDList.Contains(0x20A2L))
                {
                    this.m_allFolderIDList.Add(0x20A2L);
                }
                if (!this.m_allFolderIDList.Contains(0x2142L))
                {
                    this.m_allFolderIDList.Add(0x2142L);
                }
            }
        }
    }

    /// <summary>
    /// Lets a saved scan name only the types its writers put in it: primitives, this program's own,
    /// and the collections and DataTable that hold them. Any other type throws before it is made, so
    /// a scan file from elsewhere cannot create objects of its choice.
    /// </summary>
    internal sealed class ScanBinder : SerializationBinder
    {
        /// <summary>
        /// Entries are compared with a generic type's definition name, so
        /// "System.Collections.Generic.Dictionary`2" admits Dictionary&lt;long, GenericItem&gt;
        /// only after its own type arguments have also passed.
        /// </summary>
        private static readonly string[] m_arrAllowedTypes = { "System.Collections.ArrayList", "System.Version", "System.Data.DataTable",
            "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.GenericEqualityComparer`1" };

        /// <summary>
        /// Called for each type name the stream refers to. With throwOnError set, a type that
        /// cannot be resolved throws here instead of coming back as null.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, true);
            if (!isAllowed(type))
                throw new SerializationException("A saved scan does not hold " + typeName + ".");
            return type;
        }

        private static bool isAllowed(Type type)
        {
            // Generic arguments are checked first and recursively, so a single disallowed argument
            // anywhere in a nested generic rejects the whole type.
            foreach (Type argument in type.GetGenericArguments())
            {
                if (!isAllowed(argument))
                    return false;
            }
            // Using the generic definition lets the allowed list name open generic types once
            // instead of each closed form.
            Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
            // A type passes when it is primitive, comes from the same assembly as ScanBinder, or
            // its full name is in the allowed list. For example, long passes as a primitive and
            // GenericItem passes when it is defined in this assembly.
            return definition.IsPrimitive || definition.Assembly == typeof(ScanBinder).Assembly || Array.IndexOf(m_arrAllowedTypes, definition.FullName) != -1;
        }
    }
}
