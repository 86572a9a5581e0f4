/*
 * Builds one recovered journal entry as a set of typed fields and fills them from a single DataRow
 * in which each column name labels a value. The internal constructor runs in a fixed order. It
 * calls initialize to reset every field to its default, stores the inherited message id, row and
 * attachment table, settles the deletion flag, then calls readJrnlProperties to map recognised
 * columns onto fields and readAttachments to take the attachment table. A column that is missing,
 * empty or fails to convert leaves its initialize default in place, so each property returns
 * either a parsed value or that default. The public properties are plain accessors over the
 * fields, except MessageClass, which reads the inherited IPM class field.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Marked serializable, so its private fields and the inherited state can be written out by
    /// serializers that honour SerializableAttribute. Instances are created only through the
    /// internal constructor, which takes one message row together with that message's attachment
    /// table.
    /// </summary>
    [Serializable]
    public class JournalItem : GenericMessageItem
    {
        /// <summary>
        /// No column in readJrnlProperties maps to either reserved field, so initialize sets both
        /// to 0 and only their setters change them afterwards.
        /// </summary>
        private int m__Reserved4;
        private int m__Reserved5;
        /// <summary>
        /// Boolean fields read from the row become true only when the cell text is exactly "1". Any
        /// other non-empty text, such as "True", "yes" or "0", leaves the field false.
        /// </summary>
        private bool m_AlternateRecipientAllowed;
        private bool m_AutoForwarded;
        private string m_BCC;
        private string m_BillingInformation;
        /// <summary>
        /// Filled from the "Plain Text Email Body" column. The HTML and RTF forms are held
        /// separately in m_HTMLBody and m_RTFBody, and none of the three is derived from another
        /// here.
        /// </summary>
        private string m_Body;
        private int m_BodyFormat;
        /// <summary>
        /// Filled from the "Keywords" column and stored as the raw cell text, with no splitting
        /// into separate category names.
        /// </summary>
        private string m_Categories;
        private string m_CC;
        private string m_Companies;
        /// <summary>
        /// Set from the "Contacts" column. initialize has no line for it, so without that column it
        /// keeps the null that every string field of a new object starts with.
        /// </summary>
        private string m_Contacts;
        private string m_ContactNames;
        private string m_ConversationIndex;
        private string m_ConversationTopic;
        /// <summary>
        /// Defaults to midnight of the local date at construction time and is replaced only when a
        /// non-empty "Creation Date" cell parses as a date.
        /// </summary>
        private DateTime m_CreationTime;
        private DateTime m_DeferredDeliveryTime;
        private bool m_DeleteAfterSubmit;
        private bool m_DocPosted;
        private bool m_DocPrinted;
        private bool m_DocRouted;
        private bool m_DocSaved;
        private bool m_DownloadPictures;
        /// <summary>
        /// Taken from "Journal Duration" by int.Parse of the cell text. Text such as "45" gives 45,
        /// while "45.5" throws, the exception is swallowed, and the field stays 0.
        /// </summary>
        private int m_Duration;
        private DateTime m_End;
        /// <summary>
        /// No column in readJrnlProperties maps here, so it stays null unless a caller uses the
        /// EntryID setter.
        /// </summary>
        private string m_EntryID;
        private DateTime m_ExpiryTime;
        /// <summary>
        /// Holds at most the bits with values 1 and 8, copied from the "Flags" column. initialize
        /// starts it at 1, so a row without that column reports 1.
        /// </summary>
        private int m_Flags;
        /// <summary>
        /// Filled from the "Appointment Reminder Time" column. The separate "Reminder Time" column
        /// goes to m_ReminderTime instead.
        /// </summary>
        private DateTime m_FlagDueBy;
        private int m_FlagIcon;
        private string m_FlagRequest;
        private int m_FlagStatus;
        private bool m_HidePaperClip;
        /// <summary>
        /// Built from the byte array in the "HTML Email Body" column through a Latin-1 to UTF-8
        /// conversion. It stays null when that cell is absent or is not a byte array.
        /// </summary>
        private string m_HTMLBody;
        /// <summary>
        /// Starts at 1 and is replaced only by a row value of 0, 1 or 2. Any other integer leaves
        /// the default.
        /// </summary>
        private int m_Importance;
        private int m_InternetCodepage;
        private DateTime m_LastModificationTime;
        private string m_MessageClass;
        private string m_Mileage;
        private bool m_Modified;
        private bool m_NoAging;
        private bool m_OriginatorDeliveryReportRequested;
        private int m_OutlookInternalVersion;
        private string m_OutlookVersion;
        private bool m_Read;
        private bool m_ReadReceiptRequested;
        private string m_ReceivedByEntryID;
        /// <summary>
        /// Filled from the "Outlook Recipient Structure Name" column. The matching entry id and the
        /// on-behalf-of pair have no column in readJrnlProperties.
        /// </summary>
        private string m_ReceivedByName;
        private string m_ReceivedOnBehalfOfEntryID;
        private string m_ReceivedOnBehalfOfName;
        /// <summary>
        /// Defaults to the local clock reading at construction and is replaced when the "Date"
        /// column holds text that parses as a date.
        /// </summary>
        private DateTime m_ReceivedTime;
        private bool m_RecipientReassignmentProhibited;
        private bool m_ReminderOverrideDefault;
        private bool m_ReminderPlaySound;
        private bool m_ReminderSet;
        private string m_ReminderSoundFile;
        private DateTime m_ReminderTime;
        private string m_ReplyRecipientNames;
        /// <summary>
        /// Holds the text produced by the inherited lzfuDecoder from the "RTF Compressed Body"
        /// bytes, or null when there is no such column or decoding throws.
        /// </summary>
        private string m_RTFBody;
        /// <summary>
        /// The four Sender fields come from the columns whose names start with "Second Sender",
        /// while the SentOnBehalfOf fields come from the plain "Sender" columns. Keep that pairing
        /// when adding or renaming column cases.
        /// </summary>
        private string m_SenderEmailAddress;
        private string m_SenderEmailType;
        private string m_SenderEntryID;
        private string m_SenderName;
        /// <summary>
        /// Starts at 0 and is replaced only by a row value of 0, 1, 2 or 3. A value such as 7 is
        /// ignored.
        /// </summary>
        private int m_Sensitivity;
        private bool m_Sent;
        private DateTime m_SentOn;
        private string m_SentOnBehalfOfEmailAddress;
        private string m_SentOnBehalfOfEmailType;
        private string m_SentOnBehalfOfEntryID;
        private string m_SentOnBehalfOfName;
        /// <summary>
        /// Filled from "Message Size" through int.Parse, so the value is limited to the int range.
        /// </summary>
        private int m_Size;
        private DateTime m_Start;
        private string m_Subject;
        private bool m_Submitted;
        private string m_To;
        private string m_Type;
        private bool m_UnRead;
        private string m_VotingOptions;
        private string m_VotingResponse;
        /// <summary>
        /// Parsed from "Reminder Minutes Before Appointment Start" with no range check. A negative
        /// integer is stored as given.
        /// </summary>
        private int m_ReminderMinutesBeforeStart;
        private bool m_Private;
        /// <summary>
        /// Both common-time fields start at the same far-future value that initialize gives the
        /// other unread dates. Only the "Common Time Start" and "Common Time End" columns replace
        /// them.
        /// </summary>
        private DateTime m_CommonStart;
        private DateTime m_CommonEnd;
        private int m_TaskMode;
        private string m_TypeDescription;
        private int m_LogFlags;
        private int m_Priority;

        /// <summary>
        /// Each accessor below is marked NoInlining, so the JIT keeps every get and set as a real
        /// method call. Apart from that, each one only reads or writes its backing field, with no
        /// validation, conversion or change notification.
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
        public string Companies
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Companies; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Companies = value; }
        }
        public string ContactNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ContactNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ContactNames = value; }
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
        public DateTime CreationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CreationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CreationTime = value; }
        }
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
        public bool DocPosted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DocPosted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DocPosted = value; }
        }
        public bool DocPrinted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DocPrinted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DocPrinted = value; }
        }
        public bool DocRouted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DocRouted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DocRouted = value; }
        }
        public bool DocSaved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DocSaved; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DocSaved = value; }
        }
        public bool DownloadPictures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DownloadPictures; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DownloadPictures = value; }
        }
        public int Duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Duration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Duration = value; }
        }
        public DateTime End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_End; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_End = value; }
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
        public int Flags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Flags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Flags = value; }
        }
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
        public string HTMLBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HTMLBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HTMLBody = value; }
        }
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
        public DateTime LastModificationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LastModificationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LastModificationTime = value; }
        }
        /// <summary>
        /// Reads and writes the inherited m_IPMClass, not the m_MessageClass field declared here.
        /// It therefore returns "IPM.Activity" from initialize unless the row's "IPM Class" column
        /// supplies another value.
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
        public bool OriginatorDeliveryReportRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OriginatorDeliveryReportRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OriginatorDeliveryReportRequested = value; }
        }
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
        /// Follows the bit with value 1 in the row's "Flags" column and defaults to true. UnRead is
        /// a separate field that readJrnlProperties never sets, so the two are not kept in step
        /// here.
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
        public string RTFBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RTFBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RTFBody = value; }
        }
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
        public int Sensitivity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sensitivity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sensitivity = value; }
        }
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
        public DateTime Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Start; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Start = value; }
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
        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Type = value; }
        }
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
        public DateTime CommonStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CommonStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CommonStart = value; }
        }
        public DateTime CommonEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CommonEnd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CommonEnd = value; }
        }
        public int TaskMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TaskMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TaskMode = value; }
        }
        public string TypeDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TypeDescription; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TypeDescription = value; }
        }
        public int LogFlags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LogFlags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LogFlags = value; }
        }
        public int Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Priority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Priority = value; }
        }

        /// <summary>
        /// The order of steps matters. initialize must run first, because it overwrites every
        /// field; running it after the row is read would wipe the parsed values. readJrnlProperties
        /// runs before readAttachments and neither result is checked, so a null row still produces
        /// an item that holds only defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal JournalItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments)
        {
            this.initialize();
            // The item starts out marked as deleted. With deleted-item recovery switched on, it is
            // cleared only when checkIsDeleted returns false. With the option off, it is cleared.
            m_IsDeleted = true;
            // The id, row and table are stored as references, and the row and table are not
            // copied. Later changes to them by other holders are visible through these fields.
            m_msgID = p_msgID;
            m_msgDataRowObj = p_objDataRow;
            m_msgAttachments = p_Attachments;
            var isDeleted = PSTReaderManager.m_bRecoverDeletedItems ? this.checkIsDeleted(p_msgID) : false;
            if (!isDeleted)
            {
                m_IsDeleted = false;
            }
            // The boolean returned here is discarded. With a null row the method returns false at
            // once, every property keeps its initialize value, and construction continues to
            // readAttachments.
            readJrnlProperties(p_objDataRow);
            readAttachments(p_Attachments);
        }

        /// <summary>
        /// Sets every field to its starting value, including the inherited m_IPMClass. Most date
        /// fields get the same far-future value, parsed from one fixed string whose day and month
        /// are both 1, so month-first and day-first cultures read it the same under DateTime.Parse.
        /// Those fields keep that value whenever their column is absent, empty or unparseable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initialize()
        {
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
            m_Companies = null;
            m_ContactNames = null;
            m_ConversationIndex = null;
            m_ConversationTopic = null;
            // CreationTime and ReceivedTime instead default from the local clock. Today gives
            // midnight of the current date and Now gives the current time, so two items built
            // moments apart can differ in ReceivedTime.
            m_CreationTime = DateTime.Today;
            m_DeferredDeliveryTime = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_DeleteAfterSubmit = false;
            m_DocPosted = false;
            m_DocPrinted = false;
            m_DocRouted = false;
            m_DocSaved = false;
            m_DownloadPictures = false;
            m_Duration = 0;
            m_End = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_EntryID = null;
            m_ExpiryTime = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            // Flags and Importance both start at 1, and Read is set to true below. A row with no
            // "Flags" column therefore reports the item as read, with m_Flags equal to 1.
            m_Flags = 1;
            m_FlagDueBy = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_FlagIcon = 0;
            m_FlagRequest = null;
            m_FlagStatus = 0;
            m_HidePaperClip = false;
            m_HTMLBody = null;
            m_Importance = 1;
            // This inherited field is what MessageClass exposes. The m_MessageClass field set a
            // few lines down is a different field.
            m_IPMClass = "IPM.Activity";
            m_InternetCodepage = 0;
            m_LastModificationTime = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_MessageClass = null;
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
            m_ReceivedTime = System.DateTime.Now;
            m_RecipientReassignmentProhibited = false;
            m_ReminderOverrideDefault = false;
            m_ReminderPlaySound = false;
            m_ReminderSet = false;
            m_ReminderSoundFile = null;
            m_ReminderTime = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ReplyRecipientNames = null;
            m_RTFBody = null;
            m_SenderEmailAddress = null;
            m_SenderEmailType = null;
            m_SenderEntryID = null;
            m_SenderName = null;
            m_Sensitivity = 0;
            m_Sent = false;
            m_SentOn = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_SentOnBehalfOfEmailAddress = null;
            m_SentOnBehalfOfEmailType = null;
            m_SentOnBehalfOfEntryID = null;
            m_SentOnBehalfOfName = null;
            m_Size = 0;
            m_Start = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_Subject = null;
            m_Submitted = false;
            m_To = null;
            m_Type = null;
            m_UnRead = false;
            m_VotingOptions = null;
            m_VotingResponse = null;
            m_ReminderMinutesBeforeStart = 0;
            m_Private = false;
            m_CommonStart = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_CommonEnd = System.DateTime.Parse("1/1/4500 12:00:00 AM");
            m_TaskMode = 0;
            m_TypeDescription = null;
            m_LogFlags = 0;
            m_Priority = 0;
        }

        /// <summary>
        /// Walks every column of the row's table, reads that column's cell, and dispatches on the
        /// exact column name. Names that are not listed fall through the switch and are ignored.
        /// Each column is handled inside its own try, so a failed cast or parse on one column is
        /// swallowed and parsing continues with the next, leaving that field at its default.
        /// Returns false only for a null row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readJrnlProperties(DataRow p_objDataRow)
        {
            var skip = p_objDataRow == null;
            bool result;
            if (skip)
            {
                result = false;
            }
            else
            {
                foreach (DataColumn dataColumn in p_objDataRow.Table.Columns)
                {
                    try
                    {
                        // A cell is skipped when it is DBNull or its text is empty, so an empty
                        // cell never overwrites a default. For a byte-array cell, ToString returns
                        // the type name, which is never empty, so binary columns always reach the
                        // switch.
                        skip = p_objDataRow[dataColumn] == DBNull.Value || string.IsNullOrEmpty(p_objDataRow[dataColumn].ToString());
                        if (!skip)
                        {
                            string columnName = dataColumn.ColumnName;
                            // Matching uses ordinal, case-sensitive string comparison. A column
                            // whose name differs from a label here in any character, including
                            // spacing or capitals, is silently ignored.
                            switch (columnName)
                            {
                                case "PrAlternate Recipient Allowed":
                                    m_AlternateRecipientAllowed = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "BCC Addresses":
                                    m_BCC = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Billing Information":
                                    m_BillingInformation = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Plain Text Email Body":
                                    m_Body = p_objDataRow[dataColumn].ToString();
                                    break;
                                // int.Parse accepts only integer text in the current culture. A
                                // cell of "2" gives 2, but "2.0" or "two" throws, is caught, and
                                // leaves 0.
                                case "Body Format":
                                    m_BodyFormat = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Keywords":
                                    m_Categories = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "CC Addresses":
                                    m_CC = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Task Companies":
                                    m_Companies = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Contacts":
                                    m_Contacts = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Conversation Index":
                                    m_ConversationIndex = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Conversation Topic":
                                    m_ConversationTopic = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Creation Date":
                                    // Date cells go to DateTime.Parse with the current culture.
                                    // Text in a numeric slash form is read month-first or
                                    // day-first depending on that culture, and text it cannot read
                                    // throws, so the field keeps its default.
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_CreationTime = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "Journal DocPosted":
                                    m_DocPosted = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Journal DocPrinted":
                                    m_DocPrinted = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Journal DocRouted":
                                    m_DocRouted = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Journal DocSaved":
                                    m_DocSaved = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Journal Duration":
                                    m_Duration = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "End Time stamp":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_End = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                // The value is stored in FlagDueBy, not ReminderTime. ReminderTime
                                // is filled only by the "Reminder Time" case further down.
                                case "Appointment Reminder Time":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_FlagDueBy = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "PR_FLAG_ICON":
                                    m_FlagIcon = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "FollowUp":
                                    m_FlagRequest = p_objDataRow[dataColumn].ToString();
                                    break;
                                // Only two bits of the raw value are used. The bit with value 1 is
                                // copied into m_Flags and sets Read, and the bit with value 8 is
                                // copied into m_Flags and also sets m_Sent. For a raw value of 9,
                                // m_Flags becomes 9 and Read is true. For 6, m_Flags becomes 0 and
                                // Read is false, because bits 2 and 4 are dropped.
                                case "Flags":
                                    {
                                        int rawFlags = int.Parse(p_objDataRow[dataColumn].ToString());
                                        int msgFlags = 0;
                                        msgFlags = ((rawFlags & 1) == 1 ? (msgFlags | 1) : msgFlags);
                                        m_Read = ((rawFlags & 1) == 1);
                                        msgFlags = ((rawFlags & 8) == 8 ? (msgFlags | 8) : msgFlags);
                                        m_Sent = ((rawFlags & 8) != 8);
                                        m_Flags = msgFlags;
                                        break;
                                    }
                                case "Hide Attachments":
                                    m_HidePaperClip = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "HTML Email Body":
                                    // The cell must hold a byte array; otherwise the cast throws
                                    // and m_HTMLBody stays null. Encoding.Convert re-encodes the
                                    // bytes from ISO-8859-1 to UTF-8, and GetString decodes them
                                    // again, so each input byte becomes the character with the
                                    // same code. For example, byte 0xE9 becomes 'é'.
                                    m_HTMLBody = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding("iso-8859-1"), System.Text.Encoding.UTF8, (byte[])p_objDataRow[dataColumn]));
                                    break;
                                case "Importance Level":
                                    {
                                        // Text that is not an integer throws before the range
                                        // check and is swallowed. An integer outside 0 to 2, such
                                        // as 5, is skipped, so Importance keeps its default of 1.
                                        int importance = int.Parse(p_objDataRow[dataColumn].ToString());
                                        skip = (importance != 2 && importance != 1 && importance != 0);
                                        if (!skip)
                                        {
                                            m_Importance = importance;
                                        }
                                        break;
                                    }
                                case "Internet Code Page":
                                    m_InternetCodepage = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Modification Date":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_LastModificationTime = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "IPM Class":
                                    m_IPMClass = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Mileage":
                                    m_Mileage = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "No Aging":
                                    m_NoAging = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Global Delivery Report":
                                    m_OriginatorDeliveryReportRequested = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                // The label is compared character for character with the column
                                // name, so it must stay exactly as written for this column to be
                                // read.
                                case "Outllok Internal Version":
                                    m_OutlookInternalVersion = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Outlook Version":
                                    m_OutlookVersion = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Read Receipt":
                                    m_ReadReceiptRequested = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                // This column supplies the received-by display name. No case fills
                                // ReceivedByEntryID or either ReceivedOnBehalfOf field.
                                case "Outlook Recipient Structure Name":
                                    m_ReceivedByName = p_objDataRow[dataColumn].ToString();
                                    break;
                                // A parsable "Date" cell replaces the clock-based default that
                                // initialize gave ReceivedTime.
                                case "Date":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_ReceivedTime = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "Reassignment Prohibited":
                                    m_RecipientReassignmentProhibited = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Reminder Alarm":
                                    m_ReminderSet = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                case "Reminder Time":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_ReminderTime = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                // The raw bytes go to the inherited lzfuDecoder, and the string it
                                // writes to its out parameter becomes m_RTFBody. An exception from
                                // the cast or from the decoder is swallowed, and m_RTFBody stays
                                // null.
                                case "RTF Compressed Body":
                                    {
                                        string bodyText;
                                        this.lzfuDecoder((byte[])p_objDataRow[dataColumn], out bodyText);
                                        m_RTFBody = bodyText;
                                        break;
                                    }
                                // The "Second Sender" columns fill the Sender properties. The
                                // plain "Sender" columns below fill the SentOnBehalfOf properties.
                                case "Second Sender Address":
                                    m_SenderEmailAddress = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Second Sender Access Method":
                                    m_SenderEmailType = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Second Sender Structure":
                                    // BitConverter.ToString writes each byte as two upper-case hex
                                    // digits joined by dashes, and Replace removes the dashes. The
                                    // bytes 0x00, 0xAB, 0x10 therefore give "00AB10". A cell that
                                    // is not a byte array makes the cast throw, and the field
                                    // stays null.
                                    m_SenderEntryID = ((byte[])p_objDataRow[dataColumn] == null) ? "" : BitConverter.ToString((byte[])p_objDataRow[dataColumn]).Replace("-", "");
                                    break;
                                case "Second Sender Structure Name":
                                    m_SenderName = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Sensitivity":
                                    {
                                        // Only values 0 through 3 are stored. A cell of "7" leaves
                                        // the default 0, and non-integer text throws before the
                                        // check and is swallowed.
                                        int sensitivity = int.Parse(p_objDataRow[dataColumn].ToString());
                                        skip = (sensitivity != 3 && sensitivity != 0 && sensitivity != 1 && sensitivity != 2);
                                        if (!skip)
                                        {
                                            m_Sensitivity = sensitivity;
                                        }
                                        break;
                                    }
                                // A parsable "Submit date" replaces the far-future default of
                                // SentOn.
                                case "Submit date":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_SentOn = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "Sender Address":
                                    m_SentOnBehalfOfEmailAddress = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Sender Access Method":
                                    m_SentOnBehalfOfEmailType = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Sender Structure":
                                    // Uses the same hex conversion as the sender entry id, so the
                                    // same byte array gives the same dash-free upper-case string
                                    // here.
                                    m_SentOnBehalfOfEntryID = ((byte[])p_objDataRow[dataColumn] == null) ? "" : BitConverter.ToString((byte[])p_objDataRow[dataColumn]).Replace("-", "");
                                    break;
                                case "Sender Structure Name":
                                    m_SentOnBehalfOfName = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Message Size":
                                    // A size above int.MaxValue, or any non-integer text, throws
                                    // from int.Parse. The exception is swallowed, and Size stays
                                    // 0.
                                    m_Size = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Start Time stamp":
                                    skip = (p_objDataRow[dataColumn] == DBNull.Value || !(p_objDataRow[dataColumn].ToString() != ""));
                                    if (!skip)
                                    {
                                        m_Start = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    }
                                    break;
                                case "Email Subject":
                                    m_Subject = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Sent To Address":
                                    m_To = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Journal Entry Type":
                                    m_Type = p_objDataRow[dataColumn].ToString();
                                    break;
                                case "Reminder Minutes Before Appointment Start":
                                    m_ReminderMinutesBeforeStart = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Private flag":
                                    m_Private = (p_objDataRow[dataColumn].ToString() == "1");
                                    break;
                                // The common-time cases have no inner empty check; the test at the
                                // top of the loop already keeps DBNull and empty cells out.
                                // Unparseable text throws and leaves the default.
                                case "Common Time Start":
                                    m_CommonStart = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Common Time End":
                                    m_CommonEnd = System.DateTime.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Task Mode":
                                    m_TaskMode = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Journal Entry Type Description":
                                    m_TypeDescription = p_objDataRow[dataColumn].ToString();
                                    break;
                                // Stored as the whole integer with no masking, unlike the "Flags"
                                // case, which keeps only two bits.
                                case "Journal LogFlags":
                                    m_LogFlags = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                                case "Priority":
                                    m_Priority = int.Parse(p_objDataRow[dataColumn].ToString());
                                    break;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Reached for any non-null row, however many columns failed or were ignored, so
                // true means only that every column was visited.
                result = true;
            }
            return result;
        }
    }
}
