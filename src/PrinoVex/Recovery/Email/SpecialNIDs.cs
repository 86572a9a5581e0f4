namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Reserved node IDs of the mailbox file format. Values are fixed by the file format and must
    /// not be renumbered; each existing comment gives the decimal form.
    /// </summary>
    enum SpecialNIDs
    {
        NID_MESSAGE_STORE = 0x21,	//dec 33. valid in all stores Type=node
        NID_NAME_TO_ID_MAP = 0x61,	//dec 97. valid in all stores Type=node
        NID_NORMAL_FOLDER_TEMPLATE = 0xA1,//dec 161. valid in all stores Type=node
        NID_SEARCH_FOLDER_TEMPLATE = 0xC1,//dec 193. valid in all stores Type=node

        /// <summary>
        /// Folder nodes share a pattern: the hierarchy, contents and associated contents tables sit
        /// at the folder ID plus 0xB, 0xC and 0xD, e.g. 0x122 gives 0x12D, 0x12E, 0x12F.
        /// </summary>
        NID_ROOT_FOLDER = 0x122,								//dec 290. valid only in Unicode - Type=node
        NID_ROOT_FOLDER_HIERARCHY_TABLE = 0x12D,				//dec 301.
        NID_ROOT_FOLDER_CONTENTS_TABLE = 0x12E,					//dec 302.
        /// <summary>
        /// Associated contents table of the root folder, 0x12F, dec 303.
        /// </summary>
        NID_ROOT_FOLDER_ASSOC_CONTENTS_TABLE = 0x12F,

        NID_SEARCH_MANAGEMENT_QUEUE = 0x1E1,	//dec 481. valid in dedicated stores Type=node
        NID_SEARCH_ACTIVITY_LIST = 0x201,		//dec 513. valid in dedicated stores Type=node
        NID_RESERVED1 = 0x241,					//dec 577.
        NID_SEARCH_DOMAIN_OBJECT = 0x261,		//dec 609. valid in dedicated stores Type=node
        NID_SEARCH_GATHERER_QUEUE = 0x281,	//dec 641. valid in dedicated stores Type=node
        NID_SEARCH_GATHERER_DESCRIPTOR = 0x2A1,//dec 673. valid in dedicated stores Type=node
        NID_RESERVED2 = 0x2E1,					//dec 737.
        NID_RESERVED3 = 0x301,					//dec 769.
        NID_SEARCH_GATHERER_FOLDER_QUEUE = 0x321,//dec 801. valid in dedicated stores

        NID_HIERARCHY_TABLE_TEMPLATE = 0x60D,	//dec 1549. valid in all stores Type=node
        NID_CONTENTS_TABLE_TEMPLATE = 0x60E,	//dec 1550. valid in all stores Type=node
        NID_ASSOC_CONTENTS_TABLE_TEMPLATE = 0x60F,//dec 1551. valid in all stores Type=node
        NID_SEARCH_CONTENTS_TABLE_TEMP = 0x610,//dec 1552. valid in dedicated stores Type=node
        /// <summary>
        /// Recipient table is listed after the attachment table although its value is higher, 0x692
        /// against 0x671.
        /// </summary>
        NID_RECIPIENT_TABLE = 0x692,//dec 1682. first recipient node
        NID_ATTACHMENT_TABLE = 0x671,//dec 1649. first attachment node
        NID_SPAM_SEARCH_FOLDER = 0x2223,//dec 8739
        /// <summary>
        /// Same table offsets as the root folder: 0x8022 plus 0xB gives 0x802D.
        /// </summary>
        NID_IPM_SUBTREE_FOLDER = 0x8022,	   //dec 32802. valid only in Unicode
        NID_IPM_SUBTREE_FOLDER_HIERARCHY_TABLE = 0x802D,//dec 32813.
        NID_IPM_SUBTREE_FOLDER_CONTENTS_TABLE = 0x802E,//dec 32814.
        NID_IPM_SUBTREE_FOLDER_ASSOC_CONTENTS_TABLE = 0x802F,//dec 32815.

        NID_SEARCH_FOLDER = 0x8042,//dec 32834.
        NID_SEARCH_FOLDER_HIERARCHY_TABLE = 0x804D,//dec 32845.
        NID_SEARCH_FOLDER_CONTENTS_TABLE = 0x804E,//dec 32846.
        NID_SEARCH_FOLDER_ASSOC_CONTENTS_TABLE = 0x804F,//dec 32847.

        /// <summary>
        /// dec 32866. valid only in Unicode
        /// </summary>
        NID_DELETED_ITEMS_FOLDER = 0x8062,
        /// <summary>
        /// dec 32877.
        /// </summary>
        NID_DELETED_ITEMS_FOLDER_HIERARCHY_TABLE = 0x806D,
        /// <summary>
        /// dec 32878.
        /// </summary>
        NID_DELETED_ITEMS_FOLDER_CONTENTS_TABLE = 0x806E,
        /// <summary>
        /// dec 32879.
        /// </summary>
        NID_DELETED_ITEMS_FOLDER_ASSOC_CONTENTS_TABLE = 0x806F
    }

}
