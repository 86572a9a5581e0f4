/*
 * Turns 16-bit property ids into the display names the readers show, through one static dictionary
 * that is built once, when the class is first touched, and only read after that. The table is
 * grouped by kind of item: message envelope and folder properties first, then contact properties,
 * then the named-property ids set by set. getItemNameFrmItemType is the single way in. It hands
 * the name back through a ref parameter and reports with its bool result whether the id was known.
 * The collection initializer calls Add for each pair, so an id entered twice makes type
 * initialization throw, and every later use of the class fails.
 */
using System.Collections.Generic;

namespace PrinoVex.Recovery.Email
{
    public abstract partial class PSTReaderManager
    {
        /// <summary>
        /// Display names by 16-bit property id. Ids from 0x8000 up are the long ids (LID) of named
        /// properties, which the name-to-id map hands over in place of the stored id.
        /// </summary>
        private static readonly Dictionary<int, string> m_ItemNames = new Dictionary<int, string>
        {
            // message envelope
            { 0x0002, "PrAlternate Recipient Allowed" }, { 0x0017, "Importance Level" },
            { 0x001A, "IPM Class" }, { 0x0023, "Global Delivery Report" }, { 0x0026, "Priority" },
            { 0x0029, "Read Receipt" }, { 0x002B, "Reassignment Prohibited" },
            { 0x002E, "Original Sensitivity" }, { 0x0036, "Sensitivity" }, { 0x0037, "Email Subject" },
            { 0x0039, "Submit date" }, { 0x003D, "Email Subject Prefix" },
            { 0x0040, "Outlook Recipient Structure Name" }, { 0x0041, "Sender Structure" },
            { 0x0042, "Sender Structure Name" }, { 0x0063, "Response Requested" },
            { 0x0064, "Sender Access Method" }, { 0x0065, "Sender Address" },
            { 0x0070, "Conversation Topic" }, { 0x0071, "Conversation Index" }, { 0x007D, "Email Header" },
            { 0x0C17, "Reply Requested" }, { 0x0C19, "Second Sender Structure" },
            { 0x0C1A, "Second Sender Structure Name" }, { 0x0C1E, "Second Sender Access Method" },
            { 0x0C1F, "Second Sender Address" }, { 0x0C20, "NDR Status Code" },
            { 0x0E01, "Delete After Submit" }, { 0x0E02, "BCC Addresses" }, { 0x0E03, "CC Addresses" },
            { 0x0E04, "Sent To Address" }, { 0x0E06, "Date" }, { 0x0E07, "Flags" }, { 0x0E08, "Message Size" },
            { 0x0E0A, "Sent Mail EntryID" }, { 0x0E1B, "Has Attachment" }, { 0x0E28, "Email PrimarySendAcct" },
            { 0x0E29, "Email NextSendAcct" }, { 0x0FFF, "PrEntry ID" },
            { 0x1000, "Plain Text Email Body" }, { 0x1009, "RTF Compressed Body" }, { 0x1013, "HTML Email Body" },
            { 0x1035, "Message ID" }, { 0x1045, "PR_LIST_UNSUBSCRIBE_W" }, { 0x1095, "PR_FLAG_ICON" },
            { 0x3001, "Folder Name" }, { 0x3004, "Comment" }, { 0x3007, "Creation Date" },
            { 0x3008, "Modification Date" }, { 0x35DF, "Valid Folder Mask" },
            { 0x3602, "No Of Emails In Folder" }, { 0x3603, "No Of Unread Emails In Folder" },
            { 0x3613, "Folder Content Description" }, { 0x3FDE, "Internet Code Page" },
            { 0x3FFD, "Message Code Page" }, { 0x5909, "Body Format" },
            // contact
            { 0x3A00, "Contact Account Name" }, { 0x3A02, "Callback Telephone" }, { 0x3A05, "Generation" },
            { 0x3A06, "First Name" }, { 0x3A08, "Business Telephone" }, { 0x3A09, "Home Telephone" },
            { 0x3A0C, "Language" }, { 0x3A0D, "Location" }, { 0x3A11, "Surname" },
            { 0x3A15, "Postal Address" }, { 0x3A16, "Company Name" }, { 0x3A17, "Job Title" },
            { 0x3A18, "Department" }, { 0x3A1A, "Primary Telephone" }, { 0x3A1B, "Business Phone2" },
            { 0x3A1C, "Mobile Phone" }, { 0x3A1D, "Radio Phone" }, { 0x3A1E, "Car Phone" },
            { 0x3A1F, "Other Phone" }, { 0x3A21, "Pager Phone" }, { 0x3A23, "Other Fax" },
            { 0x3A24, "Business Fax" }, { 0x3A25, "Home Fax" }, { 0x3A26, "Business Country" },
            { 0x3A27, "Business City" }, { 0x3A28, "Business State" }, { 0x3A29, "Business Street" },
            { 0x3A2A, "Business Postal Code" }, { 0x3A2B, "Business PO Box" }, { 0x3A2C, "Telex Number" },
            { 0x3A2D, "ISDN Number" }, { 0x3A2E, "Assistant Phone" }, { 0x3A2F, "Home Phone2" },
            { 0x3A30, "Assistant Name" }, { 0x3A41, "Anniversary" }, { 0x3A42, "Birthday" },
            { 0x3A44, "Middle Name" }, { 0x3A45, "Title" }, { 0x3A46, "Profession" },
            { 0x3A47, "Contact Referred By" }, { 0x3A48, "Spouse Name" }, { 0x3A4B, "TTY/TDD Phone" },
            { 0x3A4C, "Ftp Site" }, { 0x3A4E, "Manager Name" }, { 0x3A4F, "Nickname" },
            { 0x3A50, "Personal Home Page" }, { 0x3A51, "Business Home Page" }, { 0x3A57, "Company Main Phone" },
            { 0x3A59, "Home City" }, { 0x3A5A, "Home Country" }, { 0x3A5B, "Home Postal Code" },
            { 0x3A5C, "Home State" }, { 0x3A5D, "Home Street" }, { 0x3A5E, "Home PO Box" },
            { 0x3A5F, "Other City" }, { 0x3A60, "Other Country" }, { 0x3A61, "Other Postal Code" },
            { 0x3A62, "Other State" }, { 0x3A63, "Other Street" }, { 0x3A64, "Other PO Box" },
            // PSETID_Address
            { 0x8005, "Full Name" }, { 0x8006, "Contact File UnderId" }, { 0x8010, "Contact Department" },
            { 0x8025, "Contact Is Journal" }, { 0x8029, "ABP ArrayType" }, { 0x802B, "Web Page" },
            { 0x804C, "Distlist CheckSum" }, { 0x8053, "DistList DLName" }, { 0x8054, "DistList Members" },
            { 0x8062, "IM Address" }, { 0x8083, "Email Address 1 Address" }, { 0x8093, "Email Address 2 Address" },
            { 0x80A3, "Email Address 3 Address" }, { 0x80D8, "Internet Free/Busy Address" },
            { 0x80DD, "Address Country Code" },
            // PSETID_Task
            { 0x8101, "Task Status" }, { 0x8102, "Task Percent Complete" }, { 0x8103, "Task TeamTask" },
            { 0x8104, "Task Start Date" }, { 0x8105, "Task Due Date" }, { 0x8107, "Task Reset Reminder" },
            { 0x8108, "Task Accepted" }, { 0x8109, "Task Dead Occur" }, { 0x810F, "Task Date Completed" },
            { 0x8110, "Task Actual work" }, { 0x8111, "Task Total Work" }, { 0x8112, "Task ChangeCount" },
            { 0x8113, "Task TaskState" }, { 0x8116, "Task Recurrence" }, { 0x8119, "Task TaskSOC" },
            { 0x811A, "Task History" }, { 0x811B, "Task TaskUpdates" }, { 0x811C, "Task Complete" },
            { 0x811E, "Task FCreator" }, { 0x811F, "Task Owner" }, { 0x8121, "Task Delegator" },
            { 0x8123, "Task Ordinal" }, { 0x8124, "Task TaskNoCompute" }, { 0x8127, "Task Role" },
            { 0x8129, "Task Ownership" }, { 0x812A, "Task Delegation State" }, { 0x812C, "Task TaskFFixOffline" },
            // PSETID_Appointment
            { 0x8200, "Appointment send as ICal" }, { 0x8201, "Appointment sequence number" },
            { 0x8205, "Appointment Shows As" }, { 0x8207, "Appointment auxillary flags" },
            { 0x8208, "Appointment Location" }, { 0x820D, "Appointment Start" }, { 0x820E, "Appointment End" },
            { 0x8213, "Appointment Duration" }, { 0x8214, "Label For Appointment" },
            { 0x8215, "All Day Appointment" }, { 0x8216, "Appointment Recurrence" },
            { 0x8217, "Appointment Meeting Status" }, { 0x8218, "Appointment response status" },
            { 0x8223, "Appointment Is Recurring" }, { 0x8224, "Intended busy status" },
            { 0x8229, "Appointment meeting request was sent" }, { 0x8231, "Appointment Recurrence type" },
            { 0x8232, "Appointment Recurrence Description" }, { 0x8234, "Time Zone" },
            { 0x8235, "Recurrence Start Time" }, { 0x8236, "Recurrence End Time" },
            { 0x823D, "Appointment ApptUnsendableRecips" }, { 0x8240, "Appointment Is Online Meeting" },
            { 0x8241, "Appointment net meeting type" }, { 0x8242, "Appointment net meeting server" },
            { 0x8243, "Appointment net meeting organizer alias" }, { 0x8244, "Appointment net meeting auto start" },
            { 0x8245, "Appointment auto start when" }, { 0x8246, "Appointment conference server allow external" },
            { 0x8247, "Appointment net meeting document pathname" }, { 0x8248, "Appointment net show URL" },
            { 0x8249, "Appointment Conference server password" },
            { 0x8256, "Appointment counter proposal duration" }, { 0x8257, "Appointment counter proposal" },
            { 0x8259, "Appointment proposal number" }, { 0x825A, "Appointment allow new time proposal" },
            // PSETID_Common
            { 0x8501, "Reminder Minutes Before Appointment Start" }, { 0x8502, "Appointment Reminder Time" },
            { 0x8503, "Reminder Alarm" }, { 0x8506, "Private flag" }, { 0x850E, "No Aging" },
            { 0x8514, "Hide Attachments" }, { 0x8516, "Common Time Start" }, { 0x8517, "Common Time End" },
            { 0x8518, "Task Mode" }, { 0x8530, "FollowUp" }, { 0x8534, "Mileage" },
            { 0x8535, "Billing Information" }, { 0x8539, "Task Companies" }, { 0x853A, "Contacts" },
            { 0x8552, "Outllok Internal Version" }, { 0x8554, "Outlook Version" }, { 0x8560, "Reminder Time" },
            { 0x8580, "Email InetAcctName" }, { 0x8581, "Email InetAcctID" },
            // PSETID_Log
            { 0x8700, "Journal Entry Type" }, { 0x8706, "Start Time stamp" }, { 0x8707, "Journal Duration" },
            { 0x8708, "End Time stamp" }, { 0x870C, "Journal LogFlags" }, { 0x870E, "Journal DocPrinted" },
            { 0x870F, "Journal DocSaved" }, { 0x8710, "Journal DocRouted" }, { 0x8711, "Journal DocPosted" },
            { 0x8712, "Journal Entry Type Description" },
            // PSETID_Note, PSETID_Remote
            { 0x8B00, "Note Color" }, { 0x8B02, "Note Width" }, { 0x8B03, "Note Height" },
            { 0x8B04, "Note Left" }, { 0x8B05, "Note Top" }, { 0x8F01, "Email RemoteEID" }
        };

        /// <summary>
        /// Gives the display name of a property id; false, with the name untouched, for an id with
        /// no name.
        /// </summary>
        internal static bool getItemNameFrmItemType(int propTag, ref string name)
        {
            // Receives the match from TryGetValue, which sets it to null on a miss; that is why it
            // is kept apart from name instead of the lookup writing into name directly.
            string itemName;
            // The key must be the bare property id with nothing beside it. For example, 0x0037
            // finds "Email Subject", while any value with bits set above the low 16 finds nothing,
            // because every key in the table is below 0x10000. The lookup hashes the int, so its
            // cost does not grow as entries are added.
            if (!m_ItemNames.TryGetValue(propTag, out itemName))
            {
                // Returning before the assignment keeps the caller's string. A caller can
                // therefore pass in a fallback text and use it unchanged when the id is unknown.
                // For example, 0x0001 has no entry, so the result is false and name is not
                // touched.
                return false;
            }
            // Only a hit overwrites the caller's variable. The string handed out is the one stored
            // in the static table, and because strings are immutable the caller cannot alter the
            // table through it.
            name = itemName;
            // Example: 0x8205 yields true with name "Appointment Shows As". The lookup does not
            // know which property set an id came from, so it gives that same name whatever
            // property the caller looked up under 0x8205.
            return true;
        }
    }
}
