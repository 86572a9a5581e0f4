namespace PrinoVex.Recovery.Email
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class PSTReader64Bit : PSTReaderManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addDefaultFolderObject(long folderID, ref DataTable p_dTblFolders)
        {
            BTreeDescLeafNode node;
            DataRow row = p_dTblFolders.NewRow();
            try
            {
                int parentID;
                BTreeDescLeafNode node2;
                if (!p_dTblFolders.Columns.Contains("Folder ID"))
                {
                    p_dTblFolders.Columns.Add("Folder ID", typeof(string));
                }
                if (p_dTblFolders.Columns.Contains("Folder ID"))
                {
                    row["Folder ID"] = folderID.ToString();
                }
                if (!p_dTblFolders.Columns.Contains("3001"))
                {
                    p_dTblFolders.Columns.Add("3001", typeof(string));
                }
                if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(folderID, out node))
                {
                    if ((node.ParentID < 290) || (node.ParentID > 0x200024))
                    {
                        return;
                    }
                    if (p_dTblFolders.Columns.Contains("3001"))
                    {
                        row["3001"] = "Recovered folder " + PSTReaderManager.m_RecoveredFolderCount++;
                    }
                }
                else
                {
                    if (p_dTblFolders.Columns.Contains("3001"))
                    {
                        row["3001"] = "Orphan folder " + PSTReaderManager.m_OrphanFolderCount++;
                    }
                    // By default an orphan is attached under 0x8022. The well-known root IDs below
                    // get fixed names and parents instead, and they give back the orphan number
                    // they took, so orphan numbering stays consecutive.
                    parentID = 0x8022;
                    if (folderID == ((long)0x122L))
                    {
                        parentID = 0x122;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "IPMRoot";
                        }
                    }
                    else if (folderID == ((long)0x20A2L))
                    {
                        parentID = 0x122;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "Root - Mailbox";
                        }
                    }
                    else if (folderID == ((long)0x2142L))
                    {
                        parentID = 0x20A2;
                        PSTReaderManager.m_OrphanFolderCount--;
                        if (p_dTblFolders.Columns.Contains("3001"))
                        {
                            row["3001"] = "IPM_SUBTREE";
                        }
                    }
                    else if (folderID == ((long)0x8022L))
                    {
                        // 0x8022 becomes the top folder, parented to 290, only when neither 0x2142
                        // nor 0x20A2 exists. Otherwise it hangs under 0x2142.
                        if (!PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x2142L, out node) && !PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x20A2L, out node))
                        {
                            parentID = 290;
                            PSTReaderManager.m_OrphanFolderCount--;
                            if (p_dTblFolders.Columns.Contains("3001"))
                            {
                                row["3001"] = "Top of Personal Folders";
                            }
                        }
                        else
                        {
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
                        else if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(0x8022L, out node) && (node.ParentID == 290))
                        {
                            parentID = 0x8022;
                        }
                    }
                    node2 = new BTreeDescLeafNode();
                    node2.FileOffset = 0L;
                    node2.Id = folderID;
                    node2.DescID = 0L;
                    node2.ListID = 0L;
                    node2.Unknown2 = 0;
                    node2.ParentID = parentID;
                    // Add throws on a duplicate key. That cannot happen here, because this branch
                    // runs only when TryGetValue has failed.
                    PSTReaderManager.m_uniqueDescDictList.Add(folderID, node2);
                }
                p_dTblFolders.Rows.Add(row);
            }
            catch (Exception exception)
            {
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readContentFolderBlock(long fID, long conFID, ref DataTable p_dTblEmail)
        {
            bool flag = false;
            BTreeDescLeafNode node;
            DataTable p_dTblContext = new DataTable();
            int num = 0;
            DataRow row = null;
            DataRow row2 = null;
            try
            {
                if (p_dTblEmail == null)
                {
                    p_dTblEmail = new DataTable();
                }
                if (PSTReaderManager.m_uniqueDescDictList.TryGetValue(conFID, out node) && readFolderTableContext(node, ref p_dTblContext))
                {
                    row = null;
                    row2 = null;
                    if (!p_dTblEmail.Columns.Contains("Folder ID"))
                    {
                        p_dTblEmail.Columns.Add("Folder ID");
                    }
                    if (!p_dTblEmail.Columns.Contains("67f2"))
                    {
                        p_dTblEmail.Columns.Add("67f2");
                    }
                    for (num = 0; num < p_dTblContext.Rows.Count; num++)
                    {
                        row = p_dTblContext.Rows[num];
                        row2 = p_dTblEmail.NewRow();
                        row2["Folder ID"] = fID.ToString();
                        if (p_dTblEmail.Columns.Contains("67f2"))
                        {
                            // The 67f2 column is read from the context table without checking that
                            // it exists there, so a table without that column throws and is
                            // handled by the catch.
                            row2["67f2"] = p_dTblContext.Rows[num]["67f2"];
                        }
                        p_dTblEmail.Rows.Add(row2);
                    }
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readHiearachyFolderBlock(long fID, long hierFID, ref DataTable p_dTblHierarchy)
        {
            bool flag = false;
            BTreeDescLeafNode node;
            DataTable p_dTblContext = new DataTable();
            int num = 0;
            DataRow row = null;
            try
            {
                if (p_dTblHierarchy == null)
                {
                    p_dTblHierarchy = new DataTable();
                }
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
                    for (num = 0; num < p_dTblContext.Rows.Count; num++)
                    {
                        row = p_dTblHierarchy.NewRow();
                        row["Folder ID"] = fID.ToString();
                        row["Hierarchy Folder ID"] = hierFID.ToString();
                        if (p_dTblContext.Columns.Contains("67f2"))
                        {
                            row["67f2"] = p_dTblContext.Rows[num]["67f2"];
                        }
                        if (p_dTblContext.Columns.Contains("3001"))
                        {
                            row["3001"] = p_dTblContext.Rows[num]["3001"];
                        }
                        p_dTblHierarchy.Rows.Add(row);
                    }
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                PSTReaderManager.m_objLogFile.Fatal(exception.Message);
                PSTReaderManager.m_objLogFile.Fatal(exception.StackTrace);
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkOffsetErrorsNSearchObjects()
        {
            long key;
            bool flag;
            bool flag2;
            int num;
            ulong iD;
            ulong num3;
            GenericItem item;
            BTreeIndexLeafNode node;
            ArrayList items;
            ArrayList ids;
            int num4;
            KeyValuePair<long, BTreeIndexLeafNode> pair;
            GenericItem ele;
            FileInfo info;
            StreamWriter sw;
            BTreeIndexLeafNode node2;
            BTreeIndexLeafNode node3;
            Exception ex;
            FileInfo info2;
            StreamWriter writer2;
            long num7;
            KeyValuePair<long, GenericItem> pair2;
            GenericItem item2;
            IEnumerator enumerator2;
            try
            {
                flag = false;
                flag2 = false;
                num = 0;
                iD = 0L;
                num3 = 0L;
                items = new ArrayList();
                ids = new ArrayList();
                num4 = 0;
                PrinoVexDictEnum<long, BTreeIndexLeafNode> enumerator = PSTReaderManager.m_uniqueIndexDictList.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        pair = (KeyValuePair<long, BTreeIndexLeafNode>)enumerator.Current;
                        key = pair.Key;
                        node = PSTReaderManager.m_uniqueIndexDictList[pair.Key];
                        num4++;
                        if (PSTReaderManager.m_genericItemsDictList.ContainsKey(key))
                        {
                            flag = false;
                            flag2 = false;
                            item = PSTReaderManager.m_genericItemsDictList[key];
                            // The index offset is accepted when it equals the generic item's own
                            // offset or the offset of one of its children.
                            if (node.Offset == item.FileOffset)
                            {
                                flag = true;
                            }
                            if ((item.ChildNodes != null) && !flag)
                            {
                                enumerator2 = item.ChildNodes.GetEnumerator();
                                try
                                {
                                    while (enumerator2.MoveNext())
                                    {
                                        ele = (GenericItem)enumerator2.Current;
                                        if (node.Offset != ele.FileOffset)
                                        {
                                            continue;
                                        }
                                        flag2 = true;
                                        break;
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable = enumerator2 as IDisposable;
                                    if (disposable != null)
                                    {
                                        disposable.Dispose();
                                    }
                                }
                                // An item with children where no offset matches goes into the
                                // conflict list for the debug report; the index offset is left
                                // untouched in that case. Adding the same key twice throws, so
                                // this relies on each index key being visited once per call.
                                if (!flag2)
                                {
                                    PSTReaderManager.m_genericConflictItemsDictList.Add(key, item);
                                }
                            }
                            // Only a childless item whose offset differs has its index offset
                            // overwritten by the scanned offset. The node is removed and added
                            // again so the dictionary holds the updated value under the same key.
                            if (!flag && (item.ChildNodes == null))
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
                                num3 = (ulong)(iD = (ulong)node.Id);
                            }
                            if (((ulong)node.Id) < iD)
                            {
                                iD = (ulong)node.Id;
                            }
                            else if (((ulong)node.Id) > num3)
                            {
                                num3 = (ulong)node.Id;
                            }
                        }
                    }
                }
                finally
                {
                    IDisposable disposable2 = enumerator as IDisposable;
                    if (disposable2 != null)
                    {
                        disposable2.Dispose();
                    }
                }
                if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
                {
                    object[] args;
                    try
                    {
                        info = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Not found Indexs.csv");
                        sw = info.CreateText();
                        sw.WriteLine("ID,file offset,ItemType,Size,No of Childs");
                        enumerator2 = items.GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                node2 = (BTreeIndexLeafNode)enumerator2.Current;
                                StreamWriter writer4 = sw;
                                string format = "{0},{1},{2},{3}";
                                // Four values are written under a five-column header, and the size
                                // lands in the ItemType column.
                                args = new object[] { node2.Id, node2.Offset, node2.Size, (node2.ChildNodes == null) ? 0 : node2.ChildNodes.Count };
                                writer4.WriteLine(format, args);
                                if (node2.ChildNodes != null)
                                {
                                    IEnumerator enumerator3 = node2.ChildNodes.GetEnumerator();
                                    try
                                    {
                                        while (enumerator3.MoveNext())
                                        {
                                            node3 = (BTreeIndexLeafNode)enumerator3.Current;
                                            StreamWriter writer5 = sw;
                                            string str2 = "{0},{1},{2},{3}";
                                            args = new object[] { node2.Id, node2.Offset, node2.Size, (node2.ChildNodes == null) ? 0 : node2.ChildNodes.Count };
                                            writer5.WriteLine(str2, args);
                                        }
                                    }
                                    finally
                                    {
                                        IDisposable disposable3 = enumerator3 as IDisposable;
                                        if (disposable3 != null)
                                        {
                                            disposable3.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable4 = enumerator2 as IDisposable;
                            if (disposable4 != null)
                            {
                                disposable4.Dispose();
                            }
                        }
                        sw.Close();
                        sw = null;
                        info = null;
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    try
                    {
                        info2 = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\Not found Indexs ID.csv");
                        writer2 = info2.CreateText();
                        writer2.WriteLine("ID");
                        ids.Sort();
                        enumerator2 = ids.GetEnumerator();
                        try
                        {
                            while (enumerator2.MoveNext())
                            {
                                num7 = (long)enumerator2.Current;
                                writer2.WriteLine("{0}", num7);
                            }
                        }
                        finally
                        {
                            IDisposable disposable5 = enumerator2 as IDisposable;
                            if (disposable5 != null)
                            {
                                disposable5.Dispose();
                            }
                        }
                        writer2.Close();
                        writer2 = null;
                        info2 = null;
                    }
                    catch (Exception exception2)
                    {
                        ex = exception2;
                    }
                    try
                    {
                        info = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\generic Conflict Items.csv");
                        sw = info.CreateText();
                        sw.WriteLine("ID,file offset,ItemType,Size,No of Childs");
                        PrinoVexDictEnum<long, GenericItem> enumerator4 = PSTReaderManager.m_genericConflictItemsDictList.GetEnumerator();
                        try
                        {
                            while (enumerator4.MoveNext())
                            {
                                pair2 = (KeyValuePair<long, GenericItem>)enumerator4.Current;
                                // The key is written on its own line before each conflict row.
                                sw.WriteLine("{0}", pair2.Key);
                                StreamWriter writer6 = sw;
                                string str3 = "{0},{1},{2},{3},{4}";
                                args = new object[] { pair2.Value.Id, pair2.Value.FileOffset, pair2.Value.itemType, pair2.Value.size, (pair2.Value.ChildNodes == null) ? 0 : pair2.Value.ChildNodes.Count };
                                writer6.WriteLine(str3, args);
                                if (pair2.Value.ChildNodes != null)
                                {
                                    IEnumerator enumerator5 = pair2.Value.ChildNodes.GetEnumerator();
                                    try
                                    {
                                        while (enumerator5.MoveNext())
                                        {
                                            item2 = (GenericItem)enumerator5.Current;
                                            StreamWriter writer7 = sw;
                                            string str4 = "{0},{1},{2},{3},{4}";
                                            args = new object[] { item2.Id, item2.FileOffset, item2.itemType, item2.size, 0 };
                                            writer7.WriteLine(str4, args);
                                        }
                                    }
                                    finally
                                    {
                                        IDisposable disposable6 = enumerator5 as IDisposable;
                                        if (disposable6 != null)
                                        {
                                            disposable6.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            IDisposable disposable7 = enumerator4 as IDisposable;
                            if (disposable7 != null)
                            {
                                disposable7.Dispose();
                            }
                        }
                        sw.Close();
                        sw = null;
                        info = null;
                    }
                    catch (Exception exception3)
                    {
                        ex = exception3;
                    }
                }
                return true;
            }
            catch (Exception exception4)
            {
                ex = exception4;
                PSTReaderManager.m_objLogFile.Fatal("checkOffsetErrorsNSearchObjects : Exception : " + ex.Message);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool findObjectsWithID(ArrayList p_AlistObj, ulong p_MinID, ulong p_MaxID)
        {
            IEnumerator enumerator;
            Dictionary<long, lostObj> dictionary = new Dictionary<long, lostObj>();
            ushort num = 0;
            uint num2 = 0;
            ulong num3 = 0L;
            int num4 = 0;
            int num5 = 0;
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
                num4 = 0;
                while ((PSTReaderManager.m_fileStream.Position <= PSTReaderManager.m_fileSize) && ((buffer = PSTReaderManager.m_BinaryReader.ReadBytes(100000)).Length > 0))
                {
                    try
                    {
                        stream = new MemoryStream(buffer);
                        reader = new BinaryReader(stream);
                        // Slides one byte at a time and stops 7 bytes before the end of the
                        // buffer, so ReadUInt64 always has 8 bytes available.
                        for (num4 = 0; num4 < (buffer.Length - 7); num4++)
                        {
                            stream.Position = num4;
                            num3 = reader.ReadUInt64();
                            // A candidate is skipped when the 8-byte value lies outside p_MinID
                            // to p_MaxID or when fewer than 9 bytes precede it in the buffer,
                            // since the 16-bit size field is read from 8 bytes before the match.
                            if (((num3 < p_MinID) || (num3 > p_MaxID)) || ((num4 - 8) <= 0))
                            {
                                continue;
                            }
                            stream.Position = num4 - 8;
                            num = reader.ReadUInt16();
                            // Size values above 0x2000 are rejected before the list of IDs is
                            // searched, which keeps that inner loop off most byte positions.
                            if (num > 0x2000)
                            {
                                continue;
                            }
                            for (num5 = p_AlistObj.Count - 1; num5 >= 0; num5--)
                            {
                                if (((long)num3 == (long)p_AlistObj[num5]) && ((num4 - 8) > 0))
                                {
                                    BTreeIndexLeafNode indexNode = new BTreeIndexLeafNode();
                                    PSTReaderManager.m_uniqueIndexDictList.TryGetValue((long)p_AlistObj[num5], out indexNode);
                                    // A match only counts when the 16-bit value 8 bytes before the
                                    // ID equals the size recorded in the index node, so a random
                                    // 8-byte value that happens to equal an ID is not taken as an
                                    // object.
                                    if (num == indexNode.Size)
                                    {
                                        lostObj obj2 = default(lostObj);
                                        // The first offset found for an ID becomes the object's
                                        // main offset, and every later match for the same ID is
                                        // collected in childOffsets.
                                        if (dictionary.TryGetValue((long)p_AlistObj[num5], out obj2))
                                        {
                                            if (obj2.childOffsets == null)
                                            {
                                                obj2.childOffsets = new ArrayList();
                                            }
                                            // The absolute file offset of a match is the stream
                                            // position after the read, minus the buffer length,
                                            // plus the index inside the buffer. For example,
                                            // position 300000 after reading 100000 bytes with a
                                            // match at index 40 gives offset 200040.
                                            obj2.childOffsets.Add((PSTReaderManager.m_fileStream.Position - buffer.Length) + num4);
                                        }
                                        else
                                        {
                                            obj2.offset = (PSTReaderManager.m_fileStream.Position - buffer.Length) + num4;
                                            dictionary.Add((long)p_AlistObj[num5], obj2);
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
                            PSTReaderManager.m_fileStream.Position -= 15L;
                        }
                    }
                    catch (Exception exception)
                    {
                        PSTReaderManager.m_objLogFile.Fatal("findObjectsWithID: Exception at file offset : " + PSTReaderManager.m_fileStream.Position.ToString() + "file size : " + PSTReaderManager.m_fileSize.ToString() + "; Exception 1: " + exception.Message);
                        if (PSTReaderManager.m_fileSize >= PSTReaderManager.m_fileStream.Position)
                        {
                            break;
                        }
                    }
                }
                PSTReaderManager.m_objLogFile.Info("findObjectsWithID: File scanned successfully");
            }
            catch (Exception exception2)
            {
                PSTReaderManager.m_objLogFile.Fatal("findObjectsWithID: Exception scanning file; Exception 2: " + exception2.Message);
            }
            if (Directory.Exists(@"c:\Prinovex-Debug-Point-AddressBook"))
            {
                try
                {
                    FileInfo info = new FileInfo(@"c:\Prinovex-Debug-Point-AddressBook\findObjectsWithID.csv");
                    StreamWriter writer = info.CreateText();
                    writer.WriteLine("offset");
                    Dictionary<long, lostObj>.Enumerator enumerator2 = dictionary.GetEnumerator();
                    try
                    {
                        while (enumerator2.MoveNext())
                        {
                            KeyValuePair<long, lostObj> current = enumerator2.Current;
                            writer.WriteLine("{0}", current.Value.offset);
                            if (current.Value.childOffsets != null)
                            {
                                enumerator = current.Value.childOffsets.GetEnumerator();
                                try
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        long num7 = (long)enumerator.Current;
                                        writer.Write("{0}", num7);
                                    }
                                }
                                finally
                                {
                                    IDisposable disposable = enumerator as IDisposable;
                                    if (disposable != null)
                                    {
                                        disposable.Dispose();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        enumerator2.Dispose();
                    }
                    writer.Close();
                    writer = null;
                    info = null;
                }
                catch (Exception)
                {
                }
            }
            dictionary.Clear();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SerializeToXml<T>(T obj, string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream stream = new FileStream(fileName, FileMode.Create);
            serializer.Serialize(stream, obj);
            stream.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T DeserializeFromXml<T>(string xmlFileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            TextReader reader = new StreamReader(xmlFileName);
            T local2 = (T)serializer.Deserialize(reader);
            reader.Close();
            return local2;
        }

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
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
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
            BinaryFormatter formatter = new BinaryFormatter();
            PSTReader64Bit readerObj = (PSTReader64Bit)formatter.Deserialize(stream);
            object[] fileInfo = (object[])formatter.Deserialize(stream);
            if (m_fileStream != null)
                m_fileStream.Close();
            m_fileStream = new FileStream((string)fileInfo[0], FileMode.Open, FileAccess.Read, FileShare.Read);
            m_BinaryReader = new BinaryReader(m_fileStream);
            m_fileSize = m_fileStream.Length;
            m_StrFileName = (string)fileInfo[0];
            m_bRecoverDeletedItems = (bool)fileInfo[1];
            m_iString8CodePage = (int)fileInfo[2];
            m_dTblEmail = (DataTable)formatter.Deserialize(stream);
            m_dTblFolders = (DataTable)formatter.Deserialize(stream);
            m_dTblHierarchy = (DataTable)formatter.Deserialize(stream);
            m_uniqueIndexDictList = (LeafNodeDictionary<long, BTreeIndexLeafNode>)formatter.Deserialize(stream);
            m_uniqueDescDictList = (LeafNodeDictionary<long, BTreeDescLeafNode>)formatter.Deserialize(stream);
            m_genericItemsDictList = (LeafNodeDictionary<long, GenericItem>)formatter.Deserialize(stream);
            m_IDToNameDictList = (LeafNodeDictionary<int, NameToIDEntry>)formatter.Deserialize(stream);
            return readerObj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool thoroughScan()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addMissingRootFolder()
        {
            if (!this.m_allFolderIDList.Contains(290L))
            {
                this.m_allFolderIDList.Add(290L);
            }
            if (!this.m_allFolderIDList.Contains(0x8022L))
            {
                this.m_allFolderIDList.Add(0x8022L);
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
}
