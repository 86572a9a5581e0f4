/*
 * Decodes the property entries of a message item from page bytes already loaded into a
 * MessageItem. readMappingRecord walks one record of 8-byte entries on the page chosen by
 * MapPageNo and MapRecordNo and stores them in DataItems. It passes the 0x001A entry to
 * getMailItemType, which uses getItemValue to classify the item. getItemValue turns one entry into
 * a string, or into a byte array for 0x0102: small types come straight from RefValue, and the rest
 * are located by readRefValuefull before a typed getter reads them. PDataPages and ByteArrPages
 * are indexed in parallel by page number, and errors are logged to m_objLogFile and swallowed,
 * leaving zero or empty values.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region Mapping BTree

        #region read map block record 64bit
        /// <summary>
        /// Fills p_contItemObj.DataItems with the entries of record MapRecordNo on page MapPageNo
        /// and sets p_iMailItemType. Returns false when the page number is outside ByteArrPages or
        /// PDataPages, or when an exception is logged. A record number of 0, or one past the index,
        /// leaves DataItems and the type untouched and still returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private bool readMappingRecord(ref int p_iMailItemType, ref MessageItem p_contItemObj)
        {
            int iSize = 0;

            int iCurrentOffset = 0;
            int iEndOffset = 0;

            int fLen = 0;
            int iItemType = 0;

            byte[] dataArr = null;
            Stream stm = null;
            BinaryReader BReader = null;

            StreamWriter mapDataRecordFile;
            string f;
            FileInfo finfo;
            Exception ex;

            try
            {
                if ((p_contItemObj.MapPageNo >= 0) &&
                    (p_contItemObj.MapPageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_contItemObj.MapPageNo < p_contItemObj.PDataPages.Count))
                {
                    // Record 0 is not accepted; a record's span is taken from its own IndexArray
                    // entry and the next one.
                    if ((p_contItemObj.MapRecordNo > 0) &&
                       (p_contItemObj.MapRecordNo < ((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray.Count))
                    {
                        dataArr = (byte[])p_contItemObj.ByteArrPages[p_contItemObj.MapPageNo];
                        stm = new MemoryStream(dataArr);
                        BReader = new BinaryReader(stm);
                        int iTemp = 0;

                        iSize = 0;
                        iCurrentOffset = 0;
                        iEndOffset = 0;

                        // The stream position and iCurrentOffset both start at the record's first
                        // byte in the page.
                        stm.Position = (int)((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray[p_contItemObj.MapRecordNo];
                        iCurrentOffset = (int)((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray[p_contItemObj.MapRecordNo];

                        // For the last record there is no following entry, so iEndOffset stays 0,
                        // iSize comes out zero or negative, and no entries are read.
                        if ((p_contItemObj.MapRecordNo + 1) < ((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray.Count)
                        {
                            iEndOffset = (int)((MessageItem.PageData)p_contItemObj.PDataPages[p_contItemObj.MapPageNo]).IndexArray[p_contItemObj.MapRecordNo + 1];
                        }
                        // Each entry is 8 bytes: e.g. offsets 0x40 and 0x68 span 40 bytes, so 5
                        // entries.
                        iSize = (iEndOffset - iCurrentOffset) / 8;
                        // DataItems is replaced, not appended to, so a second call for the same
                        // item drops the earlier entries.
                        p_contItemObj.DataItems = new System.Collections.ArrayList();
                        fLen = 0;
                        iItemType = 0;

                        mapDataRecordFile = null;

                        // A CSV dump of the entries is written only when this debug folder exists.
                        // The file name joins FileOffset, IndexOffset and Size in hex, so each
                        // item gets its own file. A failure to create it is kept in ex and the
                        // dump is skipped.
                        if (Directory.Exists("c:\\Prinovex-Debug-Point-AddressBook"))
                        {
                            try
                            {
                                f = "C:\\Prinovex-Debug-Point-AddressBook\\temp_MapRecord" +
                                    p_contItemObj.FileOffset.ToString("x") +
                                    p_contItemObj.IndexOffset.ToString("x") +
                                    p_contItemObj.Size.ToString("x") + ".csv";
                                finfo = new FileInfo(f);
                                mapDataRecordFile = finfo.CreateText();
                            }
                            catch (Exception io)
                            {
                                ex = io;
                            }

                            if (mapDataRecordFile != null)
                            {
                                mapDataRecordFile.WriteLine("index,itemType, refType, itemSize");
                            }
                        }

                        // Reset here so an item without a 0x001A entry reports 0.
                        p_iMailItemType = 0;
                        for (int i = 0; i < iSize; i++)
                        {
                            iCurrentOffset = 0;
                            iEndOffset = 0;

                            MessageItem.listdata mapObject = new MessageItem.listdata();

                            // BinaryReader reads little-endian: two 16-bit fields, then a 32-bit
                            // value, which together consume one 8-byte entry.
                            mapObject.ItemNo = (short)(i & 0xFFFF);
                            mapObject.ItemType = (short)(BReader.ReadInt16() & 0x00FFFF);
                            mapObject.RefType = (short)(BReader.ReadInt16() & 0x00FFFF);
                            iTemp = (int)(BReader.ReadInt32() & 0xFFFFFFFF);
                            mapObject.RefValue = iTemp;
                            p_contItemObj.DataItems.Add(mapObject);

                            if (mapDataRecordFile != null)
                            {
                                // The CSV index is 1-based while ItemNo is 0-based.
                                mapDataRecordFile.WriteLine("{0},{1},{2},{3}", (i + 1), mapObject.ItemType.ToString("x"),
                                                            mapObject.RefType.ToString("x"), iTemp.ToString("x"));
                            }
                            // The 0x001A entry's value decides the item kind; if several appear,
                            // each call overwrites the type, so the last one wins.
                            if (mapObject.ItemType == 0x001A)
                            {
                                getMailItemType(ref p_iMailItemType, ref p_contItemObj, ref mapObject);
                            }
                        }

                        if (mapDataRecordFile != null)
                        {
                            mapDataRecordFile.Close();
                        }
                    }
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                // Any failure, including reading past the page bytes, is logged and reported as
                // false; entries added before it stay in DataItems.
                ex = exp;
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Maps the string value of an entry to a numeric kind by exact, case-sensitive match: e.g.
        /// "IPM.Task" gives 6, while "IPM.Note" or "IPM.Contact.Custom" fall to the default 4. A
        /// null value, as from an unmatched type, also reaches the default and gives 4. A
        /// non-string value such as a byte array throws on the cast; that is swallowed and leaves
        /// 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getMailItemType(ref int p_iMailItemType, ref MessageItem p_contItemObj,
                                     ref MessageItem.listdata data)
        {
            string className = string.Empty;
            object objValue = new object();

            p_iMailItemType = 0;
            try
            {
                getItemValue(ref p_contItemObj, ref data, ref objValue);
                className = (string)objValue;

                switch (className)
                {
                    case "IPM.Contact":
                        p_iMailItemType = 1;
                        break;
                    case "IPM.Appointment":
                        p_iMailItemType = 2;
                        break;
                    case "IPM.Activity":
                        p_iMailItemType = 13;
                        break;
                    case "IPM.DistList":
                        p_iMailItemType = 3;
                        break;
                    case "IPM.StickyNote":
                        p_iMailItemType = 5;
                        break;
                    case "IPM.Task":
                        p_iMailItemType = 6;
                        break;
                    default:
                        p_iMailItemType = 4;
                        break;
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region read item value 64 bit

        /// <summary>
        /// Decodes one entry into p_Value according to its RefType. Types 0x0002, 0x0003, 0x000a
        /// and 0x000B come from RefValue itself, and the rest go through a getter that resolves
        /// RefValue to bytes. The result is a string except for 0x0102, which gives a byte array.
        /// An unmatched type leaves null, and an exception leaves an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getItemValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data, ref object p_Value)
        {

            string strValue = string.Empty;
            p_Value = null;
            try
            {
                // Inline values are written as the signed decimal of RefValue.
                if (p_data.RefType == 0x0002)  //// 16-bit integer
                {
                    p_Value = p_data.RefValue.ToString();
                }

                else if (p_data.RefType == 0x0003)//// 32-bit integer, Error value=
                {
                    p_Value = p_data.RefValue.ToString();
                }

                else if (p_data.RefType == 0x0004)  ////32-bit floating point
                {
                    getFloatSingleValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0005)  ////64-bit floating point
                {
                    getFloatDoubleValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0006)  //// 64-bit signed integer
                {
                    getInt64Value(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0007)  //// 64-bit signed integer
                {
                    getTimeAppValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x000a)
                {
                    p_Value = p_data.RefValue.ToString();
                }

                else if (p_data.RefType == 0x000B) //// Boolean 
                {
                    // Only the lowest bit counts: RefValue 0x0101 gives "1" and 0x0100 gives "0".
                    if ((p_data.RefValue & 0x0001) == 0x0001)
                    {
                        strValue = "1" ;
                    }
                    else
                    {
                        strValue = "0";
                    }
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0014) //// 64-bit unsigned integer
                {
                    getUInt64Value(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x001e) //// Primitive string
                {
                    getStringValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x001F) //// Primitive unicode string
                {
                    getUnicodeStringValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0040)  ////  64-bit signed integer
                {
                    getSystemTimeValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0048) ////  GUID
                {
                    getGUIDValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                else if (p_data.RefType == 0x0102) //// Variable size Binary data
                {
                    byte[] buffer = new byte[0];
                    getBinaryValue(ref p_contItemObj, ref p_data, ref buffer);
                    p_Value = buffer;
                }

                else if ((p_data.RefType & 0x1000) == 0x1000) //// Multi-valued property 
                {
                    // Any type with bit 0x1000 set, e.g. 0x101F or 0x1003, goes to getMultiValue.
                    getMultiValue(ref p_contItemObj, ref p_data, ref strValue);
                    p_Value = strValue;
                }

                // A stored subject (0x0037) may start with SOH and the length of its prefix
                // ("Re: "): that marker is not part of the text.
                if (p_data.ItemType == 0x0037 && strValue.Length >= 2 && strValue[0] == '\x01')
                {
                    // strValue is filled only by the getter branches, so this never applies to
                    // inline types; e.g. "\x01\x04Re: Hello" becomes "Re: Hello".
                    p_Value = strValue.Substring(2);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                // The caller then gets an empty string rather than a partial value.
                p_Value = string.Empty;
            }
        }
        #endregion

        #region readRefValue refernce page method
        /// <summary>
        /// Resolves where an entry's referenced bytes lie. A RefValue whose low four bits are all
        /// set is looked up in ListDNodesItemsData; if found, its RawData becomes Data and its
        /// length becomes ItemSize, and a miss changes nothing. Any other nonzero RefValue is split
        /// by readRefValue into a page and an index into that page's IndexArray, giving PageNo,
        /// BeginOffset and ItemSize. Zero clears Data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void readRefValuefull(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data)
        {
            try
            {
                if ((p_data.RefValue & 0x0f) == 0x0f)
                {
                    MessageItem.ListDNodeItem lItem = new MessageItem.ListDNodeItem();
                    if ((p_contItemObj.ListDNodesItemsData != null) &&
                        (p_contItemObj.ListDNodesItemsData.TryGetValue(p_data.RefValue, out lItem)))
                    {
                        // ItemSize is 0 when the node has no RawData, and Data then keeps its
                        // earlier value.
                        p_data.ItemSize = 0;
                        if (lItem.RawData != null)
                        {
                            p_data.ItemSize = lItem.RawData.Length;
                            p_data.Data = lItem.RawData;
                        }
                    }
                }
                else if (p_data.RefValue != 0)
                {
                    int iPageValue = -1;
                    int iDataOffset = -1;
                    int iSize = 0;
                    int iNextOffset = 0;
                    // readRefValue fills the page number and index; if either is left at -1, it
                    // fails the checks below.
                    readRefValue(p_data.RefValue, ref iPageValue, ref iDataOffset);
                    if ((iPageValue >= 0) && (iPageValue < p_contItemObj.PDataPages.Count))
                    {
                        if ((iDataOffset >= 0) && (iDataOffset < ((MessageItem.PageData)p_contItemObj.PDataPages[iPageValue]).IndexArray.Count))
                        {
                            // IndexArray holds start offsets, so an item runs from its entry to
                            // the next: e.g. entries 0x100 and 0x118 give BeginOffset 0x100 and
                            // ItemSize 24.
                            iSize = (int)((MessageItem.PageData)p_contItemObj.PDataPages[iPageValue]).IndexArray[iDataOffset];
                            iNextOffset = iSize;
                            // For the last entry iNextOffset stays equal to iSize, giving ItemSize
                            // 0.
                            if ((iDataOffset + 1) < ((MessageItem.PageData)p_contItemObj.PDataPages[iPageValue]).IndexArray.Count)
                            {
                                iNextOffset = (int)((MessageItem.PageData)
                                    p_contItemObj.PDataPages[iPageValue]).IndexArray[iDataOffset + 1];
                            }
                        }
                        // PageNo is set only for a valid page; with an invalid page or index,
                        // BeginOffset and ItemSize end as 0.
                        p_data.PageNo = (short)(iPageValue);
                    }
                    p_data.BeginOffset = iSize;
                    if (iNextOffset > iSize)
                    {
                        p_data.ItemSize = iNextOffset - iSize;
                    }
                    else
                    {
                        p_data.ItemSize = 0;
                    }
                }
                else
                {
                    // A zero reference has no data: Data is cleared, and PageNo, BeginOffset and
                    // ItemSize keep their earlier values.
                    p_data.Data = null;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return;
        }
        #endregion

        /// <summary>
        /// Reads a 4-byte float at BeginOffset on page PageNo after readRefValuefull. When Data is
        /// set from a ListD node, or the bounds checks fail, the value stays 0 and the result is
        /// "0". The text uses the current culture's number format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getFloatSingleValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                         ref string p_strValue)
        {
            try
            {
                float tempValue = 0;
                p_strValue = string.Empty;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 4) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToSingle((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                p_strValue = tempValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as getFloatSingleValue, with an 8-byte double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getFloatDoubleValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                         ref string p_strValue)
        {
            try
            {
                double tempValue = 0.0;
                p_strValue = string.Empty;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 8) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToDouble((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                p_strValue = tempValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern with an 8-byte signed integer written in decimal. Here p_strValue is not
        /// cleared first, but every path that does not throw overwrites it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getInt64Value(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                   ref string p_strValue)
        {
            try
            {
                Int64 tempValue = 0;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 8) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToInt64((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                p_strValue = tempValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads an 8-byte value as a Windows FILETIME count of 100-nanosecond ticks.
        /// DateTime.FromFileTime converts it to local time, and ToString uses the current culture.
        /// If nothing is read, 0 gives the FILETIME epoch in local time. A negative value throws
        /// and is logged, leaving p_strValue as passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getTimeAppValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                     ref string p_strValue)
        {
            DateTime timeValue;
            try
            {
                Int64 tempValue = 0;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 8) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToInt64((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                timeValue = DateTime.FromFileTime(tempValue);
                p_strValue = timeValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same pattern as getInt64Value but unsigned, so values above Int64.MaxValue print as
        /// positive numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getUInt64Value(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                    ref string p_strValue)
        {
            try
            {
                UInt64 tempValue = 0;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 8) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToUInt64((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                p_strValue = tempValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Takes ItemSize bytes from the page at BeginOffset, or the whole Data array from a ListD
        /// node. It decodes them in code page m_iString8CodePage by converting them to UTF-8 first.
        /// With neither source the buffer stays empty and the result is an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getStringValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                    ref string p_strValue)
        {
            try
            {
                p_strValue = "";
                byte[] buffer = new byte[0];
                readRefValuefull(ref p_contItemObj, ref p_data);
                if ((p_data.Data == null) &&
                    (p_data.PageNo >= 0) && (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) && (p_data.ItemSize > 0) &&
                    ((p_data.BeginOffset + p_data.ItemSize) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    buffer = new byte[p_data.ItemSize];
                    Array.Copy((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset, buffer, 0, p_data.ItemSize);
                }
                else if (p_data.Data != null)
                {
                    buffer = (byte[])p_data.Data;
                }
                // The bytes are taken in the file's 8-bit code page (ISO-8859-1 unless fastScan
                // found another), so the result does not depend on the system code page.
                buffer = Encoding.Convert(Encoding.GetEncoding(m_iString8CodePage), Encoding.UTF8,
                                          buffer);
                p_strValue = System.Text.Encoding.UTF8.GetString(buffer);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Decodes UTF-16 little-endian text: ItemSize bytes from the page, or from Data, whose
        /// length readRefValuefull stored in ItemSize. For example, 10 bytes give 5 characters. The
        /// result is empty when no source passes the checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getUnicodeStringValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                           ref string p_strValue)
        {
            try
            {
                p_strValue = "";
                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) &&
                    (p_data.PageNo >= 0) && (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) && (p_data.ItemSize > 0) &&
                    (p_data.BeginOffset + p_data.ItemSize < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    p_strValue = Encoding.Unicode.GetString((byte[])p_contItemObj.ByteArrPages[p_data.PageNo],
                                                    (int)p_data.BeginOffset, p_data.ItemSize);
                }
                else if (p_data.Data != null)
                {
                    p_strValue = Encoding.Unicode.GetString((byte[])p_data.Data, 0, p_data.ItemSize);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as getTimeAppValue: an 8-byte FILETIME shown as local time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
              CompilerServices.MethodImplOptions.NoInlining)]
        private void getSystemTimeValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                        ref string p_strValue)
        {
            DateTime timeValue;
            try
            {
                Int64 tempValue = 0;

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) && (p_data.PageNo >= 0) &&
                    (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    ((p_data.BeginOffset + 8) < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    tempValue = BitConverter.ToInt64((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset);
                }
                timeValue = DateTime.FromFileTime(tempValue);
                p_strValue = timeValue.ToString();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies 16 bytes at BeginOffset into a Guid; the Guid(byte[]) constructor reads its first
        /// three fields little-endian, and ToString gives the hyphenated 36-character form. Data
        /// from a ListD node is not used here, and a failed check leaves an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getGUIDValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                  ref string p_strValue)
        {
            Guid guidValue;
            try
            {
                byte[] buffer = new byte[16];
                p_strValue = "";

                readRefValuefull(ref p_contItemObj, ref p_data);
                if ((p_data.Data == null) &&
                    (p_data.PageNo >= 0) && (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) &&
                    (p_data.BeginOffset + 16 < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    Array.Copy((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset, buffer, 0, 16);
                    guidValue = new Guid(buffer);
                    p_strValue = guidValue.ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns ItemSize bytes copied from the page, or else the Data array itself, so in that
        /// case the caller shares one array with p_data. It starts as an empty array, so a miss
        /// returns zero bytes rather than null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getBinaryValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                    ref byte[] arrBuffer)
        {
            try
            {
                arrBuffer = new byte[0];

                readRefValuefull(ref p_contItemObj, ref p_data);

                if ((p_data.Data == null) &&
                    (p_data.PageNo >= 0) && (p_data.PageNo < p_contItemObj.ByteArrPages.Count) &&
                    (p_data.BeginOffset >= 0) && (p_data.ItemSize > 0) &&
                    (p_data.BeginOffset + p_data.ItemSize < ((byte[])p_contItemObj.ByteArrPages[p_data.PageNo]).Length))
                {
                    arrBuffer = new byte[p_data.ItemSize];
                    Array.Copy((byte[])p_contItemObj.ByteArrPages[p_data.PageNo], (int)p_data.BeginOffset, arrBuffer, 0, p_data.ItemSize);
                }
                else if (p_data.Data != null)
                {
                    arrBuffer = (byte[])p_data.Data;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        #region read10 multiple data refernce. 64 bit

        /// <summary>
        /// Handles four multi-valued types; any other type with bit 0x1000 yields an empty string.
        /// Types 0x1102 and 0x1003 return the raw bytes as uppercase hex without separators, e.g.
        /// 02 00 00 00 gives "02000000". The string types hold a count, then that many offsets from
        /// the buffer start, then the text; the items are decoded and the non-empty ones are joined
        /// with "; ".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.
               CompilerServices.MethodImplOptions.NoInlining)]
        private void getMultiValue(ref MessageItem p_contItemObj, ref MessageItem.listdata p_data,
                                   ref string p_strValue)
        {
            try
            {
                p_strValue = string.Empty;

                if (p_data.RefType == 0x101E ||  //Multiple, variable buffers - representing ASCII Strings
                    p_data.RefType == 0x101F ||  //Multiple, variable buffers - representing Unicode Strings
                    p_data.RefType == 0x1102 ||  //Variable size buffer
                    p_data.RefType == 0x1003)
                {
                    byte[] buffer = null;
                    MemoryStream stream = null;
                    BinaryReader bRead = null;

                    System.Collections.ArrayList itemOffsetArray = null;

                    int itemCount = 0;
                    int itemOffset = 0;
                    int totalSize = 0;
                    int  itemSize = 0;

                    int prevOffset = 0;
                    string itemValue = string.Empty;
                    StringBuilder strBuilder = new StringBuilder();

                    getBinaryValue(ref p_contItemObj, ref p_data, ref buffer);
                    // Fewer than 4 bytes cannot hold the count, so the result stays empty.
                    if ((buffer != null) && (buffer.Length >= 4))
                    {
                        if (p_data.RefType == 0x1102 ||
                            p_data.RefType == 0x1003)
                        {
                            p_strValue = buffer == null ? "" : BitConverter.ToString(buffer).Replace("-", "");
                            return;
                        }

                        stream = new MemoryStream(buffer);
                        bRead = new BinaryReader(stream);
                        itemCount = bRead.ReadInt32();

                        // The count and the offset table must end before the buffer does: e.g. 2
                        // items need 12 header bytes, so a buffer of 12 bytes or less is rejected.
                        if ((itemCount * 4 + 4) >= buffer.Length)
                            return;

                        itemOffsetArray = new System.Collections.ArrayList();
                        for (int i = 0; i < itemCount; i++)
                        {
                            itemOffset = bRead.ReadInt32();
                            // Offsets must be positive, inside the buffer and strictly rising; the
                            // first bad one stops the scan.
                            if ((itemOffset <= 0) || (itemOffset >= buffer.Length) ||
                                ((itemOffset <= prevOffset) && (i != 0)))
                            {
                                break;
                            }
                            itemOffsetArray.Add(itemOffset);
                            prevOffset = itemOffset;
                        }

                        // Any stop before itemCount offsets are read discards the whole value,
                        // leaving an empty string.
                        if (itemCount != itemOffsetArray.Count)
                        {
                            return;
                        }

                        for (int i = 0; i < itemOffsetArray.Count; i++)
                        {
                            itemOffset = (int)itemOffsetArray[i];
                            // Each item runs to the next offset, and the last one to the buffer
                            // end. For example, a 20-byte buffer with offsets 12 and 16 holds two
                            // 4-byte items; as UTF-16 these could be "Hi" and "Yo", joined as "Hi;
                            // Yo".
                            if (i == (itemOffsetArray.Count - 1))
                            {
                                totalSize = buffer.Length - (int)itemOffsetArray[i];
                            }
                            else
                            {
                                totalSize = (int)itemOffsetArray[i + 1] - (int)itemOffsetArray[i];
                            }

                            if (p_data.RefType == 0x101E)
                            {
                                byte[] bTemp = new byte[totalSize];
                                Array.Copy(buffer, itemOffset, bTemp, 0, totalSize);
                                // 8-bit items use the same code page conversion as getStringValue.
                                itemValue = System.Text.Encoding.UTF8.GetString(Encoding.Convert(Encoding.GetEncoding(m_iString8CodePage), Encoding.UTF8,bTemp));
                            }
                            else if (p_data.RefType == 0x101F)
                            {
                                itemValue = Encoding.Unicode.GetString(buffer, itemOffset, totalSize);
                            }

                            if (!string.IsNullOrEmpty(itemValue))
                            {
                                // The separator goes only between non-empty items, so empty items
                                // leave no stray "; ".
                                if (strBuilder.ToString() == "")
                                {
                                    strBuilder.Append(itemValue);
                                }
                                else
                                {
                                    strBuilder.Append("; ");
                                    strBuilder.Append(itemValue);
                                }
                            }
                        }
                        p_strValue = strBuilder.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }
        #endregion
        #endregion
    }
}
