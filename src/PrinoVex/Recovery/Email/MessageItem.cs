using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// One node (message, folder, attachment or table) as the reader decodes it: its decrypted
    /// heap pages with their page maps, its property records or table rows, and its subnodes.
    /// </summary>
    [Serializable]
    public class MessageItem
    {
        #region Nested Types

        /// <summary>
        /// Property types the table rows are decoded by.
        /// </summary>
        public enum D_TYPE
        {
            PtypInteger16 = 0x0002,
            PtypInteger32 = 0x0003,
            PtypFloating32 = 0x0004,
            PtypFloating64 = 0x0005,
            PtypCurrency = 0x0006,
            PtypObjectTime = 0x0007,
            PtypErrorCode = 0x000A,
            PtypBoolean = 0x000B,
            PtypInteger64 = 0x0014,
            PtypString8 = 0x001E,
            PtypString = 0x001F,
            PtypTime = 0x0040,
            PtypGuid = 0x0048,
            PtypMultipleBinary = 0x0102
        }

        /// <summary>
        /// MAPI property types.
        /// </summary>
        public enum PropertyTag
        {
            PT_short = 0x0002,
            PT_LONG = 0x0003,
            PT_float = 0x0004,
            PT_double = 0x0005,
            PT_CURRENCY = 0x0006,
            PT_APPTIME = 0x0007,
            PT_ERROR = 0x000A,
            PT_boolean = 0x000B,
            PT_OBJECT = 0x000D,
            PT_LONGLONG = 0x0014,
            PT_STRING8 = 0x001E,
            PT_UNICODE = 0x001F,
            PT_SYSTIME = 0x0040,
            PT_CLSID = 0x0048,
            PT_BINARY = 0x0102,
            PT_MV_LONG = 0x1003,
            PT_MV_CURRENCY = 0x1006,
            PT_MV_UNICODE = 0x101F,
            PT_MV_BINARY = 0x1102
        }

        /// <summary>
        /// One property record: id, type and value or value reference, and where its data lies.
        /// </summary>
        [Serializable]
        public struct listdata
        {
            public short ItemNo;
            public short ItemType;
            public short RefType;
            public short PageNo;
            public int RefValue;
            public int ItemSize;
            public long BeginOffset;
            public object Data;
        }

        /// <summary>
        /// A subnode: its raw decrypted bytes, or the node read from it.
        /// </summary>
        [Serializable]
        public class ListDNodeItem
        {
            public byte[] RawData;
            public MessageItem ContDNode;
        }

        /// <summary>
        /// Page map of one heap page: where the map lies, its count, and the allocation offsets
        /// (IndexArray[0] is 0).
        /// </summary>
        [Serializable]
        public class PageData
        {
            public short IndexOffset;
            public short IndexCount;
            public ArrayList IndexArray;
        }

        /// <summary>
        /// Table context header (TCINFO).
        /// </summary>
        [Serializable]
        public class _7CHeader_Or_TCINFO
        {
            public byte Signature;
            public byte ColsCount;
            public short[] rgib;
            public int b5Offset_Or_HidRowIndex;
            public int Index2Offset_Or_HnidRows;
            public int unknown_Or_HidIndex;
        }

        /// <summary>
        /// Table column description (TCOLDESC).
        /// </summary>
        [Serializable]
        public struct _7CCol_Or_TCOLDESC
        {
            public short RefType;
            public short ItemType;
            public short DataOffset;
            public byte Size;
            public byte CEB;
        }

        /// <summary>
        /// One cell of a table row.
        /// </summary>
        [Serializable]
        public struct _7CDataElement
        {
            public short RefType;
            public short ItemType;
            public byte[] Data;
        }

        /// <summary>
        /// BTH header (0xB5).
        /// </summary>
        [Serializable]
        public struct B5Header
        {
            public byte Type;
            public byte IdentifierSize;
            public byte ValueSize;
            public byte Level;
            public int RefValue;
        }

        #endregion

        #region Members

        public ArrayList ByteArrPages;
        public ArrayList PDataPages;
        public ArrayList DataItems;
        public ArrayList DescIDNodes;
        public ArrayList SLNodes;
        public ArrayList SINodes;
        public ArrayList _7CColumns;
        public ArrayList _7CRows;

        public int EnryptionType;
        public int IndexOffset;
        public int MapPageNo;
        public int MapRecordNo;
        public int RefValue;
        public int Size;
        public int Type;
        public long FileOffset;

        public LeafNodeDictionary<long, ListDNodeItem> ListDNodesItemsData;
        public _7CHeader_Or_TCINFO _7CHeader;
        public B5Header b5HeaderObj;

        public DataTable attachmentObjectTable;
        public DataTable attachmentTable;
        public DataTable recipientTable;
        public Dictionary<long, BTreeDescLeafNode> m_dictEmbeddedMessagesNodes;

        #endregion
    }
}
