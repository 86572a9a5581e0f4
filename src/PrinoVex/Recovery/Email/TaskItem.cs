/*
 * Builds a task record from one DataRow of named property columns, plus a table of attachments,
 * taken from a recovered message store. The internal constructor first resets every field to a
 * default through initialize and sets the deletion mark. It then passes the row to
 * readTaskProperties, which walks the columns and copies each recognised one into its field, and
 * finally hands the attachment table to the inherited readAttachments. Nearly all state sits in
 * plain get/set pairs over private fields, so callers can read or change any value after
 * construction. A column whose value fails to parse or convert is skipped on its own, and its
 * field keeps the default set by initialize.
 */
using System;
using System.Data;
using System.Text;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// A task item built only through the internal constructor, so outside code gets instances from
    /// this assembly's reader rather than creating them directly. Its fields start from initialize
    /// and are then overwritten column by column from the source row.
    /// </summary>
    [Serializable]
    public class TaskItem : GenericMessageItem
    {
        /// <summary>
        /// Set to 0 by initialize; no column in readTaskProperties assigns it, so it changes only
        /// through this setter. The same holds for _Reserved5 below.
        /// </summary>
        int m__Reserved4;
        public int _Reserved4 {
            get { return m__Reserved4; }
            set { m__Reserved4 = value; }
        }
        int m__Reserved5;
        public int _Reserved5 {
            get { return m__Reserved5; }
            set { m__Reserved5 = value; }
        }
        /// <summary>
        /// Filled from the "Task Actual work" column with int.Parse. Text that is not a whole
        /// number, such as "1.5", throws inside the reader's per-column try block, so the field
        /// keeps 0.
        /// </summary>
        int m_ActualWork;
        public int ActualWork {
            get { return m_ActualWork; }
            set { m_ActualWork = value; }
        }
        /// <summary>
        /// Like every flag-style property here, it is set by comparing the column text with "1".
        /// Any other text gives false, including "True", which is what a boolean cell returns from
        /// ToString.
        /// </summary>
        bool m_AlternateRecipientAllowed;
        public bool AlternateRecipientAllowed {
            get { return m_AlternateRecipientAllowed; }
            set { m_AlternateRecipientAllowed = value; }
        }
        bool m_AutoForwarded;
        public bool AutoForwarded {
            get { return m_AutoForwarded; }
            set { m_AutoForwarded = value; }
        }
        /// <summary>
        /// BCC, CC and To hold the raw text of the "BCC Addresses", "CC Addresses" and "Sent To
        /// Address" columns. They are not split into separate recipients.
        /// </summary>
        string m_BCC;
        public string BCC {
            get { return m_BCC; }
            set { m_BCC = value; }
        }
        string m_BillingInformation;
        public string BillingInformation {
            get { return m_BillingInformation; }
            set { m_BillingInformation = value; }
        }
        /// <summary>
        /// Taken from "Plain Text Email Body". HTMLBody and RTFBody come from their own columns,
        /// and none of the three bodies is derived from another.
        /// </summary>
        string m_Body;
        public string Body {
            get { return m_Body; }
            set { m_Body = value; }
        }
        /// <summary>
        /// Copied as a number from "Body Format". The reader does not check it against Body,
        /// HTMLBody or RTFBody.
        /// </summary>
        int m_BodyFormat;
        public int BodyFormat {
            get { return m_BodyFormat; }
            set { m_BodyFormat = value; }
        }
        string m_CardData;
        public string CardData {
            get { return m_CardData; }
            set { m_CardData = value; }
        }
        /// <summary>
        /// Filled from the "Keywords" column, stored as the column text without splitting.
        /// </summary>
        string m_Categories;
        public string Categories {
            get { return m_Categories; }
            set { m_Categories = value; }
        }
        string m_CC;
        public string CC {
            get { return m_CC; }
            set { m_CC = value; }
        }
        string m_Companies;
        public string Companies {
            get { return m_Companies; }
            set { m_Companies = value; }
        }
        /// <summary>
        /// Read from "Task Complete" on its own. The reader does not reconcile it with Status,
        /// PercentComplete or DateCompleted, so a row can set them inconsistently.
        /// </summary>
        bool m_Complete;
        public bool Complete {
            get { return m_Complete; }
            set { m_Complete = value; }
        }
        string m_ContactNames;
        public string ContactNames {
            get { return m_ContactNames; }
            set { m_ContactNames = value; }
        }
        /// <summary>
        /// Contacts comes from the "Contacts" column, while ContactNames just below is reset to
        /// null by initialize and has no column in the reader.
        /// </summary>
        string m_Contacts;
        public string Contacts {
            get { return m_Contacts; }
            set { m_Contacts = value; }
        }
        string m_ConversationIndex;
        public string ConversationIndex {
            get { return m_ConversationIndex; }
            set { m_ConversationIndex = value; }
        }
        string m_ConversationTopic;
        public string ConversationTopic {
            get { return m_ConversationTopic; }
            set { m_ConversationTopic = value; }
        }
        /// <summary>
        /// Defaults to today's date at midnight and is replaced by the "Creation Date" column when
        /// that column has text that parses as a date.
        /// </summary>
        DateTime m_CreationTime;
        public DateTime CreationTime {
            get { return m_CreationTime; }
            set { m_CreationTime = value; }
        }
        /// <summary>
        /// Defaults to the fixed far-future value that initialize gives every date without a
        /// current-time default. That value stays unless "Task Date Completed" supplies a parsable
        /// date.
        /// </summary>
        DateTime m_DateCompleted;
        public DateTime DateCompleted {
            get { return m_DateCompleted; }
            set { m_DateCompleted = value; }
        }
        DateTime m_DeferredDeliveryTime;
        public DateTime DeferredDeliveryTime {
            get { return m_DeferredDeliveryTime; }
            set { m_DeferredDeliveryTime = value; }
        }
        int m_DelegationState;
        public int DelegationState {
            get { return m_DelegationState; }
            set { m_DelegationState = value; }
        }
        string m_Delegator;
        public string Delegator {
            get { return m_Delegator; }
            set { m_Delegator = value; }
        }
        bool m_DeleteAfterSubmit;
        public bool DeleteAfterSubmit {
            get { return m_DeleteAfterSubmit; }
            set { m_DeleteAfterSubmit = value; }
        }
        bool m_DownloadPictures;
        public bool DownloadPictures {
            get { return m_DownloadPictures; }
            set { m_DownloadPictures = value; }
        }
        /// <summary>
        /// Filled from "Task Due Date"; otherwise it keeps the far-future default from initialize.
        /// </summary>
        DateTime m_DueDate;
        public DateTime DueDate {
            get { return m_DueDate; }
            set { m_DueDate = value; }
        }
        string m_EntryID;
        public string EntryID {
            get { return m_EntryID; }
            set { m_EntryID = value; }
        }
        DateTime m_ExpiryTime;
        public DateTime ExpiryTime {
            get { return m_ExpiryTime; }
            set { m_ExpiryTime = value; }
        }
        /// <summary>
        /// Holds only bits 1 and 8 of the "Flags" column, because the reader rebuilds the value
        /// from those two bits alone. Before any row is read it holds MSGFLAG_READ, to match Read
        /// being true.
        /// </summary>
        int m_Flags;
        public int Flags {
            get { return m_Flags; }
            set { m_Flags = value; }
        }
        /// <summary>
        /// Despite the name, the reader fills this from the "Appointment Reminder Time" column. The
        /// separate "Reminder Time" column fills ReminderTime.
        /// </summary>
        DateTime m_FlagDueBy;
        public DateTime FlagDueBy {
            get { return m_FlagDueBy; }
            set { m_FlagDueBy = value; }
        }
        int m_FlagIcon;
        public int FlagIcon {
            get { return m_FlagIcon; }
            set { m_FlagIcon = value; }
        }
        /// <summary>
        /// Filled with the "FollowUp" column text. FlagIcon comes from "PR_FLAG_ICON" as an
        /// integer.
        /// </summary>
        string m_FlagRequest;
        public string FlagRequest {
            get { return m_FlagRequest; }
            set { m_FlagRequest = value; }
        }
        int m_FlagStatus;
        public int FlagStatus {
            get { return m_FlagStatus; }
            set { m_FlagStatus = value; }
        }
        bool m_HidePaperClip;
        public bool HidePaperClip {
            get { return m_HidePaperClip; }
            set { m_HidePaperClip = value; }
        }
        /// <summary>
        /// Built from the byte array in "HTML Email Body", with each byte read as an ISO-8859-1
        /// character. For example, byte 0xE9 becomes 'é'.
        /// </summary>
        string m_HTMLBody;
        public string HTMLBody {
            get { return m_HTMLBody; }
            set { m_HTMLBody = value; }
        }
        /// <summary>
        /// Starts at IMPORTANCE_NORMAL. The reader accepts only the high, normal and low constants
        /// from "Importance Level", so any other number leaves the current value.
        /// </summary>
        int m_Importance;
        public int Importance {
            get { return m_Importance; }
            set { m_Importance = value; }
        }
        int m_InternetCodepage;
        public int InternetCodepage {
            get { return m_InternetCodepage; }
            set { m_InternetCodepage = value; }
        }
        /// <summary>
        /// Comes from "Appointment Is Recurring" as a "1" test. The recurrence data itself lands in
        /// Recurrence as hex text.
        /// </summary>
        bool m_IsRecurring;
        public bool IsRecurring {
            get { return m_IsRecurring; }
            set { m_IsRecurring = value; }
        }
        /// <summary>
        /// Initialised with DateTime.Now, not today's midnight. An item whose row has no usable
        /// "Modification Date" therefore reports the moment it was constructed.
        /// </summary>
        DateTime m_LastModificationTime;
        public DateTime LastModificationTime {
            get { return m_LastModificationTime; }
            set { m_LastModificationTime = value; }
        }
        /// <summary>
        /// Reads and writes the inherited m_IPMClass field. That field starts as "IPM.Task" and is
        /// replaced by the "IPM Class" column text when present.
        /// </summary>
        public string MessageClass {
            get { return m_IPMClass; }
            set { m_IPMClass = value; }
        }
        string m_Mileage;
        public string Mileage {
            get { return m_Mileage; }
            set { m_Mileage = value; }
        }
        bool m_Modified;
        public bool Modified {
            get { return m_Modified; }
            set { m_Modified = value; }
        }
        bool m_NoAging;
        public bool NoAging {
            get { return m_NoAging; }
            set { m_NoAging = value; }
        }
        /// <summary>
        /// Ordinal comes from "Task Ordinal" and TotalWork, below, from "Task Total Work". Both use
        /// int.Parse, so a fractional value leaves the default 0.
        /// </summary>
        int m_Ordinal;
        public int Ordinal {
            get { return m_Ordinal; }
            set { m_Ordinal = value; }
        }
        bool m_OriginatorDeliveryReportRequested;
        public bool OriginatorDeliveryReportRequested {
            get { return m_OriginatorDeliveryReportRequested; }
            set { m_OriginatorDeliveryReportRequested = value; }
        }
        /// <summary>
        /// The reader looks for this under the exact column name "Outllok Internal Version". A
        /// column spelled any other way is ignored.
        /// </summary>
        int m_OutlookInternalVersion;
        public int OutlookInternalVersion {
            get { return m_OutlookInternalVersion; }
            set { m_OutlookInternalVersion = value; }
        }
        string m_OutlookVersion;
        public string OutlookVersion {
            get { return m_OutlookVersion; }
            set { m_OutlookVersion = value; }
        }
        string m_Owner;
        public string Owner {
            get { return m_Owner; }
            set { m_Owner = value; }
        }
        /// <summary>
        /// The reader assigns this through the Ownership property rather than the field. The result
        /// is the same, since the setter only stores the value.
        /// </summary>
        int m_Ownership_;
        public int Ownership {
            get { return m_Ownership_; }
            set { m_Ownership_ = value; }
        }
        /// <summary>
        /// Stored as a whole-number percentage. The reader multiplies the column's fraction by 100
        /// and truncates, so "0.75" gives 75.
        /// </summary>
        int m_PercentComplete;
        public int PercentComplete {
            get { return m_PercentComplete; }
            set { m_PercentComplete = value; }
        }
        /// <summary>
        /// Defaults to true. When a "Flags" column exists, it is replaced by whether bit 1 of that
        /// value is set.
        /// </summary>
        bool m_Read;
        public bool Read {
            get { return m_Read; }
            set { m_Read = value; }
        }
        bool m_ReadReceiptRequested;
        public bool ReadReceiptRequested {
            get { return m_ReadReceiptRequested; }
            set { m_ReadReceiptRequested = value; }
        }
        string m_ReceivedByEntryID;
        public string ReceivedByEntryID {
            get { return m_ReceivedByEntryID; }
            set { m_ReceivedByEntryID = value; }
        }
        string m_ReceivedByName;
        public string ReceivedByName {
            get { return m_ReceivedByName; }
            set { m_ReceivedByName = value; }
        }
        string m_ReceivedOnBehalfOfEntryID;
        public string ReceivedOnBehalfOfEntryID {
            get { return m_ReceivedOnBehalfOfEntryID; }
            set { m_ReceivedOnBehalfOfEntryID = value; }
        }
        string m_ReceivedOnBehalfOfName;
        public string ReceivedOnBehalfOfName {
            get { return m_ReceivedOnBehalfOfName; }
            set { m_ReceivedOnBehalfOfName = value; }
        }
        /// <summary>
        /// Filled from the column named simply "Date", and otherwise left at today's midnight.
        /// </summary>
        DateTime m_ReceivedTime;
        public DateTime ReceivedTime {
            get { return m_ReceivedTime; }
            set { m_ReceivedTime = value; }
        }
        bool m_RecipientReassignmentProhibited;
        public bool RecipientReassignmentProhibited {
            get { return m_RecipientReassignmentProhibited; }
            set { m_RecipientReassignmentProhibited = value; }
        }
        bool m_ReminderOverrideDefault;
        public bool ReminderOverrideDefault {
            get { return m_ReminderOverrideDefault; }
            set { m_ReminderOverrideDefault = value; }
        }
        bool m_ReminderPlaySound;
        public bool ReminderPlaySound {
            get { return m_ReminderPlaySound; }
            set { m_ReminderPlaySound = value; }
        }
        /// <summary>
        /// ReminderSet comes from "Reminder Alarm". ReminderTime, below, comes from "Reminder Time"
        /// and otherwise keeps the far-future default.
        /// </summary>
        bool m_ReminderSet;
        public bool ReminderSet {
            get { return m_ReminderSet; }
            set { m_ReminderSet = value; }
        }
        string m_ReminderSoundFile;
        public string ReminderSoundFile {
            get { return m_ReminderSoundFile; }
            set { m_ReminderSoundFile = value; }
        }
        DateTime m_ReminderTime;
        public DateTime ReminderTime {
            get { return m_ReminderTime; }
            set { m_ReminderTime = value; }
        }
        string m_ReplyRecipientNames;
        public string ReplyRecipientNames {
            get { return m_ReplyRecipientNames; }
            set { m_ReplyRecipientNames = value; }
        }
        string m_Role;
        public string Role {
            get { return m_Role; }
            set { m_Role = value; }
        }
        /// <summary>
        /// Holds the string that lzfuDecoder writes out from the "RTF Compressed Body" bytes. It
        /// stays null if the column is absent or the cast or decoding throws.
        /// </summary>
        string m_RTFBody;
        public string RTFBody {
            get { return m_RTFBody; }
            set { m_RTFBody = value; }
        }
        string m_SchedulePlusPriority;
        public string SchedulePlusPriority {
            get { return m_SchedulePlusPriority; }
            set { m_SchedulePlusPriority = value; }
        }
        /// <summary>
        /// The four Sender properties read the columns whose names start with "Second Sender". The
        /// SentOnBehalfOf properties further down read the columns named plainly "Sender ...". Keep
        /// that pairing in mind when changing the column names.
        /// </summary>
        string m_SenderEmailAddress;
        public string SenderEmailAddress {
            get { return m_SenderEmailAddress; }
            set { m_SenderEmailAddress = value; }
        }
        string m_SenderEmailType;
        public string SenderEmailType {
            get { return m_SenderEmailType; }
            set { m_SenderEmailType = value; }
        }
        /// <summary>
        /// Hex text of the "Second Sender Structure" bytes with no separators, so bytes 0x0A and
        /// 0x1B give "0A1B".
        /// </summary>
        string m_SenderEntryID;
        public string SenderEntryID {
            get { return m_SenderEntryID; }
            set { m_SenderEntryID = value; }
        }
        string m_SenderName;
        public string SenderName {
            get { return m_SenderName; }
            set { m_SenderName = value; }
        }
        /// <summary>
        /// Starts at 0. Only the none, personal, private and company-confidential constants from
        /// "Sensitivity" are stored, and any other number is ignored.
        /// </summary>
        int m_Sensitivity;
        public int Sensitivity {
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }
        /// <summary>
        /// Not assigned in initialize, so it holds false until a "Flags" column is read. It then
        /// becomes true when bit 8 is clear and false when bit 8 is set.
        /// </summary>
        bool m_Sent;
        public bool Sent {
            get { return m_Sent; }
            set { m_Sent = value; }
        }
        /// <summary>
        /// Filled from "Submit date"; otherwise it keeps today's midnight.
        /// </summary>
        DateTime m_SentOn;
        public DateTime SentOn {
            get { return m_SentOn; }
            set { m_SentOn = value; }
        }
        /// <summary>
        /// These four properties are filled from the "Sender Address", "Sender Access Method",
        /// "Sender Structure" (as hex text) and "Sender Structure Name" columns.
        /// </summary>
        string m_SentOnBehalfOfEmailAddress;
        public string SentOnBehalfOfEmailAddress {
            get { return m_SentOnBehalfOfEmailAddress; }
            set { m_SentOnBehalfOfEmailAddress = value; }
        }
        string m_SentOnBehalfOfEmailType;
        public string SentOnBehalfOfEmailType {
            get { return m_SentOnBehalfOfEmailType; }
            set { m_SentOnBehalfOfEmailType = value; }
        }
        string m_SentOnBehalfOfEntryID;
        public string SentOnBehalfOfEntryID {
            get { return m_SentOnBehalfOfEntryID; }
            set { m_SentOnBehalfOfEntryID = value; }
        }
        string m_SentOnBehalfOfName;
        public string SentOnBehalfOfName {
            get { return m_SentOnBehalfOfName; }
            set { m_SentOnBehalfOfName = value; }
        }
        /// <summary>
        /// Copied from "Message Size" with int.Parse. A value beyond the int range throws inside
        /// the per-column try, and the size stays 0.
        /// </summary>
        int m_Size;
        public int Size {
            get { return m_Size; }
            set { m_Size = value; }
        }
        /// <summary>
        /// Defaults to today's midnight rather than the far-future value, so a task whose row has
        /// no "Task Start Date" appears to start today.
        /// </summary>
        DateTime m_StartDate;
        public DateTime StartDate {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }
        /// <summary>
        /// Starts at 0. Only the not-started, in-progress, complete, waiting and deferred constants
        /// from "Task Status" replace it.
        /// </summary>
        int m_Status;
        public int Status {
            get { return m_Status; }
            set { m_Status = value; }
        }
        string m_StatusOnCompletionRecipients;
        public string StatusOnCompletionRecipients {
            get { return m_StatusOnCompletionRecipients; }
            set { m_StatusOnCompletionRecipients = value; }
        }
        string m_StatusUpdateRecipients;
        public string StatusUpdateRecipients {
            get { return m_StatusUpdateRecipients; }
            set { m_StatusUpdateRecipients = value; }
        }
        /// <summary>
        /// Filled from "Email Subject"; the reader makes no use of ConversationTopic, which has its
        /// own column.
        /// </summary>
        string m_Subject;
        public string Subject {
            get { return m_Subject; }
            set { m_Subject = value; }
        }
        bool m_Submitted;
        public bool Submitted {
            get { return m_Submitted; }
            set { m_Submitted = value; }
        }
        /// <summary>
        /// Set from "Task TeamTask" by the usual comparison with "1".
        /// </summary>
        bool m_TeamTask;
        public bool TeamTask {
            get { return m_TeamTask; }
            set { m_TeamTask = value; }
        }
        string m_To;
        public string To {
            get { return m_To; }
            set { m_To = value; }
        }
        int m_TotalWork;
        public int TotalWork {
            get { return m_TotalWork; }
            set { m_TotalWork = value; }
        }
        bool m_UnRead;
        public bool UnRead {
            get { return m_UnRead; }
            set { m_UnRead = value; }
        }
        string m_VotingOptions;
        public string VotingOptions {
            get { return m_VotingOptions; }
            set { m_VotingOptions = value; }
        }
        string m_VotingResponse;
        public string VotingResponse {
            get { return m_VotingResponse; }
            set { m_VotingResponse = value; }
        }
        /// <summary>
        /// Taken from "Reminder Minutes Before Appointment Start" as a whole number of minutes.
        /// </summary>
        int m_ReminderMinutesBeforeStart;
        public int ReminderMinutesBeforeStart {
            get { return m_ReminderMinutesBeforeStart; }
            set { m_ReminderMinutesBeforeStart = value; }
        }
        /// <summary>
        /// Set from "Private flag" with the "1" comparison. Sensitivity is read separately, and the
        /// reader does not link the two.
        /// </summary>
        bool m_Private;
        public bool Private {
            get { return m_Private; }
            set { m_Private = value; }
        }
        #region Not Listed 
        /// <summary>
        /// CommonStart defaults to today's midnight and CommonEnd to the far-future value. They are
        /// replaced by "Common Time Start" and "Common Time End" when those columns parse as dates.
        /// </summary>
        DateTime m_CommonStart;
        public DateTime CommonStart {
            get { return m_CommonStart; }
            set { m_CommonStart = value; }
        }
        DateTime m_CommonEnd;
        public DateTime CommonEnd {
            get { return m_CommonEnd; }
            set { m_CommonEnd = value; }
        }
        /// <summary>
        /// TaskMode, TaskState, ChangeCount, Priority and TaskHistory are plain integers copied
        /// from their "Task ..." or "Priority" columns. The reader applies no range check to any of
        /// them.
        /// </summary>
        int m_TaskMode;
        public int TaskMode {
            get { return m_TaskMode; }
            set { m_TaskMode = value; }
        }
        int m_TaskState;
        public int TaskState {
            get { return m_TaskState; }
            set { m_TaskState = value; }
        }
        /// <summary>
        /// The boolean task properties in this region follow the same rule as the rest: only the
        /// exact text "1" gives true.
        /// </summary>
        bool m_TaskUpdates;
        public bool TaskUpdates {
            get { return m_TaskUpdates; }
            set { m_TaskUpdates = value; }
        }
        bool m_TaskSOC;
        public bool TaskSOC {
            get { return m_TaskSOC; }
            set { m_TaskSOC = value; }
        }
        bool m_TaskNoCompute;
        public bool TaskNoCompute {
            get { return m_TaskNoCompute; }
            set { m_TaskNoCompute = value; }
        }
        bool m_TaskFFixOffline;
        public bool TaskFFixOffline {
            get { return m_TaskFFixOffline; }
            set { m_TaskFFixOffline = value; }
        }
        int m_ChangeCount;
        public int ChangeCount {
            get { return m_ChangeCount; }
            set { m_ChangeCount = value; }
        }
        int m_Priority;
        public int Priority {
            get { return m_Priority; }
            set { m_Priority = value; }
        }
        bool m_TaskFCreator;
        public bool TaskFCreator {
            get { return m_TaskFCreator; }
            set { m_TaskFCreator = value; }
        }
        /// <summary>
        /// Hex text of the raw "Task Recurrence" bytes, such as "0A1B" for bytes 0x0A and 0x1B. The
        /// bytes are not parsed into a pattern.
        /// </summary>
        string m_Recurrence;
        public string Recurrence {
            get { return m_Recurrence; }
            set { m_Recurrence = value; }
        }
        int m_TaskHistory;
        public int TaskHistory {
            get { return m_TaskHistory; }
            set { m_TaskHistory = value; }
        }
        bool m_TaskDeadOccur;
        public bool TaskDeadOccur {
            get { return m_TaskDeadOccur; }
            set { m_TaskDeadOccur = value; }
        }
        bool m_TaskResetReminder;
        public bool TaskResetReminder {
            get { return m_TaskResetReminder; }
            set { m_TaskResetReminder = value; }
        }
        bool m_TaskAccepted;
        public bool TaskAccepted {
            get { return m_TaskAccepted; }
            set { m_TaskAccepted = value; }
        }

        #endregion        
        #region Constructor
        /// <summary>
        /// Builds the item from one row and its attachment table. Defaults come first, then the
        /// deletion decision, then properties, then attachments, so each later step can overwrite
        /// what the earlier ones set.
        /// </summary>
        internal TaskItem(long p_msgID, DataRow p_objDataRow, DataTable p_Attachments)
        {
            // Runs first because readTaskProperties only overwrites fields whose columns are
            // present, non-empty and parse successfully. Every other field must already hold its
            // default.
            initialize();

            m_IsDeleted = true;
            // Stores the id, the row and the attachment table on the inherited fields before any
            // reading takes place.
            m_msgID = p_msgID;
            m_msgDataRowObj = p_objDataRow;
            m_msgAttachments = p_Attachments;

            // When recovery of deleted items is switched on, an item counts as not deleted only
            // when checkIsDeleted returns false for this id. When the switch is off, checkIsDeleted
            // is never called and the deleted mark set above is cleared.
            bool bCheckDeleted = PSTReaderManager.m_bRecoverDeletedItems
                                ? checkIsDeleted(p_msgID)
                                : false;

            if (!bCheckDeleted)
            {
                m_IsDeleted = false;
            }

            // The boolean result is discarded. A null row therefore still yields an item whose
            // properties all hold their initialize defaults.
            readTaskProperties(p_objDataRow);

            // Runs after the property read and receives the same table stored in m_msgAttachments
            // above.
            readAttachments(p_Attachments);
        }
        #endregion
        #region Initializer
        /// <summary>
        /// Gives every field its starting value: null for text, 0 for numbers and false for flags,
        /// except Read, which is true. Dates fall into three groups: today's midnight, the current
        /// moment for LastModificationTime, or a fixed far-future value for dates that have no
        /// natural default.
        /// </summary>
        private void initialize()
        {
            this.m__Reserved4 = 0;
            this.m__Reserved5 = 0;
            this.m_ActualWork = 0;
            this.m_AlternateRecipientAllowed = false;
            this.m_AutoForwarded = false;
            this.m_BCC = null;
            this.m_BillingInformation = null;
            this.m_Body = null;
            this.m_BodyFormat = 0;
            this.m_CardData = null;
            this.m_Categories = null;
            this.m_CC = null;
            this.m_Companies = null;
            this.m_Complete = false;
            this.m_ContactNames = null;
            this.m_ConversationIndex = null;
            this.m_ConversationTopic = null;
            this.m_CreationTime = DateTime.Today;
            // Each far-future default is parsed from this same text on every call. Changing it
            // means changing every DateTime.Parse("1/1/4500 ...") line in this method.
            this.m_DateCompleted = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_DeferredDeliveryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_DelegationState = 0;
            this.m_Delegator = null;
            this.m_DeleteAfterSubmit = false;
            this.m_DownloadPictures = false;
            this.m_DueDate = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_EntryID = null;
            this.m_ExpiryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            // Kept together with m_Read = true below. Until a "Flags" column is read, the flag
            // value and the Read property agree that the item is read.
            this.m_Flags = (int)PR_MESSAGE_FLAGS.MSGFLAG_READ;
            this.m_FlagDueBy = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_FlagIcon = 0;
            this.m_FlagRequest = null;
            this.m_FlagStatus = 0;
            this.m_HidePaperClip = false;
            this.m_HTMLBody = null;
            this.m_Importance = (int)PR_IMPORTANCE.IMPORTANCE_NORMAL;
            // The default message class, used when the row has no "IPM Class" column.
            this.m_IPMClass = "IPM.Task";
            this.m_InternetCodepage = 0;
            this.m_IsRecurring = false;
            // The only default that uses DateTime.Now, so it carries the time of construction, not
            // midnight.
            this.m_LastModificationTime = DateTime.Now;
            this.m_Mileage = null;
            this.m_Modified = false;
            this.m_NoAging = false;
            this.m_Ordinal = 0;
            this.m_OriginatorDeliveryReportRequested = false;
            this.m_OutlookInternalVersion = 0;
            this.m_OutlookVersion = null;
            this.m_Owner = null;
            this.m_Ownership_ = 0;
            this.m_PercentComplete = 0;
            this.m_Read = true;
            this.m_ReadReceiptRequested = false;
            this.m_ReceivedByEntryID = null;
            this.m_ReceivedByName = null;
            this.m_ReceivedOnBehalfOfEntryID = null;
            this.m_ReceivedOnBehalfOfName = null;
            this.m_ReceivedTime = DateTime.Today;
            this.m_RecipientReassignmentProhibited = false;
            this.m_ReminderOverrideDefault = false;
            this.m_ReminderPlaySound = false;
            this.m_ReminderSet = false;
            this.m_ReminderSoundFile = null;
            this.m_ReminderTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_ReplyRecipientNames = null;
            this.m_Role = null;
            this.m_RTFBody = null;
            this.m_SchedulePlusPriority = null;
            this.m_SenderEmailAddress = null;
            this.m_SenderEmailType = null;
            this.m_SenderEntryID = null;
            this.m_SenderName = null;
            this.m_Sensitivity = 0;
            this.m_SentOn = DateTime.Today;
            this.m_SentOnBehalfOfEmailAddress = null;
            this.m_SentOnBehalfOfEmailType = null;
            this.m_SentOnBehalfOfEntryID = null;
            this.m_SentOnBehalfOfName = null;
            this.m_Size = 0;
            this.m_StartDate = DateTime.Today;
            this.m_Status = 0;
            this.m_StatusOnCompletionRecipients = null;
            this.m_StatusUpdateRecipients = null;
            this.m_Subject = null;
            this.m_Submitted = false;
            this.m_TeamTask = false;
            this.m_To = null;
            this.m_TotalWork = 0;
            // UnRead starts false, matching Read = true. The reader updates Read from the "Flags"
            // column but has no case for UnRead.
            this.m_UnRead = false;
            this.m_VotingOptions = null;
            this.m_VotingResponse = null;
            this.m_ReminderMinutesBeforeStart = 0;
            this.m_Private = false;
            #region Not Listed
            this.m_CommonStart = DateTime.Today;
            this.m_CommonEnd = DateTime.Parse("1/1/4500 12:00:00 AM");
            this.m_TaskMode = 0;
            this.m_TaskState = 0;
            this.m_TaskUpdates = false;
            this.m_TaskSOC = false;
            this.m_TaskNoCompute = false;
            this.m_TaskFFixOffline = false;
            this.m_ChangeCount = 0;
            this.m_Priority = 0;
            this.m_TaskFCreator = false;
            this.m_Recurrence = null;
            this.m_TaskHistory = 0;
            this.m_TaskDeadOccur = false;
            this.m_TaskResetReminder = false;
            this.m_TaskAccepted = false;

            #endregion            
        }
        #endregion
        #region Reader
        /// <summary>
        /// Copies recognised columns of the row into fields. It returns false only for a null row
        /// and true otherwise, even when some columns were skipped because their values failed to
        /// parse.
        /// </summary>
        private bool readTaskProperties(DataRow p_objDataRow)
        {
            string strConvRowName = String.Empty;
            string strGuid = String.Empty;
            // Nothing is assigned on a null row, so all fields keep the values initialize gave
            // them.
            if (p_objDataRow == null)
            {
                return false;
            }

            // Visits every column of the row's table in order. Column names in a DataTable are
            // unique, so each case below runs at most once per row and column order does not
            // affect the result.
            foreach (DataColumn col in p_objDataRow.Table.Columns)
            {
                // Each column gets its own try. A FormatException, OverflowException or
                // InvalidCastException from one column is swallowed, and the loop goes on to the
                // next column, leaving that field unchanged.
                try
                {
                    // Skips null and empty-text cells. A byte array returns "System.Byte[]" from
                    // ToString, so binary columns always pass this test, even when they are zero
                    // length.
                    if (p_objDataRow[col] == DBNull.Value || String.IsNullOrEmpty(p_objDataRow[col].ToString()))
                    {
                        continue;
                    }
                    string strKey = col.ColumnName;
                    if (strKey == null)
                        continue;
                    // Matches column names exactly and case-sensitively. A column whose name has
                    // no case, or differs in spelling or case, is ignored without error.
                    switch (strKey)
                    {
                        // Integer columns use int.Parse on the cell text. A cell holding a whole
                        // number gives the same number back, while text such as "12.0" throws and
                        // is skipped.
                        case "Task Actual work":
                            {
                                this.m_ActualWork = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "PrAlternate Recipient Allowed":
                            {
                                // Boolean columns compare the text with "1". For example "1" gives
                                // true, while "0", "True" and "yes" all give false.
                                this.m_AlternateRecipientAllowed = p_objDataRow[col].ToString() == "1";
                                break;
                            }
                        case "BCC Addresses":
                            {
                                this.m_BCC = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Billing Information":
                            {
                                this.m_BillingInformation = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Plain Text Email Body":
                            {
                                this.m_Body = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Body Format":
                            {
                                this.m_BodyFormat = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Keywords":
                            {
                                this.m_Categories = p_objDataRow[col].ToString();
                                break;
                            }
                        case "CC Addresses":
                            {
                                this.m_CC = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task Companies":
                            {
                                this.m_Companies = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task Complete":
                            {
                                this.m_Complete = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Contacts":
                            {
                                this.m_Contacts = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Conversation Index":
                            {
                                this.m_ConversationIndex = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Conversation Topic":
                            {
                                this.m_ConversationTopic = p_objDataRow[col].ToString();
                                break;
                            }
                        // Date columns are parsed from the cell's ToString text with the current
                        // culture. A cell already holding a DateTime round-trips through its
                        // general format, which drops fractional seconds.
                        case "Creation Date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_CreationTime = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "Task Date Completed":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_DateCompleted = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "Task Delegation State":
                            {
                                this.m_DelegationState = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Task Delegator":
                            {
                                this.m_Delegator = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task Due Date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_DueDate = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        // This reminder-time column fills FlagDueBy, not ReminderTime; "Reminder
                        // Time" is handled further down.
                        case "Appointment Reminder Time":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_FlagDueBy = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "PR_FLAG_ICON":
                            {
                                this.m_FlagIcon = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "FollowUp":
                            {
                                this.m_FlagRequest = p_objDataRow[col].ToString();
                                break;
                            }
                        // Keeps only bits 1 and 8 of the column value and drops the rest. For
                        // example, 9 gives m_Flags 9, Read true and Sent false, while 4 gives
                        // m_Flags 0, Read false and Sent true.
                        case "Flags":
                            {
                                int intValue = int.Parse(p_objDataRow[col].ToString());
                                int iFlags = 0;

                                iFlags = ((intValue & 1) == 1) ? (iFlags | 1) : iFlags;
                                this.m_Read = ((intValue & 1) == 1) ? true : false;

                                iFlags = ((intValue & 8) == 8) ? (iFlags | 8) : iFlags;
                                // Sent is the inverse of bit 8: the bit being set marks the item
                                // as not sent.
                                this.m_Sent = ((intValue & 8) == 8) ? false : true;

                                this.m_Flags = iFlags;
                                break;
                            }
                        case "Hide Attachments":
                            {
                                this.m_HidePaperClip = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        // The cell must hold a byte array, or the cast throws and HTMLBody stays
                        // null. Converting from ISO-8859-1 to UTF-8 and decoding as UTF-8 maps
                        // each byte to the character with the same number, so 0x41 becomes 'A' and
                        // 0xE9 becomes 'é'.
                        case "HTML Email Body":
                            {
                                m_HTMLBody = Encoding.UTF8.GetString(
                                                Encoding.Convert(
                                                  Encoding.GetEncoding("iso-8859-1"),
                                                  Encoding.UTF8,
                                                  (byte[])p_objDataRow[col]));
                                break;
                            }
                        case "Importance Level":
                            {
                                // A value outside the three accepted importance constants is
                                // silently ignored, so Importance stays IMPORTANCE_NORMAL or
                                // whatever an earlier step set.
                                int intImp = int.Parse(p_objDataRow[col].ToString());
                                if (intImp == (int)PR_IMPORTANCE.IMPORTANCE_HIGH
                                    || intImp == (int)PR_IMPORTANCE.IMPORTANCE_NORMAL
                                    || intImp == (int)PR_IMPORTANCE.IMPORTANCE_LOW)
                                {
                                    this.m_Importance = intImp;
                                }
                                break;
                            }
                        case "Internet Code Page":
                            {
                                this.m_InternetCodepage = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Appointment Is Recurring":
                            {
                                this.m_IsRecurring = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Modification Date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_LastModificationTime = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        // Overwrites the "IPM.Task" default with whatever text the row holds, and
                        // the text is not checked.
                        case "IPM Class":
                            {
                                this.m_IPMClass = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Mileage":
                            {
                                this.m_Mileage = p_objDataRow[col].ToString();
                                break;
                            }
                        case "No Aging":
                            {
                                this.m_NoAging = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task Ordinal":
                            {
                                this.m_Ordinal = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Global Delivery Report":
                            {
                                this.m_OriginatorDeliveryReportRequested = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Outllok Internal Version":
                            {
                                this.m_OutlookInternalVersion = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Outlook Version":
                            {
                                this.m_OutlookVersion = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task Owner":
                            {
                                this.m_Owner = p_objDataRow[col].ToString();
                                break;
                            }
                        // Goes through the Ownership property setter, which stores into
                        // m_Ownership_ exactly as a direct field assignment would.
                        case "Task Ownership":
                            {
                                this.Ownership = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        // Parsed as a float and scaled by 100. The cast truncates toward zero, so
                        // "0.256" gives 25 and "1" gives 100. Text that is not a number throws and
                        // leaves 0.
                        case "Task Percent Complete":
                            {
                                float objVal = float.Parse(p_objDataRow[col].ToString());
                                this.m_PercentComplete = (int)(objVal * 100);
                                break;
                            }
                        case "Read Receipt":
                            {
                                this.m_ReadReceiptRequested = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        // The column named "Date" feeds ReceivedTime.
                        case "Date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_ReceivedTime = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "Reassignment Prohibited":
                            {
                                this.m_RecipientReassignmentProhibited = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Reminder Alarm":
                            {
                                this.m_ReminderSet = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Reminder Time":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_ReminderTime = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "Task Role":
                            {
                                this.m_Role = p_objDataRow[col].ToString();
                                break;
                            }
                        // lzfuDecoder takes the cell's bytes and returns its result through the
                        // out parameter. Whatever string it produces, including null, becomes
                        // RTFBody.
                        case "RTF Compressed Body":
                            {
                                string _strBody = null;
                                this.lzfuDecoder((byte[])p_objDataRow[col], out  _strBody);
                                this.m_RTFBody = _strBody;
                                break;
                            }
                        case "Second Sender Address":
                            {
                                this.m_SenderEmailAddress = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Second Sender Access Method":
                            {
                                this.m_SenderEmailType = p_objDataRow[col].ToString();
                                break;
                            }
                        // BitConverter.ToString gives pairs of uppercase hex digits joined by
                        // dashes, such as "0A-1B", and removing the dashes leaves "0A1B". A cell
                        // that is not a byte array throws on the cast and is skipped.
                        case "Second Sender Structure":
                            {
                                this.m_SenderEntryID = ((byte[])p_objDataRow[col] == null)
                                                    ? ""
                                                    : BitConverter.ToString((byte[])p_objDataRow[col]).Replace("-", "");
                                break;
                            }
                        case "Second Sender Structure Name":
                            {
                                this.m_SenderName = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Sensitivity":
                            {
                                // Accepts only the four listed sensitivity constants. Any other
                                // number leaves the default 0 in place.
                                int intSens = int.Parse(p_objDataRow[col].ToString());
                                if (intSens == (int)PR_SENSITIVITY.SENSITIVITY_NONE
                                    || intSens == (int)PR_SENSITIVITY.SENSITIVITY_PERSONAL
                                    || intSens == (int)PR_SENSITIVITY.SENSITIVITY_PRIVATE
                                    || intSens == (int)PR_SENSITIVITY.SENSITIVITY_COMPANY_CONFIDENTIAL)
                                {
                                    this.m_Sensitivity = intSens;
                                }
                                break;
                            }
                        case "Submit date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_SentOn = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        // The plain "Sender ..." columns fill the SentOnBehalfOf properties. The
                        // "Second Sender ..." columns above fill the Sender properties.
                        case "Sender Address":
                            {
                                this.m_SentOnBehalfOfEmailAddress = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Sender Access Method":
                            {
                                this.m_SentOnBehalfOfEmailType = p_objDataRow[col].ToString();
                                break;
                            }
                        // Same hex conversion as the second-sender structure: bytes become
                        // uppercase hex with the dashes removed.
                        case "Sender Structure":
                            {
                                this.m_SentOnBehalfOfEntryID = ((byte[])p_objDataRow[col] == null)
                                                    ? ""
                                                    : BitConverter.ToString((byte[])p_objDataRow[col]).Replace("-", "");
                                break;
                            }
                        case "Sender Structure Name":
                            {
                                this.m_SentOnBehalfOfName = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Message Size":
                            {
                                this.m_Size = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        // Replaces the today's-midnight default only when the start date parses.
                        case "Task Start Date":
                            {
                                if (p_objDataRow[col] != DBNull.Value && p_objDataRow[col].ToString() != "")
                                {
                                    this.m_StartDate = DateTime.Parse(p_objDataRow[col].ToString());
                                }
                                break;
                            }
                        case "Task Status":
                            {
                                // Only the five listed status constants are stored. Anything else
                                // keeps Status at 0, and Complete is not touched in either case.
                                int intStatus = int.Parse(p_objDataRow[col].ToString());
                                if (intStatus == (int)PR_TASK_STATUS.TASK_STATUS_NOTSTARTED
                                    || intStatus == (int)PR_TASK_STATUS.TASK_STATUS_INPROGRESS
                                    || intStatus == (int)PR_TASK_STATUS.TASK_STATUS_COMPLETE
                                    || intStatus == (int)PR_TASK_STATUS.TASK_STATUS_WAITING
                                    || intStatus == (int)PR_TASK_STATUS.TASK_STATUS_DEFERRED)
                                {
                                    this.m_Status = intStatus;
                                }
                                break;
                            }
                        case "Email Subject":
                            {
                                this.m_Subject = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task TeamTask":
                            {
                                this.m_TeamTask = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Sent To Address":
                            {
                                this.m_To = p_objDataRow[col].ToString();
                                break;
                            }
                        case "Task Total Work":
                            {
                                this.m_TotalWork = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Reminder Minutes Before Appointment Start":
                            {
                                this.m_ReminderMinutesBeforeStart = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Private flag":
                            {
                                this.m_Private = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        // No inner emptiness check is needed here, because the test at the top of
                        // the loop has already skipped null and empty cells. A text that fails to
                        // parse keeps today's midnight.
                        case "Common Time Start":
                            {
                                this.m_CommonStart = DateTime.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        // A parse failure leaves CommonEnd at the far-future default.
                        case "Common Time End":
                            {
                                this.m_CommonEnd = DateTime.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Task Mode":
                            {
                                m_TaskMode = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Task TaskState":
                            {
                                m_TaskState = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Task TaskUpdates":
                            {
                                m_TaskUpdates = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task TaskSOC":
                            {
                                m_TaskSOC = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task TaskNoCompute":
                            {
                                m_TaskNoCompute = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task TaskFFixOffline":
                            {
                                m_TaskFFixOffline = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task ChangeCount":
                            {
                                m_ChangeCount = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        // Stored as given. Unlike Importance, Sensitivity and Status, no set of
                        // allowed values is checked.
                        case "Priority":
                            {
                                m_Priority = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        case "Task Accepted":
                            {
                                m_TaskAccepted = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task Reset Reminder":
                            {
                                m_TaskResetReminder = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task Dead Occur":
                            {
                                m_TaskDeadOccur = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                        case "Task History":
                            {
                                m_TaskHistory = int.Parse(p_objDataRow[col].ToString());
                                break;
                            }
                        // Converted to dashless hex text, such as "0A1B". A non-byte-array cell
                        // throws on the cast and leaves Recurrence null.
                        case "Task Recurrence":
                            {
                                m_Recurrence = ((byte[])p_objDataRow[col] == null)
                                                    ? ""
                                                    : BitConverter.ToString((byte[])p_objDataRow[col]).Replace("-", "");
                                break;
                            }
                        case "Task FCreator":
                            {
                                m_TaskFCreator = (p_objDataRow[col].ToString() == "1");
                                break;
                            }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Reached for every non-null row, however many columns were skipped or failed, so true
            // means only that the row was scanned.
            return true;
        }
        #endregion
    }
}
