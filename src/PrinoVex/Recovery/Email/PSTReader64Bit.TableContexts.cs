/*
 * Reads a mail-store file's table contexts and subnode lists from the shared file stream
 * (m_fileStream, read through m_BinaryReader), resolving each block id through
 * m_uniqueIndexDictList to an offset and size. readSubnodeLeafBlock appends the entries of a
 * subnode leaf block to a MessageItem's SLNodes. readLTPDirectData collects one entry's data
 * blocks, through up to two levels of id lists, then decodes and joins them into
 * ListDNodesItemsData. readFolderTableContext fills a DataTable by calling readDescBlock,
 * readListBlock, read7CRows and Read7CRowsFromMessageItem in that order. readTableContext parses
 * one decoded block itself into a DataTable with one column per property id and one row per
 * fixed-width record. The code that reads the file seeks to an absolute offset before reading, and
 * failures are logged through m_objLogFile and reported mostly by return value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Text;
using log4net;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Linq;
using PrinoVex.Recovery;
using PrinoVex.Recovery.Email;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region Class Methods

        /// <summary>
        /// Resolves childNode.DescID to a block and follows it according to the type that
        /// getEncryptionType reports: type 4 is read as a list of list blocks, type 3 as a list of
        /// data blocks, and type 7 as one data block. The steps fall through, so a type 4 block
        /// also runs the type 3 and type 7 steps on what it collected. The decoded bytes of all
        /// data blocks, in list order, are stored under childNode.Id. Returns false only on a
        /// failed type lookup, a count mismatch or an implausible size; an unknown id, any other
        /// type or an exception still returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readLTPDirectData(int p_iEncryption, ref MessageItem p_contTblObj, SubnodeLeafEntry childNode)
        {
            if (childNode.DescID > 0 && m_uniqueIndexDictList.TryGetValue(childNode.DescID, out var indexNode))
            {
                ArrayList directDataMetaArr = null;
                ArrayList directDataArr = null;
                int encryptionType = 0;
                try
                {
                    // getEncryptionType fills encryptionType for indexNode; if it fails, the
                    // subnode is rejected.
                    if (!getEncryptionType(ref encryptionType, ref indexNode))
                        return false;

                    if (encryptionType == 4)
                    {
                        // The list block starts with an 8-byte header: a 16-bit signature, a
                        // 16-bit entry count and a 32-bit size. The size is kept as the item's
                        // Size.
                        m_fileStream.Seek(indexNode.Offset, SeekOrigin.Begin);

                        int compressedTrailerSignature = (int)(m_BinaryReader.ReadInt16() & 0xffff);
                        int compressedEntryCount = (int)(m_BinaryReader.ReadInt16() & 0xffff);
                        uint compressedDataSize = m_BinaryReader.ReadUInt32();
                        p_contTblObj.Size = (int)compressedDataSize;

                        directDataMetaArr = new ArrayList();
                        // Entry ids start right after the header. The loop also stops once fewer
                        // than 8 bytes remain in the file, so a truncated block ends the list
                        // early.
                        m_fileStream.Seek(indexNode.Offset + 8, SeekOrigin.Begin);

                        for (int compressedEntry = 0; compressedEntry < compressedEntryCount && (m_fileStream.Position + 8) < m_fileStream.Length; ++compressedEntry)
                        {
                            long directDataDescId = 0;
                            BTreeIndexLeafNode directDataNode = new BTreeIndexLeafNode();

                            directDataDescId = readID(m_BinaryReader);
                            // Masking with 0x7FFFFFFFFFFFFFFE clears the top bit and the lowest
                            // bit before the lookup, e.g. an id of 0x25 becomes 0x24.
                            directDataDescId = directDataDescId & 0x7FFFFFFFFFFFFFFE;

                            if (directDataDescId > 0 && m_uniqueIndexDictList.TryGetValue(directDataDescId, out directDataNode))
                            {
                                directDataMetaArr.Add(directDataNode);
                            }
                            else
                            {
                                // An unresolvable id stops the scan; the count check below then
                                // rejects the whole subnode.
                                break;
                            }
                        }

                        // Every listed id must resolve, e.g. a count of 3 with only 2 found
                        // returns false.
                        if (directDataMetaArr != null && directDataMetaArr.Count != compressedEntryCount)
                            return false;
                    }

                    // Runs for a type 3 block, or with the list blocks found under a type 4 block;
                    // in the type 3 case indexNode itself is the only list block.
                    if (encryptionType == 3 || directDataMetaArr != null)
                    {
                        if (directDataMetaArr == null)
                        {
                            directDataMetaArr = new ArrayList();
                            directDataMetaArr.Add(indexNode);
                        }
                        directDataArr = new ArrayList();
                        // Sums the entry counts of all list blocks, e.g. two blocks with 5 and 3
                        // entries expect 8 data-block ids.
                        int compressedDataSize = 0;
                        uint compressedLogicalSize = 0;

                        foreach (BTreeIndexLeafNode compressedEntry in directDataMetaArr)
                        {
                            // Each list block has the same 8-byte header as above, and its ids are
                            // read from offset + 8.
                            m_fileStream.Seek(compressedEntry.Offset, SeekOrigin.Begin);

                            int compressedTrailerSignature = (int)(m_BinaryReader.ReadInt16() & 0xffff);
                            int compressedEntryCount = (int)(m_BinaryReader.ReadInt16() & 0xffff);
                            uint compressedDataSizeInNode = m_BinaryReader.ReadUInt32();

                            compressedDataSize += compressedEntryCount;
                            compressedLogicalSize += compressedDataSizeInNode;

                            m_fileStream.Seek(compressedEntry.Offset + 8, SeekOrigin.Begin);
                            for (int dataNode = 0; dataNode < compressedEntryCount && (m_fileStream.Position + 8) < m_fileStream.Length; ++dataNode)
                            {
                                long directDataDescId = 0;
                                BTreeIndexLeafNode directDataNode = new BTreeIndexLeafNode();

                                directDataDescId = readID(m_BinaryReader);
                                directDataDescId = directDataDescId & 0x7FFFFFFFFFFFFFFE;

                                if (directDataDescId > 0 && m_uniqueIndexDictList.TryGetValue(directDataDescId, out directDataNode))
                                {
                                    directDataArr.Add(directDataNode);
                                }
                                else
                                {
                                    // A missing id ends only this list block; the total count
                                    // check below decides whether the subnode fails.
                                    m_objLogFile.Fatal("Direct data  not found ");
                                    break;
                                }
                            }
                        }

                        // Any shortfall across the list blocks rejects the subnode before any
                        // bytes are decoded.
                        if (directDataArr != null && directDataArr.Count != compressedDataSize)
                            return false;
                    }
                    // Reached for a type 7 block, or after the list steps produced data-block
                    // nodes.
                    if (encryptionType == 7 || directDataArr != null)
                    {
                        // The decoding mode is taken from p_contTblObj.EnryptionType when it is 0,
                        // 1, 2, 8, 9 or 10, and is 1 otherwise; encryptionType is reused to carry
                        // it.
                        if (p_contTblObj.EnryptionType == 0 || p_contTblObj.EnryptionType == 1 || p_contTblObj.EnryptionType == 2 || p_contTblObj.EnryptionType == 8 || p_contTblObj.EnryptionType == 9 || p_contTblObj.EnryptionType == 10)
                        {
                            encryptionType = p_contTblObj.EnryptionType;
                        }
                        else
                        {
                            encryptionType = 1;
                        }

                        // A type 7 block is its own single data block.
                        if (directDataArr == null)
                        {
                            directDataArr = new ArrayList();
                            directDataArr.Add(indexNode);
                        }
                        // Sizes are summed first so that one buffer can hold everything, e.g.
                        // blocks of 8000 and 4000 bytes give a 12000-byte buffer. A negative size,
                        // or a running total that would pass the file length, returns false.
                        int totBytes = 0;
                        foreach (BTreeIndexLeafNode LTPDirectNode in directDataArr)
                        {
                            if (LTPDirectNode.Size < 0 || (long)totBytes + LTPDirectNode.Size > m_fileStream.Length)
                                return false;
                            totBytes += LTPDirectNode.Size;
                        }

                        int totReadBytes = 0;
                        byte[] decryptedBytes = new byte[totBytes];
                        byte[] temArr = new byte[0];
                        // Each block is decoded into its own array and copied at the running
                        // offset, so block order in directDataArr is byte order in the result. If
                        // a block fails to decode, the loop stops and the rest of decryptedBytes
                        // stays zero, but the buffer is still stored.
                        foreach (BTreeIndexLeafNode LTPDirectNode in directDataArr)
                        {
                            temArr = new byte[LTPDirectNode.Size];
                            if (!decryptNodePageSimple(encryptionType, LTPDirectNode, ref temArr))
                                break;
                            Array.Copy(temArr, 0, decryptedBytes, totReadBytes, temArr.Length);
                            totReadBytes += temArr.Length;
                        }
                        // The joined bytes are stored under the subnode's Id, not its DescID.
                        // ListDNodesItemsData must already exist on the item, as
                        // readFolderTableContext creates it before reading a list block.
                        MessageItem.ListDNodeItem listNode = new MessageItem.ListDNodeItem();
                        listNode.RawData = decryptedBytes;
                        p_contTblObj.ListDNodesItemsData.Add(childNode.Id, listNode);
                    }

                }
                catch (Exception exp)
                {
                    // The catch logs how many blocks had been collected at each level, then falls
                    // through to return true.
                    if (directDataArr != null)
                        m_objLogFile.Fatal("Index Nodes Count =  " + directDataArr.Count.ToString());
                    if (directDataMetaArr != null)
                        m_objLogFile.Fatal("XBlock Nodes Count = " + directDataMetaArr.Count.ToString());
                    m_objLogFile.Fatal(exp.Message);
                    m_objLogFile.Fatal(exp.StackTrace);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills p_dataTable, creating it if null, from the table stored under a descriptor node.
        /// The block at DescID is read by readDescBlock and the optional block at ListID by
        /// readListBlock. Rows are then parsed by read7CRows and copied into the table by
        /// Read7CRowsFromMessageItem, each handed the item that the block reads filled. Returns
        /// false if a step fails or throws. A DescID that is zero, unknown or past the end of the
        /// file skips readDescBlock without failing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readFolderTableContext(BTreeDescLeafNode p_TableNodeObj, ref DataTable p_dataTable)
        {
            if (p_dataTable == null)
            {
                p_dataTable = new DataTable();
            }
            // blockIndex is set by readDescBlock, then stored as the item's decoding mode and
            // passed on to readListBlock.
            int blockIndex = 0;
            try
            {
                int listCount = 0;
                long nodeDescId = p_TableNodeObj.DescID;
                long nodeListId = p_TableNodeObj.ListID;

                // Read data record of the node
                MessageItem nContTblObj = new MessageItem();
                BTreeIndexLeafNode descNodeRecord = new BTreeIndexLeafNode();
                // The && chain calls readDescBlock only when the id resolves and offset + size
                // fits in the file; only a failing readDescBlock returns false here.
                if (nodeDescId > 0 && m_uniqueIndexDictList.TryGetValue(nodeDescId, out descNodeRecord)
                    && descNodeRecord.Offset + descNodeRecord.Size <= m_fileStream.Length
                    && !readDescBlock(ref listCount, ref blockIndex, ref descNodeRecord, ref nContTblObj))
                    return false;
                // Kept on the item, as the other readers do, so row data in a sub-node is
                // decoded the same way as this block.
                nContTblObj.EnryptionType = blockIndex;
                BTreeIndexLeafNode descListNodeRecord = new BTreeIndexLeafNode();
                if (nodeListId > 0 && m_uniqueIndexDictList.TryGetValue(nodeListId, out descListNodeRecord)
                    && descListNodeRecord.Offset + descListNodeRecord.Size <= m_fileStream.Length)
                {
                    // A fresh dictionary is created only when a list block exists, so that the
                    // subnode data readListBlock produces has a place to go.
                    nContTblObj.ListDNodesItemsData = new LeafNodeDictionary<long, MessageItem.ListDNodeItem>();
                    if (!readListBlock(ref blockIndex, ref descListNodeRecord, ref nContTblObj))
                        return false;
                }

                // Read 7C rows
                if (!read7CRows(ref nContTblObj))
                    return false;

                // Write Data Rows to Data Table
                Read7CRowsFromMessageItem(ref nContTblObj, ref p_dataTable);

                // Drops the page buffers held by the item once the rows are in the table.
                nContTblObj.ByteArrPages = null;
                return true;
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal(exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Builds p_dataTable from one block decoded with p_iEncryption. It checks the block
        /// header, loads the offset map, reads the table header and column descriptors, slices the
        /// row area into fixed-width rows and turns each cell into a string. Variable-size values
        /// are 4-byte references into the same block, resolved through the offset map. Returns
        /// false on a decode failure, a block under 8 bytes, an offset map past 0x2000, a short row
        /// area or an exception outside the table-writing step. An unknown DescID or a header that
        /// fails the check returns true with an empty table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readTableContext(int p_iEncryption, SubnodeLeafEntry childNode, out DataTable p_dataTable)
        {
            // Set before anything else so that every return, including the early ones, leaves a
            // non-null table.
            p_dataTable = new DataTable();

            if (childNode.DescID > 0 && m_uniqueIndexDictList.TryGetValue(childNode.DescID, out var indexNode))
            {
                int totRead = 0;
                int tcOSIGVERSION = 0;
                int tcSignature = 0;
                int tcNumCols = 0;
                int tcSize = 0;
                byte[] tcInfoBytes = null;
                Stream tcInfoBytesStream = null;
                BinaryReader TCBytesReader = null;

                try
                {
                    tcInfoBytes = null;
                    tcInfoBytesStream = null;
                    TCBytesReader = null;
                    if (!decryptNodePageSimple(p_iEncryption, indexNode, ref tcInfoBytes))
                        return false;

                    tcInfoBytesStream = new MemoryStream(tcInfoBytes);
                    TCBytesReader = new BinaryReader(tcInfoBytesStream);

                    if (tcInfoBytes.Length < 8)
                        return false;

                    tcInfoBytesStream.Seek(0, SeekOrigin.Begin);
                    tcSignature = (int)(TCBytesReader.ReadByte() & 0xff);
                    tcNumCols = (int)(TCBytesReader.ReadByte() & 0xff);

                    // Re-read from the start as 16-bit fields. The first is the offset of the
                    // offset map, the second must be 0x7CEC, and the 32-bit value after them is
                    // the reference to the table header.
                    tcInfoBytesStream.Seek(0, SeekOrigin.Begin);
                    tcOSIGVERSION = (ushort)(TCBytesReader.ReadUInt16() & 0xFFFF);
                    tcSize = (ushort)(TCBytesReader.ReadUInt16() & 0xFFFF);
                    long matchker = TCBytesReader.ReadInt32();
                    totRead = 0;

                    // The map offset must lie in 1..0x1FFF. For example, a map at 0x1F00 with 10
                    // entries passes the bound below, since 0x1F00 + 12 * 2 = 0x1F18.
                    if (tcOSIGVERSION > 0 && tcOSIGVERSION < 0x2000 && tcSize == 0x7CEC)
                    {
                        tcInfoBytesStream.Seek(tcOSIGVERSION, SeekOrigin.Begin);
                        short numberOfOffsetsInBlock = TCBytesReader.ReadInt16();
                        if (tcOSIGVERSION + (numberOfOffsetsInBlock + 2) * 2 > 0x2000)
                            return false;

                        int offsetToBeginningOfBlock = 0;
                        ArrayList bytesOffsetArray = new ArrayList();
                        totRead = 0;
                        // Reads the count plus two 16-bit offsets. Item n of the block spans from
                        // bytesOffsetArray[n] to bytesOffsetArray[n + 1], which is how each
                        // reference below is resolved.
                        while (totRead < numberOfOffsetsInBlock + 2)
                        {
                            offsetToBeginningOfBlock = TCBytesReader.ReadInt16();
                            bytesOffsetArray.Add(offsetToBeginningOfBlock);
                            totRead++;
                        }
                        int ibStart = 0;
                        int ibEnd = 0;

                        int hnidBlockType = 0;
                        int hnidIndex = 0;
                        // readRefValue writes a block type to its second argument and a map index
                        // to its third. Only block type 0 with an index inside the map gives a
                        // header position; otherwise the header is read from offset 0.
                        readRefValue((int)matchker, ref hnidBlockType, ref hnidIndex);
                        ibStart = 0;
                        ibEnd = 0;

                        if (hnidBlockType == 0 && hnidIndex >= 0 && hnidIndex + 1 < bytesOffsetArray.Count)
                        {
                            ibStart = (int)bytesOffsetArray[hnidIndex];
                            ibEnd = (int)bytesOffsetArray[hnidIndex + 1];
                        }
                        // The header is 22 bytes: a signature byte, a column count byte, four
                        // 16-bit offsets and three 32-bit values. rgib[2] bounds the column data
                        // offsets kept below, and rgib[3] is the width of one row.
                        MessageItem._7CHeader_Or_TCINFO currTCObj = new MessageItem._7CHeader_Or_TCINFO();
                        tcInfoBytesStream.Seek(ibStart, SeekOrigin.Begin);
                        currTCObj.Signature = TCBytesReader.ReadByte();
                        currTCObj.ColsCount = TCBytesReader.ReadByte();
                        currTCObj.rgib = new short[4];
                        currTCObj.rgib[0] = TCBytesReader.ReadInt16();//2bytes
                        currTCObj.rgib[1] = TCBytesReader.ReadInt16();//4bytes
                        currTCObj.rgib[2] = TCBytesReader.ReadInt16();//6bytes
                        currTCObj.rgib[3] = TCBytesReader.ReadInt16();//8bytes
                        currTCObj.b5Offset_Or_HidRowIndex = TCBytesReader.ReadInt32();
                        currTCObj.Index2Offset_Or_HnidRows = TCBytesReader.ReadInt32();
                        currTCObj.unknown_Or_HidIndex = TCBytesReader.ReadInt32();

                        ArrayList arrRecordData = new ArrayList();
                        int colCnt = 0;
                        // Each column descriptor is 8 bytes. A descriptor whose data offset is
                        // past rgib[2] is still read, which keeps the stream aligned, but it is
                        // not kept and gets no table column.
                        while (colCnt < currTCObj.ColsCount)
                        {
                            MessageItem._7CCol_Or_TCOLDESC currCol = new MessageItem._7CCol_Or_TCOLDESC();
                            currCol.RefType = TCBytesReader.ReadInt16();
                            currCol.ItemType = TCBytesReader.ReadInt16();
                            currCol.DataOffset = TCBytesReader.ReadInt16();
                            currCol.Size = TCBytesReader.ReadByte();
                            currCol.CEB = TCBytesReader.ReadByte();
                            if (currCol.DataOffset <= currTCObj.rgib[2])
                                arrRecordData.Add(currCol);

                            colCnt++;
                        }

                        int dataOffset = 0;
                        int dataBlockType = 0;
                        // As above, the third argument receives the map index used to locate the
                        // row data; the block type is not checked here.
                        readRefValue(currTCObj.Index2Offset_Or_HnidRows, ref dataOffset, ref dataBlockType);

                        ibStart = 0;
                        ibEnd = 0;
                        int dataSize = 0;

                        if (dataBlockType >= 0 && dataBlockType + 1 < bytesOffsetArray.Count)
                        {
                            ibStart = (int)bytesOffsetArray[dataBlockType];
                            ibEnd = (int)bytesOffsetArray[dataBlockType + 1];
                            dataSize = ibEnd - ibStart;
                        }
                        // If the row reference did not resolve, dataSize is 0, nothing is read,
                        // and the table ends up with columns but no rows.
                        byte[] bytesData = null;
                        tcInfoBytesStream.Seek(ibStart, SeekOrigin.Begin);
                        bytesData = TCBytesReader.ReadBytes(dataSize);
                        // A row area cut short by the end of the block rejects the table.
                        if (bytesData.Length != dataSize && dataSize > 0)
                            return false;

                        Stream bytesDataStream = null;
                        BinaryReader bytesDataReader = null;
                        bytesDataStream = new MemoryStream(bytesData);
                        bytesDataReader = new BinaryReader(bytesDataStream);
                        // Row count is the row area divided by the row width, e.g. 120 bytes at 40
                        // bytes per row gives 3 rows; a zero width gives none.
                        int rowCnt = currTCObj.rgib[3] > 0 ? dataSize / currTCObj.rgib[3] : 0;
                        int int32x = 0;
                        ArrayList arrRows = new ArrayList();
                        for (int currRow = 0; currRow < rowCnt; currRow++)
                        {
                            ArrayList arrCols = new ArrayList();
                            foreach (MessageItem._7CCol_Or_TCOLDESC colDesc in arrRecordData)
                            {
                                // Each cell sits at its column offset within its row, e.g. column
                                // offset 8 in row 2 of 40-byte rows is byte 88.
                                bytesDataStream.Seek(colDesc.DataOffset + currRow * currTCObj.rgib[3], SeekOrigin.Begin);
                                MessageItem._7CDataElement dataEle = new MessageItem._7CDataElement();
                                dataEle.RefType = colDesc.RefType;
                                dataEle.ItemType = colDesc.ItemType;
                                dataEle.Data = new byte[] { };

                                // A zero-size column is skipped without adding an element, so that
                                // cell stays empty in the table.
                                if (colDesc.Size <= 0)
                                    continue;

                                #region Data Type is HID
                                // Variable-size types hold a reference in the row. When it
                                // resolves to block type 0 with an index above zero, the cell
                                // bytes are replaced by that item's bytes from the block;
                                // otherwise the raw reference bytes stay. rowCnt was fixed
                                // earlier, so reusing dataSize here does not change the row loop.
                                if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_OBJECT || dataEle.RefType == (int)MessageItem.PropertyTag.PT_UNICODE || dataEle.RefType == (int)MessageItem.PropertyTag.PT_STRING8 || dataEle.RefType == (int)MessageItem.PropertyTag.PT_CLSID || dataEle.RefType == (int)MessageItem.PropertyTag.PT_BINARY || dataEle.RefType == (int)MessageItem.PropertyTag.PT_MV_LONG || dataEle.RefType == (int)MessageItem.PropertyTag.PT_MV_CURRENCY || dataEle.RefType == (int)MessageItem.PropertyTag.PT_MV_UNICODE || dataEle.RefType == (int)MessageItem.PropertyTag.PT_MV_BINARY)
                                {
                                    hnidBlockType = 0;
                                    hnidIndex = 0;
                                    dataEle.Data = bytesDataReader.ReadBytes(colDesc.Size);
                                    int32x = BitConverter.ToInt32(dataEle.Data, 0);
                                    readRefValue(int32x, ref hnidBlockType, ref hnidIndex);
                                    ibStart = 0;
                                    ibEnd = 0;

                                    if (hnidBlockType == 0 && hnidIndex > 0 && hnidIndex + 1 < bytesOffsetArray.Count)
                                    {
                                        ibStart = (int)bytesOffsetArray[hnidIndex];
                                        ibEnd = (int)bytesOffsetArray[hnidIndex + 1];
                                        dataSize = ibEnd - ibStart;
                                        tcInfoBytesStream.Seek(ibStart, SeekOrigin.Begin);
                                        dataEle.Data = TCBytesReader.ReadBytes(dataSize);
                                    }
                                }
                                #endregion Data Type is HID

                                #region Data as Reference
                                else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_short || dataEle.RefType == (int)MessageItem.PropertyTag.PT_LONG || dataEle.RefType == (int)MessageItem.PropertyTag.PT_float || dataEle.RefType == (int)MessageItem.PropertyTag.PT_double || dataEle.RefType == (int)MessageItem.PropertyTag.PT_CURRENCY || dataEle.RefType == (int)MessageItem.PropertyTag.PT_APPTIME || dataEle.RefType == (int)MessageItem.PropertyTag.PT_ERROR || dataEle.RefType == (int)MessageItem.PropertyTag.PT_boolean || dataEle.RefType == (int)MessageItem.PropertyTag.PT_LONGLONG || dataEle.RefType == (int)MessageItem.PropertyTag.PT_SYSTIME)
                                {
                                    // Fixed-size types are kept inline, and only a value wider
                                    // than 8 bytes is treated as a reference and resolved the same
                                    // way. Types in neither list keep an empty byte array.
                                    dataEle.Data = bytesDataReader.ReadBytes(colDesc.Size);
                                    if (colDesc.Size > 8)
                                    {
                                        hnidBlockType = 0;
                                        hnidIndex = 0;
                                        int32x = BitConverter.ToInt32(dataEle.Data, 0);
                                        readRefValue(int32x, ref hnidBlockType, ref hnidIndex);
                                        ibStart = 0;
                                        ibEnd = 0;

                                        if (hnidBlockType == 0 && hnidIndex > 0 && hnidIndex + 1 < bytesOffsetArray.Count)
                                        {
                                            ibStart = (int)bytesOffsetArray[hnidIndex];
                                            ibEnd = (int)bytesOffsetArray[hnidIndex + 1];
                                            dataSize = ibEnd - ibStart;
                                            tcInfoBytesStream.Seek(ibStart, SeekOrigin.Begin);
                                            dataEle.Data = TCBytesReader.ReadBytes(dataSize);
                                        }
                                    }
                                }
                                #endregion Data as Reference
                                arrCols.Add(dataEle);
                            }
                            arrRows.Add(arrCols);
                        }

                        // Writing the table has its own try, so a failure here is logged while the
                        // method still returns true with whatever rows were already added.
                        try
                        {
                            p_dataTable = new DataTable();
                            foreach (MessageItem._7CCol_Or_TCOLDESC colDesc in arrRecordData)
                            {
                                // Column names are the property ids in lowercase hex without a
                                // prefix, e.g. 0x3001 becomes "3001". Two descriptors with the
                                // same id make Columns.Add throw, which ends the writing step.
                                p_dataTable.Columns.Add(colDesc.ItemType.ToString("x"));
                            }

                            foreach (ArrayList arrCols in arrRows)
                            {
                                DataRow r = p_dataTable.NewRow();
                                foreach (MessageItem._7CDataElement dataEle in arrCols)
                                {
                                    // Each cell has its own try: a conversion that throws, e.g.
                                    // too few bytes for the type, is logged and leaves only that
                                    // cell empty.
                                    try
                                    {
                                        string body = string.Empty;
                                        hnidBlockType = 0;
                                        hnidIndex = 0;
                                        string propName = dataEle.ItemType.ToString("x");

                                        if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_short)
                                        {
                                            short dat = BitConverter.ToInt16(dataEle.Data, 0);
                                            r[propName] = dat.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_LONG)
                                        {
                                            int dat = BitConverter.ToInt32(dataEle.Data, 0);
                                            r[propName] = dat.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_float)
                                        {
                                            r[propName] = BitConverter.ToSingle(dataEle.Data, 0).ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_double)
                                        {
                                            r[propName] = BitConverter.ToDouble(dataEle.Data, 0).ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_CURRENCY)
                                        {
                                            r[propName] = BitConverter.ToInt64(dataEle.Data, 0).ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_APPTIME)
                                        {
                                            // The 64-bit value is read as a Windows file time,
                                            // converted to local time and written as text.
                                            DateTime theDate = DateTime.FromFileTime(BitConverter.ToInt64(dataEle.Data, 0));
                                            r[propName] = theDate.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_ERROR)
                                        {
                                            int dat = BitConverter.ToInt32(dataEle.Data, 0);
                                            r[propName] = dat.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_boolean)
                                        {
                                            // Only the first byte is tested, and any non-zero
                                            // value writes "1".
                                            if (BitConverter.ToBoolean(dataEle.Data, 0))
                                            {
                                                r[propName] = "1";
                                            }
                                            else
                                            {
                                                r[propName] = "0";
                                            }
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_LONGLONG)
                                        {
                                            ulong dat = BitConverter.ToUInt64(dataEle.Data, 0);
                                            r[propName] = dat.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_SYSTIME)
                                        {
                                            DateTime theDate = DateTime.FromFileTime(BitConverter.ToInt64(dataEle.Data, 0));
                                            r[propName] = theDate.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_UNICODE)
                                        {
                                            body = Encoding.Unicode.GetString(dataEle.Data);
                                            r[propName] = body;
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_STRING8)
                                        {
                                            // 8-bit strings are converted from the code page in
                                            // m_iString8CodePage to UTF-8 bytes, then decoded.
                                            body = Encoding.UTF8.GetString(Encoding.Convert(Encoding.GetEncoding(m_iString8CodePage), Encoding.UTF8, dataEle.Data));
                                            r[propName] = body;
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_CLSID)
                                        {
                                            // A class id must be exactly 16 bytes; otherwise the
                                            // cell is skipped and left empty.
                                            if (dataEle.Data.Length != 16)
                                                continue;

                                            Guid guid = new Guid(dataEle.Data);
                                            r[propName] = guid.ToString();
                                        }
                                        else if (dataEle.RefType == (int)MessageItem.PropertyTag.PT_BINARY)
                                        {
                                            // Binary values are written as the text that
                                            // hexBytesToString builds from all of their bytes.
                                            StringBuilder body1 = null;
                                            hexBytesToString(dataEle.Data, 0, dataEle.Data.Length, out body1);
                                            r[propName] = body1;
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        m_objLogFile.Error(exp.StackTrace);
                                    }
                                }
                                // Cells with no matching branch above, such as the multi-valued
                                // types and PT_OBJECT, stay unset in the added row.
                                p_dataTable.Rows.Add(r);
                            }
                        }
                        catch (Exception exp)
                        {
                            m_objLogFile.Fatal(exp.Message);
                            m_objLogFile.Fatal(exp.StackTrace);
                        }
                    }
                    return true;
                }
                catch (Exception exp)
                {
                    // The outer catch logs the error, and the method then returns false.
                    m_objLogFile.Fatal(exp.Message);
                    m_objLogFile.Fatal(exp.StackTrace);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the subnode leaf block at p_LIDNode and appends its entries to
        /// p_contTblObj.SLNodes, creating the list if needed, so calls for several leaf blocks
        /// accumulate all their entries. The block header gives the entry count; entries start
        /// IDSize bytes into the block and are 3 * IDSize bytes apart. An entry is kept only if its
        /// DescID resolves and its ListID is zero or resolves. Errors are logged, and entries
        /// already added stay in the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void readSubnodeLeafBlock(ref BTreeIndexLeafNode p_LIDNode, ref MessageItem p_contTblObj)
        {
            m_fileStream.Seek(p_LIDNode.Offset, SeekOrigin.Begin);

            int btreeLeafNodeSignature = (int)(m_BinaryReader.ReadInt16() & 0xffff);
            int noOfEntries = (int)(m_BinaryReader.ReadInt16() & 0xffff);
            int sizeOfEachEntry = m_BinaryReader.ReadInt32();

            int currentBTreeLeafNodeEntry = 0;
            int flag = 0;

            BTreeIndexLeafNode subnodeIDNode = new BTreeIndexLeafNode();
            BTreeIndexLeafNode subnodeDataNode = new BTreeIndexLeafNode();

            if (p_contTblObj.SLNodes == null)
                p_contTblObj.SLNodes = new ArrayList();

            var p_leafNodeValues = p_contTblObj.SLNodes;

            bool IDNodeRecordFound = false;
            bool dataNodeRecordFound = false;

            try
            {
                long seek_position = p_LIDNode.Offset + IDSize;

                // Fetch each node one by one and save it to the p_leafNodeValues store.
                for (currentBTreeLeafNodeEntry = 0; currentBTreeLeafNodeEntry < noOfEntries && (seek_position + 3 * IDSize) < m_fileStream.Length; ++currentBTreeLeafNodeEntry)
                {
                    // Seeking to the computed position for each entry keeps entries aligned,
                    // however many bytes the previous reads consumed.
                    m_fileStream.Seek(seek_position, SeekOrigin.Begin);
                    SubnodeLeafEntry leafNodeRecord = new SubnodeLeafEntry();

                    // The entry's file position is recorded before any of its fields are read.
                    leafNodeRecord.FileOffset = m_fileStream.Position;
                    // The id is the low 32 bits of the first field. The 32 bits after it (none in
                    // ANSI) are read only to reach the data id.
                    leafNodeRecord.Id = m_BinaryReader.ReadInt32() & 0xffffffff;
                    flag = readPadding(m_BinaryReader);
                    leafNodeRecord.DescID = readID(m_BinaryReader);
                    leafNodeRecord.ListID = readID(m_BinaryReader);

                    // Both ids are masked like the data-block ids, which clears their top and
                    // lowest bits.
                    leafNodeRecord.DescID = leafNodeRecord.DescID & 0x7FFFFFFFFFFFFFFE;
                    leafNodeRecord.ListID = leafNodeRecord.ListID & 0x7FFFFFFFFFFFFFFE;

                    seek_position = seek_position + 3 * IDSize;

                    IDNodeRecordFound = (leafNodeRecord.DescID > 0) ? m_uniqueIndexDictList.TryGetValue(leafNodeRecord.DescID, out subnodeIDNode) : false;
                    // A zero ListID means the entry has no list block, so it counts as found.
                    dataNodeRecordFound = (leafNodeRecord.ListID == 0) ? true : m_uniqueIndexDictList.TryGetValue(leafNodeRecord.ListID, out subnodeDataNode);

                    if (IDNodeRecordFound && dataNodeRecordFound)
                        p_leafNodeValues.Add(leafNodeRecord);
                }
            }
            catch (Exception exp)
            {
                m_objLogFile.Fatal(exp.Message);
                m_objLogFile.Fatal(exp.StackTrace);
            }
        }

        #endregion Class Methods
    }
}
