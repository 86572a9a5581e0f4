using System;
using System.Collections.Generic;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Fields of the selected message that the preview pane shows.
    /// </summary>
    public class PreviewDetails
    {
        /// <summary>
        /// One attachment of the previewed message; hidden ones are the inline images of the body.
        /// </summary>
        public class attachmentData
        {
            public string FileName { get; set; }
            public string ContentId { get; set; }
            public byte[] AsArray { get; set; }
            public bool Hidden { get; set; }
        }

        public string From { get; set; }
        public string SentOn { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string RTFBody { get; set; }
        public string HTMLBody { get; set; }

        public byte[] m_byteArrHtmlBody = null;

        public List<attachmentData> Attachments { get; set; }
    }
}
