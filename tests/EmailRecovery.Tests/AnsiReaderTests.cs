using System;
using System.IO;
using System.Linq;
using System.Text;
using PrinoVex.Recovery.Email;
using Xunit;

namespace EmailRecovery.Tests
{
    /// <summary>An Outlook 97-2002 (ANSI) .pst read the way the program opens a file.</summary>
    [Collection("Reader")]
    public class AnsiReaderTests
    {
        static readonly string Path97 = Path.Combine(TestData.Dir, "contacts97-2002.pst");

        /// <summary>Open (fast scan, deleted items kept), IPM root, then the contact folder under the top folder.</summary>
        static Folder ContactFolder(PSTReaderManager reader, string path)
        {
            Assert.True(reader.Open(path, false, true), reader.RecoveryError);
            Folder root, top, sub, found = null;
            Assert.True(reader.GetIPMRoot(out root));
            for (int i = 0; root.GetFolder(i, out top); i++)
                for (int j = 0; top != null && top.GetFolder(j, out sub); j++)
                    if (sub != null && sub.Name.EndsWith(" (Contact dedicated)"))
                        found = sub;
            Assert.NotNull(found);
            return found;
        }

        static ContactItem OnlyContact(Folder folder)
        {
            Assert.Equal(1, folder.TotalRecoverableEmails);
            object item;
            int type = 0;
            Assert.True(folder.GetItem(0, out item, ref type));
            Assert.Equal(1, type);
            return (ContactItem)item;
        }

        [Fact]
        public void ReadsTheContactOfTheAnsiFile()
        {
            PSTReaderManager.Init(10);
            PSTReaderManager reader;
            Assert.True(PSTReaderManager.CheckFileFormat(Path97, out reader));
            Assert.IsType<PSTReader32Bit>(reader);
            Folder folder = ContactFolder(reader, Path97);
            ContactItem contact = OnlyContact(folder);

            // The same contact as in contacts.pst. The 8-bit strings are in the code page of the
            // message locale (1041: 932), not in the internet code page (50220).
            Assert.Equal("連絡先 (Contact dedicated)", folder.Name);
            Assert.Equal("My work company", contact.CompanyName);
            Assert.Equal("test@example.com", contact.Email1Address);
            Assert.Equal("06-0001-0002", contact.BusinessTelephoneNumber);
            Assert.Equal("06-0001-0003", contact.BusinessFaxNumber);
            Assert.Equal("06-0001-0001", contact.HomeTelephoneNumber);
            Assert.Equal("080-0001-0001", contact.MobileTelephoneNumber);
            Assert.Equal("Mr.", contact.Title);
            Assert.Equal("イグザンプル", contact.LastName);
        }

        [Fact]
        public void ReadsTheFileInTheFormatPickedByHand()
        {
            PSTReaderManager reader = null;
            PSTReaderManager.m_StrFileFormat = "Outlook 97-2000 File format detected";
            PSTReaderManager.setFileFormat(ref reader);
            Assert.Equal("My work company", OnlyContact(ContactFolder(reader, Path97)).CompanyName);
        }

        /// <summary>Scans a changed copy of the sample (bytes as ISO-8859-1 text) and reads its contact folder.</summary>
        static string ScanCopy(Func<string, string> change, Func<Folder, string> read)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            string path = Path.GetTempFileName();
            PSTReaderManager reader = new PSTReader32Bit();
            try
            {
                File.WriteAllBytes(path, latin1.GetBytes(change(latin1.GetString(File.ReadAllBytes(Path97)))));
                return read(ContactFolder(reader, path));
            }
            finally
            {
                reader.Close();
                File.Delete(path);
            }
        }

        /// <summary>The contact's record 0x3FF1 (locale 1041), permute-encoded in the file, becomes tag = value.</summary>
        [Theory]
        [InlineData(0x3FFD, 1252, 1252)]
        [InlineData(0x3FF0, 1041, 28591)]
        public void TakesTheCodePageFromTheMessages(int tag, int value, int codePage)
        {
            Func<int, int, string> record = (t, v) => new string(BitConverter.GetBytes(t | 3L << 16 | (long)v << 32).Select(b => (char)PSTReaderManager.m_mpbbCrypt[b]).ToArray());
            Assert.Equal(Encoding.GetEncoding(codePage).GetString(Encoding.GetEncoding(932).GetBytes("連絡先")) + " (Contact dedicated)",
                ScanCopy(pst => pst.Replace(record(0x3FF1, 1041), record(tag, value)), f => f.Name));
        }

        [Fact]
        public void FindsTheBlocksOfAShiftedFile()
        {
            // 512 bytes inserted before the first AMap page: the index offsets are corrected.
            Assert.Equal("My work company", ScanCopy(pst => pst.Insert(0x400, new string('\0', 512)), f => OnlyContact(f).CompanyName));
        }
    }
}
