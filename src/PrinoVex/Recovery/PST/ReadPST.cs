/*
 * Exports the items of a recovered mailbox folder tree to files, as MSG, EML or PDF messages or as
 * vCard contacts. SetValues stores the output type, naming convention and destination root.
 * IterateFolder turns a folder's tree path into a sanitized directory, reads each item, hands it
 * by output type to one of four MapObjectByItemType methods, and then recurses into a subfolder.
 * Those methods copy contact fields into a vCard, or copy an email's recipients, sender, subject,
 * date, one body and attachments into a format writer, and CreatePath picks the file name. RTF
 * bodies are converted to HTML with the Itenso RTF library.
 */
namespace PrinoVex.Recovery.PST
{
    using Itenso.Rtf;
    using Itenso.Rtf.Converter.Image;
    using Itenso.Rtf.Interpreter;
    using Itenso.Rtf.Parser;
    using Itenso.Rtf.Support;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Web.UI;

    /// <summary>
    /// Holds the settings of one export run in instance fields and shares one static
    /// ProgramSettings with every instance for RTF conversion. Nearly every step catches its own
    /// exceptions and logs them through ExceptionLogger.LogError. A failing item, field group or
    /// attachment is therefore skipped rather than ending the folder, and callers of the item
    /// handlers get no error back.
    /// </summary>
    internal class ReadPST
    {
        /// <summary>
        /// Raised once for each exported folder. It carries the tree path after the
        /// personal-folders prefix is removed but before any character is sanitized, so a listener
        /// sees the folder name as the mailbox holds it.
        /// </summary>
        public event UpdateCurrntFolderPath UpdateFolderPathEvent;
        /// <summary>
        /// Raised for each email or contact as it is mapped, before its file is written. For emails
        /// it carries the subject after RemoveInvalidFilePathCharsFromSub, or the fixed text
        /// "No-Subject". For contacts it carries the contact's Subject unchanged.
        /// </summary>
        public event UpdateCurrntSubject UpdateCurrntSubjectEvnt;
        public event UpdateTotalCnt UpdateTotalCntEvent;


        /// <summary>
        /// Class name passed as the source to ExceptionLogger.LogError by most instance-level
        /// catches. The constructor sets it, so it holds "ReadPST" before any method runs.
        /// </summary>
        public string m_className;
        /// <summary>
        /// Export format stored by SetValues. IterateFolder matches it exactly, case included,
        /// against "MSG", "EML", "PDF" and "VCARD". Any other value, null included, means items are
        /// still read from the folder but nothing is written.
        /// </summary>
        private string m_strOutPutType;
        /// <summary>
        /// One of the seven labels that CreatePath switches on, such as "Subject" or
        /// "From+Subject+Date (YYYY-MM-DD)". The match is exact, so a label that differs in spacing
        /// or case makes CreatePath return null.
        /// </summary>
        private string m_strNamingConv;
        /// <summary>
        /// Root directory of the export. Folder paths from the mailbox are rebuilt beneath it, and
        /// the LongPathFolders fallback directory sits directly under it.
        /// </summary>
        private string m_strDestPath;
        /// <summary>
        /// Supplies the numeric suffixes that CreatePath appends to a name that is too long or
        /// already taken. Random.Next returns a non-negative int below int.MaxValue, so a suffix
        /// has at most ten digits.
        /// </summary>
        private Random onjRandom = new Random();
        public long m_lngTotalCnt = 0;
        /// <summary>
        /// Shared static options for the RTF-to-HTML route: image file-name pattern and format,
        /// parser logging, image saving and the HTML converter switches. ParseRtf, InterpretRtf and
        /// ConvertHmtl all read this one instance, so a change to it affects every ReadPST object.
        /// </summary>
        private static ProgramSettings settings = new ProgramSettings();

        /// <summary>
        /// Stores the three per-run settings. It must run before IterateFolder. With a null
        /// destination, Path.Combine throws while the folder path is built, the exception is
        /// logged, and that folder and its subfolder are skipped.
        /// </summary>
        public void SetValues(string p_strOutPutType, string p_strNamingConv,
          string p_strDestPath)
        {
            try
            {
                this.m_strOutPutType = p_strOutPutType;
                this.m_strNamingConv = p_strNamingConv;
                this.m_strDestPath = p_strDestPath;
            }
            catch (Exception f_ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                    "ReadPST", f_ex);
            }

        }
        /// <summary>
        /// Handler shapes for the three events. Each handler receives a single value, either a path
        /// or subject string or a count.
        /// </summary>
        public delegate void UpdateCurrntFolderPath(string path);
        public delegate void UpdateCurrntSubject(string Path);
        public delegate void UpdateTotalCnt(long Cnt);

        /// <summary>
        /// Sets m_className so that instance log entries are tagged "ReadPST". The static fields
        /// need no setup per instance.
        /// </summary>
        public ReadPST()
        {
            m_className = "ReadPST";
        }
        /// <summary>
        /// Exports one folder and then recurses into a subfolder. A folder is handled only when it
        /// reports recoverable items and its FolderID has an entry in p_dictFolderPaths. Otherwise
        /// nothing in it runs, the subfolder step included. The dictionary maps folder IDs to
        /// backslash-separated tree paths and is passed unchanged into the recursion.
        /// </summary>
        public void IterateFolder(PrinoVex.Recovery.Email.Folder p_folder,
            Dictionary<long, string> p_dictFolderPaths)
        {
            // Counts the items taken from this folder by this call. It advances only when the
            // full-version check fails, and it is local, so the limit applies to each folder
            // separately.
            int count = 0;
            // Directory that receives every file from this folder. It stays null if building the
            // path throws. Reading its Length then throws into the outer catch, so the folder is
            // skipped.
            string strCurrDestPath = null;
            try
            {
                PrinoVex.Recovery.Email.Folder f = p_folder;
                if (f.TotalRecoverableEmails > 0)
                {
                    string strKeyName = null;
                    // A folder without a path entry is skipped without a log line, and its
                    // subfolder is skipped with it.
                    if (p_dictFolderPaths.TryGetValue(f.FolderID, out strKeyName))
                    {
                        string p_strFolderPath = strKeyName;
                        // The "Top of Personal Folders\" prefix of the tree path is stripped so the
                        // tree on disk starts at the user-visible top folders. The path is also
                        // reported to the UI in this form.
                        string strOriginalPath = p_strFolderPath.Replace("Top of Personal Folders\\", "");

                        // The null check keeps the call from throwing when no listener has
                        // subscribed to the event.
                        if (this.UpdateFolderPathEvent != null)
                        {
                            this.UpdateFolderPathEvent(strOriginalPath);
                        }
                        string strFolderName = null;
                        try
                        {
                            // Splits the path at its last backslash. The part before it becomes
                            // the directory chain, and the leaf is sanitized as a single name. For
                            // "Inbox\Work\Clients" this gives the folder "Inbox\Work" and the leaf
                            // "Clients", so files go to <dest>\Inbox\Work\Clients.
                            int j = strOriginalPath.LastIndexOf("\\");
                            if (j != -1)
                            {
                                strFolderName = strOriginalPath.Substring(0, j);
                                string strfileName = strOriginalPath.Substring(j + 1);

                                // The leaf is sanitized as one name and cut to 250 characters.
                                // From here on strOriginalPath holds only that leaf, not the whole
                                // path.
                                strOriginalPath = RemoveInvalidCharsFromFileName(strfileName);
                                // When the path starts with a backslash, j is 0 and the folder
                                // part is empty, so only the leaf is appended. For example,
                                // "\Inbox" lands in <dest>\Inbox.
                                if (!string.IsNullOrEmpty(strFolderName))
                                {
                                    // The parent chain keeps its backslashes, so "Inbox\Work"
                                    // still becomes two nested directories, while other invalid
                                    // characters in it become '_'.
                                    strFolderName = RemoveInvalidCharsFromFolder(strFolderName);

                                    // The chain and the leaf are joined with a literal backslash,
                                    // and Path.Combine then places the result under the
                                    // destination root with one separator between them.
                                    strCurrDestPath = Path.Combine(this.m_strDestPath,
                                        strFolderName + "\\" + strOriginalPath);
                                }
                                else
                                {
                                    strCurrDestPath = Path.Combine(this.m_strDestPath, strOriginalPath);
                                }
                            }
                            else
                            {
                                // A top-level folder such as "Inbox" has no backslash. It becomes
                                // one sanitized directory directly under the destination root.
                                strOriginalPath = RemoveInvalidCharsFromFileName(strOriginalPath);
                                strCurrDestPath = Path.Combine(this.m_strDestPath, strOriginalPath);
                            }

                        }
                        catch (Exception f_ex)
                        {
                            // Errors while building the path are logged and strCurrDestPath stays
                            // null. The length check below then throws, and the outer catch ends
                            // this folder.
                            EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                "RemoveInvalidCharsFromFileName", f_ex);
                        }
                        // Paths of 240 characters or more are replaced by one shared directory,
                        // leaving room for the file name. With a 10-character root and a
                        // 235-character folder path, Path.Combine gives 10 + 1 + 235 = 246, so
                        // that folder's files go to <dest>\LongPathFolders.
                        if (strCurrDestPath.Length >= 240)
                        {
                            try
                            {
                                strCurrDestPath = null;
                                // The fallback keeps no part of the folder path. Files from every
                                // overlong folder of the run share this one directory, and
                                // clashing names there are left to CreatePath's random suffix.
                                strCurrDestPath = this.m_strDestPath + @"\LongPathFolders";

                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                    "IterateFolder", f_ex);
                            }

                        }

                        object obj = null;
                        // iItemType is passed by ref to GetItem, which reports each item's type
                        // through it. The same variable is reused on every pass of the loop.
                        int iItemType = 0;
                        bool flag = false;

                        // Items are requested by index from 0 to TotalRecoverableEmails - 1. Each
                        // pass has its own try, so an exception in one item is logged and the loop
                        // goes on with the next index.
                        for (int i = 0; i < f.TotalRecoverableEmails; i++)
                        {
                            try
                            {
                                // When Gadgets.Util.IsFullVersion() does not return true, count
                                // runs 1, 2, and so on, and the loop breaks when it reaches 16. At
                                // most 15 items per folder are exported. The check runs before
                                // GetItem, so the 16th item is never read.
                                if (Gadgets.Util.IsFullVersion() != true)
                                {
                                    count = count + 1;
                                    if (count > 15)
                                    {
                                        break;
                                    }
                                }
                                obj = null;
                                // GetItem returns false for an item it cannot supply. Such an item
                                // is skipped without a log entry and without calling any handler.
                                flag = f.GetItem(i, out obj, ref iItemType);

                                if (flag)
                                {
                                    // Dispatches by output format. MSG, EML and PDF create the
                                    // folder directory before mapping. VCARD leaves directory
                                    // creation to MapObjectByItemTypeVCARD, which creates it only
                                    // for contacts, so in that mode a folder with no contacts
                                    // leaves no empty directory.
                                    switch (this.m_strOutPutType)
                                    {
                                        case "MSG":
                                            try
                                            {
                                                // If Directory.CreateDirectory throws, the error is
                                                // logged and mapping still runs, so the handler then
                                                // writes into a directory that may not exist.
                                                if (!Directory.Exists(strCurrDestPath))
                                                {
                                                    try
                                                    {
                                                        Directory.CreateDirectory(strCurrDestPath);
                                                    }
                                                    catch (Exception f_ex)
                                                    {
                                                        EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                            "IterateFolder", f_ex);
                                                    }
                                                }
                                                // The item, its type code and the folder directory
                                                // go to the MSG handler. iItemType is passed by ref,
                                                // but the handler only reads it in its switch.
                                                MapObjectByItemTypeMSG(obj, ref iItemType, strCurrDestPath);
                                            }
                                            catch (Exception f_ex)
                                            {
                                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                    "IterateFolder", f_ex);
                                            }
                                            // Clearing obj after each item drops this loop's
                                            // reference to it before the next GetItem call.
                                            obj = null;
                                            break;

                                        case "EML":
                                            try
                                            {
                                                if (!Directory.Exists(strCurrDestPath))
                                                {
                                                    try
                                                    {
                                                        Directory.CreateDirectory(strCurrDestPath);
                                                    }
                                                    catch (Exception f_ex)
                                                    {
                                                        EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                            "IterateFolder", f_ex);
                                                    }
                                                }
                                                // MapObjectByItemTypeEML creates its own Mail object
                                                // on each call. It leaves the body, recipients,
                                                // attachments and saving to EdbMailToEMLMail.
                                                MapObjectByItemTypeEML(obj, ref iItemType, strCurrDestPath);
                                            }
                                            catch (Exception f_ex)
                                            {
                                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                    "IterateFolder", f_ex);
                                            }
                                            obj = null;
                                            break;

                                        case "PDF":
                                            try
                                            {
                                                if (!Directory.Exists(strCurrDestPath))
                                                {
                                                    try
                                                    {
                                                        Directory.CreateDirectory(strCurrDestPath);
                                                    }
                                                    catch (Exception f_ex)
                                                    {
                                                        EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                            "IterateFolder", f_ex);
                                                    }
                                                }
                                                // MapObjectByItemTypePDF renders emails through
                                                // ConvertToPDF. Contacts in a PDF export still come
                                                // out as vCards.
                                                MapObjectByItemTypePDF(obj, ref iItemType, strCurrDestPath);
                                            }
                                            catch (Exception f_ex)
                                            {
                                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                   "IterateFolder", f_ex);
                                            }
                                            obj = null;
                                            break;
                                        case "VCARD":
                                            try
                                            {
                                                // Only contacts produce output in this mode. Emails
                                                // and the other item types reach the handler's
                                                // switch and write nothing.
                                                MapObjectByItemTypeVCARD(obj, ref iItemType, strCurrDestPath);
                                            }
                                            catch (Exception f_ex)
                                            {
                                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                                   "IterateFolder", f_ex);
                                            }
                                            obj = null;
                                            break;
                                    }
                                }
                            }
                            catch (Exception f_ex)
                            {
                                // Catches what escapes a single item, such as the version check or
                                // GetItem throwing, so the loop continues with the next index.
                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                    "IterateFolder", f_ex);
                            }
                        }
                        // At most one subfolder is taken per call. GetNextSubFolder is called
                        // once, and recursion happens only when it returns true with a non-null
                        // folder. This sits inside the checks above, so a folder with no
                        // recoverable items or no path entry never reaches it.
                        if (f.HasSubFolder)
                        {
                            PrinoVex.Recovery.Email.Folder f_subFolder = null;
                            if (f.GetNextSubFolder(out f_subFolder) && f_subFolder != null)
                            {
                                IterateFolder(f_subFolder, p_dictFolderPaths);
                            }
                        }
                    }
                }
            }
            catch (Exception f_ex)
            {
                // Anything not caught further in, such as a null destination path, ends the
                // handling of this folder here, including its subfolder step.
                EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailsUserControl",
                     "IterateFolder", f_ex);
            }

        }
        /// <summary>
        /// Makes one path segment usable as a name. Every character from
        /// Path.GetInvalidFileNameChars, backslash and slash included, becomes '_', and the result
        /// is cut to 250 characters. On Windows, "Q1/Q2: plan?" becomes "Q1_Q2_ plan_". A null
        /// argument throws on Replace, and IterateFolder's surrounding try logs it.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {

            string str = filename;
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                str = str.Replace(ch, '_');
            }
            // The 250 cap counts this segment only. The 240-character check in IterateFolder
            // applies later to the whole directory path.
            if (str.Length > 250)
            {
                str = str.Substring(0, 250);
            }

            return str;
        }
        /// <summary>
        /// Works like RemoveInvalidCharsFromFileName, except that the backslash survives, so a
        /// multi-level path like "Inbox\Work" stays nested. Forward slashes and other invalid
        /// characters still become '_'. The 250-character cap applies to the whole chain, so a deep
        /// path can lose its last levels.
        /// </summary>
        public string RemoveInvalidCharsFromFolder(string filename)
        {

            string str = filename;
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                try
                {
                    // Convert.ToChar of the one-character string @"\" yields the backslash itself.
                    // The try guards only this comparison and the replace for the current
                    // character.
                    if (ch != Convert.ToChar(@"\"))
                    {
                        str = str.Replace(ch, '_');
                    }
                }
                catch (Exception)
                {

                }
            }
            if (str.Length > 250)
            {
                str = str.Substring(0, 250);
            }

            return str;
        }

        /// <summary>
        /// Writes one item of an MSG export. Contacts are saved as vCards straight into
        /// p_strSavingPath. Emails are copied into an MSGConvertor with recipients, sender,
        /// subject, date, a single body and attachments, then saved under a name from CreatePath.
        /// p_iItemType selects the branch, and other item types produce no file. Failures are
        /// logged and swallowed, so the caller cannot tell whether a file was written.
        /// </summary>
        private void MapObjectByItemTypeMSG(object p_genericObject, ref int p_iItemType, string p_strSavingPath)
        {
            try
            {
                ArrayList alAttachments = null;
                PrinoVex.Recovery.Email.EmailItem objMail = null;
                PrinoVex.Recovery.Email.ContactItem objContact = null;
                string f_strSubject = null;
                // Default date for file naming. It stays as today's date if reading ReceivedTime
                // throws, so date-based names then use the day of the export.
                DateTime fDateReceived = DateTime.Today;
                string f_strFromName = null;


                // Extension that CreatePath uses for its existence check. The save below appends
                // ".msg" separately, so the two must match for the collision check to see the
                // right file.
                string extention = ".msg";
                switch (p_iItemType)
                {
                    // Appointment items are cast and nothing is written. If the object is not an
                    // AppointmentItem, the cast throws into the outer catch.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_AppointmentItem:
                        PrinoVex.Recovery.Email.AppointmentItem objAppointment = (PrinoVex.Recovery.Email.AppointmentItem)p_genericObject;


                        break;



                    // Contacts are written as vCards even though the export format is MSG. Each
                    // property group is copied in its own try, so a getter that throws loses only
                    // the fields after it in that group, and later groups still copy.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ContactItem:
                        objContact = (PrinoVex.Recovery.Email.ContactItem)p_genericObject;
                        try
                        {
                            // vCard does the writing and Util carries the field values.
                            // SaveAsvCard at the end receives the Util, the target directory and
                            // the list of attachment byte arrays.
                            PrinoVex.Migration.vCardWriter.vCard vcard = new PrinoVex.Migration.vCardWriter.vCard();
                            PrinoVex.Migration.vCardWriter.Util util = new PrinoVex.Migration.vCardWriter.Util();
                            try
                            {
                                // If objContact.AssistantName throws, the
                                // AssistantTelephoneNumber, AttachmentList and Birthday fields are
                                // lost for this contact. Anniversary, copied before it, is kept.
                                util.Anniversary = objContact.Anniversary;
                                util.AssistantName = objContact.AssistantName;
                                util.AssistantTelephoneNumber = objContact.AssistantTelephoneNumber;
                                // AttachmentList gets the raw attachment collection here. The loop
                                // further down also builds a separate list of non-empty byte
                                // arrays for SaveAsvCard.
                                util.AttachmentList = objContact.Attachments;
                                util.Birthday = objContact.Birthday;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Business2TelephoneNumber = objContact.Business2TelephoneNumber;
                                util.BusinessAddressCity = objContact.BusinessAddressCity;
                                util.BusinessAddressCountry = objContact.BusinessAddressCountry;
                                util.BusinessAddressPostalCode = objContact.BusinessAddressPostalCode;

                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessAddressPostOfficeBox = objContact.BusinessAddressPostOfficeBox;
                                util.BusinessAddressState = objContact.BusinessAddressState;
                                util.BusinessAddressStreet = objContact.BusinessAddressStreet;
                                util.BusinessFaxNumber = objContact.BusinessFaxNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessTelephoneNumber = objContact.BusinessTelephoneNumber;
                                util.CallbackTelephoneNumber = objContact.CallbackTelephoneNumber;
                                util.CarTelephoneNumber = objContact.CarTelephoneNumber;
                                util.CompanyMainTelephoneNumber = objContact.CompanyMainTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.CompanyName = objContact.CompanyName;
                                util.Department = objContact.Department;
                                util.Email1Address = objContact.Email1Address;
                                util.Email2Address = objContact.Email2Address;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Email3Address = objContact.Email3Address;
                                util.FirstName = objContact.FirstName;
                                util.FullName = objContact.FullName;
                                util.Home2TelephoneNumber = objContact.Home2TelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressCity = objContact.HomeAddressCity;
                                util.HomeAddressCountry = objContact.HomeAddressCountry;
                                util.HomeAddressPostalCode = objContact.HomeAddressPostalCode;
                                util.HomeAddressPostOfficeBox = objContact.HomeAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressState = objContact.HomeAddressState;
                                util.HomeAddressStreet = objContact.HomeAddressStreet;
                                util.HomeFaxNumber = objContact.HomeFaxNumber;
                                util.HomeTelephoneNumber = objContact.HomeTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.IMAddress = objContact.IMAddress;
                                util.InternetFreeBusyAddress = objContact.InternetFreeBusyAddress;
                                util.ISDNNumber = objContact.ISDNNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                // The contact's Subject goes to listeners unchanged, unlike email
                                // subjects, which are cleaned first.
                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(objContact.Subject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                          "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.JobTitle = objContact.JobTitle;
                                util.LastName = objContact.LastName;
                                util.MailingAddress = objContact.MailingAddress;
                                util.ManagerName = objContact.ManagerName;
                                util.MiddleName = objContact.MiddleName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.MobileTelephoneNumber = objContact.MobileTelephoneNumber;
                                util.NickName = objContact.NickName;
                                util.OfficeLocation = objContact.OfficeLocation;
                                util.OtherAddressCity = objContact.OtherAddressCity;
                                util.OtherAddressCountry = objContact.OtherAddressCountry;
                                util.OtherAddressPostalCode = objContact.OtherAddressPostalCode;
                                util.OtherAddressPostOfficeBox = objContact.OtherAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.OtherAddressState = objContact.OtherAddressState;
                                util.OtherAddressStreet = objContact.OtherAddressStreet;
                                util.OtherFaxNumber = objContact.OtherFaxNumber;
                                util.OtherTelephoneNumber = objContact.OtherTelephoneNumber;
                                util.PagerNumber = objContact.PagerNumber;
                                util.PrimaryTelephoneNumber = objContact.PrimaryTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.RadioTelephoneNumber = objContact.RadioTelephoneNumber;
                                util.Spouse = objContact.Spouse;
                                util.Suffix = objContact.Suffix;
                                util.TelexNumber = objContact.TelexNumber;
                                util.Title = objContact.Title;
                                util.TTYTDDTelephoneNumber = objContact.TTYTDDTelephoneNumber;
                                util.WebPageURL = objContact.WebPage;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }


                            // Collects only attachments that are non-null and have at least one
                            // byte. Each is added as its bare byte array, without its file name.
                            ArrayList Attach = new ArrayList();
                            try
                            {
                                // If objContact.Attachments is null, the foreach throws and the
                                // catch below logs it. The vCard is still saved, with an empty
                                // attachment list.
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in objContact.Attachments)
                                {
                                    try
                                    {
                                        if (attachment == null)
                                        {
                                            continue;
                                        }
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            Attach.Add(attachment.AsArray);
                                        }
                                        catch (Exception f_Ex)
                                        {
                                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItemTyp", f_Ex);
                                        }
                                    }
                                    catch (Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItemTyp", f_Ex);
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTyp", f_Ex);
                            }
                            // SaveAsvCard picks the file name itself. Neither CreatePath nor the
                            // naming convention is used for contacts.
                            vcard.SaveAsvCard(util, p_strSavingPath, Attach);
                        }
                        catch (Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                        }
                        break;



                    // Distribution lists are cast and skipped, as appointments are. Nothing is
                    // written for them in MSG mode.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_DistListItem:
                        PrinoVex.Recovery.Email.DistListItem objDistList = (PrinoVex.Recovery.Email.DistListItem)p_genericObject;

                        break;

                    // One try covers the whole email, and each field step also has its own try, so
                    // a failing getter drops only that field. The body is chosen in the order HTML
                    // bytes, then RTF, then plain text, and at most one of them is set.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_EmailItem:
                        try
                        {
                            objMail = (PrinoVex.Recovery.Email.EmailItem)p_genericObject;


                            PrinoVex.IExporter.MSGConvertor.MSGConvertor m = new PrinoVex.IExporter.MSGConvertor.MSGConvertor();
                            try
                            {

                                // A recipient string containing ';' is treated as a list and goes
                                // to MultipleTo, while a single address goes to To. An empty or
                                // null To leaves both unset.
                                if (!string.IsNullOrEmpty(objMail.To))
                                {
                                    if (objMail.To.Contains(";"))
                                    {
                                        m.MultipleTo = objMail.To;
                                    }
                                    else
                                    {
                                        m.To = objMail.To;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                // CC follows the same ';' rule as To but tests only for null, so
                                // an empty CC string is passed on to CC.
                                if (objMail.CC != null)
                                {
                                    if (objMail.CC.Contains(";"))
                                    {
                                        m.MultipleCC = objMail.CC;
                                    }
                                    else
                                    {
                                        m.CC = objMail.CC;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                // BCC uses the same null-only test and ';' rule as CC.
                                if (objMail.BCC != null)
                                {
                                    if (objMail.BCC.Contains(";"))
                                    {
                                        m.MultipleBcc = objMail.BCC;
                                    }
                                    else
                                    {
                                        m.BCC = objMail.BCC;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                   "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                // The sender address wins over the display name, both for the
                                // message and for the file name. FromAddress and FromName are
                                // never both set. "No-Sender" is used only for naming and never
                                // reaches the message.
                                if (!string.IsNullOrEmpty(objMail.SenderEmailAddress))
                                {
                                    m.FromAddress = objMail.SenderEmailAddress;
                                    f_strFromName = objMail.SenderEmailAddress;
                                }
                                else if (!string.IsNullOrEmpty(objMail.SenderName))
                                {
                                    m.FromName = objMail.SenderName;
                                    f_strFromName = objMail.SenderName;
                                }
                                else
                                {
                                    f_strFromName = "No-Sender";
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                          "MapObjectByItemType", f_Ex);
                            }

                            try
                            {
                                // The subject is cleaned by RemoveInvalidFilePathCharsFromSub
                                // before it is stored in the message, so the saved subject changes
                                // too. For example, "Re: [x]" is saved as "Re_ _x_". With no
                                // subject, "No-Subject" names the file and m.Subject stays unset.
                                if (!string.IsNullOrEmpty(objMail.Subject))
                                {
                                    f_strSubject = RemoveInvalidFilePathCharsFromSub(objMail.Subject);
                                    m.Subject = f_strSubject;
                                }
                                else
                                {
                                    f_strSubject = "No-Subject";
                                }


                                // Listeners get the cleaned subject or "No-Subject" before the
                                // body is decoded, so the display moves on even if a later step
                                // fails.
                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(f_strSubject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                  "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                // ReceivedTime becomes both the message date and the date used in
                                // the file name.
                                DateTime dtSaveTime = objMail.ReceivedTime;
                                m.Date = objMail.ReceivedTime;
                                fDateReceived = objMail.ReceivedTime;



                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                   "MapObjectByItemType", f_Ex);
                            }

                            // Only a non-empty HTML byte array takes this branch. A null or
                            // zero-length array falls through to RTF and then to plain text.
                            byte[] arrHtmlBody = objMail.ByteArrHtmlBody;
                            string htmlBody = null;
                            if (arrHtmlBody != null && arrHtmlBody.Length > 0)
                            {

                                try
                                {
                                    // The bytes are first decoded as UTF-8 only to find the
                                    // charset declaration, whose ASCII text reads the same in any
                                    // ASCII-compatible charset. The real decoding happens once an
                                    // encoding is chosen.
                                    htmlBody = new System.Text.UTF8Encoding().GetString(arrHtmlBody);
                                    string charset = "";
                                    string charsetString = "charset=";
                                    // The search ignores case and takes the first "charset="
                                    // anywhere in the body, so matching text in the message
                                    // content can be found before a meta tag.
                                    int charsetStart = htmlBody.IndexOf(charsetString, StringComparison.OrdinalIgnoreCase);
                                    int charsetEnd = -1;
                                    int length = 0;
                                    System.Text.Encoding encoding = null;
                                    if (charsetStart != -1)
                                    {
                                        // Advance past charset string
                                        charsetStart += charsetString.Length;
                                        if (charsetStart < htmlBody.Length && htmlBody[charsetStart] == '"')
                                        {
                                            charsetStart++;
                                        }
                                        // The charset name ends at the first '"', then ';', then
                                        // space, searched from one character after the value
                                        // starts. A leading '"' is skipped first, so with
                                        // <meta charset="utf-8"> it ends at the closing quote. With
                                        // charset=iso-8859-1" it gives "iso-8859-1".
                                        charsetEnd = htmlBody.IndexOf('"', charsetStart + 1);
                                        if (charsetEnd == -1)
                                        {
                                            charsetEnd = htmlBody.IndexOf(';', charsetStart + 1);
                                        }
                                        if (charsetEnd == -1)
                                        {
                                            charsetEnd = htmlBody.IndexOf(' ', charsetStart + 1);
                                        }

                                        // Found something?
                                        if ((charsetEnd != -1) && (charsetEnd > charsetStart))
                                        {
                                            length = charsetEnd - charsetStart;
                                        }

                                        // When no terminator follows the value, length stays 0 and
                                        // charset stays empty.
                                        if (length > 0)
                                        {
                                            charset = htmlBody.Substring(charsetStart, length);
                                        }
                                    }

                                    // The item's code page, if set (above 0), overrides the
                                    // declared charset. An empty or "unicode" charset falls back
                                    // to UTF-8. Any other name goes to Encoding.GetEncoding, which
                                    // throws for unknown names, and the HTML body is then left
                                    // empty.
                                    if (objMail.InternetCodepage > 0)
                                    {
                                        encoding = System.Text.Encoding.GetEncoding(objMail.InternetCodepage);
                                        // CharSet records the declared name, which may be empty,
                                        // even when the code page decided the decoding.
                                        m.CharSet = charset;
                                    }
                                    else if ((charset.Contains("unicode")) || (charset.Trim() == ""))
                                    {
                                        encoding = System.Text.Encoding.GetEncoding("utf-8");
                                        m.CharSet = charset;
                                    }
                                    else
                                    {
                                        encoding = System.Text.Encoding.GetEncoding(charset);
                                        m.CharSet = charset;
                                    }
                                    // Use encoding to get right charset string
                                    m.HTMLBody = encoding.GetString(objMail.ByteArrHtmlBody);
                                }
                                catch (Exception f_Ex)
                                {
                                    EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemType", f_Ex);
                                }

                            }
                            else if (objMail.RTFBody != null && objMail.RTFBody.Length > 0)
                            {
                                // The RTF text is written to <exe dir>\temp\Temp.rtf because
                                // ParseRtf reads from a file path. Every RTF conversion in this
                                // class uses that one fixed name, so conversions must not run at
                                // the same time. If a step throws, the catch logs it and the temp
                                // file is left until the next conversion overwrites it.
                                try
                                {
                                    string currPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                                    System.IO.FileInfo info = new System.IO.FileInfo(currPath);
                                    // Cutting the path at the executable's file name leaves its
                                    // directory with the trailing separator. For example,
                                    // "C:\Tools\Export.exe" becomes "C:\Tools\" and then
                                    // "C:\Tools\temp".
                                    currPath = currPath.Remove(currPath.IndexOf(info.Name));
                                    currPath = currPath + "temp";
                                    if (!System.IO.Directory.Exists(currPath))
                                    {
                                        System.IO.Directory.CreateDirectory(currPath);
                                    }
                                    // StreamWriter(string) writes UTF-8 without a byte order mark
                                    // and overwrites an existing Temp.rtf. Close flushes it before
                                    // the parser opens the file.
                                    System.IO.StreamWriter tempwriter = new System.IO.StreamWriter(currPath + @"\Temp.rtf");
                                    tempwriter.Write(objMail.RTFBody);
                                    tempwriter.Close();

                                    // The image adapter takes the file-name pattern and image
                                    // format from the shared settings. ImageFormat is cast to
                                    // System.Drawing.Imaging.ImageFormat, so the setting must hold
                                    // such an object or the cast throws into the catch.
                                    Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter adapter = new RtfVisualImageAdapter(settings.ImageFileNamePattern, (System.Drawing.Imaging.ImageFormat)settings.ImageFormat);
                                    // Parse, interpret and convert run in that order, each feeding
                                    // the next. Each helper catches its own exceptions and returns
                                    // null, and that null is passed on to the following step.
                                    Itenso.Rtf.IRtfGroup rtfGroup = ParseRtf(currPath + @"\Temp.rtf");
                                    Itenso.Rtf.IRtfDocument doc = InterpretRtf(rtfGroup, adapter);
                                    htmlBody = ConvertHmtl(doc, adapter);
                                    m.HTMLBody = htmlBody;
                                    // The temp file is deleted only after a successful conversion.
                                    if (System.IO.File.Exists(currPath + @"\Temp.rtf"))
                                    {
                                        System.IO.File.Delete(currPath + @"\Temp.rtf");
                                    }

                                }
                                catch (Exception f_Ex)
                                {
                                    EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeMSG", f_Ex);
                                }
                            }
                            else
                            {
                                // Plain text is the last resort. It is assigned even when null or
                                // empty.
                                m.Body = objMail.Body;
                            }



                            // Attachments with no bytes are skipped, and every other one is added
                            // with its file name and content ID. A null entry throws inside the
                            // try, is logged, and the loop moves on.
                            alAttachments = objMail.Attachments;
                            if (alAttachments != null)
                            {
                                int noOfAttachments = alAttachments.Count;
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in alAttachments)
                                {
                                    try
                                    {
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }
                                        m.AddAttachmentFile(attachment.AsArray, attachment.FileName, attachment.ContentID);
                                    }
                                    catch (System.Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                                            "MapObjectByItemType", f_Ex);
                                    }
                                }
                            }
                            string pathwithotExtention = null;
                            // CreatePath builds the full path without an extension from the
                            // cleaned subject, the date and the sender. ".msg" is appended for the
                            // save.
                            pathwithotExtention = CreatePath(p_strSavingPath, f_strSubject, fDateReceived,
                                f_strFromName, this.m_strNamingConv, extention);

                            m.SaveMessage(pathwithotExtention + ".msg");
                        }
                        catch (System.Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                 "MapObjectByItemType", f_Ex);
                        }
                        break;

                    // Notes, tasks and journal items are cast and dropped. The activity, news
                    // post, message, form and folder types do nothing at all.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NoteItem:
                        PrinoVex.Recovery.Email.NoteItem objNote = (PrinoVex.Recovery.Email.NoteItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_TaskItem:
                        PrinoVex.Recovery.Email.TaskItem objTask = (PrinoVex.Recovery.Email.TaskItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ActivityItem:
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NewsPost: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MessageItem: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFOLDER: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFORM: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_JournalItem:
                        PrinoVex.Recovery.Email.JournalItem objJournal = (PrinoVex.Recovery.Email.JournalItem)p_genericObject;

                        break;

                }
            }
            catch (Exception f_Ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                    "MapObjectByItemType", f_Ex);
            }
        }
        /// <summary>
        /// Builds the full file path, without extension, for one message under the chosen naming
        /// convention. Subject and sender are cleaned with RemoveInvalidFilePathCharsFromSub and
        /// the directory with RemoveInvalidFilePathChars, and the parts are joined with '_'. A path
        /// over 248 characters becomes '_' plus a random number. A name whose file already exists
        /// with p_extention gets '_' plus a random number appended.
        /// </summary>
        private string CreatePath(string p_strSavingPath, string f_strSubject, DateTime p_dateReceived, string p_strFromName,
            string p_strNammingConv, string p_extention)
        {

            string str = null;
            string fparentDir = null;
            string fSubject = null;
            string fDate = null;

            string fFromName = null;
            try
            {
                // The sender is cleaned once, up front. If that throws, fFromName stays null, and
                // string concatenation below treats null as empty, so the name then starts with
                // '_' where the sender would be.
                fFromName = RemoveInvalidFilePathCharsFromSub(p_strFromName);
            }
            catch (Exception f_ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                     "CreatePath", f_ex);
            }
            try
            {
                switch (p_strNammingConv)
                {
                    // The name is the subject alone. With "D:\Out\Inbox" and the subject "Weekly
                    // report" the result is "D:\Out\Inbox\Weekly report". If "Weekly report.msg"
                    // already exists there, the name becomes "Weekly report_" followed by a random
                    // number.
                    case "Subject":

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fSubject);
                        // The 248 limit counts the path without its extension, so with ".msg" the
                        // finished path can reach 252 characters.
                        if (str.Length > 248)
                        {
                            str = null;
                            // The fallback name drops the subject completely and keeps only the
                            // directory, '_' and a number, for example "D:\Out\Inbox\_1234567".
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }

                        // Only one existence check is made. The suffixed name is used as built.
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fSubject + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;
                    case "Subject+Date (DD-MM-YYYY)":
                        // dd-MM-yyyy writes day, month and four-digit year with leading zeros. The
                        // hyphens in a custom format are literal, so the current culture affects
                        // only the calendar, not the separators. The result reads
                        // subject_day-month-year.
                        fDate = p_dateReceived.ToString("dd-MM-yyyy");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fSubject + "_" + fDate);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fSubject + "_" + fDate + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;


                    // The cleaned sender comes first, giving sender_subject_day-month-year. The
                    // sender may be an address, a display name or "No-Sender".
                    case "From+Subject+Date (DD-MM-YYYY)":
                        fDate = p_dateReceived.ToString("dd-MM-yyyy");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fFromName + "_" + fSubject + "_" + fDate);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fFromName + "_" + fSubject + "_" + fDate + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;

                    // Same order as above, with the year first, so files with the same sender and
                    // subject sort by date.
                    case "From+Subject+Date (YYYY-MM-DD)":
                        fDate = p_dateReceived.ToString("yyyy-MM-dd");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fFromName + "_" + fSubject + "_" + fDate);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fFromName + "_" + fSubject + "_" + fDate + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;

                    // Date first in day-month-year form, then sender and subject. An alphabetical
                    // listing therefore groups files by day of the month rather than by date.
                    case "Date (DD-MM-YYYY)+From+Subject":
                        fDate = p_dateReceived.ToString("dd-MM-yyyy");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fDate + "_" + fFromName + "_" + fSubject);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fDate + "_" + fFromName + "_" + fSubject + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;

                    // Year-month-day first, then sender and subject, so an alphabetical listing of
                    // the folder is also in date order.
                    case "Date (YYYY-MM-DD)+From+Subject":
                        fDate = p_dateReceived.ToString("yyyy-MM-dd");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fDate + "_" + fFromName + "_" + fSubject);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fDate + "_" + fFromName + "_" + fSubject + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                     "CreatePath", f_ex);
                            }
                        }
                        break;

                    // Month-day-year first, then subject, with the sender last. This is the only
                    // convention that puts the sender at the end.
                    case "Date (MM-DD-YYYY)+Subject+From":
                        fDate = p_dateReceived.ToString("MM-dd-yyyy");

                        fparentDir = RemoveInvalidFilePathChars(p_strSavingPath);
                        fSubject = RemoveInvalidFilePathCharsFromSub(f_strSubject);
                        str = Path.Combine(fparentDir, fDate + "_" + fSubject + "_" + fFromName);
                        if (str.Length > 248)
                        {
                            str = null;
                            str = Path.Combine(fparentDir, "_" + this.onjRandom.Next());
                        }
                        if (System.IO.File.Exists(str + p_extention))
                        {
                            try
                            {
                                str = null;
                                str = Path.Combine(fparentDir, fDate + "_" + fSubject + "_" + fFromName + "_" + this.onjRandom.Next());
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                      "CreatePath", f_ex);
                            }
                        }
                        break;
                }
            }
            catch (Exception f_ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                   "CreatePath", f_ex);
            }
            // Returns null when p_strNammingConv matches no case, or when an exception escapes
            // before str is set.
            return str;
        }



        /// <summary>
        /// Writes one item of an EML export. Contacts get the same grouped vCard mapping as the MSG
        /// handler. For emails, only the subject, date and sender are worked out here, for naming.
        /// EdbMailToEMLMail then fills and saves the Mail object created at the top of this call.
        /// Its boolean result is ignored, and failures are logged and swallowed.
        /// </summary>
        private void MapObjectByItemTypeEML(object p_genericObject, ref int p_iItemType, string p_strSavingPath)
        {


            try
            {


                PrinoVex.Recovery.Email.EmailItem objMail = null;

                PrinoVex.Recovery.Email.ContactItem objContact = null;
                string f_strSubject = null;
                DateTime fDateReceived = DateTime.Today;
                string f_strFromName = null;


                // Extension passed to CreatePath for its existence check. EdbMailToEMLMail appends
                // the same ".eml" when it saves.
                string extention = ".eml";


                // A new Mail object is created on each call, so fields from one email cannot carry
                // over into the next. It is passed by ref only in the email branch.
                Mail m = new Mail();


                switch (p_iItemType)
                {
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_AppointmentItem:
                        PrinoVex.Recovery.Email.AppointmentItem objAppointment = (PrinoVex.Recovery.Email.AppointmentItem)p_genericObject;


                        break;



                    // Contacts in an EML export are written as vCards into the folder directory. A
                    // getter that throws loses only the rest of its field group.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ContactItem:
                        objContact = (PrinoVex.Recovery.Email.ContactItem)p_genericObject;
                        try
                        {
                            PrinoVex.Migration.vCardWriter.vCard vcard = new PrinoVex.Migration.vCardWriter.vCard();
                            PrinoVex.Migration.vCardWriter.Util util = new PrinoVex.Migration.vCardWriter.Util();
                            try
                            {
                                util.Anniversary = objContact.Anniversary;
                                util.AssistantName = objContact.AssistantName;
                                util.AssistantTelephoneNumber = objContact.AssistantTelephoneNumber;
                                util.AttachmentList = objContact.Attachments;
                                util.Birthday = objContact.Birthday;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Business2TelephoneNumber = objContact.Business2TelephoneNumber;
                                util.BusinessAddressCity = objContact.BusinessAddressCity;
                                util.BusinessAddressCountry = objContact.BusinessAddressCountry;
                                util.BusinessAddressPostalCode = objContact.BusinessAddressPostalCode;

                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessAddressPostOfficeBox = objContact.BusinessAddressPostOfficeBox;
                                util.BusinessAddressState = objContact.BusinessAddressState;
                                util.BusinessAddressStreet = objContact.BusinessAddressStreet;
                                util.BusinessFaxNumber = objContact.BusinessFaxNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessTelephoneNumber = objContact.BusinessTelephoneNumber;
                                util.CallbackTelephoneNumber = objContact.CallbackTelephoneNumber;
                                util.CarTelephoneNumber = objContact.CarTelephoneNumber;
                                util.CompanyMainTelephoneNumber = objContact.CompanyMainTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.CompanyName = objContact.CompanyName;
                                util.Department = objContact.Department;
                                util.Email1Address = objContact.Email1Address;
                                util.Email2Address = objContact.Email2Address;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Email3Address = objContact.Email3Address;
                                util.FirstName = objContact.FirstName;
                                util.FullName = objContact.FullName;
                                util.Home2TelephoneNumber = objContact.Home2TelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressCity = objContact.HomeAddressCity;
                                util.HomeAddressCountry = objContact.HomeAddressCountry;
                                util.HomeAddressPostalCode = objContact.HomeAddressPostalCode;
                                util.HomeAddressPostOfficeBox = objContact.HomeAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressState = objContact.HomeAddressState;
                                util.HomeAddressStreet = objContact.HomeAddressStreet;
                                util.HomeFaxNumber = objContact.HomeFaxNumber;
                                util.HomeTelephoneNumber = objContact.HomeTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.IMAddress = objContact.IMAddress;
                                util.InternetFreeBusyAddress = objContact.InternetFreeBusyAddress;
                                util.ISDNNumber = objContact.ISDNNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(objContact.Subject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                          "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.JobTitle = objContact.JobTitle;
                                util.LastName = objContact.LastName;
                                util.MailingAddress = objContact.MailingAddress;
                                util.ManagerName = objContact.ManagerName;
                                util.MiddleName = objContact.MiddleName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.MobileTelephoneNumber = objContact.MobileTelephoneNumber;
                                util.NickName = objContact.NickName;
                                util.OfficeLocation = objContact.OfficeLocation;
                                util.OtherAddressCity = objContact.OtherAddressCity;
                                util.OtherAddressCountry = objContact.OtherAddressCountry;
                                util.OtherAddressPostalCode = objContact.OtherAddressPostalCode;
                                util.OtherAddressPostOfficeBox = objContact.OtherAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.OtherAddressState = objContact.OtherAddressState;
                                util.OtherAddressStreet = objContact.OtherAddressStreet;
                                util.OtherFaxNumber = objContact.OtherFaxNumber;
                                util.OtherTelephoneNumber = objContact.OtherTelephoneNumber;
                                util.PagerNumber = objContact.PagerNumber;
                                util.PrimaryTelephoneNumber = objContact.PrimaryTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.RadioTelephoneNumber = objContact.RadioTelephoneNumber;
                                util.Spouse = objContact.Spouse;
                                util.Suffix = objContact.Suffix;
                                util.TelexNumber = objContact.TelexNumber;
                                util.Title = objContact.Title;
                                util.TTYTDDTelephoneNumber = objContact.TTYTDDTelephoneNumber;
                                util.WebPageURL = objContact.WebPage;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }


                            // A local list of contact attachment byte arrays. It is separate from
                            // the email attachments that EdbMailToEMLMail adds to the Mail object.
                            ArrayList Attachments = new ArrayList();
                            try
                            {
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in objContact.Attachments)
                                {
                                    try
                                    {
                                        if (attachment == null)
                                        {
                                            continue;
                                        }
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            Attachments.Add(attachment.AsArray);
                                        }
                                        catch (Exception f_Ex)
                                        {
                                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItemTyp", f_Ex);
                                        }
                                    }
                                    catch (Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItemTyp", f_Ex);
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTyp", f_Ex);
                            }
                            vcard.SaveAsvCard(util, p_strSavingPath, Attachments);
                        }
                        catch (Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                        }
                        break;



                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_DistListItem:
                        PrinoVex.Recovery.Email.DistListItem objDistList = (PrinoVex.Recovery.Email.DistListItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_EmailItem:
                        try
                        {
                            objMail = (PrinoVex.Recovery.Email.EmailItem)p_genericObject;




                            // The cleaned subject is used only for the file name and the progress
                            // event. EdbMailToEMLMail cleans the raw subject again for the message
                            // itself.
                            if (!string.IsNullOrEmpty(objMail.Subject))
                            {
                                f_strSubject = RemoveInvalidFilePathCharsFromSub(objMail.Subject);
                            }
                            else
                            {
                                f_strSubject = "No-Subject";
                            }
                            if (this.UpdateCurrntSubjectEvnt != null)
                            {
                                this.UpdateCurrntSubjectEvnt(f_strSubject);
                            }
                            DateTime dtSaveTime = objMail.ReceivedTime;
                            // The file name uses ReceivedTime, while EdbMailToEMLMail stamps the
                            // message with SentOn, so the date in the name and the date inside the
                            // file can differ.
                            fDateReceived = objMail.ReceivedTime;
                            // Unlike in the MSG handler, these steps share one try. An exception
                            // in the subject or date step skips the sender, the naming and the
                            // save for this email.
                            if (!string.IsNullOrEmpty(objMail.SenderEmailAddress))
                            {
                                f_strFromName = objMail.SenderEmailAddress;
                            }
                            else if (!string.IsNullOrEmpty(objMail.SenderName))
                            {
                                f_strFromName = objMail.SenderName;
                            }
                            else
                            {
                                f_strFromName = "No-Sender";
                            }




                            string pathwithotExtention = null;
                            pathwithotExtention = CreatePath(p_strSavingPath, f_strSubject, fDateReceived,
                                f_strFromName, this.m_strNamingConv, extention);


                            // Receives the path without extension and appends ".eml" itself, the
                            // same extension that CreatePath checked.
                            EdbMailToEMLMail(ref objMail, ref m, pathwithotExtention);
                        }
                        catch (System.Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                "MapObjectByItemType", f_Ex);
                        }



                        objMail = null;
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NoteItem:
                        PrinoVex.Recovery.Email.NoteItem objNote = (PrinoVex.Recovery.Email.NoteItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_TaskItem:
                        PrinoVex.Recovery.Email.TaskItem objTask = (PrinoVex.Recovery.Email.TaskItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ActivityItem:
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NewsPost: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MessageItem: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFOLDER: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFORM: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_JournalItem:
                        PrinoVex.Recovery.Email.JournalItem objJournal = (PrinoVex.Recovery.Email.JournalItem)p_genericObject;

                        break;

                }
            }
            catch (Exception f_Ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                    "MapObjectByItemType", f_Ex);
            }
        }

        /// <summary>
        /// Writes one item of a PDF export. Contacts again become vCards. Emails are copied into a
        /// PDFLibrary Mail and rendered by ConvertToPDF.SavePDF under a name from CreatePath. Both
        /// objects are created on every call, including for item types that are then skipped.
        /// </summary>
        private void MapObjectByItemTypePDF(object p_genericObject, ref int p_iItemType, string p_strSavingPath)
        {
            try
            {
                ArrayList alAttachments = null;
                PrinoVex.Recovery.Email.EmailItem objMail = null;
                PrinoVex.Recovery.Email.ContactItem objContact = null;
                string f_strSubject = null;
                DateTime fDateReceived = DateTime.Today;
                string f_strFromName = null;


                // Passed to CreatePath's existence check and appended again when the PDF is saved,
                // so the two stay in step.
                string extention = ".pdf";

                PrinoVex.IExporter.PDFLibrary.Mail m = null;
                PrinoVex.IExporter.PDFLibrary.ConvertToPDF pdf = null;

                pdf = new PrinoVex.IExporter.PDFLibrary.ConvertToPDF();
                m = new PrinoVex.IExporter.PDFLibrary.Mail();

                switch (p_iItemType)
                {
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_AppointmentItem:
                        PrinoVex.Recovery.Email.AppointmentItem objAppointment = (PrinoVex.Recovery.Email.AppointmentItem)p_genericObject;


                        break;



                    // PDF exports write contacts as vCards, with the same grouped field copies,
                    // never as PDF pages.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ContactItem:
                        objContact = (PrinoVex.Recovery.Email.ContactItem)p_genericObject;
                        try
                        {
                            PrinoVex.Migration.vCardWriter.vCard vcard = new PrinoVex.Migration.vCardWriter.vCard();
                            PrinoVex.Migration.vCardWriter.Util util = new PrinoVex.Migration.vCardWriter.Util();
                            try
                            {
                                util.Anniversary = objContact.Anniversary;
                                util.AssistantName = objContact.AssistantName;
                                util.AssistantTelephoneNumber = objContact.AssistantTelephoneNumber;
                                util.AttachmentList = objContact.Attachments;
                                util.Birthday = objContact.Birthday;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Business2TelephoneNumber = objContact.Business2TelephoneNumber;
                                util.BusinessAddressCity = objContact.BusinessAddressCity;
                                util.BusinessAddressCountry = objContact.BusinessAddressCountry;
                                util.BusinessAddressPostalCode = objContact.BusinessAddressPostalCode;

                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessAddressPostOfficeBox = objContact.BusinessAddressPostOfficeBox;
                                util.BusinessAddressState = objContact.BusinessAddressState;
                                util.BusinessAddressStreet = objContact.BusinessAddressStreet;
                                util.BusinessFaxNumber = objContact.BusinessFaxNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.BusinessTelephoneNumber = objContact.BusinessTelephoneNumber;
                                util.CallbackTelephoneNumber = objContact.CallbackTelephoneNumber;
                                util.CarTelephoneNumber = objContact.CarTelephoneNumber;
                                util.CompanyMainTelephoneNumber = objContact.CompanyMainTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.CompanyName = objContact.CompanyName;
                                util.Department = objContact.Department;
                                util.Email1Address = objContact.Email1Address;
                                util.Email2Address = objContact.Email2Address;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.Email3Address = objContact.Email3Address;
                                util.FirstName = objContact.FirstName;
                                util.FullName = objContact.FullName;
                                util.Home2TelephoneNumber = objContact.Home2TelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressCity = objContact.HomeAddressCity;
                                util.HomeAddressCountry = objContact.HomeAddressCountry;
                                util.HomeAddressPostalCode = objContact.HomeAddressPostalCode;
                                util.HomeAddressPostOfficeBox = objContact.HomeAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressState = objContact.HomeAddressState;
                                util.HomeAddressStreet = objContact.HomeAddressStreet;
                                util.HomeFaxNumber = objContact.HomeFaxNumber;
                                util.HomeTelephoneNumber = objContact.HomeTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.IMAddress = objContact.IMAddress;
                                util.InternetFreeBusyAddress = objContact.InternetFreeBusyAddress;
                                util.ISDNNumber = objContact.ISDNNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(objContact.Subject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                          "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.JobTitle = objContact.JobTitle;
                                util.LastName = objContact.LastName;
                                util.MailingAddress = objContact.MailingAddress;
                                util.ManagerName = objContact.ManagerName;
                                util.MiddleName = objContact.MiddleName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.MobileTelephoneNumber = objContact.MobileTelephoneNumber;
                                util.NickName = objContact.NickName;
                                util.OfficeLocation = objContact.OfficeLocation;
                                util.OtherAddressCity = objContact.OtherAddressCity;
                                util.OtherAddressCountry = objContact.OtherAddressCountry;
                                util.OtherAddressPostalCode = objContact.OtherAddressPostalCode;
                                util.OtherAddressPostOfficeBox = objContact.OtherAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.OtherAddressState = objContact.OtherAddressState;
                                util.OtherAddressStreet = objContact.OtherAddressStreet;
                                util.OtherFaxNumber = objContact.OtherFaxNumber;
                                util.OtherTelephoneNumber = objContact.OtherTelephoneNumber;
                                util.PagerNumber = objContact.PagerNumber;
                                util.PrimaryTelephoneNumber = objContact.PrimaryTelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.RadioTelephoneNumber = objContact.RadioTelephoneNumber;
                                util.Spouse = objContact.Spouse;
                                util.Suffix = objContact.Suffix;
                                util.TelexNumber = objContact.TelexNumber;
                                util.Title = objContact.Title;
                                util.TTYTDDTelephoneNumber = objContact.TTYTDDTelephoneNumber;
                                util.WebPageURL = objContact.WebPage;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItem", f_Ex);
                            }


                            ArrayList Attach = new ArrayList();
                            try
                            {
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in objContact.Attachments)
                                {
                                    try
                                    {
                                        if (attachment == null)
                                        {
                                            continue;
                                        }
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            Attach.Add(attachment.AsArray);
                                        }
                                        catch (Exception f_Ex)
                                        {
                                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItemTyp", f_Ex);
                                        }
                                    }
                                    catch (Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItemTyp", f_Ex);
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTyp", f_Ex);
                            }
                            vcard.SaveAsvCard(util, p_strSavingPath, Attach);
                        }
                        catch (Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                        }
                        break;



                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_DistListItem:
                        PrinoVex.Recovery.Email.DistListItem objDistList = (PrinoVex.Recovery.Email.DistListItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_EmailItem:
                        try
                        {
                            objMail = (PrinoVex.Recovery.Email.EmailItem)p_genericObject;
                            try
                            {

                                // Recipient handling matches the MSG handler. A ';' sends the
                                // string to the Multiple property, and only To is also tested for
                                // emptiness.
                                if (!string.IsNullOrEmpty(objMail.To))
                                {
                                    if (objMail.To.Contains(";"))
                                    {
                                        m.MultipleTo = objMail.To;
                                    }
                                    else
                                    {
                                        m.To = objMail.To;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                if (objMail.CC != null)
                                {
                                    if (objMail.CC.Contains(";"))
                                    {
                                        m.MultipleCC = objMail.CC;
                                    }
                                    else
                                    {
                                        m.CC = objMail.CC;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                if (objMail.BCC != null)
                                {
                                    if (objMail.BCC.Contains(";"))
                                    {
                                        m.MultipleBcc = objMail.BCC;
                                    }
                                    else
                                    {
                                        m.BCC = objMail.BCC;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                   "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                // A sender address containing '@' goes to FromAddress. An address
                                // without '@', or the display name when there is no address, goes
                                // to From instead.
                                if (!string.IsNullOrEmpty(objMail.SenderEmailAddress))
                                {
                                    if (objMail.SenderEmailAddress.Contains("@"))
                                    {
                                        m.FromAddress = objMail.SenderEmailAddress;
                                        f_strFromName = objMail.SenderEmailAddress;
                                    }
                                    else
                                    {
                                        m.From = objMail.SenderEmailAddress;
                                        f_strFromName = objMail.SenderEmailAddress;
                                    }
                                }
                                else if (!string.IsNullOrEmpty(objMail.SenderName))
                                {
                                    m.From = objMail.SenderName;
                                    f_strFromName = objMail.SenderName;
                                }
                                else
                                {
                                    f_strFromName = "No-Sender";
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                            }

                            try
                            {
                                // As in the MSG handler, the PDF gets the cleaned subject, not the
                                // original one.
                                if (!string.IsNullOrEmpty(objMail.Subject))
                                {
                                    f_strSubject = RemoveInvalidFilePathCharsFromSub(objMail.Subject);
                                    m.Subject = f_strSubject;
                                }
                                else
                                {
                                    f_strSubject = "No-Subject";
                                }


                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(f_strSubject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                  "MapObjectByItemType", f_Ex);
                            }
                            try
                            {
                                DateTime dtSaveTime = objMail.ReceivedTime;
                                // LocalDate carries ReceivedTime into the PDF. If the getter
                                // throws, the default of today's date still names the file.
                                m.LocalDate = objMail.ReceivedTime;
                                fDateReceived = objMail.ReceivedTime;


                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                   "MapObjectByItemType", f_Ex);
                            }

                            byte[] arrHtmlBody = objMail.ByteArrHtmlBody;
                            string htmlBody = null;
                            if (arrHtmlBody != null && arrHtmlBody.Length > 0)
                            {

                                try
                                {
                                    htmlBody = new System.Text.UTF8Encoding().GetString(arrHtmlBody);
                                    string charset = "";
                                    string charsetString = "charset=";
                                    int charsetStart = htmlBody.IndexOf(charsetString, StringComparison.OrdinalIgnoreCase);
                                    int charsetEnd = -1;
                                    int length = 0;
                                    System.Text.Encoding encoding = null;
                                    if (charsetStart != -1)
                                    {
                                        // Advance past charset string
                                        charsetStart += charsetString.Length;
                                        if (charsetStart < htmlBody.Length && htmlBody[charsetStart] == '"')
                                        {
                                            charsetStart++;
                                        }
                                        // Same charset parsing as the MSG handler. For a tag with
                                        // content="text/html; charset=windows-1252", the value
                                        // starts right after "charset=", the next '"' closes the
                                        // attribute, and charset becomes "windows-1252".
                                        charsetEnd = htmlBody.IndexOf('"', charsetStart + 1);
                                        if (charsetEnd == -1)
                                        {
                                            charsetEnd = htmlBody.IndexOf(';', charsetStart + 1);
                                        }
                                        if (charsetEnd == -1)
                                        {
                                            charsetEnd = htmlBody.IndexOf(' ', charsetStart + 1);
                                        }

                                        // Found something?
                                        if ((charsetEnd != -1) && (charsetEnd > charsetStart))
                                        {
                                            length = charsetEnd - charsetStart;
                                        }

                                        if (length > 0)
                                        {
                                            charset = htmlBody.Substring(charsetStart, length);
                                        }
                                    }

                                    // Unlike in the MSG and EML routes, the detected charset name
                                    // is not stored on the PDF mail. It only selects the decoder.
                                    if (objMail.InternetCodepage > 0)
                                    {
                                        encoding = System.Text.Encoding.GetEncoding(objMail.InternetCodepage);
                                    }
                                    else if ((charset.Contains("unicode")) || (charset.Trim() == ""))
                                    {
                                        encoding = System.Text.Encoding.GetEncoding("utf-8");
                                    }
                                    else
                                    {
                                        encoding = System.Text.Encoding.GetEncoding(charset);
                                    }
                                    // Use encoding to get right charset string
                                    m.HTMLBody = encoding.GetString(objMail.ByteArrHtmlBody);
                                }
                                catch (Exception f_Ex)
                                {
                                    EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemType", f_Ex);
                                }

                            }
                            else if (!string.IsNullOrEmpty(objMail.RTFBody))
                            {
                                try
                                {
                                    string currPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                                    System.IO.FileInfo info = new System.IO.FileInfo(currPath);
                                    currPath = currPath.Remove(currPath.IndexOf(info.Name));
                                    currPath = currPath + "temp";
                                    if (!System.IO.Directory.Exists(currPath))
                                    {
                                        System.IO.Directory.CreateDirectory(currPath);
                                    }
                                    System.IO.StreamWriter tempwriter = new System.IO.StreamWriter(currPath + @"\Temp.rtf");
                                    tempwriter.Write(objMail.RTFBody);
                                    tempwriter.Close();

                                    // The RTF text goes to <exe dir>\temp\Temp.rtf, is parsed,
                                    // interpreted and converted to HTML, and the file is then
                                    // deleted. A throw before the delete leaves the file in place.
                                    Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter adapter = new RtfVisualImageAdapter(settings.ImageFileNamePattern, (System.Drawing.Imaging.ImageFormat)settings.ImageFormat);
                                    Itenso.Rtf.IRtfGroup rtfGroup = ParseRtf(currPath + @"\Temp.rtf");
                                    Itenso.Rtf.IRtfDocument doc = InterpretRtf(rtfGroup, adapter);
                                    htmlBody = ConvertHmtl(doc, adapter);

                                    m.HTMLBody = htmlBody;

                                    if (System.IO.File.Exists(currPath + @"\Temp.rtf"))
                                    {
                                        System.IO.File.Delete(currPath + @"\Temp.rtf");
                                    }
                                }
                                catch (Exception f_Ex)
                                {
                                    EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemType", f_Ex);
                                }

                            }
                            else
                            {
                                try
                                {
                                    // Plain text is used only when there is neither an HTML nor an
                                    // RTF body. A setter failure is logged and the PDF is still
                                    // produced.
                                    m.Body = objMail.Body;
                                }
                                catch (Exception f_Ex)
                                {
                                    EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByPDF", f_Ex);
                                }

                            }



                            alAttachments = objMail.Attachments;
                            if (alAttachments != null)
                            {
                                int noOfAttachments = alAttachments.Count;
                                // A null entry in the list throws on AsArray, is logged and
                                // skipped. Entries with no bytes are skipped silently.
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in alAttachments)
                                {
                                    try
                                    {
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }

                                        // The PDF mail takes the file name and then the bytes, the
                                        // reverse of the MSG convertor's argument order, and no
                                        // content ID.
                                        m.AddAttachmentFile(attachment.FileName, attachment.AsArray);
                                    }
                                    catch (System.Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                                             "MapObjectByItemType", f_Ex);
                                    }
                                }
                            }
                            string pathwithotExtention = null;
                            pathwithotExtention = CreatePath(p_strSavingPath, f_strSubject,
                                fDateReceived, f_strFromName, this.m_strNamingConv, extention);


                            // ".pdf" is appended here and matches the extension that CreatePath
                            // checked for an existing file.
                            pdf.SavePDF(m, pathwithotExtention + ".pdf");
                        }
                        catch (System.Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                "MapObjectByItemType", f_Ex);
                        }
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NoteItem:
                        PrinoVex.Recovery.Email.NoteItem objNote = (PrinoVex.Recovery.Email.NoteItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_TaskItem:
                        PrinoVex.Recovery.Email.TaskItem objTask = (PrinoVex.Recovery.Email.TaskItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ActivityItem:
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NewsPost: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MessageItem: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFOLDER: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFORM: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_JournalItem:
                        PrinoVex.Recovery.Email.JournalItem objJournal = (PrinoVex.Recovery.Email.JournalItem)p_genericObject;

                        break;

                }
            }
            catch (Exception f_Ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                    "MapObjectByItemType", f_Ex);
            }
        }


        /// <summary>
        /// Handles one item of a vCard export. Only ContactItem produces output: the directory is
        /// created when first needed, all contact fields are copied in groups, and SaveAsvCard
        /// writes the card. Email items do nothing, distribution lists are cast inside their own
        /// try, and the other types are cast or ignored.
        /// </summary>
        private void MapObjectByItemTypeVCARD(object p_genericObject, ref int p_iItemType, string p_strSavingPath)
        {


            try
            {
                PrinoVex.Recovery.Email.ContactItem objContact = null;


                switch (p_iItemType)
                {
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_AppointmentItem:
                        PrinoVex.Recovery.Email.AppointmentItem objAppointment = (PrinoVex.Recovery.Email.AppointmentItem)p_genericObject;

                        break;


                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ContactItem:
                        objContact = (PrinoVex.Recovery.Email.ContactItem)p_genericObject;
                        // Creating the directory here rather than in IterateFolder means only
                        // folders that hold contacts appear on disk in this export mode.
                        if (!Directory.Exists(p_strSavingPath))
                        {
                            try
                            {
                                Directory.CreateDirectory(p_strSavingPath);
                            }
                            catch (Exception f_ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(m_className,
                                    "IterateFolder", f_ex);
                            }
                        }
                        try
                        {
                            PrinoVex.Migration.vCardWriter.vCard vcard = new PrinoVex.Migration.vCardWriter.vCard();
                            PrinoVex.Migration.vCardWriter.Util util = new PrinoVex.Migration.vCardWriter.Util();
                            try
                            {

                                // The groups here are larger than in the other handlers, so one
                                // throwing getter can drop more fields. A failure on
                                // BusinessAddressCity, for example, also loses the rest of the
                                // business address and the business fax.
                                util.Anniversary = objContact.Anniversary;
                                util.AssistantName = objContact.AssistantName;
                                util.AssistantTelephoneNumber = objContact.AssistantTelephoneNumber;
                                // AttachmentList receives the contact's raw collection, in
                                // addition to the filtered byte list passed to SaveAsvCard below.
                                util.AttachmentList = objContact.Attachments;
                                util.Birthday = objContact.Birthday;
                                util.Business2TelephoneNumber = objContact.Business2TelephoneNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.BusinessAddressCity = objContact.BusinessAddressCity;
                                util.BusinessAddressCountry = objContact.BusinessAddressCountry;
                                util.BusinessAddressPostalCode = objContact.BusinessAddressPostalCode;
                                util.BusinessAddressPostOfficeBox = objContact.BusinessAddressPostOfficeBox;
                                util.BusinessAddressState = objContact.BusinessAddressState;
                                util.BusinessAddressStreet = objContact.BusinessAddressStreet;
                                util.BusinessFaxNumber = objContact.BusinessFaxNumber;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.BusinessTelephoneNumber = objContact.BusinessTelephoneNumber;
                                util.CallbackTelephoneNumber = objContact.CallbackTelephoneNumber;
                                util.CarTelephoneNumber = objContact.CarTelephoneNumber;
                                util.CompanyMainTelephoneNumber = objContact.CompanyMainTelephoneNumber;
                                util.CompanyName = objContact.CompanyName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.Department = objContact.Department;
                                util.Email1Address = objContact.Email1Address;
                                util.Email2Address = objContact.Email2Address;
                                util.Email3Address = objContact.Email3Address;
                                util.FirstName = objContact.FirstName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                // The contact's Subject goes to listeners unchanged, before the
                                // name and address fields that follow are copied.
                                if (this.UpdateCurrntSubjectEvnt != null)
                                {
                                    this.UpdateCurrntSubjectEvnt(objContact.Subject);
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                          "MapObjectByItem", f_Ex);
                            }
                            try
                            {
                                util.FullName = objContact.FullName;
                                util.Home2TelephoneNumber = objContact.Home2TelephoneNumber;
                                util.HomeAddressCity = objContact.HomeAddressCity;
                                util.HomeAddressCountry = objContact.HomeAddressCountry;
                                util.HomeAddressPostalCode = objContact.HomeAddressPostalCode;
                                util.HomeAddressPostOfficeBox = objContact.HomeAddressPostOfficeBox;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.HomeAddressState = objContact.HomeAddressState;
                                util.HomeAddressStreet = objContact.HomeAddressStreet;
                                util.HomeFaxNumber = objContact.HomeFaxNumber;
                                util.HomeTelephoneNumber = objContact.HomeTelephoneNumber;
                                util.IMAddress = objContact.IMAddress;
                                util.InternetFreeBusyAddress = objContact.InternetFreeBusyAddress;
                                util.ISDNNumber = objContact.ISDNNumber;
                                util.JobTitle = objContact.JobTitle;
                                util.LastName = objContact.LastName;
                                util.MailingAddress = objContact.MailingAddress;
                                util.ManagerName = objContact.ManagerName;
                                util.MiddleName = objContact.MiddleName;
                                util.MobileTelephoneNumber = objContact.MobileTelephoneNumber;
                                util.NickName = objContact.NickName;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.OfficeLocation = objContact.OfficeLocation;
                                util.OtherAddressCity = objContact.OtherAddressCity;
                                util.OtherAddressCountry = objContact.OtherAddressCountry;
                                util.OtherAddressPostalCode = objContact.OtherAddressPostalCode;
                                util.OtherAddressPostOfficeBox = objContact.OtherAddressPostOfficeBox;
                                util.OtherAddressState = objContact.OtherAddressState;
                                util.OtherAddressStreet = objContact.OtherAddressStreet;
                                util.OtherFaxNumber = objContact.OtherFaxNumber;
                                util.OtherTelephoneNumber = objContact.OtherTelephoneNumber;
                                util.PagerNumber = objContact.PagerNumber;
                                util.PrimaryTelephoneNumber = objContact.PrimaryTelephoneNumber;
                                util.RadioTelephoneNumber = objContact.RadioTelephoneNumber;
                                util.Spouse = objContact.Spouse;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }
                            try
                            {
                                util.Suffix = objContact.Suffix;
                                util.TelexNumber = objContact.TelexNumber;
                                util.Title = objContact.Title;
                                util.TTYTDDTelephoneNumber = objContact.TTYTDDTelephoneNumber;
                                util.WebPageURL = objContact.WebPage;
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTypeVCARD", f_Ex);
                            }

                            // Only non-empty byte arrays are handed to SaveAsvCard. A null
                            // Attachments collection makes the foreach throw, which is logged, and
                            // the card is then saved without attachments.
                            ArrayList Attachments = new ArrayList();
                            try
                            {
                                foreach (PrinoVex.Recovery.Email.Attachment attachment in objContact.Attachments)
                                {
                                    try
                                    {
                                        if (attachment == null)
                                        {
                                            continue;
                                        }
                                        if ((attachment.AsArray == null) || (attachment.AsArray.Length == 0))
                                        {
                                            continue;
                                        }
                                        try
                                        {
                                            Attachments.Add(attachment.AsArray);
                                        }
                                        catch (Exception f_Ex)
                                        {
                                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                            "MapObjectByItemTyp", f_Ex);
                                        }
                                    }
                                    catch (Exception f_Ex)
                                    {
                                        EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                           "MapObjectByItemTyp", f_Ex);
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                                       "MapObjectByItemTyp", f_Ex);
                            }
                            // SaveAsvCard writes into p_strSavingPath, which this method created
                            // above if it was missing.
                            vcard.SaveAsvCard(util, p_strSavingPath, Attachments);
                        }
                        catch (Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                        }
                        break;



                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_DistListItem:
                        // The distribution-list cast has its own try here, so a mismatched object
                        // is logged by this inner catch rather than the outer one.
                        try
                        {
                            PrinoVex.Recovery.Email.DistListItem objDistList = (PrinoVex.Recovery.Email.DistListItem)p_genericObject;
                        }
                        catch (Exception f_Ex)
                        {
                            EmailRecovery.Common.ExceptionLogger.LogError(this.m_className,
                              "MapObjectByItemType", f_Ex);
                        }
                        break;

                    // Emails produce nothing in vCard mode.
                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_EmailItem:

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NoteItem:
                        PrinoVex.Recovery.Email.NoteItem objNote = (PrinoVex.Recovery.Email.NoteItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_TaskItem:
                        PrinoVex.Recovery.Email.TaskItem objTask = (PrinoVex.Recovery.Email.TaskItem)p_genericObject;

                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_ActivityItem:
                        break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_NewsPost: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MessageItem: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFOLDER: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_MAPIFORM: break;

                    case PrinoVex.Recovery.Email.pstItemType.ITEM_TYPE_JournalItem:
                        PrinoVex.Recovery.Email.JournalItem objJournal = (PrinoVex.Recovery.Email.JournalItem)p_genericObject;

                        break;

                }
            }
            catch (Exception f_Ex)
            {
                EmailRecovery.Common.ExceptionLogger.LogError("ProgressDetailUserControl",
                    "MapObjectByItemType", f_Ex);
            }
        }
        /// <summary>
        /// Cleans a whole directory path rather than a single name. On Windows, "D:\Out\a|b"
        /// becomes "D:\Out\a_b". A null argument makes each Replace throw and log, and the final
        /// ToString then throws out to CreatePath's catch.
        /// </summary>
        private static string RemoveInvalidFilePathChars(string f_strFileName)
        {
            char[] ch = Path.GetInvalidFileNameChars();
            foreach (char ch1 in ch)
            {
                try
                {
                    // Backslash, colon and the platform's directory separator are kept, so a full
                    // path such as a drive root plus folders passes through intact. Only the other
                    // invalid file-name characters become '_'. This is why it is used on the
                    // parent directory and not on a single name.
                    if (ch1 != '\\' && ch1 != ':' && ch1 != Path.DirectorySeparatorChar)
                    {

                        f_strFileName = f_strFileName.Replace(ch1, '_');
                    }

                }
                catch (Exception f_ex)
                {
                    EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                       "RemoveInvalidFilePathChars", f_ex);
                }
            }
            return f_strFileName.ToString();
        }
        /// <summary>
        /// Cleans a subject or sender for use in a file name, and in the MSG, PDF and EML routes
        /// for the stored subject too. Square brackets, the colon and the right single quotation
        /// mark become '_'. Each filename-invalid character is then either deleted or turned into
        /// '_', and two particular CJK characters are deleted. No length cap is applied;
        /// CreatePath's 248-character check handles long results.
        /// </summary>
        private static string RemoveInvalidFilePathCharsFromSub(string p_strSubject)
        {

            // These four are replaced before the invalid-character pass. The colon is also in the
            // invalid set, so listing it here only changes the order.
            char[] invchars = new char[]{']',
            '[', ':','’'
            };


            char[] ch = Path.GetInvalidFileNameChars();
            foreach (char ch1 in invchars)
            {
                try
                {
                    p_strSubject = p_strSubject.Replace(ch1, '_');

                }
                catch (Exception f_ex)
                {
                    EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                        "RemoveInvalidFilePathChars", f_ex);
                }
            }
            foreach (char ch1 in ch)
            {
                try
                {

                    if ((ch1 >= 1 && ch1 <= 6) || (ch1 >= 14 && ch1 <= 27))
                    {
                        p_strSubject = p_strSubject.Replace(new string(ch1, 1), "");
                    }
                    else
                    {
                        p_strSubject = p_strSubject.Replace(ch1, '_');
                    }

                }
                catch (Exception f_ex)
                {
                    EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                        "RemoveInvalidFilePathChars", f_ex);
                }
            }
            // These two CJK characters are removed wherever they occur, after all the other
            // replacements.
            p_strSubject = p_strSubject.Replace("信", "");
            p_strSubject = p_strSubject.Replace("回", "");
            return p_strSubject.ToString();
        }




        #region exportting EDB to EML
        /// <summary>
        /// Fills an EML Mail from a recovered email and saves it as p_strDestPath plus ".eml",
        /// returning the result of Save. The body is taken from HTML bytes, then plain text, then
        /// RTF, a different order from the MSG and PDF handlers. Recipients, sender, subject, send
        /// date and attachments follow, each guarded. Neither ref argument is replaced; the method
        /// works on the caller's objects.
        /// </summary>
        internal static bool EdbMailToEMLMail(ref PrinoVex.Recovery.Email.EmailItem p_objEdbMail, ref Mail p_objEMLMail, string p_strDestPath)
        {
            bool isConverted = false;
            try
            {
                if ((p_objEdbMail.ByteArrHtmlBody != null) && (p_objEdbMail.ByteArrHtmlBody.Length > 0))
                {
                    try
                    {
                        string htmlBody = new System.Text.UTF8Encoding().GetString(p_objEdbMail.ByteArrHtmlBody);
                        string charset = "";
                        string charsetString = "charset=";
                        int charsetStart = htmlBody.IndexOf(charsetString, StringComparison.OrdinalIgnoreCase);
                        int charsetEnd = -1;
                        int length = 0;
                        System.Text.Encoding encoding = null;
                        if (charsetStart != -1)
                        {
                            // Advance past charset string
                            charsetStart += charsetString.Length;
                            if (charsetStart < htmlBody.Length && htmlBody[charsetStart] == '"')
                            {
                                charsetStart++;
                            }
                            // With a meta tag ending in charset=utf-8", the value starts at 'u'
                            // and stops at the closing quote, giving "utf-8". The name found is
                            // stored in Charset below, and stays empty when none was found.
                            charsetEnd = htmlBody.IndexOf('"', charsetStart + 1);
                            if (charsetEnd == -1)
                            {
                                charsetEnd = htmlBody.IndexOf(';', charsetStart + 1);
                            }
                            if (charsetEnd == -1)
                            {
                                charsetEnd = htmlBody.IndexOf(' ', charsetStart + 1);
                            }

                            // Found something?
                            if ((charsetEnd != -1) && (charsetEnd > charsetStart))
                            {
                                length = charsetEnd - charsetStart;
                            }

                            if (length > 0)
                            {
                                charset = htmlBody.Substring(charsetStart, length);
                            }
                        }

                        if (p_objEdbMail.InternetCodepage > 0)
                        {
                            // The HTML text is decoded again from the original bytes with the
                            // chosen encoding, not taken from the UTF-8 probe string.
                            encoding = System.Text.Encoding.GetEncoding(p_objEdbMail.InternetCodepage);
                            p_objEMLMail.Charset = charset;
                        }
                        else if ((charset.Contains("unicode")) || (charset.Trim() == ""))
                        {
                            encoding = System.Text.Encoding.GetEncoding("utf-8");
                            p_objEMLMail.Charset = charset;
                        }
                        else
                        {
                            encoding = System.Text.Encoding.GetEncoding(charset);
                            p_objEMLMail.Charset = charset;
                        }
                        // Use encoding to get right charset string
                        p_objEMLMail.HTMLBody = encoding.GetString(p_objEdbMail.ByteArrHtmlBody);
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST", "EdbMailToEMLMail", f_Ex);
                    }
                }
                else if (!string.IsNullOrEmpty(p_objEdbMail.Body))
                {
                    // Plain text comes before RTF here. An email with both gets plain text in EML,
                    // while the MSG and PDF exports of the same email get the RTF converted to
                    // HTML.
                    try
                    {
                        p_objEMLMail.Body = p_objEdbMail.Body;
                    }
                    catch (Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST", "EdbMailToEML", f_Ex);
                    }
                }
                else if (!string.IsNullOrEmpty(p_objEdbMail.RTFBody))
                {
                    try
                    {
                        // Reached only when there is no HTML and no plain text. It uses the same
                        // fixed temp file and helpers as the other handlers, so it must not run
                        // alongside them.
                        string currPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                        System.IO.FileInfo info = new System.IO.FileInfo(currPath);
                        currPath = currPath.Remove(currPath.IndexOf(info.Name));
                        currPath = currPath + "temp";
                        if (!System.IO.Directory.Exists(currPath))
                        {
                            System.IO.Directory.CreateDirectory(currPath);
                        }
                        System.IO.StreamWriter tempwriter = new System.IO.StreamWriter(currPath + @"\Temp.rtf");
                        tempwriter.Write(p_objEdbMail.RTFBody);
                        tempwriter.Close();

                        Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter adapter = new RtfVisualImageAdapter(settings.ImageFileNamePattern, (System.Drawing.Imaging.ImageFormat)settings.ImageFormat);
                        Itenso.Rtf.IRtfGroup rtfGroup = ParseRtf(currPath + @"\Temp.rtf");
                        Itenso.Rtf.IRtfDocument doc = InterpretRtf(rtfGroup, adapter);
                        string htmlBody1 = ConvertHmtl(doc, adapter);
                        p_objEMLMail.HTMLBody = htmlBody1;
                        if (System.IO.File.Exists(currPath + @"\Temp.rtf"))
                        {
                            System.IO.File.Delete(currPath + @"\Temp.rtf");
                        }
                    }
                    catch (Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST", "EdbMailToEMLMail", f_Ex);
                    }
                }
                // Each recipient field is set only when non-empty, and a ';' sends it to the
                // Multiple property. The inner null and empty tests repeat the outer ones.
                if ((p_objEdbMail.BCC != null) && (p_objEdbMail.BCC.Length > 0))
                {
                    try
                    {
                        if (p_objEdbMail.BCC.Contains(";"))
                        {
                            p_objEMLMail.MultipleBcc = p_objEdbMail.BCC;
                        }
                        else
                        {
                            p_objEMLMail.BCC = p_objEdbMail.BCC;
                        }
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                            "EdbMailToEMLMail", f_Ex);
                    }
                }

                if ((p_objEdbMail.CC != null) && (p_objEdbMail.CC.Length > 0))
                {
                    try
                    {
                        if (p_objEdbMail.CC != null)
                        {
                            if (p_objEdbMail.CC.Contains(";"))
                            {
                                p_objEMLMail.MultipleCC = p_objEdbMail.CC;
                            }
                            else
                            {
                                p_objEMLMail.CC = p_objEdbMail.CC;
                            }
                        }
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                            "EdMailToEdbMail", f_Ex);
                    }
                }

                if ((p_objEdbMail.To != null) && (p_objEdbMail.To.Length > 0))
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(p_objEdbMail.To))
                        {
                            if (p_objEdbMail.To.Contains(";"))
                            {
                                p_objEMLMail.MultipleTo = p_objEdbMail.To;
                            }
                            else
                            {
                                p_objEMLMail.To = p_objEdbMail.To;
                            }
                        }
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                             "EdMailToEdbMail", f_Ex);
                    }
                }

                // From gets the address when present, otherwise the display name. With both empty,
                // From stays unset, and no "No-Sender" text is written into the file.
                if ((p_objEdbMail.SenderName != null) || (p_objEdbMail.SenderEmailAddress != null))
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(p_objEdbMail.SenderEmailAddress))
                        {
                            p_objEMLMail.From = p_objEdbMail.SenderEmailAddress;
                        }
                        else if (!string.IsNullOrEmpty(p_objEdbMail.SenderName))
                        {
                            p_objEMLMail.From = p_objEdbMail.SenderName;
                        }
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                              "EdMailToEdbMail", f_Ex);
                    }
                }

                if (p_objEdbMail.Subject != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(p_objEdbMail.Subject))
                        {
                            // The stored subject is the cleaned form, so the EML subject shows '_'
                            // where the original had brackets, colons or invalid characters. An
                            // empty subject leaves it unset.
                            p_objEMLMail.Subject = RemoveInvalidFilePathCharsFromSub(p_objEdbMail.Subject);
                        }
                    }
                    catch (System.Exception f_Ex)
                    {
                        EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                            "EdMailToEdbMail", f_Ex);
                    }
                }
                DateTime dtCreated = p_objEdbMail.SentOn;
                try
                {
                    System.DateTime dateSend = new System.DateTime();
                    dateSend = p_objEdbMail.SentOn;
                    // DateTime.ToString() always yields a non-empty string, so LocalDate is set
                    // whenever SentOn can be read.
                    if (!string.IsNullOrEmpty(dateSend.ToString()))
                    {
                        p_objEMLMail.LocalDate = p_objEdbMail.SentOn;
                    }

                }
                catch (System.Exception f_Ex)
                {
                    EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                       "EdMailToEdbMail", f_Ex);
                }
                // Attachments are added with file name and bytes. A null or empty entry is
                // skipped, and one that AddAttachmentFile rejects is skipped without any log
                // entry.
                if (p_objEdbMail.Attachments != null)
                {
                    if (p_objEdbMail.Attachments.Count > 0)
                    {
                        foreach (PrinoVex.Recovery.Email.Attachment attach in p_objEdbMail.Attachments)
                        {
                            try
                            {
                                if (attach != null)
                                {
                                    if ((attach.AsArray == null) || (attach.AsArray.Length == 0))
                                    {
                                        continue;
                                    }
                                    try
                                    {
                                        p_objEMLMail.AddAttachmentFile(attach.FileName, attach.AsArray);
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                            }
                            catch (Exception f_Ex)
                            {
                                EmailRecovery.Common.ExceptionLogger.LogError("ReadPST",
                                   "EdMailToEdbMail", f_Ex);
                            }
                        }
                    }
                }
                // The extension is added here and matches the one CreatePath checked. The flag
                // that Save returns becomes the method's result.
                if (p_objEMLMail.Save(p_strDestPath + ".eml"))
                {
                    isConverted = true;
                }
                else
                {
                    isConverted = false;
                }
            }
            catch (System.Exception)
            {
            }

            // false is returned both when Save reports failure and when an unguarded step throws
            // into the empty catch.
            return isConverted;
        }


        /// <summary>
        /// An explicit static constructor, even an empty one, makes the runtime run the static
        /// field initializers, settings included, when ReadPST is first used, rather than at an
        /// earlier point of its choosing.
        /// </summary>
        static ReadPST()
        {
        }

        /// <summary>
        /// Turns an interpreted RTF document into an HTML string using the shared settings. Options
        /// that settings leaves unset keep the converter's defaults: CharacterSet is copied only
        /// when non-null, ConvertScope only when not None, and the hyperlink pattern only when
        /// non-empty. Any exception yields null, which callers then store as the HTML body.
        /// </summary>
        private static string ConvertHmtl(Itenso.Rtf.IRtfDocument rtfDocument, Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter imageAdapter)
        {
            try
            {
                Itenso.Rtf.Converter.Html.RtfHtmlConvertSettings settings2 = new Itenso.Rtf.Converter.Html.RtfHtmlConvertSettings(imageAdapter);
                if (settings.CharacterSet != null)
                {
                    settings2.CharacterSet = settings.CharacterSet;
                }
                // The title comes from the shared settings, so every converted body gets the same
                // title rather than its email's subject.
                settings2.Title = settings.SourceFileNameWithoutExtension;
                settings2.ImagesPath = settings.ImagesPath;
                settings2.IsShowHiddenText = settings.ShowHiddenText;
                settings2.UseNonBreakingSpaces = settings.UseNonBreakingSpaces;
                // None leaves the converter's default scope in place instead of passing None
                // through.
                if (settings.ConvertScope != Itenso.Rtf.Converter.Html.RtfHtmlConvertScope.None)
                {
                    settings2.ConvertScope = settings.ConvertScope;
                }
                if (!string.IsNullOrEmpty(settings.StyleSheets))
                {
                    // StyleSheets is a comma-separated list, so "a.css,b.css" adds two links.
                    // Spaces after the commas are kept in the link text.
                    settings2.StyleSheetLinks.AddRange(settings.StyleSheets.Split(new char[] { ',' }));
                }
                settings2.ConvertVisualHyperlinks = settings.ConvertVisualHyperlinks;
                if (!string.IsNullOrEmpty(settings.VisualHyperlinkPattern))
                {
                    settings2.VisualHyperlinkPattern = settings.VisualHyperlinkPattern;
                }
                settings2.SpecialCharsRepresentation = settings.SpecialCharsRepresentation;

                Itenso.Rtf.Converter.Html.RtfHtmlConverter converter = new Itenso.Rtf.Converter.Html.RtfHtmlConverter(rtfDocument, settings2);
                // Convert returns the whole HTML text, which the callers assign as the message
                // body.
                return converter.Convert();
            }
            catch (Exception)
            {
                return null;
            }


        }

        /// <summary>
        /// Builds the document model from the parsed group. Images are extracted only when
        /// SaveImage is set, written to DestinationDirectory over ImageBackgroundColor, and scaled
        /// with ScaleExtension 0.5 when ExtendedImageScale is on. Any exception yields null.
        /// </summary>
        private static Itenso.Rtf.IRtfDocument InterpretRtf(Itenso.Rtf.IRtfGroup rtfStructure, Itenso.Rtf.Converter.Image.IRtfVisualImageAdapter imageAdapter)
        {
            Itenso.Rtf.IRtfDocument doc = null;
            try
            {
                RtfInterpreterListenerFileLogger logger = null;
                RtfImageConverter converter = null;
                if (settings.SaveImage)
                {
                    Itenso.Rtf.Converter.Image.RtfImageConvertSettings settings2 = new Itenso.Rtf.Converter.Image.RtfImageConvertSettings(imageAdapter);
                    settings2.ImagesPath = settings.DestinationDirectory;
                    settings2.BackgroundColor = settings.ImageBackgroundColor;
                    if (settings.ExtendedImageScale)
                    {
                        settings2.ScaleExtension = 0.5f;
                    }
                    converter = new RtfImageConverter(settings2);
                }
                doc = Itenso.Rtf.Support.RtfInterpreterTool.BuildDoc(rtfStructure, new Itenso.Rtf.IRtfInterpreterListener[]
				{
					logger,
					converter
				});
            }
            catch (Exception)
            {
                return null;
            }

            return doc;
        }

        /// <summary>
        /// Parses the RTF file at the given path into its root group. The parameter named Path
        /// hides System.IO.Path inside this method. When LogParser is set, a file logger listener
        /// is added beside the structure builder. Any exception yields null.
        /// </summary>
        private static IRtfGroup ParseRtf(string Path)
        {
            IRtfGroup group = null;
            try
            {
                Itenso.Rtf.Parser.RtfParserListenerFileLogger logger = null;
                if (settings.LogParser)
                {
                    // The log file name comes from BuildDestinationFileName in LogDirectory with
                    // the ".parser.log" suffix.
                    string logFileName = settings.BuildDestinationFileName(settings.LogDirectory, ".parser.log");
                    logger = new Itenso.Rtf.Parser.RtfParserListenerFileLogger(logFileName);
                }
                // The file is opened read-only, and ReadWrite sharing lets it open even while
                // another handle still has it open for writing.
                using (FileStream stream = File.Open(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    RtfParserListenerStructureBuilder builder = new RtfParserListenerStructureBuilder();
                    // The structure builder is the first listener and collects the group tree that
                    // this method returns.
                    RtfParser parser = new Itenso.Rtf.Parser.RtfParser(new Itenso.Rtf.IRtfParserListener[] { builder });
                    // Anything after the closing brace of the root group is left unparsed, so
                    // trailing bytes after the RTF document do not take part in parsing.
                    parser.IgnoreContentAfterRootGroup = true;
                    if (logger != null)
                    {
                        parser.AddParserListener(logger);
                    }
                    parser.Parse(new RtfSource(stream));
                    // StructureRoot is read while the stream is still open, after Parse has passed
                    // every token to the builder.
                    group = builder.StructureRoot;
                }
            }
            catch (Exception)
            {
                return null;
            }

            return group;
        }
        #endregion   // exporting EDB to EML


    }
}
