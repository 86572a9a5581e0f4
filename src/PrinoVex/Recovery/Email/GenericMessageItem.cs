/*
 * Base state and helpers for one recovered mail item. The helpers fill the item from DataTables:
 * readAttachments and readRecipients turn table rows into Attachment and DistListEntry lists, and
 * checkIsDeleted looks the message ID up in static tables shared through PSTReaderManager.
 * lzfuDecoder turns a compressed RTF body into a string. The helpers share no state with one
 * another, but each list stays null until its read method has run on a non-empty table.
 */
using System;

using System.Data;
using System.Collections;
using System.Text;

#pragma warning disable CS0649

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Abstract, so a derived mail type supplies the message ID and the row tables that the
    /// protected helpers consume.
    /// </summary>
    [Serializable()]
    public abstract class GenericMessageItem //base class for mail
    {
        #region memebers

        protected long m_msgID;
        protected DataRow m_msgDataRowObj;
        protected DataTable m_msgAttachments;
        protected DataTable m_msgRecipients;
        protected string m_IPMClass;
        protected bool m_IsDeleted;

        /// <summary>
        /// Built lazily by readAttachments and appended to on each call, so it holds only the
        /// attachments read so far.
        /// </summary>
        protected ArrayList m_Attachments;
        /// <summary>
        /// Replaced by a new list on every readRecipients call that gets at least one row.
        /// </summary>
        protected ArrayList m_Recipients;

        #endregion memebers

        #region properties
        /// <summary>
        /// item class
        /// </summary>
        public string IPMClass
        {
            set { m_IPMClass = value; }
            get { return m_IPMClass; }
        }

        /// <summary>
        /// is it deleted message
        /// </summary>
        public bool IsDeleted
        {
            get { return m_IsDeleted; }
        }

        /// <summary>
        /// Null until readAttachments has seen at least one row; after that it may be an empty list
        /// if no row passed the content check.
        /// </summary>
        public ArrayList Attachments
        {
            get { return m_Attachments; }
        }
        #endregion properties
        #region methods

        /// <summary>
        /// check if this emssage has been previously deleted
        /// </summary>
        protected bool checkIsDeleted(long p_msgID)
        {
            // Any exception from the lookup or the Select filter is swallowed and reported as
            // false, the same result as "not found".
            try
            {
                BTreeDescLeafNode btdlObj = null;

                // Both shared tables must exist and the message ID must be in the descriptor
                // dictionary. The email table must also have a "67f2" column, or the method
                // returns false without querying.
                if (null != PSTReaderManager.m_uniqueDescDictList &&
                    PSTReaderManager.m_uniqueDescDictList.TryGetValue(p_msgID, out btdlObj) &&
                    null != PSTReaderManager.m_dTblEmail &&
                    PSTReaderManager.m_dTblEmail.Columns.Contains("67f2")
                   )
                {
                    // The ID is a long, so the string-built filter holds only digits and an
                    // optional minus sign.
                    DataRow[] drColl = PSTReaderManager.m_dTblEmail.Select("[67f2] = '" + p_msgID.ToString() + "'");
                    bool isDel = false;
                    if (null != drColl && 0 != drColl.Length)
                    {
                        foreach (DataRow dr in drColl)
                        {
                            // The row's "Folder ID" is compared as a string against the
                            // descriptor's ParentID text, so both must use the same number format
                            // to match.
                            if (dr.Table.Columns.Contains("Folder ID") &&
                                dr["Folder ID"] != DBNull.Value &&
                                (string)dr["Folder ID"] == btdlObj.ParentID.ToString()
                                )
                            {
                                isDel = true;
                                break;
                            }
                        }
                        if (isDel) m_IsDeleted = false;
                        // True means only that at least one email row carries this message ID,
                        // whatever the folder comparison found.
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception e)
            {
                return false;
            }

        }

        /// <summary>
        /// Returns false for a null or empty table and leaves m_Attachments untouched; otherwise it
        /// returns true even when no attachment was kept.
        /// </summary>
        protected bool readAttachments(DataTable p_Attachments)
        {
            if (null == p_Attachments || 0 == p_Attachments.Rows.Count)
            {
                return false;
            }
            else
            {
                foreach (DataRow dr in p_Attachments.Rows)
                {
                    Attachment newAtt = new Attachment(dr);

                    if (null == m_Attachments)
                    {
                        m_Attachments = new ArrayList();
                    }
                    // An attachment is kept only if it has raw content or an embedded message, so
                    // rows with neither are dropped without notice.
                    if (null != newAtt.AsArray || null != newAtt.EmbeddedMessage)
                    {
                        m_Attachments.Add(newAtt);
                    }
                }
                return true;
            }

        }


        /// <summary>
        /// Reads all the Recipients from the given recipients table
        /// </summary>
        protected bool readRecipients(DataTable p_Recipients)
        {
            // A null or empty table returns false and keeps any list built by an earlier call.
            if (null == p_Recipients || 0 == p_Recipients.Rows.Count)
            {
                return false;
            }
            else
            {
                m_Recipients = new ArrayList();

                DistListEntry DListEntry;
                foreach (DataRow dr in p_Recipients.Rows)
                {
                    DListEntry = new DistListEntry();

                    // Each column is optional. A missing or DBNull value leaves that field at its
                    // default, and a present value is cast to string, which throws if the column
                    // holds another type.
                    if (dr.Table.Columns.Contains("3001") && null != dr["3001"] && dr["3001"] != DBNull.Value)
                    {
                        DListEntry.Name = (string)dr["3001"];
                    }
                    if (dr.Table.Columns.Contains("5FFD") && null != dr["5FFD"] && dr["5FFD"] != DBNull.Value)
                    {
                        DListEntry.flags = (string)dr["5FFD"];
                    }
                    if (dr.Table.Columns.Contains("3002") && null != dr["3002"] && dr["3002"] != DBNull.Value)
                    {
                        DListEntry.Type = (string)dr["3002"];
                    }
                    if (dr.Table.Columns.Contains("3003") && null != dr["3003"] && dr["3003"] != DBNull.Value)
                    {
                        DListEntry.EmailID = (string)dr["3003"];
                    }
                    if (dr.Table.Columns.Contains("FFF") && null != dr["FFF"] && dr["FFF"] != DBNull.Value)
                    {
                        DListEntry.EntryID = (string)dr["FFF"];
                    }
                    m_Recipients.Add(DListEntry);
                }
                return true;
            }
        }



        /// <summary>
        /// Unpacks a compressed RTF body: "LZFu" data through the 4096-byte dictionary that starts
        /// with the standard RTF prefix, "MELA" data as stored. Any other header gives an empty
        /// text and false; data that runs short gives the text unpacked so far and false.
        /// </summary>
        protected bool lzfuDecoder(byte[] p_compressed, out string p_rtf)
        {
            const string LZFU_PREFIX = "{\\rtf1\\ansi\\mac\\deff0\\deftab720{\\fonttbl;}{\\f0\\fnil \\froman \\fswiss \\fmodern \\fscript \\fdecor MS Sans SerifSymbolArialTimes New RomanCourier{\\colortbl\\red0\\green0\\blue0\r\n\\par \\pard\\plain\\f0\\fs20\\b\\i\\u\\tab\\tx";
            // Set before the try block so the out parameter has a value on every return path,
            // including the unknown-header case.
            p_rtf = string.Empty;
            try
            {
                lzfuheader header;
                // The header is four little-endian uint fields in the first 16 bytes. Input
                // shorter than that makes BitConverter throw, and the catch below returns false.
                header.cbSize = BitConverter.ToUInt32(p_compressed, 0);
                header.cbRawSize = BitConverter.ToUInt32(p_compressed, 4);
                header.dwMagic = BitConverter.ToUInt32(p_compressed, 8);
                header.dwCRC = BitConverter.ToUInt32(p_compressed, 12);
                // The output size comes from the header, so the decoded text never grows past
                // cbRawSize bytes, whatever the stream holds.
                byte[] output = new byte[header.cbRawSize];
                int outPos = 0;
                if (header.dwMagic == 0x414C454D)
                {
                    // Stored data is copied as is. If the input holds fewer than cbRawSize bytes
                    // after the header, Array.Copy throws and the method returns false.
                    Array.Copy(p_compressed, 16, output, 0, output.Length);
                    outPos = output.Length;
                }
                else if (header.dwMagic == 0x75465A4C)
                {
                    byte[] dictionary = new byte[4096];
                    // GetBytes returns the byte count written, so decoding starts writing right
                    // after the preset prefix, with one byte per ASCII character.
                    int writePos = Encoding.ASCII.GetBytes(LZFU_PREFIX, 0, LZFU_PREFIX.Length, dictionary, 0);
                    // cbSize counts the bytes after itself.
                    int inEnd = (int)Math.Min(p_compressed.Length, header.cbSize + 4);
                    int inPos = 16;
                    bool done = false;
                    while (!done && inPos < inEnd)
                    {
                        // Each control byte governs up to eight items, read from bit 0 upward.
                        int control = p_compressed[inPos++];
                        for (int bit = 0; bit < 8 && !done && inPos < inEnd; bit++)
                        {
                            int offset = writePos;
                            int length = 1;
                            // A set bit is a big-endian reference: 12-bit dictionary offset and
                            // 4-bit length less 2. A reference to the write position ends the data.
                            if ((control & (1 << bit)) != 0)
                            {
                                // A reference needs two bytes; if only one is left, the rest of
                                // this control group is skipped and the outer loop ends.
                                if (inPos + 1 >= inEnd)
                                    break;
                                // Bytes 0x0A, 0xBC give reference 0x0ABC, which means offset 0xAB
                                // = 171 and length 12 + 2 = 14.
                                int reference = (p_compressed[inPos] << 8) | p_compressed[inPos + 1];
                                inPos += 2;
                                offset = reference >> 4;
                                length = (reference & 0xF) + 2;
                                if (offset == writePos)
                                {
                                    done = true;
                                    break;
                                }
                            }
                            else
                            {
                                // A literal is placed at the write position first, so the copy
                                // loop below (offset = writePos, length 1) emits it and advances
                                // writePos by one.
                                dictionary[writePos] = p_compressed[inPos++];
                            }
                            for (int i = 0; i < length; i++)
                            {
                                // Masking with 0xFFF wraps both the read and write positions
                                // around the 4096-byte dictionary.
                                byte b = dictionary[(offset + i) & 0xFFF];
                                dictionary[writePos] = b;
                                writePos = (writePos + 1) & 0xFFF;
                                // Bytes past cbRawSize still update the dictionary but are not
                                // output.
                                if (outPos < output.Length)
                                    output[outPos++] = b;
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
                // ISO-8859-1 maps each byte to one character, so the string has exactly outPos
                // characters.
                p_rtf = Encoding.GetEncoding("iso-8859-1").GetString(output, 0, outPos);
                // A short stream still yields its partial text; only a full cbRawSize output
                // returns true.
                return outPos == output.Length;
            }
            catch (Exception)
            {
                p_rtf = string.Empty;
                return false;
            }
        }

        #endregion methods

    }
}
