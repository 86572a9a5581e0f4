namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Item kind codes the reader gives from the message class (see getMailItemType).
    /// </summary>
    public enum FileBasedMailItemType
    {
        TCONTACT = 1,
        TAPPOINTMENTS = 2,
        TDISTLIST = 3,
        TMAIL = 4,
        TNOTES = 5,
        TTASKS = 6,
        TJOURNAL = 13,
        TRECEIPT = 20,
        TCOMPLAINTMENTS = 21,
        TOUTBOX = 22,
        TSENTMAILS = 23,
        TDELETEDITEMS = 24,
        TOTHERTYPES = 25
    }

    /// <summary>
    /// The same item kind codes as constants, for switch labels.
    /// </summary>
    public static class pstItemType
    {
        public const int ITEM_TYPE_ContactItem = 1;
        public const int ITEM_TYPE_AppointmentItem = 2;
        public const int ITEM_TYPE_DistListItem = 3;
        public const int ITEM_TYPE_EmailItem = 4;
        public const int ITEM_TYPE_NoteItem = 5;
        public const int ITEM_TYPE_TaskItem = 6;
        public const int ITEM_TYPE_JournalItem = 13;
        public const int ITEM_TYPE_ActivityItem = 20;
        public const int ITEM_TYPE_NewsPost = 21;
        public const int ITEM_TYPE_MessageItem = 22;
        public const int ITEM_TYPE_MAPIFOLDER = 23;
        public const int ITEM_TYPE_MAPIFORM = 24;
    }

    /// <summary>
    /// Outlook item kinds, with the reader's codes.
    /// </summary>
    public enum ItemType
    {
        olContact = 1,
        olAppointment = 2,
        olDistributionList = 3,
        olMail = 4,
        olNote = 5,
        olTask = 6,
        olJournal = 13
    }
}
