/*
 * Drives the PST Recovery window in a new AppDomain for each start. Each start reads a private
 * copy of the program's configuration with the brand swapped in, and static fields do not carry
 * from one start to the next. Run writes that configuration, passes the job into each domain
 * through domain data, runs RunJob there, and reads back the strings the job returned. RunJob
 * builds the window on an STA thread with a timer that replies to every modal dialog. Open repeats
 * the user's open command and waits on dialog texts and the status bar, and the tests compare the
 * collected strings in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.Recovery.PST;
using PrinoVex.UIFramework;
using Xunit;

namespace EmailRecovery.Tests
{
    using FrmMain = PrinoVex.Recovery.PST.FrmMain;

    /// <summary>The PST Recovery window as Program starts it, each in a domain of its own that reads the
    /// program's settings. Every dialog is answered (Yes, OK, or a file for the Open dialog, the Unicode
    /// format) and its text recorded; a job returns what it saw.</summary>
    [Collection("Reader")]
    public class PstWindowTests
    {
        internal static string Pst(string name) { return Path.Combine(TestData.Dir, name); }

        /// <summary>Starts the window as often as given on one copy of the program's settings with the
        /// given brand; returns what the job saw in each start.</summary>
        internal static string[] Run(string brand, Func<FrmMain, List<string>, IEnumerable<string>> job, int starts = 1)
        {
            // A uniquely named copy of the .config file next to the program assembly, with each
            // quoted default brand replaced by the given one. It is deleted after all starts.
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(config, File.ReadAllText(typeof(FrmMain).Assembly.Location + ".config").Replace("\"PRINOVEX\"", "\"" + brand + "\""));
            try
            {
                // Each start gets a new domain whose base is the test directory and whose
                // configuration is the copy. The job crosses into it as domain data, and the
                // results of all starts are joined in order. For example, two starts of seven
                // strings each give fourteen.
                return Enumerable.Range(0, starts).SelectMany(i =>
                {
                    AppDomain domain = AppDomain.CreateDomain("window", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                    try
                    {
                        domain.SetData("job", job);
                        domain.DoCallBack(RunJob);
                        return (string[])domain.GetData("seen");
                    }
                    finally
                    {
                        // Unloading after each start throws away everything the window left in
                        // that domain.
                        AppDomain.Unload(domain);
                    }
                }).ToArray();
            }
            finally
            {
                File.Delete(config);
            }
        }

        /// <summary>
        /// Runs inside the child domain. It fetches the job, runs it on a new STA thread, and
        /// stores the result as seen for Run to read.
        /// </summary>
        static void RunJob()
        {
            var job = (Func<FrmMain, List<string>, IEnumerable<string>>)AppDomain.CurrentDomain.GetData("job");
            string[] seen = null;
            Thread sta = new Thread(() =>
            {
                // Each start points the recent files list at a new temp file, so no earlier run's
                // entries appear. The file is deleted afterwards.
                RecentFiles.m_strListFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                List<string> alerts = new List<string>();
                // Ticks are handled only while this thread pumps messages, such as inside Until,
                // DoEvents or a modal dialog's loop.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (s, e) => Answer(alerts);
                answer.Start();
                try
                {
                    FrmMain form = new FrmMain();
                    // The window is shown without Application.Run, so the job itself must pump
                    // messages, as Until does.
                    form.Show();
                    seen = job(form, alerts).ToArray();
                    form.Dispose();
                }
                catch (Exception ex)
                {
                    // A failure comes back as its text followed by the dialogs seen, so the
                    // assertion on seen shows it.
                    seen = new[] { ex.ToString() }.Concat(alerts).ToArray();
                }
                answer.Stop();
                File.Delete(RecentFiles.m_strListFile);
            });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            AppDomain.CurrentDomain.SetData("seen", seen);
        }

        /// <summary>The next file the Open dialog is given.</summary>
        static string s_file;
        /// <summary>While set, questions are answered No and dialogs cancelled.</summary>
        static bool s_no;
        /// <summary>
        /// Forms already replied to. Each dialog is replied to at most once, even if it is still
        /// open on the next tick.
        /// </summary>
        static readonly HashSet<Form> s_answered = new HashSet<Form>();

        static void Answer(List<string> alerts)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Only modal forms are replied to.
                if (!f.Modal || !s_answered.Add(f))
                    continue;
                // Forms owned by another thread get their reply posted to that thread.
                if (f.InvokeRequired)
                    f.BeginInvoke((Action)(() => Reply(f, alerts)));
                else
                    Reply(f, alerts);
            }
        }

        static void Reply(Form f, List<string> alerts)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            lock (alerts)
                alerts.Add(text == null ? f.Text : (string)text.GetValue(f));
            List<Control> all = All(f).ToList();
            // Only controls exactly of type ComboBox in DropDown style get s_file. This is how the
            // Open dialog receives its file name.
            foreach (ComboBox name in all.Where(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown))
                name.Text = s_file;
            foreach (RadioButton unicode in all.Where(c => c.Name == "rad64BitFormat"))
                unicode.Checked = true;
            // Buttons are tried in order: Yes, OK, Open normally, and No, Cancel, OK while s_no is
            // set. For example, a dialog with Open and Cancel gets Open, or Cancel under s_no. A
            // dialog with none of these makes First throw.
            string[] replies = s_no ? new[] { "No", "Cancel", "OK" } : new[] { "Yes", "OK", "Open" };
            ((Button)replies.Select(r => all.FirstOrDefault(c => c is Button && c.Text == r)).First(c => c != null)).PerformClick();
        }

        static IEnumerable<Control> All(Control c)
        {
            // Every descendant, each control listed before its own children.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        internal static void Until(Func<bool> done)
        {
            // Polls every 20 ms for up to 30 seconds of wall-clock time, pumping messages between
            // checks, and throws TimeoutException after that.
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(20))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
            }
        }

        internal static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true)[0];
        }

        internal static string Status(FrmMain form)
        {
            return Find<StatusStrip>(form, "statusBar").Items["progressStatusLabel"].Text;
        }

        internal static MainControl View(FrmMain form)
        {
            // The scan view is the single MainControl in the panel; none or several throw.
            return Find<Panel>(form, "panelForUsrControl").Controls.OfType<MainControl>().Single();
        }

        /// <summary>Opens a file as the user does, by Open and the file dialog or by the recent files menu;
        /// returns once the scan's report is answered.</summary>
        internal static void Open(FrmMain form, List<string> alerts, string file, bool recent = false)
        {
            // Reply reads s_file when the Open dialog appears.
            s_file = file;
            // Only dialogs answered after this point count as this open's report.
            int before = alerts.Count;
            // From the recent files submenu, the item whose text equals the path is clicked.
            // Single throws if the path is missing or listed twice.
            if (recent)
                ((ToolStripMenuItem)((ToolStripMenuItem)form.mainMenu.Items["fileToolStripMenuItem"]).DropDownItems["toolStripMenuItemRecentFiles"]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == file).PerformClick();
            else
                form.mainToolBar.Items["Menu_OpenPST"].PerformClick();
            // The scan is over once a dialog ends with " scanned successfully." or starts with
            // "Fail". Both the "Failed to Recover" and the "Fail to recover" wordings match.
            Until(() => alerts.Skip(before).Any(a => a.EndsWith(" scanned successfully.") || a.StartsWith("Fail")));
            // After the report, waits for the menu to be enabled again and the status to read
            // Ready.
            Until(() => form.mainMenu.Enabled && Status(form) == "Ready");
        }

        static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            // Full path of every node, depth first, with each parent before its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.FullPath }.Concat(Texts(n.Nodes)));
        }

        [Fact]
        public void StartShowsTheDemoNoticeAndTheWelcomePageAndExitAsksAndKeepsTheSettings()
        {
            // Two starts on one configuration. Each gives the title, the welcome page and its
            // visibility, the scan view behind it, the state of Close, the dialogs, and whether
            // Exit disposed the window. Both starts must give the same list.
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                Control.ControlCollection panel = Find<Panel>(form, "panelForUsrControl").Controls;
                var lines = new List<string> { form.Text, panel[0].GetType().Name + panel[0].Visible, panel[1].GetType().Name, form.mainToolBar.Items["Menu_Close"].Enabled.ToString() };
                form.mainToolBar.Items["Menu_Exit"].PerformClick();
                return lines.Concat(alerts).Concat(new[] { form.IsDisposed.ToString() });
            }, 2);

            string[] start = { "PrinoVex PST Recovery 1.0 - Demo Version", "WelComeTrue", "MainControl", "False",
                "This is demo version of PrinoVex PST Recovery. It allows you to convert only 15 items per folder.",
                "Are you sure you would like to close the application? Click Yes to close the application else No to continue.", "True" };
            Assert.Equal(start.Concat(start), seen);
        }

        [Fact]
        public void OpenScansTheChosenFileIntoTheFolderTreeReportingItsProgress()
        {
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                var statuses = new List<string>();
                // Status events from the view are recorded as percent and text.
                View(form).Status += (s, e) => statuses.Add(e.StatusPercent + " " + e.StrStatus);
                Open(form, alerts, Pst("mailing-list.pst"));
                // Title, recent files list, tree paths, then every status line in order.
                return new[] { form.Text, File.ReadAllText(RecentFiles.m_strListFile).Trim() }.Concat(Texts(View(form).folderTree.Nodes)).Concat(statuses);
            });

            Assert.Equal(new[] { "PrinoVex PST Recovery 1.0 - Demo Version (mailing-list.pst)", Pst("mailing-list.pst"),
                "Top of Personal Folders", "Top of Personal Folders\\Deleted Items", "Top of Personal Folders\\dev_age_apache_org" }, seen.Take(5));
            // The first status is at 0, at least one lies strictly between 0 and 100, and the last
            // two are the report at 100 and Ready at 0.
            Assert.Equal("0 Scanning  PST  File...", seen[5]);
            Assert.Contains(seen, l => l.EndsWith(" Scanning  PST  File...") && !l.StartsWith("0 ") && !l.StartsWith("100 "));
            Assert.Equal(new[] { "100 The PST file selected from " + Pst("mailing-list.pst") + " scanned successfully.", "0 Ready" }, seen.Skip(seen.Length - 2));
        }

        [Fact]
        public void AFoldersItemsFillTheGridAndTheSelectedMessageIsPreviewed()
        {
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                // Both samples go into the recent list, so each can be opened from the menu.
                RecentFiles.AddFile(Pst("dist-list.pst"));
                RecentFiles.AddFile(Pst("mailing-list.pst"));
                var lines = new List<string>();
                // show selects a top-level folder and waits for its row count and for the
                // MessageID column to be hidden. It returns the visible headers after the first
                // column, joined by a vertical bar.
                Func<string, int, string> show = (folder, rows) =>
                {
                    MainControl view = View(form);
                    view.folderTree.SelectedNode = view.folderTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == folder);
                    Until(() => view.contentGrid.RowCount == rows && view.contentGrid.Columns["MessageID"].Visible == false);
                    Application.DoEvents();
                    return string.Join("|", view.contentGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Skip(1).Select(c => c.HeaderText));
                };
                // The visibility of the preview panel's first control followed by the subject
                // label.
                Func<string> preview = () => View(form).MsgPrevPanel.Controls[0].Visible + " " + Find<Label>(View(form), "lblSubjectValue").Text;

                Open(form, alerts, Pst("mailing-list.pst"), true);
                lines.Add(show("dev_age_apache_org", 10));
                lines.Add(preview());
                // Moving the current cell to row 4 changes the preview. The wait is for a word in
                // that message's subject.
                View(form).contentGrid.CurrentCell = View(form).contentGrid.Rows[4].Cells[1];
                Until(() => preview().Contains("containment"));
                lines.Add(preview());

                // Opening the second sample from the recent list replaces the first. Calendar and
                // Contacts then show their own columns.
                Open(form, alerts, Pst("dist-list.pst"), true);
                lines.Add(show("Calendar", 1) + ": " + View(form).contentGrid.Rows[0].Cells[1].Value);
                lines.Add(show("Contacts", 2) + ": " + string.Join(", ", View(form).contentGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value)));
                return lines.Concat(new[] { form.Text });
            });

            Assert.Equal(new[] { "From|Subject|RecievedTime|Size",
                "True Re: [I] How to install Apache Age 1.4.0 on Ubuntu server 20.04 LTS with Postgresql 15.5? [age]",
                "True [I] Usage of containment op instead of equal in property constraints (for lists and maps) [age]",
                "Subject|location|Start|End|RecurrencePattern|Categories|Size: Test appointment",
                "FullName|Company|FileAs|Categories|BusinessPhone|BusinessFax|HomePhone|MobilePhone|Size: 1, contact name, test dist list",
                "PrinoVex PST Recovery 1.0 - Demo Version (dist-list.pst)" }, seen);
        }

        [Fact]
        public void AFileThatIsNoPstEndsInTheErrorAndIsClosedAndOneWithoutFoldersIsReported()
        {
            // Both files use fixed temp names and are deleted after the run.
            string[] files = { Path.Combine(Path.GetTempPath(), "not-a-pst.pst"), Path.Combine(Path.GetTempPath(), "top-folder-only.pst") };
            File.WriteAllText(files[0], "This is not an Outlook data file.");
            // Only the header and the first blocks: the top folder is found, but no folder below it.
            File.WriteAllBytes(files[1], File.ReadAllBytes(Pst("mailing-list.pst")).Take(65536).ToArray());
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                var statuses = new List<string>();
                View(form).Status += (s, e) => statuses.Add(e.StatusPercent + " " + e.StrStatus);
                Open(form, alerts, Path.Combine(Path.GetTempPath(), "not-a-pst.pst"));
                // The first dialog is skipped. Next come the Open dialog, the format choice and
                // the failure, then the 100 status, the title with its trailing space, the empty
                // root and Close disabled.
                var lines = alerts.Skip(1).Concat(statuses.Where(t => t.StartsWith("100"))).Concat(new[] { form.Text, View(form).folderTree.Nodes[0].Text, form.mainToolBar.Items["Menu_Close"].Enabled.ToString() }).ToList();
                Open(form, alerts, Path.Combine(Path.GetTempPath(), "top-folder-only.pst"));
                // The truncated store gets a different failure wording and leaves the root without
                // children.
                return lines.Concat(new[] { alerts.Last(), View(form).folderTree.Nodes[0].Nodes.Count.ToString() });
            });
            Array.ForEach(files, File.Delete);

            Assert.Equal(new[] { "Open File", "Select PST File Format",
                "Failed to Recover : File is highly corrupted, Please contact online customer support for assistance.",
                "100 Failed to Recover : File is highly corrupted, Please contact online customer support for assistance.",
                "PrinoVex PST Recovery 1.0 - Demo Version ", "Outlook (.PST) File", "False",
                "Fail to recover : File is highly corrupted Or File is not a valid PST file, Please contact online support for assistance.", "0" }, seen);
        }

        [Fact]
        public void CloseAsksAndLeavesAnEmptyViewAndAnsweredNoKeepsTheFileOpen()
        {
            string[] seen = Run("PRINOVEX", (form, alerts) =>
            {
                RecentFiles.AddFile(Pst("mailing-list.pst"));
                Open(form, alerts, Pst("mailing-list.pst"), true);
                MainControl scanned = View(form);
                // While s_no is set, Close is answered No and the file stays open, so Open is
                // refused with the notice kept below.
                s_no = true;
                form.mainToolBar.Items["Menu_Close"].PerformClick();
                form.mainToolBar.Items["Menu_OpenPST"].PerformClick();
                s_no = false;
                string kept = alerts.Last();
                // Answered Yes this time. The view is replaced by a new empty one, the title loses
                // the file name, and Close is disabled.
                form.mainToolBar.Items["Menu_Close"].PerformClick();
                return new[] { kept, alerts.Last(), form.Text, (View(form) != scanned).ToString(), View(form).folderTree.Nodes[0].Text, form.mainToolBar.Items["Menu_Close"].Enabled.ToString() };
            });

            Assert.Equal(new[] { "Please close the currently scanned file first.", "Are you sure you would like to close currently scanned file? Click Yes to close or No to continue.",
                "PrinoVex PST Recovery 1.0 - Demo Version ", "True", "Outlook (.PST) File", "False" }, seen);
        }

        [Fact]
        public void QuarenorShowsTheScanViewAtOnceWithoutHelpAndClosesAFailedScanByItself()
        {
            string file = Path.Combine(Path.GetTempPath(), "not-a-pst.pst");
            File.WriteAllText(file, "This is not an Outlook data file.");
            // With the other brand, only the scan view is in the panel, Help Contents and the
            // toolbar Help are hidden but About stays, and a failed scan ends with the file closed
            // and no further dialog.
            string[] seen = Run("QUARENOR", (form, alerts) =>
            {
                Control.ControlCollection panel = Find<Panel>(form, "panelForUsrControl").Controls;
                ToolStripItemCollection help = ((ToolStripMenuItem)form.mainMenu.Items["helpToolStripMenuItem"]).DropDownItems;
                var lines = new List<string> { panel.Count + " " + panel[0].GetType().Name, help["helpContentsToolStripMenuItem"].Available + " " + help["aboutUsToolStripMenuItem"].Available, form.mainToolBar.Items["Menu_Help"].Available.ToString() };
                Open(form, alerts, Path.Combine(Path.GetTempPath(), "not-a-pst.pst"));
                return lines.Concat(new[] { alerts.Last(), form.Text, View(form).folderTree.Nodes[0].Text, form.mainToolBar.Items["Menu_Close"].Enabled.ToString() });
            });
            File.Delete(file);

            Assert.Equal(new[] { "1 MainControl", "False True", "False",
                "Failed to Recover : File is highly corrupted, Please contact online customer support for assistance.",
                "PrinoVex PST Recovery 1.0 - Demo Version ", "Outlook (.PST) File", "False" }, seen);
        }
    }
}
