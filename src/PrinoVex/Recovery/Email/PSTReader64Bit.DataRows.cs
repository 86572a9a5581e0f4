/*
 * Turns the property lists parsed from a 64-bit PST message item into ADO.NET table rows and then
 * gives their columns readable names. ReadDataRowFromMessageItem writes each property into a
 * string or byte[] column named after its lowercase hex property id, adding columns as it finds
 * new ids, and then calls getActualName to rename those hex columns. addRowToTable wraps that step
 * for one new row, and reorderContactTblColumn then makes sure a fixed set of named contact
 * columns exists and puts them first. Read7CRowsFromMessageItem fills a table from an item's 7C
 * table rows, with one hex-named column per descriptor and one formatted string per cell. Every
 * method catches its own exceptions and logs message and stack trace as fatal instead of
 * rethrowing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;

using System.Security.Cryptography;
using System.Windows;
using PrinoVex;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;
using System.Collections;
using System.Diagnostics;
using Chilkat;


namespace PrinoVex.Recovery.Email
{
    public partial class PSTReader64Bit : PSTReaderManager
    {
        #region "x64 reading functions"
        /// <summary>
        /// The NoInlining attribute on each method here keeps the JIT from folding it into its
        /// caller, so it shows as its own frame in the stack traces these methods log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void reorderContactTblColumn(DataTable m_dTblObj)
        {
            // Puts 46 named columns at positions 0 to 45, from "Title" through "Birthday", and
            // creates any that are missing as string columns with no values. The steps run in
            // order of rising position. SetOrdinal moves a column down from a higher index and
            // shifts the columns in between up by one, so columns already placed at lower
            // positions stay where they are. Columns not in this list end up after position 45 in
            // their earlier relative order.
            try
            {
                // Matching is by readable name. A property whose column still carries its hex id
                // name doesn't match, and a separate empty column is added under the readable
                // name.
                if (m_dTblObj.Columns.IndexOf("Title") != -1)
                {
                    m_dTblObj.Columns["Title"].SetOrdinal(0);
                }
                else
                {
                    // A column created here gets DBNull in every existing row. It is still
                    // positioned, so every table gets the same layout whatever the source item
                    // held.
                    m_dTblObj.Columns.Add("Title");
                    m_dTblObj.Columns["Title"].SetOrdinal(0);
                }
                if (m_dTblObj.Columns.IndexOf("First Name") != -1)
                {
                    m_dTblObj.Columns["First Name"].SetOrdinal(1);
                }
                else
                {
                    m_dTblObj.Columns.Add("First Name");
                    m_dTblObj.Columns["First Name"].SetOrdinal(1);
                }
                if (m_dTblObj.Columns.IndexOf("Nickname") != -1)
                {
                    m_dTblObj.Columns["Nickname"].SetOrdinal(2);
                }
                else
                {
                    m_dTblObj.Columns.Add("Nickname");
                    m_dTblObj.Columns["Nickname"].SetOrdinal(2);
                }
                if (m_dTblObj.Columns.IndexOf("Job Title") != -1)
                {
                    m_dTblObj.Columns["Job Title"].SetOrdinal(3);
                }
                else
                {
                    m_dTblObj.Columns.Add("Job Title");
                    m_dTblObj.Columns["Job Title"].SetOrdinal(3);
                }
                if (m_dTblObj.Columns.IndexOf("Profession") != -1)
                {
                    m_dTblObj.Columns["Profession"].SetOrdinal(4);
                }
                else
                {
                    m_dTblObj.Columns.Add("Profession");
                    m_dTblObj.Columns["Profession"].SetOrdinal(4);
                }
                if (m_dTblObj.Columns.IndexOf("Company Name") != -1)
                {
                    m_dTblObj.Columns["Company Name"].SetOrdinal(5);
                }
                else
                {
                    m_dTblObj.Columns.Add("Company Name");
                    m_dTblObj.Columns["Company Name"].SetOrdinal(5);
                }
                if (m_dTblObj.Columns.IndexOf("Department") != -1)
                {
                    m_dTblObj.Columns["Department"].SetOrdinal(6);
                }
                else
                {
                    m_dTblObj.Columns.Add("Department");
                    m_dTblObj.Columns["Department"].SetOrdinal(6);
                }
                if (m_dTblObj.Columns.IndexOf("Manager Name") != -1)
                {
                    m_dTblObj.Columns["Manager Name"].SetOrdinal(7);
                }
                else
                {
                    m_dTblObj.Columns.Add("Manager Name");
                    m_dTblObj.Columns["Manager Name"].SetOrdinal(7);
                }
                if (m_dTblObj.Columns.IndexOf("Assistant Name") != -1)
                {
                    m_dTblObj.Columns["Assistant Name"].SetOrdinal(8);
                }
                else
                {
                    m_dTblObj.Columns.Add("Assistant Name");
                    m_dTblObj.Columns["Assistant Name"].SetOrdinal(8);
                }
                if (m_dTblObj.Columns.IndexOf("Business Postal Code") != -1)
                {
                    m_dTblObj.Columns["Business Postal Code"].SetOrdinal(9);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Postal Code");
                    m_dTblObj.Columns["Business Postal Code"].SetOrdinal(9);
                }
                if (m_dTblObj.Columns.IndexOf("Home Postal Code") != -1)
                {
                    m_dTblObj.Columns["Home Postal Code"].SetOrdinal(10);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Postal Code");
                    m_dTblObj.Columns["Home Postal Code"].SetOrdinal(10);
                }
                if (m_dTblObj.Columns.IndexOf("Other Postal Code") != -1)
                {
                    m_dTblObj.Columns["Other Postal Code"].SetOrdinal(11);
                }
                else
                {
                    m_dTblObj.Columns.Add("Other Postal Code");
                    m_dTblObj.Columns["Other Postal Code"].SetOrdinal(11);
                }
                if (m_dTblObj.Columns.IndexOf("Business Telephone") != -1)
                {
                    m_dTblObj.Columns["Business Telephone"].SetOrdinal(12);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Telephone");
                    m_dTblObj.Columns["Business Telephone"].SetOrdinal(12);
                }
                if (m_dTblObj.Columns.IndexOf("Business Phone2") != -1)
                {
                    m_dTblObj.Columns["Business Phone2"].SetOrdinal(13);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Phone2");
                    m_dTblObj.Columns["Business Phone2"].SetOrdinal(13);
                }
                if (m_dTblObj.Columns.IndexOf("Assistant Phone") != -1)
                {
                    m_dTblObj.Columns["Assistant Phone"].SetOrdinal(14);
                }
                else
                {
                    m_dTblObj.Columns.Add("Assistant Phone");
                    m_dTblObj.Columns["Assistant Phone"].SetOrdinal(14);
                }
                if (m_dTblObj.Columns.IndexOf("Company Main Phone") != -1)
                {
                    m_dTblObj.Columns["Company Main Phone"].SetOrdinal(15);
                }
                else
                {
                    m_dTblObj.Columns.Add("Company Main Phone");
                    m_dTblObj.Columns["Company Main Phone"].SetOrdinal(15);
                }
                if (m_dTblObj.Columns.IndexOf("Home Telephone") != -1)
                {
                    m_dTblObj.Columns["Home Telephone"].SetOrdinal(16);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Telephone");
                    m_dTblObj.Columns["Home Telephone"].SetOrdinal(16);
                }
                if (m_dTblObj.Columns.IndexOf("Home Phone2") != -1)
                {
                    m_dTblObj.Columns["Home Phone2"].SetOrdinal(17);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Phone2");
                    m_dTblObj.Columns["Home Phone2"].SetOrdinal(17);
                }
                if (m_dTblObj.Columns.IndexOf("Mobile Phone") != -1)
                {
                    m_dTblObj.Columns["Mobile Phone"].SetOrdinal(18);
                }
                else
                {
                    m_dTblObj.Columns.Add("Mobile Phone");
                    m_dTblObj.Columns["Mobile Phone"].SetOrdinal(18);
                }
                if (m_dTblObj.Columns.IndexOf("Car Phone") != -1)
                {
                    m_dTblObj.Columns["Car Phone"].SetOrdinal(19);
                }
                else
                {
                    m_dTblObj.Columns.Add("Car Phone");
                    m_dTblObj.Columns["Car Phone"].SetOrdinal(19);
                }
                if (m_dTblObj.Columns.IndexOf("Radio Phone") != -1)
                {
                    m_dTblObj.Columns["Radio Phone"].SetOrdinal(20);
                }
                else
                {
                    m_dTblObj.Columns.Add("Radio Phone");
                    m_dTblObj.Columns["Radio Phone"].SetOrdinal(20);
                }
                if (m_dTblObj.Columns.IndexOf("Pager Phone") != -1)
                {
                    m_dTblObj.Columns["Pager Phone"].SetOrdinal(21);
                }
                else
                {
                    m_dTblObj.Columns.Add("Pager Phone");
                    m_dTblObj.Columns["Pager Phone"].SetOrdinal(21);
                }
                if (m_dTblObj.Columns.IndexOf("Callback Telephone") != -1)
                {
                    m_dTblObj.Columns["Callback Telephone"].SetOrdinal(22);
                }
                else
                {
                    m_dTblObj.Columns.Add("Callback Telephone");
                    m_dTblObj.Columns["Callback Telephone"].SetOrdinal(22);
                }
                if (m_dTblObj.Columns.IndexOf("Telex Number") != -1)
                {
                    m_dTblObj.Columns["Telex Number"].SetOrdinal(23);
                }
                else
                {
                    m_dTblObj.Columns.Add("Telex Number");
                    m_dTblObj.Columns["Telex Number"].SetOrdinal(23);
                }
                if (m_dTblObj.Columns.IndexOf("TTY/TDD Phone") != -1)
                {
                    m_dTblObj.Columns["TTY/TDD Phone"].SetOrdinal(24);
                }
                else
                {
                    m_dTblObj.Columns.Add("TTY/TDD Phone");
                    m_dTblObj.Columns["TTY/TDD Phone"].SetOrdinal(24);
                }
                if (m_dTblObj.Columns.IndexOf("ISDN Number") != -1)
                {
                    m_dTblObj.Columns["ISDN Number"].SetOrdinal(25);
                }
                else
                {
                    m_dTblObj.Columns.Add("ISDN Number");
                    m_dTblObj.Columns["ISDN Number"].SetOrdinal(25);
                }
                if (m_dTblObj.Columns.IndexOf("Other Phone") != -1)
                {
                    m_dTblObj.Columns["Other Phone"].SetOrdinal(26);
                }
                else
                {
                    m_dTblObj.Columns.Add("Other Phone");
                    m_dTblObj.Columns["Other Phone"].SetOrdinal(26);
                }
                if (m_dTblObj.Columns.IndexOf("Primary Telephone") != -1)
                {
                    m_dTblObj.Columns["Primary Telephone"].SetOrdinal(27);
                }
                else
                {
                    m_dTblObj.Columns.Add("Primary Telephone");
                    m_dTblObj.Columns["Primary Telephone"].SetOrdinal(27);
                }
                if (m_dTblObj.Columns.IndexOf("Business Fax") != -1)
                {
                    m_dTblObj.Columns["Business Fax"].SetOrdinal(28);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Fax");
                    m_dTblObj.Columns["Business Fax"].SetOrdinal(28);
                }
                if (m_dTblObj.Columns.IndexOf("Home Fax") != -1)
                {
                    m_dTblObj.Columns["Home Fax"].SetOrdinal(29);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Fax");
                    m_dTblObj.Columns["Home Fax"].SetOrdinal(29);
                }
                // Only the first e-mail address has a fixed slot. Any other address columns stay
                // wherever the earlier moves leave them, after position 45.
                if (m_dTblObj.Columns.IndexOf("Email Address 1 Address") != -1)
                {
                    m_dTblObj.Columns["Email Address 1 Address"].SetOrdinal(30);
                }
                else
                {
                    m_dTblObj.Columns.Add("Email Address 1 Address");
                    m_dTblObj.Columns["Email Address 1 Address"].SetOrdinal(30);
                }
                if (m_dTblObj.Columns.IndexOf("Ftp Site") != -1)
                {
                    m_dTblObj.Columns["Ftp Site"].SetOrdinal(31);
                }
                else
                {
                    m_dTblObj.Columns.Add("Ftp Site");
                    m_dTblObj.Columns["Ftp Site"].SetOrdinal(31);
                }
                if (m_dTblObj.Columns.IndexOf("Business Home Page") != -1)
                {
                    m_dTblObj.Columns["Business Home Page"].SetOrdinal(32);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Home Page");
                    m_dTblObj.Columns["Business Home Page"].SetOrdinal(32);
                }
                if (m_dTblObj.Columns.IndexOf("Personal Home Page") != -1)
                {
                    m_dTblObj.Columns["Personal Home Page"].SetOrdinal(33);
                }
                else
                {
                    m_dTblObj.Columns.Add("Personal Home Page");
                    m_dTblObj.Columns["Personal Home Page"].SetOrdinal(33);
                }
                if (m_dTblObj.Columns.IndexOf("Folder Name") != -1)
                {
                    m_dTblObj.Columns["Folder Name"].SetOrdinal(34);
                }
                else
                {
                    m_dTblObj.Columns.Add("Folder Name");
                    m_dTblObj.Columns["Folder Name"].SetOrdinal(34);
                }
                if (m_dTblObj.Columns.IndexOf("Sender Structure Name") != -1)
                {
                    m_dTblObj.Columns["Sender Structure Name"].SetOrdinal(35);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Structure Name");
                    m_dTblObj.Columns["Sender Structure Name"].SetOrdinal(35);
                }
                if (m_dTblObj.Columns.IndexOf("Sender Access Method") != -1)
                {
                    m_dTblObj.Columns["Sender Access Method"].SetOrdinal(36);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Access Method");
                    m_dTblObj.Columns["Sender Access Method"].SetOrdinal(36);
                }
                if (m_dTblObj.Columns.IndexOf("Sender Address") != -1)
                {
                    m_dTblObj.Columns["Sender Address"].SetOrdinal(37);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Address");
                    m_dTblObj.Columns["Sender Address"].SetOrdinal(37);
                }
                if (m_dTblObj.Columns.IndexOf("Second Sender Structure Name") != -1)
                {
                    m_dTblObj.Columns["Second Sender Structure Name"].SetOrdinal(38);
                }
                else
                {
                    m_dTblObj.Columns.Add("Second Sender Structure Name");
                    m_dTblObj.Columns["Second Sender Structure Name"].SetOrdinal(38);
                }
                if (m_dTblObj.Columns.IndexOf("Second Sender Access Method") != -1)
                {
                    m_dTblObj.Columns["Second Sender Access Method"].SetOrdinal(39);
                }
                else
                {
                    m_dTblObj.Columns.Add("Second Sender Access Method");
                    m_dTblObj.Columns["Second Sender Access Method"].SetOrdinal(39);
                }
                if (m_dTblObj.Columns.IndexOf("Second Sender Address") != -1)
                {
                    m_dTblObj.Columns["Second Sender Address"].SetOrdinal(40);
                }
                else
                {
                    m_dTblObj.Columns.Add("Second Sender Address");
                    m_dTblObj.Columns["Second Sender Address"].SetOrdinal(40);
                }
                if (m_dTblObj.Columns.IndexOf("Creation Date") != -1)
                {
                    m_dTblObj.Columns["Creation Date"].SetOrdinal(41);
                }
                else
                {
                    m_dTblObj.Columns.Add("Creation Date");
                    m_dTblObj.Columns["Creation Date"].SetOrdinal(41);
                }
                if (m_dTblObj.Columns.IndexOf("Modification Date") != -1)
                {
                    m_dTblObj.Columns["Modification Date"].SetOrdinal(42);
                }
                else
                {
                    m_dTblObj.Columns.Add("Modification Date");
                    m_dTblObj.Columns["Modification Date"].SetOrdinal(42);
                }
                if (m_dTblObj.Columns.IndexOf("Contact Account Name") != -1)
                {
                    m_dTblObj.Columns["Contact Account Name"].SetOrdinal(43);
                }
                else
                {
                    m_dTblObj.Columns.Add("Contact Account Name");
                    m_dTblObj.Columns["Contact Account Name"].SetOrdinal(43);
                }
                if (m_dTblObj.Columns.IndexOf("Anniversary") != -1)
                {
                    m_dTblObj.Columns["Anniversary"].SetOrdinal(44);
                }
                else
                {
                    m_dTblObj.Columns.Add("Anniversary");
                    m_dTblObj.Columns["Anniversary"].SetOrdinal(44);
                }
                if (m_dTblObj.Columns.IndexOf("Birthday") != -1)
                {
                    m_dTblObj.Columns["Birthday"].SetOrdinal(45);
                }
                else
                {
                    m_dTblObj.Columns.Add("Birthday");
                    // Birthday takes the last fixed slot, so after this step the table has at
                    // least 46 columns.
                    m_dTblObj.Columns["Birthday"].SetOrdinal(45);
                }
            }
            catch (Exception Ex)
            {
                // If a step throws, the columns placed before it keep their new positions and the
                // remaining ones aren't touched. The error is logged and not passed on to the
                // caller.
                PSTReaderManager.m_objLogFile.Fatal(Ex.Message);
                PSTReaderManager.m_objLogFile.Fatal(Ex.StackTrace);
            }
        }

        /// <summary>
        /// Builds one row from a message item's properties and appends it to the given table. The
        /// table's schema may grow during the call, because properties with new ids add columns.
        /// The mail item type argument isn't read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addRowToTable(ref MessageItem f_contItemObj, int f_iMailItemType, DataTable m_dTblObj)
        {
            string f_strPropertyText = string.Empty;
            string f_strPropertyValue = string.Empty;
            object f_objPropertyValue = new object();
            try
            {
                DataRow ContactsRow;
                DataColumn ContactsColumn = new DataColumn();

                // NewRow makes a detached row that fits the current schema. Columns that
                // ReadDataRowFromMessageItem adds to the table before the row is added are given
                // to this row as well.
                ContactsRow = m_dTblObj.NewRow();
                // The row is filled in place through the ref parameter. This call also renames the
                // table's hex columns, so the table's column names can change before the row is
                // attached.
                ReadDataRowFromMessageItem(ref f_contItemObj, ref ContactsRow);

                // The row is appended only after it is filled. If filling throws past its own
                // handler, the row is dropped and the error is logged below.
                m_dTblObj.Rows.Add(ContactsRow);
            }
            catch (Exception Ex)
            {
                // A row that fails here is lost, and the error isn't passed to the caller. Rows
                // added earlier stay in the table.
                PSTReaderManager.m_objLogFile.Fatal(Ex.Message);
                PSTReaderManager.m_objLogFile.Fatal(Ex.StackTrace);
            }
        }

        /// <summary>
        /// Copies an item's 7C table into the given table. First it adds one column per column
        /// descriptor, then one row per 7C row, and each cell becomes a string made from its raw
        /// bytes according to its property type. Cells with unknown types or bad data stay DBNull.
        /// Columns keep their hex id names because no renaming happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Read7CRowsFromMessageItem(ref MessageItem f_contItemObj, ref DataTable f_dataTableObj)
        {
            string stringOutPut;
            int intOutPut = 0;

            try
            {
                // If either argument is null, nothing happens and the table is left as it was.
                if ((f_dataTableObj != null) && (f_contItemObj != null))
                {
                    foreach (MessageItem._7CCol_Or_TCOLDESC item7c in f_contItemObj._7CColumns)
                    {
                        // Columns are named by lowercase hex with no padding, so id 0x0E1D becomes
                        // "e1d". Columns.Add throws on a name that already exists. The outer
                        // handler then logs it and the method ends before any row is read.
                        f_dataTableObj.Columns.Add(item7c.ItemType.ToString("x"));
                    }
                    // When a descriptor list exists but no row list does, the table gets its
                    // columns and no rows.
                    if (f_contItemObj._7CRows != null)
                    {
                        DataRow NewRow;
                        // Each 7C row is an ArrayList of data elements. The cast in the foreach
                        // below throws if it holds anything else.
                        foreach (ArrayList item7CRow in f_contItemObj._7CRows)
                        {
                            // A new row starts with every cell DBNull. Cells whose element is
                            // missing or fails to convert stay that way.
                            NewRow = f_dataTableObj.NewRow();
                            foreach (MessageItem._7CDataElement item7CData in item7CRow)
                            {
                                // The handler covers a single cell. Too few data bytes, an unknown
                                // code page, a Guid that isn't 16 bytes long or an id with no
                                // matching column each skip only that cell.
                                try
                                {
                                    stringOutPut = string.Empty;
                                    string itemName;
                                    // The cell is looked up by the same hex form used for the
                                    // column names above, so an element id with no descriptor
                                    // column makes the assignment throw, and the cell is skipped.
                                    itemName = item7CData.ItemType.ToString("x");

                                    // The RefType values are compared one after another. A type
                                    // not listed here writes nothing, and its cell stays DBNull.
                                    if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypInteger16)//PtypInteger16
                                    {
                                        // The value is read as a signed little-endian short and
                                        // widened to int, so bytes FF FF give "-1" and not
                                        // "65535".
                                        intOutPut = BitConverter.ToInt16(item7CData.Data, 0);
                                        NewRow[itemName] = intOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypInteger32)//PtypInteger32
                                    {
                                        // Only the first four bytes are read. Any bytes after them
                                        // are ignored, as they are in the other fixed-size cases.
                                        intOutPut = BitConverter.ToInt32(item7CData.Data, 0);
                                        NewRow[itemName] = intOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypFloating32)//PtypFloating32
                                    {
                                        // The float and double text comes from the current
                                        // culture, so the decimal separator depends on the machine
                                        // running the code.
                                        float floatOutPut = BitConverter.ToSingle(item7CData.Data, 0);
                                        NewRow[itemName] = floatOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypFloating64)//PtypFloating64
                                    {
                                        double doubleOutPut = BitConverter.ToDouble(item7CData.Data, 0);
                                        NewRow[itemName] = doubleOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypCurrency)//PtypCurrency
                                    {
                                        // Currency is written as the raw 64-bit integer, with no
                                        // scaling applied.
                                        long longOutPut = BitConverter.ToInt64(item7CData.Data, 0);
                                        NewRow[itemName] = longOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypTime)//PtypTime
                                    {
                                        // FromFileTime reads 100-nanosecond ticks since 1601 UTC
                                        // and returns local time, which is then formatted in the
                                        // current culture. A value of 0 gives 1601-01-01 UTC
                                        // shifted to the local zone.
                                        DateTime dateOutPut = System.DateTime.FromFileTime(BitConverter.ToInt64(item7CData.Data, 0));
                                        NewRow[itemName] = dateOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypErrorCode)//PtypErrorCode
                                    {
                                        intOutPut = BitConverter.ToInt32(item7CData.Data, 0);
                                        NewRow[itemName] = intOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypBoolean)//PtypBoolean
                                    {
                                        // ToBoolean looks only at the first byte, so any nonzero
                                        // value there is stored as "1".
                                        if (BitConverter.ToBoolean(item7CData.Data, 0) == true)
                                        {
                                            NewRow[itemName] = "1";
                                        }
                                        else
                                        {
                                            NewRow[itemName] = "0";
                                        }
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypInteger64)//PtypInteger64
                                    {
                                        // A 64-bit integer is read unsigned here, so bytes that
                                        // are all FF give "18446744073709551615" and not "-1".
                                        ulong longOutPut = BitConverter.ToUInt64(item7CData.Data, 0);
                                        NewRow[itemName] = longOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypObjectTime)//PtypTime
                                    {
                                        // Object times are read and formatted the same way as the
                                        // time case above.
                                        DateTime dateOutPut = System.DateTime.FromFileTime(BitConverter.ToInt64(item7CData.Data, 0));
                                        NewRow[itemName] = dateOutPut.ToString();
                                    }

                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypString8)//PtypString8
                                    {
                                        // The bytes are read in the file's 8-bit code page, so in
                                        // ISO-8859-1 byte 0xE9 becomes "é". No terminator is
                                        // stripped.
                                        stringOutPut = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(m_iString8CodePage), System.Text.Encoding.UTF8, item7CData.Data));
                                        NewRow[itemName] = stringOutPut;
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypString)//PtypString
                                    {
                                        // The bytes are decoded as UTF-16 little-endian. An odd
                                        // trailing byte becomes a replacement character, and any
                                        // null terminator is kept in the text.
                                        stringOutPut = System.Text.Encoding.Unicode.GetString(item7CData.Data);

                                        NewRow[itemName] = stringOutPut;
                                    }

                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypGuid)//PtypGuid
                                    {
                                        // The Guid constructor needs exactly 16 bytes. Any other
                                        // length throws and skips the cell.
                                        Guid GuidOutPut = new Guid(item7CData.Data);
                                        NewRow[itemName] = GuidOutPut.ToString();
                                    }
                                    else if (item7CData.RefType == (int)MessageItem.D_TYPE.PtypMultipleBinary)//PtypMultipleBinary
                                    {
                                        // The bytes are turned into hex text by hexBytesToString,
                                        // and the StringBuilder it returns is assigned as the cell
                                        // value.
                                        StringBuilder ArrayOutput;
                                        hexBytesToString(item7CData.Data, 0, item7CData.Data.Length, out ArrayOutput);
                                        NewRow[itemName] = ArrayOutput;
                                    }
                                }
                                catch (Exception Ex)
                                {
                                    // The failed element is skipped and the next element in the
                                    // same row is read, so one bad cell doesn't drop the whole
                                    // row.
                                    continue;
                                }
                            }
                            // The row is added even if every cell failed, so the table keeps one
                            // row for each 7C row.
                            f_dataTableObj.Rows.Add(NewRow);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // An error outside the per-cell handler ends the method. Rows already added stay,
                // and the rest are not read.
                PSTReaderManager.m_objLogFile.Fatal(Ex.Message);
                PSTReaderManager.m_objLogFile.Fatal(Ex.StackTrace);
            }
        }

        /// <summary>
        /// Renames columns whose names parse as hex property ids to readable names. The new name
        /// comes from the id-to-name dictionary or from getItemNameFrmItemType, and a numbered
        /// placeholder is used when neither gives a name. It works on the row's whole table, so the
        /// new names hold for every row in it. It returns true once the pass finishes, and false
        /// for a null row or an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool getActualName(ref DataRow f_DataRowObj)
        {
            int l_counter = 0;
            int l_iCurorArray = 0;
            DataColumn l_ColObj = null;
            string l_ColNameHex = string.Empty;
            try
            {
                // A null row returns false without logging anything.
                if (f_DataRowObj != null)
                {
                    // The loop renames columns but never adds or removes any, so the column count
                    // and indexes stay the same while it runs.
                    for (int i = 0; i < f_DataRowObj.Table.Columns.Count; i++)
                    {
                        // These are reset on each pass so a name or id found for one column can't
                        // carry over to the next.
                        l_iCurorArray = 0;
                        l_ColObj = null;
                        l_ColNameHex = string.Empty;

                        l_ColObj = f_DataRowObj.Table.Columns[i];
                        try
                        {
                            // Names that aren't hex, such as "Title" or ones containing spaces,
                            // throw here and are skipped, so columns that already have readable
                            // names pass through. A name such as "3001" parses to 0x3001, that is
                            // 12289.
                            l_iCurorArray = int.Parse(l_ColObj.ColumnName, System.Globalization.NumberStyles.AllowHexSpecifier);
                        }
                        catch (Exception Ex)
                        {
                            continue;
                        }

                        NameToIDEntry item;
                        // The dictionary maps an id to one of two things: a different numeric id,
                        // which is then looked up in the built-in names, or a literal name string.
                        if (m_IDToNameDictList.TryGetValue(l_iCurorArray, out item))
                        {
                            if (item.iValue != -1)
                            {
                                l_iCurorArray = item.iValue;
                            }
                            else
                            {
                                // A literal name from the dictionary is used as it is. If that
                                // string is empty, the test below still falls through to the
                                // built-in lookup using the original id.
                                l_ColNameHex = item.data;
                            }
                        }
                        if (l_ColNameHex == string.Empty)
                        {
                            // getItemNameFrmItemType fills the name through the ref argument when
                            // it knows the id, and returns false when it doesn't. Only then is the
                            // placeholder name built.
                            if (!(getItemNameFrmItemType(l_iCurorArray, ref l_ColNameHex)))
                            {
                                // The counter is local to this call, so fallback names are
                                // numbered from 1 again on every call. The hex id keeps them
                                // apart. For example, the first unknown 0x8005 becomes
                                // "##PrinoVex#Recovered#Field##1-8005".
                                l_counter = l_counter + 1;
                                l_ColNameHex = "##PrinoVex#Recovered#Field##" + l_counter.ToString() + "-" + l_iCurorArray.ToString("x");
                            }
                        }
                        // If another column already has the resolved name, this column keeps its
                        // hex name instead of throwing on a duplicate, and the pass carries on.
                        if (!(f_DataRowObj.Table.Columns.Contains(l_ColNameHex)))
                        {
                            l_ColObj.ColumnName = l_ColNameHex;
                        }
                    }
                    // The result is true even when some columns were skipped or kept their hex
                    // names.
                    return true;
                }

            }
            catch (Exception Ex)
            {
                PSTReaderManager.m_objLogFile.Fatal(Ex.Message);
                PSTReaderManager.m_objLogFile.Fatal(Ex.StackTrace);
            }
            // Reached after an exception or a null row. Renames done before an exception stay in
            // place.
            return false;
        }

        /// <summary>
        /// Fills a row from the item's property list. It creates a column the first time a property
        /// id appears: a byte[] column for multiple-binary properties and a string column for all
        /// others. Then it stores the value from getItemValue under the hex id name. When every
        /// property has been processed, it renames the table's hex columns through getActualName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReadDataRowFromMessageItem(ref MessageItem f_contItemObj, ref DataRow f_DataRowObj)
        {
            string f_strPropertyText = string.Empty;
            string f_strPropertyValue = string.Empty;
            byte[] f_bytePropertyValue = null;
            object f_objPropertyValue = new object();
            MessageItem.listdata f_lListProp = new MessageItem.listdata();

            string l_sColumnName = string.Empty;

            try
            {
                // With no property list, nothing is written, but the renaming step below still
                // runs on the table.
                if (f_contItemObj.DataItems != null)
                {
                    foreach (object item in f_contItemObj.DataItems)
                    {
                        f_strPropertyText = string.Empty;
                        f_strPropertyValue = string.Empty;

                        // A list entry that isn't listdata throws on this cast. That happens
                        // outside the per-property handler, so the outer handler ends the loop and
                        // the renaming step is skipped.
                        f_lListProp = (MessageItem.listdata)item;
                        // The key is the same lowercase unpadded hex form used in
                        // Read7CRowsFromMessageItem, which is the form getActualName parses back
                        // into an id.
                        l_sColumnName = f_lListProp.ItemType.ToString("x");

                        try
                        {
                            // The property type picks the column type. Only multiple-binary values
                            // are kept as raw bytes, and every other type is expected as a string.
                            if (f_lListProp.RefType != (int)MessageItem.D_TYPE.PtypMultipleBinary)
                            {
                                // The column is created lazily. When a hex column already exists,
                                // it is reused whatever type it was created with.
                                if (f_DataRowObj.Table.Columns.IndexOf(l_sColumnName) == -1)
                                {
                                    f_DataRowObj.Table.Columns.Add(l_sColumnName, typeof(string));
                                }
                                if (f_DataRowObj.Table.Columns.IndexOf(l_sColumnName) != -1)
                                {
                                    // The value comes back through a ref object that is shared by
                                    // all loop passes and isn't cleared between them.
                                    getItemValue(ref f_contItemObj, ref f_lListProp, ref f_objPropertyValue);
                                    // This cast throws if getItemValue gives anything other than a
                                    // string. The per-property handler then skips this property
                                    // and leaves its cell empty.
                                    f_strPropertyValue = (string)f_objPropertyValue;
                                    f_DataRowObj[l_sColumnName] = f_strPropertyValue;
                                }
                            }
                            else if (f_lListProp.RefType == (int)MessageItem.D_TYPE.PtypMultipleBinary)
                            {

                                // Binary columns get the byte[] type so the bytes are stored
                                // unchanged and not as text.
                                if (f_DataRowObj.Table.Columns.IndexOf(l_sColumnName) == -1)
                                {
                                    f_DataRowObj.Table.Columns.Add(l_sColumnName, typeof(byte[]));
                                }
                                if (f_DataRowObj.Table.Columns.IndexOf(l_sColumnName) != -1)
                                {
                                    // The cast to byte[] below fails on any other value type, and
                                    // the property is then skipped just as a failed string cast is
                                    // above.
                                    getItemValue(ref f_contItemObj, ref f_lListProp, ref f_objPropertyValue);
                                    f_bytePropertyValue = (byte[])f_objPropertyValue;
                                    f_DataRowObj[l_sColumnName] = f_bytePropertyValue;
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            // A failed property is skipped and the loop moves on to the next one,
                            // so the row keeps all the values that did convert.
                            continue;
                        }
                    }
                }
                // Renaming has to come after the loop, because the loop finds its columns by hex
                // name. The rename applies to the whole table and not only to this row.
                getActualName(ref f_DataRowObj);

            }
            catch (Exception Ex)
            {
                // Errors are logged and not passed on, so the caller gets back a row that may be
                // only partly filled.
                PSTReaderManager.m_objLogFile.Fatal(Ex.Message);
                PSTReaderManager.m_objLogFile.Fatal(Ex.StackTrace);
            }
        }
        #endregion
    }
}
