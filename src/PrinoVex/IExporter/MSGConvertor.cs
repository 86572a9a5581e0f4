/*
 * Gathers the sender, subject, bodies, date, recipients and attachments of one mail through
 * write-only properties, and SaveMessage hands them to MsgKit to build an Email and save it to a
 * path. Recipient setters only append to a shared list, so setting To and then MultipleTo keeps
 * both, and each plain setter behaves like its Multiple twin. Attachments stay as byte arrays
 * until SaveMessage wraps each one in a stream. Setters may be called in any order before
 * SaveMessage, which reads the collected state without clearing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MsgKit;
using MsgKit.Enums;

namespace PrinoVex.IExporter.MSGConvertor
{
    /// <summary>
    /// Collects the fields of one mail and writes them as an Outlook .msg file. Empty values are
    /// skipped; recipients add up, a list is split at ';'.
    /// </summary>
    public class MSGConvertor
    {
        private string m_strFromAddress = "";
        private string m_strFromName = "";
        private string m_strSubject = "";
        private string m_strHTMLBody;
        private string m_strBody;
        /// <summary>
        /// Null until Date is set, and in that case SaveMessage passes null for both the sent and
        /// the received time.
        /// </summary>
        private DateTime? m_dtDate;
        /// <summary>
        /// Holds one trimmed address or name per entry with its kind, in the order set. Duplicates
        /// are kept.
        /// </summary>
        private readonly List<KeyValuePair<string, RecipientType>> m_lstRecipients = new List<KeyValuePair<string, RecipientType>>();
        /// <summary>
        /// Item1 is the data, Item2 the file name and Item3 the content ID, which may be null.
        /// </summary>
        private readonly List<Tuple<byte[], string, string>> m_lstAttachments = new List<Tuple<byte[], string, string>>();

        public string To
        {
            set { AddRecipients(value, RecipientType.To); }
        }

        public string MultipleTo
        {
            set { AddRecipients(value, RecipientType.To); }
        }

        public string CC
        {
            set { AddRecipients(value, RecipientType.Cc); }
        }

        public string MultipleCC
        {
            set { AddRecipients(value, RecipientType.Cc); }
        }

        public string BCC
        {
            set { AddRecipients(value, RecipientType.Bcc); }
        }

        public string MultipleBcc
        {
            set { AddRecipients(value, RecipientType.Bcc); }
        }

        public string FromAddress
        {
            set { m_strFromAddress = value ?? ""; }
        }

        public string FromName
        {
            set { m_strFromName = value ?? ""; }
        }

        public string Subject
        {
            set { m_strSubject = value ?? ""; }
        }

        /// <summary>
        /// The .msg holds its text as Unicode, so the charset of the already decoded body is not
        /// needed there.
        /// </summary>
        public string CharSet
        {
            set { }
        }

        public string HTMLBody
        {
            set { m_strHTMLBody = value; }
        }

        public string Body
        {
            set { m_strBody = value; }
        }

        public DateTime Date
        {
            set { m_dtDate = value; }
        }

        /// <summary>
        /// An attachment with a content ID is written as inline, for the HTML body to show.
        /// </summary>
        public void AddAttachmentFile(byte[] p_arrData, string p_strFileName, string p_strContentID)
        {
            // A null array or an empty name drops the attachment without any error.
            if (p_arrData != null && !string.IsNullOrEmpty(p_strFileName))
            {
                m_lstAttachments.Add(Tuple.Create(p_arrData, p_strFileName, p_strContentID));
            }
        }

        public void SaveMessage(string p_strPath)
        {
            using (Email email = new Email(new Sender(m_strFromAddress, m_strFromName), m_strSubject))
            {
                foreach (KeyValuePair<string, RecipientType> recipient in m_lstRecipients)
                {
                    bool blnIsAddress = recipient.Key.Contains("@");
                    email.Recipients.AddRecipient(blnIsAddress ? recipient.Key : "", blnIsAddress ? "" : recipient.Key,
                        AddressType.Smtp, recipient.Value);
                }
                email.BodyHtml = m_strHTMLBody;
                email.BodyText = m_strBody;
                // The one stored date serves as both the sent and the received time.
                email.SentOn = m_dtDate;
                email.ReceivedOn = m_dtDate;
                foreach (Tuple<byte[], string, string> attachment in m_lstAttachments)
                {
                    // The attachment is inline only when a content ID is present, and a null ID is
                    // passed as empty.
                    email.Attachments.Add(new MemoryStream(attachment.Item1), attachment.Item2, -1,
                        !string.IsNullOrEmpty(attachment.Item3), attachment.Item3 ?? "");
                }
                email.Save(p_strPath);
            }
        }

        private void AddRecipients(string p_strList, RecipientType p_type)
        {
            // A null or empty list adds nothing.
            if (string.IsNullOrEmpty(p_strList))
            {
                return;
            }
            foreach (string strEntry in p_strList.Split(';'))
            {
                if (strEntry.Trim().Length > 0)
                {
                    m_lstRecipients.Add(new KeyValuePair<string, RecipientType>(strEntry.Trim(), p_type));
                }
            }
        }
    }
}
