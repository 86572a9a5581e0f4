// Stand-in for Chilkat.Email (commercial, not available): the members Mail.cs calls, building and
// saving an .eml through MimeKit.
using System;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;
using MimeKit.Utils;

namespace Chilkat
{
    public class Email
    {
        private readonly MimeMessage m_objMessage = new MimeMessage();
        private readonly BodyBuilder m_objBuilder = new BodyBuilder();
        private Encoding m_objCharset;

        /// <summary>
        /// "Name &lt;address&gt;", a bare address or a bare name; replaces the sender.
        /// </summary>
        public string From
        {
            set
            {
                m_objMessage.From.Clear();
                m_objMessage.From.Add(ToMailbox("", value));
            }
        }

        /// <summary>
        /// Sets the address of the sender and keeps its name.
        /// </summary>
        public string FromAddress
        {
            set
            {
                InternetAddress sender = m_objMessage.From.FirstOrDefault();
                m_objMessage.From.Clear();
                m_objMessage.From.Add(new MailboxAddress(sender != null ? sender.Name : "", value));
            }
        }

        public string Subject
        {
            set { m_objMessage.Subject = value; }
        }

        /// <summary>
        /// The charset the text parts are written in; an unknown name throws.
        /// </summary>
        public string Charset
        {
            set
            {
                m_objCharset = Encoding.GetEncoding(value);
            }
        }

        public DateTime LocalDate
        {
            set { m_objMessage.Date = new DateTimeOffset(value); }
        }

        public bool AddTo(string friendlyName, string emailAddress)
        {
            m_objMessage.To.Add(ToMailbox(friendlyName, emailAddress));
            return true;
        }

        public bool AddCC(string friendlyName, string emailAddress)
        {
            m_objMessage.Cc.Add(ToMailbox(friendlyName, emailAddress));
            return true;
        }

        public bool AddBcc(string friendlyName, string emailAddress)
        {
            m_objMessage.Bcc.Add(ToMailbox(friendlyName, emailAddress));
            return true;
        }

        /// <summary>
        /// Adds every entry of a list separated by ';' or ','.
        /// </summary>
        public bool AddMultipleTo(string commaSeparatedAddresses)
        {
            AddList(m_objMessage.To, commaSeparatedAddresses);
            return true;
        }

        public bool AddMultipleCC(string commaSeparatedAddresses)
        {
            AddList(m_objMessage.Cc, commaSeparatedAddresses);
            return true;
        }

        public bool AddMultipleBcc(string commaSeparatedAddresses)
        {
            AddList(m_objMessage.Bcc, commaSeparatedAddresses);
            return true;
        }

        public bool AddPlainTextAlternativeBody(string body)
        {
            m_objBuilder.TextBody = body;
            return true;
        }

        public void SetHtmlBody(string html)
        {
            m_objBuilder.HtmlBody = html;
        }

        /// <summary>
        /// Attaches a file from disk and returns its content type.
        /// </summary>
        public string AddFileAttachment(string path)
        {
            return m_objBuilder.Attachments.Add(path).ContentType.MimeType;
        }

        public bool AddDataAttachment(string fileName, byte[] content)
        {
            m_objBuilder.Attachments.Add(fileName, content);
            return true;
        }

        /// <summary>
        /// Attaches a whole MIME message as a message/rfc822 part.
        /// </summary>
        public bool AttachMessage(byte[] mimeBytes)
        {
            using (MemoryStream stream = new MemoryStream(mimeBytes))
            {
                m_objBuilder.Attachments.Add(new MessagePart { Message = MimeMessage.Load(stream) });
            }
            return true;
        }

        /// <summary>
        /// Adds a file as a related (inline) part and returns its Content-ID.
        /// </summary>
        public string AddRelatedFile(string path)
        {
            MimeEntity related = m_objBuilder.LinkedResources.Add(path);
            related.ContentId = MimeUtils.GenerateMessageId();
            return related.ContentId;
        }

        public byte[] GetFileContent(string path)
        {
            return File.ReadAllBytes(path);
        }

        public bool SaveEml(string path)
        {
            m_objMessage.Body = m_objBuilder.ToMessageBody();
            if (m_objCharset != null)
            {
                foreach (TextPart part in m_objMessage.BodyParts.OfType<TextPart>().Where(p => !p.IsAttachment))
                {
                    part.SetText(m_objCharset, part.Text);
                }
            }
            m_objMessage.WriteTo(path);
            return true;
        }

        private static void AddList(InternetAddressList list, string addresses)
        {
            foreach (string entry in addresses.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (entry.Trim().Length > 0)
                {
                    list.Add(ToMailbox("", entry.Trim()));
                }
            }
        }

        /// <summary>
        /// A text that parses as an address becomes a mailbox; anything else (a display name alone)
        /// becomes an empty group of that name, which keeps the name in the header.
        /// </summary>
        private static InternetAddress ToMailbox(string name, string text)
        {
            MailboxAddress mailbox;
            if (text.Contains("@") && MailboxAddress.TryParse(text, out mailbox))
            {
                if (!string.IsNullOrEmpty(name))
                {
                    mailbox.Name = name;
                }
                return mailbox;
            }
            return new GroupAddress(string.IsNullOrEmpty(name) ? text : name);
        }
    }
}
