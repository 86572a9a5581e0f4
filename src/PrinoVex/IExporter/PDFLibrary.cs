/*
 * Turns one mail into a PDF with PDFsharp. Mail collects the fields through write-only properties,
 * and ConvertToPDF.SavePDF reads its internal fields, embeds the attachments, draws the header
 * block and then draws the body line by line. NewPage, WriteHeader and WriteWrapped share the
 * current page graphics and the vertical position m_dblY, so a page must exist before anything is
 * drawn. Each drawn line moves m_dblY down, and a new page starts when the next line would pass
 * the bottom margin. A resolver set in the static constructor loads every font from DejaVu files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace PrinoVex.IExporter.PDFLibrary
{
    /// <summary>
    /// The fields of one mail for the PDF. Empty values are skipped; recipients add up into one
    /// "; " separated line for each of To, CC and BCC.
    /// </summary>
    public class Mail
    {
        internal string m_strFrom = "";
        internal string m_strFromAddress = "";
        internal string m_strTo = "";
        internal string m_strCC = "";
        internal string m_strBCC = "";
        internal string m_strSubject = "";
        /// <summary>
        /// Stays the default DateTime when never set, and SavePDF still prints it because its text
        /// is not empty.
        /// </summary>
        internal DateTime m_dtLocalDate;
        internal string m_strHTMLBody;
        internal string m_strBody;
        /// <summary>
        /// Holds file name and data pairs in the order added, and duplicates are kept.
        /// </summary>
        internal List<KeyValuePair<string, byte[]>> m_lstAttachments = new List<KeyValuePair<string, byte[]>>();

        public string From
        {
            set { m_strFrom = value ?? ""; }
        }

        public string FromAddress
        {
            set { m_strFromAddress = value ?? ""; }
        }

        public string To
        {
            set { m_strTo = Append(m_strTo, value); }
        }

        public string MultipleTo
        {
            set { m_strTo = Append(m_strTo, value); }
        }

        public string CC
        {
            set { m_strCC = Append(m_strCC, value); }
        }

        public string MultipleCC
        {
            set { m_strCC = Append(m_strCC, value); }
        }

        public string BCC
        {
            set { m_strBCC = Append(m_strBCC, value); }
        }

        public string MultipleBcc
        {
            set { m_strBCC = Append(m_strBCC, value); }
        }

        public string Subject
        {
            set { m_strSubject = value ?? ""; }
        }

        public DateTime LocalDate
        {
            set { m_dtLocalDate = value; }
        }

        public string HTMLBody
        {
            set { m_strHTMLBody = value; }
        }

        public string Body
        {
            set { m_strBody = value; }
        }

        public void AddAttachmentFile(string p_strFileName, byte[] p_arrData)
        {
            if (!string.IsNullOrEmpty(p_strFileName) && p_arrData != null)
            {
                m_lstAttachments.Add(new KeyValuePair<string, byte[]>(p_strFileName, p_arrData));
            }
        }

        private static string Append(string p_strList, string p_strValue)
        {
            if (string.IsNullOrEmpty(p_strValue))
            {
                return p_strList;
            }
            // For example, Append("a@x", "b@y") gives "a@x; b@y". Values are added as given,
            // without being split or checked.
            return p_strList.Length == 0 ? p_strValue : p_strList + "; " + p_strValue;
        }
    }

    /// <summary>
    /// Writes a Mail as an A4 PDF: the header lines, then the body as text (an HTML body reduced
    /// to its text) over as many pages as it needs; the attachments are embedded as files.
    /// </summary>
    public class ConvertToPDF
    {
        private const double m_dblMargin = 40;
        private XFont m_objFont;
        private XFont m_objBoldFont;
        private PdfDocument m_objDocument;
        /// <summary>
        /// Graphics of the current page. NewPage disposes the previous graphics before it replaces
        /// them.
        /// </summary>
        private XGraphics m_objGraphics;
        /// <summary>
        /// Baseline of the last drawn line. It is reset to the top margin on each new page and
        /// moves down one font height before each line is drawn.
        /// </summary>
        private double m_dblY;

        static ConvertToPDF()
        {
            // PDFsharp finds no platform fonts here, so the DejaVu fonts of the system are handed over.
            GlobalFontSettings.FallbackFontResolver = new DejaVuFontResolver();
        }

        public bool SavePDF(Mail p_objMail, string p_strPath)
        {
            m_objFont = new XFont("DejaVu Sans", 10);
            m_objBoldFont = new XFont("DejaVu Sans", 10, XFontStyleEx.Bold);
            using (m_objDocument = new PdfDocument())
            {
                m_objDocument.Info.Title = p_objMail.m_strSubject;
                // This must come before any drawing, because WriteHeader and WriteWrapped draw on
                // the graphics that NewPage creates.
                NewPage();
                string strFrom = p_objMail.m_strFrom;
                if (p_objMail.m_strFromAddress.Length > 0)
                {
                    strFrom = strFrom.Length > 0 ? strFrom + " <" + p_objMail.m_strFromAddress + ">" : p_objMail.m_strFromAddress;
                }
                List<string> lstNames = new List<string>();
                foreach (KeyValuePair<string, byte[]> attachment in p_objMail.m_lstAttachments)
                {
                    lstNames.Add(attachment.Key);
                    m_objDocument.AddEmbeddedFile(attachment.Key, new MemoryStream(attachment.Value));
                }
                WriteHeader("From:", strFrom);
                WriteHeader("Date:", p_objMail.m_dtLocalDate.ToString());
                WriteHeader("To:", p_objMail.m_strTo);
                WriteHeader("CC:", p_objMail.m_strCC);
                WriteHeader("BCC:", p_objMail.m_strBCC);
                WriteHeader("Subject:", p_objMail.m_strSubject);
                WriteHeader("Attachments:", string.Join("; ", lstNames));
                // One empty line separates the header block from the body.
                m_dblY += m_objFont.GetHeight();
                // A non-null HTML body wins even when it is empty. With neither body the text is
                // "", which still draws one empty line.
                string strBody = p_objMail.m_strHTMLBody != null ? HtmlToText(p_objMail.m_strHTMLBody) : p_objMail.m_strBody ?? "";
                // CRLF is normalized first so that each paragraph reaches WriteWrapped without a
                // trailing '\r'.
                foreach (string strLine in strBody.Replace("\r\n", "\n").Split('\n'))
                {
                    WriteWrapped(strLine, m_objFont, m_dblMargin);
                }
                // Only the last page's graphics are left to dispose here, because NewPage disposed
                // the earlier ones.
                m_objGraphics.Dispose();
                m_objDocument.Save(p_strPath);
            }
            // Any failure comes out as an exception, so every path that returns, returns true.
            return true;
        }

        private void NewPage()
        {
            if (m_objGraphics != null)
            {
                m_objGraphics.Dispose();
            }
            m_objGraphics = XGraphics.FromPdfPage(m_objDocument.AddPage());
            m_dblY = m_dblMargin;
        }

        private void WriteHeader(string p_strLabel, string p_strValue)
        {
            if (!string.IsNullOrEmpty(p_strValue))
            {
                // The label goes on the baseline that WriteWrapped then uses for the value's first
                // line, which starts 80 points further right, unless WriteWrapped first begins a
                // new page.
                m_objGraphics.DrawString(p_strLabel, m_objBoldFont, XBrushes.Black, m_dblMargin, m_dblY + m_objFont.GetHeight());
                WriteWrapped(p_strValue, m_objFont, m_dblMargin + 80);
            }
        }

        /// <summary>
        /// Draws one paragraph from x, breaking it at spaces (or inside a word too long for a line)
        /// and starting a new page at the bottom margin.
        /// </summary>
        private void WriteWrapped(string p_strText, XFont p_objFont, double p_dblX)
        {
            // Space between x and the right margin. For example, on an A4 page 595 points wide
            // with x = 40, the width is 595 - 40 - 40 = 515.
            double dblWidth = m_objGraphics.PageSize.Width - m_dblMargin - p_dblX;
            // Trailing spaces are removed so they cannot force a break. An empty text still runs
            // the loop once and uses up one line.
            string strRest = p_strText.TrimEnd();
            do
            {
                int iLength = strRest.Length;
                // The prefix is shrunk until it fits. Each step cuts back to the last space before
                // the current end (only spaces after index 0 count), or else drops one character.
                // iLength never goes below 1, so even an overwide single character is drawn and
                // the loop always moves on. For example, if "aaa bbb" is too wide, it is cut at
                // the space and "aaa" is drawn first.
                while (iLength > 1 && m_objGraphics.MeasureString(strRest.Substring(0, iLength), p_objFont).Width > dblWidth)
                {
                    int iSpace = strRest.LastIndexOf(' ', iLength - 1, iLength - 1);
                    iLength = iSpace > 0 ? iSpace : iLength - 1;
                }
                // The page break is checked before m_dblY advances, so no line is drawn below the
                // bottom margin unless it is the first line of a page.
                if (m_dblY + p_objFont.GetHeight() > m_objGraphics.PageSize.Height - m_dblMargin)
                {
                    NewPage();
                }
                m_dblY += p_objFont.GetHeight();
                m_objGraphics.DrawString(strRest.Substring(0, iLength), p_objFont, XBrushes.Black, p_dblX, m_dblY);
                // TrimStart drops the space at the break, so the next line starts with a word.
                strRest = strRest.Substring(iLength).TrimStart();
            }
            while (strRest.Length > 0);
        }

        private static string HtmlToText(string p_strHtml)
        {
            // Whitespace is collapsed first, so the head/style/script pattern can match blocks
            // that spanned source lines, since '.' does not match a newline without Singleline,
            // and source line breaks do not end up in the text.
            string strText = Regex.Replace(p_strHtml, @"\s+", " ");
            // The back-reference \1 makes the closing tag match the opening name, and the lazy .*?
            // stops at the first such closing tag.
            strText = Regex.Replace(strText, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase);
            // Only <br> and the closing tags of paragraph, div, row, list item and heading become
            // line breaks.
            strText = Regex.Replace(strText, @"<br\s*/?>|</(p|div|tr|li|h\d)\s*>", "\n", RegexOptions.IgnoreCase);
            // All other tags are stripped before entities are decoded, so a decoded "&lt;" is not
            // taken as a tag.
            strText = Regex.Replace(strText, "<[^>]*>", "");
            return WebUtility.HtmlDecode(strText);
        }

        private class DejaVuFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                // Every requested family resolves to DejaVu: bold picks the bold face, and italic
                // is ignored.
                return new FontResolverInfo(isBold ? "DejaVuSans-Bold" : "DejaVuSans");
            }

            public byte[] GetFont(string faceName)
            {
                // The face name becomes a file name in a fixed folder, and a missing file makes
                // ReadAllBytes throw while the font is being loaded.
                return File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
            }
        }
    }
}
