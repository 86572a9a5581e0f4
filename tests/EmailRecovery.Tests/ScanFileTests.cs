/*
 * Saves a scan from each main window and opens it again, expecting the same folder tree and item
 * texts, and checks that a file which is not a saved scan is refused with a message. The OST
 * window runs through OstRun; the PST window runs on its own STA thread in a new AppDomain, whose
 * statics are separate from the test's, and passes its results back through that domain's data.
 * WriteScanOf makes files out of BinaryFormatter streams, and Stranger's flag tells whether a load
 * created an object it should have refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using PrinoVex.Recovery.Email;
using PrinoVex.Recovery.PST;
using PrinoVex.UIFramework;
using Xunit;

namespace EmailRecovery.Tests
{
    using PstForm = PrinoVex.Recovery.PST.FrmMain;

    /// <summary>Save scan, then Open scan of the saved file, in both windows, as in a later start:
    /// the reader's state is cleared in between.</summary>
    [Collection("Reader")]
    public class ScanFileTests
    {
        /// <summary>
        /// One path for both tests; each deletes it when done.
        /// </summary>
        static readonly string Sor = Path.Combine(Path.GetTempPath(), "scan-test.sor");

        /// <summary>A serializable object that no saved scan holds; it notes when a stream makes one.</summary>
        [Serializable]
        public class Stranger : IDeserializationCallback
        {
            /// <summary>
            /// Static, so it can be read after a load attempt; in the PST test it is read inside
            /// the child domain.
            /// </summary>
            public static bool Made;
            public void OnDeserialization(object sender) { Made = true; }
        }

        /// <summary>Writes a file that looks like a saved scan up to the given objects.</summary>
        static void WriteScanOf(params object[] graphs)
        {
            // Several graphs are written one after another into the same file.
            using (FileStream file = File.Create(Sor))
                foreach (object graph in graphs)
                    new BinaryFormatter().Serialize(file, graph);
        }

        static string Shown(TreeNodeCollection nodes, Func<TreeNode, string> items)
        {
            // One line per node, its full path, a colon and its item text, then its children depth
            // first, so two trees can be compared as strings.
            return string.Concat(nodes.Cast<TreeNode>().Select(n => n.FullPath + ": " + items(n) + "\n" + Shown(n.Nodes, items)));
        }

        [Fact]
        public void OstWindowReopensASavedAnsiScanAndRefusesAFileThatIsNone()
        {
            OstRun.Go(async run =>
            {
                TreeView tree = run.Find<TreeView>("folderTree");
                DataGridView grid = run.Find<DataGridView>("contentGrid");
                // Selecting a node fills the grid with that folder's items; all cell values are
                // joined with "|".
                Func<string> shown = () => Shown(tree.Nodes, n =>
                {
                    tree.SelectedNode = n;
                    return string.Join("|", grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => c.Value));
                });
                await run.Scan(Path.Combine(TestData.Dir, "contacts97-2002.pst"));
                string scanned = shown();
                // saveScan is private and is called through the run's reflection helper.
                run.Call("saveScan", FrmMain.pstReaderGenericObj, Sor);
                FrmMain.pstReaderGenericObj.Close();
                // The reader's static 8-bit code page is changed before the reopen, and the trees
                // are still compared below.
                PSTReader64Bit.m_iString8CodePage = 28591;

                // The close handler runs before each load, with the Open scan item as sender.
                run.Form.closeToolStripMenuItem_Click(run.Form.Menu_OpenScan, EventArgs.Empty);
                // loadScan returns the reader it built, here the 32-bit one, or null when it
                // refuses the file.
                Assert.IsType<PSTReader32Bit>(run.Call("loadScan", Sor));
                Assert.Equal("Recovery completed successfully.", run.Messages.Last());
                Assert.Contains("連絡先 (Contact dedicated): ", scanned);
                Assert.Contains("My work company", scanned);
                Assert.Equal(scanned, shown());
                Assert.True(run.Form.Menu_Close.Enabled && tree.Enabled);

                run.Form.closeToolStripMenuItem_Click(run.Form.Menu_OpenScan, EventArgs.Empty);
                // A .pst file is no saved scan: null, and the refusal message.
                Assert.Null(run.Call("loadScan", Path.Combine(TestData.Dir, "mailing-list.pst")));
                Assert.Equal("Selected file is not a saved scan, or its OST file is missing.", run.Messages.Last());

                // An object of another kind in the scan's place is refused before it is made.
                WriteScanOf(new Stranger());
                // Made stays false: the Stranger is refused before its deserialization callback
                // can run.
                Assert.Null(run.Call("loadScan", Sor));
                Assert.Equal("Selected file is not a saved scan, or its OST file is missing.", run.Messages.Last());
                Assert.False(Stranger.Made);
            });
            File.Delete(Sor);
        }

        [Fact]
        public void PstWindowReopensASavedScanWithTheSameTreeItemsAndPreviewAndRefusesAFileThatIsNone()
        {
            // The child domain loads from the test directory and reads the PST program's
            // configuration file.
            AppDomain domain = AppDomain.CreateDomain("pst", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = typeof(PstForm).Assembly.Location + ".config" });
            try
            {
                // DoCallBack runs the static job inside the child domain; its results come back as
                // a string array under "seen".
                domain.DoCallBack(PstWindowJob);
                string[] seen = (string[])domain.GetData("seen");
                // Fewer than four entries means the job caught an exception; its text and the
                // alerts are then shown.
                Assert.True(seen.Length == 4, string.Join("\n", seen));
                Assert.Contains("Top of Personal Folders\\dev_age_apache_org: 10 [I] Usage of containment op", seen[0]);
                Assert.EndsWith("\nPrinoVex PST Recovery 1.0 - Demo Version (mailing-list.pst)", seen[0]);
                Assert.Equal(seen[0], seen[1]);
                Assert.Equal("Selected file is not a saved scan, or its PST file is missing.", seen[2]);
                Assert.Equal("Selected file is not a saved scan, or its PST file is missing. False", seen[3]);
            }
            finally
            {
                // Unloading drops the child domain's statics, including the reader state of the
                // run.
                AppDomain.Unload(domain);
            }
        }

        static void PstWindowJob()
        {
            string pst = Path.Combine(TestData.Dir, "mailing-list.pst");
            List<string> alerts = new List<string>();
            string[] seen = null;
            // The forms need an STA thread with its own message loop; Join waits for the whole
            // job.
            Thread sta = new Thread(() =>
            {
                // The recent-files list is pointed at a new temporary file before the window is
                // created.
                RecentFiles.m_strListFile = Path.GetTempFileName();
                // Every 50 ms the timer records the text of each open modal box from its private
                // msgbox_text field and clicks Yes or OK, so no alert holds the thread.
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        alerts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "OK").PerformClick();
                    }
                };
                answer.Start();
                try
                {
                    PstForm form = new PstForm();
                    form.Show();
                    Func<string, object[], object> call = (name, args) => typeof(PstForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
                    // The main control is read again on each use, so a control swapped in by close
                    // or load is the one checked.
                    Func<MainControl> current = () => (MainControl)typeof(PstForm).GetField("m_objMainCntrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Func<string> shown = () =>
                    {
                        MainControl view = current();
                        view.folderTree.SelectedNode = view.folderTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "dev_age_apache_org");
                        // Ten rows and a hidden MessageID column mark the grid as filled for that
                        // folder.
                        Until(() => view.contentGrid.RowCount == 10 && !view.contentGrid.Columns["MessageID"].Visible);
                        // The fifth row is chosen, then the subject label is polled until the
                        // preview shows it.
                        view.contentGrid.CurrentCell = view.contentGrid.Rows[4].Cells[1];
                        Label subject = (Label)view.Controls.Find("lblSubjectValue", true)[0];
                        Until(() => subject.Text.Contains("containment"));
                        // Only the selected node gets its row count and subject; the window title
                        // is added at the end.
                        return Shown(view.folderTree.Nodes, n => n == view.folderTree.SelectedNode ? view.contentGrid.RowCount + " " + subject.Text : "") + form.Text;
                    };

                    call("RecentFiles_Click", new object[] { pst });
                    // The scan is done once its success alert has come and the menu is enabled
                    // again.
                    Until(() => alerts.Any(a => a.EndsWith(" scanned successfully.")) && form.mainMenu.Enabled);
                    string scanned = shown();
                    call("saveScan", new object[] { MainControl.pstReaderGenericObj, Sor });
                    form.closeToolStripMenuItem_Click(form.mainToolBar.Items["Menu_Close"], EventArgs.Empty);
                    MainControl.pstReaderGenericObj.Close();

                    // A node of the empty view, chosen before the scan is opened, holds no folder;
                    // the folders chosen after it still fill the grid.
                    MainControl empty = current();
                    empty.folderTree.SelectedNode = empty.folderTree.Nodes[0].Nodes[0];
                    // loadGridThread is private; waiting until it is idle keeps its work for the
                    // empty node apart from the load that follows.
                    var loader = (System.ComponentModel.BackgroundWorker)typeof(MainControl).GetField("loadGridThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(empty);
                    Until(() => !loader.IsBusy);
                    call("loadScan", new object[] { Sor });
                    string reopened = shown();
                    form.closeToolStripMenuItem_Click(form.mainToolBar.Items["Menu_Close"], EventArgs.Empty);
                    // A .pst given as a scan must be refused; the last alert holds its message.
                    string refused = call("loadScan", new object[] { pst }) == null ? alerts.Last() : "loaded";
                    // The file holds an int and then a Stranger, neither of them a saved scan.
                    WriteScanOf(1, new Stranger());
                    seen = new[] { scanned, reopened, refused, call("loadScan", new object[] { Sor }) == null ? alerts.Last() + " " + Stranger.Made : "loaded" };
                    form.Dispose();
                }
                catch (Exception ex)
                {
                    // On failure the exception text comes first, followed by every alert recorded
                    // so far.
                    seen = new[] { ex.ToString() }.Concat(alerts).ToArray();
                }
                answer.Stop();
            });
            sta.SetApartmentState(ApartmentState.STA);
            sta.Start();
            sta.Join();
            // Runs in the child domain once the thread has ended.
            File.Delete(Sor);
            AppDomain.CurrentDomain.SetData("seen", seen);
        }

        /// <summary>
        /// Polls every 20 ms, pumping the thread's messages with DoEvents so the forms keep
        /// working, and throws TimeoutException after 30 seconds.
        /// </summary>
        static void Until(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(20))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
            }
        }
    }
}
