/*
 * Builds one recovered note message on top of GenericMessageItem from a row of extracted message
 * properties and a table of its attachments. The constructor first gives most fields a default
 * through initialize, then settles the inherited deleted flag, then copies recognised columns of
 * the row into fields through readNoteProperties, and finally passes the attachment table to
 * readAttachments. Columns that are absent, empty, unparsable or unrecognised leave the default
 * from initialize in place. The public properties are plain get/set wrappers with no checks, so
 * values set by callers skip the range rules applied while the row is read.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using PrinoVex.Recovery;

namespace PrinoVex.Recovery.Email
{
    [Serializable]
    public class NoteItem : GenericMessageItem
    {
        #region Variables

        /// <summary>
        /// Each field backs the property of the same name; the range rules for Color, Importance
        /// and Sensitivity are applied only while reading the row, not when these fields are set
        /// through their properties.
        /// </summary>
        int m__Reserved4;
        int m__Reserved5;
        bool m_AlternateRecipientAllowed;
        bool m_AutoForwarded;
        string m_BCC;
        string m_BillingInformation;
        string m_Body;
        int m_BodyFormat;


        string m_Categories;
        string m_CC;
        /// <summary>
        /// After a row read this holds 0 through 4, because readNoteProperties turns any other
        /// parsed value into 3.
        /// </summary>
        int m_Color;
        string m_Companies;
        string m_Contacts;
        string m_ConversationIndex;
        string m_ConversationTopic;
        DateTime m_CreationTime;
        DateTime m_DeferredDeliveryTime;
        bool m_DeleteAfterSubmit;
        bool m_DownloadPictures;
        string m_EntryID;
        DateTime m_ExpiryTime;
        /// <summary>
        /// After a "Flags" column is read, this holds only the bits 1 and 8 of the cell's value.
        /// </summary>
        int m_Flags;
        DateTime m_FlagDueBy;
        int m_FlagIcon;
        string m_FlagRequest;
        int m_FlagStatus;
        int m_Height;
        bool m_HidePaperClip;
        string m_HTMLBody;
        int m_Importance;

        int m_InternetCodepage;

        DateTime m_LastModificationTime;
        int m_Left;
        string m_Mileage;
        bool m_Modified;
        bool m_NoAging;
        bool m_OriginatorDeliveryReportRequested;
        int m_OutlookInternalVersion;
        string m_OutlookVersion;
        bool m_Read;
        bool m_ReadReceiptRequested;
        string m_ReceivedByEntryID;
        string m_ReceivedByName;
        string m_ReceivedOnBehalfOfEntryID;
        string m_ReceivedOnBehalfOfName;
        DateTime m_ReceivedTime;
        bool m_RecipientReassignmentProhibited;
        bool m_ReminderOverrideDefault;
        bool m_ReminderPlaySound;
        bool m_ReminderSet;
        string m_ReminderSoundFile;
        DateTime m_ReminderTime;
        string m_ReplyRecipientNames;
        string m_RTFBody;
        string m_SenderEmailAddress;
        string m_SenderEmailType;
        string m_SenderEntryID;
        string m_SenderName;
        int m_Sensitivity;
        bool m_Sent;
        DateTime m_SentOn;
        string m_SentOnBehalfOfEmailAddress;
        string m_SentOnBehalfOfEmailType;
        string m_SentOnBehalfOfEntryID;
        string m_SentOnBehalfOfName;
        int m_Size;
        string m_Subject;
        bool m_Submitted;
        string m_To;
        int m_Top;
        bool m_UnRead;
        string m_VotingOptions;
        string m_VotingResponse;
        int m_Width;

        int m_TaskMode;
        int m_Priority;
        bool m_HasAttachment;
        #endregion

        #region Properties
        /// <summary>
        /// Every accessor in this class carries NoInlining, so the JIT keeps each getter and setter
        /// as a separate call. The reserved values have no column in readNoteProperties; they stay
        /// 0 unless a caller sets them.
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
        /// <summary>
        /// Filled from "PrAlternate Recipient Allowed"; true only when the cell's text is exactly
        /// "1".
        /// </summary>
        public bool AlternateRecipientAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AlternateRecipientAllowed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AlternateRecipientAllowed = value; }
        }
        /// <summary>
        /// No column feeds this value, so it stays false unless a caller sets it.
        /// </summary>
        public bool AutoForwarded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AutoForwarded; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AutoForwarded = value; }
        }
        /// <summary>
        /// Text of the "BCC Addresses" column, kept as one string; null when the column is absent
        /// or empty.
        /// </summary>
        public string BCC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BCC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BCC = value; }
        }
        /// <summary>
        /// Text of the "Billing Information" column; null when absent.
        /// </summary>
        public string BillingInformation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BillingInformation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BillingInformation = value; }
        }
        /// <summary>
        /// Text of the "Plain Text Email Body" column; the HTML and RTF forms are held separately
        /// and are not derived from this one.
        /// </summary>
        public string Body
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Body; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Body = value; }
        }
        /// <summary>
        /// Raw integer from "Body Format"; the code gives it no range and no meaning of its own.
        /// </summary>
        public int BodyFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BodyFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BodyFormat = value; }
        }
        /// <summary>
        /// Filled from the column named "Keywords".
        /// </summary>
        public string Categories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Categories; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Categories = value; }
        }
        /// <summary>
        /// Text of the "CC Addresses" column.
        /// </summary>
        public string CC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CC = value; }
        }
        public int Color
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Color; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Color = value; }
        }
        /// <summary>
        /// Filled from the "Task Companies" column.
        /// </summary>
        public string Companies
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Companies; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Companies = value; }
        }
        /// <summary>
        /// Filled from the "Contacts" column; initialize does not assign this field, so it is null
        /// when the column is absent.
        /// </summary>
        public string Contacts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Contacts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Contacts = value; }
        }
        /// <summary>
        /// Both conversation values hold the ToString text of their cells.
        /// </summary>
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
        /// Parsed from "Creation Date"; otherwise midnight of the local day on which the item was
        /// built.
        /// </summary>
        public DateTime CreationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CreationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CreationTime = value; }
        }
        /// <summary>
        /// No column feeds DeferredDeliveryTime or ExpiryTime, so both keep the value parsed from
        /// the fixed literal in initialize unless a caller sets them.
        /// </summary>
        public DateTime DeferredDeliveryTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeferredDeliveryTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeferredDeliveryTime = value; }
        }
        /// <summary>
        /// DeleteAfterSubmit, DownloadPictures and EntryID have no column in readNoteProperties;
        /// they keep false or null unless set by a caller.
        /// </summary>
        public bool DeleteAfterSubmit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeleteAfterSubmit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeleteAfterSubmit = value; }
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
        /// After a row read this holds only bits 1 and 8, but the setter stores any integer as
        /// given.
        /// </summary>
        public int Flags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Flags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Flags = value; }
        }
        /// <summary>
        /// Parsed from the "Appointment Reminder Time" column, not from "Reminder Time".
        /// </summary>
        public DateTime FlagDueBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagDueBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagDueBy = value; }
        }
        /// <summary>
        /// Raw integer from the "PR_FLAG_ICON" column.
        /// </summary>
        public int FlagIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagIcon = value; }
        }
        /// <summary>
        /// Text of the "FollowUp" column.
        /// </summary>
        public string FlagRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagRequest; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagRequest = value; }
        }
        /// <summary>
        /// No column feeds FlagStatus, so it stays 0 unless set.
        /// </summary>
        public int FlagStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagStatus = value; }
        }
        /// <summary>
        /// Height, Left, Top and Width come from the "Note Height", "Note Left", "Note Top" and
        /// "Note Width" columns as plain integers with no range check.
        /// </summary>
        public int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Height = value; }
        }
        /// <summary>
        /// Filled from "Hide Attachments"; true only for the text "1".
        /// </summary>
        public bool HidePaperClip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HidePaperClip; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HidePaperClip = value; }
        }
        /// <summary>
        /// Decoded from the byte array in the "HTML Email Body" column; null when the cell is
        /// absent or not a byte array.
        /// </summary>
        public string HTMLBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HTMLBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HTMLBody = value; }
        }
        /// <summary>
        /// Row values outside 0 through 2 are ignored and leave 1, but the setter accepts any
        /// integer.
        /// </summary>
        public int Importance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Importance; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Importance = value; }
        }
        /// <summary>
        /// Raw integer from "Internet Code Page".
        /// </summary>
        public int InternetCodepage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_InternetCodepage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_InternetCodepage = value; }
        }
        /// <summary>
        /// Parsed from "Modification Date"; otherwise the local time at which initialize ran.
        /// </summary>
        public DateTime LastModificationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LastModificationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LastModificationTime = value; }
        }
        public int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Left; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Left = value; }
        }
        /// <summary>
        /// Wraps the inherited m_IPMClass, which starts as "IPM.StickyNote" and is replaced by a
        /// non-empty "IPM Class" column.
        /// </summary>
        public string MessageClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IPMClass; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IPMClass = value; }
        }
        /// <summary>
        /// Text of the "Mileage" column.
        /// </summary>
        public string Mileage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Mileage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Mileage = value; }
        }
        /// <summary>
        /// No column feeds Modified, so it stays false unless set.
        /// </summary>
        public bool Modified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Modified; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Modified = value; }
        }
        /// <summary>
        /// Filled from "No Aging"; true only for the text "1".
        /// </summary>
        public bool NoAging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoAging; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoAging = value; }
        }
        /// <summary>
        /// Filled from the "Global Delivery Report" column; true only for the text "1".
        /// </summary>
        public bool OriginatorDeliveryReportRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OriginatorDeliveryReportRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OriginatorDeliveryReportRequested = value; }
        }
        /// <summary>
        /// Filled from the column spelled "Outllok Internal Version"; a column with any other
        /// spelling is ignored.
        /// </summary>
        public int OutlookInternalVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookInternalVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookInternalVersion = value; }
        }
        /// <summary>
        /// Text of the "Outlook Version" column.
        /// </summary>
        public string OutlookVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookVersion = value; }
        }
        /// <summary>
        /// Starts true and is only ever set to true by the row read, so a row can not make it
        /// false.
        /// </summary>
        public bool Read
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Read; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Read = value; }
        }
        /// <summary>
        /// Filled from "Read Receipt"; true only for the text "1".
        /// </summary>
        public bool ReadReceiptRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReadReceiptRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReadReceiptRequested = value; }
        }
        /// <summary>
        /// The four ReceivedBy and ReceivedOnBehalfOf values have no column and stay null unless
        /// set.
        /// </summary>
        public string ReceivedByEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedByEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedByEntryID = value; }
        }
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
        /// Parsed from the column named "Date"; otherwise midnight of the day the item was built.
        /// </summary>
        public DateTime ReceivedTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedTime = value; }
        }
        /// <summary>
        /// Filled from "Reassignment Prohibited"; true only for the text "1".
        /// </summary>
        public bool RecipientReassignmentProhibited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecipientReassignmentProhibited; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecipientReassignmentProhibited = value; }
        }
        /// <summary>
        /// ReminderOverrideDefault, ReminderPlaySound and ReminderSoundFile have no column and keep
        /// their defaults unless set.
        /// </summary>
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
        /// <summary>
        /// Filled from "Reminder Alarm"; true only for the text "1".
        /// </summary>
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
        /// <summary>
        /// Parsed from "Reminder Time"; otherwise the value parsed from the fixed literal in
        /// initialize.
        /// </summary>
        public DateTime ReminderTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderTime = value; }
        }
        /// <summary>
        /// No column feeds this value, so it stays null unless set.
        /// </summary>
        public string ReplyRecipientNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyRecipientNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyRecipientNames = value; }
        }
        /// <summary>
        /// Holds the string that lzfuDecoder returns for the "RTF Compressed Body" bytes.
        /// </summary>
        public string RTFBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RTFBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RTFBody = value; }
        }
        /// <summary>
        /// Filled from "Second Sender Address"; the plain "Sender Address" column fills
        /// SentOnBehalfOfEmailAddress instead.
        /// </summary>
        public string SenderEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailAddress = value; }
        }
        /// <summary>
        /// Filled from "Second Sender Access Method".
        /// </summary>
        public string SenderEmailType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailType = value; }
        }
        /// <summary>
        /// Uppercase hex text of the "Second Sender Structure" bytes with no separators.
        /// </summary>
        public string SenderEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEntryID = value; }
        }
        /// <summary>
        /// Filled from "Second Sender Structure Name".
        /// </summary>
        public string SenderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderName = value; }
        }
        /// <summary>
        /// Row values outside 0 through 3 are ignored and leave 0, but the setter accepts any
        /// integer.
        /// </summary>
        public int Sensitivity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sensitivity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sensitivity = value; }
        }
        /// <summary>
        /// Set true by the row read only when the "Flags" value has bit 8; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool Sent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sent = value; }
        }
        /// <summary>
        /// Parsed from the "Submit date" column; otherwise midnight of the day the item was built.
        /// </summary>
        public DateTime SentOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOn = value; }
        }
        /// <summary>
        /// The four SentOnBehalfOf values come from the plain "Sender ..." columns, while the
        /// "Second Sender ..." columns fill the Sender values.
        /// </summary>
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
        /// Uppercase hex text of the "Sender Structure" bytes with no separators.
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
        /// <summary>
        /// Integer from "Message Size"; a value beyond Int32 range throws while parsing and leaves
        /// 0.
        /// </summary>
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Size; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Size = value; }
        }
        /// <summary>
        /// Text of the "Email Subject" column.
        /// </summary>
        public string Subject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Subject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Subject = value; }
        }
        /// <summary>
        /// No column feeds Submitted, so it stays false unless set.
        /// </summary>
        public bool Submitted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Submitted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Submitted = value; }
        }
        /// <summary>
        /// Text of the "Sent To Address" column.
        /// </summary>
        public string To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_To; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_To = value; }
        }
        public int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Top; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Top = value; }
        }
        /// <summary>
        /// Independent of Read: no code in this class derives one from the other, and no column
        /// feeds UnRead.
        /// </summary>
        public bool UnRead
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_UnRead; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_UnRead = value; }
        }
        /// <summary>
        /// Neither voting value has a column; both stay null unless set.
        /// </summary>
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
        public int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Width = value; }
        }
        /// <summary>
        /// Filled from "Task Mode" only when that cell is stored as a string.
        /// </summary>
        public int TaskMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TaskMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TaskMode = value; }
        }
        /// <summary>
        /// Filled from "Priority" only when that cell is stored as a string; otherwise it stays 1.
        /// </summary>
        public int Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Priority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Priority = value; }
        }
        /// <summary>
        /// Taken from the row's "Has Attachment" column, not from the attachment table passed to
        /// the constructor.
        /// </summary>
        public bool HasAttachment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HasAttachment; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HasAttachment = value; }
        }
        
        #endregion
        /*************************Methods*****************************/
        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal NoteItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments)
        {
            // initialize has to come first: readNoteProperties writes only the fields whose
            // columns carry usable data, so every other field keeps the value set here, and
            // running initialize later would wipe values read from the row.
            initialize();
            m_IsDeleted = true;
            // The id, row and attachment table are stored as given with no null check; a null row
            // reaches readNoteProperties, which then returns false and leaves every default in
            // place.
            m_msgID = p_msgID;
            m_msgDataRowObj = p_objDataRow;
            m_msgAttachments = p_Attachments;
            // The deleted check runs only when recovery of deleted items is switched on. If that
            // check reports the message as not deleted, the item is unmarked. With the switch off,
            // the item is unmarked too.
            if (PSTReaderManager.m_bRecoverDeletedItems)
            {
                if (!checkIsDeleted(p_msgID))
                {
                    m_IsDeleted = false;
                }
            }
            else
            {
                m_IsDeleted = false;
            }

            // Row properties are read before attachments, and the bool that readNoteProperties
            // returns is dropped, so a null or unusable row still yields an item holding the
            // defaults from initialize.
            readNoteProperties(p_objDataRow);
            // Receives the same table already stored in m_msgAttachments; it runs after
            // HasAttachment may have been taken from the row.
            readAttachments(p_Attachments);
        }
        /// <summary>
        /// Puts the item into its default state before the row is read, writing the fields of this
        /// class and the inherited m_IPMClass. m_Contacts is not written here and keeps its null
        /// field default. The constructor calls this once, before anything else, and the defaults
        /// chosen here are what any absent or failed column leaves behind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initialize()
        {
            // The reserved integers and most string fields start at 0 or null; no column replaces
            // the reserved values.
            m__Reserved4 = 0;
            m__Reserved5 = 0;
            m_AlternateRecipientAllowed = false;
            m_AutoForwarded = false;
            m_BCC = null;
            m_BillingInformation = null;
            m_Body = null;
            m_BodyFormat = 0;

            m_Categories = null;
            m_CC = null;
            m_Color = 0;
            m_Companies = null;
            m_ConversationIndex = null;
            m_ConversationTopic = null;
            // Creation, received and sent times start at midnight of the current local day through
            // DateTime.Today, while LastModificationTime below takes the full current local time.
            m_CreationTime = DateTime.Today;
            // DeferredDeliveryTime, ExpiryTime, FlagDueBy and ReminderTime all start from the same
            // literal, parsed by DateTime.Parse under the current culture on each call; of the
            // four, only FlagDueBy and ReminderTime can be replaced from the row.
            m_DeferredDeliveryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_DeleteAfterSubmit = false;
            m_DownloadPictures = false;
            m_EntryID = null;
            m_ExpiryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            // Flags starts at 1 and Read below starts true. A "Flags" column replaces Flags
            // outright but sets Read only when bit 1 is present, so a cell of 8 ends with Flags 8
            // while Read stays true.
            m_Flags = 1;
            m_FlagDueBy = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_FlagIcon = 0;
            m_FlagRequest = null;
            m_FlagStatus = 0;
            m_Height = 0;
            m_HidePaperClip = false;
            m_HTMLBody = null;
            // Importance stays 1 when the row's value is outside 0 through 2.
            m_Importance = 1;
            // This inherited field is what MessageClass reads and writes.
            m_IPMClass = "IPM.StickyNote";
            m_InternetCodepage = 0;
            m_LastModificationTime = System.DateTime.Now;
            m_Left = 0;
            m_Mileage = null;
            m_Modified = false;
            m_NoAging = false;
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
            m_ReminderTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ReplyRecipientNames = null;
            m_RTFBody = null;
            m_SenderEmailAddress = null;
            m_SenderEmailType = null;
            m_SenderEntryID = null;
            m_SenderName = null;
            // Sensitivity stays 0 when the row's value is outside 0 through 3.
            m_Sensitivity = 0;
            // Sent becomes true only when the "Flags" cell has bit 8 set.
            m_Sent = false;
            m_SentOn = DateTime.Today;
            m_SentOnBehalfOfEmailAddress = null;
            m_SentOnBehalfOfEmailType = null;
            m_SentOnBehalfOfEntryID = null;
            m_SentOnBehalfOfName = null;
            m_Size = 0;
            m_Subject = null;
            m_Submitted = false;
            m_To = null;
            m_Top = 0;
            // No row column or other field feeds UnRead, so it stays false unless a caller sets
            // it.
            m_UnRead = false;
            m_VotingOptions = null;
            m_VotingResponse = null;
            m_Width = 0;
            m_TaskMode = 0;
            // The "Priority" column replaces this only when the cell is stored as a string,
            // because the value is cast to string before parsing.
            m_Priority = 1;
            // HasAttachment is set from the "Has Attachment" column and not by counting rows in
            // the attachment table.
            m_HasAttachment = false;
        }
        /// <summary>
        /// Copies recognised columns of one row into fields by matching each column name against
        /// fixed labels. Cells that are DBNull or have empty text are skipped, names with no
        /// matching label are ignored, and any exception while handling one column is swallowed so
        /// that column's field keeps its earlier value. Some cases also reject parsed numbers
        /// outside a range, leaving the default. Returns false only for a null row and true in
        /// every other case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readNoteProperties(DataRow p_objDataRow)
        {
            String szString = String.Empty;
            String szaux = String.Empty;
            // Returns before touching any field; the constructor ignores the result.
            if (p_objDataRow == null)
                return false;
            // Each case writes fields that no other case writes, so the order in which the columns
            // are visited does not change the result.
            foreach (DataColumn dcTablecolumn in p_objDataRow.Table.Columns)
            {
                // The try covers a single column: a failed parse or cast abandons only that
                // column, its field keeps its earlier value, and the loop moves on.
                try
                {
                    // Because of this filter, every case below sees a value that is not DBNull and
                    // whose ToString text is not empty. A byte-array cell passes even when empty,
                    // since its ToString is the type name.
                    if (!((p_objDataRow[dcTablecolumn] != DBNull.Value) && (!string.IsNullOrEmpty(p_objDataRow[dcTablecolumn].ToString()))))
                        continue;
                    // Matching is ordinal and case-sensitive on the whole column name, so each
                    // label must match the column name exactly as spelled, including "Submit date"
                    // and "Outllok Internal Version".
                    switch (dcTablecolumn.ColumnName)
                    {
                        // Flag-style columns count as true only when their text is exactly "1";
                        // "0", "True" or any other text gives false, which replaces the default.
                        case "PrAlternate Recipient Allowed":
                            m_AlternateRecipientAllowed = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "BCC Addresses":
                            m_BCC = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Billing Information":
                            m_BillingInformation = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Plain Text Email Body":
                            m_Body = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Body Format":
                            // Int32.Parse accepts only integer text within Int32 range; text such
                            // as "1.5" or a value above Int32.MaxValue throws, and the catch
                            // leaves the field at its default.
                            m_BodyFormat = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;

                        // The "Keywords" column is what fills Categories.
                        case "Keywords":
                            m_Categories = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "CC Addresses":
                            m_CC = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Note Color":
                            // Any parsed value outside 0 through 4 becomes 3: a cell of 7 or -1
                            // gives Color 3, while 2 stays 2. Non-integer text throws before the
                            // check and leaves the default 0.
                            m_Color = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            if (!(m_Color >= 0 && m_Color <= 4))
                            {
                                m_Color = 3;
                            }
                            break;
                        case "Task Companies":
                            m_Companies = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Contacts":
                            m_Contacts = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Conversation Index":
                            m_ConversationIndex = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Conversation Topic":
                            m_ConversationTopic = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        // DateTime.Parse reads the text under the current culture; text it cannot
                        // read throws FormatException and CreationTime keeps midnight of the day
                        // the item was built.
                        case "Creation Date":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_CreationTime = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        // This column fills FlagDueBy; ReminderTime is filled separately from
                        // "Reminder Time" further down.
                        case "Appointment Reminder Time":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_FlagDueBy = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        case "PR_FLAG_ICON":
                            m_FlagIcon = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "FollowUp":
                            m_FlagRequest = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Flags":
                            // Only bits 1 and 8 carry into Flags. Example: a cell of 13, binary
                            // 1101, gives mapi_flag 1 | 8 = 9 with Read and Sent set true; a cell
                            // of 4 gives Flags 0 and leaves Read and Sent at their earlier values.
                            int flag = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            int mapi_flag = 0;
                            if ((flag & 1) == 1)
                            {
                                mapi_flag = mapi_flag | 1;
                                // This line runs only when bit 1 is set, so Read is always
                                // assigned true here.
                                m_Read = ((flag & 1) == 1) ? true : false;
                            }
                            if ((flag & 8) == 8)
                            {
                                mapi_flag = mapi_flag | 8;
                                m_Sent = ((flag & 8) == 8) ? true : false;
                            }


                            m_Flags = mapi_flag;
                            break;
                        case "Note Height":
                            m_Height = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "Hide Attachments":
                            m_HidePaperClip = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "HTML Email Body":
                            // The cell must hold a byte array; another type throws
                            // InvalidCastException and HTMLBody stays null. The bytes are read as
                            // ISO-8859-1, re-encoded to UTF-8 and decoded as UTF-8, which gives
                            // the same text as decoding them as ISO-8859-1: byte 0xE9 becomes "é".
                            m_HTMLBody = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, (Byte[])p_objDataRow[dcTablecolumn]));
                            break;
                        case "Importance Level":
                            // Only 0, 1 and 2 are kept; a cell of 5 leaves Importance at 1 from
                            // initialize.
                            int importance = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            if (importance == 2 || importance == 1 || importance == 0)
                            {
                                m_Importance = importance;
                            }
                            break;
                        case "Internet Code Page":
                            m_InternetCodepage = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        // Text that DateTime.Parse cannot read leaves the local time taken in
                        // initialize.
                        case "Modification Date":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_LastModificationTime = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        case "Note Left":
                            m_Left = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        // Replaces the "IPM.StickyNote" default with the row's own text, whatever
                        // it holds.
                        case "IPM Class":
                            m_IPMClass = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Mileage":
                            m_Mileage = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "No Aging":
                            m_NoAging = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "Global Delivery Report":
                            m_OriginatorDeliveryReportRequested = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "Outllok Internal Version":
                            m_OutlookInternalVersion = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "Outlook Version":
                            m_OutlookVersion = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Read Receipt":
                            m_ReadReceiptRequested = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        // The column named just "Date" is what fills ReceivedTime.
                        case "Date":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_ReceivedTime = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        case "Reassignment Prohibited":
                            m_RecipientReassignmentProhibited = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "Reminder Alarm":
                            m_ReminderSet = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;
                        case "Reminder Time":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_ReminderTime = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        case "RTF Compressed Body":
                            // lzfuDecoder receives the cell cast to a byte array and its out
                            // string becomes RTFBody; a cell of another type throws before the
                            // call and RTFBody stays null, as it does if lzfuDecoder throws.
                            string decryptedString = "";
                            lzfuDecoder((byte[])p_objDataRow[dcTablecolumn], out decryptedString);
                            m_RTFBody = decryptedString;
                            break;
                        // The "Second Sender ..." columns fill the Sender fields, while the plain
                        // "Sender ..." columns further down fill the SentOnBehalfOf fields.
                        case "Second Sender Address":
                            m_SenderEmailAddress = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Second Sender Access Method":
                            m_SenderEmailType = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Second Sender Structure":
                            // BitConverter.ToString writes the bytes as uppercase hex pairs joined
                            // by dashes, which are then removed: bytes 0A 1B 2C become "0A1B2C". A
                            // cell that is not a byte array throws and SenderEntryID stays null.
                            m_SenderEntryID = p_objDataRow[dcTablecolumn] == null ? "" : System.BitConverter.ToString((Byte[])p_objDataRow[dcTablecolumn]).Replace("-", "");
                            break;
                        case "Second Sender Structure Name":
                            m_SenderName = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Sensitivity":
                            // Only 0 through 3 are kept; any other integer leaves Sensitivity at
                            // 0.
                            int sensitivity = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            if (sensitivity == 3 || sensitivity == 0 || sensitivity == 1 || sensitivity == 2)
                            {
                                m_Sensitivity = sensitivity;
                            }
                            break;
                        // The "Submit date" column fills SentOn; unreadable text leaves midnight
                        // of the day the item was built.
                        case "Submit date":
                            if (!(p_objDataRow[dcTablecolumn] == DBNull.Value || p_objDataRow[dcTablecolumn].ToString() == ""))
                            {
                                m_SentOn = DateTime.Parse(p_objDataRow[dcTablecolumn].ToString());
                            }
                            break;
                        case "Sender Address":
                            m_SentOnBehalfOfEmailAddress = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Sender Access Method":
                            m_SentOnBehalfOfEmailType = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Sender Structure":
                            // Same hex rule as for SenderEntryID: bytes 0A 1B become "0A1B", and a
                            // cell that is not a byte array leaves null.
                            m_SentOnBehalfOfEntryID = p_objDataRow[dcTablecolumn] == null ? "" : System.BitConverter.ToString((Byte[])p_objDataRow[dcTablecolumn]).Replace("-", "");
                            break;
                        case "Sender Structure Name":
                            m_SentOnBehalfOfName = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        // A size above Int32.MaxValue throws OverflowException, and Size stays 0.
                        case "Message Size":
                            m_Size = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "Email Subject":
                            m_Subject = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Sent To Address":
                            m_To = p_objDataRow[dcTablecolumn].ToString();
                            break;
                        case "Note Top":
                            m_Top = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "Note Width":
                            m_Width = Int32.Parse(p_objDataRow[dcTablecolumn].ToString());
                            break;
                        case "Task Mode":
                            // The cell is cast straight to string rather than read through
                            // ToString, so a cell stored as a number throws InvalidCastException
                            // and TaskMode keeps 0.
                            m_TaskMode = Int32.Parse((string)p_objDataRow[dcTablecolumn]);
                            break;
                        case "Priority":
                            // Same cast rule as TaskMode: a non-string cell throws and Priority
                            // keeps 1 from initialize.
                            m_Priority = Int32.Parse((string)p_objDataRow[dcTablecolumn]);
                            break;
                        case "Has Attachment":
                            // True only for the text "1"; the attachment table plays no part in
                            // this value.
                            m_HasAttachment = (p_objDataRow[dcTablecolumn].ToString() == "1" ? true : false);
                            break;

                    }

                }
                catch (Exception)
                {
                }

            }

            // Reached for any non-null row, however many columns were skipped or failed, so true
            // does not mean that any field was set.
            return true;
        }
        #endregion Methods
    }
}
