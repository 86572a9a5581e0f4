using System;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Advanced settings of the reader, kept as XML.
    /// </summary>
    [Serializable]
    public class AdvSettings
    {
        public string strTempDirPath;
    }
}
