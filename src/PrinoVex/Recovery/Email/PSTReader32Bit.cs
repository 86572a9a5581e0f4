using System;
using System.Globalization;
using System.IO;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit
    {
        /// <summary>
        /// Code page of the 8-bit (PT_STRING8) strings of the scanned file. fastScan sets it:
        /// ISO-8859-1 for a Unicode file, the code page it was written in for an ANSI file.
        /// </summary>
        internal static int m_iString8CodePage = 28591;

        /// <summary>
        /// Bytes of a block id, a file offset and a padding field in the node and block layer: 8 in
        /// the Unicode format. The page and block trailers are 8 + IDSize bytes long.
        /// </summary>
        internal virtual int IDSize
        {
            get { return 8; }
        }

        /// <summary>
        /// Offset of the trailer (and of the 0x8080/0x8181 marker) within a 512-byte page.
        /// </summary>
        internal int PageTrailerOffset
        {
            get { return 504 - IDSize; }
        }

        /// <summary>
        /// Entries a B-tree page holds at most when each is p_iIDs ids long: 3 for the block
        /// B-tree, 4 for the node B-tree.
        /// </summary>
        internal int maxPageEntries(int p_iIDs)
        {
            return (PageTrailerOffset - IDSize) / (p_iIDs * IDSize);
        }

        /// <summary>
        /// Reads a block id, node id field or file offset of IDSize bytes.
        /// </summary>
        internal long readID(BinaryReader p_binReader)
        {
            return IDSize == 8 ? p_binReader.ReadInt64() : p_binReader.ReadUInt32();
        }

        /// <summary>
        /// Reads a 4-byte padding field of the Unicode layout; the ANSI layout has none and gives 0.
        /// </summary>
        internal int readPadding(BinaryReader p_binReader)
        {
            return IDSize == 8 ? p_binReader.ReadInt32() : 0;
        }

        /// <summary>
        /// The code page of the first message that names one: its PR_MESSAGE_CODEPAGE, else the
        /// ANSI code page of its PR_MESSAGE_LOCALE_ID; ISO-8859-1 when none does.
        /// </summary>
        private int findString8CodePage()
        {
            foreach (long lngMessageID in m_allMessageList)
            {
                BTreeDescLeafNode descNodeObj;
                BTreeIndexLeafNode indexNodeObj;
                MessageItem messageItemObj = new MessageItem();
                int iItemType = 0, iEncryption = 0, iLocaleID = 0;
                try
                {
                    if (!m_uniqueDescDictList.TryGetValue(lngMessageID, out descNodeObj) ||
                        !m_uniqueIndexDictList.TryGetValue(descNodeObj.DescID, out indexNodeObj) ||
                        !readDescBlock(ref iItemType, ref iEncryption, ref indexNodeObj, ref messageItemObj) ||
                        messageItemObj.DataItems == null)
                        continue;

                    foreach (MessageItem.listdata dataObj in messageItemObj.DataItems)
                    {
                        if (dataObj.ItemType == 0x3FFD && dataObj.RefValue > 0)
                            return dataObj.RefValue;
                        if (dataObj.ItemType == 0x3FF1)
                            iLocaleID = dataObj.RefValue;
                    }
                    if (iLocaleID > 0)
                        return new CultureInfo(iLocaleID).TextInfo.ANSICodePage;
                }
                catch (Exception exp)
                {
                    // An unknown locale id: the next message may name a known one.
                    m_objLogFile.Fatal(exp.Message);
                }
            }
            return 28591;
        }
    }

    /// <summary>
    /// Reader for the ANSI (Outlook 97-2002) format. Only its node and block layer differs from
    /// the Unicode format: 4-byte ids and offsets, 12-byte trailers and smaller B-tree and subnode
    /// entries, so it is the Unicode reader with IDSize 4.
    /// </summary>
    [Serializable]
    public class PSTReader32Bit : PSTReader64Bit
    {
        internal override int IDSize
        {
            get { return 4; }
        }
    }
}
