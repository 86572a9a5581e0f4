/*
 * Exercises the PST reader directly. Scan initialises the manager, picks a reader by file format,
 * opens the store, and collects every folder under the IPM root through Walk. The tests check
 * folder names, parent links, item counts, progress reports and a recipient address in the bundled
 * sample stores. Recode rewrites a copy of one sample into other block encodings, so the same
 * counts are checked against each. A text file, a missing file and the older 32-bit format cover
 * the refusals and the choice of reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrinoVex.Recovery.Email;
using Xunit;

namespace EmailRecovery.Tests
{
    /// <summary>A .pst scanned into its folder tree the way MainControl drives the reader.</summary>
    [Collection("Reader")]
    public class PstReaderTests
    {
        /// <summary>Init, CheckFileFormat, Open (fast scan, deleted items kept), then every folder under the IPM root.</summary>
        static List<Folder> Scan(string path, List<int> progress, out PSTReaderManager reader)
        {
            // The manager keeps static state such as its error text, so each scan starts with
            // Init.
            PSTReaderManager.Init(10);
            Assert.True(PSTReaderManager.CheckFileFormat(path, out reader));
            Assert.IsType<PSTReader64Bit>(reader);
            // Every ItemFound percentage is recorded. The last one is expected to be 100.
            reader.ItemFound += (percentage, bytesRead) => progress.Add(percentage);
            // If Open fails, the reader's RecoveryError becomes the assertion message.
            Assert.True(reader.Open(path, false, true), reader.RecoveryError);
            Folder root;
            Assert.True(reader.GetIPMRoot(out root));
            var folders = new List<Folder>();
            Walk(root, folders);
            return folders;
        }

        /// <summary>
        /// Depth first, with each parent before its children. Sub-folders that GetFolder cannot
        /// give or that come back null are skipped. Nothing is entered once 100 folders are
        /// collected, so the list never exceeds 100.
        /// </summary>
        static void Walk(Folder folder, List<Folder> folders)
        {
            folders.Add(folder);
            Folder sub;
            for (int i = 0; i < folder.TotalRecoverableSubfolders; i++)
                if (folder.GetFolder(i, out sub) && sub != null && folders.Count < 100)
                    Walk(sub, folders);
        }

        [Fact]
        public void ScansTheMailingListIntoItsFolders()
        {
            var progress = new List<int>();
            List<Folder> folders = Scan(Path.Combine(TestData.Dir, "mailing-list.pst"), progress, out _);

            Folder list = folders.Single(f => f.Name == "dev_age_apache_org");
            Assert.Equal(10, list.TotalRecoverableEmails);
            Folder parent;
            list.GetParentFolder(out parent);
            // The list folder's parent is the store's top folder. That parent's children are
            // compared sorted by name.
            Assert.Equal(new[] { "Deleted Items", "dev_age_apache_org" }, folders.Where(f => f.ParentID == parent.FolderID).Select(f => f.Name).OrderBy(n => n));
            Assert.Equal(0, folders.Single(f => f.Name == "Deleted Items").TotalRecoverableEmails);
            // The hierarchy tables mark the folders live.
            Assert.DoesNotContain(folders, f => f.IsDeleted);
            Assert.Equal(100, progress.Last());

            // Recipient table strings are Unicode.
            object item;
            int type = 0;
            // The first item is cast to EmailItem and its first recipient to DistListEntry, so a
            // wrong decoding of the table shows as a wrong address.
            Assert.True(list.GetFirstItem(out item, ref type));
            Assert.Equal("dev@age.apache.org", ((DistListEntry)((EmailItem)item).Recipients[0]).EmailID);
        }

        [Fact]
        public void ScansTheEnglishDefaultFolders()
        {
            List<Folder> folders = Scan(Path.Combine(TestData.Dir, "dist-list.pst"), new List<int>(), out _);

            Folder top = folders.Single(f => f.Name == "Top of Personal Folders");
            Assert.Equal(new[] { "Calendar", "Contacts", "Deleted Items", "Drafts", "Inbox", "Journal", "Junk E-mail", "Notes", "Outbox", "RSS Feeds", "Sent Items", "Tasks" },
                folders.Where(f => f.ParentID == top.FolderID).Select(f => f.Name).OrderBy(n => n));
            // Calendar and Contacts report their appointment and contact in TotalRecoverableEmails
            // too.
            Assert.Equal(1, folders.Single(f => f.Name == "Calendar").TotalRecoverableEmails);
            Assert.Equal(2, folders.Single(f => f.Name == "Contacts").TotalRecoverableEmails);
            Assert.DoesNotContain(folders, f => f.IsDeleted);
        }

        /// <summary>Re-encodes every data block the block B-tree lists from permute to bCryptMethod: 0 none, 2 cyclic (MS-PST 5.2).</summary>
        static void Recode(byte[] pst, int page, byte method)
        {
            byte[] m = PSTReaderManager.m_mpbbCrypt;
            // The byte at page+488 bounds the loop and page+490 gives the stride between entries.
            // When page+491 is non-zero, each entry's 64-bit value at offset 16 is followed as
            // another page, recursively.
            for (int i = 0; i < pst[page + 488]; i++)
            {
                int entry = page + i * pst[page + 490];
                if (pst[page + 491] > 0)
                    Recode(pst, (int)BitConverter.ToInt64(pst, entry + 16), method);
                else if ((pst[entry] & 2) == 0)
                {
                    // Only entries whose first byte has bit 1 clear are rewritten. The key is the
                    // low 32 bits of the entry's first value, XORed with itself shifted right 16,
                    // and it grows by one per byte. Offset 8 gives the block's start and the
                    // 16-bit value at 16 its length.
                    uint key = (uint)BitConverter.ToInt64(pst, entry);
                    key ^= key >> 16;
                    for (int ib = (int)BitConverter.ToInt64(pst, entry + 8), end = ib + BitConverter.ToUInt16(pst, entry + 16); ib < end; ib++, key++)
                    {
                        // Each byte is first turned back through the table part starting at 512.
                        // Method 0 stores that result; otherwise it is passed through the three
                        // table parts with the key.
                        byte b = m[512 + pst[ib]];
                        pst[ib] = method == 0 ? b : (byte)(m[512 + (byte)(m[256 + (byte)(m[(byte)(b + key)] + (key >> 8))] - (key >> 8))] - key);
                    }
                }
            }
            // Header byte 513 receives the method. Every recursive call writes it again.
            pst[513] = method;
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void ScansFilesOfTheOtherEncodings(byte method)
        {
            byte[] pst = File.ReadAllBytes(Path.Combine(TestData.Dir, "mailing-list.pst"));
            // The 64-bit header value at offset 240 is passed as the first page to rewrite. The
            // rewritten bytes go to a temporary copy, never to the sample itself.
            Recode(pst, (int)BitConverter.ToInt64(pst, 240), method);
            string path = Path.GetTempFileName();
            PSTReaderManager reader = null;
            try
            {
                File.WriteAllBytes(path, pst);
                List<Folder> folders = Scan(path, new List<int>(), out reader);
                Assert.Equal(10, folders.Single(f => f.Name == "dev_age_apache_org").TotalRecoverableEmails);
                Assert.DoesNotContain(folders, f => f.IsDeleted);
            }
            finally
            {
                reader?.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void RefusesWhatItCannotRead()
        {
            // Each refusal leaves its reason in the static m_RecoveryError, which the next check
            // overwrites.
            PSTReaderManager reader;
            Assert.False(PSTReaderManager.CheckFileFormat(Path.Combine(TestData.Dir, "README.md"), out reader));
            Assert.Null(reader);
            Assert.Equal("Invalid PST file format", PSTReaderManager.m_RecoveryError);

            Assert.False(PSTReaderManager.CheckFileFormat(Path.Combine(TestData.Dir, "missing.pst"), out reader));
            Assert.Contains("missing.pst", PSTReaderManager.m_RecoveryError);

            // The ANSI format (wVer 14) gets the 32-bit reader.
            Assert.True(PSTReaderManager.CheckFileFormat(Path.Combine(TestData.Dir, "contacts97-2002.pst"), out reader));
            Assert.IsType<PSTReader32Bit>(reader);
        }
    }
}
