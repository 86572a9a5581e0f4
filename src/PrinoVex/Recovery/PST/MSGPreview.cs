using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Preview pane of the selected message: header, body and the names of its attachments.
    /// </summary>
    public partial class MSGPreview : UserControl
    {
        private static readonly log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("EmailRecoveryPSTUI");

        /// <summary>
        /// Longest text that TrimString keeps before it cuts and appends "...".
        /// </summary>
        private const int MAX_TEXT_LENGTH = 100;

        public MSGPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message. The body is the plain text when there is one, else the RTF body,
        /// else the text of the HTML body.
        /// </summary>
        public void ShowMessage(PreviewDetails p_objDetails)
        {
            try
            {
                lblFromValue.Text = TrimString(p_objDetails.From);
                lblSentValue.Text = p_objDetails.SentOn;
                lblToValue.Text = TrimString(p_objDetails.To);
                lblCCValue.Text = TrimString(p_objDetails.CC);
                lblSubjectValue.Text = TrimString(p_objDetails.Subject);

                // Hidden attachments are the inline pictures of the body, so only the others are
                // listed.
                List<string> lstNames = new List<string>();
                if (p_objDetails.Attachments != null)
                {
                    foreach (PreviewDetails.attachmentData objAttachment in p_objDetails.Attachments)
                    {
                        if (!objAttachment.Hidden && !String.IsNullOrEmpty(objAttachment.FileName))
                        {
                            lstNames.Add(objAttachment.FileName);
                        }
                    }
                }
                lblAttachmentsValue.Text = TrimString(String.Join("; ", lstNames.ToArray()));

                bool bShown = false;
                rtbBody.Clear();
                if (!String.IsNullOrEmpty(p_objDetails.Body))
                {
                    rtbBody.Text = p_objDetails.Body;
                    bShown = true;
                }
                if (!bShown && !String.IsNullOrEmpty(p_objDetails.RTFBody))
                {
                    bShown = showRTF(p_objDetails.RTFBody);
                }
                if (!bShown && !String.IsNullOrEmpty(p_objDetails.HTMLBody))
                {
                    rtbBody.Text = htmlToText(p_objDetails.HTMLBody);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Makes a text fit one line: line breaks and tabs become spaces, and a text longer than
        /// MAX_TEXT_LENGTH is cut there and ends with "...".
        /// </summary>
        public string TrimString(string p_strValue)
        {
            if (p_strValue == null)
            {
                return null;
            }
            string strValue = Regex.Replace(p_strValue, "[\r\n\t]+", " ").Trim();
            if (strValue.Length > MAX_TEXT_LENGTH)
            {
                strValue = strValue.Substring(0, MAX_TEXT_LENGTH) + "...";
            }
            return strValue;
        }

        private bool showRTF(string p_strRTF)
        {
            try
            {
                rtbBody.Rtf = p_strRTF;
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Text of an HTML body: head, style and script parts dropped, breaks kept as new lines.
        /// </summary>
        private static string htmlToText(string p_strHtml)
        {
            string strText = Regex.Replace(p_strHtml, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            strText = Regex.Replace(strText, @"<br\b[^>]*>|</p\s*>|</div\s*>|</tr\s*>", "\n", RegexOptions.IgnoreCase);
            strText = Regex.Replace(strText, "<[^>]*>", "");
            return WebUtility.HtmlDecode(strText).Trim();
        }
    }
}
