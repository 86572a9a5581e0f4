/*
 * Filters candidate page offsets found in the file, keeping only those whose bytes pass structural
 * checks, and records what survives. The two BC validators walk their marker lists from the end.
 * For each marker they read a block, check an offset table and a 64-byte-aligned trailer, and add
 * a GenericItem to m_genericItemsDictList keyed by the trailer id. validateDescNodeThread checks
 * the header bytes around each descriptor marker, passes the page to readDescLeafNode to merge its
 * entries into m_uniqueDescDictList, then splits the merged keys into folder and message id lists.
 * A marker that fails a check or throws is removed from its list, and m_StopFlag ends each loop
 * early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region Validate Paged Block Compressible bytes - BC Node

        /// <summary>
        /// Validates each offset in m_arrBCTabCompMarkLst against a block whose body goes through
        /// compressibleDecryption while its trailer is read from the file bytes. Returns false when
        /// m_StopFlag is set or when an exception escapes the per-marker handler; otherwise it logs
        /// the kept and rejected counts and returns true. The block start is two bytes before the
        /// marker, so every read begins at marker - 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateCompressibleBC()
        {
            int p_iReadSize = 0, p_iEntriesCount = 0, p_iTotalSizebyte = 0, p_iStartIndex = 0;
            // p_iBlockSize caps each read at 8192 bytes.
            int p_iItemAddressOffset = 0, p_iUnknown2 = 0, p_iEndIndex = 1254, p_iBlockSize = 8192;
            long p_Pos = 0, p_NoOfBlks = 0, p_TrailerPos = 0, p_iID = 0;
            int p_iSize = 0;
            bool p_bBreak = false;
            byte[] p_Data = null, p_Trailer = null;
            Stream p_Strm = null, p_FinalStrm = null;
            BinaryReader p_BinReader = null, p_FinalBinaryReader = null;
            try
            {
                int p_iBeginCount = m_arrBCTabCompMarkLst.Count;
                // Walking from the last index down lets RemoveAt(i) drop the current marker
                // without shifting any marker still to be visited.
                for (int i = m_arrBCTabCompMarkLst.Count - 1; i >= 0; i--)
                {
                    // A stop request returns false at once, leaving unvisited markers in the list
                    // and skipping the summary log.
                    if (PSTReaderManager.m_StopFlag)
                        return false;

                    try
                    {
                        #region Memory release and verifying offset within pstfile
                        // A marker below 2 would put the block start before the file's first byte.
                        if ((long)m_arrBCTabCompMarkLst[i] - 2 < 0)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_Data = null;
                        p_Strm = null;
                        p_BinReader = null;
                        p_Trailer = null;
                        p_FinalStrm = null;
                        p_FinalBinaryReader = null;

                        p_iEntriesCount = 0;
                        p_iReadSize = 0;

                        p_iItemAddressOffset = 0;
                        p_NoOfBlks = 0;
                        p_iTotalSizebyte = 0;
                        p_TrailerPos = 0;
                        p_Pos = 0;
                        p_iStartIndex = 0;
                        p_iID = 0;

                        PSTReaderManager.m_fileStream.Position = (long)m_arrBCTabCompMarkLst[i] - 2;
                        // A full 8192-byte block is read unless it would run past the end of the
                        // file; e.g. length 10000 and marker 5000 give 10000 - 5000 = 5000 bytes.
                        p_iReadSize = ((long)m_arrBCTabCompMarkLst[i] + p_iBlockSize < PSTReaderManager.m_fileStream.Length) ? p_iBlockSize : (int)(PSTReaderManager.m_fileStream.Length - (long)m_arrBCTabCompMarkLst[i]);


                        // compressibleDecryption gets the read size after the file is positioned
                        // at the block start, and returns the buffer with a stream and reader over
                        // it; a false result rejects the marker.
                        if (!compressibleDecryption(p_iReadSize, out p_Data, out p_Strm, out p_BinReader))
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }
                        #endregion

                        #region Variables Initialization
                        p_iEntriesCount = 0;
                        p_iItemAddressOffset = 0;
                        p_NoOfBlks = 0;
                        p_iTotalSizebyte = 0;
                        p_TrailerPos = 0;
                        p_Pos = 0;
                        p_iStartIndex = 0;
                        p_iID = 0;
                        p_iSize = 0;
                        p_iUnknown2 = 0;
                        // All fields below are offsets within the decoded buffer, counted from its
                        // first byte.
                        p_Strm.Position = 0;
                        #endregion

                        // The first Int16 is the offset of the entry count; its upper bound leaves
                        // at least eight bytes of the read after it.
                        p_iSize = p_BinReader.ReadInt16();
                        if (p_iSize < 0 || p_iSize > (p_iReadSize - 2 - 6))
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_Strm.Position = p_iSize;
                        p_iEntriesCount = p_BinReader.ReadInt16();
                        // The count must be at least 1 and small enough that that many Int16
                        // values fit in the bytes after p_iSize.
                        if ((p_iEntriesCount < 1) || (p_iEntriesCount > ((p_iReadSize - p_iSize) / 2)))
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        // Two extra Int16 slots are counted with the entries, so the table spans
                        // (count + 2) * 2 bytes; e.g. p_iSize 100 and count 10 give 12 slots, 24
                        // bytes and an end index of 124.
                        p_iEntriesCount = p_iEntriesCount + 2;
                        p_iTotalSizebyte = p_iEntriesCount * 2;

                        p_iEndIndex = p_iSize + p_iTotalSizebyte;
                        if (p_iEndIndex < 0 || p_iEndIndex > p_iReadSize)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }
                        // p_Pos is where the page content ends: 124 + 2 = 126 in the example.
                        p_Pos = p_iEndIndex + 2;

                        // Rounds p_Pos plus the 16-byte trailer up to whole 64-byte units: 126 +
                        // 16 = 142 is two full units plus a remainder, so 3 units, and the trailer
                        // starts at 3 * 64 - 16 = 176.
                        p_NoOfBlks = (p_Pos + 16) / 64 + (((p_Pos + 16) % 64 != 0) ? 1 : 0);

                        p_TrailerPos = (64 * p_NoOfBlks) - 16;

                        p_Strm.Position = p_iEndIndex;
                        p_iUnknown2 = p_BinReader.ReadInt16();

                        // The Int16 at the end index must equal p_iSize or p_iSize - 1.
                        if (p_iUnknown2 != (p_iSize - 1) && p_iUnknown2 != p_iSize)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        // The trailer comes from the file bytes, not from the decoded buffer. The
                        // file is repositioned to the block start and the whole aligned span is
                        // read again (192 bytes in the example), and a short read near the end of
                        // the file rejects the marker.
                        PSTReaderManager.m_fileStream.Position = (long)m_arrBCTabCompMarkLst[i] - 2;
                        p_Trailer = PSTReaderManager.m_BinaryReader.ReadBytes((int)p_TrailerPos + 16);
                        if (p_Trailer.Length != (p_TrailerPos + 16))
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_FinalStrm = new MemoryStream(p_Trailer);
                        if (p_FinalStrm == null)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_FinalBinaryReader = new BinaryReader(p_FinalStrm);
                        if (p_FinalBinaryReader == null)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }

                        // First layout tried: an Int16 at the trailer start and an Int64 id eight
                        // bytes later.
                        p_FinalStrm.Position = p_TrailerPos;
                        p_iStartIndex = p_FinalBinaryReader.ReadInt16();
                        p_FinalStrm.Position = p_TrailerPos + 8;
                        p_iID = p_FinalBinaryReader.ReadInt64();

                        // If that Int16 is zero or does not match p_Pos, a second layout is tried:
                        // an Int16 four bytes in and an Int32 id, which replaces the Int64 read
                        // above.
                        if (!(p_iStartIndex != 0 && p_iStartIndex == p_Pos))
                        {
                            p_FinalStrm.Position = p_TrailerPos + 4;
                            p_iStartIndex = p_FinalBinaryReader.ReadInt16();
                            p_FinalStrm.Position = p_TrailerPos + 8;
                            p_iID = p_FinalBinaryReader.ReadInt32();
                        }

                        // A trailer is accepted only when its start value equals p_Pos under one
                        // of the two layouts, which ties the trailer to the offset table parsed
                        // from the body.
                        if (p_iStartIndex != p_Pos)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }


                        #region Item count of - Block - Generic Item Mapping - Creation of generic item
                        // Walks every slot from just after the count: (count + 2) Int16 values
                        // ending at p_Pos, so the last one read is the value already checked at
                        // the end index. Each must lie between 0 and p_iSize.
                        p_Strm.Position = p_iSize + 2;
                        p_bBreak = false;

                        for (int j = 0; j < p_iEntriesCount; j++)
                        {
                            p_iItemAddressOffset = p_BinReader.ReadInt16();
                            if (!(p_iItemAddressOffset >= 0 && p_iItemAddressOffset <= p_iSize))
                            {
                                p_bBreak = true;
                                break;
                            }
                        }
                        #endregion

                        if (p_bBreak == true)
                        {
                            m_arrBCTabCompMarkLst.RemoveAt(i);
                            continue;
                        }


                        #region Creation of generic item -- BC Node
                        // Records the block start, the trailer id and p_Pos (as size) so the block
                        // can be looked up by id.
                        GenericItem objItem1 = new GenericItem();

                        objItem1.FileOffset = (long)m_arrBCTabCompMarkLst[i] - 2;
                        objItem1.Id = p_iID;
                        objItem1.itemType = BlockType.BCCompType;
                        objItem1.size = p_iStartIndex;

                        GenericItem objItem2;
                        // When the id is already keyed, the new block goes under that item's
                        // ChildNodes, created on first use, instead of replacing it; an unseen id
                        // gets its own dictionary entry.
                        if (PSTReaderManager.m_genericItemsDictList.TryGetValue(p_iID, out objItem2))
                        {
                            bool _bFoundItem = false;

                            if (objItem1.ChildNodes != null)
                            {
                                foreach (GenericItem _objItem in objItem1.ChildNodes)
                                {
                                    if (_objItem.FileOffset == objItem1.FileOffset && _objItem.size == objItem1.size)
                                    {
                                        _bFoundItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!_bFoundItem)
                            {
                                if (!(objItem2.ChildNodes != null))
                                    objItem2.ChildNodes = new ArrayList();

                                objItem2.ChildNodes.Add(objItem1);
                            }
                        }
                        else
                        {
                            PSTReaderManager.m_genericItemsDictList.Add(objItem1.Id, objItem1);
                        }
                        #endregion
                    }
                    catch (Exception YY)
                    {
                        // Any exception while checking one marker, such as a read past the end of
                        // a buffer, rejects only that marker, and the loop goes on.
                        m_arrBCTabCompMarkLst.RemoveAt(i);

                    }
                }

                int p_iEndCount = m_arrBCTabCompMarkLst.Count;
                // Reached only when the loop completes; the rejected count is the list size before
                // minus the size after.
                PSTReaderManager.m_objLogFile.Info("validateCompressibleBC : Compressible BC markers verified successfully; Initial Count = " + p_iBeginCount.ToString() + " Final Count = " + p_iEndCount.ToString() + " Rejected Node = " + (p_iBeginCount - p_iEndCount).ToString());
            }
            catch (Exception Y)
            {
                // An exception outside the per-marker handler ends the pass, and markers not yet
                // visited stay in the list unchecked.
                PSTReaderManager.m_objLogFile.Fatal(Y.Message);
                PSTReaderManager.m_objLogFile.Fatal(Y.StackTrace);
                return false;
            }
            return true;

        }
        #endregion

        #region Validate Paged Block Normal bytes - BC Node


        /// <summary>
        /// Runs the same checks as validateCompressibleBC for m_arrBCTabNormalMarkLst, but on bytes
        /// read straight from the file. The trailer is taken from that same buffer and only the
        /// Int64-id layout is accepted. Accepted blocks become BCNorType items in
        /// m_genericItemsDictList. Returns false on stop or on an exception outside the per-marker
        /// handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateNormalBC()
        {
            int p_iReadSize = 0, p_iEntriesCount = 0, p_iTotalSizebyte = 0, p_iStartIndex = 0;
            int p_iItemAddressOffset = 0, p_iUnknown2 = 0, p_iEndIndex = 1254, p_iBlockSize = 8192;
            int p_iTrailerStart = 0;
            long p_Pos = 0, p_NoOfBlks = 0, p_TrailerPos = 0, p_iID = 0;
            bool p_bBreak = false;
            byte[] p_Data = null;
            Stream p_Strm = null;
            BinaryReader p_BinReader = null;
            try
            {
                int p_iBeginCount = m_arrBCTabNormalMarkLst.Count;
                for (int i = m_arrBCTabNormalMarkLst.Count - 1; i >= 0; i--)
                {
                    // A stop request returns false at once and skips the summary log.
                    if (PSTReaderManager.m_StopFlag)
                        return false;

                    try
                    {
                        #region Memory release and verifying offset within pstfile
                        p_Data = null;
                        p_Strm = null;
                        p_BinReader = null;

                        p_iEntriesCount = 0;
                        p_iReadSize = 0;

                        p_iItemAddressOffset = 0;
                        p_NoOfBlks = 0;
                        p_iTotalSizebyte = 0;
                        p_TrailerPos = 0;
                        p_Pos = 0;
                        p_iStartIndex = 0;
                        p_iTrailerStart = 0;
                        p_iID = 0;

                        // Same lower bound as the compressible pass: the block start must not fall
                        // before the start of the file.
                        if ((long)m_arrBCTabNormalMarkLst[i] - 2 < 0)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }

                        PSTReaderManager.m_fileStream.Position = (long)m_arrBCTabNormalMarkLst[i] - 2;
                        // Same size rule as the compressible pass: 8192 bytes, or what lies
                        // between the marker and the end of the file.
                        p_iReadSize = ((long)m_arrBCTabNormalMarkLst[i] + p_iBlockSize < PSTReaderManager.m_fileStream.Length) ? p_iBlockSize : (int)(PSTReaderManager.m_fileStream.Length - (long)m_arrBCTabNormalMarkLst[i]);

                        p_Data = PSTReaderManager.m_BinaryReader.ReadBytes(p_iReadSize);
                        // A short read rejects the marker.
                        if (p_Data.Length != p_iReadSize)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_Strm = new MemoryStream(p_Data);
                        if (p_Strm == null)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_BinReader = new BinaryReader(p_Strm);
                        if (p_BinReader == null)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }
                        #endregion

                        #region Variables Initialization
                        p_Strm.Position = 0;

                        p_iEntriesCount = 0;
                        p_iItemAddressOffset = 0;
                        p_NoOfBlks = 0;
                        p_iTotalSizebyte = 0;
                        p_TrailerPos = 0;
                        p_Pos = 0;
                        p_iStartIndex = 0;
                        p_iID = 0;
                        #endregion

                        // This first Int16 plays the same role as p_iSize in the compressible
                        // pass: the offset of the entry count.
                        p_iStartIndex = p_BinReader.ReadInt16();
                        if (p_iStartIndex < 0 || p_iStartIndex > (p_iReadSize - 2 - 6))
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }
                        p_Strm.Position = p_iStartIndex;
                        p_iEntriesCount = p_BinReader.ReadInt16();

                        if ((p_iEntriesCount < 1) || (p_iEntriesCount > ((p_iReadSize - p_iStartIndex) / 2)))
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }

                        p_iEntriesCount = p_iEntriesCount + 2;
                        p_iTotalSizebyte = p_iEntriesCount * 2;

                        p_iEndIndex = p_iStartIndex + p_iTotalSizebyte;
                        if (p_iEndIndex < 0 || p_iEndIndex > p_iReadSize)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }
                        p_Strm.Position = p_iEndIndex;
                        p_iUnknown2 = p_BinReader.ReadInt16();
                        // The value after the table must equal the start index or one less, and it
                        // is checked before the trailer position is worked out.
                        if (p_iUnknown2 != (p_iStartIndex - 1) && p_iUnknown2 != p_iStartIndex)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }
                        p_Pos = p_iEndIndex + 2;
                        // Same 64-byte rounding as the compressible pass; e.g. p_Pos 126 puts the
                        // trailer at 176.
                        p_NoOfBlks = (p_Pos + 16) / 64 + (((p_Pos + 16) % 64 != 0) ? 1 : 0);

                        p_TrailerPos = (64 * p_NoOfBlks) - 16;
                        // The trailer lies in the same buffer; if it falls beyond the bytes read,
                        // ReadInt16 throws EndOfStreamException and the catch below rejects the
                        // marker.
                        p_Strm.Position = p_TrailerPos;

                        p_iTrailerStart = p_BinReader.ReadInt16();
                        if (p_iTrailerStart != p_Pos)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }
                        p_Strm.Position = p_TrailerPos + 8;
                        // There is no fallback to an Int32 id at trailer offset 4 here, unlike the
                        // compressible pass.
                        p_iID = p_BinReader.ReadInt64();

                        p_Strm.Position = p_iStartIndex + 2;
                        p_bBreak = false;

                        // Same slot walk as the compressible pass, bounded by the start index.
                        for (int j = 0; j < p_iEntriesCount; j++)
                        {
                            p_iItemAddressOffset = p_BinReader.ReadInt16();
                            if (!(p_iItemAddressOffset >= 0 && p_iItemAddressOffset <= p_iStartIndex))
                            {
                                p_bBreak = true;
                                break;
                            }
                        }
                        if (p_bBreak == true)
                        {
                            m_arrBCTabNormalMarkLst.RemoveAt(i);
                            continue;
                        }

                        #region Creation of generic item - BC Node

                        // The recorded size is the trailer start value, which equals p_Pos by this
                        // point.
                        GenericItem objItem1 = new GenericItem();

                        objItem1.FileOffset = (long)m_arrBCTabNormalMarkLst[i] - 2;
                        objItem1.Id = p_iID;
                        objItem1.itemType = BlockType.BCNorType;
                        objItem1.size = p_iTrailerStart;
                        GenericItem objItem2;
                        if (PSTReaderManager.m_genericItemsDictList.TryGetValue(p_iID, out objItem2))
                        {
                            bool _bFoundItem = false;

                            if (objItem1.ChildNodes != null)
                            {
                                foreach (GenericItem _objItem in objItem1.ChildNodes)
                                {
                                    if (_objItem.FileOffset == objItem1.FileOffset && _objItem.size == objItem1.size)
                                    {
                                        _bFoundItem = true;
                                        break;
                                    }
                                }
                            }
                            if (!_bFoundItem)
                            {
                                if (!(objItem2.ChildNodes != null))
                                    objItem2.ChildNodes = new ArrayList();

                                objItem2.ChildNodes.Add(objItem1);
                            }
                        }
                        else
                        {
                            PSTReaderManager.m_genericItemsDictList.Add(objItem1.Id, objItem1);
                        }
                        #endregion
                    }
                    catch (Exception Y)
                    {
                        // A failure for one marker, including a read past the buffer, rejects only
                        // that marker.
                        m_arrBCTabNormalMarkLst.RemoveAt(i);
                        continue;
                    }
                }
                int p_iEndCount = m_arrBCTabNormalMarkLst.Count;
                PSTReaderManager.m_objLogFile.Info("validateNormalBC : Normal BC markers verified successfully; Initial Count = " + p_iBeginCount.ToString() + " Final Count = " + p_iEndCount.ToString()+ " Rejected Node = " + (p_iBeginCount - p_iEndCount).ToString());
            }

            catch (Exception Y)
            {
                PSTReaderManager.m_objLogFile.Fatal(Y.Message);
                PSTReaderManager.m_objLogFile.Fatal(Y.StackTrace);
                return false;
            }
            return true;
        }
        #endregion

        #region Validate Page Map Node

        /// <summary>
        /// Reads nothing and returns true on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validatePMapNode()
        {
            bool p_bResult = true;
            return p_bResult;
        }
        #endregion

        #region Validate Allocation Map Node

        /// <summary>
        /// Like validatePMapNode, it returns true without reading the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateAMapNode()
        {
            bool p_bResult = true;
            return p_bResult;
        }
        #endregion

        #region Validate Desc Node

        /// <summary>
        /// This method adds the marked Desc node to a collection of Node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readDescLeafNode(LeafNodeDictionary<long, BTreeDescLeafNode> p_DictionaryList, BtreeDescNode p_DNode, BinaryReader p_binReader, FileStream p_fileStrm)
        {
            // Returns false only for a missing argument, an out-of-range count or an exception;
            // entries skipped for bad ids still give true.
            BTreeDescLeafNode _objTempNode = new BTreeDescLeafNode();
            // A descriptor page holds at most 15 entries (31 in ANSI), and a count outside that
            // range stops the read before anything is parsed.
            if (p_DictionaryList == null || p_binReader == null || p_fileStrm == null || p_DNode.ItemCount < 0 || p_DNode.ItemCount > maxPageEntries(4))
            {
                PSTReaderManager.m_objLogFile.Fatal("readDescLeafNode : Some objects are uninitialized");
                return false;
            }
            try
            {
                // Each entry is 32 bytes: an id, a desc id and a list id as Int64, then a parent
                // id and an extra Int32 (16 in ANSI: four Int32, no extra). Reading starts at the
                // stream's current position.
                for (int i = 0; (i < maxPageEntries(4)) && (i < p_DNode.ItemCount); i++)
                {
                    BTreeDescLeafNode objItem1 = new BTreeDescLeafNode();

                    // The offset is taken before the fields are read, so FileOffset points at the
                    // entry itself.
                    objItem1.FileOffset = p_fileStrm.Position;
                    objItem1.Id = readID(p_binReader);
                    objItem1.DescID = readID(p_binReader);
                    objItem1.ListID = readID(p_binReader);
                    objItem1.ParentID = p_binReader.ReadInt32();
                    objItem1.Unknown2 = readPadding(p_binReader);

                    objItem1.ChildNodes = null;

                    // Clearing the top and lowest bits makes both ids non-negative and even; e.g.
                    // 0x45 becomes 0x44.
                    objItem1.DescID = (objItem1.DescID & 0x7ffffffffffffffeL);
                    objItem1.ListID = (objItem1.ListID & 0x7ffffffffffffffeL);
                    // An invalid entry is skipped only after all its fields are read, so the next
                    // entry still starts at the right place in the stream.
                    if (objItem1.Id < 0x21L || objItem1.DescID < 4L || objItem1.ListID < 0L || objItem1.ParentID < 0)
                    {
                        continue;
                    }
                    
                    // A later entry whose Id is already in the dictionary never replaces the
                    // dictionary entry; its values are kept under that entry's ChildNodes.
                    if (p_DictionaryList.TryGetValue(objItem1.Id, out _objTempNode))
                    {
                        bool bFoundItem = false;
                        bool bFoundAsChild = false;
                        BTreeDescLeafNode _objTempUpGradeNodeItem = null;

                        // An exact match on desc id, list id and parent id means the entry is
                        // already recorded.
                        if (_objTempNode.DescID == objItem1.DescID && _objTempNode.ListID == objItem1.ListID && _objTempNode.ParentID == objItem1.ParentID)
                        {
                            bFoundItem = true;
                        }

                        // When the new entry has a higher desc id, or the same desc id and a
                        // higher (newer) list id, the fields are swapped: the dictionary entry
                        // takes the new values and the old values move to the child added below.
                        // The main entry therefore keeps the newest copy seen, whatever the order
                        // the pages are read in.
                        if (_objTempNode.DescID < objItem1.DescID || (_objTempNode.DescID == objItem1.DescID && _objTempNode.ListID < objItem1.ListID))
                        {
                            _objTempUpGradeNodeItem = new BTreeDescLeafNode();
                            _objTempUpGradeNodeItem.DescID = objItem1.DescID;
                            _objTempUpGradeNodeItem.ListID = objItem1.ListID;
                            _objTempUpGradeNodeItem.ParentID = objItem1.ParentID;
                            _objTempUpGradeNodeItem.FileOffset = objItem1.FileOffset;
                            _objTempUpGradeNodeItem.Unknown2 = objItem1.Unknown2;
                            bFoundAsChild = true;
                        }

                        // Children are searched only when the main entry did not match.
                        if (!bFoundItem && ((_objTempNode.ChildNodes) != null))
                        {

                            foreach (BTreeDescLeafNode _objTempNodeItem in _objTempNode.ChildNodes)
                            {
                                if (_objTempNodeItem.DescID == objItem1.DescID && _objTempNodeItem.ListID == objItem1.ListID && _objTempNodeItem.ParentID == objItem1.ParentID)
                                {
                                    bFoundItem = true;
                                    break;
                                }
                            }
                        }
                        // Example: the main entry holds desc 0x10, list 0x20, and a new entry has
                        // desc 0x10, list 0x30. The new entry is newer, so the main entry takes
                        // 0x30 and the child added holds 0x20. A new entry with desc 0x8 is older
                        // and is added as a child unchanged. A newer copy that already matches a
                        // child is not promoted.
                        if (!bFoundItem)
                        {
                            if (bFoundAsChild && _objTempUpGradeNodeItem != null)
                            {
                                objItem1.DescID = _objTempNode.DescID;
                                objItem1.ListID = _objTempNode.ListID;
                                objItem1.ParentID = _objTempNode.ParentID;
                                objItem1.FileOffset = _objTempNode.FileOffset;
                                objItem1.Unknown2 = _objTempNode.Unknown2;

                                _objTempNode.DescID = _objTempUpGradeNodeItem.DescID;
                                _objTempNode.ListID = _objTempUpGradeNodeItem.ListID;
                                _objTempNode.ParentID = _objTempUpGradeNodeItem.ParentID;
                                _objTempNode.FileOffset = _objTempUpGradeNodeItem.FileOffset;
                                _objTempNode.Unknown2 = _objTempUpGradeNodeItem.Unknown2;
                            }

                            if (!(_objTempNode.ChildNodes != null))
                                _objTempNode.ChildNodes = new ArrayList();

                            _objTempNode.ChildNodes.Add(objItem1);
                        }
                    }
                    else
                    {
                        // The first copy seen for an Id becomes the dictionary entry.
                        p_DictionaryList.Add(objItem1.Id, objItem1);
                    }
                }
                return true;
            }
            catch (Exception Y)
            {
                // An exception stops parsing this page, and entries read before it stay in the
                // dictionary.
                PSTReaderManager.m_objLogFile.Fatal(Y.Message);
                PSTReaderManager.m_objLogFile.Fatal(Y.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// This function tries to verify data records in the desc nodes.
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void validateDescNodeThread(Object param)
        {
            byte level = 0, itemCount = 0;
            int itemSize = 0, iItemCount = 0;
            int p_iBeginCount = 0, p_iEndCount = 0;
            int p_iPrevious = 0, p_iNew = 0;
            int p_iUnknown2 = 0;
            int iNodeCRC = 0;
            Int32 iNodeType = 0;
            LeafNodeDictionary<long, long> p_allValidNodes;

            LeafNodeDictionary<long, long> p_arrAllMessageNodes;
            LeafNodeDictionary<long, long> p_arrAllFolderNodes;

            // param must be a threadParam. Its stream is read through a reader created here, and
            // its doneEvent is set on every exit from the try below, including stop and failure,
            // so a waiting caller is released.
            PSTReader64Bit.threadParam pData = (PSTReader64Bit.threadParam)param;
            FileStream fs = pData.fstream;
            BinaryReader p_binReader = new BinaryReader(fs);
            try
            {
                p_iBeginCount = PSTReaderManager.m_arrDescMarkLst.Count;
                // Walks backwards so that RemoveAt(i) leaves unvisited markers at their indexes.
                for (int i = PSTReaderManager.m_arrDescMarkLst.Count - 1; i >= 0; i--)
                {
                    // A stop request leaves unvisited markers in the list and does not rebuild the
                    // folder and message lists.
                    if (PSTReaderManager.m_StopFlag)
                    {
                        pData.doneEvent.Set();
                        return;
                    }

                    try
                    {
                        // Each marker needs 496 bytes before it for the page body and 16 bytes
                        // after it for the trailer (500 and 12 in ANSI).
                        if ((long)PSTReaderManager.m_arrDescMarkLst[i] - PageTrailerOffset < 0 || (long)PSTReaderManager.m_arrDescMarkLst[i] + 8 + IDSize > fs.Length)
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }

                        level = 0;
                        itemCount = 0;
                        itemSize = 0;
                        iItemCount = 0;
                        p_iUnknown2 = -1;
                        iNodeCRC = 0;
                         
                        // The page header fields start eight bytes before the marker (four in
                        // ANSI) and are read in the order level, count, two fixed bytes, then a
                        // zero Int32 (none in ANSI).
                        fs.Position = (long)PSTReaderManager.m_arrDescMarkLst[i] - IDSize;
                        
                        // The first header byte is stored below as the node's ItemCount, not its
                        // Level.
                        level = p_binReader.ReadByte();
                        // A byte is never negative, so only the upper limit of 0x0f (0x1f in ANSI)
                        // applies here.
                        if (level < 0 || level > maxPageEntries(4))
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        // The second byte must equal maxPageEntries(4) exactly.
                        itemCount = p_binReader.ReadByte();
                        if (itemCount != maxPageEntries(4))
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        
                        // The third byte must equal four times IDSize.
                        iItemCount = p_binReader.ReadByte();
                        if (iItemCount != 4 * IDSize)
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }

                        // The fourth byte must be zero; it is stored as the node's Level.
                        p_iUnknown2 = p_binReader.ReadByte();
                        if (p_iUnknown2 != 0)
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        itemSize = readPadding(p_binReader);
                        if (itemSize != 0)
                        {
                            PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        // The CRC is read four bytes past the marker (eight in ANSI).
                        fs.Position = (long)PSTReaderManager.m_arrDescMarkLst[i] + 12 - IDSize;
                        iNodeCRC = p_binReader.ReadInt32();

                        BtreeDescNode p_objNode = new BtreeDescNode();
                        // The node starts PageTrailerOffset bytes before the marker, and its 512
                        // bytes are kept in Data.
                        fs.Position = (long)PSTReaderManager.m_arrDescMarkLst[i] - PageTrailerOffset;
                        p_objNode.FileOffset = fs.Position;
                        p_objNode.Level = p_iUnknown2;
                        p_objNode.ItemCount = level;
                        p_objNode.NodeCRC = iNodeCRC;
                        p_objNode.Childs = new ArrayList();
                        p_objNode.Data = p_binReader.ReadBytes(512);
                        // ReadBytes moved the stream past the page, so the stream is set back to
                        // the page start, where readDescLeafNode begins reading entries.
                        fs.Position = (long)PSTReaderManager.m_arrDescMarkLst[i] - PageTrailerOffset;

                        // The result is not checked: a page whose entries fail to parse keeps its
                        // marker, and entries rejected inside do not remove it.
                        readDescLeafNode(m_uniqueDescDictList, p_objNode, p_binReader, fs);
                    }
                    catch (Exception Y)
                    {
                        // An exception for one marker, e.g. a read past the end of the file,
                        // removes only that marker.
                        PSTReaderManager.m_arrDescMarkLst.RemoveAt(i);
                        continue;
                    }

                    // Progress for this phase runs from 0 to 8 units and is computed only for kept
                    // markers; e.g. Count 1000 and i 500 give (500 * 8) / 1000 = 4. Count is at
                    // least i + 1 here because the current marker was kept, so the division is
                    // never by zero.
                    p_iNew = ((PSTReaderManager.m_arrDescMarkLst.Count - i) * (2+2+2+2)) / PSTReaderManager.m_arrDescMarkLst.Count;

                    if (p_iNew > p_iPrevious)
                    {
                        // Only the increase since the last report is added, under lock(this), to
                        // the shared m_iThreadProgressBar.
                        lock (this)
                        {
                            m_iThreadProgressBar += (p_iNew - p_iPrevious);
                            if (m_OnItemFound != null)
                                m_OnItemFound(m_iThreadProgressBar, 0);
                        }
                        p_iPrevious = p_iNew;
                    }
                }
                p_iEndCount = PSTReaderManager.m_arrDescMarkLst.Count;
                PSTReaderManager.m_objLogFile.Info("validateDescNode : Desc nodes validated successfully; Initial Count = " + p_iBeginCount.ToString() + " Final Count = " + p_iEndCount.ToString() + " Rejected Node = " + (p_iBeginCount - p_iEndCount).ToString());

                // Both lists are replaced on each run and filled from the merged dictionary, not
                // from the markers.
                m_allFolderIDList = new ArrayList();
                m_allMessageList = new ArrayList();

                iNodeType = 0;
                p_allValidNodes = new LeafNodeDictionary<long, long>();
                p_arrAllMessageNodes = new LeafNodeDictionary<long, long>();
                p_arrAllFolderNodes = new LeafNodeDictionary<long, long>();
                foreach (KeyValuePair<long, BTreeDescLeafNode> kvpItem in PSTReaderManager.m_uniqueDescDictList)
                {
                    // The low five bits of a key pick its kind: 2 is handled as a folder and 4 as
                    // a message, and other kinds are ignored. E.g. key 0x204 gives 4, a message.
                    iNodeType = (Int32)(kvpItem.Key & 0x1f);
                    switch (iNodeType)
                    {
                        case 2:
                            if (p_allValidNodes.ContainsKey(kvpItem.Key) == false)
                            {
                                m_allFolderIDList.Add(kvpItem.Key);
                                p_allValidNodes.Add(kvpItem.Key, kvpItem.Key);
                                // A parent id from 290 up to 2097187 that is neither queued nor
                                // already a folder is queued, so folders known only as parents are
                                // still listed.
                                if (kvpItem.Value.ParentID >= 290 && kvpItem.Value.ParentID < 2097188
                                    && p_arrAllFolderNodes.ContainsKey(kvpItem.Value.ParentID) == false && p_allValidNodes.ContainsKey(kvpItem.Value.ParentID) == false)
                                {
                                    p_arrAllFolderNodes.Add(kvpItem.Value.ParentID, kvpItem.Value.ParentID);
                                }
                            }
                            break;

                        case 4:
                            if (p_arrAllMessageNodes.ContainsKey(kvpItem.Key) == false)
                            {
                                m_allMessageList.Add(kvpItem.Key);
                                p_arrAllMessageNodes.Add(kvpItem.Key, kvpItem.Key);
                                // Message parents are queued without checking p_allValidNodes; the
                                // loop below skips any that are already folders.
                                if (kvpItem.Value.ParentID >= 290 && kvpItem.Value.ParentID < 2097188
                                    && p_arrAllFolderNodes.ContainsKey(kvpItem.Value.ParentID) == false)
                                {
                                    p_arrAllFolderNodes.Add(kvpItem.Value.ParentID, kvpItem.Value.ParentID);
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
                
                // Adds each queued parent not already seen as a folder key, so m_allFolderIDList
                // holds no duplicate ids.
                foreach (KeyValuePair<long, long> kvpItem in p_arrAllFolderNodes)
                {
                    if (p_allValidNodes.ContainsKey(kvpItem.Key) == false)
                    {
                        p_allValidNodes.Add(kvpItem.Key, kvpItem.Key);
                        m_allFolderIDList.Add(kvpItem.Key);
                    }
                } 
             
                lock (this)
                {
                    // Sorting adds the last 2 progress units. Unlike the update above, m_OnItemFound is
                    // called here without a null check.
                    m_iThreadProgressBar += 2;
                    m_OnItemFound(m_iThreadProgressBar, 0);
                }
                

                // The temporary dictionaries are emptied; only the two lists are kept.
                p_allValidNodes.Clear(); 
                p_arrAllMessageNodes.Clear();
                p_arrAllFolderNodes.Clear();
            }

            catch (Exception Y)
            {
                // A failure here is logged, and the folder and message lists may be left unchanged
                // or partly filled.
                PSTReaderManager.m_objLogFile.Fatal(Y.Message);
                PSTReaderManager.m_objLogFile.Fatal(Y.StackTrace);

                pData.doneEvent.Set();
                return;
            }
            
            pData.doneEvent.Set();
        }
        #endregion

    }
}
