/*
 * Builds one distribution-list item out of a single DataRow. The exact name of each column decides
 * which field its value goes into. The internal constructor first resets every field to a default
 * through initialize, then settles the deleted mark, then has readDistListProperties walk the
 * row's columns, and last hands the attachment table to readAttachments. The "DistList Members"
 * column holds hex text, which readMembers turns through ParseHexString into a list of name, type
 * and address entries plus a count. Each column is parsed inside its own try block, so a bad value
 * leaves only that field at its default while the rest of the row is still read.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.IO;
using System.Globalization;
using System.Runtime.CompilerServices;


namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Instances are built only by the internal constructor. After that, outside code can change
    /// any value through the public setters, which store values without checks, so a set value need
    /// not keep the ranges that readDistListProperties enforces.
    /// </summary>
    [Serializable]
    public class DistListItem : GenericMessageItem
    {
        #region private fields

        /// <summary>
        /// Backing store for _Reserved4. initialize zeroes it through that property, and no case in
        /// the column switch writes it.
        /// </summary>
        private int m__Reserved4;
        private int m__Reserved5;
        private bool m_AlternateRecipientAllowed;
        private bool m_AutoForwarded;
        private string m_BCC;
        private string m_BillingInformation;
        private string m_Body;
        private int m_BodyFormat;
        private string m_Categories;
        private string m_CC;
        private int m_CheckSum;
        private string m_Companies;
        private string m_Contacts;
        private string m_ConversationIndex;
        private string m_ConversationTopic;
        private DateTime m_CreationTime;
        private DateTime m_DeferredDeliveryTime;
        private bool m_DeleteAfterSubmit;
        private string m_DLName;
        private bool m_DownloadPictures;
        private string m_EntryID;
        private DateTime m_ExpiryTime;
        /// <summary>
        /// After a "Flags" column is read, holds only bits 0x01 and 0x08 of that value; until then
        /// it keeps the initialize default of 1.
        /// </summary>
        private int m_Flags;
        private DateTime m_FlagDueBy;
        private int m_FlagIcon;
        private string m_FlagRequest;
        private int m_FlagStatus;
        private bool m_HidePaperClip;
        private string m_HTMLBody;
        private int m_Importance;
        private int m_InternetCodepage;
        private DateTime m_LastModificationTime;
        /// <summary>
        /// Counts the entries readMembers adds. It is reset together with the list at the start of
        /// each parse, so it matches m_Members.Count unless a setter changes one without the other.
        /// </summary>
        private int m_MemberCount;
        /// <summary>
        /// Filled by readMembers with one DistListEntry per decoded member, in the order their
        /// offsets appear in the member data.
        /// </summary>
        private ArrayList m_Members;
        private string m_MessageClass;
        private string m_Mileage;
        private bool m_Modified;
        private bool m_NoAging;
        private ArrayList m_OneOffMembers;
        private bool m_OriginatorDeliveryReportRequested;
        private int m_OutlookInternalVersion;
        private string m_OutlookVersion;
        private bool m_Read;
        private bool m_ReadReceiptRequested;
        private string m_ReceivedByEntryID;
        private string m_ReceivedByName;
        private string m_ReceivedOnBehalfOfEntryID;
        private string m_ReceivedOnBehalfOfName;
        private DateTime m_ReceivedTime;
        private bool m_RecipientReassignmentProhibited;
        private bool m_ReminderOverrideDefault;
        private bool m_ReminderPlaySound;
        private bool m_ReminderSet;
        private string m_ReminderSoundFile;
        private DateTime m_ReminderTime;
        private string m_ReplyRecipientNames;
        private string m_RTFBody;
        private string m_SenderEmailAddress;
        private string m_SenderEmailType;
        private string m_SenderEntryID;
        private string m_SenderName;
        private int m_Sensitivity;
        private bool m_Sent;
        private DateTime m_SentOn;
        private string m_SentOnBehalfOfEmailAddress;
        private string m_SentOnBehalfOfEmailType;
        private string m_SentOnBehalfOfEntryID;
        private string m_SentOnBehalfOfName;
        private int m_Size;
        private string m_Subject;
        private bool m_Submitted;
        private string m_To;
        private bool m_UnRead;
        private string m_VotingOptions;
        private string m_VotingResponse;
        private int m_ReminderMinutesBeforeStart;
        private bool m_Private;
        private int m_TaskMode;
        private string m_FileAs;
        private int m_ABPArrayType;
        private bool m_Journal;
        private int m_FileUnderId;
        private string m_IMAddress;
        private string m_ReferredBy;
        private string m_Department;
        private string m_AddressCountryCode;
        private string m_BusinessCity;
        private string m_BusinessCountry;
        private string m_BusinessState;
        private string m_Company;
        private string m_DepartmentName;
        private string m_DisplayNamePrefix;
        private string m_Keyword2;
        private string m_Language;
        private string m_Location;
        private int m_Priority;
        private bool m_ReplyRequested;
        private bool m_ResponseRequested;
        private string m_SubjectPrefix;
        private string m_Title;

        #endregion
        #region Constructor

        //Initialize and/or creates a new instance of the DistListItem class
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DistListItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments)
        {

            // initialize must run first. It sets the defaults, including m_IPMClass and fresh
            // member lists, and the column readers below overwrite those defaults only for columns
            // that are present and parse.
            initialize();
            // The item counts as deleted unless the deleted-item check reports otherwise. That
            // check runs only when PSTReaderManager.m_bRecoverDeletedItems is set; when it is not,
            // the mark is cleared.
            m_IsDeleted = true;
            // The message ID, row and attachment table are stored on inherited fields before any
            // parsing starts.
            m_msgID = p_msgID;
            m_msgDataRowObj = p_objDataRow;

            m_msgAttachments = p_Attachments;
            // Whichever branch runs, m_IsDeleted ends up equal to blnIsDeleted, because it is
            // cleared whenever that value is false.
            bool blnIsDeleted = PSTReaderManager.m_bRecoverDeletedItems ? checkIsDeleted(p_msgID) : false;

            if (!blnIsDeleted)
                m_IsDeleted = false;
            // The row is read before the attachments. Its bool result is false only for a null row
            // and is ignored here, so a null row yields an item that keeps every initialize
            // default.
            readDistListProperties(p_objDataRow);
            readAttachments(p_Attachments);
        }

        #endregion  
        #region PrivateMethods

        /// <summary>
        /// To initialize the variables for distribution list item
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initialize()
        {
            // Zeroes the reserved value through the _Reserved4 property, which writes
            // m__Reserved4, so the effect is the same as setting the field.
            _Reserved4 = 0;
            _Reserved5 = 0;
            m_AlternateRecipientAllowed = false;
            m_AutoForwarded = false;
            m_BCC = null;
            m_BillingInformation = null;
            m_Body = null;
            m_BodyFormat = 0;
            m_Categories = null;
            m_CC = null;
            m_CheckSum = 0;
            m_Companies = null;
            m_ConversationIndex = null;
            m_ConversationTopic = null;
            // Creation and received times default to midnight of the current local day, while
            // LastModificationTime below takes the current moment. A matching row column replaces
            // each of them.
            m_CreationTime = DateTime.Today;
            // DateTime.Parse uses the current culture, but because day and month are both 1 the
            // string gives the same date under month-first and day-first orders. This value stays
            // unless the row supplies the matching column.
            m_DeferredDeliveryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_DeleteAfterSubmit = false;
            m_DLName = null;
            m_DownloadPictures = false;
            m_EntryID = null;
            m_ExpiryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            // Flags starts with bit 0x01 set, in step with Read = true below, so an item whose row
            // has no "Flags" column reports as read and not sent.
            m_Flags = 1;
            m_FlagDueBy = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_FlagIcon = 0;
            m_FlagRequest = null;
            m_FlagStatus = 0;
            m_HidePaperClip = false;
            m_HTMLBody = null;
            // Importance defaults to 1 and keeps that value when the row's number falls outside
            // the 0..2 range that readDistListProperties accepts.
            m_Importance = 1;
            m_InternetCodepage = 0;
            // m_IPMClass is the field the MessageClass property exposes, and an "IPM Class" column
            // overwrites this default.
            m_IPMClass = "IPM.DistList";
            m_LastModificationTime = DateTime.Now;
            m_MemberCount = 0;
            // Each instance gets its own lists, so items never share member collections.
            // readMembers replaces m_Members again if the row has a members column.
            m_Members = new ArrayList();
            m_MessageClass = null;
            m_Mileage = null;
            m_Modified = false;
            m_NoAging = false;
            m_OneOffMembers = new ArrayList();
            m_OriginatorDeliveryReportRequested = false;
            m_OutlookInternalVersion = 0;
            m_OutlookVersion = null;
            m_Read = true;
            m_ReadReceiptRequested = false;
            m_ReceivedByEntryID = null;
            m_ReceivedByName = null;
            m_ReceivedOnBehalfOfEntryID = null;
            m_ReceivedOnBehalfOfName = null;
            m_ReceivedTime = DateTime.Today;
            m_RecipientReassignmentProhibited = false;
            m_ReminderOverrideDefault = false;
            m_ReminderPlaySound = false;
            m_ReminderSet = false;
            m_ReminderSoundFile = null;
            // The reminder time uses the same fixed default date as the other unset times.
            m_ReminderTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ReplyRecipientNames = null;
            m_RTFBody = null;
            m_SenderEmailAddress = null;
            m_SenderEmailType = null;
            m_SenderEntryID = null;
            m_SenderName = null;
            // Sensitivity stays 0 when the row value is outside 0..3.
            m_Sensitivity = 0;
            m_Sent = false;
            m_SentOn = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_SentOnBehalfOfEmailAddress = null;
            m_SentOnBehalfOfEmailType = null;
            m_SentOnBehalfOfEntryID = null;
            m_SentOnBehalfOfName = null;
            m_Size = 0;
            m_Subject = null;
            m_Submitted = false;
            m_To = null;
            m_UnRead = false;
            m_VotingOptions = null;
            m_VotingResponse = null;
            m_ReminderMinutesBeforeStart = 0;
            m_Private = false;
            m_TaskMode = 0;
            m_FileAs = null;
            m_ABPArrayType = 0;
            m_Journal = false;
            m_FileUnderId = 0;
            m_IMAddress = null;
            m_ReferredBy = null;
            m_Department = null;
            m_AddressCountryCode = null;
            m_BusinessCity = null;
            m_BusinessCountry = null;
            m_BusinessState = null;
            m_Company = null;
            m_DepartmentName = null;
            m_DisplayNamePrefix = null;
            m_Keyword2 = null;
            m_Language = null;
            m_Location = null;
            m_Priority = 0;
            m_ReplyRequested = false;
            m_ResponseRequested = false;
            m_SubjectPrefix = null;
            m_Title = null;
        }
        /// <summary>
        /// Copies each non-empty column of the row into the field chosen by its exact column name,
        /// and returns false only when the row is null. Int32.Parse, DateTime.Parse and the byte[]
        /// and string casts can all throw. The try around each column catches any exception, so
        /// that field keeps its earlier value and the loop moves on to the next column. No two
        /// cases here write the same field, so column order does not change the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readDistListProperties(DataRow p_objDataRow)
        {
            string fieldName = string.Empty;
            string fieldData = string.Empty;
            bool result;
            if (p_objDataRow != null)
            {
                DataColumn col;
                int intFlag, msgFlag, iData;
                string decBody;
                int oLSensitivity;
                // Columns come from the row's own table. Names are compared with ordinal,
                // case-sensitive string equality, so a column whose name differs in any character
                // falls to the default case.
                foreach (object itemobj in p_objDataRow.Table.Columns)
                {
                    try
                    {
                        col = (DataColumn)itemobj;
                        // A byte[] value's ToString is its type name, never empty, so binary
                        // columns pass this test even when the array holds no bytes. Only DBNull
                        // and empty text are skipped.
                        if (p_objDataRow[col] == DBNull.Value || string.IsNullOrEmpty(p_objDataRow[col].ToString()))
                        {
                            continue;
                        }
                        switch (col.ColumnName)
                        {
                            case "PrAlternate Recipient Allowed":
                                // Boolean columns count as true only when their text is exactly
                                // "1". Text such as "True" or "0" leaves the field false.
                                m_AlternateRecipientAllowed = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "BCC Addresses":
                                m_BCC = p_objDataRow[col].ToString();
                                break;
                            case "Billing Information":
                                m_BillingInformation = p_objDataRow[col].ToString();
                                break;
                            case "Plain Text Email Body":
                                m_Body = p_objDataRow[col].ToString();
                                break;
                            case "Body Format":
                                // A value that is not a plain integer makes Int32.Parse throw, and
                                // the catch below leaves the field at its default.
                                m_BodyFormat = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "Keywords":
                                m_Categories = p_objDataRow[col].ToString();
                                break;
                            case "CC Addresses":
                                m_CC = p_objDataRow[col].ToString();
                                break;
                            case "Distlist CheckSum":
                                m_CheckSum = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "Task Companies":
                                m_Companies = p_objDataRow[col].ToString();
                                break;
                            case "Contacts":
                                m_Contacts = p_objDataRow[col].ToString();
                                break;
                            case "Conversation Index":
                                m_ConversationIndex = p_objDataRow[col].ToString();
                                break;
                            case "Conversation Topic":
                                m_ConversationTopic = p_objDataRow[col].ToString();
                                break;
                            case "Creation Date":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    // DateTime.Parse reads the text with the current culture, so
                                    // the formats it accepts depend on the machine's settings.
                                    // Text it cannot parse leaves today's date in place.
                                    m_CreationTime = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "DistList DLName":
                                m_DLName = p_objDataRow[col].ToString();
                                break;
                            // This column feeds FlagDueBy, not ReminderTime. The separate
                            // "Reminder Time" column below fills ReminderTime.
                            case "Appointment Reminder Time":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    m_FlagDueBy = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "PR_FLAG_ICON":
                                m_FlagIcon = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "FollowUp":
                                m_FlagRequest = p_objDataRow[col].ToString();
                                break;
                            case "Flags":
                                // Only bits 0x01 and 0x08 are copied into m_Flags. Bit 0x01 also
                                // sets Read, and bit 0x08 makes Sent false, while its absence
                                // makes Sent true. Example: 9 gives m_Flags 9, Read true, Sent
                                // false; 2 gives m_Flags 0, Read false, Sent true.
                                intFlag = Int32.Parse(p_objDataRow[col].ToString());
                                msgFlag = 0;
                                msgFlag = (0x01 & intFlag) == 1 ? msgFlag | 0x01 : msgFlag;
                                m_Read = (0x01 & intFlag) == 1 ? true : false;
                                msgFlag = (0x08 & intFlag) == 8 ? msgFlag | 0x08 : msgFlag;
                                m_Sent = (0x08 & intFlag) == 8 ? false : true;

                                m_Flags = msgFlag;
                                break;
                            case "Hide Attachments":
                                m_HidePaperClip = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "HTML Email Body":
                                {
                                    // The cell must hold a byte[], so a string value fails the
                                    // cast and is caught. Converting ISO-8859-1 bytes to UTF-8 and
                                    // decoding them maps each input byte to the character with the
                                    // same code, so 0xE9 becomes 'é'.
                                    var encoding = Encoding.GetEncoding("iso-8859-1");
                                    m_HTMLBody = Encoding.UTF8.GetString(
                                        Encoding.Convert(encoding, Encoding.UTF8, (byte[])p_objDataRow[col]));
                                    break;
                                }
                            case "Importance Level":
                                {
                                    iData = Int32.Parse(p_objDataRow[col].ToString());
                                    // Values outside 0..2 are parsed but dropped. For example, 5
                                    // leaves the Importance default of 1.
                                    if (iData == 0 || iData == 1 || iData == 2)
                                    {
                                        m_Importance = iData;
                                    }
                                    break;
                                }
                            case "Internet Code Page":
                                m_InternetCodepage = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "Modification Date":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    m_LastModificationTime = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "IPM Class":
                                // Overwrites the "IPM.DistList" default from initialize, and
                                // MessageClass returns this value.
                                m_IPMClass = p_objDataRow[col].ToString();
                                break;
                            case "DistList Members":
                                // The cast requires a string cell holding hex text. readMembers
                                // replaces m_Members and m_MemberCount. Any exception it throws is
                                // caught here, which keeps the members decoded before the failure.
                                readMembers((string)p_objDataRow[col]);
                                break;
                            case "Mileage":
                                m_Mileage = p_objDataRow[col].ToString();
                                break;
                            case "No Aging":
                                m_NoAging = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Global Delivery Report":
                                m_OriginatorDeliveryReportRequested = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            // A case label must equal the column name character for character, so
                            // this column is matched exactly as spelled here.
                            case "Outllok Internal Version":
                                m_OutlookInternalVersion = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "Outlook Version":
                                m_OutlookVersion = p_objDataRow[col].ToString();
                                break;
                            case "Read Receipt":
                                m_ReadReceiptRequested = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Outlook Recipient Structure Name":
                                // This column fills ReceivedByName. No case here sets
                                // ReceivedByEntryID or the received-on-behalf fields, so those
                                // keep their null defaults.
                                m_ReceivedByName = p_objDataRow[col].ToString();
                                break;
                            case "Date":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    // The column named "Date" feeds ReceivedTime.
                                    m_ReceivedTime = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "Reassignment Prohibited":
                                m_RecipientReassignmentProhibited = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Reminder Alarm":
                                m_ReminderSet = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Reminder Time":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    m_ReminderTime = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "RTF Compressed Body":
                                {
                                    decBody = string.Empty;
                                    // lzfuDecoder gets the raw bytes and hands back its text
                                    // through the out parameter, and that text becomes RTFBody. A
                                    // cell that is not a byte[] fails the cast and is caught.
                                    lzfuDecoder((byte[])(p_objDataRow[col]), out decBody);
                                    m_RTFBody = decBody;
                                    break;
                                }
                            case "Second Sender Address":
                                // The "Second Sender ..." columns fill the Sender* fields, while
                                // the plain "Sender ..." columns further down fill the
                                // SentOnBehalfOf* fields.
                                m_SenderEmailAddress = p_objDataRow[col].ToString();
                                break;
                            case "Second Sender Access Method":
                                m_SenderEmailType = p_objDataRow[col].ToString();
                                break;
                            case "Second Sender Structure":
                                // The binary ID becomes upper-case hex with the separators
                                // removed, so bytes 0xAB, 0x01 give "AB01".
                                m_SenderEntryID = (null == (byte[])p_objDataRow[col]) ? "" : BitConverter.ToString((byte[])p_objDataRow[col]).Replace("-", "");
                                break;
                            case "Second Sender Structure Name":
                                m_SenderName = p_objDataRow[col].ToString();
                                break;
                            case "Sensitivity":
                                // Only 0..3 are stored, and any other number leaves 0.
                                oLSensitivity = Int32.Parse(p_objDataRow[col].ToString());
                                if (oLSensitivity == 0 || oLSensitivity == 1 ||
                                    oLSensitivity == 2 || oLSensitivity == 3)
                                {
                                    m_Sensitivity = oLSensitivity;
                                }
                                break;
                            case "Submit date":
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    // The "Submit date" column fills SentOn.
                                    m_SentOn = System.DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            case "Sender Address":
                                m_SentOnBehalfOfEmailAddress = p_objDataRow[col].ToString();
                                break;
                            case "Sender Access Method":
                                m_SentOnBehalfOfEmailType = p_objDataRow[col].ToString();
                                break;
                            case "Sender Structure":
                                m_SentOnBehalfOfEntryID = (null == (byte[])p_objDataRow[col]) ? "" : BitConverter.ToString((byte[])p_objDataRow[col]).Replace("-", "");
                                break;
                            case "Sender Structure Name":
                                m_SentOnBehalfOfName = p_objDataRow[col].ToString();
                                break;
                            case "Message Size":
                                m_Size = Int32.Parse(p_objDataRow[col].ToString());
                                break;
                            case "Email Subject":
                                m_Subject = p_objDataRow[col].ToString();
                                break;
                            case "Sent To Address":
                                m_To = p_objDataRow[col].ToString();
                                break;
                            case "Reminder Minutes Before Appointment Start":
                                // The (string) cast means a numeric-typed cell throws
                                // InvalidCastException and is caught, leaving 0. This case and the
                                // other (string) cases below accept only text cells.
                                m_ReminderMinutesBeforeStart = Int32.Parse((string)(p_objDataRow[col]));
                                break;
                            case "Private flag":
                                m_Private = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Task Mode":
                                m_TaskMode = Int32.Parse((string)(p_objDataRow[col]));
                                break;
                            case "Full Name":
                                // The "Full Name" column fills FileAs.
                                m_FileAs = p_objDataRow[col].ToString();
                                break;
                            case "ABP ArrayType":
                                m_ABPArrayType = Int32.Parse((string)(p_objDataRow[col]));
                                break;
                            case "Contact Is Journal":
                                m_Journal = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Contact File UnderId":
                                m_FileUnderId = Int32.Parse((string)(p_objDataRow[col]));
                                break;
                            case "IM Address":
                                m_IMAddress = p_objDataRow[col].ToString();
                                break;
                            case "Contact Referred By":
                                // Unlike the ToString cases, a non-string cell here fails the
                                // cast, and ReferredBy stays null.
                                m_ReferredBy = (string)(p_objDataRow[col]);
                                break;
                            case "Contact Department":
                                // "Contact Department" fills Department, while the "Department"
                                // column below fills DepartmentName.
                                m_Department = p_objDataRow[col].ToString();
                                break;
                            case "Address Country Code":
                                m_AddressCountryCode = p_objDataRow[col].ToString();
                                break;
                            case "Business City":
                                m_BusinessCity = p_objDataRow[col].ToString();
                                break;
                            case "Business Country":
                                m_BusinessCountry = p_objDataRow[col].ToString();
                                break;
                            case "Business State":
                                m_BusinessState = p_objDataRow[col].ToString();
                                break;
                            case "Company Name":
                                m_Company = p_objDataRow[col].ToString();
                                break;
                            case "Department":
                                m_DepartmentName = p_objDataRow[col].ToString();
                                break;
                            case "Title":
                                // The "Title" column fills DisplayNamePrefix; the job title comes
                                // from "Job Title" further down.
                                m_DisplayNamePrefix = p_objDataRow[col].ToString();
                                break;
                            case "Contact Keywords":
                                m_Keyword2 = p_objDataRow[col].ToString();
                                break;
                            case "Language":
                                m_Language = p_objDataRow[col].ToString();
                                break;
                            case "Location":
                                m_Location = p_objDataRow[col].ToString();
                                break;
                            case "Priority":
                                m_Priority = Int32.Parse((string)(p_objDataRow[col]));
                                break;
                            case "Reply Requested":
                                m_ReplyRequested = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Response Requested":
                                m_ResponseRequested = (p_objDataRow[col].ToString() == "1") ? true : false;
                                break;
                            case "Email Subject Prefix":
                                m_SubjectPrefix = p_objDataRow[col].ToString();
                                break;
                            case "Job Title":
                                m_Title = p_objDataRow[col].ToString();
                                break;
                            default:

                                // Columns with no matching case are ignored without error.
                                break;
                        }
                    }
                    catch (Exception)
                    {

                    }


                }
                // true only means a row was given, not that every column parsed.
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Turns hex text, with or without a "0x" prefix, into bytes, two digits at a time. Parity
        /// is tested before the prefix is removed, which gives the same answer because the prefix
        /// is two characters long. Example: "0x1A2B" passes, becomes "1A2B" and yields {0x1A,
        /// 0x2B}, while "ABC" returns false with a null array. A non-hex pair makes byte.Parse
        /// throw FormatException out of this method, and null text throws at the length test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ParseHexString(string text, out byte[] byteArray)
        {
            byteArray = null;
            if (text.Length % 2 != 0)
            {
                return false;
            }

            if (text.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
            {
                text = text.Substring(2);
            }

            var arraySize = text.Length / 2;
            byteArray = new byte[arraySize];
            for (var i = 0; i < arraySize; i++)
            {
                // Byte i comes from characters 2i and 2i+1. HexNumber accepts upper- and
                // lower-case digits.
                byteArray[i] = byte.Parse(text.Substring(i * 2, 2), NumberStyles.HexNumber);
            }

            return true;
        }

        //To read the members from the binary data coming from DistList Members property tag.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void readMembers(string p_data)
        {
            // The data is a little-endian Int32 entry count, then that many Int32 offsets, then
            // the entries. Each entry runs from its offset to the next offset, and the last one
            // runs to the end of the data. Count and list are reset first, so any early return
            // leaves an empty member list instead of the earlier one.
            m_MemberCount = 0;
            m_Members = new ArrayList();
            if (string.IsNullOrEmpty(p_data))
                return;

            int arraySize = p_data.Length / 2 + (p_data.Length / 2 == 0 ? 0 : 1);
            byte[] p_binData = new byte[arraySize];
            // Odd-length text returns false here and leaves no members. In every case the out
            // value replaces the array allocated above.
            if (!ParseHexString(p_data, out p_binData))
                return;
            byte[] entryByte = null;
            MemoryStream ms = null;
            BinaryReader br = null;
            MemoryStream subMs = null;
            BinaryReader subBr = null;
            ArrayList entryOffsets = null;
            int entryCount = 0;
            int entryOffset = 0;
            int subBrLength = 0;
            int maxOffset = 0;
            string strEmailAddress = string.Empty;

            DistListEntry entry;
            StringBuilder sb = new StringBuilder();

            // Four bytes are needed just for the count.
            if (p_binData == null || p_binData.Length < 4)
                return;
            ms = new MemoryStream(p_binData);
            br = new BinaryReader(ms);
            entryCount = br.ReadInt32();
            // The count and offset table must end before the data does; with 2 entries, for
            // example, the data needs more than 12 bytes. A negative count passes this test but
            // reads no offsets, so the count check below returns.
            if ((entryCount * 4 + 4) >= p_binData.Length)
                return;

            entryOffsets = new ArrayList();
            for (int entryLoopCount = 0; entryLoopCount < entryCount; entryLoopCount++)
            {
                entryOffset = br.ReadInt32();
                // An offset is kept only if it is positive, lies inside the data and, after the
                // first, is strictly larger than the one before, so duplicate or out-of-order
                // offsets are rejected. Example: offsets 12, 60, 40 in 100 bytes keep 12 and 60
                // but drop 40.
                if (entryOffset > 0 && entryOffset < p_binData.Length && !(entryOffset <= maxOffset && entryLoopCount != 0))
                {
                    entryOffsets.Add(entryOffset);
                    maxOffset = entryOffset;
                }
            }
            // A single rejected offset leaves the whole list empty. In the example above, 2 kept
            // offsets against a count of 3 end the parse here.
            if (entryCount != entryOffsets.Count)//if entry offsets count is not matching with entry count
                return;

            for (int i = 0; i < entryOffsets.Count; i++)
            {
                entryOffset = (int)entryOffsets[i];
                // Example: offsets 12 and 60 in 100 bytes give entry lengths of 48 and 40.
                if (i == entryOffsets.Count - 1)
                    subBrLength = p_binData.Length - (int)entryOffsets[i];
                else
                    subBrLength = (int)entryOffsets[i + 1] - (int)entryOffsets[i];

                if (subBrLength <= 0)//if actual length is 0   
                    continue;

                // Each entry is copied into its own buffer, so the reads below start at position 0
                // of that entry.
                entryByte = new byte[subBrLength];
                Array.Copy(p_binData, entryOffset, entryByte, 0, subBrLength);
                subMs = new MemoryStream(entryByte);
                subBr = new BinaryReader(subMs);

                // Each entry holds an Int32 at byte 0, then UInt16 values at bytes 20 and 22, with
                // text from byte 24 on. An entry shorter than 24 bytes makes these reads throw,
                // which ends the parse with the members added so far.
                int priorityFlags = subBr.ReadInt32();
                subMs.Seek(20, SeekOrigin.Begin);
                // Masking and casting keep the 16 bits unchanged, so a stored 0x8000 reads as
                // 32768, not as a negative number.
                UInt16 lenDetail = (UInt16)(subBr.ReadInt16() & 0xFFFF);
                UInt16 encodingFlags = (UInt16)(subBr.ReadInt16() & 0xFFFF);

                // A 45-byte entry whose first Int32 and both UInt16 values are zero is skipped and
                // adds no member.
                if (subBrLength == 45 && priorityFlags == 0 && lenDetail == 0 && encodingFlags == 0)
                    continue;

                // Bit 0x8000 selects UTF-16 little-endian text and is tested first, so it wins
                // when bit 0x0001 is also set. An entry with neither bit is skipped.
                if ((encodingFlags & 0x8000) == 0x8000)
                {
                    strEmailAddress = Encoding.Unicode.GetString(entryByte, 24, entryByte.Length - 24);
                }
                else if ((encodingFlags & 0x001) == 0x001)
                {
                    strEmailAddress = Encoding.ASCII.GetString(entryByte, 24, entryByte.Length - 24);
                }
                else
                    continue;
                // The text holds NUL-separated parts, taken in order as name, type and address.
                // For example, "Sales\0SMTP\0a@b\0" gives "Sales", "SMTP", "a@b" and a trailing
                // empty part that is not used. Fewer than three parts makes members[1] or
                // members[2] throw, which ends the parse.
                string[] members = strEmailAddress.Split(new char[] { '\0' });

                entry = default(DistListEntry);
                entry.Name = members[0];
                entry.Type = members[1];
                entry.EmailID = members[2];
                // The count and the list grow together, one per decoded entry.
                m_Members.Add(entry);
                m_MemberCount++;

            }
        }

        #endregion
        #region public properties

        /// <summary>
        /// Exposes m__Reserved4, which initialize writes through this property.
        /// </summary>
        public int _Reserved4
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m__Reserved4; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m__Reserved4 = value; }
        }
        public int _Reserved5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m__Reserved5; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m__Reserved5 = value; }
        }
        public bool AlternateRecipientAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AlternateRecipientAllowed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AlternateRecipientAllowed = value; }
        }

        public bool AutoForwarded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AutoForwarded; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AutoForwarded = value; }
        }

        public string BCC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BCC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BCC = value; }
        }

        public string BillingInformation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BillingInformation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BillingInformation = value; }
        }

        public string Body
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Body; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Body = value; }
        }

        public int BodyFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BodyFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BodyFormat = value; }
        }

        /// <summary>
        /// Filled from the "Keywords" column.
        /// </summary>
        public string Categories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Categories; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Categories = value; }
        }

        public string CC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CC = value; }
        }

        public int CheckSum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CheckSum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CheckSum = value; }
        }

        public string Companies
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Companies; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Companies = value; }
        }

        public string Contacts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Contacts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Contacts = value; }
        }

        public string ConversationIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConversationIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConversationIndex = value; }
        }

        public string ConversationTopic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConversationTopic; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConversationTopic = value; }
        }

        /// <summary>
        /// Filled from "Creation Date", and defaults to today's date.
        /// </summary>
        public DateTime CreationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CreationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CreationTime = value; }
        }

        /// <summary>
        /// No column sets it, so it keeps the fixed default date from initialize unless a caller
        /// assigns one.
        /// </summary>
        public DateTime DeferredDeliveryTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeferredDeliveryTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeferredDeliveryTime = value; }
        }

        public bool DeleteAfterSubmit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeleteAfterSubmit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeleteAfterSubmit = value; }
        }

        public string DLName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DLName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DLName = value; }
        }

        public bool DownloadPictures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DownloadPictures; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DownloadPictures = value; }
        }

        public string EntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_EntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_EntryID = value; }
        }

        public DateTime ExpiryTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ExpiryTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ExpiryTime = value; }
        }

        /// <summary>
        /// After a row is read, holds only bits 0x01 and 0x08, defaulting to 1. Setting it does not
        /// change Read or Sent, which readDistListProperties derives separately.
        /// </summary>
        public int Flags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Flags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Flags = value; }
        }

        /// <summary>
        /// Filled from the "Appointment Reminder Time" column.
        /// </summary>
        public DateTime FlagDueBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagDueBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagDueBy = value; }
        }

        public int FlagIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagIcon = value; }
        }

        public string FlagRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagRequest; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagRequest = value; }
        }

        public int FlagStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagStatus = value; }
        }

        public bool HidePaperClip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HidePaperClip; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HidePaperClip = value; }
        }

        /// <summary>
        /// Text decoded byte for byte as ISO-8859-1 from the "HTML Email Body" bytes.
        /// </summary>
        public string HTMLBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HTMLBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HTMLBody = value; }
        }

        /// <summary>
        /// Row values are limited to 0..2 with a default of 1, but the setter accepts any int.
        /// </summary>
        public int Importance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Importance; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Importance = value; }
        }

        public int InternetCodepage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_InternetCodepage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_InternetCodepage = value; }
        }

        /// <summary>
        /// Filled from "Modification Date", and defaults to the moment initialize ran.
        /// </summary>
        public DateTime LastModificationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LastModificationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LastModificationTime = value; }
        }

        /// <summary>
        /// readMembers sets it as it adds entries. Assigning it here does not resize Members, so
        /// callers that set one should keep the other in step.
        /// </summary>
        public int MemberCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MemberCount; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MemberCount = value; }
        }

        /// <summary>
        /// Holds DistListEntry values with Name, Type and EmailID. Replacing the list does not
        /// update MemberCount.
        /// </summary>
        public ArrayList Members
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Members; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Members = value; }
        }

        /// <summary>
        /// Backed by the inherited m_IPMClass, not by m_MessageClass. That field starts as
        /// "IPM.DistList" and is overwritten by the "IPM Class" column.
        /// </summary>
        public string MessageClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IPMClass; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IPMClass = value; }
        }

        public string Mileage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Mileage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Mileage = value; }
        }

        public bool Modified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Modified; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Modified = value; }
        }

        public bool NoAging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoAging; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoAging = value; }
        }

        /// <summary>
        /// Starts as an empty list from initialize, and the row reader never adds to it.
        /// </summary>
        public ArrayList OneOffMembers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OneOffMembers; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OneOffMembers = value; }
        }

        public bool OriginatorDeliveryReportRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OriginatorDeliveryReportRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OriginatorDeliveryReportRequested = value; }
        }

        /// <summary>
        /// Filled from the column spelled "Outllok Internal Version".
        /// </summary>
        public int OutlookInternalVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookInternalVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookInternalVersion = value; }
        }

        public string OutlookVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookVersion = value; }
        }

        /// <summary>
        /// Derived from bit 0x01 of the "Flags" column, and defaults to true.
        /// </summary>
        public bool Read
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Read; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Read = value; }
        }

        public bool ReadReceiptRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReadReceiptRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReadReceiptRequested = value; }
        }

        public string ReceivedByEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedByEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedByEntryID = value; }
        }

        /// <summary>
        /// Filled from the "Outlook Recipient Structure Name" column.
        /// </summary>
        public string ReceivedByName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedByName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedByName = value; }
        }

        public string ReceivedOnBehalfOfEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedOnBehalfOfEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedOnBehalfOfEntryID = value; }
        }

        public string ReceivedOnBehalfOfName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedOnBehalfOfName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedOnBehalfOfName = value; }
        }

        /// <summary>
        /// Filled from the "Date" column, and defaults to today's date.
        /// </summary>
        public DateTime ReceivedTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedTime = value; }
        }

        public bool RecipientReassignmentProhibited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecipientReassignmentProhibited; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecipientReassignmentProhibited = value; }
        }

        public bool ReminderOverrideDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderOverrideDefault; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderOverrideDefault = value; }
        }

        public bool ReminderPlaySound
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderPlaySound; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderPlaySound = value; }
        }

        public bool ReminderSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderSet; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderSet = value; }
        }

        public string ReminderSoundFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderSoundFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderSoundFile = value; }
        }

        public DateTime ReminderTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderTime = value; }
        }

        public string ReplyRecipientNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyRecipientNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyRecipientNames = value; }
        }

        /// <summary>
        /// Holds the text lzfuDecoder produced from the "RTF Compressed Body" bytes.
        /// </summary>
        public string RTFBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RTFBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RTFBody = value; }
        }

        /// <summary>
        /// Filled from "Second Sender Address"; the "Sender Address" column goes to
        /// SentOnBehalfOfEmailAddress instead.
        /// </summary>
        public string SenderEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailAddress = value; }
        }

        public string SenderEmailType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailType = value; }
        }

        /// <summary>
        /// Upper-case hex of the "Second Sender Structure" bytes, with no separators.
        /// </summary>
        public string SenderEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEntryID = value; }
        }

        public string SenderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderName = value; }
        }

        /// <summary>
        /// Row values are limited to 0..3 with a default of 0, but the setter accepts any int.
        /// </summary>
        public int Sensitivity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sensitivity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// True when bit 0x08 of "Flags" is clear and false when it is set. Without a "Flags"
        /// column it stays false.
        /// </summary>
        public bool Sent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sent = value; }
        }

        /// <summary>
        /// Filled from the "Submit date" column, and otherwise keeps the fixed default date from
        /// initialize.
        /// </summary>
        public DateTime SentOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOn = value; }
        }

        public string SentOnBehalfOfEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEmailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEmailAddress = value; }
        }

        public string SentOnBehalfOfEmailType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEmailType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEmailType = value; }
        }

        /// <summary>
        /// Upper-case hex of the "Sender Structure" bytes.
        /// </summary>
        public string SentOnBehalfOfEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEntryID = value; }
        }

        public string SentOnBehalfOfName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfName = value; }
        }

        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Size; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Size = value; }
        }

        public string Subject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Subject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Subject = value; }
        }

        public bool Submitted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Submitted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Submitted = value; }
        }

        public string To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_To; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_To = value; }
        }

        /// <summary>
        /// Not derived from Flags or Read, so it stays false unless a caller sets it.
        /// </summary>
        public bool UnRead
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_UnRead; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_UnRead = value; }
        }

        public string VotingOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_VotingOptions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_VotingOptions = value; }
        }

        public string VotingResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_VotingResponse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_VotingResponse = value; }
        }

        /// <summary>
        /// Parsed only from a text cell; other cell types leave 0.
        /// </summary>
        public int ReminderMinutesBeforeStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderMinutesBeforeStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderMinutesBeforeStart = value; }
        }

        public bool Private
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Private; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Private = value; }
        }

        public int TaskMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TaskMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TaskMode = value; }
        }

        /// <summary>
        /// Filled from the "Full Name" column.
        /// </summary>
        public string FileAs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FileAs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FileAs = value; }
        }

        public int ABPArrayType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ABPArrayType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ABPArrayType = value; }
        }

        public bool Journal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Journal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Journal = value; }
        }

        public int FileUnderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FileUnderId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FileUnderId = value; }
        }

        public string IMAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IMAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IMAddress = value; }
        }

        public string ReferredBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReferredBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReferredBy = value; }
        }

        /// <summary>
        /// Filled from "Contact Department"; DepartmentName takes the plain "Department" column.
        /// </summary>
        public string Department
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Department; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Department = value; }
        }

        public string AddressCountryCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AddressCountryCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AddressCountryCode = value; }
        }

        public string BusinessCity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BusinessCity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BusinessCity = value; }
        }

        public string BusinessCountry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BusinessCountry; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BusinessCountry = value; }
        }

        public string BusinessState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BusinessState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BusinessState = value; }
        }

        public string Company
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Company; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Company = value; }
        }

        public string DepartmentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DepartmentName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DepartmentName = value; }
        }

        /// <summary>
        /// Filled from the column named "Title".
        /// </summary>
        public string DisplayNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DisplayNamePrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DisplayNamePrefix = value; }
        }

        /// <summary>
        /// Filled from "Contact Keywords", while the "Keywords" column fills Categories.
        /// </summary>
        public string Keyword2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Keyword2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Keyword2 = value; }
        }

        public string Language
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Language; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Language = value; }
        }

        public string Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Location; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Location = value; }
        }

        /// <summary>
        /// Parsed only from a text cell, with a default of 0.
        /// </summary>
        public int Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Priority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Priority = value; }
        }

        public bool ReplyRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyRequested = value; }
        }

        public bool ResponseRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ResponseRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ResponseRequested = value; }
        }

        public string SubjectPrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SubjectPrefix; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SubjectPrefix = value; }
        }

        /// <summary>
        /// Filled from "Job Title", not from the "Title" column.
        /// </summary>
        public string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Title; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Title = value; }
        }

        #endregion
    }

}
