/*
 * Turns the numeric property-tag column names of recovered item tables into readable names, and
 * lays out a fixed set of contact-style columns in a set order. Both renaming methods read each
 * column name as a hex tag and resolve it through m_IDToNameDictList and getItemNameFrmItemType. A
 * column is renamed when a name is found, and gets a numbered placeholder when none is.
 * getEmailTblActualName works on the m_dTblEmail field, while getContTblActualName works on any
 * table passed in; otherwise their steps match. reorderEmailTblColumn finds columns only by
 * readable name, so it reaches existing data only after a renaming pass; before one, it would add
 * an empty column for every name it lists. All three log any exception through m_objLogFile
 * instead of rethrowing it.
 */
namespace PrinoVex.Recovery.Email
{
    using Microsoft.VisualBasic;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Globalization;

    using PrinoVex.Recovery;

    public partial class PSTReader64Bit : PSTReaderManager
    {

        /// <summary>
        /// Renames every column of m_dTblEmail in place. It returns true once the loop completes,
        /// even when some columns keep their old names. It returns false when m_dTblEmail is null
        /// or when an exception was logged; in that case the columns before the failure may already
        /// be renamed. Walking the columns by index stays valid because changing ColumnName leaves
        /// the count and order of columns unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool getEmailTblActualName()
        {
            try
            {
                int placeholderCount = 0;
                // A null table skips the loop and falls through to the final return false without
                // logging anything.
                if (m_dTblEmail != null)
                {
                    for (int i = 0; i < m_dTblEmail.Columns.Count; i++)
                    {
                        DataColumn column = m_dTblEmail.Columns[i];
                        int itemType = 0;
                        try
                        {
                            // Names are read as bare hex digits, so "8005" gives 0x8005 (32773). A
                            // "0x" prefix or any non-hex text throws FormatException, and more
                            // than eight digits throws OverflowException. Eight digits with a high
                            // first digit, such as "FFFFFFFF", parse to a negative int rather than
                            // failing.
                            itemType = int.Parse(column.ColumnName, NumberStyles.AllowHexSpecifier);
                        }
                        catch (Exception)
                        {
                            // Any name that is not a hex tag falls back to tag 0, which then goes
                            // through the same dictionary and name lookup as a real tag.
                            itemType = 0;
                        }
                        string itemName = string.Empty;
                        NameToIDEntry entry;
                        // An entry whose iValue is -1 supplies its data string as the column name
                        // outright. Any other iValue replaces the tag, and that new tag is what
                        // getItemNameFrmItemType resolves below. A tag missing from the dictionary
                        // keeps its parsed value.
                        if (m_IDToNameDictList.TryGetValue(itemType, out entry))
                        {
                            if (entry.iValue != -1)
                            {
                                itemType = entry.iValue;
                            }
                            else
                            {
                                itemName = entry.data;
                            }
                        }
                        // The || short-circuits, so getItemNameFrmItemType is called only when the
                        // dictionary gave no name. When it returns true, whatever it left in
                        // itemName becomes the new name.
                        if ((itemName != string.Empty) || getItemNameFrmItemType(itemType, ref itemName))
                        {
                            // The column collection rejects duplicate names, so a name already
                            // held by another column is skipped and this column keeps its hex
                            // name. For example, if two tags both resolve to "Subject", the first
                            // column takes it and the second stays as it was. A column that
                            // already carries the name also matches here and is left alone.
                            if (m_dTblEmail.Columns.IndexOf(itemName) == -1)
                            {
                                column.ColumnName = itemName;
                            }
                        }
                        else
                        {
                            // placeholderCount counts only the columns that get a placeholder and
                            // starts at 1 on each call. For example, the third unnamed column with
                            // tag 0x8005 becomes "#PrinoVex_Recovered_Field_#3-8005". A column
                            // whose name could not be parsed shows "-0".
                            placeholderCount++;
                            // ToString("x") writes lowercase hex without leading zeros, so tag
                            // 0x800A appears as "800a".
                            itemName = "#PrinoVex_Recovered_Field_#" + placeholderCount.ToString() + "-" + itemType.ToString("x");
                            // Placeholders pass the same uniqueness check. If the name is taken,
                            // the column keeps its current name, but the counter has still
                            // advanced, so the next placeholder skips that number.
                            if (m_dTblEmail.Columns.IndexOf(itemName) == -1)
                            {
                                column.ColumnName = itemName;
                            }
                        }
                    }
                    // Reaching here means every column was visited, whether or not it was renamed.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the message and stack trace are logged; the exception is swallowed and the
                // caller sees false.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Applies the same tag-to-name resolution and placeholder naming as getEmailTblActualName
        /// to the table passed in. It has its own counter that starts at 1 on each call, so
        /// placeholders in this table and in m_dTblEmail can carry the same numbers. It returns
        /// true for a non-null table once all columns are visited, and false for null or after a
        /// logged exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool getContTblActualName(DataTable p_dTblObj)
        {
            try
            {
                int placeholderCount = 0;
                // A null argument skips the loop and returns false without logging.
                if (p_dTblObj != null)
                {
                    for (int i = 0; i < p_dTblObj.Columns.Count; i++)
                    {
                        DataColumn column = p_dTblObj.Columns[i];
                        int itemType = 0;
                        try
                        {
                            // Same parsing rules as in the email table: a non-hex or over-long
                            // name drops to tag 0 through the catch below.
                            itemType = int.Parse(column.ColumnName, NumberStyles.AllowHexSpecifier);
                        }
                        catch (Exception)
                        {
                            itemType = 0;
                        }
                        string itemName = string.Empty;
                        NameToIDEntry entry;
                        // A dictionary entry either redirects the tag or, with iValue -1, gives
                        // the name outright.
                        if (m_IDToNameDictList.TryGetValue(itemType, out entry))
                        {
                            if (entry.iValue != -1)
                            {
                                itemType = entry.iValue;
                            }
                            else
                            {
                                itemName = entry.data;
                            }
                        }
                        // The dictionary name wins. getItemNameFrmItemType is consulted only when
                        // itemName is still empty.
                        if ((itemName != string.Empty) || getItemNameFrmItemType(itemType, ref itemName))
                        {
                            // Taken names are skipped, leaving this column with its tag name.
                            if (p_dTblObj.Columns.IndexOf(itemName) == -1)
                            {
                                column.ColumnName = itemName;
                            }
                        }
                        else
                        {
                            // For example, the second unresolved column in this table with tag
                            // 0x8005 becomes "#PrinoVex_Recovered_Field_#2-8005".
                            placeholderCount++;
                            itemName = "#PrinoVex_Recovered_Field_#" + placeholderCount.ToString() + "-" + itemType.ToString("x");
                            if (p_dTblObj.Columns.IndexOf(itemName) == -1)
                            {
                                column.ColumnName = itemName;
                            }
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so columns renamed before the failure stay renamed.
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Places 46 named columns at positions 0 through 45 (0x2d) in the listed order, adding any
        /// that are missing. Every other column stays after them in its previous relative order.
        /// Each SetOrdinal moves one column and shifts the rest, and the names are handled in
        /// rising ordinal order, so a later move never disturbs the slots already filled. Nothing
        /// is returned; a null table or any failure is only logged, and the table may be left
        /// partly reordered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void reorderEmailTblColumn(DataTable m_dTblObj)
        {
            try
            {
                // Every block follows the same steps: find the column by name, add it if absent,
                // then move it. When ordinal n is set, positions 0 to n-1 already hold the earlier
                // names and this column exists too. The table therefore has at least n+1 columns,
                // and the ordinal is always in range.
                if (m_dTblObj.Columns.IndexOf("Title") != -1)
                {
                    m_dTblObj.Columns["Title"].SetOrdinal(0);
                }
                else
                {
                    // Columns.Add(string) creates a string column, and rows already in the table
                    // hold DBNull in it. A field the item lacked therefore shows up as an empty
                    // column rather than being left out.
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
                // Ordinals switch between hex and decimal literals from here on, but they still
                // run one after another: 0x10 is 16, following 15 above.
                if (m_dTblObj.Columns.IndexOf("Home Telephone") != -1)
                {
                    m_dTblObj.Columns["Home Telephone"].SetOrdinal(0x10);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Telephone");
                    m_dTblObj.Columns["Home Telephone"].SetOrdinal(0x10);
                }
                if (m_dTblObj.Columns.IndexOf("Home Phone2") != -1)
                {
                    m_dTblObj.Columns["Home Phone2"].SetOrdinal(0x11);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Phone2");
                    m_dTblObj.Columns["Home Phone2"].SetOrdinal(0x11);
                }
                if (m_dTblObj.Columns.IndexOf("Mobile Phone") != -1)
                {
                    m_dTblObj.Columns["Mobile Phone"].SetOrdinal(0x12);
                }
                else
                {
                    m_dTblObj.Columns.Add("Mobile Phone");
                    m_dTblObj.Columns["Mobile Phone"].SetOrdinal(0x12);
                }
                if (m_dTblObj.Columns.IndexOf("Car Phone") != -1)
                {
                    m_dTblObj.Columns["Car Phone"].SetOrdinal(0x13);
                }
                else
                {
                    m_dTblObj.Columns.Add("Car Phone");
                    m_dTblObj.Columns["Car Phone"].SetOrdinal(0x13);
                }
                // This 20 is decimal and follows 0x13 (19). Likewise 30 follows 0x1d (29), and 40
                // follows 0x27 (39).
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
                    m_dTblObj.Columns["Pager Phone"].SetOrdinal(0x15);
                }
                else
                {
                    m_dTblObj.Columns.Add("Pager Phone");
                    m_dTblObj.Columns["Pager Phone"].SetOrdinal(0x15);
                }
                if (m_dTblObj.Columns.IndexOf("Callback Telephone") != -1)
                {
                    m_dTblObj.Columns["Callback Telephone"].SetOrdinal(0x16);
                }
                else
                {
                    m_dTblObj.Columns.Add("Callback Telephone");
                    m_dTblObj.Columns["Callback Telephone"].SetOrdinal(0x16);
                }
                if (m_dTblObj.Columns.IndexOf("Telex Number") != -1)
                {
                    m_dTblObj.Columns["Telex Number"].SetOrdinal(0x17);
                }
                else
                {
                    m_dTblObj.Columns.Add("Telex Number");
                    m_dTblObj.Columns["Telex Number"].SetOrdinal(0x17);
                }
                if (m_dTblObj.Columns.IndexOf("TTY/TDD Phone") != -1)
                {
                    m_dTblObj.Columns["TTY/TDD Phone"].SetOrdinal(0x18);
                }
                else
                {
                    m_dTblObj.Columns.Add("TTY/TDD Phone");
                    m_dTblObj.Columns["TTY/TDD Phone"].SetOrdinal(0x18);
                }
                if (m_dTblObj.Columns.IndexOf("ISDN Number") != -1)
                {
                    m_dTblObj.Columns["ISDN Number"].SetOrdinal(0x19);
                }
                else
                {
                    m_dTblObj.Columns.Add("ISDN Number");
                    m_dTblObj.Columns["ISDN Number"].SetOrdinal(0x19);
                }
                if (m_dTblObj.Columns.IndexOf("Other Phone") != -1)
                {
                    m_dTblObj.Columns["Other Phone"].SetOrdinal(0x1a);
                }
                else
                {
                    m_dTblObj.Columns.Add("Other Phone");
                    m_dTblObj.Columns["Other Phone"].SetOrdinal(0x1a);
                }
                if (m_dTblObj.Columns.IndexOf("Primary Telephone") != -1)
                {
                    m_dTblObj.Columns["Primary Telephone"].SetOrdinal(0x1b);
                }
                else
                {
                    m_dTblObj.Columns.Add("Primary Telephone");
                    m_dTblObj.Columns["Primary Telephone"].SetOrdinal(0x1b);
                }
                if (m_dTblObj.Columns.IndexOf("Business Fax") != -1)
                {
                    m_dTblObj.Columns["Business Fax"].SetOrdinal(0x1c);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Fax");
                    m_dTblObj.Columns["Business Fax"].SetOrdinal(0x1c);
                }
                if (m_dTblObj.Columns.IndexOf("Home Fax") != -1)
                {
                    m_dTblObj.Columns["Home Fax"].SetOrdinal(0x1d);
                }
                else
                {
                    m_dTblObj.Columns.Add("Home Fax");
                    m_dTblObj.Columns["Home Fax"].SetOrdinal(0x1d);
                }
                // Only this one email address column has a fixed slot; any other columns stay
                // after position 45.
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
                    m_dTblObj.Columns["Ftp Site"].SetOrdinal(0x1f);
                }
                else
                {
                    m_dTblObj.Columns.Add("Ftp Site");
                    m_dTblObj.Columns["Ftp Site"].SetOrdinal(0x1f);
                }
                if (m_dTblObj.Columns.IndexOf("Business Home Page") != -1)
                {
                    m_dTblObj.Columns["Business Home Page"].SetOrdinal(0x20);
                }
                else
                {
                    m_dTblObj.Columns.Add("Business Home Page");
                    m_dTblObj.Columns["Business Home Page"].SetOrdinal(0x20);
                }
                if (m_dTblObj.Columns.IndexOf("Personal Home Page") != -1)
                {
                    m_dTblObj.Columns["Personal Home Page"].SetOrdinal(0x21);
                }
                else
                {
                    m_dTblObj.Columns.Add("Personal Home Page");
                    m_dTblObj.Columns["Personal Home Page"].SetOrdinal(0x21);
                }
                if (m_dTblObj.Columns.IndexOf("Folder Name") != -1)
                {
                    m_dTblObj.Columns["Folder Name"].SetOrdinal(0x22);
                }
                else
                {
                    m_dTblObj.Columns.Add("Folder Name");
                    m_dTblObj.Columns["Folder Name"].SetOrdinal(0x22);
                }
                // The sender and second-sender columns fill ordinals 0x23 through 0x28 (35 to 40)
                // as two groups of name, access method and address.
                if (m_dTblObj.Columns.IndexOf("Sender Structure Name") != -1)
                {
                    m_dTblObj.Columns["Sender Structure Name"].SetOrdinal(0x23);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Structure Name");
                    m_dTblObj.Columns["Sender Structure Name"].SetOrdinal(0x23);
                }
                if (m_dTblObj.Columns.IndexOf("Sender Access Method") != -1)
                {
                    m_dTblObj.Columns["Sender Access Method"].SetOrdinal(0x24);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Access Method");
                    m_dTblObj.Columns["Sender Access Method"].SetOrdinal(0x24);
                }
                if (m_dTblObj.Columns.IndexOf("Sender Address") != -1)
                {
                    m_dTblObj.Columns["Sender Address"].SetOrdinal(0x25);
                }
                else
                {
                    m_dTblObj.Columns.Add("Sender Address");
                    m_dTblObj.Columns["Sender Address"].SetOrdinal(0x25);
                }
                if (m_dTblObj.Columns.IndexOf("Second Sender Structure Name") != -1)
                {
                    m_dTblObj.Columns["Second Sender Structure Name"].SetOrdinal(0x26);
                }
                else
                {
                    m_dTblObj.Columns.Add("Second Sender Structure Name");
                    m_dTblObj.Columns["Second Sender Structure Name"].SetOrdinal(0x26);
                }
                if (m_dTblObj.Columns.IndexOf("Second Sender Access Method") != -1)
                {
                    m_dTblObj.Columns["Second Sender Access Method"].SetOrdinal(0x27);
                }
                else
                {
                    m_dTblObj.Columns.Add("Second Sender Access Method");
                    m_dTblObj.Columns["Second Sender Access Method"].SetOrdinal(0x27);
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
                // A date column added here is typed string, like every column this method adds; an
                // existing one keeps its own type.
                if (m_dTblObj.Columns.IndexOf("Creation Date") != -1)
                {
                    m_dTblObj.Columns["Creation Date"].SetOrdinal(0x29);
                }
                else
                {
                    m_dTblObj.Columns.Add("Creation Date");
                    m_dTblObj.Columns["Creation Date"].SetOrdinal(0x29);
                }
                if (m_dTblObj.Columns.IndexOf("Modification Date") != -1)
                {
                    m_dTblObj.Columns["Modification Date"].SetOrdinal(0x2a);
                }
                else
                {
                    m_dTblObj.Columns.Add("Modification Date");
                    m_dTblObj.Columns["Modification Date"].SetOrdinal(0x2a);
                }
                if (m_dTblObj.Columns.IndexOf("Contact Account Name") != -1)
                {
                    m_dTblObj.Columns["Contact Account Name"].SetOrdinal(0x2b);
                }
                else
                {
                    m_dTblObj.Columns.Add("Contact Account Name");
                    m_dTblObj.Columns["Contact Account Name"].SetOrdinal(0x2b);
                }
                if (m_dTblObj.Columns.IndexOf("Anniversary") != -1)
                {
                    m_dTblObj.Columns["Anniversary"].SetOrdinal(0x2c);
                }
                else
                {
                    m_dTblObj.Columns.Add("Anniversary");
                    m_dTblObj.Columns["Anniversary"].SetOrdinal(0x2c);
                }
                // Birthday at 0x2d (45) is the last fixed slot, so every column not named in this
                // method starts at position 46.
                if (m_dTblObj.Columns.IndexOf("Birthday") != -1)
                {
                    m_dTblObj.Columns["Birthday"].SetOrdinal(0x2d);
                }
                else
                {
                    m_dTblObj.Columns.Add("Birthday");
                    m_dTblObj.Columns["Birthday"].SetOrdinal(0x2d);
                }
            }
            catch (Exception exception)
            {
                // The method returns normally after logging, so callers carry on with the table as
                // far as it was reordered.
                m_objLogFile.Fatal(exception.Message);
                m_objLogFile.Fatal(exception.StackTrace);
            }
        }
    }
}
