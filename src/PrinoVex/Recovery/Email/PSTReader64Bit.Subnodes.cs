/*
 * Walks block structures of the store file through the shared m_fileStream and m_BinaryReader,
 * resolving each block ID through m_uniqueIndexDictList, and fills a MessageItem with what it
 * finds. The subnode walker appends entries to SINodes and passes each resolved block to
 * readSubnodeLeafBlock. readXBlock and readXXBlock collect one or two levels of data-block IDs
 * into DescIDNodes, decrypt each block into ByteArrPages, then run readPageMetaData on every page
 * and finally readMappingRecord, so pages must exist before their metadata and mapping are read.
 * read7CRows reads no file data; it needs ByteArrPages and PDataPages already filled and decodes a
 * table header, column descriptors and a row matrix into _7CColumns and _7CRows. Errors are logged
 * and end the work early, by returning false or by stopping the walk.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;

#region Project Specific Namespaces
#endregion

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit:PSTReaderManager
    {
        #region Private Functions      
        /// <summary>
        /// Reads the subnode block at p_LIDNode.Offset and, for each entry whose masked DescID
        /// resolves in m_uniqueIndexDictList, appends the entry to p_contTblObj.SINodes and reads
        /// the resolved block as a subnode leaf. Nothing is returned; any exception is logged and
        /// swallowed, and entries added before it stay in SINodes.
        /// </summary>
        private void readSubnodeIntermediateBlock(ref BTreeIndexLeafNode p_LIDNode, ref MessageItem p_contTblObj)
        {
            int iCounter = 0;
            BTreeIndexLeafNode _blockIndex = new BTreeIndexLeafNode();
            m_fileStream.Seek(p_LIDNode.Offset, System.IO.SeekOrigin.Begin);

            // ReadInt16 sign-extends, so masking with 0xFFFF gives the unsigned value, e.g. bytes
            // FF FF read as -1 and become 65535.
            Int32 iType = m_BinaryReader.ReadInt16() & 0xFFFF;
            Int32 numEntries = m_BinaryReader.ReadInt16() & 0xFFFF;

            Int32 iPadding = m_BinaryReader.ReadInt32();
            iCounter = 0;
            ArrayList _arrayObj = null;
            // SINodes is created only when absent, so entries from earlier calls on the same item
            // are kept and new ones are appended after them.
            if (p_contTblObj.SINodes == null)
            {
                p_contTblObj.SINodes = new ArrayList();
            }
            _arrayObj = p_contTblObj.SINodes;
            Boolean m_bRetVal = false;
            Boolean m_bFlag = false;
            try
            {
                // Entries start 8 bytes into the block, after the 2-byte type, 2-byte count and
                // 4-byte padding read above (4 in ANSI, which has no padding).
                Int64 iNextSubnodeEntryOffset = p_LIDNode.Offset + IDSize;
                // Each entry is 16 bytes (8 in ANSI). The loop stops before an entry would pass the
                // end of the file, so a cut-off file ends the walk early instead of throwing partway
                // through an entry.
                for (iCounter = 0; iCounter < numEntries && (iNextSubnodeEntryOffset + 2 * IDSize) < m_fileStream.Length; iCounter++)
                {
                    // The seek is repeated each pass because readSubnodeLeafBlock reads the same
                    // shared stream and leaves its position elsewhere.
                    m_fileStream.Seek(iNextSubnodeEntryOffset, System.IO.SeekOrigin.Begin);


                    SubnodeIntermediateEntry EntryIndex = new SubnodeIntermediateEntry();

                    EntryIndex.FileOffset = m_fileStream.Position;

                    EntryIndex.Id = readID(m_BinaryReader);
                    EntryIndex.DescID = readID(m_BinaryReader);
                    // The mask clears both the top bit and the lowest bit before lookup, e.g. an
                    // ID of 0x25 is looked up as 0x24.
                    EntryIndex.DescID = EntryIndex.DescID & 0x7FFFFFFFFFFFFFFE;
                    iNextSubnodeEntryOffset += 2 * IDSize;
                    // A zero ID or one absent from the index is skipped and the walk moves on to
                    // the next entry, unlike the data-block readers below, which stop at the first
                    // miss.
                    if (EntryIndex.DescID > 0 && m_uniqueIndexDictList.TryGetValue(EntryIndex.DescID, out _blockIndex))
                    {
                        _arrayObj.Add(EntryIndex);
                        readSubnodeLeafBlock(ref _blockIndex, ref p_contTblObj);
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        /// <summary>
        /// Reads a two-level data tree: the outer block lists inner blocks, and each inner block
        /// lists data blocks. Every inner and data ID must resolve and every count must match, or
        /// the method returns false. Only then are the pages decrypted, their metadata read and the
        /// mapping record parsed, which decides the true result.
        /// </summary>
        private Boolean readXXBlock(ref Int32 p_iMailItemType, ref BTreeIndexLeafNode p_IndexNodeObj, ref MessageItem p_contItemObj)
        {
            BTreeIndexLeafNode _blckIndexObj;
            System.Collections.ArrayList _arrayObj = null;
            System.Collections.ArrayList _blocktblObj = null;

            Int32 iType = 0;
            Int32 iBlockCnt = 0;
            Int32 iBlockCnt2 = 0;
            UInt32 iSize = 0;
            UInt32 iSize2 = 0;
            Int64 iCurrIndex = 0;
            Int32 iCounter = 0;
            Int32 iCounter2 = 0;
            Int32 iEncryptionType = 0;
            try
            {
                m_fileStream.Seek(p_IndexNodeObj.Offset, System.IO.SeekOrigin.Begin);
                iType = (m_BinaryReader.ReadInt16() & 0xFFFF);
                iBlockCnt = (m_BinaryReader.ReadInt16() & 0xFFFF);
                // The 32-bit total size is stored on the item before any ID is checked, so the
                // item keeps it even when the method later returns false.
                iSize = m_BinaryReader.ReadUInt32();
                p_contItemObj.Size = (Int32)iSize;
                _blocktblObj = new System.Collections.ArrayList();
                m_fileStream.Seek((p_IndexNodeObj.Offset + 8), System.IO.SeekOrigin.Begin);
                // IDs are read back to back from offset 8; the loop also stops when fewer than 8
                // bytes remain before end of file, and the count check below then rejects the
                // tree.
                for (iCounter = 0; iCounter < iBlockCnt && m_fileStream.Position + 8 < m_fileStream.Length; iCounter++)
                {

                    iCurrIndex = 0;
                    _blckIndexObj = new BTreeIndexLeafNode();
                    iCurrIndex = readID(m_BinaryReader);
                    iCurrIndex = iCurrIndex & 0x7FFFFFFFFFFFFFFE;
                    // The first ID that is zero or missing from the index ends the loop, so one
                    // bad entry makes the count differ from iBlockCnt.
                    if (iCurrIndex > 0 && m_uniqueIndexDictList.TryGetValue(iCurrIndex, out _blckIndexObj))
                    {
                        _blocktblObj.Add(_blckIndexObj);
                    }
                    else
                    {
                        break;
                    }
                }
                // All inner blocks must resolve; a partial list returns false before DescIDNodes
                // is touched.
                if (_blocktblObj != null && _blocktblObj.Count != iBlockCnt)
                {
                    return false;
                }
                // DescIDNodes is replaced here, so only data blocks gathered by this call are
                // decrypted below.
                p_contItemObj.DescIDNodes = new ArrayList();
                _arrayObj = p_contItemObj.DescIDNodes;
                iBlockCnt2 = 0;
                iSize2 = 0;
                foreach (BTreeIndexLeafNode _tblBlckIndx in _blocktblObj)
                {
                    m_fileStream.Seek(_tblBlckIndx.Offset, System.IO.SeekOrigin.Begin);
                    iType = (m_BinaryReader.ReadInt16() & 0xFFFF);
                    iBlockCnt = (m_BinaryReader.ReadInt16() & 0xFFFF);
                    iSize = m_BinaryReader.ReadUInt32();
                    // Counts are summed from each inner header before the encryption check, so an
                    // inner block skipped below still counts toward iBlockCnt2 and leads to the
                    // mismatch return further down. Example: inner counts 3 and 4 give iBlockCnt2
                    // = 7, and DescIDNodes must then hold exactly 7 entries.
                    iBlockCnt2 = iBlockCnt2 + iBlockCnt;
                    iSize2 = iSize2 + iSize;

                    _blckIndexObj = _tblBlckIndx;
                    // An inner block is expanded only when getEncryptionType succeeds and reports
                    // 3; any other result skips it.
                    if (!getEncryptionType(ref iEncryptionType, ref _blckIndexObj))
                    {
                        continue;
                    }

                    if (iEncryptionType != 3)
                    {
                        continue;
                    }

                    // The seek returns to the ID list at offset 8 of the inner block, whatever
                    // position the reads above and getEncryptionType left the stream at.
                    m_fileStream.Seek((_tblBlckIndx.Offset + 8), System.IO.SeekOrigin.Begin);
                    for (iCounter2 = 0; iCounter2 < iBlockCnt && m_fileStream.Position + 8 < m_fileStream.Length; iCounter2++)
                    {

                        iCurrIndex = 0;
                        _blckIndexObj = new BTreeIndexLeafNode();
                        iCurrIndex = readID(m_BinaryReader);
                        iCurrIndex = iCurrIndex & 0x7FFFFFFFFFFFFFFE;
                        if (iCurrIndex > 0 && m_uniqueIndexDictList.TryGetValue(iCurrIndex, out _blckIndexObj))
                        {
                            _arrayObj.Add(_blckIndexObj);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // Every data block from every inner block must have resolved; a short list means a
                // lookup failed or an inner block was skipped.
                if (_arrayObj != null && _arrayObj.Count != iBlockCnt2)
                {
                    return false;
                }
                // A tree with zero data blocks gives nothing to decrypt and is rejected.
                if (_arrayObj != null && _arrayObj.Count < 1)
                {
                    return false;
                }
                // The encryption type is taken from the first data block only and used for all of
                // them.
                _blckIndexObj = (BTreeIndexLeafNode)_arrayObj[0];
                getEncryptionType(ref iEncryptionType, ref _blckIndexObj);

                // Only the six listed type values go on to decryption; any other value returns
                // false.
                if (iEncryptionType != 0x01 && iEncryptionType != 0x02 && iEncryptionType != 0x00 && iEncryptionType != 0x09 && iEncryptionType != 0xA && iEncryptionType != 0x08)
                {
                    return false;
                }
                // ByteArrPages is created only when absent, so pages already held by the item stay
                // in it and count toward the comparison with iBlockCnt2 below.
                if (p_contItemObj.ByteArrPages == null)
                {
                    p_contItemObj.ByteArrPages = new ArrayList();
                }
                // Decryption stops at the first block that fails, which leaves fewer pages than
                // iBlockCnt2 and makes the method fall through to return false.
                if (iBlockCnt2 == _arrayObj.Count)
                {
                    foreach (BTreeIndexLeafNode _dblckIndx in _arrayObj)
                    {
                        if (!decryptNodePage(iEncryptionType, _dblckIndx, ref p_contItemObj))
                            break;
                    }

                }
                // PDataPages is replaced and then filled by readPageMetaData with the page index,
                // so the page bytes must be complete before this point.
                if (p_contItemObj.ByteArrPages.Count == iBlockCnt2)
                {
                    //allocate page data
                    p_contItemObj.PDataPages = new System.Collections.ArrayList();
                    for (iCounter = 0; iCounter < p_contItemObj.ByteArrPages.Count; iCounter++)
                    {
                        if (!readPageMetaData(iCounter, ref p_contItemObj))
                        {
                            return false;
                        }
                    }
                    // The method returns true only after every page's metadata and the mapping
                    // record have been read successfully.
                    if (!readMappingRecord(ref p_iMailItemType, ref p_contItemObj))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }

            // Reached when the page count differs from the expected block count, for instance
            // after a failed decryption.
            return false;
        }
        /// <summary>
        /// Single-level form of readXXBlock: the block directly lists data-block IDs after its
        /// 8-byte header. The IDs are resolved, the blocks decrypted, their page metadata read and
        /// the mapping record parsed, with any failure returning false.
        /// </summary>
        private Boolean readXBlock(ref Int32 p_iMailItemType, ref BTreeIndexLeafNode p_IndexNodeObj, ref MessageItem p_contItemObj)
        {
            BTreeIndexLeafNode _blckIndexObj;

            System.Collections.ArrayList _arrayObj = null;
            Int32 iType = 0;
            Int32 iBlockCnt = 0;
            Int32 iSize = 0;
            Int64 i65Curr = 0;
            Int32 iCounter = 0;
            Int32 iEncryptionType = 0;
            try
            {
                m_fileStream.Seek(p_IndexNodeObj.Offset, System.IO.SeekOrigin.Begin);
                iType = (m_BinaryReader.ReadInt16() & 0xFFFF);
                iBlockCnt = (m_BinaryReader.ReadInt16() & 0xFFFF);
                iSize = m_BinaryReader.ReadInt32();
                p_contItemObj.Size = iSize;

                // DescIDNodes is created only when absent, so resolved IDs are appended after any
                // existing entries, and the count check below compares the whole list with this
                // block's count.
                if (p_contItemObj.DescIDNodes == null)
                {
                    p_contItemObj.DescIDNodes = new ArrayList();
                }
                _arrayObj = p_contItemObj.DescIDNodes;
                // Reading stops at the first zero or unresolvable ID, or when fewer than 8 bytes
                // remain before end of file.
                for (iCounter = 0; iCounter < iBlockCnt && (m_fileStream.Position + 8) < m_fileStream.Length; iCounter++)
                {
                    i65Curr = 0;
                    _blckIndexObj = new BTreeIndexLeafNode();
                    i65Curr = readID(m_BinaryReader);
                    i65Curr = i65Curr & 0x7FFFFFFFFFFFFFFE;
                    if (i65Curr > 0 && m_uniqueIndexDictList.TryGetValue(i65Curr, out _blckIndexObj))
                    {
                        _arrayObj.Add(_blckIndexObj);
                    }
                    else
                    {
                        break;
                    }
                }
                if (_arrayObj != null && _arrayObj.Count != iBlockCnt)
                {
                    return false;
                }

                if (_arrayObj != null && _arrayObj.Count < 1)
                {
                    return false;
                }
                _blckIndexObj = (BTreeIndexLeafNode)_arrayObj[0];
                // The encryption type of the first data block is used for every block in the list.
                getEncryptionType(ref iEncryptionType, ref _blckIndexObj);

                if (iEncryptionType != 0x01 && iEncryptionType != 0x02 && iEncryptionType != 0x00 && iEncryptionType != 0x09 && iEncryptionType != 0xA && iEncryptionType != 0x08)
                {
                    return false;
                }
                if (p_contItemObj.ByteArrPages == null)
                {
                    p_contItemObj.ByteArrPages = new ArrayList();
                }
                if (iBlockCnt == _arrayObj.Count)
                {
                    foreach (BTreeIndexLeafNode _dblckIndx in _arrayObj)
                    {
                        // Unlike readXXBlock, a single failed decryption returns false at once.
                        if (!decryptNodePage(iEncryptionType, _dblckIndx, ref p_contItemObj))
                        {
                            return false;
                        }
                    }
                }

                // PDataPages is created only when absent, and readPageMetaData is called for every
                // page in ByteArrPages, including pages held before this call.
                if (_arrayObj.Count == iBlockCnt)
                {
                    if (p_contItemObj.PDataPages == null)
                    {
                        p_contItemObj.PDataPages = new System.Collections.ArrayList();
                    }
                    for (iCounter = 0; iCounter < p_contItemObj.ByteArrPages.Count; iCounter++)
                    {
                        if (!readPageMetaData(iCounter, ref p_contItemObj))
                        {
                            return false;
                        }
                    }
                    if (!readMappingRecord(ref p_iMailItemType, ref p_contItemObj))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }


            return false;
        }
        /// <summary>
        /// Decodes the table context of an item whose Type is 0x7CEC: reads the header at the
        /// item's RefValue, keeps the column descriptors that pass the offset check, checks the
        /// 0xB5 header, then splits the row matrix into rows of rgib[3] bytes with one data element
        /// per kept column. It uses only ByteArrPages and PDataPages, returns true for a table with
        /// no rows, and returns false on any range, signature or lookup failure.
        /// </summary>
        private Boolean read7CRows(ref MessageItem p_contItemObj)
        {
            Int32 iByteOffsetOfMapRecord = 0;
            Int32 iNextColumnDataOffset = 0;
            Int32 iRecRefValue = 0;
            Int32 iPageNoOfRefValue = 0;
            Int32 iRecNoOfRefValue = 0;
            Int32 iByteOffsetOfMapRecord2 = 0;
            Int32 iSize2 = 0;
            Int32 iNextColumnDataOffset2 = 0;
            Int32 iStartBlckPageNo = 0;
            Int32 iStartBlckRefValue = 0;
            Int32 itempsize = 0;
            Int32 iCounter = 0;
            Int32 iCounterRow = 0;
            Int32 iRowCnt = 0;
            byte[] bArrRowData = null;
            MessageItem._7CHeader_Or_TCINFO _7CTemp = null;
            Stream _datablckStream = null; BinaryReader _dataBinaryReader = null;
            Stream _mStream = null; BinaryReader _mBinaryReader = null;
            try
            {

                // Any other item type leaves bArrRowData null and returns false at the check
                // below.
                if (p_contItemObj.Type == 0x7CEC)
                {
                    // readRefValue splits a heap reference into a page number and a record index
                    // into that page's IndexArray; both are range-checked before use.
                    readRefValue(p_contItemObj.RefValue, ref iStartBlckPageNo, ref iStartBlckRefValue);
                    iByteOffsetOfMapRecord = 0;
                    iCounter = 0;
                    itempsize = 0;
                    if (iStartBlckPageNo >= 0 && iStartBlckPageNo < p_contItemObj.ByteArrPages.Count && iStartBlckPageNo < p_contItemObj.PDataPages.Count)
                    {
                        if (iStartBlckRefValue >= 0 && iStartBlckRefValue < ((MessageItem.PageData)p_contItemObj.PDataPages[iStartBlckPageNo]).IndexArray.Count)
                        {
                            bArrRowData = (byte[])p_contItemObj.ByteArrPages[iStartBlckPageNo];
                            _datablckStream = new MemoryStream(bArrRowData);
                            _dataBinaryReader = new BinaryReader(_datablckStream);
                            p_contItemObj._7CHeader = new MessageItem._7CHeader_Or_TCINFO();
                            _7CTemp = p_contItemObj._7CHeader;
                            // The record's byte offset within the page comes from the page's
                            // IndexArray entry.
                            _datablckStream.Position = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iStartBlckPageNo]).IndexArray[iStartBlckRefValue];
                            _7CTemp.Signature = _dataBinaryReader.ReadByte();
                            _7CTemp.ColsCount = _dataBinaryReader.ReadByte();
                            _7CTemp.rgib = new short[4];
                            _7CTemp.rgib[0] = _dataBinaryReader.ReadInt16();
                            _7CTemp.rgib[1] = _dataBinaryReader.ReadInt16();
                            _7CTemp.rgib[2] = _dataBinaryReader.ReadInt16();
                            _7CTemp.rgib[3] = _dataBinaryReader.ReadInt16();
                            _7CTemp.b5Offset_Or_HidRowIndex = _dataBinaryReader.ReadInt32();
                            _7CTemp.Index2Offset_Or_HnidRows = _dataBinaryReader.ReadInt32();
                            _7CTemp.unknown_Or_HidIndex = _dataBinaryReader.ReadInt32();
                            // The signature is checked only after all header fields are read; a
                            // wrong value rejects the table.
                            if (_7CTemp.Signature != 0x7C)
                            {
                                return false;
                            }
                            // Each descriptor is 8 bytes: 16-bit RefType, 16-bit ItemType, 16-bit
                            // DataOffset, then one byte each for Size and CEB.
                            p_contItemObj._7CColumns = new System.Collections.ArrayList();
                            for (iCounter = 0; iCounter < _7CTemp.ColsCount; iCounter++)
                            {

                                MessageItem._7CCol_Or_TCOLDESC _7CTempObj = new MessageItem._7CCol_Or_TCOLDESC();
                                _7CTempObj.RefType = _dataBinaryReader.ReadInt16();
                                _7CTempObj.ItemType = _dataBinaryReader.ReadInt16();
                                _7CTempObj.DataOffset = _dataBinaryReader.ReadInt16();
                                _7CTempObj.Size = _dataBinaryReader.ReadByte();
                                _7CTempObj.CEB = _dataBinaryReader.ReadByte();
                                // A descriptor whose DataOffset lies past rgib[2] is read but not
                                // kept, so _7CColumns can hold fewer entries than ColsCount.
                                if (_7CTempObj.DataOffset > _7CTemp.rgib[2])
                                {
                                    continue;
                                }
                                ((ArrayList)p_contItemObj._7CColumns).Add(_7CTempObj);
                            }
                            // The B5 header is read only when its reference is in range; otherwise
                            // b5HeaderObj keeps its earlier values for the type check below.
                            readRefValue(_7CTemp.b5Offset_Or_HidRowIndex, ref iPageNoOfRefValue, ref iRecNoOfRefValue);
                            if (iPageNoOfRefValue >= 0 && iPageNoOfRefValue < p_contItemObj.ByteArrPages.Count)
                            {
                                if (iRecNoOfRefValue >= 0 && iRecNoOfRefValue < ((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray.Count)
                                {
                                    bArrRowData = (byte[])p_contItemObj.ByteArrPages[iPageNoOfRefValue];
                                    _datablckStream = new MemoryStream(bArrRowData);
                                    _dataBinaryReader = new BinaryReader(_datablckStream);
                                    _datablckStream.Position = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray[iRecNoOfRefValue];
                                    p_contItemObj.b5HeaderObj.Type = _dataBinaryReader.ReadByte();
                                    p_contItemObj.b5HeaderObj.IdentifierSize = _dataBinaryReader.ReadByte();
                                    p_contItemObj.b5HeaderObj.ValueSize = _dataBinaryReader.ReadByte();
                                    p_contItemObj.b5HeaderObj.Level = _dataBinaryReader.ReadByte();
                                    p_contItemObj.b5HeaderObj.RefValue = _dataBinaryReader.ReadInt32();
                                }
                            }
                            if (p_contItemObj.b5HeaderObj.Type != 0xB5)
                            {
                                return false;
                            }
                            iByteOffsetOfMapRecord = 0;
                            iNextColumnDataOffset = 0;
                            bArrRowData = null; _datablckStream = null; _dataBinaryReader = null;
                            // A zero row reference is a valid table with columns and no rows;
                            // _7CRows is left unset.
                            if (_7CTemp.Index2Offset_Or_HnidRows == 0) //no rows, only the header and the columns
                            {
                                return true;
                            }
                            // The row reference is also kept on the item as MapPageNo and
                            // MapRecordNo.
                            readRefValue(((MessageItem._7CHeader_Or_TCINFO)_7CTemp).Index2Offset_Or_HnidRows, ref p_contItemObj.MapPageNo, ref p_contItemObj.MapRecordNo);
                            // When the low five bits are all set, the rows live in a subnode,
                            // taken by the full reference from ListDNodesItemsData; a missing
                            // entry returns false.
                            if ((((MessageItem._7CHeader_Or_TCINFO)_7CTemp).Index2Offset_Or_HnidRows & 0x1F) == 0x1F)
                            {
                                MessageItem.ListDNodeItem _tempListDItem = new MessageItem.ListDNodeItem();
                                if (p_contItemObj.ListDNodesItemsData.TryGetValue(((MessageItem._7CHeader_Or_TCINFO)_7CTemp).Index2Offset_Or_HnidRows, out _tempListDItem))
                                {
                                    bArrRowData = _tempListDItem.RawData;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if ((((MessageItem._7CHeader_Or_TCINFO)_7CTemp).Index2Offset_Or_HnidRows & 0x1F) != 0x1F && p_contItemObj.MapPageNo >= 0 && p_contItemObj.MapPageNo < p_contItemObj.ByteArrPages.Count && p_contItemObj.MapPageNo < p_contItemObj.PDataPages.Count)
                                {
                                    if (p_contItemObj.MapRecordNo >= 0 && p_contItemObj.MapRecordNo < ((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray.Count)
                                    {
                                        itempsize = 0;
                                        iByteOffsetOfMapRecord = 0;
                                        iNextColumnDataOffset = 0;
                                        iByteOffsetOfMapRecord = (int)((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray[p_contItemObj.MapRecordNo];
                                        // The record size is the next IndexArray offset minus this
                                        // one, e.g. offsets 40 and 200 give 160 bytes. For the
                                        // last record iNextColumnDataOffset stays 0, the size is
                                        // negative and the check below returns false.
                                        if (((p_contItemObj.MapRecordNo + 1) < ((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray.Count))
                                        {
                                            iNextColumnDataOffset = (int)((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray[(p_contItemObj.MapRecordNo + 1)];
                                        }
                                        itempsize = iNextColumnDataOffset - iByteOffsetOfMapRecord;
                                        if (!(itempsize > 0 && iByteOffsetOfMapRecord + itempsize <= ((byte[])p_contItemObj.ByteArrPages[p_contItemObj.MapPageNo]).Length))
                                        {
                                            return false;
                                        }
                                        bArrRowData = new byte[itempsize];
                                        System.Array.Copy((byte[])p_contItemObj.ByteArrPages[p_contItemObj.MapPageNo], iByteOffsetOfMapRecord, bArrRowData, 0, itempsize);
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Covers every path that found no row data, including a non-table item and
                // out-of-range references.
                if (bArrRowData == null || bArrRowData.Length <= 0)
                {
                    return false;
                }
                _datablckStream = new MemoryStream(bArrRowData);
                _dataBinaryReader = new BinaryReader(_datablckStream);
                // Integer division drops a trailing partial row, e.g. 170 bytes with a 32-byte row
                // width give 5 rows. A zero width throws, and the catch returns false.
                iRowCnt = (int)(bArrRowData.Length / _7CTemp.rgib[3]);
                p_contItemObj._7CRows = new System.Collections.ArrayList();
                for (iCounterRow = 0; iCounterRow < iRowCnt; iCounterRow++)
                {
                    System.Collections.ArrayList _tempRowData = new ArrayList();
                    foreach (MessageItem._7CCol_Or_TCOLDESC _colElement in p_contItemObj._7CColumns)
                    {
                        // Each cell sits at the column's DataOffset inside the row, e.g. row 2 of
                        // width 32 with DataOffset 8 starts at byte 72.
                        _datablckStream.Seek((_colElement.DataOffset + (iCounterRow * (int)_7CTemp.rgib[3])), System.IO.SeekOrigin.Begin);
                        MessageItem._7CDataElement _colData = new MessageItem._7CDataElement();
                        _colData.RefType = _colElement.RefType;
                        _colData.ItemType = _colElement.ItemType;
                        _colData.Data = new byte[0];
                        // Zero-size columns are left out of the row, so rows can have fewer
                        // elements than _7CColumns.
                        if (_colElement.Size <= 0)
                        {
                            continue;
                        }
                        #region ValueReference - Only containes the size of data                                   
                        // For these types the cell holds a 4-byte heap reference, replaced below
                        // by the referenced bytes when it resolves; otherwise Data keeps the raw
                        // cell bytes. A cell shorter than 4 bytes throws in ToInt32, and the
                        // method returns false.
                        if (_colData.RefType == 0x0D || _colData.RefType == 0x1E || _colData.RefType == 0x1F || _colData.RefType == 0x48 || _colData.RefType == 0x0102 || _colData.RefType == 0x1003 || _colData.RefType == 0x1006 || _colData.RefType == 0x1102 || _colData.RefType == 0x101E)
                        {
                            iRecRefValue = 0; iPageNoOfRefValue = 0; iRecNoOfRefValue = 0;
                            _colData.Data = _dataBinaryReader.ReadBytes((int)_colElement.Size);
                            iRecRefValue = BitConverter.ToInt32(_colData.Data, 0);
                            readRefValue(iRecRefValue, ref iPageNoOfRefValue, ref iRecNoOfRefValue);
                            if (iPageNoOfRefValue >= 0 && iPageNoOfRefValue < p_contItemObj.ByteArrPages.Count && iPageNoOfRefValue < p_contItemObj.PDataPages.Count)
                            {
                                _mStream = new MemoryStream((byte[])p_contItemObj.ByteArrPages[iPageNoOfRefValue]);
                                _mBinaryReader = new BinaryReader(_mStream);
                                // Resolution needs a following IndexArray entry to get the length,
                                // so the last record on a page is never resolved and the raw
                                // reference bytes remain.
                                if (iRecNoOfRefValue >= 0 && (iRecNoOfRefValue + 1) < ((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray.Count)
                                {
                                    iByteOffsetOfMapRecord2 = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray[iRecNoOfRefValue];
                                    iNextColumnDataOffset2 = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray[iRecNoOfRefValue + 1];
                                    iSize2 = iNextColumnDataOffset2 - iByteOffsetOfMapRecord2;
                                    _mStream.Seek(iByteOffsetOfMapRecord2, System.IO.SeekOrigin.Begin);
                                    _colData.Data = _mBinaryReader.ReadBytes(iSize2);
                                }
                            }
                        }
                        #endregion
                        #region DataReference
                        else if (_colData.RefType == 0x02 || _colData.RefType == 0x03 || _colData.RefType == 0x04 || _colData.RefType == 0x05 || _colData.RefType == 0x06 || _colData.RefType == 0x07 || _colData.RefType == 0x0A || _colData.RefType == 0x0B || _colData.RefType == 0x14 || _colData.RefType == 0x40)
                        {
                            // These types are stored inline; a cell wider than 8 bytes is instead
                            // treated as a heap reference and resolved the same way.
                            _colData.Data = _dataBinaryReader.ReadBytes((int)_colElement.Size);
                            if (_colElement.Size > 0x08)
                            {
                                iRecRefValue = 0; iPageNoOfRefValue = 0; iRecNoOfRefValue = 0;
                                iRecRefValue = BitConverter.ToInt32(_colData.Data, 0);
                                readRefValue(iRecRefValue, ref iPageNoOfRefValue, ref iRecNoOfRefValue);
                                if (iPageNoOfRefValue >= 0 && iPageNoOfRefValue < p_contItemObj.ByteArrPages.Count && iPageNoOfRefValue < p_contItemObj.PDataPages.Count)
                                {
                                    _mStream = new MemoryStream((byte[])p_contItemObj.ByteArrPages[iPageNoOfRefValue]);
                                    _mBinaryReader = new BinaryReader(_mStream);
                                    if (iRecNoOfRefValue >= 0 && (iRecNoOfRefValue + 1) < ((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray.Count)
                                    {
                                        iByteOffsetOfMapRecord2 = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray[iRecNoOfRefValue];
                                        iNextColumnDataOffset2 = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageNoOfRefValue]).IndexArray[iRecNoOfRefValue + 1];
                                        iSize2 = iNextColumnDataOffset2 - iByteOffsetOfMapRecord2;
                                        _mStream.Seek(iByteOffsetOfMapRecord2, System.IO.SeekOrigin.Begin);
                                        _colData.Data = _mBinaryReader.ReadBytes(iSize2);
                                    }
                                }
                            }
                        }
                        #endregion
                        // Types in neither list are still added, with an empty Data array.
                        _tempRowData.Add(_colData);
                    }
                    p_contItemObj._7CRows.Add(_tempRowData);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Errors from any step, such as short reads or a zero row width, are logged and
                // the table is reported as unreadable.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        #endregion       
    }
}
