/*
 * Defines the abstract base every PST reader derives from. It holds the scan state in static
 * fields, so all reader instances share one set of streams, dictionaries, tables and flags.
 * CheckFileFormat reads the first 12 bytes of a file, checks the magic and the version word, and
 * records the detected format as text in m_StrFileFormat. setFileFormat then maps that exact text
 * to a concrete reader. The derived reader supplies Open, Close, GetIPMRoot and the two progress
 * events.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using log4net;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Base of the PST readers. The scan state is static, so folders and items reach it without a
    /// reader reference; CheckFileFormat picks the reader that fits the file's header.
    /// </summary>
    [Serializable]
    public abstract partial class PSTReaderManager
    {
        #region Delegates & Events

        public delegate void OnItemFound(int Percentage, long BytesRead);
        public delegate void OnExportProgress(int Percentage, long BytesRead);

        /// <summary>
        /// These are abstract, so each derived reader supplies the add and remove logic for both
        /// events and raises them itself; the base class cannot raise them.
        /// </summary>
        public abstract event OnItemFound ItemFound;
        public abstract event OnExportProgress ExportProgress;

        #endregion

        #region Shared State

        /// <summary>
        /// There is one static logger for all readers. It is named after the base type, so entries
        /// written by derived readers are filed under this type's name.
        /// </summary>
        internal static ILog m_objLogFile = LogManager.GetLogger(typeof(PSTReaderManager));

        internal static FileStream m_fileStream;
        internal static BinaryReader m_BinaryReader;
        internal static long m_fileSize;
        internal static string m_StrFileName = string.Empty;
        internal static bool m_StopFlag;
        internal static bool m_bThoroughScan;
        internal static bool m_bRecoverDeletedItems;

        /// <summary>
        /// Number of inner dictionaries each LeafNodeDictionary spreads its entries over.
        /// </summary>
        internal static int m_iDictCount = 10;

        /// <summary>
        /// These fields are null until a scan assigns them. Because they are static, a later scan
        /// by any reader replaces what an earlier one built.
        /// </summary>
        internal static LeafNodeDictionary<long, BTreeIndexLeafNode> m_uniqueIndexDictList;
        internal static LeafNodeDictionary<long, BTreeDescLeafNode> m_uniqueDescDictList;
        internal static LeafNodeDictionary<long, GenericItem> m_genericItemsDictList;
        internal static LeafNodeDictionary<long, GenericItem> m_genericConflictItemsDictList;
        internal static LeafNodeDictionary<int, NameToIDEntry> m_IDToNameDictList;

        internal static DataTable m_dTblEmail;
        internal static DataTable m_dTblFolders;
        internal static DataTable m_dTblHierarchy;
        internal static DataTable m_dTblMailObj;

        internal static ArrayList m_arrDescMarkLst;
        internal static ArrayList m_arrIndexMarkLst;

        internal static int m_RecoveredFolderCount;
        internal static int m_OrphanFolderCount;

        /// <summary>
        /// Shift between the offsets the index pages record and where the blocks really lie.
        /// </summary>
        internal static long m_lngOffsetDiff;

        /// <summary>
        /// setFileFormat compares this text character for character, so the strings assigned in
        /// CheckFileFormat and the ones tested in setFileFormat must be changed together.
        /// </summary>
        public static string m_StrFileFormat = string.Empty;
        public static string m_RecoveryError = string.Empty;
        public static bool IsPreview;

        /// <summary>
        /// Folders of the last scan; index i belongs to row i of m_dTblFolders.
        /// </summary>
        protected Folder[] m_FolderObj;

        /// <summary>
        /// MS-PST mpbbCrypt: mpbbR (encode), mpbbS and mpbbI (decode), 256 bytes each.
        /// </summary>
        internal static readonly byte[] m_mpbbCrypt = new byte[]
        {
            65, 54, 19, 98, 168, 33, 110, 187, 244, 22, 204, 4, 127, 100, 232, 93,
            30, 242, 203, 42, 116, 197, 94, 53, 210, 149, 71, 158, 150, 45, 154, 136,
            76, 125, 132, 63, 219, 172, 49, 182, 72, 95, 246, 196, 216, 57, 139, 231,
            35, 59, 56, 142, 200, 193, 223, 37, 177, 32, 165, 70, 96, 78, 156, 251,
            170, 211, 86, 81, 69, 124, 85, 0, 7, 201, 43, 157, 133, 155, 9, 160,
            143, 173, 179, 15, 99, 171, 137, 75, 215, 167, 21, 90, 113, 102, 66, 191,
            38, 74, 107, 152, 250, 234, 119, 83, 178, 112, 5, 44, 253, 89, 58, 134,
            126, 206, 6, 235, 130, 120, 87, 199, 141, 67, 175, 180, 28, 212, 91, 205,
            226, 233, 39, 79, 195, 8, 114, 128, 207, 176, 239, 245, 40, 109, 190, 48,
            77, 52, 146, 213, 14, 60, 34, 50, 229, 228, 249, 159, 194, 209, 10, 129,
            18, 225, 238, 145, 131, 118, 227, 151, 230, 97, 138, 23, 121, 164, 183, 220,
            144, 122, 92, 140, 2, 166, 202, 105, 222, 80, 26, 17, 147, 185, 82, 135,
            88, 252, 237, 29, 55, 73, 27, 106, 224, 41, 51, 153, 189, 108, 217, 148,
            243, 64, 84, 111, 240, 198, 115, 184, 214, 62, 101, 24, 68, 31, 221, 103,
            16, 241, 12, 25, 236, 174, 3, 161, 20, 123, 169, 11, 255, 248, 163, 192,
            162, 1, 247, 46, 188, 36, 104, 117, 13, 254, 186, 47, 181, 208, 218, 61,
            20, 83, 15, 86, 179, 200, 122, 156, 235, 101, 72, 23, 22, 21, 159, 2,
            204, 84, 124, 131, 0, 13, 12, 11, 162, 98, 168, 118, 219, 217, 237, 199,
            197, 164, 220, 172, 133, 116, 214, 208, 167, 155, 174, 154, 150, 113, 102, 195,
            99, 153, 184, 221, 115, 146, 142, 132, 125, 165, 94, 209, 93, 147, 177, 87,
            81, 80, 128, 137, 82, 148, 79, 78, 10, 107, 188, 141, 127, 110, 71, 70,
            65, 64, 68, 1, 17, 203, 3, 63, 247, 244, 225, 169, 143, 60, 58, 249,
            251, 240, 25, 48, 130, 9, 46, 201, 157, 160, 134, 73, 238, 111, 77, 109,
            196, 45, 129, 52, 37, 135, 27, 136, 170, 252, 6, 161, 18, 56, 253, 76,
            66, 114, 100, 19, 55, 36, 106, 117, 119, 67, 255, 230, 180, 75, 54, 92,
            228, 216, 53, 61, 69, 185, 44, 236, 183, 49, 43, 41, 7, 104, 163, 14,
            105, 123, 24, 158, 33, 57, 190, 40, 26, 91, 120, 245, 35, 202, 42, 176,
            175, 62, 254, 4, 140, 231, 229, 152, 50, 149, 211, 246, 74, 232, 166, 234,
            233, 243, 213, 47, 112, 32, 242, 31, 5, 103, 173, 85, 16, 206, 205, 227,
            39, 59, 218, 186, 215, 194, 38, 212, 145, 29, 210, 28, 34, 51, 248, 250,
            241, 90, 239, 207, 144, 182, 139, 181, 189, 192, 191, 8, 151, 30, 108, 226,
            97, 224, 198, 193, 89, 171, 187, 88, 222, 95, 223, 96, 121, 126, 178, 138,
            71, 241, 180, 230, 11, 106, 114, 72, 133, 78, 158, 235, 226, 248, 148, 83,
            224, 187, 160, 2, 232, 90, 9, 171, 219, 227, 186, 198, 124, 195, 16, 221,
            57, 5, 150, 48, 245, 55, 96, 130, 140, 201, 19, 74, 107, 29, 243, 251,
            143, 38, 151, 202, 145, 23, 1, 196, 50, 45, 110, 49, 149, 255, 217, 35,
            209, 0, 94, 121, 220, 68, 59, 26, 40, 197, 97, 87, 32, 144, 61, 131,
            185, 67, 190, 103, 210, 70, 66, 118, 192, 109, 91, 126, 178, 15, 22, 41,
            60, 169, 3, 84, 13, 218, 93, 223, 246, 183, 199, 98, 205, 141, 6, 211,
            105, 92, 134, 214, 20, 247, 165, 102, 117, 172, 177, 233, 69, 33, 112, 12,
            135, 159, 116, 164, 34, 76, 111, 191, 31, 86, 170, 46, 179, 120, 51, 80,
            176, 163, 146, 188, 207, 25, 28, 167, 99, 203, 30, 77, 62, 75, 27, 155,
            79, 231, 240, 238, 173, 58, 181, 89, 4, 234, 64, 85, 37, 81, 229, 122,
            137, 56, 104, 82, 123, 252, 39, 174, 215, 189, 250, 7, 244, 204, 142, 95,
            239, 53, 156, 132, 43, 21, 213, 119, 52, 73, 182, 18, 10, 127, 113, 136,
            253, 157, 24, 65, 125, 147, 216, 88, 44, 206, 254, 36, 175, 222, 184, 54,
            200, 161, 128, 166, 153, 152, 168, 47, 14, 129, 101, 115, 228, 194, 162, 138,
            212, 225, 17, 208, 8, 139, 42, 242, 237, 154, 100, 63, 193, 108, 249, 236
        };

        #endregion

        #region Properties

        /// <summary>
        /// Set to ask a running scan to stop; the scan loops test it between steps.
        /// </summary>
        public bool Stop
        {
            get { return m_StopFlag; }
            // The property belongs to an instance but stores into a static field, so setting Stop
            // on any reader changes the flag that every reader's scan tests.
            set { m_StopFlag = value; }
        }

        public string RecoveryError
        {
            // CheckFileFormat writes this only on failure, so after a successful call it still
            // holds whatever an earlier failure left in it.
            get { return m_RecoveryError; }
        }

        #endregion

        #region Reader Operations

        public abstract bool Open(string strFileName, bool bThoroughScan, bool bRecoverDeletedItems);

        public abstract bool Close();

        public abstract bool GetIPMRoot(out Folder p_IPMRootObj);

        #endregion

        #region File Format

        /// <summary>
        /// Sets how many inner dictionaries the node dictionaries of the next scan use.
        /// </summary>
        public static void Init(int p_iDictCount)
        {
            // Values below 1 are raised to 1 so a dictionary always has at least one inner part.
            // Init(0) and Init(-3) both give 1, while Init(16) keeps 16.
            m_iDictCount = Math.Max(1, p_iDictCount);
        }

        /// <summary>
        /// Reads the PST header: magic "!BDN", then wVer at offset 10 (14 or 15 ANSI, 23 Unicode).
        /// Gives the reader for that format, or false with m_RecoveryError set.
        /// </summary>
        public static bool CheckFileFormat(string p_strFilePath, out PSTReaderManager p_readerObj)
        {
            // The out parameter must be assigned on every path; assigning null first means every
            // false return hands back null.
            p_readerObj = null;
            try
            {
                byte[] header;
                // The stream is closed when the using block ends, before any checks run, so the
                // file is not held open. FileShare.Read still lets other readers open it at the
                // same time.
                using (FileStream fs = new FileStream(p_strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // ReadBytes returns fewer bytes when the file is shorter; a 5-byte file gives
                    // a 5-byte array, which the length test below rejects.
                    header = new BinaryReader(fs).ReadBytes(12);
                }

                // The length test comes first so that short-circuit evaluation stops before
                // indexing a short array. It also guarantees that bytes 10 and 11 exist for the
                // version read.
                if (header.Length < 12 || header[0] != '!' || header[1] != 'B' || header[2] != 'D' || header[3] != 'N')
                {
                    m_RecoveryError = "Invalid PST file format";
                    return false;
                }

                // BitConverter uses the machine's byte order, which is little-endian on common
                // hardware. For example, bytes 0x17 then 0x00 at offsets 10 and 11 give 23.
                int wVer = BitConverter.ToUInt16(header, 10);
                if (wVer == 14 || wVer == 15)
                {
                    m_StrFileFormat = "Outlook 97-2000 File format detected";
                }
                else if (wVer == 23)
                {
                    m_StrFileFormat = "Outlook 2003/2007/2010 File format detected";
                }
                else
                {
                    // Any other version value, for example 0, is treated the same as a missing
                    // magic: the same message is set and no reader is created.
                    m_RecoveryError = "Invalid PST file format";
                    return false;
                }

                // This must run after m_StrFileFormat is set above, because setFileFormat decides
                // only from that text.
                setFileFormat(ref p_readerObj);
                return true;
            }
            catch (Exception e)
            {
                // Failures to open or read the file, such as a missing path or denied access, land
                // here. Their message becomes RecoveryError, and p_readerObj is still null because
                // it is assigned only after a constructor returns.
                m_RecoveryError = e.Message;
                m_objLogFile.Fatal(e.Message);
                m_objLogFile.Fatal(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Creates the reader that m_StrFileFormat names.
        /// </summary>
        public static void setFileFormat(ref PSTReaderManager p_readerObj)
        {
            // A text matching neither branch, such as an empty string, leaves p_readerObj exactly
            // as the caller passed it in.
            if (m_StrFileFormat == "Outlook 97-2000 File format detected")
            {
                // This is the ANSI reader: the same code as the Unicode reader, but with IDSize 4,
                // so ids and offsets are read as 4 bytes.
                p_readerObj = new PSTReader32Bit();
            }
            else if (m_StrFileFormat == "Outlook 2003/2007/2010 File format detected")
            {
                // This is the Unicode reader, whose ids and file offsets are 8 bytes wide.
                p_readerObj = new PSTReader64Bit();
            }
        }

        #endregion
    }
}
