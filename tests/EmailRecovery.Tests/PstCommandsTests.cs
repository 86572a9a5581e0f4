/*
 * Drives the PST Recovery window's menu and toolbar commands inside the Run helper of
 * PstWindowTests, which supplies the form and the list of alert texts the helper has answered, and
 * compares what was shown, started or written. OnDialog posts a callback to the owner's message
 * loop that keeps re-posting itself until a matching form is open, so a test arranges a dialog's
 * answer before clicking the command that opens it. Conversions write into a temporary folder
 * named after the process id. The help test puts stubs/bin first on PATH and names two log files
 * in environment variables, which it reads back after the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.Recovery.PST;
using Xunit;
using static EmailRecovery.Tests.PstWindowTests;

namespace EmailRecovery.Tests
{
    using FrmMain = PrinoVex.Recovery.PST.FrmMain;

    /// <summary>The PST Recovery window's other commands (convert, full-version commands, recent files, help
    /// and support, the QuareNor status window), started from its menus and toolbar in the window helper's runs.</summary>
    [Collection("Reader")]
    public class PstCommandsTests
    {
        /// <summary>Destination of the conversions: the same in every domain of this test run.</summary>
        static readonly string Out = Path.Combine(Path.GetTempPath(), "pst-commands-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        /// <summary>A file, under which no destination folder can be made.</summary>
        static readonly string Blocked = Out + ".file";

        /// <summary>Acts on the dialog a command is about to open as soon as it is up, ahead of the helper's answer.</summary>
        static void OnDialog(Control owner, Func<Form, bool> which, Action<Form> act)
        {
            // BeginInvoke only queues the check, so it runs after the caller has gone on to click
            // the command; a modal dialog's loop runs on the same thread and still processes this
            // queued call.
            owner.BeginInvoke((Action)(() =>
            {
                // While no open form matches, the callback queues itself again, polling once per
                // pass of the message loop; there is no limit, so a dialog that never opens keeps
                // it queuing for the rest of the run.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(which);
                if (f == null)
                    OnDialog(owner, which, act);
                else
                    act(f);
            }));
        }

        /// <summary>
        /// A wrong name gives a null item, and reading DropDownItems from it throws a
        /// NullReferenceException.
        /// </summary>
        static ToolStripItemCollection Menu(FrmMain form, string name)
        {
            return ((ToolStripMenuItem)form.mainMenu.Items[name]).DropDownItems;
        }

        /// <summary>File > Save As, answered in the Save Options dialog with a format and a destination.</summary>
        static void SaveAs(FrmMain form, string format, string dir)
        {
            // The answer is queued first because clicking Save As opens the Save Options dialog
            // modally, and PerformClick does not return until it closes.
            OnDialog(form, f => f is SaveForm, f =>
            {
                Find<ComboBox>(f, "cmbSaveAs").SelectedItem = format;
                Find<TextBox>(f, "txtDestPath").Text = dir;
                Find<Button>(f, "btnOK").PerformClick();
            });
            Menu(form, "fileToolStripMenuItem")["MenuItemSaveAs"].PerformClick();
        }

        [Fact]
        public void SaveAsConvertsTheFoldersShowingProgressWhileTheFullVersionCommandsOnlyAskForTheUpgrade()
        {
            Directory.CreateDirectory(Out);
            // The file has to exist before the run so that making a destination folder below it
            // fails.
            File.WriteAllText(Blocked, "");
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                Open(form, alerts, Pst("mailing-list.pst"));
                int before = alerts.Count;
                ToolStripItemCollection file = Menu(form, "fileToolStripMenuItem");
                // Seven File items and three toolbar items, each clicked once; the first expected
                // line wants ten new alerts, each the same upgrade request.
                foreach (ToolStripItem item in new[] { "MenuItem_SaveAsPST", "saveAsEMLToolStripMenuItem", "saveAsMSGToolStripMenuItem", "splitPSTToolStripMenuItem",
                    "exportToolStripMenuItem1", "recoverAsEMLToolStripMenuItem1", "recoverAsMSGToolStripMenuItem1" }.Select(n => file[n])
                    .Concat(new[] { "Menu_SplitPST", "Menu_ExportAsEML", "Menu_ExportAsMSG" }.Select(n => form.mainToolBar.Items[n])))
                    item.PerformClick();
                // Alert count with the last alert, then the title and status text, to show that
                // the refused commands changed neither.
                var lines = new List<string> { (alerts.Count - before) + " " + alerts.Last(), form.Text, Status(form) };
                var statuses = new List<string>();
                // Status events from here on are kept as percent and text; a conversion counts as
                // over once "0 Ready" arrives.
                View(form).Status += (s, e) => statuses.Add(e.StatusPercent + " " + e.StrStatus);
                // A destination below a file cannot be made: nothing is converted, and no success is told.
                before = alerts.Count;
                SaveAs(form, "EML", Blocked);
                Until(() => statuses.Contains("0 Ready"));
                // The Save Options dialog itself appears among the alerts and is left out, so only
                // messages remain.
                lines.AddRange(alerts.Skip(before).Where(a => a != "Save Options"));
                // Cleared so the wait for the second save cannot be met by the "0 Ready" of the
                // first.
                statuses.Clear();
                before = alerts.Count;
                SaveAs(form, "EML", Out);
                Until(() => statuses.Contains("0 Ready"));
                return lines.Concat(alerts.Skip(before).Where(a => a != "Save Options")).Concat(statuses).Concat(new[] { form.Text, Status(form) });
            });
            // Paths are made relative by cutting the destination and its separator, and are read
            // before the folder is deleted.
            string[] written = Directory.GetFiles(Out, "*", SearchOption.AllDirectories).Select(f => f.Substring(Out.Length + 1)).ToArray();
            Directory.Delete(Out, true);
            File.Delete(Blocked);

            // Expected in order: the upgrade alert counted ten times, title and status unchanged,
            // the folder error from the blocked save, the success message and status steps of the
            // second save, and title and status as at the start.
            Assert.Equal(new[] { "10 You are currently using the demo version of the product. Please upgrade to full version by clicking the Buy button from menu.",
                "PrinoVex PST Recovery 1.0 - Demo Version (mailing-list.pst)", "Ready", "The destination folder could not be created.",
                "Conversion done successfully.",
                "0 Converting...", "33 Converting...", "67 Converting...", "100 Conversion done successfully.", "0 Ready",
                "PrinoVex PST Recovery 1.0 - Demo Version (mailing-list.pst)", "Ready" }, seen);
            // Ten files, all from the one folder of the sample; the subject's brackets appear as
            // underscores in the file name.
            Assert.Equal(10, written.Length);
            Assert.Contains(Path.Combine("mailing-list", "dev_age_apache_org", "_I_ Usage of containment op instead of equal in property constraints (for lists and maps) _age_.eml"), written);
        }

        [Fact]
        public void AQuarenorConversionShowsItsProgressInTheStatusWindowWhoseCancelAsksFirst()
        {
            Directory.CreateDirectory(Out);
            string[] seen = Run("QUARENOR", (form, alerts) =>
            {
                Open(form, alerts, Pst("mailing-list.pst"));
                // The conversion waits at its first item until the Cancel has been tried.
                ManualResetEvent go = new ManualResetEvent(false);
                // The handler holds the conversion thread at its first subject update for up to 30
                // seconds, so the status window stays open while Cancel is tried.
                View(form).UpdateCurrntSubjectEvnt += s => go.WaitOne(30000);
                SaveAs(form, "MSG", Out);
                // Single fails unless exactly one status window is open once the save has been
                // answered.
                Form status = Application.OpenForms.OfType<QuarenorStatusForm>().Single();
                // Cancel is tried only after the status window's bar shows 67.
                Until(() => Find<ProgressBar>(status, "progressBar1").Value == 67);
                string buttons = null;
                // The confirmation is answered with No, or OK where that is the button, so the
                // conversion goes on; the button captions, sorted, are kept.
                OnDialog(status, f => f.Modal, f =>
                {
                    Button[] choice = f.Controls.OfType<Button>().OrderBy(b => b.Text).ToArray();
                    buttons = string.Join(" ", choice.Select(b => b.Text));
                    choice.First(b => b.Text == "No" || b.Text == "OK").PerformClick();
                });
                // PerformClick returns only after the modal confirmation has closed, so buttons is
                // already set on the next line.
                Find<Button>(status, "btnCancel").PerformClick();
                // Visible is read right after the refused cancel, while the conversion is still
                // held.
                var lines = new[] { status.Text, buttons, status.Visible.ToString() };
                // Lets the held conversion run on to its end.
                go.Set();
                Until(() => Status(form) == "Ready" && alerts.Last() == "Conversion done successfully.");
                // Read after completion: True means the status window has been disposed.
                return lines.Concat(new[] { status.IsDisposed.ToString() });
            });
            Directory.Delete(Out, true);

            // Expected: the status window's title, the captions No and Yes, still visible after
            // the refusal, and disposed once the conversion ended.
            Assert.Equal(new[] { "Quarenor PST Recovery V1.0", "No Yes", "True", "True" }, seen);
        }

        [Fact]
        public void AnOpenedFileStaysInRecentFilesForTheNextStartWhereChoosingItScansIt()
        {
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                Open(form, alerts, Pst("dist-list.pst"));
                // A second main window stands for the next start; its recent-files submenu has to
                // list the file the first window opened.
                using (FrmMain next = new FrmMain())
                {
                    next.Show();
                    ToolStripItemCollection recent = ((ToolStripMenuItem)Menu(next, "fileToolStripMenuItem")["toolStripMenuItemRecentFiles"]).DropDownItems;
                    string listed = string.Join("|", recent.Cast<ToolStripItem>().Select(i => i.Text));
                    Open(next, alerts, Pst("dist-list.pst"), true);
                    // Twelve nodes under the top folder show that the file was scanned when opened
                    // this way.
                    return new[] { listed, next.Text, View(next).folderTree.Nodes[0].Nodes.Count.ToString() };
                }
            });

            Assert.Equal(new[] { Pst("dist-list.pst"), "PrinoVex PST Recovery 1.0 - Demo Version (dist-list.pst)", "12" }, seen);
        }

        [Fact]
        public void HelpAndSupportCommandsReachTheirProgramsAndTheActivationIsRefused()
        {
            string log = Path.GetTempFileName(), reg = Path.GetTempFileName();
            // stubs/bin is resolved five levels above the test binaries and joined to PATH with
            // ':', the Unix separator, so the commands start the programs found there.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Help contents open through the viewer named by MONO_HELP_VIEWER; the two log
            // variables tell the started programs where to write.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(stubs, "IExplore.exe"));
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            Environment.SetEnvironmentVariable("REGSVR32_LOG", reg);
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                ToolStripItemCollection help = Menu(form, "helpToolStripMenuItem");
                // Each help command is clicked once; the about and prerequisite commands leave
                // alerts that are checked below.
                foreach (string item in new[] { "helpContentsToolStripMenuItem", "visitWebsiteToolStripMenuItem", "contactToolStripMenuItem", "aboutUsToolStripMenuItem",
                    "checkPrerequisiteToolStripMenuItem", "registerPreRequisiteToolStripMenuItem" })
                    help[item].PerformClick();
                form.mainToolBar.Items["buyOnline"].PerformClick();
                // The activation prompt is known as a modal form holding a text box; a key is
                // typed and OK clicked while the activate click is waiting.
                OnDialog(form, f => f.Modal && f.Controls.OfType<TextBox>().Any(), f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = "ABCD-1234";
                    f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                help["activateToolStripMenuItem"].PerformClick();
                // Started programs may write after the clicks return, so the browser log is polled
                // until it has four lines.
                Until(() => File.ReadAllLines(Environment.GetEnvironmentVariable("IEXPLORE_LOG")).Length == 4);
                // From the second alert on, then the title.
                return alerts.Skip(1).Concat(new[] { form.Text });
            });
            // The browser lines are sorted, as their start order is not fixed; the registration
            // log follows as written.
            string[] started = File.ReadAllLines(log).OrderBy(l => l).Concat(File.ReadAllLines(reg)).ToArray();
            File.Delete(log);
            File.Delete(reg);

            Assert.Equal(new[] { "Help.pdf", "http://www.product-home.example/", "http://www.product-home.example/buy", "http://www.product-home.example/support",
                "Common Apps/Redemption.dll" }, started);
            // seen[0] is the about text, seen[1] the prerequisite check, then the registration
            // failure, the refused activation and the title still showing the demo.
            Assert.Equal("PrinoVex PST Recovery\nVersion 1.0.0.0\nwww.product-home.example", seen[0]);
            Assert.Contains("Outlook Redemption component (not registered)", seen[1]);
            Assert.Equal(new[] { "The Outlook component could not be registered.",
                "The activation key could not be verified. PrinoVex PST Recovery stays a demo version.", "PrinoVex PST Recovery 1.0 - Demo Version" }, seen.Skip(2));
        }
    }
}
