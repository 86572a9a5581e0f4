/*
 * Turns one recovered message row, plus its recipient and attachment tables, into an appointment
 * object with typed properties. The internal constructor first sets defaults through initialize,
 * then sets the deleted mark from PSTReaderManager.m_bRecoverDeletedItems and checkIsDeleted, then
 * calls readRecipients, readAppointmentProperties and readAttachments in that order.
 * readAppointmentProperties walks the row's columns and maps each known column name onto one or
 * two fields. Along the way it parses integers, "1"-style booleans, flag bits, dates and byte
 * arrays, and it skips any column whose conversion throws. The "Sent To Address" column relies on
 * the recipient list filled earlier to find the organizer. The public properties are plain
 * accessors over these fields, and MessageClass and Recipients read and write fields held by
 * GenericMessageItem.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Serializable lets runtime serialization write out this object's fields, including the
    /// inherited ones. Every value held here comes from initialize defaults, from the row parsed in
    /// the constructor, or from a property setter.
    /// </summary>
    [Serializable]
    public class AppointmentItem : GenericMessageItem
    {
        #region Appointment Properties
        /// <summary>
        /// Set to 0 by initialize. None of the column cases in readAppointmentProperties writes it,
        /// so within this class only initialize and the setter change it. The same holds for
        /// _Reserved5 below.
        /// </summary>
        private int m__Reserved4;
        public int _Reserved4
        {
            // NoInlining stops the JIT from inlining this accessor, so each get and set stays a
            // separate method call. Every accessor in this class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m__Reserved4; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m__Reserved4 = value; }
        }

        private int m__Reserved5;
        public int _Reserved5
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m__Reserved5; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m__Reserved5 = value; }
        }
        /// <summary>
        /// Filled from the "All Day Appointment" column. It becomes true only when the column text
        /// is exactly "1", so "True", "-1" or "01" all give false.
        /// </summary>
        private bool m_AllDayEvent;
        public bool AllDayEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AllDayEvent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AllDayEvent = value; }
        }

        /// <summary>
        /// Filled from the "PrAlternate Recipient Allowed" column with the same exact-"1" rule as
        /// the other boolean columns.
        /// </summary>
        private bool m_AlternateRecipientAllowed;
        public bool AlternateRecipientAllowed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AlternateRecipientAllowed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AlternateRecipientAllowed = value; }
        }

        private bool m_AutoForwarded;
        public bool AutoForwarded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AutoForwarded; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AutoForwarded = value; }
        }

        /// <summary>
        /// Filled from the "BCC Addresses" column, which also fills Resources. The two fields hold
        /// the same text after parsing.
        /// </summary>
        private string m_BCC;
        public string BCC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BCC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BCC = value; }
        }

        /// <summary>
        /// Filled from the "Billing Information" column as the column's string form. It stays null
        /// when the column is missing, DBNull or empty.
        /// </summary>
        private string m_BillingInformation;
        public string BillingInformation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BillingInformation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BillingInformation = value; }
        }

        /// <summary>
        /// Plain text from the "Plain Text Email Body" column. HTMLBody and RTFBody come from other
        /// columns and are parsed on their own, so any of the three can be null while the others
        /// are set.
        /// </summary>
        private string m_Body;
        public string Body
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Body; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Body = value; }
        }

        /// <summary>
        /// Raw integer from the "Body Format" column. No range is checked. A value that Int32.Parse
        /// rejects leaves the default of 0.
        /// </summary>
        private int m_BodyFormat;
        public int BodyFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BodyFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BodyFormat = value; }
        }

        /// <summary>
        /// Raw integer from the "Appointment Shows As" column. IntendedBusyStatus is read from a
        /// different column and is not derived from this one.
        /// </summary>
        private int m_BusyStatus;
        public int BusyStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_BusyStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_BusyStatus = value; }
        }

        /// <summary>
        /// Filled from the "Keywords" column, kept as one string without splitting.
        /// </summary>
        private string m_Categories;
        public string Categories
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Categories; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Categories = value; }
        }

        /// <summary>
        /// Filled from the "CC Addresses" column, which is also copied into OptionalAttendees.
        /// </summary>
        private string m_CC;
        public string CC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CC = value; }
        }

        /// <summary>
        /// Filled from the "Task Companies" column.
        /// </summary>
        private string m_Companies;
        public string Companies
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Companies; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Companies = value; }
        }

        /// <summary>
        /// True only when the "Appointment conference server allow external" column text is exactly
        /// "1".
        /// </summary>
        private bool m_ConferenceServerAllowExternal;
        public bool ConferenceServerAllowExternal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConferenceServerAllowExternal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConferenceServerAllowExternal = value; }
        }

        /// <summary>
        /// Holds the "Appointment Conference server password" column text exactly as read, with no
        /// conversion.
        /// </summary>
        private string m_ConferenceServerPassword;
        public string ConferenceServerPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConferenceServerPassword; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConferenceServerPassword = value; }
        }

        /// <summary>
        /// Filled from the "Contacts" column.
        /// </summary>
        private string m_Contacts;
        public string Contacts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Contacts; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Contacts = value; }
        }

        /// <summary>
        /// Filled from the "Conversation Index" column's ToString result. The companion
        /// ConversationTopic comes from "Conversation Topic".
        /// </summary>
        private string m_ConversationIndex;
        public string ConversationIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConversationIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConversationIndex = value; }
        }

        private string m_ConversationTopic;
        public string ConversationTopic
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ConversationTopic; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ConversationTopic = value; }
        }

        /// <summary>
        /// Starts as DateTime.Today, which is midnight of the current day. The "Creation Date"
        /// column replaces it only when the text parses and its year is greater than 1600.
        /// </summary>
        private DateTime m_CreationTime;
        public DateTime CreationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CreationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CreationTime = value; }
        }

        /// <summary>
        /// Defaults to the parsed literal used for most date fields in initialize. No column case
        /// writes it, so the setter is the only other source.
        /// </summary>
        private DateTime m_DeferredDeliveryTime;
        public DateTime DeferredDeliveryTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeferredDeliveryTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeferredDeliveryTime = value; }
        }

        private bool m_DeleteAfterSubmit;
        public bool DeleteAfterSubmit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DeleteAfterSubmit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DeleteAfterSubmit = value; }
        }

        private bool m_DownloadPictures;
        public bool DownloadPictures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_DownloadPictures; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_DownloadPictures = value; }
        }

        /// <summary>
        /// Integer from the "Appointment Duration" column. It is not checked against Start and End,
        /// so the three values can disagree.
        /// </summary>
        private int m_Duration;
        public int Duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Duration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Duration = value; }
        }

        /// <summary>
        /// From the "Appointment End" column. Unlike several other dates, it has no year-1600
        /// floor, so any text that DateTime.Parse accepts replaces the default.
        /// </summary>
        private DateTime m_End;
        public DateTime End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_End; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_End = value; }
        }

        /// <summary>
        /// Keeps the initialize default date, as do EndUTC and ExpiryTime below, because no column
        /// case assigns them.
        /// </summary>
        private DateTime m_EndInEndTimeZone;
        public DateTime EndInEndTimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_EndInEndTimeZone; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_EndInEndTimeZone = value; }
        }

        private DateTime m_EndUTC;
        public DateTime EndUTC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_EndUTC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_EndUTC = value; }
        }

        /// <summary>
        /// Starts null, and no column case fills it.
        /// </summary>
        private string m_EntryID;
        public string EntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_EntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_EntryID = value; }
        }

        private DateTime m_ExpiryTime;
        public DateTime ExpiryTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ExpiryTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ExpiryTime = value; }
        }

        /// <summary>
        /// Holds only bits 0x1 and 0x8 of the "Flags" column, as rebuilt in
        /// readAppointmentProperties. It starts as 1, which matches Read defaulting to true.
        /// </summary>
        private int m_Flags;
        public int Flags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Flags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Flags = value; }
        }

        /// <summary>
        /// Filled from the "Appointment Reminder Time" column with the year-1600 floor.
        /// ReminderTime has its own "Reminder Time" column.
        /// </summary>
        private DateTime m_FlagDueBy;
        public DateTime FlagDueBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagDueBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagDueBy = value; }
        }

        /// <summary>
        /// Integer from the "PR_FLAG_ICON" column.
        /// </summary>
        private int m_FlagIcon;
        public int FlagIcon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagIcon = value; }
        }

        /// <summary>
        /// Text from the "FollowUp" column.
        /// </summary>
        private string m_FlagRequest;
        public string FlagRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagRequest; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagRequest = value; }
        }

        private int m_FlagStatus;
        public int FlagStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FlagStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FlagStatus = value; }
        }

        private bool m_ForceUpdateToAllAttendees;
        public bool ForceUpdateToAllAttendees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ForceUpdateToAllAttendees; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ForceUpdateToAllAttendees = value; }
        }

        private string m_GlobalAppointmentID;
        public string GlobalAppointmentID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_GlobalAppointmentID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_GlobalAppointmentID = value; }
        }

        private bool m_HidePaperClip;
        public bool HidePaperClip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HidePaperClip; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HidePaperClip = value; }
        }

        /// <summary>
        /// Decoded from the "HTML Email Body" byte column. The bytes are always treated as
        /// ISO-8859-1, whatever InternetCodepage holds.
        /// </summary>
        private string m_HTMLBody;
        public string HTMLBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_HTMLBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_HTMLBody = value; }
        }

        /// <summary>
        /// Starts at 1. The "Importance Level" column replaces it only with 0, 1 or 2, so any other
        /// number leaves 1 in place.
        /// </summary>
        private int m_Importance;
        public int Importance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Importance; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Importance = value; }
        }

        /// <summary>
        /// Stored from the "Internet Code Page" column. Parsing in this class does not use it.
        /// </summary>
        private int m_InternetCodepage;
        public int InternetCodepage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_InternetCodepage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_InternetCodepage = value; }
        }

        /// <summary>
        /// True only when "Appointment Is Online Meeting" is exactly "1". IsRecurring below follows
        /// the same rule with "Appointment Is Recurring".
        /// </summary>
        private bool m_IsOnlineMeeting;
        public bool IsOnlineMeeting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IsOnlineMeeting; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IsOnlineMeeting = value; }
        }

        private bool m_IsRecurring;
        public bool IsRecurring
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IsRecurring; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IsRecurring = value; }
        }

        /// <summary>
        /// Starts as DateTime.Now, which includes the time of day. "Modification Date" replaces it
        /// with any parseable date, with no year floor.
        /// </summary>
        private DateTime m_LastModificationTime;
        public DateTime LastModificationTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_LastModificationTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_LastModificationTime = value; }
        }

        /// <summary>
        /// Text from the "Appointment Location" column.
        /// </summary>
        private string m_Location;
        public string Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Location; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Location = value; }
        }

        /// <summary>
        /// Raw integer from the "Appointment Meeting Status" column.
        /// </summary>
        private int m_MeetingStatus;
        public int MeetingStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MeetingStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MeetingStatus = value; }
        }

        private string m_MeetingWorkspaceURL;
        public string MeetingWorkspaceURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MeetingWorkspaceURL; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MeetingWorkspaceURL = value; }
        }

        /// <summary>
        /// Has no field of its own. It reads and writes the inherited m_IPMClass, which initialize
        /// sets to "IPM.Appointment" and the "IPM Class" column may overwrite.
        /// </summary>
        public string MessageClass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IPMClass; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IPMClass = value; }
        }

        private string m_Mileage;
        public string Mileage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Mileage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Mileage = value; }
        }

        /// <summary>
        /// Starts false, and no column case sets it.
        /// </summary>
        private bool m_Modified;
        public bool Modified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Modified; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Modified = value; }
        }

        /// <summary>
        /// NetMeeting fields come from the "Appointment net meeting ..." columns. The booleans use
        /// the exact-"1" rule, and NetMeetingType uses Int32.Parse.
        /// </summary>
        private bool m_NetMeetingAutoStart;
        public bool NetMeetingAutoStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetMeetingAutoStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetMeetingAutoStart = value; }
        }

        private string m_NetMeetingDocPathName;
        public string NetMeetingDocPathName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetMeetingDocPathName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetMeetingDocPathName = value; }
        }

        private string m_NetMeetingOrganizerAlias;
        public string NetMeetingOrganizerAlias
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetMeetingOrganizerAlias; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetMeetingOrganizerAlias = value; }
        }

        private string m_NetMeetingServer;
        public string NetMeetingServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetMeetingServer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetMeetingServer = value; }
        }

        /// <summary>
        /// Written during parsing through the NetMeetingType property rather than the field. The
        /// setter is a plain assignment, so the result is the same.
        /// </summary>
        private int m_NetMeetingType;
        public int NetMeetingType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetMeetingType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetMeetingType = value; }
        }

        private string m_NetShowURL;
        public string NetShowURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NetShowURL; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NetShowURL = value; }
        }

        private bool m_NoAging;
        public bool NoAging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoAging; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoAging = value; }
        }

        /// <summary>
        /// Copy of the "CC Addresses" column, the same text as CC.
        /// </summary>
        private string m_OptionalAttendees;
        public string OptionalAttendees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OptionalAttendees; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OptionalAttendees = value; }
        }

        /// <summary>
        /// Not read from a column of its own. While "Sent To Address" is parsed, it takes the Name
        /// of the first recipient entry whose flags have bit 0x2 set.
        /// </summary>
        private string m_Organizer;
        public string Organizer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Organizer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Organizer = value; }
        }

        private bool m_OriginatorDeliveryReportRequested;
        public bool OriginatorDeliveryReportRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OriginatorDeliveryReportRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OriginatorDeliveryReportRequested = value; }
        }

        /// <summary>
        /// Filled from the column spelled "Outllok Internal Version". A row whose column uses any
        /// other spelling leaves the default of 0.
        /// </summary>
        private int m_OutlookInternalVersion;
        public int OutlookInternalVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookInternalVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookInternalVersion = value; }
        }

        private string m_OutlookVersion;
        public string OutlookVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OutlookVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_OutlookVersion = value; }
        }

        /// <summary>
        /// Starts true. When a "Flags" column is present, it follows bit 0x1 of that value.
        /// </summary>
        private bool m_Read;
        public bool Read
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Read; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Read = value; }
        }

        private bool m_ReadReceiptRequested;
        public bool ReadReceiptRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReadReceiptRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReadReceiptRequested = value; }
        }

        /// <summary>
        /// The ReceivedBy and ReceivedOnBehalfOf entry-id fields start null and are not filled from
        /// the row.
        /// </summary>
        private string m_ReceivedByEntryID;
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
        private string m_ReceivedByName;
        public string ReceivedByName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedByName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedByName = value; }
        }

        private string m_ReceivedOnBehalfOfEntryID;
        public string ReceivedOnBehalfOfEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedOnBehalfOfEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedOnBehalfOfEntryID = value; }
        }

        private string m_ReceivedOnBehalfOfName;
        public string ReceivedOnBehalfOfName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedOnBehalfOfName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedOnBehalfOfName = value; }
        }

        /// <summary>
        /// Starts as today at midnight. The "Date" column replaces it only when the parsed year is
        /// greater than 1600.
        /// </summary>
        private DateTime m_ReceivedTime;
        public DateTime ReceivedTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReceivedTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReceivedTime = value; }
        }

        /// <summary>
        /// Exposes the inherited m_Recipients list, which readRecipients fills in the constructor.
        /// Parsing casts each element to DistListEntry, so a setter that stores other element types
        /// makes the "Sent To Address" step throw, and that step is then skipped.
        /// </summary>
        public ArrayList Recipients
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Recipients; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Recipients = value; }
        }

        /// <summary>
        /// True only when "Reassignment Prohibited" is exactly "1".
        /// </summary>
        private bool m_RecipientReassignmentProhibited;
        public bool RecipientReassignmentProhibited
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecipientReassignmentProhibited; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecipientReassignmentProhibited = value; }
        }

        /// <summary>
        /// Integer from "Reminder Minutes Before Appointment Start". It is not used to compute
        /// ReminderTime.
        /// </summary>
        private int m_ReminderMinutesBeforeStart;
        public int ReminderMinutesBeforeStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderMinutesBeforeStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderMinutesBeforeStart = value; }
        }

        private bool m_ReminderOverrideDefault;
        public bool ReminderOverrideDefault
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderOverrideDefault; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderOverrideDefault = value; }
        }

        private bool m_ReminderPlaySound;
        public bool ReminderPlaySound
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderPlaySound; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderPlaySound = value; }
        }

        /// <summary>
        /// Filled from the "Reminder Alarm" column with the exact-"1" rule.
        /// </summary>
        private bool m_ReminderSet;
        public bool ReminderSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderSet; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderSet = value; }
        }

        /// <summary>
        /// The sound file, play-sound and override-default reminder fields keep their initialize
        /// values, because no column case writes them.
        /// </summary>
        private string m_ReminderSoundFile;
        public string ReminderSoundFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderSoundFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderSoundFile = value; }
        }

        /// <summary>
        /// From the "Reminder Time" column, accepted only when the year is greater than 1600.
        /// </summary>
        private DateTime m_ReminderTime;
        public DateTime ReminderTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReminderTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReminderTime = value; }
        }

        private string m_ReplyRecipientNames;
        public string ReplyRecipientNames
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyRecipientNames; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyRecipientNames = value; }
        }

        private DateTime m_ReplyTime;
        public DateTime ReplyTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyTime = value; }
        }

        /// <summary>
        /// Built while parsing "Sent To Address". It holds the semicolon-split To entries that
        /// differ from Organizer, joined with ";".
        /// </summary>
        private string m_RequiredAttendees;
        public string RequiredAttendees
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RequiredAttendees; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RequiredAttendees = value; }
        }

        /// <summary>
        /// Copy of the "BCC Addresses" column, the same text as BCC.
        /// </summary>
        private string m_Resources;
        public string Resources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Resources; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Resources = value; }
        }

        private bool m_ResponseRequested;
        public bool ResponseRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ResponseRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ResponseRequested = value; }
        }

        /// <summary>
        /// Written from "Appointment response status" through the property setter.
        /// </summary>
        private int m_ResponseStatus;
        public int ResponseStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ResponseStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ResponseStatus = value; }
        }

        /// <summary>
        /// Result string that lzfuDecoder produces from the "RTF Compressed Body" byte column.
        /// </summary>
        private string m_RTFBody;
        public string RTFBody
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RTFBody; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RTFBody = value; }
        }

        /// <summary>
        /// True only when "Appointment send as ICal" is exactly "1".
        /// </summary>
        private bool m_SendAsICal;
        public bool SendAsICal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SendAsICal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SendAsICal = value; }
        }

        /// <summary>
        /// The four Sender fields come from the "Second Sender ..." columns. SenderEntryID is
        /// stored as a hex string with no separators.
        /// </summary>
        private string m_SenderEmailAddress;
        public string SenderEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailAddress = value; }
        }

        private string m_SenderEmailType;
        public string SenderEmailType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEmailType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEmailType = value; }
        }

        private string m_SenderEntryID;
        public string SenderEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderEntryID = value; }
        }

        private string m_SenderName;
        public string SenderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SenderName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SenderName = value; }
        }

        /// <summary>
        /// Starts at 0. The "Sensitivity" column replaces it only with 0, 1, 2 or 3.
        /// </summary>
        private int m_Sensitivity;
        public int Sensitivity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sensitivity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sensitivity = value; }
        }

        /// <summary>
        /// Starts true. A "Flags" value with bit 0x8 set turns it false, so it is the inverse of
        /// that bit.
        /// </summary>
        private bool m_Sent;
        public bool Sent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Sent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Sent = value; }
        }

        /// <summary>
        /// Starts as today at midnight. The "Submit date" column replaces it when the parsed year
        /// is greater than 1600.
        /// </summary>
        private DateTime m_SentOn;
        public DateTime SentOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOn = value; }
        }

        /// <summary>
        /// The four SentOnBehalfOf fields come from the "Sender ..." columns without "Second".
        /// SentOnBehalfOfEntryID is stored as hex.
        /// </summary>
        private string m_SentOnBehalfOfEmailAddress;
        public string SentOnBehalfOfEmailAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEmailAddress; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEmailAddress = value; }
        }

        private string m_SentOnBehalfOfEmailType;
        public string SentOnBehalfOfEmailType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEmailType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEmailType = value; }
        }

        private string m_SentOnBehalfOfEntryID;
        public string SentOnBehalfOfEntryID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfEntryID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfEntryID = value; }
        }

        private string m_SentOnBehalfOfName;
        public string SentOnBehalfOfName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SentOnBehalfOfName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SentOnBehalfOfName = value; }
        }

        /// <summary>
        /// Integer from the "Message Size" column. Text outside the Int32 range makes Int32.Parse
        /// throw, and the 0 default stays.
        /// </summary>
        private int m_Size;
        public int Size
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Size; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Size = value; }
        }

        /// <summary>
        /// From the "Appointment Start" column, with no year floor.
        /// </summary>
        private DateTime m_Start;
        public DateTime Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Start; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Start = value; }
        }

        /// <summary>
        /// Keeps the default date, since no column case assigns it.
        /// </summary>
        private DateTime m_StartInStartTimeZone;
        public DateTime StartInStartTimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_StartInStartTimeZone; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_StartInStartTimeZone = value; }
        }

        /// <summary>
        /// Starts as DateTime.Today, unlike Start, which starts at the far literal date. No column
        /// case assigns it.
        /// </summary>
        private DateTime m_StartUTC;
        public DateTime StartUTC
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_StartUTC; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_StartUTC = value; }
        }

        /// <summary>
        /// Text from the "Email Subject" column.
        /// </summary>
        private string m_Subject;
        public string Subject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Subject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Subject = value; }
        }

        /// <summary>
        /// Submitted and UnRead start false, and no column case sets them. UnRead is not kept in
        /// step with Read.
        /// </summary>
        private bool m_Submitted;
        public bool Submitted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Submitted; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Submitted = value; }
        }

        /// <summary>
        /// Raw "Sent To Address" text. It is later split on ';' to build RequiredAttendees.
        /// </summary>
        private string m_To;
        public string To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_To; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_To = value; }
        }

        private bool m_UnRead;
        public bool UnRead
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_UnRead; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_UnRead = value; }
        }

        /// <summary>
        /// VotingOptions and VotingResponse start null and are not read from the row.
        /// </summary>
        private string m_VotingOptions;
        public string VotingOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_VotingOptions; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_VotingOptions = value; }
        }

        private string m_VotingResponse;
        public string VotingResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_VotingResponse; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_VotingResponse = value; }
        }

        /// <summary>
        /// True only when "Appointment meeting request was sent" is exactly "1".
        /// </summary>
        private bool m_MeetingRequestWasSent;
        public bool MeetingRequestWasSent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MeetingRequestWasSent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MeetingRequestWasSent = value; }
        }

        /// <summary>
        /// Integer from the "Label For Appointment" column.
        /// </summary>
        private int m_ApptColor;
        public int ApptColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptColor = value; }
        }

        /// <summary>
        /// Integer from the "Intended busy status" column.
        /// </summary>
        private int m_IntendedBusyStatus;
        public int IntendedBusyStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_IntendedBusyStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_IntendedBusyStatus = value; }
        }

        /// <summary>
        /// The counter-proposal fields come from the "Appointment counter proposal ..." and
        /// "Appointment proposal number" columns.
        /// </summary>
        private int m_ApptCounterProposalDuration;
        public int ApptCounterProposalDuration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptCounterProposalDuration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptCounterProposalDuration = value; }
        }

        /// <summary>
        /// Raw integer from the column spelled "Appointment auxillary flags". No bits are picked
        /// apart here.
        /// </summary>
        private int m_ApptAuxFlags;
        public int ApptAuxFlags
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptAuxFlags; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptAuxFlags = value; }
        }

        private bool m_ApptCounterProposal;
        public bool ApptCounterProposal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptCounterProposal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptCounterProposal = value; }
        }

        private int m_ApptProposalNum;
        public int ApptProposalNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptProposalNum; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptProposalNum = value; }
        }

        /// <summary>
        /// True only when "Appointment allow new time proposal" is exactly "1".
        /// </summary>
        private bool m_AllowNewTimeProposal;
        public bool AllowNewTimeProposal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AllowNewTimeProposal; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AllowNewTimeProposal = value; }
        }

        /// <summary>
        /// Integer from "Appointment Recurrence type". It is kept independent of IsRecurring.
        /// </summary>
        private int m_RecurrenceType;
        public int RecurrenceType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecurrenceType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecurrenceType = value; }
        }

        /// <summary>
        /// Text from the "Appointment Recurrence Description" column.
        /// </summary>
        private string m_RecurrencePattern;
        public string RecurrencePattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecurrencePattern; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecurrencePattern = value; }
        }

        /// <summary>
        /// Hex text of the "Appointment Recurrence" byte column with the dashes removed. For
        /// example, bytes 04 30 become "0430".
        /// </summary>
        private string m_RecurrenceState;
        public string RecurrenceState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_RecurrenceState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_RecurrenceState = value; }
        }

        /// <summary>
        /// Text from the "Time Zone" column. It is not applied to any of the date fields.
        /// </summary>
        private string m_TimeZone;
        public string TimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TimeZone; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TimeZone = value; }
        }

        /// <summary>
        /// ClipStart and ClipEnd come from "Recurrence Start Time" and "Recurrence End Time"
        /// without a year floor.
        /// </summary>
        private DateTime m_ClipStart;
        public DateTime ClipStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ClipStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ClipStart = value; }
        }

        private DateTime m_ClipEnd;
        public DateTime ClipEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ClipEnd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ClipEnd = value; }
        }

        /// <summary>
        /// Integer from "Appointment ApptUnsendableRecips".
        /// </summary>
        private int m_ApptUnsendableRecips;
        public int ApptUnsendableRecips
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ApptUnsendableRecips; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ApptUnsendableRecips = value; }
        }

        /// <summary>
        /// Integer from "Appointment auto start when".
        /// </summary>
        private int m_AutoStartWhen;
        public int AutoStartWhen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AutoStartWhen; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AutoStartWhen = value; }
        }

        /// <summary>
        /// Integer from "Appointment sequence number".
        /// </summary>
        private int m_AppointmentSequenceNumber;
        public int AppointmentSequenceNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_AppointmentSequenceNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_AppointmentSequenceNumber = value; }
        }

        /// <summary>
        /// CommonStart and CommonEnd come from "Common Time Start" and "Common Time End" without a
        /// year floor.
        /// </summary>
        private DateTime m_CommonStart;
        public DateTime CommonStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CommonStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CommonStart = value; }
        }

        private DateTime m_CommonEnd;
        public DateTime CommonEnd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CommonEnd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CommonEnd = value; }
        }

        /// <summary>
        /// Integer from the "Task Mode" column.
        /// </summary>
        private int m_TaskMode;
        public int TaskMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TaskMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TaskMode = value; }
        }

        /// <summary>
        /// True only when "Reply Requested" is exactly "1".
        /// </summary>
        private bool m_ReplyRequested;
        public bool ReplyRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ReplyRequested; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ReplyRequested = value; }
        }
        #endregion Appointment Properties

        /// <summary>
        /// Builds the item in a fixed order: defaults first, then the deleted mark, then
        /// recipients, properties and attachments. It ignores the boolean that
        /// readAppointmentProperties returns, so a null row still yields an item holding only
        /// defaults and recipient and attachment data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AppointmentItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments, DataTable p_Recipients)
        {
            // Must run before any reader. Calling it afterwards would reset values already parsed
            // back to their defaults.
            initialize();
            // The item starts out marked as deleted. The mark is cleared only when
            // PSTReaderManager.m_bRecoverDeletedItems is true and checkIsDeleted returns false for
            // this message id, or when that switch is off.
            this.m_IsDeleted = true;
            // The message id, the row and the attachment table are stored in inherited fields.
            // p_Recipients is only passed on and is not kept here.
            this.m_msgID = p_msgID;
            this.m_msgDataRowObj = p_objDataRow;
            this.m_msgAttachments = p_Attachments;
            if (PSTReaderManager.m_bRecoverDeletedItems == true)
            {
                if (checkIsDeleted(p_msgID) == false)
                {
                    this.m_IsDeleted = false;
                }
            }
            else
                this.m_IsDeleted = false;
            // readRecipients must come before readAppointmentProperties, because the "Sent To
            // Address" case scans m_Recipients to find the organizer. Swapping the two calls would
            // leave Organizer and RequiredAttendees unset.
            readRecipients(p_Recipients);
            readAppointmentProperties(p_objDataRow);
            // Attachments are read last, from the same table stored above.
            readAttachments(p_Attachments);
        }

        /// <summary>
        /// Gives fields known starting values so that columns missing from the row fall back to
        /// them. Some defaults are not zero: Flags 1, Importance 1, Read true, Sent true, several
        /// "today" dates and a shared far literal date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void initialize()
        {
            // Numeric and string fields start at 0 or null. Parsing replaces them only when the
            // matching column holds a non-empty value that converts.
            m__Reserved4 = 0;
            m__Reserved5 = 0;
            m_AllDayEvent = false;
            m_AlternateRecipientAllowed = false;
            m_AutoForwarded = false;
            m_BCC = null;
            m_BillingInformation = null;
            m_Body = null;
            m_BodyFormat = 0;
            m_BusyStatus = 0;
            m_Categories = null;
            m_CC = null;
            m_Companies = null;
            m_ConferenceServerAllowExternal = false;
            m_ConferenceServerPassword = null;
            m_ConversationIndex = null;
            m_ConversationTopic = null;
            // DateTime.Today carries no time of day. The same default goes to ReceivedTime, SentOn
            // and StartUTC.
            m_CreationTime = DateTime.Today;
            // Each use parses the same literal again. Its day and month are both 1, so month-first
            // and day-first culture orders give the same date.
            m_DeferredDeliveryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_DeleteAfterSubmit = false;
            m_DownloadPictures = false;
            m_Duration = 0;
            m_End = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_EndInEndTimeZone = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_EndUTC = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_EntryID = null;
            m_ExpiryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            // A value of 1 means bit 0x1 is set, which matches Read starting true below.
            m_Flags = 1;
            m_FlagDueBy = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_FlagIcon = 0;
            m_FlagRequest = null;
            m_FlagStatus = 0;
            m_ForceUpdateToAllAttendees = false;
            m_GlobalAppointmentID = null;
            m_HidePaperClip = false;
            m_HTMLBody = null;
            // The Importance Level check accepts 0, 1 or 2, so this default stays when the column
            // holds anything else.
            m_Importance = 1;
            // The default class for this item. The "IPM Class" column overwrites it whenever
            // present and non-empty.
            m_IPMClass = "IPM.Appointment";
            m_InternetCodepage = 0;
            m_IsOnlineMeeting = false;
            m_IsRecurring = false;
            // DateTime.Now includes the current time, unlike the Today defaults around it.
            m_LastModificationTime = DateTime.Now;
            m_Location = null;
            m_MeetingStatus = 0;
            m_MeetingWorkspaceURL = null;
            m_Mileage = null;
            m_Modified = false;
            m_NetMeetingAutoStart = false;
            m_NetMeetingDocPathName = null;
            m_NetMeetingOrganizerAlias = null;
            m_NetMeetingServer = null;
            m_NetMeetingType = 0;
            m_NetShowURL = null;
            m_NoAging = false;
            m_OptionalAttendees = null;
            m_Organizer = null;
            m_OriginatorDeliveryReportRequested = false;
            m_OutlookInternalVersion = 0;
            m_OutlookVersion = null;
            // Read and Sent both start true, and only the "Flags" column changes them.
            m_Read = true;
            m_ReadReceiptRequested = false;
            m_ReceivedByEntryID = null;
            m_ReceivedByName = null;
            m_ReceivedOnBehalfOfEntryID = null;
            m_ReceivedOnBehalfOfName = null;
            m_ReceivedTime = DateTime.Today;
            m_RecipientReassignmentProhibited = false;
            m_ReminderMinutesBeforeStart = 0;
            m_ReminderOverrideDefault = false;
            m_ReminderPlaySound = false;
            m_ReminderSet = false;
            m_ReminderSoundFile = null;
            m_ReminderTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ReplyRecipientNames = null;
            m_ReplyTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_RequiredAttendees = null;
            m_Resources = null;
            m_ResponseRequested = false;
            m_ResponseStatus = 0;
            m_RTFBody = null;
            m_SendAsICal = false;
            m_SenderEmailAddress = null;
            m_SenderEmailType = null;
            m_SenderEntryID = null;
            m_SenderName = null;
            m_Sensitivity = 0;
            m_Sent = true;
            m_SentOn = DateTime.Today;
            m_SentOnBehalfOfEmailAddress = null;
            m_SentOnBehalfOfEmailType = null;
            m_SentOnBehalfOfEntryID = null;
            m_SentOnBehalfOfName = null;
            m_Size = 0;
            m_Start = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_StartInStartTimeZone = DateTime.Parse("1/1/4500 12:00:00 AM");
            // Differs from Start, which defaults to the far literal date at the line above.
            m_StartUTC = DateTime.Today;
            m_Subject = null;
            m_Submitted = false;
            m_To = null;
            m_UnRead = false;
            m_VotingOptions = null;
            m_VotingResponse = null;
            m_MeetingRequestWasSent = false;
            m_ApptColor = 0;
            m_IntendedBusyStatus = 0;
            m_ApptCounterProposalDuration = 0;
            m_ApptAuxFlags = 0;
            m_ApptCounterProposal = false;
            m_ApptProposalNum = 0;
            m_AllowNewTimeProposal = false;
            m_RecurrenceType = 0;
            m_RecurrencePattern = null;
            m_RecurrenceState = null;
            m_TimeZone = null;
            m_ClipStart = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ClipEnd = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_ApptUnsendableRecips = 0;
            m_AutoStartWhen = 0;
            m_AppointmentSequenceNumber = 0;
            m_CommonStart = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_CommonEnd = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_TaskMode = 0;
            m_ReplyRequested = false;
        }

        /// <summary>
        /// Walks every column of the row's table and switches on the column name. Names not listed
        /// fall through with no effect. Each column has its own try block, so a bad value only
        /// loses that one field. It returns false only for a null row and true otherwise, even when
        /// every column failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool readAppointmentProperties(DataRow p_objDataRow)
        {
            if (p_objDataRow == null)
                return false;
            // The columns come from p_objDataRow.Table, so the set of names checked depends on how
            // that table was built.
            foreach (DataColumn dc in p_objDataRow.Table.Columns)
            {
                // The empty catch below means parse, cast and lookup errors in one column leave
                // that field at its current value, and the loop moves on to the next column.
                try
                {
                    // Skips DBNull and empty text. A byte[] value's ToString is its type name,
                    // which is never empty, so binary columns always pass this check.
                    if (p_objDataRow[dc] != System.DBNull.Value && !string.IsNullOrEmpty(p_objDataRow[dc].ToString()))
                    {
                        switch (dc.ColumnName)
                        {
                            #region | PR_
                            case "All Day Appointment":
                                // Boolean columns are true only for the exact text "1". A stored
                                // bool true would print as "True" and map to false.
                                m_AllDayEvent = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "PrAlternate Recipient Allowed":
                                m_AlternateRecipientAllowed = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Billing Information":
                                m_BillingInformation = p_objDataRow[dc].ToString();
                                break;
                            case "Plain Text Email Body":
                                m_Body = p_objDataRow[dc].ToString();
                                break;
                            case "Body Format":
                                // Int32.Parse throws on non-numeric or out-of-range text. The
                                // catch then keeps the initialize default, here 0.
                                m_BodyFormat = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Shows As":
                                m_BusyStatus = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Keywords":
                                m_Categories = p_objDataRow[dc].ToString();
                                break;
                            case "Task Companies":
                                m_Companies = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment conference server allow external":
                                m_ConferenceServerAllowExternal = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment Conference server password":
                                m_ConferenceServerPassword = p_objDataRow[dc].ToString();
                                break;
                            case "Contacts":
                                m_Contacts = p_objDataRow[dc].ToString();
                                break;
                            case "Conversation Index":
                                m_ConversationIndex = p_objDataRow[dc].ToString();
                                break;
                            case "Conversation Topic":
                                m_ConversationTopic = p_objDataRow[dc].ToString();
                                break;
                            case "Creation Date":
                                // The DBNull and empty tests repeat the outer filter and always
                                // pass here. Only dates with a year above 1600 replace the Today
                                // default, so "1/1/1601" is kept and a year-1600 value is not.
                                if (!(p_objDataRow[dc] == System.DBNull.Value || p_objDataRow[dc].ToString() == "") &&
                                    DateTime.Parse(p_objDataRow[dc].ToString()).Year > 1600)
                                    m_CreationTime = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Duration":
                                m_Duration = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment End":
                                // No year floor here. Unparseable text throws, and End keeps the
                                // literal default.
                                m_End = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Reminder Time":
                                // This column writes FlagDueBy, not ReminderTime. It has the same
                                // year-above-1600 rule as the other dates.
                                if (!(p_objDataRow[dc] == System.DBNull.Value || p_objDataRow[dc].ToString() == "") &&
                                    DateTime.Parse(p_objDataRow[dc].ToString()).Year > 1600)
                                    m_FlagDueBy = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "PR_FLAG_ICON":
                                m_FlagIcon = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "FollowUp":
                                m_FlagRequest = p_objDataRow[dc].ToString();
                                break;
                            case "Flags":
                                // Keeps only two bits. For example, 9 (0x9) gives m_Flags 9, Read
                                // true and Sent false. A value of 2 gives m_Flags 0, Read false
                                // and Sent true. Any other bits are dropped.
                                int temp_Flags = Int32.Parse(p_objDataRow[dc].ToString());
                                int nFlags = 0;
                                nFlags = (temp_Flags & 0x00000001) == 0X00000001 ? nFlags | 0X00000001 : nFlags;
                                m_Read = (temp_Flags & 0x00000001) == 0X00000001 ? true : false;
                                nFlags = (temp_Flags & 0x00000008) == 0x00000008 ? nFlags | 0X00000008 : nFlags;
                                m_Sent = (temp_Flags & 0x00000008) == 0x00000008 ? false : true;
                                m_Flags = nFlags;
                                break;
                            case "Hide Attachments":
                                m_HidePaperClip = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "HTML Email Body":
                                // Casts the value to byte[] and converts it from ISO-8859-1 to
                                // UTF-8 bytes before decoding, which maps each byte to the
                                // character with that code. A value that is not byte[] throws, and
                                // HTMLBody stays null.
                                m_HTMLBody = Encoding.UTF8.GetString(Encoding.Convert(Encoding.GetEncoding("iso-8859-1"), Encoding.UTF8, (byte[])p_objDataRow[dc]));
                                break;
                            case "Importance Level":
                                int temp_Importance = Int32.Parse(p_objDataRow[dc].ToString());
                                // For example, 5 leaves Importance at its default of 1, while 0
                                // replaces it.
                                if (temp_Importance == 2 || temp_Importance == 1 || temp_Importance == 0)
                                    m_Importance = temp_Importance;
                                break;
                            case "Internet Code Page":
                                m_InternetCodepage = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Is Online Meeting":
                                m_IsOnlineMeeting = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment Is Recurring":
                                m_IsRecurring = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Modification Date":
                                // Unlike the other date cases, there is no year floor, so any
                                // parseable date replaces the DateTime.Now default.
                                if (p_objDataRow[dc] != System.DBNull.Value && p_objDataRow[dc].ToString() != "")
                                    m_LastModificationTime = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Location":
                                m_Location = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment Meeting Status":
                                m_MeetingStatus = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "IPM Class":
                                // Overwrites the "IPM.Appointment" default with the row's class
                                // text.
                                m_IPMClass = p_objDataRow[dc].ToString();
                                break;
                            case "Mileage":
                                m_Mileage = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment net meeting auto start":
                                m_NetMeetingAutoStart = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment net meeting document pathname":
                                m_NetMeetingDocPathName = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment net meeting organizer alias":
                                m_NetMeetingOrganizerAlias = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment net meeting server":
                                m_NetMeetingServer = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment net meeting type":
                                // Goes through the property setter, which is a plain field
                                // assignment.
                                NetMeetingType = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment net show URL":
                                m_NetShowURL = p_objDataRow[dc].ToString();
                                break;
                            case "No Aging":
                                m_NoAging = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "CC Addresses":
                                // One column feeds two fields, so OptionalAttendees and CC end up
                                // equal.
                                m_OptionalAttendees = p_objDataRow[dc].ToString();
                                m_CC = p_objDataRow[dc].ToString();
                                break;
                            case "Global Delivery Report":
                                m_OriginatorDeliveryReportRequested = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Outllok Internal Version":
                                // Matches the column name exactly as spelled here.
                                m_OutlookInternalVersion = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Outlook Version":
                                m_OutlookVersion = p_objDataRow[dc].ToString();
                                break;
                            case "Read Receipt":
                                m_ReadReceiptRequested = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Outlook Recipient Structure Name":
                                m_ReceivedByName = p_objDataRow[dc].ToString();
                                break;
                            case "Date":
                                // This "Date" column feeds ReceivedTime, using the year-above-1600
                                // rule.
                                if (!(p_objDataRow[dc] == System.DBNull.Value || p_objDataRow[dc].ToString() == "") &&
                                       DateTime.Parse(p_objDataRow[dc].ToString()).Year > 1600)
                                    m_ReceivedTime = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Reassignment Prohibited":
                                m_RecipientReassignmentProhibited = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment Recurrence":
                                // Produces uppercase hex with no separators. For example, bytes 0A
                                // FF become "0AFF". If the cast gives null, the result is an empty
                                // string.
                                RecurrenceState = (((byte[])p_objDataRow[dc]) == null) ? "" : BitConverter.ToString((byte[])p_objDataRow[dc]).Replace("-", "");
                                break;
                            case "Reminder Minutes Before Appointment Start":
                                m_ReminderMinutesBeforeStart = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Reminder Alarm":
                                m_ReminderSet = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Reminder Time":
                                if (!(p_objDataRow[dc] == System.DBNull.Value || p_objDataRow[dc].ToString() == "") && DateTime.Parse(p_objDataRow[dc].ToString()).Year > 1600)
                                    m_ReminderTime = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Sent To Address":
                                // To is stored before the recipient scan. An exception later in
                                // this case, such as a flags string that is not a number, leaves
                                // To set but skips the organizer and attendee steps.
                                m_To = p_objDataRow[dc].ToString();

                                int iPR_Sent_Represent_Email_Address = 0;

                                // Scans recipients in list order. The first entry whose parsed
                                // flags have bit 0x2 set becomes Organizer, and the scan stops
                                // there.
                                for (iPR_Sent_Represent_Email_Address = 0; iPR_Sent_Represent_Email_Address < m_Recipients.Count; iPR_Sent_Represent_Email_Address++)
                                {
                                    DistListEntry t_obj = (DistListEntry)m_Recipients[iPR_Sent_Represent_Email_Address];
                                    int t_RecipientType = Int32.Parse(t_obj.flags);
                                    if ((t_RecipientType & 0x00000002) == 0x00000002)
                                    {
                                        this.m_Organizer = t_obj.Name;
                                        break;
                                    }
                                }
                                int t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx = 0;
                                // Split always returns at least one element, so only the Organizer
                                // test decides whether RequiredAttendees is built. With no
                                // organizer found, RequiredAttendees stays null.
                                if (m_To.Split(';').Length > 0 && m_Organizer != null)
                                {
                                    string[] _strArr = m_To.Split(';');
                                    for (; t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx < _strArr.Length; t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx++)
                                    {
                                        // CompareTo uses culture-sensitive comparison. Entries are
                                        // compared whole, so spaces around a name make it differ
                                        // from Organizer.
                                        if (_strArr[t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx].CompareTo(this.m_Organizer) != 0)
                                        {
                                            // Adds ";" after every kept entry except the final
                                            // array element. For example, To "A;B;C" with
                                            // Organizer "B" gives "A;C", and with Organizer "C"
                                            // gives "A;B;". Appending to the null starting value
                                            // acts like appending to an empty string.
                                            if (t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx + 1 < _strArr.Length)
                                                m_RequiredAttendees += _strArr[t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx] + ";";
                                            else
                                                m_RequiredAttendees += _strArr[t_PR_SENT_REPRESENTING_ADDRESS_TYPE_Idx];
                                        }
                                    }
                                }
                                break;
                            case "BCC Addresses":
                                // One column feeds two fields, so Resources and BCC end up equal.
                                m_Resources = p_objDataRow[dc].ToString();
                                m_BCC = p_objDataRow[dc].ToString();
                                break;
                            case "Response Requested":
                                m_ResponseRequested = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment response status":
                                // Goes through the property setter, which only assigns the field.
                                ResponseStatus = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "RTF Compressed Body":
                                string tempRTF;
                                // Hands the raw bytes to lzfuDecoder and stores whatever string
                                // comes back through the out parameter. A value that is not byte[]
                                // throws, and RTFBody stays null.
                                this.lzfuDecoder((byte[])p_objDataRow[dc], out tempRTF);
                                m_RTFBody = tempRTF;
                                break;
                            case "Appointment send as ICal":
                                m_SendAsICal = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Second Sender Address":
                                // "Second Sender" columns fill the Sender fields, while the plain
                                // "Sender" columns further down fill the SentOnBehalfOf fields.
                                m_SenderEmailAddress = p_objDataRow[dc].ToString();
                                break;
                            case "Second Sender Access Method":
                                m_SenderEmailType = p_objDataRow[dc].ToString();
                                break;
                            case "Second Sender Structure":
                                // Same hex conversion as the recurrence bytes. For example, bytes
                                // 00 1F become "001F".
                                m_SenderEntryID = (((byte[])p_objDataRow[dc]) == null) ? "" : BitConverter.ToString((byte[])p_objDataRow[dc]).Replace("-", "");
                                break;
                            case "Second Sender Structure Name":
                                m_SenderName = p_objDataRow[dc].ToString();
                                break;
                            case "Sensitivity":
                                int t_nSensitive = Int32.Parse(p_objDataRow[dc].ToString());
                                // Accepts only 0 to 3. Any other number keeps the current value,
                                // which is 0 unless a setter changed it.
                                if (t_nSensitive == 3 || t_nSensitive == 0 || t_nSensitive == 1 || t_nSensitive == 2)
                                    m_Sensitivity = t_nSensitive;
                                break;
                            case "Submit date":
                                // The "Submit date" column feeds SentOn, under the year-above-1600
                                // rule.
                                if (!(p_objDataRow[dc] == System.DBNull.Value || p_objDataRow[dc].ToString() == "") && DateTime.Parse(p_objDataRow[dc].ToString()).Year > 1600)
                                    m_SentOn = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Sender Address":
                                m_SentOnBehalfOfEmailAddress = p_objDataRow[dc].ToString();
                                break;
                            case "Sender Access Method":
                                m_SentOnBehalfOfEmailType = p_objDataRow[dc].ToString();
                                break;
                            case "Sender Structure":
                                // Hex form of the "Sender Structure" bytes, built the same way as
                                // SenderEntryID.
                                m_SentOnBehalfOfEntryID = (((byte[])p_objDataRow[dc]) == null) ? "" : BitConverter.ToString((byte[])p_objDataRow[dc]).Replace("-", "");
                                break;
                            case "Sender Structure Name":
                                m_SentOnBehalfOfName = p_objDataRow[dc].ToString();
                                break;
                            case "Message Size":
                                // Text above 2147483647 makes Int32.Parse throw, and Size stays 0.
                                m_Size = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Start":
                                // No year floor here. Any parseable date replaces the literal
                                // default.
                                m_Start = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Email Subject":
                                this.m_Subject = p_objDataRow[dc].ToString();
                                break;
                            case "Appointment meeting request was sent":
                                m_MeetingRequestWasSent = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Label For Appointment":
                                m_ApptColor = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Intended busy status":
                                m_IntendedBusyStatus = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment counter proposal duration":
                                m_ApptCounterProposalDuration = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment auxillary flags":
                                m_ApptAuxFlags = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment counter proposal":
                                m_ApptCounterProposal = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment proposal number":
                                m_ApptProposalNum = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment allow new time proposal":
                                m_AllowNewTimeProposal = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            case "Appointment Recurrence type":
                                m_RecurrenceType = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment Recurrence Description":
                                m_RecurrencePattern = p_objDataRow[dc].ToString();
                                break;
                            case "Time Zone":
                                m_TimeZone = p_objDataRow[dc].ToString();
                                break;
                            case "Recurrence Start Time":
                                // ClipStart and ClipEnd take any parseable date, with no ordering
                                // check between them.
                                m_ClipStart = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Recurrence End Time":
                                m_ClipEnd = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment ApptUnsendableRecips":
                                m_ApptUnsendableRecips = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment auto start when":
                                m_AutoStartWhen = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Appointment sequence number":
                                m_AppointmentSequenceNumber = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Common Time Start":
                                // CommonStart and CommonEnd are parsed the same way as ClipStart
                                // and ClipEnd, with no floor and no ordering check.
                                m_CommonStart = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Common Time End":
                                m_CommonEnd = DateTime.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Task Mode":
                                m_TaskMode = Int32.Parse(p_objDataRow[dc].ToString());
                                break;
                            case "Reply Requested":
                                m_ReplyRequested = p_objDataRow[dc].ToString() == "1" ? true : false;
                                break;
                            #endregion
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached whether or not any column parsed, so true only means the row was not null.
            return true;
        }
    }
}
