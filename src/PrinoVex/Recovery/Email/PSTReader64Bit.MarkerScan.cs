/*
 * Scans a PST file image for two-byte signature values and records where they occur. It also
 * checks candidate offsets from the 7C lists against a fixed block layout, then registers each one
 * that passes as an item keyed by an id read from the block. findObjectsMarker and
 * findObjectsMarkerThread walk the file in overlapping chunks and append every 0x8080 and 0x8181
 * hit to m_arrIndexMarkLst and m_arrDescMarkLst; the threaded variant covers one byte range per
 * call. validateCompressible7C and validateNormal7C filter m_arr7CTabCompMarkLst and
 * m_arr7CTabNormalMarkLst in place and add survivors to m_genericItemsDictList. findObjectsMarker
 * replaces every marker list, including the ones the validators read, with a new empty list. All
 * scanning and validation loops honor m_StopFlag.
 */
using System;
using System.Collections;
using System.IO;
using log4net;
using System.Windows.Forms;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region Validation methods

        /// <summary>
        /// Each stored offset points 2 bytes past the start of a candidate block; the block is read
        /// through compressibleDecryption and checked for a consistent offset table, and survivors
        /// become items of type _7CCompType. Returns false on a stop request or an outer exception,
        /// true otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool validateCompressible7C()
        {
            int iLevel = 0;
            int iEntries = 0;
            int iCurrentBlock = 0;
            int iCurrentIndex = 0;
            int iCurrentEntry = 0;
            long lHeaderDataSize = 0;
            long lHeaderBlockCount = 0;
            long lHeaderNid = 0;
            int iCurrentSize = 0;
            int iInitialCount = 0;
            int iAdditionalBlock = 0;
            long lBCSize = 0;
            bool bIsNodeValid = false;
            byte[] bytesRead = null;
            Stream blockStream = null;
            BinaryReader blockReader = null;
            byte[] BCbytesRead = null;
            Stream BCblockStream = null;
            BinaryReader BCblockReader = null;
            try
            {
                // Kept only so the final log line can report how many offsets were rejected.
                iInitialCount = m_arr7CTabCompMarkLst.Count;
                #region Loop1
                // Walking backwards means RemoveAt only shifts entries already visited, so no
                // candidate is skipped.
                for (int iMarkIndex = m_arr7CTabCompMarkLst.Count - 1; iMarkIndex >= 0; iMarkIndex--)
                {
                    // A stop request returns at once, leaving the list only partly filtered.
                    if (PSTReaderManager.m_StopFlag)
                    {
                        return false;
                    }
                    try
                    {
                        // The block starts 2 bytes before the stored offset, so an offset below 2
                        // cannot be read and is dropped.
                        if ((long)m_arr7CTabCompMarkLst[iMarkIndex] - 2 < 0)
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        // Per-candidate buffers are cleared so nothing from the previous candidate
                        // carries over into this one.
                        bytesRead = null;
                        blockStream = null;
                        blockReader = null;
                        BCbytesRead = null;
                        BCblockStream = null;
                        BCblockReader = null;
                        PSTReaderManager.m_fileStream.Position = (long)m_arr7CTabCompMarkLst[iMarkIndex] - 2;
                        // The window is up to 8192 bytes, capped at the bytes remaining after the
                        // stored offset: with a 10000-byte file and an offset of 5000, 5000 + 8192
                        // is not below 10000, so 5000 bytes are taken.
                        lBCSize = (long)m_arr7CTabCompMarkLst[iMarkIndex] + 8192 <
                                PSTReaderManager.m_fileStream.Length
                                ? 8192
                                : PSTReaderManager.m_fileStream.Length - (long)m_arr7CTabCompMarkLst[iMarkIndex];
                        // Candidates whose window compressibleDecryption cannot read are dropped;
                        // on success blockStream and blockReader cover the returned bytes.
                        if (!compressibleDecryption((int)lBCSize, out bytesRead, out blockStream, out blockReader))
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        iLevel = 0;
                        iEntries = 0;
                        iCurrentBlock = 0;
                        iCurrentEntry = 0;
                        iCurrentIndex = 0;
                        lHeaderBlockCount = 0;
                        lHeaderDataSize = 0;
                        lHeaderNid = 0;
                        iAdditionalBlock = 0;
                        iCurrentSize = 0;
                        blockStream.Position = 0;
                        // The first 16-bit value is an offset inside the window and must leave
                        // room for at least 8 more bytes after it.
                        iLevel = blockReader.ReadInt16();
                        if (!(iLevel >= 0 && iLevel <= (lBCSize - 2 - 6)))
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        blockStream.Position = iLevel;
                        // The 16-bit value at that offset is a count, at least 1 here, whose
                        // 2-byte entries must fit in the rest of the window.
                        iEntries = blockReader.ReadInt16();
                        if (!(iEntries >= 1 && iEntries <= (lBCSize - iLevel) / 2))
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        // Two is added to the count before sizing: iLevel 100 and a count of 10
                        // give 12 entries, so iAdditionalBlock is 24 and iCurrentEntry is 124.
                        iEntries += 2;
                        iAdditionalBlock = iEntries * 2;
                        iCurrentEntry = iLevel + iAdditionalBlock;

                        if (!(iCurrentEntry >= 0 && iCurrentEntry <= lBCSize))
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        blockStream.Position = iCurrentEntry;
                        // The value at iCurrentEntry must equal iLevel or iLevel - 1, a
                        // cross-check that arbitrary bytes rarely pass.
                        iCurrentBlock = blockReader.ReadInt16();
                        if (!(iCurrentBlock == iLevel - 1 || iCurrentBlock == iLevel))
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        
                        // Rounds iCurrentIndex + 16 up to whole 64-byte units and subtracts 16:
                        // with iCurrentIndex 126, 142 needs 3 units, so lHeaderDataSize is 3 * 64
                        // - 16 = 176, the offset of a 16-byte trailer.
                        iCurrentIndex = iCurrentEntry + 2;
                        lHeaderBlockCount = ((iCurrentIndex + 16) /
                            (64)) + (((iCurrentIndex + 16) %
                            (64) != 0) ? 1 : 0);
                        lHeaderDataSize = lHeaderBlockCount * (64) -
                            (64 - 48);

                        // The trailer is read again from the block start through m_BinaryReader
                        // rather than from the window returned by compressibleDecryption, taking
                        // lHeaderDataSize + 16 bytes (192 in the example); a short read near end
                        // of file rejects the candidate.
                        PSTReaderManager.m_fileStream.Position = (long)m_arr7CTabCompMarkLst[iMarkIndex] - 2;
                        BCbytesRead = m_BinaryReader.ReadBytes((int)lHeaderDataSize + 16);
                        if (BCbytesRead.Length != lHeaderDataSize + 16)
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        BCblockStream = new MemoryStream(BCbytesRead);
                        if (BCblockStream == null)
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        BCblockReader = new BinaryReader(BCblockStream);
                        if (BCblockReader == null)
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        // In the trailer, the 16-bit value at its start becomes the item size and
                        // the 64-bit value 8 bytes in becomes the id; neither is range-checked
                        // here.
                        BCblockStream.Position = lHeaderDataSize;
                        iCurrentSize = BCblockReader.ReadInt16();
                        BCblockStream.Position = lHeaderDataSize + 8;
                        lHeaderNid = BCblockReader.ReadInt64();

                        // Each of the iEntries 16-bit values after the count must lie in
                        // 0..iLevel; bIsNodeValid is set at the first value outside that range,
                        // and a set flag rejects the candidate.
                        blockStream.Position = iLevel + 2;
                        bIsNodeValid = false;
                        for (int iIndex = 0; iIndex < iEntries; iIndex++)
                        {
                            iCurrentIndex = blockReader.ReadInt16();
                            if (!(iCurrentIndex >= 0 && iCurrentIndex <= iLevel))
                            {
                                bIsNodeValid = true;
                                break;
                            }
                        }

                        if (bIsNodeValid)
                        {
                            m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        GenericItem item = new GenericItem();
                        // The item records the block start, 2 bytes before the stored offset.
                        item.FileOffset = (long)m_arr7CTabCompMarkLst[iMarkIndex] - 2;
                        item.Id = lHeaderNid;
                        item.itemType = BlockType._7CCompType;
                        item.size = iCurrentSize;
                        GenericItem parentNode;
                        // If the id is already registered, the item becomes a child of that entry
                        // unless a child with the same offset and size exists; the registered
                        // entry itself is not compared. An unseen id becomes a new top-level
                        // entry.
                        if (PSTReaderManager.m_genericItemsDictList.TryGetValue(lHeaderNid, out parentNode))
                        {
                            bool bIsExists = false;
                            if (parentNode.ChildNodes != null)
                            {
                                foreach (GenericItem typeItem in parentNode.ChildNodes)
                                {
                                    if (typeItem.FileOffset == item.FileOffset && typeItem.size == item.size)
                                    {
                                        bIsExists = true;
                                        break;
                                    }
                                }
                            }
                            if (!bIsExists)
                            {
                                if (parentNode.ChildNodes == null)
                                {
                                    parentNode.ChildNodes = new ArrayList();
                                }
                                parentNode.ChildNodes.Add(item);
                            }
                        }
                        else
                        {
                            PSTReaderManager.m_genericItemsDictList.Add(item.Id, item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception while checking one candidate drops only that candidate; the
                        // loop continues with the next lower index.
                        m_arr7CTabCompMarkLst.RemoveAt(iMarkIndex);
                    }
                }
                #endregion
                // iEntries is reused to hold the surviving count for the log line.
                iEntries = m_arr7CTabCompMarkLst.Count;
                m_objLogFile.Info("validateCompressible7C : Compressible 7C markers verified successfully; Initial Count = " + iInitialCount.ToString() +
                        " Final Count = " + iEntries.ToString() + " Rejected Node = " + (iInitialCount - (iEntries)).ToString());
                
            }
            catch (Exception ex)
            {
                // An exception outside the per-candidate handling is logged and ends the pass with
                // false.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same filtering to m_arr7CTabNormalMarkLst, but reads the window directly
        /// through m_BinaryReader and takes the trailer from that same window, adding one check on
        /// it; survivors get type _7CNorType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool validateNormal7C()
        {
            int iLevel = 0;
            int iEntries = 0;
            int iCurrentBlock = 0;
            int iCurrentIndex = 0;
            int iCurrentEntry = 0;
            long lHeaderDataSize = 0;
            long lHeaderBlockCount = 0;
            long lHeaderNid = 0;
            int iCurrentSize = 0;
            long lBlockCount = 0;
            bool bIsNodeValid = false;
            byte[] bytesRead = null;
            Stream blockStream = null;
            BinaryReader blockReader = null;
            try
            {
                // iCurrentSize holds the initial count here, used only in the log line.
                iCurrentSize = m_arr7CTabNormalMarkLst.Count;
                #region Loop 1
                for (int iMarkIndex = m_arr7CTabNormalMarkLst.Count - 1; iMarkIndex >= 0; iMarkIndex--)
                {
                    if (PSTReaderManager.m_StopFlag)
                    {
                        return false;
                    }
                    try
                    {
                        bytesRead = null;
                        blockStream = null;
                        blockReader = null;

                        iLevel = 0;
                        iEntries = 0;
                        iCurrentBlock = 0;
                        iCurrentEntry = 0;
                        iCurrentIndex = 0;
                        lHeaderBlockCount = 0;
                        lHeaderDataSize = 0;
                        lHeaderNid = 0;
                        lBlockCount = 0;

                        if ((long)m_arr7CTabNormalMarkLst[iMarkIndex] - 2 < 0)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        PSTReaderManager.m_fileStream.Position = (long)m_arr7CTabNormalMarkLst[iMarkIndex] - 2;
                        // Same window rule as the compressible check: up to 8192 bytes, fewer near
                        // end of file; a short read rejects the candidate.
                        lBlockCount = (long)m_arr7CTabNormalMarkLst[iMarkIndex] + 8192 <
                            PSTReaderManager.m_fileStream.Length
                            ? 8192
                            : PSTReaderManager.m_fileStream.Length - (long)m_arr7CTabNormalMarkLst[iMarkIndex];

                        bytesRead = m_BinaryReader.ReadBytes((int)lBlockCount);
                        if (bytesRead.Length != lBlockCount)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        blockStream = new MemoryStream(bytesRead);
                        if (blockStream == null)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        blockReader = new BinaryReader(blockStream);
                        if (blockReader == null)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }
                        blockStream.Position = 0;
                        iLevel = blockReader.ReadInt16();
                        if (!(iLevel >= 0 && iLevel <= (lBlockCount - 2 - 6)))
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        blockStream.Position = iLevel;
                        iEntries = blockReader.ReadInt16();
                        // Unlike the compressible check, a count of 0 passes; adding 2 still gives
                        // two table entries.
                        if (!(iEntries >= 0 && iEntries <= (lBlockCount - iLevel) / 2))
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        iEntries += 2;
                        // Example: iLevel 40 and a count of 0 give iEntries 2 and iCurrentEntry
                        // 44.
                        iCurrentEntry = iLevel + (iEntries * 2);

                        if (!(iCurrentEntry >= 0 && iCurrentEntry <= lBlockCount))
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        blockStream.Position = iCurrentEntry;
                        iCurrentBlock = blockReader.ReadInt16();
                        if (!(iCurrentBlock == iLevel - 1 || iCurrentBlock == iLevel))
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        iCurrentIndex = iCurrentEntry + 2;

                        // Same rounding as before: iCurrentIndex 46 plus 16 is 62, one 64-byte
                        // unit, so lHeaderDataSize is 48.
                        lHeaderBlockCount = ((iCurrentIndex + 16) /
                            (64)) + (((iCurrentIndex + 16) %
                            (64) != 0) ? 1 : 0);
                        lHeaderDataSize = lHeaderBlockCount * (64) -
                            (64 - 48);

                        // lHeaderBlockCount is reused for the trailer's 16-bit value, which must
                        // equal iCurrentIndex and later becomes item.size; a read past the window
                        // end throws, and the catch drops the candidate.
                        blockStream.Position = lHeaderDataSize;
                        lHeaderBlockCount = blockReader.ReadInt16();
                        if (lHeaderBlockCount != iCurrentIndex)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        blockStream.Position = lHeaderDataSize + 8;
                        lHeaderNid = blockReader.ReadInt64();

                        // The same 0..iLevel bound applies to every table entry after the count.
                        blockStream.Position = iLevel + 2;
                        bIsNodeValid = false;
                        for (int iIndex = 0; iIndex < iEntries; iIndex++)
                        {
                            iCurrentIndex = blockReader.ReadInt16();
                            if (!(iCurrentIndex >= 0 && iCurrentIndex <= iLevel))
                            {
                                bIsNodeValid = true;
                                break;
                            }
                        }

                        if (bIsNodeValid)
                        {
                            m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                            continue;
                        }

                        GenericItem item = new GenericItem();
                        item.FileOffset = (long)m_arr7CTabNormalMarkLst[iMarkIndex] - 2;
                        item.Id = lHeaderNid;
                        item.itemType = BlockType._7CNorType;
                        item.size = (int)lHeaderBlockCount;
                        GenericItem parentNode;
                        // Duplicate ids are merged exactly as in the compressible check: same
                        // offset and size among the children means no new child.
                        if (PSTReaderManager.m_genericItemsDictList.TryGetValue(lHeaderNid, out parentNode))
                        {
                            bool bIsExists = false;
                            if (parentNode.ChildNodes != null)
                            {
                                foreach (GenericItem typeItem in parentNode.ChildNodes)
                                {
                                    if (typeItem.FileOffset == item.FileOffset && typeItem.size == item.size)
                                    {
                                        bIsExists = true;
                                        break;
                                    }
                                }
                            }
                            if (!bIsExists)
                            {
                                if (parentNode.ChildNodes == null)
                                {
                                    parentNode.ChildNodes = new ArrayList();
                                }
                                parentNode.ChildNodes.Add(item);
                            }
                        }
                        else
                        {
                            PSTReaderManager.m_genericItemsDictList.Add(item.Id, item);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception drops just this candidate and the loop moves on.
                        m_arr7CTabNormalMarkLst.RemoveAt(iMarkIndex);
                    }
                }
                #endregion
                // iEntries is reused for the surviving count in the log line.
                iEntries = m_arr7CTabNormalMarkLst.Count;
                m_objLogFile.Info("validateNormal7C : Normal 7C markers verified successfully; Initial Count = " + iCurrentSize.ToString() +
                        " Final Count = " + iEntries.ToString() + " Rejected Node = " + (iCurrentSize - (iEntries)).ToString());
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Scans the whole file in one pass and records the absolute offset of every 0x8080 and
        /// 0x8181 pair. Progress is reported on a 0-50 scale. Returns false only on a stop request;
        /// exceptions are logged and true is still returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool findObjectsMarker()
        {
            UInt16 m_lMarker = 0x0;

            int iPer = 0;
            int iLast = 0;
            byte[] dataBytes = null;
            Stream dataStream = null;
            BinaryReader dataReader = null;

            // Every list is replaced, including ones this scan never fills, so earlier results are
            // discarded.
            m_arrDescMarkLst = new ArrayList();
            m_arrIndexMarkLst = new ArrayList();
            m_arrAMapMarkLst = new ArrayList();
            m_arrPMapMarkLst = new ArrayList();
            m_arrBCTabNormalMarkLst = new ArrayList();
            m_arrBCTabCompMarkLst = new ArrayList();
            m_arrBCTabHighMarkLst = new ArrayList();
            m_arr7CTabNormalMarkLst = new ArrayList();
            m_arr7CTabCompMarkLst = new ArrayList();
            m_arr7CTabHighMarkLst = new ArrayList();
            m_arrXBlockMarkLst = new ArrayList();
            m_arrXXBlockMarkLst = new ArrayList();
            m_arrSLBlockMarkLst = new ArrayList();
            m_arrSIBlockMarkLst = new ArrayList();

            try
            {
                m_fileStream.Position = 0;
                long lCurrentPosition = 0;
                // Reads 102400-byte chunks until a read returns nothing.
                while (m_fileStream.Position <= m_fileSize && (dataBytes = m_BinaryReader.ReadBytes(102400)).Length > 0)
                {
                    if (m_StopFlag)
                    {
                        return false;
                    }
                    try
                    {
                        dataStream = new MemoryStream(dataBytes);
                        dataReader = new BinaryReader(dataStream);
                        // Every byte offset is tested as a pair start, so three 0x80 bytes in a
                        // row give two hits; a pair starting at the chunk's last byte is picked up
                        // through the overlap below.
                        for (int iIndex = 0; iIndex < dataBytes.Length - 1; iIndex++)
                        {
                            dataStream.Position = iIndex;
                            m_lMarker = dataReader.ReadUInt16();
                            switch (m_lMarker)
                            {
                                // After ReadBytes the file position is the chunk end, so end minus
                                // chunk length plus iIndex is the absolute offset: a 102400-byte
                                // chunk ending at 204800 with iIndex 10 gives 102410.
                                case 0x8080: // Index Marker
                                    // Hits are stored at the marker itself.
                                    lCurrentPosition = m_fileStream.Position - dataBytes.Length + iIndex;
                                    m_arrIndexMarkLst.Add(lCurrentPosition);
                                    break;
                                case 0x8181: // Descriptor Marker
                                    lCurrentPosition = m_fileStream.Position - dataBytes.Length + iIndex;
                                    m_arrDescMarkLst.Add(lCurrentPosition);
                                    break;
                            }
                        }
                        // Progress is scaled to 50 and reported only when it grows: 5,000,000 of
                        // 20,000,000 bytes gives 12.
                        iPer = (int)(m_fileStream.Position * 50 / m_fileSize);
                        if (m_OnItemFound != null && iPer > iLast)
                        {
                            m_OnItemFound(iPer, 0);
                            iLast = iPer;
                        }
                        // Unless fewer than 0x200 bytes remain, the next read starts 0x1FF bytes
                        // back, so a pair straddling two chunks is still seen.
                        if (m_fileSize - m_fileStream.Position > 0x1FF)
                        {
                            m_fileStream.Position = m_fileStream.Position - 0x1FF;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal("findObjectsMarker: Exception at file offset : " + m_fileStream.Position +
                            "file size : " + m_fileSize +
                            "; Exception 1: " + ex.Message);
                        // After a logged failure the scan stops while the position is within the
                        // file size.
                        if (m_fileSize >= m_fileStream.Position)
                        {
                            break;
                        }
                    }
                }
                m_objLogFile.Info("findObjectsMarker: File scanned successfully");
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return true;
        }

        /// <summary>
        /// Scans one byte range of the file: param is a threadParam giving a stream, start and end
        /// offsets and a doneEvent that is set on each exit path. Hits go to the same two shared
        /// lists as findObjectsMarker, added under lock(this).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void findObjectsMarkerThread(object param)
        {
            UInt16 m_lMarker = 0x0;
            int iPer = 0;
            int iLast = 0;
            byte[] dataBytes = null;
            Stream dataStream = null;
            BinaryReader dataReader = null;
            threadParam t = (threadParam)param;
            // These locals shadow the fields of the same name, so every read and position change
            // here uses t.fstream.
            FileStream m_fileStream = t.fstream;
            BinaryReader m_BinaryReader = new BinaryReader(m_fileStream);

            try
            {
                m_fileStream.Position = t.startPos;
                long lCurrentPosition = 0;
                // Reads 262144-byte chunks; the loop ends once the position passes t.endPos or a
                // read returns nothing.
                while (m_fileStream.Position <= t.endPos && (dataBytes = m_BinaryReader.ReadBytes(262144)).Length > 0)
                {
                    if (m_StopFlag)
                    {
                        t.doneEvent.Set();
                        return;
                    }
                    try
                    {
                        dataStream = new MemoryStream(dataBytes);
                        dataReader = new BinaryReader(dataStream);
                        // Pairs are tested only while their absolute offset is below t.endPos - 2,
                        // so a chunk that overruns the range adds no hits past its end.
                        for (int iIndex = 0; iIndex < dataBytes.Length - 1 &&
                            m_fileStream.Position - dataBytes.Length + iIndex < t.endPos - 2; iIndex++)
                        {
                            dataStream.Position = iIndex;
                            m_lMarker = dataReader.ReadUInt16();
                            switch (m_lMarker)
                            {
                                case 0x8080: // Index Marker
                                    // The lists are shared by all workers; lock(this) serialises
                                    // each Add.
                                    lock (this)
                                    {
                                        lCurrentPosition = m_fileStream.Position - dataBytes.Length + iIndex;
                                        m_arrIndexMarkLst.Add(lCurrentPosition);
                                    }
                                    break;
                                case 0x8181: // Descriptor Marker
                                    lock (this)
                                    {
                                        lCurrentPosition = m_fileStream.Position - dataBytes.Length + iIndex;
                                        m_arrDescMarkLst.Add(lCurrentPosition);
                                    }
                                    break;
                            }
                        }
                        // Each worker's share of the 50-point scale is 50 / m_iNoOfThreads in
                        // integer division. With 4 workers, halfway through a 1,000,000-byte range
                        // gives 500000 * 12 / 1000000 = 6. Only the rise since the last report is
                        // added to the shared m_iThreadProgressBar.
                        iPer = (int)((m_fileStream.Position - t.startPos) * (50 / m_iNoOfThreads) / (t.endPos - t.startPos));
                        if (iPer > iLast)
                        {
                            lock (this)
                            {
                                m_iThreadProgressBar += iPer - iLast;
                                if (m_OnItemFound != null)
                                {
                                    m_OnItemFound(m_iThreadProgressBar, 0);
                                }
                            }
                            iLast = iPer;
                        }
                        // Steps back 2 bytes so a pair split across chunks is read whole in the
                        // next chunk; the step is skipped near the range end so the loop can
                        // finish.
                        if (t.endPos - (m_fileStream.Position - 2) > 0x02)
                        {
                            m_fileStream.Position = m_fileStream.Position - 2;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_objLogFile.Fatal("findObjectsMarker: Exception at file offset : " + m_fileStream.Position +
                            "file size : " + m_fileSize +
                            "; Exception 1: " + ex.Message);
                        if (m_fileStream.Position < t.endPos)
                        {
                            // After a failure, go on with the next chunk of this range so
                            // the scan can go on.
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // doneEvent is set on a normal finish or a stop request; an exception in the outer
                // try sets it in the catch.
                t.doneEvent.Set();
                m_objLogFile.Info("findObjectsMarker: File scanned successfully from " + t.startPos + " to " + t.endPos);
            }
            catch (Exception ex)
            {
                // An outer exception is logged, and doneEvent is still set so the range counts as
                // finished.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                t.doneEvent.Set();
            }
        }

        /// <summary>
        /// Rewrites the referenced string so it holds no line breaks, quotes or commas.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void removeInvalidCharacters(ref string f_strTempValue)
        {
            // A null string makes Contains throw; the empty catch swallows it and the reference
            // stays null.
            try
            {
                // The whole newline sequence is replaced first, so on Windows "a,b\r\nc" ends as
                // "a;b;c"; replacing "\n" first would leave "\r;" and then " ;".
                if (f_strTempValue.Contains(Environment.NewLine))
                {
                    f_strTempValue = f_strTempValue.Replace(Environment.NewLine, ";");
                }
                if (f_strTempValue.Contains("\n"))
                {
                    f_strTempValue = f_strTempValue.Replace("\n", ";");
                }
                // Lone carriage returns become a space rather than a separator.
                if (f_strTempValue.Contains("\r"))
                {
                    f_strTempValue = f_strTempValue.Replace("\r", " ");
                }
                // Both double and single quotes become a backtick.
                if (f_strTempValue.Contains("\""))
                {
                    f_strTempValue = f_strTempValue.Replace("\"", "`");
                }
                if (f_strTempValue.Contains("'"))
                {
                    f_strTempValue = f_strTempValue.Replace("'", "`");
                }
                // Commas become semicolons, the same separator used for line breaks.
                if (f_strTempValue.Contains(","))
                {
                    f_strTempValue = f_strTempValue.Replace(",", ";");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
