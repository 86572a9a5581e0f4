/*
 * Builds a vCard 3.0 text from the contact fields held in Util and writes it to a new file in a
 * folder. SaveAsvCard collects the property lines in a fixed order, and every value passes through
 * Escape, either directly, through AddLine, or through Join for the structured N, ORG and ADR
 * values. It then folds long lines and picks a file name that does not overwrite an existing file.
 * N and FN are written every time, while other fields add a line only when they have a value, and
 * dates outside the accepted year range are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PrinoVex.Migration.vCardWriter
{
    /// <summary>
    /// The fields of one contact for the vCard writer.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// Left as the default DateTime (year 1) when unset, and AddDate then writes no line for
        /// it, just as for Birthday.
        /// </summary>
        public DateTime Anniversary { get; set; }
        public DateTime Birthday { get; set; }
        public ArrayList AttachmentList { get; set; }
        public string AssistantName { get; set; }
        public string AssistantTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressCountry { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressPostOfficeBox { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string FirstName { get; set; }
        public string FullName { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressPostOfficeBox { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string IMAddress { get; set; }
        public string InternetFreeBusyAddress { get; set; }
        public string ISDNNumber { get; set; }
        public string JobTitle { get; set; }
        public string LastName { get; set; }
        public string MailingAddress { get; set; }
        public string ManagerName { get; set; }
        public string MiddleName { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string NickName { get; set; }
        public string OfficeLocation { get; set; }
        public string OtherAddressCity { get; set; }
        public string OtherAddressCountry { get; set; }
        public string OtherAddressPostalCode { get; set; }
        public string OtherAddressPostOfficeBox { get; set; }
        public string OtherAddressState { get; set; }
        public string OtherAddressStreet { get; set; }
        public string OtherFaxNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string Spouse { get; set; }
        public string Suffix { get; set; }
        public string TelexNumber { get; set; }
        public string Title { get; set; }
        public string TTYTDDTelephoneNumber { get; set; }
        public string WebPageURL { get; set; }
    }

    /// <summary>
    /// Writes a contact as one vCard 3.0 file (UTF-8) into a folder.
    /// </summary>
    public class vCard
    {
        /// <summary>
        /// The card and its file are named after the contact (full name, else first and last name,
        /// else company, else e-mail, else "Contact"), with "(n)" added when the file name is
        /// taken. The first JPEG or PNG among the attachments becomes the photo.
        /// </summary>
        public void SaveAsvCard(Util p_objData, string p_strFolderPath, ArrayList p_alAttachments)
        {
            List<string> lstLines = new List<string>();
            lstLines.Add("BEGIN:VCARD");
            lstLines.Add("VERSION:3.0");
            // The five parts go in the order family, given, additional, prefix, suffix, and empty
            // parts keep their slots. For example, only LastName "Doe" gives "N:Doe;;;;".
            lstLines.Add("N:" + Join(p_objData.LastName, p_objData.FirstName, p_objData.MiddleName, p_objData.Title, p_objData.Suffix));
            // Trim removes the joining space when only one name is set. With neither name the
            // result is empty, and the loop below moves on.
            string strName = ((p_objData.FirstName ?? "") + " " + (p_objData.LastName ?? "")).Trim();
            // The first non-empty candidate wins, and the final "Contact" makes sure a name is
            // always found. For example, with no FullName, first name "A" and last name "B" give
            // "A B".
            foreach (string strOther in new string[] { p_objData.FullName, strName, p_objData.CompanyName, p_objData.Email1Address, "Contact" })
            {
                if (!string.IsNullOrEmpty(strOther))
                {
                    strName = strOther;
                    break;
                }
            }
            // strName also names the file below, but the file name uses the unescaped text.
            lstLines.Add("FN:" + Escape(strName));
            AddLine(lstLines, "NICKNAME", p_objData.NickName);
            if (!string.IsNullOrEmpty(p_objData.CompanyName) || !string.IsNullOrEmpty(p_objData.Department))
            {
                // A missing part keeps its slot. For example, a company with no department gives
                // "ORG:X;".
                lstLines.Add("ORG:" + Join(p_objData.CompanyName, p_objData.Department));
            }
            AddLine(lstLines, "TITLE", p_objData.JobTitle);
            // The first address is marked PREF, and the other two are written without it.
            AddLine(lstLines, "EMAIL;TYPE=INTERNET,PREF", p_objData.Email1Address);
            AddLine(lstLines, "EMAIL;TYPE=INTERNET", p_objData.Email2Address);
            AddLine(lstLines, "EMAIL;TYPE=INTERNET", p_objData.Email3Address);
            AddLine(lstLines, "TEL;TYPE=WORK,VOICE", p_objData.BusinessTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=WORK,VOICE", p_objData.Business2TelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=WORK,FAX", p_objData.BusinessFaxNumber);
            AddLine(lstLines, "TEL;TYPE=HOME,VOICE", p_objData.HomeTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=HOME,VOICE", p_objData.Home2TelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=HOME,FAX", p_objData.HomeFaxNumber);
            AddLine(lstLines, "TEL;TYPE=CELL,VOICE", p_objData.MobileTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=PREF,VOICE", p_objData.PrimaryTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=VOICE", p_objData.OtherTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=FAX", p_objData.OtherFaxNumber);
            AddLine(lstLines, "TEL;TYPE=PAGER", p_objData.PagerNumber);
            AddLine(lstLines, "TEL;TYPE=CAR,VOICE", p_objData.CarTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=ISDN", p_objData.ISDNNumber);
            AddLine(lstLines, "TEL;TYPE=WORK,X-COMPANY", p_objData.CompanyMainTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=X-ASSISTANT", p_objData.AssistantTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=X-CALLBACK", p_objData.CallbackTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=X-RADIO", p_objData.RadioTelephoneNumber);
            AddLine(lstLines, "TEL;TYPE=X-TELEX", p_objData.TelexNumber);
            AddLine(lstLines, "TEL;TYPE=X-TTYTDD", p_objData.TTYTDDTelephoneNumber);
            AddAddress(lstLines, "WORK", p_objData.BusinessAddressPostOfficeBox, p_objData.BusinessAddressStreet, p_objData.BusinessAddressCity,
                p_objData.BusinessAddressState, p_objData.BusinessAddressPostalCode, p_objData.BusinessAddressCountry);
            AddAddress(lstLines, "HOME", p_objData.HomeAddressPostOfficeBox, p_objData.HomeAddressStreet, p_objData.HomeAddressCity,
                p_objData.HomeAddressState, p_objData.HomeAddressPostalCode, p_objData.HomeAddressCountry);
            AddAddress(lstLines, "X-OTHER", p_objData.OtherAddressPostOfficeBox, p_objData.OtherAddressStreet, p_objData.OtherAddressCity,
                p_objData.OtherAddressState, p_objData.OtherAddressPostalCode, p_objData.OtherAddressCountry);
            AddLine(lstLines, "LABEL;TYPE=POSTAL", p_objData.MailingAddress);
            AddLine(lstLines, "URL", p_objData.WebPageURL);
            AddLine(lstLines, "FBURL", p_objData.InternetFreeBusyAddress);
            AddLine(lstLines, "X-IM", p_objData.IMAddress);
            AddLine(lstLines, "X-OFFICE", p_objData.OfficeLocation);
            AddLine(lstLines, "X-ASSISTANT", p_objData.AssistantName);
            AddLine(lstLines, "X-MANAGER", p_objData.ManagerName);
            AddLine(lstLines, "X-SPOUSE", p_objData.Spouse);
            AddDate(lstLines, "BDAY", p_objData.Birthday);
            AddDate(lstLines, "X-ANNIVERSARY", p_objData.Anniversary);
            // Each element is cast to byte[], so the list must be non-null and hold only non-null
            // byte arrays, or the loop throws.
            foreach (byte[] arrData in p_alAttachments)
            {
                // A JPEG is recognised by the leading bytes FF D8, and a PNG by 0x89 followed by
                // "PNG". Both need more than three bytes, and any other data is skipped.
                string strType = arrData.Length > 3 && arrData[0] == 0xFF && arrData[1] == 0xD8 ? "JPEG"
                    : arrData.Length > 3 && arrData[0] == 0x89 && arrData[1] == 'P' && arrData[2] == 'N' && arrData[3] == 'G' ? "PNG" : null;
                if (strType != null)
                {
                    // The whole image is written as base64 on a single logical line, which the
                    // folding below splits up.
                    lstLines.Add("PHOTO;ENCODING=b;TYPE=" + strType + ":" + Convert.ToBase64String(arrData));
                    // Only the first recognised image is used.
                    break;
                }
            }
            lstLines.Add("END:VCARD");

            // Lines longer than 75 characters are folded: CRLF and a space before each further
            // piece.
            StringBuilder sbCard = new StringBuilder();
            foreach (string strLine in lstLines)
            {
                // The first piece holds up to 75 characters and each continuation holds 74 after
                // its leading space, so no physical line is longer than 75. For example, a
                // 200-character line splits at 0-74, 75-148 and 149-199. Lengths are counted in
                // .NET characters, not UTF-8 bytes.
                sbCard.Append(strLine.Substring(0, Math.Min(75, strLine.Length)));
                for (int i = 75; i < strLine.Length; i += 74)
                {
                    sbCard.Append("\r\n ").Append(strLine.Substring(i, Math.Min(74, strLine.Length - i)));
                }
                sbCard.Append("\r\n");
            }

            // Each character that the platform does not allow in file names becomes '_'. For
            // example, "A/B" becomes "A_B".
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                strName = strName.Replace(ch, '_');
            }
            string strPath = Path.Combine(p_strFolderPath, strName + ".vcf");
            // The counter goes up until a name is free. For example, if "X.vcf" and "X(1).vcf"
            // exist, the card goes to "X(2).vcf".
            for (int i = 1; File.Exists(strPath); i++)
            {
                strPath = Path.Combine(p_strFolderPath, strName + "(" + i + ").vcf");
            }
            // UTF8Encoding(false) writes the file without a byte order mark.
            File.WriteAllText(strPath, sbCard.ToString(), new UTF8Encoding(false));
        }

        private static void AddLine(List<string> p_lstLines, string p_strName, string p_strValue)
        {
            // A value of only spaces still adds a line, which is empty after Escape trims it.
            if (!string.IsNullOrEmpty(p_strValue))
            {
                p_lstLines.Add(p_strName + ":" + Escape(p_strValue));
            }
        }

        private static void AddAddress(List<string> p_lstLines, string p_strType, params string[] p_arrParts)
        {
            // The seven ADR slots are PO box, an extended part that is always empty, street, city,
            // region, postal code and country. At least six parts are expected, in that order.
            string strValue = Join(p_arrParts[0], "", p_arrParts[1], p_arrParts[2], p_arrParts[3], p_arrParts[4], p_arrParts[5]);
            // When every part is empty the value is ";;;;;;", which trims to nothing, so no ADR
            // line is written.
            if (strValue.Trim(';').Length > 0)
            {
                p_lstLines.Add("ADR;TYPE=" + p_strType + ":" + strValue);
            }
        }

        /// <summary>
        /// Outlook keeps a date in 4500 or 4501 for "no date"; that and the empty DateTime are left
        /// out.
        /// </summary>
        private static void AddDate(List<string> p_lstLines, string p_strName, DateTime p_dtValue)
        {
            // Years up to 1601 and from 4500 up are dropped. For example, the default year 1
            // writes no line. Only the date part is written.
            if (p_dtValue.Year > 1601 && p_dtValue.Year < 4500)
            {
                p_lstLines.Add(p_strName + ":" + p_dtValue.ToString("yyyy-MM-dd"));
            }
        }

        private static string Join(params string[] p_arrParts)
        {
            // Each part is escaped on its own, so a ';' inside a part becomes "\;" while the
            // joining ';' characters still separate the fields.
            return string.Join(";", Array.ConvertAll(p_arrParts, Escape));
        }

        private static string Escape(string p_strValue)
        {
            // Null becomes empty and the value is trimmed. Backslashes are escaped first so that
            // the ones added for ',', ';' and newlines are not doubled. CRLF is replaced before a
            // lone LF so it yields one "\n", and a lone CR is left as it is. For example, "a,b"
            // becomes "a\,b".
            return (p_strValue ?? "").Trim().Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;")
                .Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
