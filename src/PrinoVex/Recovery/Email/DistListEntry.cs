using System;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// One recipient or distribution list member: display name, recipient flags, address type,
    /// e-mail address and entry id, all as text.
    /// </summary>
    [Serializable]
    public struct DistListEntry
    {
        public string Name;
        public string flags;
        public string Type;
        public string EmailID;
        public string EntryID;
    }
}
