/*
 * Reads sample stores item by item the way the program walks them. ReadAll resets the reader's
 * statics, lets the format check pick the reader class, opens the file, and collects the items it
 * can read below the IPM root, each with its type code. The facts pick items by code (1 contact, 2
 * appointment, 3 distribution list, 4 email) and compare their fields with known values. The later
 * facts build item objects straight from a DataRow whose columns are named through the reader's
 * tag-to-name table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using PrinoVex.Recovery.Email;
using Xunit;

namespace EmailRecovery.Tests
{
    /// <summary>Items of a folder as the program reads them: reader, IPM root, folders, GetItem.</summary>
    [Collection("Reader")]
    public class ItemTests
    {
        /// <summary>Every item of the file with its type code, folder by folder under the IPM root.</summary>
        static List<KeyValuePair<int, object>> ReadAll(string file)
        {
            PSTReaderManager.Init(10);
            PSTReaderManager.IsPreview = false; // a preview elsewhere leaves it set; items here are read whole
            PSTReaderManager reader;
            string path = Path.Combine(TestData.Dir, file);
            Assert.True(PSTReaderManager.CheckFileFormat(path, out reader));
            Assert.True(reader.Open(path, false, false));
            Folder root;
            reader.GetIPMRoot(out root);
            var items = new List<KeyValuePair<int, object>>();
            Walk(root, items, 0);
            return items;
        }

        static void Walk(Folder folder, List<KeyValuePair<int, object>> items, int depth)
        {
            // An item whose GetItem fails is left out instead of failing the test.
            for (int i = 0; i < folder.TotalRecoverableEmails; i++)
            {
                object item;
                int type = 0;
                if (folder.GetItem(i, out item, ref type))
                    items.Add(new KeyValuePair<int, object>(type, item));
            }
            Folder sub;
            // Recursion stops below eight levels and null subfolders are skipped. The first false
            // from GetFolder ends the list of subfolders.
            for (int i = 0; depth < 8 && folder.GetFolder(i, out sub); i++)
                if (sub != null)
                    Walk(sub, items, depth + 1);
        }

        static T One<T>(List<KeyValuePair<int, object>> items, int type)
        {
            // Single throws unless exactly one item has the code, so each fact also proves there
            // is only one item of that kind.
            return (T)items.Single(kv => kv.Key == type).Value;
        }

        [Fact]
        public void ReadsAMailingListEmail()
        {
            List<EmailItem> mails = ReadAll("mailing-list.pst").Where(kv => kv.Key == 4).Select(kv => (EmailItem)kv.Value).ToList();

            Assert.Equal(10, mails.Count);
            EmailItem mail = mails.Single(m => m.Subject == "[I] How to install Apache Age 1.4.0 on Ubuntu server 20.04 LTS with Postgresql 15.5? [age]");
            Assert.Equal("glazkovalex (via GitHub)", mail.SenderName);
            Assert.Contains("dev@age.apache.org", mail.To);
            // Comparing in UTC keeps the check independent of the machine's time zone.
            Assert.Equal(new DateTime(2023, 12, 27, 4, 1, 22, DateTimeKind.Utc), mail.SentOn.ToUniversalTime());
            // Non-Latin text in the body must survive decoding.
            Assert.Contains("авг 22 18:17", mail.Body);
            Assert.False(mail.IsDeleted);
        }

        [Fact]
        public void ReadsTheAppointmentContactAndDistributionList()
        {
            List<KeyValuePair<int, object>> items = ReadAll("dist-list.pst");

            AppointmentItem appt = One<AppointmentItem>(items, 2);
            Assert.Equal("Test appointment", appt.Subject);
            Assert.Equal(new DateTime(2016, 8, 2, 15, 0, 0), appt.Start.ToUniversalTime());
            Assert.Equal(new DateTime(2016, 8, 2, 15, 30, 0), appt.End.ToUniversalTime());
            Assert.Equal("every Tuesday from 8:00 AM to 8:30 AM", appt.RecurrencePattern);
            Assert.Equal(15, appt.ReminderMinutesBeforeStart);
            // The appointment's body is checked through RTFBody, not Body.
            Assert.Contains("This is a complete test", appt.RTFBody);

            ContactItem contact = One<ContactItem>(items, 1);
            Assert.Equal("contact", contact.FirstName);
            Assert.Equal("1", contact.LastName);
            Assert.Equal("1, contact name", contact.FileAs);
            Assert.Equal("contact1@rjohnson.id.au", contact.Email1Address);

            DistListItem list = One<DistListItem>(items, 3);
            Assert.Equal("test dist list", list.DLName);
            Assert.Equal(new[] { "contact1@rjohnson.id.au", "dist1@rjohnson.id.au", "dist2@rjohnson.id.au" },
                list.Members.Cast<DistListEntry>().Select(m => m.EmailID));
        }

        [Fact]
        public void ReadsAContactsCompanyMailAndPhones()
        {
            ContactItem contact = One<ContactItem>(ReadAll("contacts.pst"), 1);

            Assert.Equal("My work company", contact.CompanyName);
            Assert.Equal("test@example.com", contact.Email1Address);
            Assert.Equal("06-0001-0002", contact.BusinessTelephoneNumber);
            Assert.Equal("06-0001-0003", contact.BusinessFaxNumber);
            Assert.Equal("06-0001-0001", contact.HomeTelephoneNumber);
            Assert.Equal("080-0001-0001", contact.MobileTelephoneNumber);
            Assert.Equal("Mr.", contact.Title);
        }

        [Fact]
        public void EmbeddedMessagesBecomeItemsOfTheirOwn()
        {
            EmailItem mail = One<EmailItem>(ReadAll("alpha-beta-gamma-delta.pst"), 4);

            var names = new List<string>();
            // Follows the chain of embedded messages. Each step takes the one EmailItem embedded
            // among the current mail's attachments. The chain ends when there are no attachments
            // or none embeds a mail; two embedded mails would make SingleOrDefault throw.
            for (; mail != null; mail = mail.Attachments == null ? null : mail.Attachments.Cast<Attachment>().Select(a => a.EmbeddedMessage).OfType<EmailItem>().SingleOrDefault())
                names.Add(mail.Subject);

            Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Delta" }, names);
        }

        /// <summary>A row as the reader hands it: one column per property, named through the name table.</summary>
        static DataRow Row(params object[] tagsAndValues)
        {
            DataTable table = new DataTable();
            DataRow row = table.NewRow();
            // Arguments alternate tag and value. For example, (0x0037, "note") adds one string
            // column, named after tag 0x0037, holding note.
            for (int i = 0; i < tagsAndValues.Length; i += 2)
            {
                string name = null;
                // An unknown tag fails the assert rather than leaving a null column name.
                Assert.True(PSTReaderManager.getItemNameFrmItemType((int)tagsAndValues[i], ref name));
                // The column type is taken from the value; every call here passes strings, which
                // the item classes then parse.
                table.Columns.Add(name, tagsAndValues[i + 1].GetType());
                row[name] = tagsAndValues[i + 1];
            }
            return row;
        }

        [Theory]
        [InlineData("2", 2)]
        [InlineData("7", 3)]
        public void KeepsANoteColourWithinZeroToFour(string stored, int colour)
        {
            // Worked cases: a stored "2" stays 2, while "7", outside 0 to 4, becomes 3.
            Assert.Equal(colour, new NoteItem(1, Row(0x8B00, stored, 0x0037, "note"), null).Color);
        }

        [Fact]
        public void ReadsATasksStatusAndPercentAndDropsAnUnknownStatus()
        {
            TaskItem task = new TaskItem(1, Row(0x8101, "3", 0x8102, "0.25", 0x0037, "task"), null);
            Assert.Equal(3, task.Status);
            // "0.25" is read as a fraction and becomes 25 percent.
            Assert.Equal(25, task.PercentComplete);
            Assert.Equal("task", task.Subject);
            // Status "9" is not accepted and leaves the default 0. The row still builds without a
            // subject column.
            Assert.Equal(0, new TaskItem(1, Row(0x8101, "9"), null).Status);
        }

        [Fact]
        public void ReadsAJournalEntrysTypeTimesAndDuration()
        {
            // Tags 0x8700, 0x8706, 0x8708 and 0x8707 give Type, Start, End and Duration, as the
            // asserts show; the times are passed as text.
            JournalItem entry = new JournalItem(1, Row(0x8700, "Phone call", 0x8706, "2020-01-02 10:00:00", 0x8708, "2020-01-02 10:30:00", 0x8707, "30"), null);
            Assert.Equal("Phone call", entry.Type);
            Assert.Equal(new DateTime(2020, 1, 2, 10, 0, 0), entry.Start);
            Assert.Equal(new DateTime(2020, 1, 2, 10, 30, 0), entry.End);
            Assert.Equal(30, entry.Duration);
        }
    }
}
