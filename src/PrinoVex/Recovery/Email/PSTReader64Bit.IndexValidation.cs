/*
 * Checks candidate page markers in the file being recovered and turns the pages that pass into
 * lookup tables. Index markers are checked against a fixed page header, and readIndexLeafNode
 * reads each surviving page's entries into m_uniqueIndexDictList, shifting entry offsets by
 * m_lngOffsetDiff, which getCorrectOffset64Bit measures. Descriptor markers go through similar
 * checks, and readDescLeafNode fills m_uniqueDescDictList, from which folder and message ID lists
 * are built. Markers that fail a check are removed from m_arrIndexMarkLst or m_arrDescMarkLst in
 * place. validateObjectMarker runs these and later block checks in a fixed order, reporting
 * progress through m_OnItemFound, while usingThreadValidateObjectMarker runs index and descriptor
 * validation on two pool threads.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using System.Diagnostics;

using PrinoVex.Recovery.Email;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {

        /// <summary>
        /// Walks m_arrDescMarkLst from the end and keeps only markers whose surrounding bytes match
        /// the descriptor page header. Each surviving page goes to readDescLeafNode, which fills
        /// m_uniqueDescDictList, and the dictionary keys are then sorted into m_allFolderIDList and
        /// m_allMessageList. A bad marker only removes that marker. The method returns false when
        /// m_StopFlag is set or an exception reaches the outer catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool validateDescNode()
        {
            int IntL1 = 0, IntL2 = 0, IntL3 = 0;
            int IntEntireVal = 0, IntLevel = 0, IntItemsCnt = 0, IntNodeCRC = 0, IntFileOff = 0;
            int m_iInitialCnt = 0, m_iFinalCnt = 0;
            int i;
            try
            {
                BtreeDescNode CurDescNode = new BtreeDescNode();

                m_iInitialCnt = m_arrDescMarkLst.Count;
                // Iterating backwards lets RemoveAt(i) drop a marker without shifting the entries
                // that are still to be visited.
                for (i = m_arrDescMarkLst.Count - 1; i >= 0; i--)
                {
                    // The stop flag is checked once per marker. Stopping returns false and leaves
                    // the markers not yet visited in the list.
                    if (m_StopFlag == true)
                        return false;

                    try
                    {
                        // The page starts 496 bytes before the marker, and the reads here stay
                        // within 16 bytes after it, so both ends must lie in the file. For
                        // example, a marker at 496 gives a page at offset 0. Header reads begin 8
                        // bytes before the marker.
                        if ((((long)m_arrDescMarkLst[i] - 496) >= 0) && ((long)m_arrDescMarkLst[i] + 16 <= m_fileStream.Length))
                            m_fileStream.Position = (long)m_arrDescMarkLst[i] - 8;
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        IntL1 = 0;
                        IntL2 = 0;
                        IntL3 = 0;
                        IntEntireVal = -1;
                        IntLevel = 0;
                        IntItemsCnt = 0;
                        // Header bytes are checked one at a time, and the first mismatch removes
                        // the marker. The first byte must be 0..15 and is later stored as
                        // ItemCount. The next bytes must be 0x0f, 32 and 0, followed by a zero
                        // Int32.
                        IntL1 = m_BinaryReader.ReadByte();
                        if ((IntL1 >= 0) && (IntL1 <= 15))
                            IntL2 = m_BinaryReader.ReadByte();
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }

                        if (IntL2 == 0x0f)
                            IntL3 = m_BinaryReader.ReadByte();
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }

                        if (IntL3 == 32)
                            IntEntireVal = m_BinaryReader.ReadByte();
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        if (IntEntireVal == 0)
                        {
                            IntLevel = m_BinaryReader.ReadInt32();
                        }
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        if (IntLevel == 0)
                        {
                            IntItemsCnt = m_BinaryReader.ReadInt32();
                        }
                        else
                        {
                            m_arrDescMarkLst.RemoveAt(i);
                            continue;
                        }
                        // The page CRC sits 4 bytes after the marker, which is 12 bytes after the
                        // point where the header reads began.
                        m_fileStream.Position = (long)m_arrDescMarkLst[i] + 4;

                        IntNodeCRC = m_BinaryReader.ReadInt32();
                        CurDescNode = new BtreeDescNode();
                        // The node records the page start (marker - 496) and its 512 raw bytes.
                        // Level is always 0 here, because only that value passes the check above.
                        m_fileStream.Position = (long)m_arrDescMarkLst[i] - 496;
                        CurDescNode.FileOffset = m_fileStream.Position;
                        CurDescNode.Level = IntEntireVal;
                        CurDescNode.ItemCount = IntL1;
                        CurDescNode.NodeCRC = IntNodeCRC;
                        CurDescNode.Childs = new ArrayList();
                        CurDescNode.Data = m_BinaryReader.ReadBytes(512);
                        // ReadBytes advanced the stream by 512 bytes, so the stream is rewound to
                        // the page start before readDescLeafNode reads from it.
                        m_fileStream.Position = (long)m_arrDescMarkLst[i] - 496;

                        readDescLeafNode(m_uniqueDescDictList, CurDescNode, m_BinaryReader, m_fileStream);
                    }
                    catch (Exception)
                    {
                        //remove from desc list
                        m_arrDescMarkLst.RemoveAt(i);
                    }
                }
                m_iFinalCnt = m_arrDescMarkLst.Count;
                m_objLogFile.Info("validateDescNode : Desc nodes validated successfully; Initial Count = " + m_iInitialCnt + " Final Count = " + m_iFinalCnt + " Rejected Node = " + (m_iInitialCnt - m_iFinalCnt));
                // Both lists are rebuilt from scratch on each call, from the whole of
                // m_uniqueDescDictList.
                m_allFolderIDList = new ArrayList();
                m_allMessageList = new ArrayList();


                int IntType = 0;
                LeafNodeDictionary<long, long> tempFolderDictionary = new LeafNodeDictionary<long, long>();  //Just to Check Whether path is already there
                LeafNodeDictionary<long, long> tempMessageDictionary = new LeafNodeDictionary<long, long>();   //Just to Check Whether path is already there
                // toBeProcessedDict collects parent IDs that are added as folders after the scan.
                // This way a folder that appears only as a parent still ends up in
                // m_allFolderIDList.
                LeafNodeDictionary<long, long> toBeProcessedDict = new LeafNodeDictionary<long, long>();       //Just to Check Whether path is already there

                foreach (KeyValuePair<long, BTreeDescLeafNode> item in m_uniqueDescDictList)
                {
                    // The low five bits of the key choose the branch: 2 adds a folder, 4 adds a
                    // message, and 3 or any other value is ignored. For example, key 0x122 has low
                    // bits 0x02 and is listed as a folder.
                    IntType = (int)(item.Key & 0x1f);

                    switch (IntType)
                    {
                        case 2:
                            {
                                if (!tempFolderDictionary.ContainsKey(item.Key)) //Not in Dic
                                {
                                    m_allFolderIDList.Add(item.Key);
                                    tempFolderDictionary.Add(item.Key, item.Key);

                                    // Only parent IDs from 290 up to 2097187 are queued. A parent
                                    // already listed as a folder, or already queued, is not queued
                                    // again.
                                    if (item.Value.ParentID >= 290 && item.Value.ParentID < 2097188)
                                        if ((!toBeProcessedDict.ContainsKey(item.Value.ParentID)) && (!tempFolderDictionary.ContainsKey(item.Value.ParentID)))
                                        {
                                            toBeProcessedDict.Add(item.Value.ParentID, item.Value.ParentID);
                                        }
                                }
                            }
                            break;

                        case 3:
                            break;

                        case 4:
                            {
                                if (!tempMessageDictionary.ContainsKey(item.Key))
                                {
                                    m_allMessageList.Add(item.Key); //Message Found
                                    tempMessageDictionary.Add(item.Key, item.Key);

                                    // Unlike the folder case, this check looks only at
                                    // toBeProcessedDict. A parent that is already a folder is
                                    // filtered out by the loop after the scan.
                                    if (item.Value.ParentID >= 290 && item.Value.ParentID < 2097188)
                                        if (!toBeProcessedDict.ContainsKey(item.Value.ParentID))
                                        {
                                            toBeProcessedDict.Add(item.Value.ParentID, item.Value.ParentID);
                                        }

                                }
                            }
                            break;
                    }
                }

                // Queued parents become folder IDs here unless they are already listed. This also
                // covers folders that appeared later in the scan than the message that referenced
                // them.
                foreach (KeyValuePair<long, long> item in toBeProcessedDict)
                    {
                        if (!tempFolderDictionary.ContainsKey(item.Key))
                        {
                            tempFolderDictionary.Add(item.Key, item.Key);
                            m_allFolderIDList.Add(item.Key);
                        }
                    }

                tempFolderDictionary.Clear();
                tempMessageDictionary.Clear();
                toBeProcessedDict.Clear();

                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }

        }
        /// <summary>
        /// Measures how far the file content is shifted from the expected layout and stores the
        /// shift in m_lngOffsetDiff. It copies the start of the file into memory, tests the
        /// expected trailer position, and otherwise scans every byte offset for the value followed
        /// by id 0x4400. It returns true when the value is at the expected position or when the
        /// scan stopped on a matching pair. When nothing matches, m_lngOffsetDiff is left as it
        /// was, so validateIndexNodeThread sets it to 0 before calling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool getCorrectOffset64Bit()
        {
            byte[] buffer;
            int i;
            UInt32 U32temp;
            UInt64 U64temp;
            // 17904 (17908 in ANSI), the trailer of the first AMap page, is the file offset where
            // the expected value 33924 is looked for. When it is not found there, the scan below
            // measures how far the data is shifted from that position.
            long INT64_OffsetPosition = 0x4400 + PageTrailerOffset;
            bool retVal;
            Stream PSTStream = null;
            BinaryReader br = null;
            try
            {
                m_BinaryReader.BaseStream.Position = 0;
                // Only the first 256000 bytes (fewer for a shorter file) are searched, and
                // m_BinaryReader's stream is left just after them. If the copy is too short to
                // hold four bytes at the expected position, ReadUInt32 throws, so the method logs
                // and returns false.
                buffer = m_BinaryReader.ReadBytes(256000);
                PSTStream = new MemoryStream(buffer);
                br = new BinaryReader(PSTStream);

                PSTStream.Seek(INT64_OffsetPosition, SeekOrigin.Begin);

                U32temp = br.ReadUInt32();
                if (U32temp == 33924)
                    return true;


                // The scan stops 16 bytes before the end so that, for 8-byte ids, the value, the 4
                // skipped bytes and the id can still be read.
                for (i = 0; i < PSTStream.Length - 16; i++)
                {
                    PSTStream.Seek(i, SeekOrigin.Begin);
                    U32temp = br.ReadUInt32();
                    if (U32temp == 33924)
                    {
                        // After a match, the CRC that follows is skipped (ANSI puts it after the
                        // id) and the next id must equal 0x4400. Only that pair sets
                        // m_lngOffsetDiff, which is negative when the match lies before the trailer.
                        PSTStream.Seek(IDSize - 4, SeekOrigin.Current);
                        U64temp = (UInt64)readID(br);
                        // A match exactly at the expected position cannot happen here, because
                        // that value was already read and rejected. Example: a match at 17900
                        // against the 17904 position gives m_lngOffsetDiff = -4, and
                        // readIndexLeafNode then adds -4 to every entry offset.
                        if (i < INT64_OffsetPosition && U64temp == 0x0000000000004400)
                        {
                            m_lngOffsetDiff = i - INT64_OffsetPosition;
                            break;
                        }

                        if (i > INT64_OffsetPosition && U64temp == 0x0000000000004400)
                        {
                            m_lngOffsetDiff = i - INT64_OffsetPosition;
                            break;
                        }
                    }
                }

                // After a break, U32temp holds the matched value; otherwise it holds the last
                // value the scan read.
                if (U32temp == 33924)
                    retVal = true;
                else
                    retVal = false;
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Reads up to ItemCount entries from the current stream position, which callers set to the
        /// page start, and merges them into p_DictionaryList keyed by id. An entry is skipped when
        /// its corrected offset is at or past m_fileSize or below 18432, its id is below 4, or its
        /// size is outside 4..8192. Only entries that pass validatePageTrailer are stored. It
        /// returns false only for bad arguments or an exception, and entries stored before an
        /// exception stay in the dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool readIndexLeafNode(LeafNodeDictionary<long, BTreeIndexLeafNode> p_DictionaryList, BTreeIndexNode p_INode, BinaryReader p_binReader, FileStream p_fileStrm)
        {
            // Leaf entries are accepted only for 0..20 items (41 in ANSI). This matches the index
            // page check that allows 1..20 and caps the loop below.
            if (p_DictionaryList == null || p_binReader == null || p_fileStrm == null || p_INode.ItemCount < 0 || p_INode.ItemCount > maxPageEntries(3))
            {
                m_objLogFile.Fatal("readIndexLeafNode : Some objects are uninitialized");
                return false;
            }

            int i = 0;
            try
            {
                for (i = 0; (i < maxPageEntries(3)) && (i < p_INode.ItemCount); i++)
                {
                    BTreeIndexLeafNode p_Node = new BTreeIndexLeafNode();
                    BTreeIndexLeafNode inode;

                    // Each entry is 24 bytes: an 8-byte ID, an 8-byte offset, a 2-byte size, a
                    // 2-byte field and a 4-byte field (12 in ANSI: 4-byte ID and offset, no last
                    // field). The reads must stay in this order, because skipped entries still
                    // consume their bytes.
                    p_Node.FileOffset = p_fileStrm.Position;
                    p_Node.Id = readID(p_binReader);
                    // The stored offset already includes m_lngOffsetDiff, so the range checks
                    // below and all later reads use the corrected position. With a shift of -4, a
                    // raw offset of 20000 becomes 19996.
                    p_Node.Offset = readID(p_binReader) + m_lngOffsetDiff;

                    p_Node.Size = p_binReader.ReadInt16();
                    p_Node.Unknown = p_binReader.ReadInt16();
                    p_Node.AllocTableOffset = readPadding(p_binReader);
                    p_Node.ChildNodes = null;

                    if (p_Node.Offset >= m_fileSize) //Crossing File Size;
                        continue;
                    else if ((p_Node.Id < 4) || (p_Node.Offset < 18432) || (p_Node.Size < 4) || (p_Node.Size > 8192))
                        continue;

                    // inode is the stored entry for this id. The comparison uses both offset and
                    // size, so the same id at a new offset, or at the same offset with another
                    // size, is kept as an extra child.
                    if (p_DictionaryList.TryGetValue(p_Node.Id, out inode) == true)
                    {
                        bool isclear = false;
                        if (inode.Offset == p_Node.Offset && inode.Size == p_Node.Size)
                        {
                            isclear = true;
                        }

                        if (!isclear)
                        {
                            if (inode.ChildNodes != null)
                            {
                                foreach (BTreeIndexLeafNode child in inode.ChildNodes)
                                {
                                    if (child.Offset == p_Node.Offset && child.Size == p_Node.Size)
                                    {
                                        isclear = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!isclear)
                        {
                            if (inode.ChildNodes == null)
                            {
                                // ChildNodes is created on the first differing duplicate, before
                                // validatePageTrailer is asked, so it can exist even when that
                                // duplicate is rejected.
                                inode.ChildNodes = new ArrayList();
                            }
                            if (validatePageTrailer(p_Node))
                                inode.ChildNodes.Add(p_Node);
                        }
                    }
                    else
                    {
                        if (validatePageTrailer(p_Node))
                            p_DictionaryList.Add(p_Node.Id, p_Node);
                    }
                }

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
        /// Thread-pool worker for index validation, reading through the FileStream passed in
        /// threadParam. It measures m_lngOffsetDiff and then applies the header checks to
        /// m_arrIndexMarkLst, feeding surviving pages to readIndexLeafNode. It holds the lock on
        /// this while doing so. Every exit path, including a stop request and an exception, sets
        /// data.doneEvent so the caller's WaitAll can return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void validateIndexNodeThread(object param)
        {
            int IntL1 = 0, IntL2 = 0, IntL3 = 0;
            int IntEntireVal = 0, IntLevel = 0, IntItemsCnt = 0, IntNodeCRC = 0, IntFileOff = 0;
            int m_iInitialCnt = 0, m_iFinalCnt = 0;
            int i;
            int iPercent = 0, iCurPercent = 0;
            threadParam data = (threadParam)param;
            FileStream fs = data.fstream;
            BinaryReader br = new BinaryReader(fs);
            try
            {
                BTreeIndexNode CurIndexNode;

                m_iInitialCnt = m_arrIndexMarkLst.Count;
                // The lock covers both the offset search and the marker loop, so other code that
                // also locks on this cannot change m_lngOffsetDiff between measuring and use.
                lock (this)
                {
                    // The shift is reset to 0 before measuring, and again on failure, so a failed
                    // search does not reuse a shift left over from an earlier call.
                    m_lngOffsetDiff = 0;
                    if (!getCorrectOffset64Bit())
                    {
                        m_lngOffsetDiff = 0;
                    }

                    for (i = m_arrIndexMarkLst.Count - 1; i >= 0; i--)
                    {
                        // A stop request still sets doneEvent before returning, and the return
                        // releases the lock as the lock block exits.
                        if (m_StopFlag == true)
                        {
                            data.doneEvent.Set();
                            return;
                        }
                        try
                        {
                            // The page start (marker - PageTrailerOffset) and 8 + IDSize bytes
                            // after the marker, 16 for 8-byte ids, must lie in the file. Header
                            // reads start IDSize bytes before the marker.
                            if ((((long)m_arrIndexMarkLst[i] - PageTrailerOffset) >= 0) && ((long)m_arrIndexMarkLst[i] + 8 + IDSize <= fs.Length))
                                fs.Position = (long)m_arrIndexMarkLst[i] - IDSize;
                            else
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }
                            IntL1 = 0;
                            IntL2 = 0;
                            IntL3 = 0;
                            IntEntireVal = -1;
                            IntLevel = 0;
                            IntItemsCnt = 0;
                            IntL1 = br.ReadByte();
                            // Index pages need an item count of 1..20 and fixed bytes 0x14, 0x18
                            // and 0, followed by a zero Int32 (ANSI: 1..41, 0x29, 0x0C, 0, none).
                            if ((IntL1 <= 0) || (IntL1 > maxPageEntries(3)))
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }
                            IntL2 = br.ReadByte();

                            if (IntL2 != maxPageEntries(3))
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }

                            IntL3 = br.ReadByte();
                            // 3 * IDSize is 24 for 8-byte ids, the size of one leaf entry read by
                            // readIndexLeafNode.
                            if (IntL3 != 3 * IDSize)
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }

                            IntEntireVal = br.ReadByte();
                            if (IntEntireVal != 0x00)
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }

                            IntLevel = readPadding(br);
                            if (IntLevel != 0)
                            {
                                m_arrIndexMarkLst.RemoveAt(i);
                                continue;
                            }

                            // marker + 12 - IDSize equals marker + 4 for 8-byte ids, the same CRC
                            // position that validateIndexNode uses.
                            fs.Position = (long)m_arrIndexMarkLst[i] + 12 - IDSize;

                            IntNodeCRC = br.ReadInt32();
                            CurIndexNode = new BTreeIndexNode();
                            // Data holds the 512 bytes from the page start. The stream is rewound
                            // afterwards so that readIndexLeafNode begins at the first entry.
                            fs.Position = (long)m_arrIndexMarkLst[i] - PageTrailerOffset;
                            CurIndexNode.FileOffset = fs.Position;
                            CurIndexNode.Level = IntEntireVal;
                            CurIndexNode.ItemCount = IntL1;
                            CurIndexNode.NodeCRC = IntNodeCRC;
                            CurIndexNode.Childs = new ArrayList();
                            CurIndexNode.Data = br.ReadBytes(512);
                            fs.Position = (long)m_arrIndexMarkLst[i] - PageTrailerOffset;
                            readIndexLeafNode(m_uniqueIndexDictList, CurIndexNode, br, fs);
                        }
                        catch (Exception)
                        {
                            //remove from index list
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }

                        // Progress is counted in tenths. For example, with 200 markers and i =
                        // 180, (200 - 180) * 10 / 200 = 1, so one step is added. Count is read
                        // after any removals, so the steps follow the current list size.
                        iPercent = (((m_arrIndexMarkLst.Count - i) * 10) / m_arrIndexMarkLst.Count);
                        if (iPercent > iCurPercent)
                        {
                            // Taking lock(this) again is allowed because this thread already holds
                            // it from the outer block.
                            lock (this)
                            {
                                m_iThreadProgressBar += (iPercent - iCurPercent);
                                if (m_OnItemFound != null)
                                    m_OnItemFound(m_iThreadProgressBar, 0);
                            }
                            iCurPercent = iPercent;
                        }
                    }
                }
                m_iFinalCnt = m_arrIndexMarkLst.Count;
                m_objLogFile.Info("validateIndexNode : Index nodes validated successfully; Initial Count = " + m_iInitialCnt + " Final Count = " + m_iFinalCnt + " Rejected Node = " + (m_iInitialCnt - m_iFinalCnt));
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                data.doneEvent.Set();
                return;
            }
            data.doneEvent.Set();
        }

        /// <summary>
        /// Single-threaded form of the index check. It reads through m_fileStream and
        /// m_BinaryReader, uses the 64-bit header values as literals, and writes to
        /// m_uniqueIndexDictList. It does not measure the shift, so readIndexLeafNode applies
        /// whatever m_lngOffsetDiff already holds. It returns false when m_StopFlag is set or an
        /// outer exception is caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool validateIndexNode()
        {
            int IntL1 = 0, IntL2 = 0, IntL3 = 0;
            int IntEntireVal = 0, IntLevel = 0, IntItemsCnt = 0, IntNodeCRC = 0, IntFileOff = 0;
            int m_iInitialCnt = 0, m_iFinalCnt = 0;
            int i;
            try
            {
                BTreeIndexNode CurIndexNode = new BTreeIndexNode();

                m_iInitialCnt = m_arrIndexMarkLst.Count;
                for (i = m_arrIndexMarkLst.Count - 1; i >= 0; i--)
                {
                    if (m_StopFlag == true)
                        return false;

                    try
                    {
                        // The page start (marker - PageTrailerOffset) and 16 bytes after the
                        // marker must lie in the file. Header reads start 8 bytes before the
                        // marker.
                        if ((((long)m_arrIndexMarkLst[i] - PageTrailerOffset) >= 0) && ((long)m_arrIndexMarkLst[i] + 16 <= m_fileStream.Length))
                            m_fileStream.Position = (long)m_arrIndexMarkLst[i] - 8;
                        else
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }
                        IntL1 = 0;
                        IntL2 = 0;
                        IntL3 = 0;
                        IntEntireVal = -1;
                        IntLevel = 0;
                        IntItemsCnt = 0;
                        IntL1 = m_BinaryReader.ReadByte();
                        if ((IntL1 <= 0) || (IntL1 > 20))
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }
                        IntL2 = m_BinaryReader.ReadByte();

                        if (IntL2 == 0x14)
                            IntL3 = m_BinaryReader.ReadByte();
                        else
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }

                        if (IntL3 == 0x18)
                            IntEntireVal = m_BinaryReader.ReadByte();
                        else
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }
                        if (IntEntireVal == 0x00)
                        {
                            IntLevel = m_BinaryReader.ReadInt32();
                        }
                        else
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }
                        if (IntLevel == 0)
                        {
                            IntItemsCnt = m_BinaryReader.ReadInt32();
                        }
                        else
                        {
                            m_arrIndexMarkLst.RemoveAt(i);
                            continue;
                        }
                        // The CRC is 4 bytes after the marker, which is 12 bytes after the point
                        // where the header reads began.
                        m_fileStream.Position = (long)m_arrIndexMarkLst[i] + 4;

                        IntNodeCRC = m_BinaryReader.ReadInt32();
                        CurIndexNode = new BTreeIndexNode();
                        m_fileStream.Position = (long)m_arrIndexMarkLst[i] - PageTrailerOffset;
                        CurIndexNode.FileOffset = m_fileStream.Position;
                        CurIndexNode.Level = IntEntireVal;
                        CurIndexNode.ItemCount = IntL1;
                        CurIndexNode.NodeCRC = IntNodeCRC;
                        CurIndexNode.Childs = new ArrayList();
                        CurIndexNode.Data = m_BinaryReader.ReadBytes(512);
                        m_fileStream.Position = (long)m_arrIndexMarkLst[i] - PageTrailerOffset; // back to index start


                        readIndexLeafNode(m_uniqueIndexDictList, CurIndexNode, m_BinaryReader, m_fileStream);
                    }
                    catch (Exception)
                    {
                        //remove from index list
                        m_arrIndexMarkLst.RemoveAt(i);
                    }
                }
                m_iFinalCnt = m_arrIndexMarkLst.Count;
                m_objLogFile.Info("validateIndexNode : Index nodes validated successfully; Initial Count = " + m_iInitialCnt + " Final Count = " + m_iFinalCnt + " Rejected Node = " + (m_iInitialCnt - m_iFinalCnt));

                return true;
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs index and descriptor validation at the same time on two thread-pool workers. Each
        /// worker gets its own read-only FileStream on m_StrFileName, so its seeks move neither the
        /// other worker's position nor m_fileStream. The method blocks until both done events are
        /// set, then closes both streams and ignores close errors. It returns true unless an
        /// exception reaches the outer catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool usingThreadValidateObjectMarker()
        {
            FileStream[] fstream;
            ManualResetEvent[] doneEvent;
            try
            {
                m_iNoOfThreads = 2;
                fstream = new FileStream[m_iNoOfThreads];
                doneEvent = new ManualResetEvent[m_iNoOfThreads];

                // SetMaxThreads changes the limits for the whole process's thread pool, not just
                // for these two work items.
                ThreadPool.SetMaxThreads(m_iNoOfThreads, m_iNoOfThreads);

                try
                {
                    threadParam data1 = new threadParam();
                    fstream[0] = new FileStream(m_StrFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                    doneEvent[0] = new ManualResetEvent(false);

                    data1.fstream = fstream[0];
                    data1.doneEvent = doneEvent[0];
                    data1.startPos = 00;
                    data1.endPos = (long)m_fileSize;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(validateIndexNodeThread), data1);
                }
                catch (Exception ex)
                {
                    doneEvent[0].Set();
                }
                try
                {
                    threadParam data2 = new threadParam();
                    fstream[1] = new FileStream(m_StrFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    doneEvent[1] = new ManualResetEvent(false);

                    data2.fstream = fstream[1];
                    data2.doneEvent = doneEvent[1];
                    data2.startPos = 00;
                    data2.endPos = (long)m_fileSize;

                    ThreadPool.QueueUserWorkItem(new WaitCallback(validateDescNodeThread), data2);
                }
                catch (Exception ex)
                {
                    doneEvent[1].Set();
                }
                


                // WaitAll returns only after both events are set. validateIndexNodeThread sets its
                // event on every exit path.
                WaitHandle.WaitAll(doneEvent);

                for (int i = 0; i < m_iNoOfThreads; i++)
                {
                    try
                    {
                        if (fstream[i] != null)
                        {
                            fstream[i].Close();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                m_objLogFile.Info("validateObjectMarker: Maker Object validated successfully");
                return true;
            }
            catch (Exception e)
            {
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Runs the validation steps in a fixed order, from index pages to SI blocks. Once a step
        /// fails, every later step is skipped and retVal stays false. m_OnItemFound is still called
        /// after each step with rising values from 21 to 35, so progress advances even after a
        /// failure. An exception is logged, and the current retVal is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool validateObjectMarker()
        {
            bool retVal = true;
            try
            {
                // validateIndexNode fills m_uniqueIndexDictList before any of the later steps run.
                if (!validateIndexNode())
                {
                    retVal = false;
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(21, 0);

                if (retVal)
                {
                    if (!validateDescNode())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(22, 0);

                if (retVal)
                {
                    if (!validateNormalBC())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(25, 0);

                if (retVal)
                {
                    if (!validateCompressibleBC())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(26, 0);

                if (retVal)
                {
                    if (!validateNormal7C())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(28, 0);

                if (retVal)
                {
                    if (!validateCompressible7C())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(29, 0);

                if (retVal)
                {
                    if (!validateXBlock())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(31, 0);

                if (retVal)
                {
                    if (!validateXXBlock())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(32, 0);

                if (retVal)
                {
                    if (!validateSLBlock())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(33, 0);

                if (retVal)
                {
                    if (!validateSIBlock())
                    {
                        retVal = false;
                    }
                }
                if (m_OnItemFound != null)
                    m_OnItemFound(34, 0);

                if (m_OnItemFound != null)
                    m_OnItemFound(35, 0);

                if (retVal)
                    m_objLogFile.Info("validateObjectMarker: Maker Object validated successfully");
                else
                    m_objLogFile.Info("validateObjectMarker: Maker Object validated failed");

            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return retVal;
        }

    }

}
