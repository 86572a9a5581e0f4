/*
 * Validates candidate block offsets of four kinds and keeps only those that pass. Each validator
 * walks its own marker list of file offsets, reads up to 8192 bytes at each offset and checks the
 * header's entry count and 32-bit field against bounds for that kind. It then checks that a 16-bit
 * value stored just before the next 64-byte boundary after the entry area equals the entry area's
 * length. For blocks that pass, it reads a 64-bit key after that value and files the block in
 * m_genericItemsDictList, which all four validators share. Failing offsets are removed from their
 * list in place, so afterwards each list holds only accepted offsets.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace PrinoVex.Recovery.Email
{
	/// <summary>
    /// Pstreader 64Bit
	/// </summary>
    public partial class PSTReader64Bit : PSTReaderManager
    {
        /// <summary>
        /// validate si block
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean validateSIBlock()
        {
            // indCounter is the byte length implied by the header (8-byte header plus entries);
            // IndCountEx first holds the length echoed near the block end and is later reused for
            // the surviving marker count.
            int indCounter = 0;
            int IndCountEx = 0;
            long BlkIndCounter = 0;
            long BlkIndex = 0;
            int k;
            byte[] mbBlockData = null;
            Stream blkStream = null;
            BinaryReader binReadBlkData = null;
            int NumberOfEntries = 0;
            int TotalBytes, markerCount, markerFinalCount;
            try
            {
                // The starting count is kept only so the final log line can report how many
                // markers were rejected.
                markerCount = m_arrSIBlockMarkLst.Count;
                // Walks from the last index down so that RemoveAt(k) only shifts entries already
                // visited and no candidate is skipped.
                for (k = m_arrSIBlockMarkLst.Count - 1; k >= 0; k--)
                {
                    // Checked once per marker. A stop request returns false; markers above k are
                    // already filtered and those at or below k are untouched.
                    if (PSTReaderManager.m_StopFlag == true)
                        return false;
                    try
                    {
                        // Per-marker reset, so no value from the previous offset can feed this
                        // offset's checks.
                        mbBlockData = null;
                        blkStream = null;
                        binReadBlkData = null;

                        NumberOfEntries = 0;
                        IndCountEx = 0;
                        BlkIndCounter = 0;
                        BlkIndex = 0;
                        indCounter = 0;
                        // A negative offset cannot be used as a stream position, so it is dropped
                        // before the file is touched.
                        if ((long)m_arrSIBlockMarkLst[k] < 0)
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        m_fileStream.Position = (long)m_arrSIBlockMarkLst[k];
                        // Reads 8192 bytes, or only what is left near the end of the file.
                        // Example: an offset of 1000 in a 5000-byte file gives 5000 - 1000 = 4000
                        // bytes.
                        TotalBytes = (int)((((long)m_arrSIBlockMarkLst[k]) + 8192) >= m_fileStream.Length ? (m_fileStream.Length - ((long)m_arrSIBlockMarkLst[k])) : (8192));
                        // A buffer shorter than requested means the file ended early, and that
                        // marker is rejected.
                        mbBlockData = m_BinaryReader.ReadBytes(TotalBytes);
                        if (mbBlockData.Length != TotalBytes)
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        blkStream = new MemoryStream(mbBlockData);
                        if (blkStream == null)
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        binReadBlkData = new BinaryReader(blkStream);
                        if (binReadBlkData == null)
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }

                        // Header as read here: an Int16 entry count at byte 2 and a UInt32 at byte
                        // 4, which this kind requires to be zero.
                        blkStream.Position = 0x2;
                        NumberOfEntries = binReadBlkData.ReadInt16();
                        BlkIndex = binReadBlkData.ReadUInt32();
                        #region SI Block Validation
                        // The entry count must be at least 2, must fit at 16 bytes per entry after
                        // the 8-byte header and 16-byte tail, and must be at most 510. For a full
                        // 8192-byte buffer, (8192 - 24) / 16 = 510, so both limits agree. Near the
                        // end of the file the size limit is tighter: TotalBytes 1000 gives 976 /
                        // 16 = 61.
                        bool rule1 = (NumberOfEntries >= 0x2) && (NumberOfEntries <= (((TotalBytes - 0x8 - 0x10) / 0x10))) && (NumberOfEntries <= 510);
                        bool rule2 = (BlkIndex == 0x0);

                        if (!rule1 || !rule2)
                        {
                            //Unwanted i.e. invalid nodes are removed
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        // Example: 2 entries give 8 + 32 = 40. The maximum of 510 entries gives
                        // 8168.
                        indCounter = 0x8 + (NumberOfEntries * 0x10);
                        if (!((indCounter >= 0) && (((long)indCounter) <= TotalBytes)))
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion SI Block Validation
                        BlkIndCounter = indCounter;
                        // The tail offset is indCounter + 16 rounded up to a multiple of 64, minus
                        // 16. For indCounter 40: 56 / 64 = 0 with a remainder, so (0 + 1) * 64 -
                        // 16 = 48. For 56: 72 gives 1 plus a remainder, so 2 * 64 - 16 = 112. For
                        // 48: 64 is exact, so 1 * 64 - 16 = 48.
                        long nBlocks = (BlkIndCounter + 16) / 0x40;
                        int mod = ((BlkIndCounter + 16L) % 0x40) != 0 ? 1 : 0;
                        markerFinalCount = (int)(nBlocks + mod);
                        markerFinalCount = markerFinalCount * 0x40 - 16;
                        blkStream.Position = markerFinalCount;
                        // The Int16 at the tail must repeat indCounter. In the example above, byte
                        // 48 must hold 40, or the marker is dropped.
                        IndCountEx = binReadBlkData.ReadInt16();
                        #region SI Block Validation
                        if (!(IndCountEx == BlkIndCounter))
                        {
                            m_arrSIBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion SI Block Validation

                        // The 64-bit key lies 8 bytes into the tail (bytes 56 to 63 when the tail
                        // is at 48). It replaces the header value in BlkIndex and becomes the
                        // dictionary key.
                        blkStream.Position = markerFinalCount + 8;
                        BlkIndex = binReadBlkData.ReadInt64();

                        // size records the echoed entry-area length, not the 8192-byte buffer
                        // length.
                        GenericItem gItem = new GenericItem
                        {
                            FileOffset = (long)m_arrSIBlockMarkLst[k],
                            Id = BlkIndex,
                            itemType = BlockType.SIBlockType,
                            size = IndCountEx
                        };
                        //Start Linking nodes to form useful tree stucture
                        GenericItem genItem;
                        // The first accepted block with a given key becomes the dictionary entry,
                        // and later blocks with the same key are appended to that entry's
                        // ChildNodes. The dictionary is shared by all four validators, so a match
                        // can come from a block of another kind. Within this loop, the stored
                        // block is the one with the highest list index.
                        if (m_genericItemsDictList.TryGetValue(BlkIndex, out genItem))
                        {
                            Boolean flag = false;
                            if (gItem.ChildNodes != null)
                                foreach (GenericItem cItem in gItem.ChildNodes)
                                    if (cItem.FileOffset == gItem.FileOffset && cItem.size == gItem.size)
                                    {
                                        flag = true;
                                        break;
                                    }
                            if (!flag)
                            {
                                if (genItem.ChildNodes == null)
                                    genItem.ChildNodes = new ArrayList();
                                genItem.ChildNodes.Add(gItem);
                            }
                        }
                        else
                        {
                            // Adds under gItem.Id, which equals BlkIndex, so this Add runs only
                            // after TryGetValue has found no entry for that key.
                            m_genericItemsDictList.Add(gItem.Id, gItem);
                        }

                    }
                    catch (Exception exp)
                    {
                        // Reads beyond a short end-of-file buffer, or a negative TotalBytes when
                        // the offset lies past the file end, throw here. Only the current marker
                        // is discarded and the loop goes on.
                        m_arrSIBlockMarkLst.RemoveAt(k);
                    }
                }
                IndCountEx = m_arrSIBlockMarkLst.Count;
                // Rejected is the initial count minus the survivors. For example, 100 markers with
                // 92 left logs 8.
                m_objLogFile.Info("validateSIBlock : " + "SIBlock markers verified successfully;" + 
                    " Initial Count = " + markerCount.ToString() + " Final Count = " + IndCountEx.ToString() + " Rejected Node = " + (markerCount - IndCountEx).ToString());
                return true;
            }
            catch (Exception ex)
            {
                // Only failures outside the per-marker try reach this catch. It logs them as Fatal
                // and returns false, leaving the list partly filtered.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// valudate slblock
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean validateSLBlock()
        {
            int indCounter = 0;
            int IndCountEx = 0;
            long BlkIndCounter = 0;
            long BlkIndex = 0;
            int k, markerCount, markerFinalCount, TotalBytes;
            byte[] mbBlockData = null;
            Stream blkStream = null;
            BinaryReader binReadBlkData = null;
            int NumberOfEntries = 0;

            try
            {
                // The count is captured before any removal, for the rejection total in the closing
                // log line.
                markerCount = m_arrSLBlockMarkLst.Count;
                // Iterates backwards for the same reason as the SI pass: removals must not shift
                // unvisited indexes.
                for (k = m_arrSLBlockMarkLst.Count - 1; k >= 0; k--)
                {
                    // A stop request aborts mid-list, and the caller sees false.
                    if (PSTReaderManager.m_StopFlag == true)
                        return false;
                    try
                    {
                        mbBlockData = null;
                        blkStream = null;
                        binReadBlkData = null;

                        NumberOfEntries = 0;
                        IndCountEx = 0;
                        BlkIndCounter = 0;
                        BlkIndex = 0;
                        indCounter = 0;
                        // Negative offsets are rejected before the stream is positioned.
                        if ((long)m_arrSLBlockMarkLst[k] < 0)
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        m_fileStream.Position = (long)m_arrSLBlockMarkLst[k];
                        // The read is capped at 8192 bytes or the bytes remaining from this
                        // offset.
                        TotalBytes = (int)((((long)m_arrSLBlockMarkLst[k]) + 8192) >= m_fileStream.Length ? (m_fileStream.Length - ((long)m_arrSLBlockMarkLst[k])) : (8192));
                        if ((long)m_arrSLBlockMarkLst[k] + TotalBytes > m_fileStream.Length)
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        // A short read means the file ended before TotalBytes, so the offset is
                        // rejected.
                        mbBlockData = m_BinaryReader.ReadBytes(TotalBytes);
                        if (mbBlockData.Length != TotalBytes)
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        blkStream = new MemoryStream(mbBlockData);
                        if (blkStream == null)
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        binReadBlkData = new BinaryReader(blkStream);
                        if (binReadBlkData == null)
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }

                        // The header layout is the same as the SI pass; only the entry size,
                        // minimum count and cap below differ.
                        blkStream.Position = 0x2;
                        NumberOfEntries = binReadBlkData.ReadInt16();
                        BlkIndex = binReadBlkData.ReadUInt32();
                        #region SL Block Validation
                        // A single entry is allowed here, and each entry takes 24 bytes. With a
                        // full buffer, (8192 - 24) / 24 = 340, matching the 340 cap. A 1000-byte
                        // buffer near the end of the file allows 976 / 24 = 40.
                        bool rule1 = (NumberOfEntries >= 0x1 &&
                            NumberOfEntries <= ((TotalBytes - 0x8 - 0x10) / 0x18) && NumberOfEntries <= 340);
                        bool rule2 = (BlkIndex == 0x0);

                        if (!rule1 || !rule2)
                        {
                            //Unwanted i.e. invalid nodes are removed
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        // Example: 1 entry gives 8 + 24 = 32. The maximum of 340 gives 8168.
                        indCounter = 0x8 + (NumberOfEntries * 0x18);
                        if (!((indCounter >= 0) && (((long)indCounter) <= TotalBytes)))
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion SL Block Validation

                        BlkIndCounter = indCounter;
                        // The same 64-byte rounding as the SI pass. indCounter 32 gives 48 / 64 =
                        // 0 with a remainder, so the tail is at 64 - 16 = 48. indCounter 8168
                        // gives 8184, which rounds up to 8192, so the tail is at 8176.
                        long nBlocks = (BlkIndCounter + 16) / 0x40;
                        int mod = ((BlkIndCounter + 16L) % 0x40) != 0 ? 1 : 0;
                        markerFinalCount = (int)(nBlocks + mod); 
                        markerFinalCount = markerFinalCount * 0x40 - 16; 
                        blkStream.Position = markerFinalCount;
                        // The echoed Int16 must equal indCounter. Any mismatch drops the offset.
                        IndCountEx = binReadBlkData.ReadInt16();
                        #region SL Block Validation
                        if (!(IndCountEx == BlkIndCounter))
                        {
                            m_arrSLBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion SL Block Validation

                        blkStream.Position = markerFinalCount + 0x8;
                        // The key is read 8 bytes past the tail start. For the tail at 8176 it
                        // occupies bytes 8184 to 8191, the last 8 bytes of a full buffer.
                        BlkIndex = binReadBlkData.ReadInt64();

                        GenericItem gItem = new GenericItem
                        {
                            FileOffset = (long)m_arrSLBlockMarkLst[k],
                            Id = BlkIndex,
                            itemType = BlockType.SLBlockType,
                            size = IndCountEx
                        };

                        //Start Linking nodes to form useful tree stucture
                        GenericItem genItem;
                        // Matching keys attach this block as a child of whatever entry already
                        // holds the key, possibly one filed by another validator.
                        if (m_genericItemsDictList.TryGetValue(BlkIndex, out genItem))
                        {
                            Boolean flag = false;
                            if (gItem.ChildNodes != null)
                                foreach (GenericItem cItem in gItem.ChildNodes)
                                    if (cItem.FileOffset == gItem.FileOffset && cItem.size == gItem.size)
                                    {
                                        flag = true;
                                        break;
                                    }
                            if (!flag)
                            {
                                if (genItem.ChildNodes == null)
                                    genItem.ChildNodes = new ArrayList();
                                genItem.ChildNodes.Add(gItem);
                            }
                        }
                        else
                        {
                            // A new key stores this SL item as the head entry for later matches.
                            m_genericItemsDictList.Add(gItem.Id, gItem);
                        }
                    }
                    catch (Exception exp)
                    {
                        // An out-of-range read or cast throws here and rejects only this offset.
                        m_arrSLBlockMarkLst.RemoveAt(k);
                    }
                    //End Linking 
                }
                IndCountEx = m_arrSLBlockMarkLst.Count;
                // Logs the initial, final and rejected counts for the SL markers.
                m_objLogFile.Info("validateSLBlock : " + "SLBlock markers verified successfully;" + 
                    " Initial Count = " + markerCount.ToString() + " Final Count = " + IndCountEx.ToString() + " Rejected Node = " + (markerCount - IndCountEx).ToString());
                return true;
            }
            catch (Exception ex)
            {
                // Errors outside the per-marker try are logged as Fatal and the pass reports
                // false.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// valudatexxblock
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean validateXXBlock()
        {
            int indCounter = 0;
            int IndCountEx = 0;
            long BlkIndCounter = 0;
            long BlkIndex = 0;
            int k, markerCount, markerFinalCount, TotalBytes;
            byte[] mbBlockData = null;
            Stream blkStream = null;
            BinaryReader binReadBlkData = null;
            int NumberOfEntries = 0;

            try
            {
                // Recorded before filtering so the log can report how many XX markers were
                // removed.
                markerCount = m_arrXXBlockMarkLst.Count;
                #region validating
                for (k = m_arrXXBlockMarkLst.Count - 1; k >= 0; k--)
                {
                    if (PSTReaderManager.m_StopFlag == true)
                        return false;
                    try
                    {
                        mbBlockData = null;
                        blkStream = null;
                        binReadBlkData = null;

                        NumberOfEntries = 0;
                        IndCountEx = 0;
                        BlkIndCounter = 0;
                        BlkIndex = 0;
                        indCounter = 0;
                        // Negative offsets are dropped before any read.
                        if ((long)m_arrXXBlockMarkLst[k] < 0)
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        m_fileStream.Position = (long)m_arrXXBlockMarkLst[k];
                        // The 8192-or-remaining cap is the same as in the other passes.
                        TotalBytes = (int)((((long)m_arrXXBlockMarkLst[k]) + 8192) >= m_fileStream.Length ? (m_fileStream.Length - ((long)m_arrXXBlockMarkLst[k])) : (8192));
                        mbBlockData = m_BinaryReader.ReadBytes(TotalBytes);
                        if (mbBlockData.Length != TotalBytes)
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        blkStream = new MemoryStream(mbBlockData);
                        if (blkStream == null)
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        binReadBlkData = new BinaryReader(blkStream);
                        if (binReadBlkData == null)
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }

                        // For this kind, the UInt32 at byte 4 must fall within a range instead of
                        // being zero.
                        blkStream.Position = 0x2;
                        NumberOfEntries = binReadBlkData.ReadInt16();
                        BlkIndex = binReadBlkData.ReadUInt32();
                        #region XX Block Validation
                        // Entries take 8 bytes and the size bound gets +1: a full buffer gives
                        // 8168 / 8 + 1 = 1022, so the 514 cap is the tighter limit. The header
                        // value must lie between 8347697 and 834769600 inclusive. That range
                        // starts right after the X pass's upper bound of 8347696, so a header
                        // value qualifies for at most one of the two passes.
                        bool rule1 = (NumberOfEntries >= 0x2) &&
                            (NumberOfEntries <= (((TotalBytes - 0x8 - 0x10) / 0x8) + 0x1)) && (NumberOfEntries <= 514) 
                            && (BlkIndex >= 8347697);
                        bool rule2 = (BlkIndex <= 834769600);

                        if (!rule1 || !rule2)
                        {
                            //Unwanted i.e. invalid nodes are removed
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        // Example: 2 entries give 24. The maximum of 514 gives 4120.
                        indCounter = 0x8 + (NumberOfEntries * 0x8);
                        if (!((indCounter >= 0) && (((long)indCounter) <= TotalBytes)))
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion XX Block Validation

                        BlkIndCounter = indCounter;
                        // indCounter 24 gives 40 / 64 = 0 with a remainder, so the tail is at 48.
                        // indCounter 4120 gives 4136, which rounds up to 4160, so the tail is at
                        // 4144.
                        long nBlocks = (BlkIndCounter + 16) / 0x40;
                        int mod = ((BlkIndCounter + 16L) % 0x40) != 0 ? 1 : 0;
                        markerFinalCount = (int)(nBlocks + mod);
                        markerFinalCount = markerFinalCount * 0x40 - 16;
                        blkStream.Position = markerFinalCount;
                        // Reads the echoed length at the 64-byte-aligned tail for comparison with
                        // indCounter.
                        IndCountEx = binReadBlkData.ReadInt16();
                        #region XX Block Validation
                        if (!(IndCountEx == BlkIndCounter))
                        {
                            m_arrXXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion XX Block Validation

                        blkStream.Position = markerFinalCount + 0x8;
                        // The 64-bit key at tail + 8 replaces the range-checked header value.
                        BlkIndex = binReadBlkData.ReadInt64();

                        GenericItem gItem = new GenericItem
                        {
                            FileOffset = (long)m_arrXXBlockMarkLst[k],
                            Id = BlkIndex,
                            itemType = BlockType.XXBlockType,
                            size = IndCountEx
                        };

                        //Start Linking nodes to form useful tree stucture
                        GenericItem genItem;
                        // Duplicate keys become children of the existing entry instead of
                        // replacing it.
                        if (m_genericItemsDictList.TryGetValue(BlkIndex, out genItem))
                        {
                            Boolean flag = false;
                            if (gItem.ChildNodes != null)
                                foreach (GenericItem cItem in gItem.ChildNodes)
                                    if (cItem.FileOffset == gItem.FileOffset && cItem.size == gItem.size)
                                    {
                                        flag = true;
                                        break;
                                    }
                            if (!flag)
                            {
                                if (genItem.ChildNodes == null)
                                    genItem.ChildNodes = new System.Collections.ArrayList();
                                genItem.ChildNodes.Add(gItem);
                            }
                        }
                        else
                        {
                            m_genericItemsDictList.Add(gItem.Id, gItem);
                        } 
                    }
                    catch (Exception exp)
                    {
                        // A failed read rejects only this XX offset and the loop continues.
                        m_arrXXBlockMarkLst.RemoveAt(k);
                    }
                    //End Linking 
                }
                #endregion validating

                IndCountEx = m_arrXXBlockMarkLst.Count;
                // Logs the initial, final and rejected counts for the XX markers.
                m_objLogFile.Info("validateXXBlock : " + "XXBlock markers verified successfully;" + 
                    " Initial Count = " + markerCount.ToString() + " Final Count = " + IndCountEx.ToString() + " Rejected Node = " + (markerCount - IndCountEx).ToString());
                return true;
            }
            catch (Exception ex)
            {
                // Only errors outside the per-marker try end the pass with false.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// validate xblock
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean validateXBlock()
        {
            int indCounter = 0;
            int IndCountEx = 0;
            long BlkIndCounter = 0;
            long BlkIndex = 0;
            int k, markerCount, markerFinalCount, TotalBytes;
            byte[] mbBlockData = null;
            Stream blkStream = null;
            BinaryReader binReadBlkData = null;
            int NumberOfEntries = 0;

            try
            {
                // The starting count is kept for the rejection total in the final log.
                markerCount = m_arrXBlockMarkLst.Count;
                #region validating
                // Backwards iteration keeps RemoveAt from shifting markers not yet checked.
                for (k = m_arrXBlockMarkLst.Count - 1; k >= 0; k--)
                {
                    if (PSTReaderManager.m_StopFlag == true)
                        return false;
                    try
                    {
                        mbBlockData = null;
                        blkStream = null;
                        binReadBlkData = null;

                        NumberOfEntries = 0;
                        IndCountEx = 0;
                        BlkIndCounter = 0;
                        BlkIndex = 0;
                        indCounter = 0;
                        // Negative offsets are rejected before the stream is positioned.
                        if ((long)m_arrXBlockMarkLst[k] < 0)
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        m_fileStream.Position = (long)m_arrXBlockMarkLst[k];
                        // Capped at 8192 bytes, or the bytes remaining from this offset.
                        TotalBytes = (int)((((long)m_arrXBlockMarkLst[k]) + 8192) >= m_fileStream.Length ? (m_fileStream.Length - ((long)m_arrXBlockMarkLst[k])) : (8192));
                        mbBlockData = m_BinaryReader.ReadBytes(TotalBytes); 
                        if (mbBlockData.Length != TotalBytes)
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        blkStream = new MemoryStream(mbBlockData);
                        if (blkStream == null)
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        binReadBlkData = new BinaryReader(blkStream);
                        if (binReadBlkData == null)
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }

                        blkStream.Position = 0x2;
                        NumberOfEntries = binReadBlkData.ReadInt16();
                        // Read as a signed Int32, unlike the UInt32 in the other passes. A value
                        // with the top bit set comes out negative and fails the lower bound of
                        // 8193.
                        BlkIndex = binReadBlkData.ReadInt32();
                        #region XBlock Validation
                        // Uses the same 8-byte entries and +1 size bound as the XX pass, but
                        // allows up to 1021 entries. A full buffer's size bound of 1022 is one
                        // higher. A 2048-byte buffer near the end of the file allows 2024 / 8 + 1
                        // = 254.
                        bool rule1 = (NumberOfEntries >= 0x2) &&
                            (NumberOfEntries <= (((TotalBytes - 0x8 - 0x10) / 0x8) + 0x1))
                            && NumberOfEntries <= 1021 && BlkIndex >= 8193;
                        bool rule2 = (BlkIndex <= 8347696);

                        if (!rule1 || !rule2)
                        {
                            //Unwanted i.e. invalid nodes are removed
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        // Example: 1021 entries give 8 + 8168 = 8176.
                        indCounter = 0x8 + (NumberOfEntries * 0x8);
                        if (!((indCounter >= 0) && (((long)indCounter) <= TotalBytes)))
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion XBlock Validation

                        BlkIndCounter = indCounter;
                        // For indCounter 8176, 8192 / 64 = 128 with no remainder, so the tail is
                        // at 128 * 64 - 16 = 8176. Here the tail starts exactly where the entries
                        // end, and the key fills the last 8 bytes of the buffer.
                        long nBlocks = (BlkIndCounter + 16) / 0x40;
                        int mod = ((BlkIndCounter + 16L) % 0x40) != 0 ? 1 : 0;
                        markerFinalCount = (int)(nBlocks + mod);
                        markerFinalCount = markerFinalCount * 0x40 - 16; 
                        blkStream.Position = markerFinalCount;
                        IndCountEx = binReadBlkData.ReadInt16();
                        #region XBlock Validation
                        // The echoed Int16 must equal indCounter, or the X offset is dropped.
                        if (!(IndCountEx == BlkIndCounter))
                        {
                            m_arrXBlockMarkLst.RemoveAt(k);
                            continue;
                        }
                        #endregion XBlock Validation

                        blkStream.Position = markerFinalCount + 0x8;
                        // The 64-bit key read here, not the header value, is what links this block
                        // to others.
                        BlkIndex = binReadBlkData.ReadInt64();

                        GenericItem gItem = new GenericItem
                        {
                            FileOffset = (long)m_arrXBlockMarkLst[k],
                            Id = BlkIndex,
                            itemType = BlockType.XBlockType,
                            size = IndCountEx
                        };

                        //Start Linking nodes to form useful tree stucture
                        GenericItem genItem;
                        // The first X block seen for a key heads the entry unless another pass
                        // already stored that key.
                        if (m_genericItemsDictList.TryGetValue(BlkIndex, out genItem))
                        {
                            Boolean flag = false;
                            if (gItem.ChildNodes != null)
                                foreach (GenericItem cItem in gItem.ChildNodes)
                                    if (cItem.FileOffset == gItem.FileOffset && cItem.size == gItem.size)
                                    {
                                        flag = true;
                                        break;
                                    }
                            if (!flag)
                            {
                                if (genItem.ChildNodes == null)
                                    genItem.ChildNodes = new ArrayList();
                                genItem.ChildNodes.Add(gItem);
                            }
                        }
                        else
                        {
                            m_genericItemsDictList.Add(gItem.Id, gItem);
                        } 
                    }
                    catch (Exception exp)
                    {
                        // A read past the buffer or another per-marker failure rejects only this
                        // offset.
                        m_arrXBlockMarkLst.RemoveAt(k);
                    }
                    //End Linking 
                }
                #endregion validating
                IndCountEx = m_arrXBlockMarkLst.Count;
                // Logs the initial, final and rejected counts for the X markers.
                m_objLogFile.Info("validateXBlock : " + "XBlock markers verified successfully;" + 
                    " Initial Count = " + markerCount.ToString() + " Final Count = " + IndCountEx.ToString() + " Rejected Node = " + (markerCount - IndCountEx).ToString());
                return true;
            }
            catch (Exception ex)
            {
                // Errors outside the per-marker try are logged as Fatal, and false tells the
                // caller the pass did not finish.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
        }
        /// <summary>
        /// Validate Strong 7C
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool validateStrong7C()
        {
            return true;
        }
   
  
    }
}
