/*
 * Turns one message record, given as a DataRow whose column names name mail properties, into an
 * object of typed fields with public get/set accessors. The internal constructor first calls
 * initialize to give every field a default. It may then ask checkIsDeleted whether the message is
 * still active, and it reads recipients, mail properties and attachments from the given tables in
 * that order. readMailProperties walks the row's columns and uses a switch on the column name to
 * convert each non-empty value into its field. A column that is absent, empty or fails to convert
 * leaves the default from initialize in place. The IPM class and the recipient list live in
 * GenericMessageItem and are reached here through m_IPMClass and m_Recipients.
 */
using System;
using System.Data;
using System.Text;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Marked serializable, so every instance field declared in this class takes part in runtime
    /// serialization of an item; a new field of a non-serializable type would make that
    /// serialization throw.
    /// </summary>
    [Serializable()]
    public class EmailItem : GenericMessageItem
    {
        #region fields (PR_MESSAGE_FLAGS)
        /// <summary>
        /// Both reserved values are set to 0 by initialize, and no column in readMailProperties
        /// assigns them, so they stay 0 unless a caller sets _Reserved4 or _Reserved5.
        /// </summary>
        int m__Reserved4;
        int m__Reserved5;
        #endregion
        #region Properties
        public int _Reserved4
        {
            get { return m__Reserved4; }
            set { m__Reserved4 = value; }
        }
        public int _Reserved5
        {
            get { return m__Reserved5; }
            set { m__Reserved5 = value; }
        }
        #endregion
        #region fields
        /// <summary>
        /// Each backing field below starts at the value initialize gives it and is replaced only
        /// when readMailProperties finds a non-empty column mapped to it; fields with no mapped
        /// column keep their default for the life of the item unless a setter changes them.
        /// </summary>
        bool m_AlternateRecipientAllowed;
        bool m_AutoForwarded;
        string m_BCC;
        string m_BillingInformation;
        string m_Body;
        string m_BodyPrefix;
        /// <summary>
        /// Filled by int.Parse of the "Body Format" column; a non-numeric value throws inside the
        /// per-column try, so 0 from initialize remains.
        /// </summary>
        int m_BodyFormat;
        /// <summary>
        /// Filled from the "Keywords" column, not from a column named after categories.
        /// </summary>
        string m_Categories;
        string m_CC;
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
        /// Keeps only bits 1 and 8 of the "Flags" column. The default of 1 from initialize is
        /// exactly what a Flags value of 1 would produce, which is also consistent with the default
        /// m_UnRead false and m_Sent true.
        /// </summary>
        int m_Flags;
        /// <summary>
        /// Filled from the "Appointment Reminder Time" column; until then it holds the fixed
        /// far-future date set in initialize.
        /// </summary>
        DateTime m_FlagDueBy;
        int m_FlagIcon;
        string m_FlagRequest;        
        int m_FlagStatus;
        bool m_HidePaperClip;
        string m_HTMLBody;
        /// <summary>
        /// Raw bytes of the "HTML Email Body" column, kept next to the decoded m_HTMLBody, so the
        /// exact stored bytes stay available alongside the ISO-8859-1 reading of them.
        /// </summary>
        private byte[] m_byteArrHtmlBody;
        /// <summary>
        /// Only 0, 1 or 2 from the "Importance Level" column are accepted; any other number leaves
        /// the default 1.
        /// </summary>
        int m_Importance;
        int m_InternetCodepage;
        DateTime m_LastModificationTime;
        string m_Mileage;
        bool m_Modified;
        bool m_NoAging;
        bool m_OriginatorDeliveryReportRequested;
        int m_OutlookInternalVersion;
        string m_OutlookVersion;
        string m_Parent;
        bool m_Read;
        // IPMClass is super-class member
        bool m_ReadReceiptRequested;
        string m_ReceivedByEntryID;
        string m_ReceivedByName;
        string m_ReceivedOnBehalfOfEntryID;
        string m_ReceivedOnBehalfOfName;
        DateTime m_ReceivedTime;
        bool m_RecipientReassignmentProhibited;
        // Recipients collection defined in super
        bool m_ReminderOverrideDefault;
        bool m_ReminderPlaySound;
        bool m_ReminderSet;
        string m_ReminderSoundFile;
        DateTime m_ReminderTime;
        string m_ReplyRecipientNames;
        /// <summary>
        /// Holds the text that lzfuDecoder returns for the "RTF Compressed Body" column, not the
        /// compressed bytes themselves.
        /// </summary>
        string m_RTFBody;
        string m_SenderEmailAddress;
        string m_SenderEmailType;
        /// <summary>
        /// Stored as an upper-case hex string with no separators, built from the bytes of the
        /// "Second Sender Structure" column.
        /// </summary>
        string m_SenderEntryID;
        string m_SenderName;
        /// <summary>
        /// Only 0 to 3 from the "Sensitivity" column are accepted; anything else leaves the default
        /// 0.
        /// </summary>
        int m_Sensitivity;
        bool m_Sent;
        DateTime m_SentOn;
        string m_SentOnBehalfOfEmailAddress;
        string m_SentOnBehalfOfEmailType;
        /// <summary>
        /// Stored as upper-case hex, built from the "Sender Structure" column in the same way as
        /// m_SenderEntryID.
        /// </summary>
        string m_SentOnBehalfOfEntryID;
        string m_SentOnBehalfOfName;
        int m_Size;
        string m_Subject;
        string m_Submitted;
        string m_To;
        /// <summary>
        /// Derived from bit 1 of the "Flags" column: true when that bit is clear, false when it is
        /// set.
        /// </summary>
        bool m_UnRead;
        string m_VotingOptions;
        string m_VotingResponse;
        #endregion
        #region [GenericMessageItem] Properties
        /// <summary>
        /// These accessors pass values straight through with no validation; a setter changes only
        /// the field here, not the DataRow held in the base.
        /// </summary>
        public bool AlternateRecipientAllowed
        {
            get { return m_AlternateRecipientAllowed; }
            set { m_AlternateRecipientAllowed = value; }
        }
        public bool AutoForwarded
        {
            get { return m_AutoForwarded; }
            set { m_AutoForwarded = value; }
        }
        public string BCC
        {
            get { return m_BCC; }
            set { m_BCC = value; }
        }
        public string BillingInformation
        {
            get { return m_BillingInformation; }
            set { m_BillingInformation = value; }
        }
        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }
        public string BodyPrefix
        {
            get { return m_BodyPrefix; }
            set { m_BodyPrefix = value; }
        }
        public int BodyFormat    // 0=unspecified, 1=Text, 2=HTML, 3=Rich Text Format
        {
            get { return m_BodyFormat; }
            set { m_BodyFormat = value; }
        }
        public string Categories
        {
            get { return m_Categories; }
            set { m_Categories = value; }
        }
        public string CC
        {
            get { return m_CC; }
            set { m_CC = value; }
        }
        public string Companies
        {
            get { return m_Companies; }
            set { m_Companies = value; }
        }
        public string Contacts
        {
            get { return m_Contacts; }
            set { m_Contacts = value; }
        }
        public string ConversationIndex
        {
            get { return m_ConversationIndex; }
            set { m_ConversationIndex = value; }
        }
        public string ConversationTopic
        {
            get { return m_ConversationTopic; }
            set { m_ConversationTopic = value; }
        }
        public DateTime CreationTime
        {
            get { return m_CreationTime; }
            set { m_CreationTime = value; }
        }
        public DateTime DeferredDeliveryTime
        {
            get { return m_DeferredDeliveryTime; }
            set { m_DeferredDeliveryTime = value; }
        }
        public bool DeleteAfterSubmit
        {
            get { return m_DeleteAfterSubmit; }
            set { m_DeleteAfterSubmit = value; }
        }
        public bool DownloadPictures
        {
            get { return m_DownloadPictures; }
            set { m_DownloadPictures = value; }
        }
        public string EntryID
        {
            get { return m_EntryID; }
            set { m_EntryID = value; }
        }
        public DateTime ExpiryTime
        {
            get { return m_ExpiryTime; }
            set { m_ExpiryTime = value; }
        }
        public int Flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }
        public DateTime FlagDueBy
        {
            get { return m_FlagDueBy; }
            set { m_FlagDueBy = value; }
        }
        public int FlagIcon
        {
            get { return m_FlagIcon; }
            set { m_FlagIcon = value; }
        }
        public string FlagRequest
        {
            get { return m_FlagRequest; }
            set { m_FlagRequest = value; }
        }
        public int FlagStatus
        {
            get { return m_FlagStatus; }
            set { m_FlagStatus = value; }
        }
        public bool HidePaperClip
        {
            get { return m_HidePaperClip; }
            set { m_HidePaperClip = value; }
        }
        public string HTMLBody
        {
            // HTMLBody and ByteArrHtmlBody are set independently by their setters, so after a
            // caller changes one of them the two can disagree.
            get { return m_HTMLBody; }
            set { m_HTMLBody = value; }
        }

        public byte[] ByteArrHtmlBody
        {
            // Returns the same array reference that was read from the DataRow, so changes a caller
            // makes to its elements are visible through this property.
            get { return m_byteArrHtmlBody; }
            set { m_byteArrHtmlBody = value; }
        }

        public int Importance
        {
            // The setter takes any int, unlike readMailProperties, which accepts only 0, 1 or 2
            // from the row.
            get { return m_Importance; }
            set { m_Importance = value; }
        }
        public int InternetCodepage
        {
            get { return m_InternetCodepage; }
            set { m_InternetCodepage = value; }
        }
        public DateTime LastModificationTime
        {
            get { return m_LastModificationTime; }
            set { m_LastModificationTime = value; }
        }
        // method needed because base is named IPMClass
        public string MessageClass
        {
            // Reads and writes the base field that initialize sets to "IPM.Note" and that the "IPM
            // Class" column overwrites.
            get { return m_IPMClass; }
            set { m_IPMClass = value; }
        }
        public string Mileage
        {
            get { return m_Mileage; }
            set { m_Mileage = value; }
        }
        public bool Modified
        {
            get { return m_Modified; }
            set { m_Modified = value; }
        }
        public bool NoAging
        {
            get { return m_NoAging; }
            set { m_NoAging = value; }
        }
        public bool OriginatorDeliveryReportRequested
        {
            get { return m_OriginatorDeliveryReportRequested; }
            set { m_OriginatorDeliveryReportRequested = value; }
        }
        public int OutlookInternalVersion
        {
            get { return m_OutlookInternalVersion; }
            set { m_OutlookInternalVersion = value; }
        }
        public string OutlookVersion
        {
            get { return m_OutlookVersion; }
            set { m_OutlookVersion = value; }
        }
        public string Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }
        public bool Read
        {
            get { return m_Read; }
            set { m_Read = value; }
        }
        public bool ReadReceiptRequested
        {
            get { return m_ReadReceiptRequested; }
            set { m_ReadReceiptRequested = value; }
        }
        public string ReceivedByEntryID
        {
            get { return m_ReceivedByEntryID; }
            set { m_ReceivedByEntryID = value; }
        }
        public string ReceivedByName
        {
            get { return m_ReceivedByName; }
            set { m_ReceivedByName = value; }
        }
        public string ReceivedOnBehalfOfEntryID
        {
            get { return m_ReceivedOnBehalfOfEntryID; }
            set { m_ReceivedOnBehalfOfEntryID = value; }
        }
        public string ReceivedOnBehalfOfName
        {
            get { return m_ReceivedOnBehalfOfName; }
            set { m_ReceivedOnBehalfOfName = value; }
        }
        public DateTime ReceivedTime
        {
            get { return m_ReceivedTime; }
            set { m_ReceivedTime = value; }
        }
        public bool RecipientReassignmentProhibited
        {
            get { return m_RecipientReassignmentProhibited; }
            set { m_RecipientReassignmentProhibited = value; }
        }
        // In base class
        public System.Collections.ArrayList Recipients
        {
            // Exposes the base ArrayList itself; adding to or removing from the returned list
            // changes this item's recipients.
            get { return m_Recipients; }
            set { m_Recipients = value; }
        }
        public bool ReminderOverrideDefault
        {
            get { return m_ReminderOverrideDefault; }
            set { m_ReminderOverrideDefault = value; }
        }
        public bool ReminderPlaySound
        {
            get { return m_ReminderPlaySound; }
            set { m_ReminderPlaySound = value; }
        }
        public bool ReminderSet
        {
            get { return m_ReminderSet; }
            set { m_ReminderSet = value; }
        }
        public string ReminderSoundFile
        {
            get { return m_ReminderSoundFile; }
            set { m_ReminderSoundFile = value; }
        }
        public DateTime ReminderTime
        {
            get { return m_ReminderTime; }
            set { m_ReminderTime = value; }
        }
        public string ReplyRecipientNames
        {
            get { return m_ReplyRecipientNames; }
            set { m_ReplyRecipientNames = value; }
        }
        public string RTFBody
        {
            get { return m_RTFBody; }
            set { m_RTFBody = value; }
        }
        public string SenderEmailAddress
        {
            get { return m_SenderEmailAddress; }
            set { m_SenderEmailAddress = value; }
        }
        public string SenderEmailType
        {
            get { return m_SenderEmailType; }
            set { m_SenderEmailType = value; }
        }
        public string SenderEntryID
        {
            get { return m_SenderEntryID; }
            set { m_SenderEntryID = value; }
        }
        public string SenderName
        {
            get { return m_SenderName; }
            set { m_SenderName = value; }
        }
        public int Sensitivity
        {
            // The setter accepts any int, while readMailProperties only lets 0 to 3 through from
            // the row.
            get { return m_Sensitivity; }
            set { m_Sensitivity = value; }
        }
        public bool Sent
        {
            // Sent and UnRead are both derived from the "Flags" column when the item is read, but
            // these setters do not keep them in step with Flags or with each other.
            get { return m_Sent; }
            set { m_Sent = value; }
        }
        public DateTime SentOn
        {
            get { return m_SentOn; }
            set { m_SentOn = value; }
        }
        public string SentOnBehalfOfEmailAddress
        {
            get { return m_SentOnBehalfOfEmailAddress; }
            set { m_SentOnBehalfOfEmailAddress = value; }
        }
        public string SentOnBehalfOfEmailType
        {
            get { return m_SentOnBehalfOfEmailType; }
            set { m_SentOnBehalfOfEmailType = value; }
        }
        public string SentOnBehalfOfEntryID
        {
            get { return m_SentOnBehalfOfEntryID; }
            set { m_SentOnBehalfOfEntryID = value; }
        }
        public string SentOnBehalfOfName
        {
            get { return m_SentOnBehalfOfName; }
            set { m_SentOnBehalfOfName = value; }
        }
        public int Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }
        public string Submitted
        {
            get { return m_Submitted; }
            set { m_Submitted = value; }
        }
        public string To
        {
            get { return m_To; }
            set { m_To = value; }
        }
        public bool UnRead
        {
            get { return m_UnRead; }
            set { m_UnRead = value; }
        }
        public string VotingOptions
        {
            get { return m_VotingOptions; }
            set { m_VotingOptions = value; }
        }
        public string VotingResponse
        {
            get { return m_VotingResponse; }
            set { m_VotingResponse = value; }
        }
        #endregion

        #region Custom parameters to look up Missing Mime.822 headers in Redemption wrapper
        /// <summary>
        /// Filled from the "Email InetAcctID", "Email InetAcctName", "Email RemoteEID", "x-mailer",
        /// "Email NextSendAcct", "Email PrimarySendAcct", "Email Header", "Message ID" and
        /// "PR_LIST_UNSUBSCRIBE_W" columns; each is null until its column is present and non-empty.
        /// </summary>
        private string m_InetAcctID;
        private string m_InetAcctName;
        /// <summary>
        /// Upper-case hex of the "Email RemoteEID" bytes; if that column does not hold a byte
        /// array, the cast throws, the throw is caught, and the field stays null.
        /// </summary>
        private string m_RemoteEID;
        private string m_XMailer;
        private string m_NextSendAcct;
        private string m_PrimarySentAcct;
        /// <summary>
        /// Holds the "Email Header" column text exactly as stored, with no parsing into single
        /// headers.
        /// </summary>
        private string m_TransportMessageHeader;
        private string m_InternetMessageID;
        private string m_ListUnsubscribe;
        public string InetAcctID
        {
            get { return m_InetAcctID; }
            set { m_InetAcctID = value; }
        }
        public string InetAcctName
        {
            get { return m_InetAcctName; }
            set { m_InetAcctName = value; }
        }
        public string RemoteEID
        {
            get { return m_RemoteEID; }
            set { m_RemoteEID = value; }
        }
        public string XMailer
        {
            get { return m_XMailer; }
            set { m_XMailer = value; }
        }
        public string NextSendAcct
        {
            get { return m_NextSendAcct; }
            set { m_NextSendAcct = value; }
        }
        public string PrimarySentAcct
        {
            get { return m_PrimarySentAcct; }
            set { m_PrimarySentAcct = value; }
        }
        public string TransportMessageHeader
        {
            get { return m_TransportMessageHeader; }
            set { m_TransportMessageHeader = value; }
        }
        public string InternetMessageID
        {
            get { return m_InternetMessageID; }
            set { m_InternetMessageID = value; }
        }
        public string ListUnsubscribe
        {
            get { return m_ListUnsubscribe; }
            set { m_ListUnsubscribe = value; }
        }
        #endregion

        #region [EmailItem] Constructor
        /// <summary>
        /// Builds an item from one message row plus its attachment and recipient tables; the id and
        /// the three data objects are stored in base fields before any reading starts.
        /// </summary>
        internal EmailItem(long p_msgID, DataRow p_objDataRow,
                        DataTable p_Attachments, DataTable p_Recipients)
        {
            // Must run first: the read methods below only overwrite fields whose columns are
            // present, so every other field keeps the value set here.
            initialize();
            // Starts as not deleted; only the check below can change it.
            this.m_IsDeleted = false;

            this.m_msgID = p_msgID;
            this.m_msgDataRowObj = p_objDataRow;
            this.m_msgAttachments = p_Attachments;
            this.m_msgRecipients = p_Recipients;
            bool isActive;
            // The deletion check runs only when deleted-item recovery is switched on globally;
            // otherwise every item is treated as active without calling checkIsDeleted.
            if(PSTReaderManager.m_bRecoverDeletedItems)
                isActive = this.checkIsDeleted(p_msgID);
            else
                isActive =  true;
            // The result of checkIsDeleted is used as an active flag, so false marks this item
            // deleted.
            if (isActive == false)
                this.m_IsDeleted = true;
            // Recipients are read before the main properties and attachments; readMailProperties
            // itself does not touch recipients.
            readRecipients(p_Recipients);
            readMailProperties(p_objDataRow);
            readAttachments(p_Attachments);
        }

        /// <summary>
        /// Copies each usable column of the row into its field. Every column is handled inside its
        /// own try, so one bad value, such as a non-numeric size or an unparsable date, is skipped
        /// and the loop goes on with the next column. The method returns true in every case,
        /// including when every column fails.
        /// </summary>
        private bool readMailProperties(DataRow p_objDataRow)
        {
            // Iterates the row's own table columns, so only columns present in that table are
            // looked at; a missing column simply never reaches the switch.
            foreach (DataColumn strKey in p_objDataRow.Table.Columns)
            {
                // The try is inside the loop, so an exception stops only the current column. Any
                // field that column had not yet assigned keeps its earlier value.
                try
                {
                    // Skips DBNull and empty text. A column holding "" therefore leaves the
                    // default from initialize; Subject, for example, stays null rather than
                    // becoming empty.
                    if ((p_objDataRow[strKey.ColumnName] != System.DBNull.Value) && (p_objDataRow[strKey.ColumnName].ToString() != null)
                        && (p_objDataRow[strKey.ColumnName].ToString() != String.Empty))
                    {
                        #region FOR EMAIL
                        // Column names are matched exactly and case-sensitively, so a row with
                        // "email subject" instead of "Email Subject" would fall through every case
                        // and change nothing.
                        switch (strKey.ColumnName)
                        {
                        #region [PrAlternate Recipient Allowed]
                            case "PrAlternate Recipient Allowed":
                                // Only the text "1" counts as true; "True", "yes" or "2" all give
                                // false. The same rule is used for each boolean column below.
                                this.m_AlternateRecipientAllowed = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [BCC Addresses]
                            case "BCC Addresses":
                                m_BCC = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Billing Information]
                            case "Billing Information":
                                m_BillingInformation = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Plain Text Email Body]
                            case "Plain Text Email Body":
                                m_Body = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Body Prefix]
                            case "Body Prefix":
                                m_BodyPrefix = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Body Format]
                            case "Body Format":
                                // int.Parse throws on text such as "2.0" or a value above
                                // int.MaxValue; the catch below then leaves BodyFormat at 0.
                                m_BodyFormat = int.Parse(p_objDataRow[strKey].ToString());
                                break;
                        #endregion

                        #region [Keywords] 
                            // The "Keywords" column feeds the Categories property.
                            case "Keywords":
                                m_Categories = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [CC Addresses]
                            case "CC Addresses":
                                m_CC = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Task Companies]
                            case "Task Companies":
                                m_Companies = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Contacts]
                            case "Contacts":
                                m_Contacts = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Conversation Index]
                            case "Conversation Index":
                                m_ConversationIndex = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Conversation Topic]
                            case "Conversation Topic":
                                m_ConversationTopic = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Creation Date]
                            case "Creation Date":
                                // DateTime.Parse reads the column's text with the current culture,
                                // and text it cannot parse throws and is caught, so CreationTime
                                // keeps DateTime.Today from initialize.
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {
                                    m_CreationTime = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [PrEntry ID]
                            case "PrEntry ID":
                                m_EntryID = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Appointment Reminder Time]
                            // The "Appointment Reminder Time" column feeds FlagDueBy, not
                            // ReminderTime, which comes from "Reminder Time" further down.
                            case "Appointment Reminder Time":
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {
                                    m_FlagDueBy = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [PR_FLAG_ICON]
                            case "PR_FLAG_ICON":
                                m_FlagIcon = int.Parse(p_objDataRow[strKey].ToString());
                                break;
                        #endregion

                        #region [FollowUp]
                            case "FollowUp":
                                m_FlagRequest = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Flags]
                            case "Flags":
                                // Worked example: a value of 9 has bits 1 and 8 set, so flags
                                // becomes 9, UnRead false and Sent false; a value of 0 gives flags
                                // 0, UnRead true and Sent true; a value of 3 gives flags 1,
                                // because bit 2 is not copied.
                                int flagValue = int.Parse(p_objDataRow[strKey].ToString());
                                long flags = 0;
                                // Copies bit 1 of the column into flags only when it is set; all
                                // other bits of the column except bit 8 are dropped.
                                flags = ((flagValue & 1) == 1) ? flags | 1 : flags;
                                // UnRead is the inverse of bit 1, so a set bit 1 makes UnRead
                                // false.
                                this.m_UnRead = ((flagValue & 1) != 1) ? true : false;
                                flags = ((flagValue & 8) == 8) ? flags | 8 : flags;
                                // Sent is true only when bit 8 is clear, so a set bit 8 makes Sent
                                // false.
                                this.m_Sent = ((flagValue & 8) != 8) ? true : false;
                                // The cast is lossless because flags can only be 0, 1, 8 or 9.
                                m_Flags = (int)flags;
                                break;
                        #endregion

                        #region [Hide Attachments]
                            case "Hide Attachments":
                                this.m_HidePaperClip = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [HTML Email Body] 
                            case "HTML Email Body":
                                // The column must hold a byte array; any other type makes this
                                // cast throw, the throw is caught, and both HTML fields stay null.
                                this.m_byteArrHtmlBody = (byte[])p_objDataRow[strKey];
                                // Reads the bytes as ISO-8859-1 by converting them to UTF-8 and
                                // decoding that, so each byte becomes one character; byte 0xE9,
                                // for instance, becomes 'é' whatever charset the HTML itself
                                // declares.
                                this.m_HTMLBody = Encoding.UTF8.GetString(Encoding.Convert(Encoding.GetEncoding("iso-8859-1"), Encoding.UTF8, (byte[])p_objDataRow[strKey]));
                                break;
                        #endregion

                        #region [Importance Level]
                            case "Importance Level":
                                // A value outside 0 to 2, such as 5, passes the parse but is then
                                // ignored, leaving Importance at 1.
                                int imported = int.Parse(p_objDataRow[strKey].ToString());
                                if (imported == 2 || imported == 1 || imported == 0)
                                {
                                    m_Importance = imported;
                                }
                                break;
                        #endregion

                        #region [Internet Code Page]
                            case "Internet Code Page":
                                // Stored as the raw number from the column; it is not used here to
                                // pick a decoding for the bodies.
                                m_InternetCodepage = int.Parse(p_objDataRow[strKey].ToString());
                                break;
                        #endregion

                        #region [Modification Date]
                            case "Modification Date":
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {
                                    m_LastModificationTime = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [IPM Class]
                            case "IPM Class":
                                // Overwrites the base class field that MessageClass exposes,
                                // replacing the default "IPM.Note".
                                m_IPMClass = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Mileage]
                            case "Mileage":
                                m_Mileage = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [No Aging]
                            case "No Aging":
                                this.m_NoAging = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [Global Delivery Report]
                            case "Global Delivery Report":
                                this.m_OriginatorDeliveryReportRequested = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [Outllok Internal Version] 
                            // The column name is matched exactly as written here, so a row must
                            // use this spelling for OutlookInternalVersion to be filled.
                            case "Outllok Internal Version":
                                m_OutlookInternalVersion = int.Parse(p_objDataRow[strKey].ToString());
                                break;
                        #endregion

                        #region [Outlook Version]
                            case "Outlook Version":
                                m_OutlookVersion = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Read Receipt] 
                            case "Read Receipt":
                                this.m_ReadReceiptRequested = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [Outlook Recipient Structure Name]
                            case "Outlook Recipient Structure Name":
                                // The "Outlook Recipient Structure Name" column feeds
                                // ReceivedByName; ReceivedByEntryID has no column and stays null.
                                m_ReceivedByName = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Date]
                            // The "Date" column gives ReceivedTime; without it, ReceivedTime keeps
                            // the DateTime.Now taken when initialize ran.
                            case "Date":
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {        
                                    this.m_ReceivedTime = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [Reassignment Prohibited]
                            case "Reassignment Prohibited":
                                this.m_RecipientReassignmentProhibited = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [Reminder Alarm] 
                            case "Reminder Alarm":
                                this.m_ReminderSet = (p_objDataRow[strKey].ToString() == "1") ? true : false;
                                break;
                        #endregion

                        #region [Reminder Time]
                            case "Reminder Time":
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {
                                    m_ReminderTime = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [RTF Compressed Body] 
                            case "RTF Compressed Body":
                                string strRTFMessage;
                                // lzfuDecoder gets the raw bytes and hands its result back through
                                // the out parameter; if the column is not a byte array the cast
                                // throws and RTFBody stays null.
                                lzfuDecoder((byte[])p_objDataRow[strKey], out strRTFMessage);
                                this.m_RTFBody = strRTFMessage;
                                break;
                        #endregion

                        #region [Second Sender Address] 
                            // "Second Sender" columns fill the Sender properties, while the plain
                            // "Sender" columns further down fill the SentOnBehalfOf properties.
                            case "Second Sender Address":
                                m_SenderEmailAddress = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Second Sender Access Method]
                            case "Second Sender Access Method":
                                m_SenderEmailType = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Second Sender Structure]
                            case "Second Sender Structure":
                                // BitConverter gives dash-separated upper-case pairs, and Replace
                                // removes the dashes, so bytes 0x01, 0xAB become "01AB".
                                this.m_SenderEntryID = p_objDataRow[strKey] == null ? "" : BitConverter.ToString((byte[])p_objDataRow[strKey]).Replace("-", "");
                                break;
                        #endregion

                        #region [Second Sender Structure Name]
                            case "Second Sender Structure Name":
                                m_SenderName = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Sensitivity]
                            case "Sensitivity":
                                // Values 0 to 3 are copied; a value like 4 passes int.Parse but is
                                // ignored, so Sensitivity stays 0.
                                int sensitivity = int.Parse(p_objDataRow[strKey].ToString());
                                if (sensitivity == 3 || sensitivity == 0 || sensitivity == 1 || sensitivity == 2)
                                {
                                    this.m_Sensitivity = sensitivity;
                                }
                                break;
                        #endregion

                        #region [Submit date]
                            case "Submit date":
                                if (((p_objDataRow[strKey] != DBNull.Value)) && (p_objDataRow[strKey].ToString() != ""))
                                {
                                    // The "Submit date" column gives SentOn; without it, SentOn
                                    // keeps DateTime.Today from initialize.
                                    this.m_SentOn = DateTime.Parse(p_objDataRow[strKey].ToString());
                                }
                                break;
                        #endregion

                        #region [Sender Address]
                            // The "Sender Address", "Sender Access Method", "Sender Structure" and
                            // "Sender Structure Name" columns fill the SentOnBehalfOf fields.
                            case "Sender Address":
                                m_SentOnBehalfOfEmailAddress = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Sender Access Method]
                            case "Sender Access Method":
                                m_SentOnBehalfOfEmailType = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Sender Structure]
                            case "Sender Structure":
                                // Converted to hex in the same way as SenderEntryID: bytes 0x0A,
                                // 0xFF become "0AFF".
                                this.m_SentOnBehalfOfEntryID = p_objDataRow[strKey] == null ? "" : BitConverter.ToString((byte[])p_objDataRow[strKey]).Replace("-", "");
                                break;
                        #endregion

                        #region [Sender Structure Name]
                            case "Sender Structure Name":
                                m_SentOnBehalfOfName = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Message Size]
                            case "Message Size":
                                // A size above int.MaxValue makes int.Parse throw, so Size stays 0
                                // rather than wrapping.
                                m_Size = int.Parse(p_objDataRow[strKey].ToString());
                                break;
                        #endregion

                        #region [Email Subject]
                            case "Email Subject":
                                m_Subject = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Sent To Address]
                            case "Sent To Address":
                                m_To = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Email InetAcctID]
                            case "Email InetAcctID":
                                m_InetAcctID = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Email InetAcctName]
                            case "Email InetAcctName":
                                m_InetAcctName = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Email RemoteEID]
                            case "Email RemoteEID":
                                // Same hex conversion as the entry-id columns; bytes 0x10, 0x02
                                // give "1002".
                                m_RemoteEID = BitConverter.ToString((byte[])p_objDataRow[strKey]).Replace("-", "");
                                break;
                        #endregion

                        #region [x-mailer]
                            case "x-mailer":
                                m_XMailer = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Email NextSendAcct]
                            case "Email NextSendAcct":
                                m_NextSendAcct = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Email PrimarySendAcct]
                            case "Email PrimarySendAcct":
                                m_PrimarySentAcct = p_objDataRow[strKey].ToString();
                                break;
                        #endregion                        
                        
                        #region [Email Header]
                            case "Email Header":
                                m_TransportMessageHeader = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [Message ID]
                            case "Message ID":
                                m_InternetMessageID = p_objDataRow[strKey].ToString();
                                break;
                        #endregion

                        #region [PR_LIST_UNSUBSCRIBE_W]
                            case "PR_LIST_UNSUBSCRIBE_W":
                                m_ListUnsubscribe = p_objDataRow[strKey].ToString();
                                break;
                        #endregion
                        }
                        #endregion
                    }
                }
                catch (System.Exception)
                {
                    
                }
            }
            // Always returns true; a caller cannot tell from this value whether any column was
            // read or how many failed.
            return true;
        }

        /// <summary>
        /// Puts every field declared here, plus the base m_IPMClass, at a known default. The
        /// constructor calls it before reading, so whatever readMailProperties cannot fill still
        /// has a defined value. Time fields are taken from the clock at the moment of the call, so
        /// two items built at different times get different defaults.
        /// </summary>
        private void initialize()
        {
            m__Reserved4 = 0;
            m__Reserved5 = 0;
            m_AlternateRecipientAllowed = false;
            m_AutoForwarded = false;
            m_BCC = null;
            m_BillingInformation = null;
            m_Body = null;
            m_BodyFormat = 0;		// default
            m_Categories = null;
            m_CC = null;
            m_Companies = null;
            m_ConversationIndex = null;
            m_ConversationTopic = null;
            // CreationTime, DeferredDeliveryTime and SentOn default to today's date at midnight,
            // while LastModificationTime and ReceivedTime default to the current time.
            m_CreationTime = DateTime.Today;
            m_DeferredDeliveryTime = DateTime.Today;
            m_DeleteAfterSubmit = false;
            m_DownloadPictures = false;
            m_EntryID = null;
            // ExpiryTime, FlagDueBy and ReminderTime share the same fixed far-future date from
            // DateTime.Parse of this text. ExpiryTime has no column in readMailProperties, so it
            // keeps this date unless a caller sets it.
            m_ExpiryTime = DateTime.Parse("1/1/4500 12:00:00 AM");
            // A default of 1 pairs with m_UnRead false and m_Sent true further down, the same
            // three values a "Flags" column of 1 would give.
            m_Flags = 1;
            m_FlagDueBy = DateTime.Parse("1/1/4500 12:00:00 AM");
            m_FlagIcon = 0;
            m_FlagRequest = null;
            m_FlagStatus = 0;	// default
            m_HidePaperClip = false;
            m_HTMLBody = null;
            // The default 1 is also the middle of the 0 to 2 range that readMailProperties
            // accepts.
            m_Importance = 1;		// Normal
            // Sets the base class field that MessageClass reads, so an item whose row has no "IPM
            // Class" column reports "IPM.Note".
            m_IPMClass = "IPM.Note";
            m_InternetCodepage = 0;	// default
            m_LastModificationTime = DateTime.Now;
            m_Mileage = null;
            m_Modified = false;
            m_NoAging = false;
            m_OriginatorDeliveryReportRequested = false;
            m_OutlookInternalVersion = 0;
            m_OutlookVersion = null;
            m_Parent = null;
            m_Read = false;
            m_ReadReceiptRequested = false;
            m_ReceivedByEntryID = null;
            m_ReceivedByName = null;
            m_ReceivedOnBehalfOfEntryID = null;
            m_ReceivedOnBehalfOfName = null;
            // Taken from the clock at construction time, so a message with no "Date" column
            // appears to have arrived when it was loaded.
            m_ReceivedTime = DateTime.Now;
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
            m_Sensitivity = 0;	// Normal
            // Starts true; readMailProperties sets it false only when the "Flags" column has bit 8
            // set.
            m_Sent = true;
            m_SentOn = DateTime.Today;
            m_SentOnBehalfOfEmailAddress = null;
            m_SentOnBehalfOfEmailType = null;
            m_SentOnBehalfOfEntryID = null;
            m_SentOnBehalfOfName = null;
            m_Size = 0;
            m_Subject = null;
            m_Submitted = null;
            m_To = null;
            // Starts false; readMailProperties sets it true only when the "Flags" column has bit 1
            // clear.
            m_UnRead = false;
            m_VotingOptions = null;
            m_VotingResponse = null;
            // The header lookup fields start null, so a caller can tell an absent or empty column
            // from a value that was read.
            m_InetAcctID = null;
            m_InetAcctName = null;
            m_RemoteEID = null;
            m_XMailer = null;
            m_NextSendAcct = null;
            m_PrimarySentAcct = null;
            m_TransportMessageHeader = null;
            m_InternetMessageID = null;
            m_ListUnsubscribe = null;
        }
        #endregion 
    }
}
