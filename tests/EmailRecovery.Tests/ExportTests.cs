/*
 * Drives a whole export the way the folder tree does. Export opens a sample store and finds the
 * wanted folder below the top folder, recording each visited folder's tree path by FolderID on the
 * way. It then hands that folder and the path map to a ReadPST set up with the output format, the
 * naming rule and a fresh temp directory. The facts load the written EML, MSG, PDF and vCard files
 * back with MimeKit, MsgReader and PdfSharp and compare them with known values of the samples. The
 * last two facts call the static EML writer and the private MSG mapper directly on hand-built
 * items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using MimeKit;
using MsgReader.Outlook;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PrinoVex.Recovery.Email;
using PrinoVex.Recovery.PST;
using Xunit;

namespace EmailRecovery.Tests
{
    /// <summary>Converting checked folders as MainControl.startConversion drives ReadPST.</summary>
    [Collection("Reader")]
    public class ExportTests
    {
        const string ListFolder = "dev_age_apache_org";

        /// <summary>Opens the file, finds the folder below the top folder, maps its ID to its tree path
        /// (under "Top of Personal Folders", as MainControl's tree has it) and converts it; returns
        /// the output root.</summary>
        static string Export(string file, string folderName, string option, string naming = "Subject")
        {
            PSTReaderManager.Init(10);
            PSTReaderManager reader;
            string path = Path.Combine(TestData.Dir, file);
            Assert.True(PSTReaderManager.CheckFileFormat(path, out reader));
            Assert.True(reader.Open(path, false, false));
            Folder root, top;
            reader.GetIPMRoot(out root);
            // Stops at the first child of the IPM root whose FolderID is 0x8022, and that folder
            // is where the search starts.
            for (int i = 0; root.GetFolder(i, out top) && top.FolderID != 0x8022; i++) { }
            var paths = new Dictionary<long, string>();
            // Find fills paths for each folder it visits up to the match. For example, a folder
            // sitting straight under the top folder maps to "Top of Personal
            // Folders\dev_age_apache_org".
            Folder folder = Find(top, folderName, "Top of Personal Folders", paths);
            string dest = NewDir();
            ReadPST convertor = new ReadPST();
            convertor.SetValues(option, naming, dest);
            // The converted items land in a subfolder of dest named after the folder, which is
            // where the facts below read them from.
            convertor.IterateFolder(folder, paths);
            return dest;
        }

        static Folder Find(Folder parent, string name, string treePath, Dictionary<long, string> paths)
        {
            Folder sub, found = null;
            // The search is depth first and stops at the first match. A folder's path is stored
            // before its children are searched, so each child's path is its parent's path plus one
            // more name. Null entries are skipped, and a name that is not found gives null.
            for (int i = 0; found == null && parent.GetFolder(i, out sub); i++)
            {
                if (sub == null)
                    continue;
                paths[sub.FolderID] = treePath + "\\" + sub.Name;
                found = sub.Name == name ? sub : Find(sub, name, paths[sub.FolderID], paths);
            }
            return found;
        }

        static string NewDir()
        {
            // Each export gets a new directory, so files from earlier runs cannot enter the counts
            // below.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        [Fact]
        public void ConvertsAFolderToEmlUnderItsOwnName()
        {
            string dest = Export("mailing-list.pst", ListFolder, "EML");

            // Only the chosen folder's own name appears under dest, not its whole tree path.
            Assert.Equal(new[] { ListFolder }, Directory.GetDirectories(dest).Select(Path.GetFileName));
            List<MimeMessage> mails = Directory.GetFiles(Path.Combine(dest, ListFolder), "*.eml").Select(f => MimeMessage.Load(f)).ToList();
            Assert.Equal(10, mails.Count);
            Assert.All(mails, m => { Assert.NotEmpty(m.Subject); Assert.NotEmpty(m.From); Assert.NotEmpty(m.TextBody.Trim()); });
            // The stored subject begins with "[I]", but the subject of the written EML shows the
            // brackets as underscores.
            MimeMessage mail = mails.Single(m => m.Subject.StartsWith("_I_ How to install Apache Age 1.4.0 on Ubuntu"));
            Assert.Equal("git@apache.org", mail.From.Mailboxes.Single().Address);
            Assert.Equal("dev@age.apache.org", mail.To.Mailboxes.Single().Address);
            Assert.Equal(new DateTimeOffset(2023, 12, 27, 4, 1, 22, TimeSpan.Zero), mail.Date);
            Assert.Contains("Ubuntu", mail.TextBody);
        }

        [Fact]
        public void ConvertsAFolderToMsg()
        {
            string[] files = Directory.GetFiles(Path.Combine(Export("mailing-list.pst", ListFolder, "MSG"), ListFolder), "*.msg");

            Assert.Equal(10, files.Length);
            using (Storage.Message msg = new Storage.Message(files.Single(f => Path.GetFileName(f).StartsWith("_I_ How to install Apache Age 1.4.0"))))
            {
                Assert.Equal("git@apache.org", msg.Sender.Email);
                Assert.Contains("dev@age.apache.org", msg.GetEmailRecipients(RecipientType.To, false, false));
                // Either body form is accepted, whichever one the MSG writer stored.
                Assert.Contains("Ubuntu", msg.BodyText ?? msg.BodyHtml);
            }
        }

        [Fact]
        public void ConvertsAFolderToPdf()
        {
            string[] files = Directory.GetFiles(Path.Combine(Export("mailing-list.pst", ListFolder, "PDF"), ListFolder), "*.pdf");

            Assert.Equal(10, files.Length);
            PdfDocument pdf = PdfReader.Open(files.Single(f => Path.GetFileName(f).StartsWith("_I_ How to install Apache Age 1.4.0")), PdfDocumentOpenMode.Import);
            Assert.True(pdf.PageCount >= 1);
            Assert.Contains("How to install Apache Age 1.4.0", pdf.Info.Title);
        }

        [Fact]
        public void ConvertsAContactToVCard()
        {
            const string folder = "連絡先 (Contact dedicated)";
            string dest = Export("contacts.pst", folder, "VCARD");

            string card = File.ReadAllText(Directory.GetFiles(Path.Combine(dest, folder), "*.vcf").Single());
            // The vCard 3.0 N field orders family;given;additional;prefix;suffix, so the contact's
            // last name comes first and "Mr." sits in the prefix slot.
            Assert.StartsWith("BEGIN:VCARD\r\nVERSION:3.0\r\nN:イグザンプル;コム;ドット;Mr.;殿\r\n", card);
            Assert.Contains("ORG:My work company", card);
            Assert.Contains("EMAIL;TYPE=INTERNET,PREF:test@example.com\r\n", card);
            Assert.Contains("TEL;TYPE=WORK,VOICE:06-0001-0002\r\n", card);
            Assert.Contains("TEL;TYPE=CELL,VOICE:080-0001-0001\r\n", card);
        }

        [Fact]
        public void NamesFilesByTheChosenConvention()
        {
            string dest = Export("mailing-list.pst", ListFolder, "EML", "Date (YYYY-MM-DD)+From+Subject");

            // Date, sender and subject are joined by underscores. The subject already starts with
            // "_I_", which is why a double underscore follows the address.
            Assert.Contains(Directory.GetFiles(Path.Combine(dest, ListFolder)).Select(Path.GetFileName),
                f => f.StartsWith("2023-12-27_git@apache.org__I_ How to install Apache Age 1.4.0") && f.EndsWith(".eml"));
        }

        /// <summary>A ';' list of BCC recipients is written once (MSG), and an HTML body without a
        /// code page is decoded by the charset it declares, quoted or not (EML).</summary>
        [Fact]
        public void WritesBccOnceAndDecodesHtmlByItsCharset()
        {
            // The row is empty and the other parts are null; each fact fills only the properties
            // it needs through setters.
            EmailItem item = new EmailItem(1, new DataTable().NewRow(), null, null);
            item.Subject = "Menu";
            item.SenderEmailAddress = "chef@example.com";
            item.BCC = "a@example.com; b@example.com";
            item.ByteArrHtmlBody = Encoding.GetEncoding("iso-8859-1").GetBytes("<meta content=\"text/html; charset=iso-8859-1\"><p>Café</p>");
            string dir = NewDir();

            Mail mail = new Mail();
            Assert.True(ReadPST.EdbMailToEMLMail(ref item, ref mail, Path.Combine(dir, "menu")));
            Assert.Contains("Café", MimeMessage.Load(Path.Combine(dir, "menu.eml")).HtmlBody);
            item.ByteArrHtmlBody = Encoding.GetEncoding("iso-8859-1").GetBytes("<meta charset=\"iso-8859-1\"><p>Crème</p>");
            mail = new Mail();
            Assert.True(ReadPST.EdbMailToEMLMail(ref item, ref mail, Path.Combine(dir, "quoted")));
            Assert.Contains("Crème", MimeMessage.Load(Path.Combine(dir, "quoted.eml")).HtmlBody);

            ReadPST convertor = new ReadPST();
            convertor.SetValues("MSG", "Subject", dir);
            // The MSG mapper is non-public, so it is reached by reflection. With the Subject
            // naming rule it writes Menu.msg into dir.
            typeof(ReadPST).GetMethod("MapObjectByItemTypeMSG", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(convertor, new object[] { item, pstItemType.ITEM_TYPE_EmailItem, dir });
            using (Storage.Message msg = new Storage.Message(Path.Combine(dir, "Menu.msg")))
                Assert.Equal(2, msg.Recipients.Count(r => r.Type == RecipientType.Bcc));
        }

        /// <summary>An RTF-only body whose conversion fails (the test host has no entry assembly
        /// for the temp folder) still leaves the .eml.</summary>
        [Fact]
        public void KeepsTheEmlWhenTheRtfStepFails()
        {
            EmailItem item = new EmailItem(1, new DataTable().NewRow(), null, null);
            item.Subject = "Rtf";
            item.RTFBody = @"{\rtf1\ansi Hello\par}";
            string path = Path.Combine(NewDir(), "rtf");

            Mail mail = new Mail();
            // The write still reports success, and the file loads with its subject.
            Assert.True(ReadPST.EdbMailToEMLMail(ref item, ref mail, path));
            Assert.Equal("Rtf", MimeMessage.Load(path + ".eml").Subject);
        }
    }
}
