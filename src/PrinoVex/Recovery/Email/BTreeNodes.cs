using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Entry of a block (index) leaf page: block id, where the block lies and its size. Further
    /// copies of the same id found elsewhere in the file are kept in ChildNodes.
    /// </summary>
    [Serializable]
    public class BTreeIndexLeafNode
    {
        public long Id;
        public long Offset;
        public long FileOffset;
        public short Size;
        public short Unknown;
        public int AllocTableOffset;
        public ArrayList ChildNodes;
    }

    /// <summary>
    /// Entry of a node (descriptor) leaf page: node id, its data and subnode block ids and its
    /// parent folder. Older copies of the same node id are kept in ChildNodes.
    /// </summary>
    [Serializable]
    public class BTreeDescLeafNode
    {
        public long Id;
        public long DescID;
        public long ListID;
        public long FileOffset;
        public int ParentID;
        public int Unknown2;
        public ArrayList ChildNodes;
    }

    /// <summary>
    /// A 512-byte node (descriptor) page found by its trailer marker.
    /// </summary>
    [Serializable]
    public class BtreeDescNode
    {
        public long FileOffset;
        public int Level;
        public int ItemCount;
        public int NodeCRC;
        public ArrayList Childs;
        public byte[] Data;
    }

    /// <summary>
    /// A 512-byte block (index) page found by its trailer marker.
    /// </summary>
    [Serializable]
    public class BTreeIndexNode
    {
        public long FileOffset;
        public int Level;
        public int ItemCount;
        public int NodeCRC;
        public ArrayList Childs;
        public byte[] Data;
    }

    /// <summary>
    /// Kind of a data block found by scanning for its signature.
    /// </summary>
    public enum BlockType
    {
        BCNorType,
        BCCompType,
        _7CNorType,
        _7CCompType,
        XBlockType,
        XXBlockType,
        SLBlockType,
        SIBlockType
    }

    /// <summary>
    /// A data block found by scanning; further blocks with the same id go into ChildNodes.
    /// </summary>
    [Serializable]
    public class GenericItem
    {
        public long Id;
        public long FileOffset;
        public BlockType itemType;
        public int size;
        public ArrayList ChildNodes;
    }

    /// <summary>
    /// One entry of the name-to-id map: iMap is the id the items use (0x8000 up); iValue the
    /// numeric property id it stands for, or -1 when data holds the property's name.
    /// </summary>
    [Serializable]
    public class NameToIDEntry
    {
        public int iExtended;
        public int iType;
        public int iMap;
        public int iValue;
        public string data;
    }

    /// <summary>
    /// Where an object with a lost index entry was found, and any further copies.
    /// </summary>
    public struct lostObj
    {
        public long offset;
        public ArrayList childOffsets;
    }

    public partial class PSTReader64Bit
    {
        /// <summary>
        /// Work of one scan thread: its own stream, its byte range and its events.
        /// </summary>
        internal class threadParam
        {
            public FileStream fstream;
            public ManualResetEvent doneEvent;
            public ManualResetEvent progressEvent;
            public long startPos;
            public long endPos;
        }
    }
}
