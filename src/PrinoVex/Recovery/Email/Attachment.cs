using System;
using System.Data;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// One attachment, read from a row of the attachment table. Its columns are named by property
    /// id and type in hex, e.g. "3701,0102" for the data; an embedded message comes as the item
    /// object in "EmbeddedMessageObj,object".
    /// </summary>
    [Serializable]
    public class Attachment
    {
        private byte[] m_AsArray;
        private object m_EmbeddedMessage;
        private string m_FileName;
        private string m_ContentID;
        private string m_Extension;
        private bool m_Hidden;

        public byte[] AsArray { get { return m_AsArray; } }
        public object EmbeddedMessage { get { return m_EmbeddedMessage; } }
        public string FileName { get { return m_FileName; } }
        public string ContentID { get { return m_ContentID; } }
        public string Extension { get { return m_Extension; } }
        public bool Hidden { get { return m_Hidden; } }

        /// <summary>
        /// The long file name is taken first, then the short one, then the display name. Missing
        /// values stay null.
        /// </summary>
        internal Attachment(DataRow p_row)
        {
            if (p_row.Table.Columns.Contains("3701,0102") && p_row["3701,0102"] != DBNull.Value)
            {
                m_AsArray = (byte[])p_row["3701,0102"];
            }
            if (p_row.Table.Columns.Contains("EmbeddedMessageObj,object") && p_row["EmbeddedMessageObj,object"] != DBNull.Value)
            {
                m_EmbeddedMessage = p_row["EmbeddedMessageObj,object"];
            }
            m_FileName = readText(p_row, "3707") ?? readText(p_row, "3704") ?? readText(p_row, "3001");
            m_Extension = readText(p_row, "3703");
            m_ContentID = readText(p_row, "3712");
            m_Hidden = readText(p_row, "7ffe", "000b") == "1";
        }

        /// <summary>
        /// Text of a column by property id, in either string type (Unicode or 8-bit); null when
        /// absent or empty.
        /// </summary>
        private static string readText(DataRow p_row, string p_tag, params string[] p_types)
        {
            foreach (string type in (p_types.Length > 0 ? p_types : new string[] { "001f", "001e" }))
            {
                string column = p_tag + "," + type;
                if (p_row.Table.Columns.Contains(column) && p_row[column] != DBNull.Value &&
                    !string.IsNullOrEmpty(p_row[column].ToString()))
                {
                    return p_row[column].ToString();
                }
            }
            return null;
        }
    }
}
