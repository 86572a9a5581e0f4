/*
 * Tests single window classes outside a full run: the save dialog's check of its destination and
 * its event, the checked-node search found in both main windows, the split-size dialog's static
 * result, and the preview's text helpers. Each form is shown and driven with PerformClick on
 * controls found by name through the Find helper of PstWindowTests.
 */
using System.Reflection;
using System.Windows.Forms;
using PrinoVex.Recovery.PST;
using Xunit;
using static EmailRecovery.Tests.PstWindowTests;

namespace EmailRecovery.Tests
{
    public class PstWindowClassesTests
    {
        [Fact]
        public void SaveFormSendsItsChoicesOnlyOnceADestinationIsGiven()
        {
            using (SaveForm form = new SaveForm())
            {
                string sent = null;
                // The event's three values become one string; null means it was not raised.
                form.creteItemEvent += (path, option, naming) => sent = path + "|" + option + "|" + naming;
                form.Show();
                // A destination of spaces only counts as none, so no event is sent.
                Find<TextBox>(form, "txtDestPath").Text = "  ";
                Find<Button>(form, "btnOK").PerformClick();
                Assert.Null(sent);

                Find<TextBox>(form, "txtDestPath").Text = "/tmp/out";
                Find<Button>(form, "btnOK").PerformClick();
                // MSG and Subject are the dialog's starting choices, left unchanged here.
                Assert.Equal("/tmp/out|MSG|Subject", sent);
            }
        }

        [Fact]
        public void BothWindowsFindACheckedFolderWhoseOwnSubfoldersAreUnchecked()
        {
            // The checked node sits two levels down, and its own child stays unchecked.
            TreeNode top = new TreeNode("Top of Personal Folders"), parent = top.Nodes.Add("Inbox"), folder = parent.Nodes.Add("Projects");
            folder.Nodes.Add("Old");
            folder.Checked = true;
            Assert.True(MainControl.checkAnySelectedNode(top));
            // The other window's copy is private and static, so it is called through reflection.
            Assert.True((bool)typeof(EmailRecovery.FrmMain).GetMethod("checkAnySelectedNode", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { top }));
            folder.Checked = false;
            Assert.False(MainControl.checkAnySelectedNode(top));
        }

        [Fact]
        public void SplitSizeIsZeroWhenNotANumberAndMinusOneWhenCancelled()
        {
            foreach (string entry in new[] { "700", "abc" })
            {
                using (SpiltBySize form = new SpiltBySize())
                {
                    form.Show();
                    Find<TextBox>(form, "txtSize").Text = entry;
                    Find<Button>(form, "btnOK").PerformClick();
                    // Text that is not a number gives 0.
                    Assert.Equal(entry == "700" ? 700 : 0, SpiltBySize.PSTSize);
                    Assert.False(form.m_bIsCancled);
                }
            }
            // Set to 700 first, so that -1 after closing without OK shows the dialog itself wrote
            // it.
            SpiltBySize.PSTSize = 700;
            using (SpiltBySize form = new SpiltBySize())
            {
                form.Show();
                form.Close();
                Assert.Equal(-1, SpiltBySize.PSTSize);
                Assert.True(form.m_bIsCancled);
            }
        }

        [Fact]
        public void PreviewFlattensLongTextsAndFallsBackToTheHtmlBody()
        {
            using (MSGPreview preview = new MSGPreview())
            {
                Assert.Equal("a b c", preview.TrimString(" a\r\nb\tc "));
                // 150 characters are cut to the first 100, followed by "...".
                Assert.Equal(new string('x', 100) + "...", preview.TrimString(new string('x', 150)));

                preview.ShowMessage(new PreviewDetails { HTMLBody = "<html><head><style>p{}</style></head><body><p>One &amp; two</p>three</body></html>" });
                // With only an HTML body, the style is dropped, the entity decoded, and the
                // paragraph end becomes a line break.
                Assert.Equal("One & two\nthree", Find<RichTextBox>(preview, "rtbBody").Text);
            }
        }
    }
}
