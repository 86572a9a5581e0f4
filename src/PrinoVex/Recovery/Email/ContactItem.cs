/*
 * Builds a read-only contact record from one DataRow of extracted properties and an attachment
 * table. The internal constructor calls initialize for defaults and sets the inherited deleted
 * mark. It stores the message id, row and table in inherited fields, then lets
 * readContactProperties copy recognised columns into the private fields and passes the table to
 * readAttachments. Columns are matched by exact name; several column names differ from the field
 * they fill, and unknown columns are ignored. No member writes a private field after the
 * constructor returns, so each property reflects the row as it was read once.
 */
using System;
using System.Data;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Serializable contact item built from one row of extracted properties. Every field starts
    /// at a default, and only columns present with a non-empty value overwrite it.
    /// </summary>
    [Serializable]
    public class ContactItem : GenericMessageItem
    {
        #region Variables
        /// <summary>
        /// Stays at the 4500 default from initialize unless an "Anniversary" column parses;
        /// DateTime cannot be null, so callers compare with that far date to tell a missing
        /// anniversary.
        /// </summary>
        DateTime m_Anniversary;
        string m_AssistantName;
        string m_AssistantTelephoneNumber;
        /// <summary>
        /// Same rule as m_Anniversary, filled from the "Birthday" column.
        /// </summary>
        DateTime m_Birthday;
        string m_Business2TelephoneNumber;
        string m_BusinessAddressCity;
        string m_BusinessAddressCountry;
        string m_BusinessAddressPostalCode;
        string m_BusinessAddressPostOfficeBox;
        string m_BusinessAddressState;
        string m_BusinessAddressStreet;
        string m_BusinessFaxNumber;
        string m_BusinessTelephoneNumber;
        string m_CallbackTelephoneNumber;
        string m_CarTelephoneNumber;
        /// <summary>
        /// Filled from the "Keywords" column as one string; the text is not split into separate
        /// categories.
        /// </summary>
        string m_Categories;
        string m_CompanyMainTelephoneNumber;
        string m_CompanyName;
        string m_Department;
        /// <summary>
        /// Filled from "Email Address 1 Address"; the three e-mail fields are set independently, so
        /// Email2Address can hold a value while Email1Address stays null.
        /// </summary>
        string m_Email1Address;
        string m_Email2Address;
        string m_Email3Address;
        string m_FileAs;
        string m_FirstName;
        string m_FullName;
        string m_Home2TelephoneNumber;
        string m_HomeAddressCity;
        string m_HomeAddressCountry;
        string m_HomeAddressPostalCode;
        string m_HomeAddressPostOfficeBox;
        string m_HomeAddressState;
        string m_HomeAddressStreet;
        string m_HomeFaxNumber;
        string m_HomeTelephoneNumber;
        string m_IMAddress;
        string m_InternetFreeBusyAddress;
        string m_ISDNNumber;
        string m_JobTitle;
        /// <summary>
        /// Filled from the "Surname" column; no column called "Last Name" is read.
        /// </summary>
        string m_LastName;
        /// <summary>
        /// Filled from the "Postal Address" column.
        /// </summary>
        string m_MailingAddress;
        string m_ManagerName;
        string m_MiddleName;
        string m_MobileTelephoneNumber;
        string m_NickName;
        /// <summary>
        /// Filled from the "Location" column.
        /// </summary>
        string m_OfficeLocation;
        string m_OtherAddressCity;
        string m_OtherAddressCountry;
        string m_OtherAddressPostalCode;
        string m_OtherAddressPostOfficeBox;
        string m_OtherAddressState;
        string m_OtherAddressStreet;
        string m_OtherFaxNumber;
        string m_OtherTelephoneNumber;
        string m_PagerNumber;
        string m_PrimaryTelephoneNumber;
        string m_RadioTelephoneNumber;
        /// <summary>
        /// Filled from the "Date" column; with no parsable value it keeps the local date at 00:00
        /// of the day the item was built.
        /// </summary>
        DateTime m_ReceivedTime;
        /// <summary>
        /// Filled only from the "Second Sender Structure Name" column.
        /// </summary>
        string m_SenderName;
        /// <summary>
        /// Parsed from "Message Size" as a 32-bit integer; it is 0 both when the column is absent
        /// and when parsing fails, so 0 does not tell those cases apart.
        /// </summary>
        int m_Size;
        string m_Spouse;
        string m_Subject;
        /// <summary>
        /// Filled from the "Generation" column.
        /// </summary>
        string m_Suffix;
        string m_TelexNumber;
        string m_Title;
        string m_TTYTDDTelephoneNumber;
        string m_WebPage;
        #endregion

        #region Properties
        /// <summary>
        /// Every property here only returns its field and has no setter; the fields are private and
        /// written only by initialize and readContactProperties, both run from the constructor, so
        /// a built contact does not change.
        /// </summary>
        public DateTime Anniversary { get { return m_Anniversary; } }
        public string AssistantName { get { return m_AssistantName; } }
        public string AssistantTelephoneNumber { get { return m_AssistantTelephoneNumber; } }
        public DateTime Birthday { get { return m_Birthday; } }
        public string Business2TelephoneNumber { get { return m_Business2TelephoneNumber; } }
        public string BusinessAddressCity { get { return m_BusinessAddressCity; } }
        public string BusinessAddressCountry { get { return m_BusinessAddressCountry; } }
        public string BusinessAddressPostalCode { get { return m_BusinessAddressPostalCode; } }
        public string BusinessAddressPostOfficeBox { get { return m_BusinessAddressPostOfficeBox; } }
        public string BusinessAddressState { get { return m_BusinessAddressState; } }
        public string BusinessAddressStreet { get { return m_BusinessAddressStreet; } }
        public string BusinessFaxNumber { get { return m_BusinessFaxNumber; } }
        public string BusinessTelephoneNumber { get { return m_BusinessTelephoneNumber; } }
        public string CallbackTelephoneNumber { get { return m_CallbackTelephoneNumber; } }
        public string CarTelephoneNumber { get { return m_CarTelephoneNumber; } }
        public string Categories { get { return m_Categories; } }
        public string CompanyMainTelephoneNumber { get { return m_CompanyMainTelephoneNumber; } }
        public string CompanyName { get { return m_CompanyName; } }
        public string Department { get { return m_Department; } }
        public string Email1Address { get { return m_Email1Address; } }
        public string Email2Address { get { return m_Email2Address; } }
        public string Email3Address { get { return m_Email3Address; } }
        public string FileAs { get { return m_FileAs; } }
        public string FirstName { get { return m_FirstName; } }
        public string FullName { get { return m_FullName; } }
        public string Home2TelephoneNumber { get { return m_Home2TelephoneNumber; } }
        public string HomeAddressCity { get { return m_HomeAddressCity; } }
        public string HomeAddressCountry { get { return m_HomeAddressCountry; } }
        public string HomeAddressPostalCode { get { return m_HomeAddressPostalCode; } }
        public string HomeAddressPostOfficeBox { get { return m_HomeAddressPostOfficeBox; } }
        public string HomeAddressState { get { return m_HomeAddressState; } }
        public string HomeAddressStreet { get { return m_HomeAddressStreet; } }
        public string HomeFaxNumber { get { return m_HomeFaxNumber; } }
        public string HomeTelephoneNumber { get { return m_HomeTelephoneNumber; } }
        public string IMAddress { get { return m_IMAddress; } }
        public string InternetFreeBusyAddress { get { return m_InternetFreeBusyAddress; } }
        public string ISDNNumber { get { return m_ISDNNumber; } }
        public string JobTitle { get { return m_JobTitle; } }
        public string LastName { get { return m_LastName; } }
        public string MailingAddress { get { return m_MailingAddress; } }
        public string ManagerName { get { return m_ManagerName; } }
        public string MiddleName { get { return m_MiddleName; } }
        public string MobileTelephoneNumber { get { return m_MobileTelephoneNumber; } }
        public string NickName { get { return m_NickName; } }
        public string OfficeLocation { get { return m_OfficeLocation; } }
        public string OtherAddressCity { get { return m_OtherAddressCity; } }
        public string OtherAddressCountry { get { return m_OtherAddressCountry; } }
        public string OtherAddressPostalCode { get { return m_OtherAddressPostalCode; } }
        public string OtherAddressPostOfficeBox { get { return m_OtherAddressPostOfficeBox; } }
        public string OtherAddressState { get { return m_OtherAddressState; } }
        public string OtherAddressStreet { get { return m_OtherAddressStreet; } }
        public string OtherFaxNumber { get { return m_OtherFaxNumber; } }
        public string OtherTelephoneNumber { get { return m_OtherTelephoneNumber; } }
        public string PagerNumber { get { return m_PagerNumber; } }
        public string PrimaryTelephoneNumber { get { return m_PrimaryTelephoneNumber; } }
        public string RadioTelephoneNumber { get { return m_RadioTelephoneNumber; } }
        /// <summary>
        /// Without a "Date" column this depends on the day the item was built, so two contacts from
        /// the same row built on different days differ here.
        /// </summary>
        public DateTime ReceivedTime { get { return m_ReceivedTime; } }
        public string SenderName { get { return m_SenderName; } }
        public int Size { get { return m_Size; } }
        public string Spouse { get { return m_Spouse; } }
        public string Subject { get { return m_Subject; } }
        public string Suffix { get { return m_Suffix; } }
        public string TelexNumber { get { return m_TelexNumber; } }
        public string Title { get { return m_Title; } }
        public string TTYTDDTelephoneNumber { get { return m_TTYTDDTelephoneNumber; } }
        public string WebPage { get { return m_WebPage; } }
        #endregion

        #region Methods
        /// <summary>
        /// The order of steps matters: defaults are written before the row is read, and swapping
        /// them would reset every parsed value. A null p_objDataRow leaves all defaults in place,
        /// and the constructor goes on to readAttachments all the same.
        /// </summary>
        internal ContactItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments)
        {
            // Also sets m_IPMClass to "IPM.Contact", which a non-empty "IPM Class" column can
            // replace later in the constructor.
            initialize();
            // As in the other item classes, the item starts marked as deleted, and the mark is
            // cleared when deleted-item recovery is off or the check finds it not deleted.
            m_IsDeleted = true;
            // The row and table are held by reference: DataRow and DataTable are classes, so later
            // edits to them by the caller show through these fields.
            m_msgID = p_msgID;
            m_msgDataRowObj = p_objDataRow;
            m_msgAttachments = p_Attachments;
            // PSTReaderManager.m_bRecoverDeletedItems is a static setting read once here; changing
            // it afterwards does not alter items already built.
            if (PSTReaderManager.m_bRecoverDeletedItems)
            {
                // checkIsDeleted is called only in this branch, so with recovery off it never runs
                // for a contact.
                if (!checkIsDeleted(p_msgID))
                {
                    m_IsDeleted = false;
                }
            }
            else
                m_IsDeleted = false;
            // Fills the private fields from the row; each case writes a field that no other case
            // writes, so the order of the table's columns does not change the result.
            readContactProperties(p_objDataRow);
            // Runs whatever readContactProperties returned, so a contact from a null row still has
            // its attachment table read.
            readAttachments(p_Attachments);
        }

        /// <summary>
        /// Text fields start as null, the anniversary and birthday at 1 January 4500 (none), the
        /// received time at today.
        /// </summary>
        private void initialize()
        {
            m_Anniversary = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_Birthday = DateTime.Parse("1/1/4500 12:00:00 AM");
            // DateTime.Today is the local date with time 00:00; built at 15:30, the item shows
            // 00:00 of that same day until a "Date" column replaces it.
            m_ReceivedTime = DateTime.Today;
            m_Size = 0;
            // Default class text for a contact; readContactProperties replaces it with any
            // non-empty "IPM Class" value, taken as is.
            m_IPMClass = "IPM.Contact";
        }

        /// <summary>
        /// Copies recognised columns of the row into fields; returns false only for a null row.
        /// Each column has its own try block, so a value that fails to convert loses only that
        /// field.
        /// </summary>
        private bool readContactProperties(DataRow p_objDataRow)
        {
            // A null row returns before any field is touched, so the defaults from initialize
            // stay.
            if (p_objDataRow == null)
                return false;
            // Visits every column of the row's own table, including ones no case matches; those
            // pass through the switch and change nothing. Column names in one DataTable are
            // unique, so each case runs at most once per row.
            foreach (DataColumn dc in p_objDataRow.Table.Columns)
            {
                try
                {
                    // DBNull and empty text both count as absent, so text fields stay null rather
                    // than becoming an empty string. Text of only spaces is not empty and is
                    // stored as is. Non-string cells pass through ToString, e.g. an int 2048
                    // becomes "2048" before any parse.
                    if (p_objDataRow[dc] == DBNull.Value || string.IsNullOrEmpty(p_objDataRow[dc].ToString()))
                        continue;
                    // Names match exactly and with case: a column called "first name", or "First
                    // Name " with a trailing space, matches no case and is skipped.
                    switch (dc.ColumnName)
                    {
                        case "Anniversary":
                            // DateTime.Parse reads the text with the current culture; text it
                            // cannot read throws FormatException, which the catch below swallows,
                            // so the field keeps its 4500 default.
                            m_Anniversary = DateTime.Parse(p_objDataRow[dc].ToString());
                            break;
                        case "Assistant Name":
                            // Text cases copy the value as ToString gives it, untrimmed and
                            // unchecked for format; the phone and address cases below follow the
                            // same pattern.
                            m_AssistantName = p_objDataRow[dc].ToString();
                            break;
                        case "Assistant Phone":
                            m_AssistantTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Birthday":
                            // Same parsing and failure rule as Anniversary.
                            m_Birthday = DateTime.Parse(p_objDataRow[dc].ToString());
                            break;
                        case "Business City":
                            m_BusinessAddressCity = p_objDataRow[dc].ToString();
                            break;
                        case "Business Country":
                            m_BusinessAddressCountry = p_objDataRow[dc].ToString();
                            break;
                        case "Business Fax":
                            m_BusinessFaxNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Business Phone2":
                            m_Business2TelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Business PO Box":
                            m_BusinessAddressPostOfficeBox = p_objDataRow[dc].ToString();
                            break;
                        case "Business Postal Code":
                            m_BusinessAddressPostalCode = p_objDataRow[dc].ToString();
                            break;
                        case "Business State":
                            m_BusinessAddressState = p_objDataRow[dc].ToString();
                            break;
                        case "Business Street":
                            m_BusinessAddressStreet = p_objDataRow[dc].ToString();
                            break;
                        case "Business Telephone":
                            m_BusinessTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Callback Telephone":
                            m_CallbackTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Car Phone":
                            m_CarTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Company Main Phone":
                            m_CompanyMainTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Company Name":
                            m_CompanyName = p_objDataRow[dc].ToString();
                            break;
                        case "Date":
                            // The "Date" column is the only source of ReceivedTime; a failed parse
                            // leaves the build-day default.
                            m_ReceivedTime = DateTime.Parse(p_objDataRow[dc].ToString());
                            break;
                        case "Department":
                            m_Department = p_objDataRow[dc].ToString();
                            break;
                        case "Email Address 1 Address":
                            m_Email1Address = p_objDataRow[dc].ToString();
                            break;
                        case "Email Address 2 Address":
                            m_Email2Address = p_objDataRow[dc].ToString();
                            break;
                        case "Email Address 3 Address":
                            m_Email3Address = p_objDataRow[dc].ToString();
                            break;
                        case "Email Subject":
                            // Subject comes only from the "Email Subject" column.
                            m_Subject = p_objDataRow[dc].ToString();
                            break;
                        case "First Name":
                            m_FirstName = p_objDataRow[dc].ToString();
                            break;
                        case "Folder Name":
                            m_FullName = p_objDataRow[dc].ToString();
                            break;
                        case "Full Name":
                            m_FileAs = p_objDataRow[dc].ToString();
                            break;
                        case "Generation":
                            m_Suffix = p_objDataRow[dc].ToString();
                            break;
                        case "Home City":
                            m_HomeAddressCity = p_objDataRow[dc].ToString();
                            break;
                        case "Home Country":
                            m_HomeAddressCountry = p_objDataRow[dc].ToString();
                            break;
                        case "Home Fax":
                            m_HomeFaxNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Home Phone2":
                            m_Home2TelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Home PO Box":
                            m_HomeAddressPostOfficeBox = p_objDataRow[dc].ToString();
                            break;
                        case "Home Postal Code":
                            m_HomeAddressPostalCode = p_objDataRow[dc].ToString();
                            break;
                        case "Home State":
                            m_HomeAddressState = p_objDataRow[dc].ToString();
                            break;
                        case "Home Street":
                            m_HomeAddressStreet = p_objDataRow[dc].ToString();
                            break;
                        case "Home Telephone":
                            m_HomeTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "IM Address":
                            m_IMAddress = p_objDataRow[dc].ToString();
                            break;
                        case "Internet Free/Busy Address":
                            m_InternetFreeBusyAddress = p_objDataRow[dc].ToString();
                            break;
                        case "IPM Class":
                            // Any non-empty text replaces the "IPM.Contact" default unchanged,
                            // whatever class it names.
                            m_IPMClass = p_objDataRow[dc].ToString();
                            break;
                        case "ISDN Number":
                            m_ISDNNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Job Title":
                            m_JobTitle = p_objDataRow[dc].ToString();
                            break;
                        case "Keywords":
                            m_Categories = p_objDataRow[dc].ToString();
                            break;
                        case "Location":
                            m_OfficeLocation = p_objDataRow[dc].ToString();
                            break;
                        case "Manager Name":
                            m_ManagerName = p_objDataRow[dc].ToString();
                            break;
                        case "Message Size":
                            // Int32.Parse with default styles: "2048" gives 2048, while "2,048" or
                            // "2048.0" throws FormatException, and "3000000000" throws
                            // OverflowException, being above Int32.MaxValue of 2147483647; the
                            // catch swallows either, and m_Size stays 0.
                            m_Size = Int32.Parse(p_objDataRow[dc].ToString());
                            break;
                        case "Middle Name":
                            m_MiddleName = p_objDataRow[dc].ToString();
                            break;
                        case "Mobile Phone":
                            m_MobileTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Nickname":
                            m_NickName = p_objDataRow[dc].ToString();
                            break;
                        case "Other City":
                            m_OtherAddressCity = p_objDataRow[dc].ToString();
                            break;
                        case "Other Country":
                            m_OtherAddressCountry = p_objDataRow[dc].ToString();
                            break;
                        case "Other Fax":
                            m_OtherFaxNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Other Phone":
                            m_OtherTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Other PO Box":
                            m_OtherAddressPostOfficeBox = p_objDataRow[dc].ToString();
                            break;
                        case "Other Postal Code":
                            m_OtherAddressPostalCode = p_objDataRow[dc].ToString();
                            break;
                        case "Other State":
                            m_OtherAddressState = p_objDataRow[dc].ToString();
                            break;
                        case "Other Street":
                            m_OtherAddressStreet = p_objDataRow[dc].ToString();
                            break;
                        case "Pager Phone":
                            // The "Pager Phone" column fills PagerNumber.
                            m_PagerNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Postal Address":
                            m_MailingAddress = p_objDataRow[dc].ToString();
                            break;
                        case "Primary Telephone":
                            m_PrimaryTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Radio Phone":
                            m_RadioTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Second Sender Structure Name":
                            m_SenderName = p_objDataRow[dc].ToString();
                            break;
                        case "Spouse Name":
                            m_Spouse = p_objDataRow[dc].ToString();
                            break;
                        case "Surname":
                            m_LastName = p_objDataRow[dc].ToString();
                            break;
                        case "Telex Number":
                            m_TelexNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Title":
                            // The "Title" column fills Title; "Job Title" is a separate column
                            // that fills JobTitle.
                            m_Title = p_objDataRow[dc].ToString();
                            break;
                        case "TTY/TDD Phone":
                            // The column name keeps its slash, "TTY/TDD Phone", and must match
                            // with it.
                            m_TTYTDDTelephoneNumber = p_objDataRow[dc].ToString();
                            break;
                        case "Web Page":
                            m_WebPage = p_objDataRow[dc].ToString();
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
            // true says only that the row was non-null; columns that were skipped or failed to
            // parse do not change it.
            return true;
        }
        #endregion
    }
}
