namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Which prerequisites Util.CheckPrerequisite looks for.
    /// </summary>
    public class Requisite
    {
        public bool AccessToFileSystem;
        public bool Redemption;
        public bool Outlook;
        public bool OutlookConfigured;
    }
}
