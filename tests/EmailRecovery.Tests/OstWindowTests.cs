/*
 * Drives the OST recovery window end to end from xUnit. OstRun.Go builds a FrmMain on a new STA
 * thread with its own message loop and hands it to a test script once the window is shown. Any
 * failure is stored and rethrown on the test thread. Each dialog the timer answers is recorded in
 * Messages, so tests assert on dialog text by counting and indexing that list. Private members of
 * FrmMain are reached by reflection through Call and Set, and Scan repeats what Open OST does
 * after its file dialog.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace EmailRecovery.Tests
{
    /// <summary>Runs the OST window on a UI thread of its own; a timer answers its dialogs. Scripts
    /// complete synchronously: Until pumps the window's messages itself.</summary>
    sealed class OstRun
    {
        /// <summary>
        /// Text of each answered dialog, in order. It is cleared once the window is shown, so
        /// dialogs raised while the form was being built are not counted.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Caption of the button to click in each dialog. If a dialog has no such button, OK is
        /// clicked, else its first button.
        /// </summary>
        public string Answer = "Yes";
        public FrmMain Form;

        /// <summary>
        /// Blocks the test thread until the window's thread ends, at most two minutes. It then
        /// rethrows whatever the script threw, keeping the original stack trace through
        /// ExceptionDispatchInfo.
        /// </summary>
        public static void Go(Func<OstRun, Task> script)
        {
            OstRun run = new OstRun();
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                // Created on the UI thread before Application.Run, so its 100 ms ticks are
                // dispatched by this thread's message loop, including a modal dialog's own loop.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) => run.AnswerBoxes();
                closer.Start();
                run.Form = new FrmMain();
                run.Form.Shown += (s, e) =>
                {
                    // Set inside Shown, once the window's handle exists, so awaits in the script
                    // resume on this thread through BeginInvoke.
                    SynchronizationContext.SetSynchronizationContext(new FormContext(run.Form));
                    run.Messages.Clear();
                    try
                    {
                        // The script runs synchronously until it awaits an unfinished task. Until
                        // then pumps messages until the task is done, and GetResult rethrows a
                        // failure so the catch can keep it.
                        Task done = script(run);
                        run.Until(() => done.IsCompleted);
                        done.GetAwaiter().GetResult();
                    }
                    catch (Exception ex) { error = ex; }
                    // Disposing closes the window and ends Application.Run. A script that exited
                    // through the menu has already disposed it, hence the check.
                    if (!run.Form.IsDisposed) run.Form.Dispose();
                };
                Application.Run(run.Form);
                closer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromMinutes(2)), "the window did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs on every tick. Each open form other than the window that belongs to this thread and
        /// has buttons is treated as a dialog. The list is copied first because clicking closes
        /// forms and changes OpenForms.
        /// </summary>
        void AnswerBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form && !f.InvokeRequired && f.Controls.OfType<Button>().Any()).ToList())
            {
                // The private msgbox_text field is looked up on the form's own type. Forms without
                // that field fall back to their caption.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                // Every text box in the dialog gets the same fixed value before the button is
                // clicked.
                foreach (TextBox key in box.Controls.OfType<TextBox>()) key.Text = "KEY-1";
                // Example: with Answer "No" and buttons Yes and No, No is clicked. A box with only
                // OK gets OK. Anything else gets buttons[0].
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == Answer) ?? buttons.FirstOrDefault(b => b.Text == "OK") ?? buttons[0]).PerformClick();
            }
        }

        /// <summary>
        /// Calls a non-public instance method of the window by name. An exception thrown by the
        /// method arrives wrapped in a TargetInvocationException.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            return typeof(FrmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>
        /// Writes a non-public instance field of the window directly, skipping whatever the window
        /// does when it changes that field itself.
        /// </summary>
        public void Set(string field, object value)
        {
            typeof(FrmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches every nested control and takes the first match. An unknown name throws
            // IndexOutOfRangeException.
            return (T)Form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Names starting with Menu_ are looked up on the toolbar and all others on the main menu.
        /// The search covers the top-level items and the drop-down items one level below each menu
        /// item.
        /// </summary>
        public void Click(string item)
        {
            ToolStrip bar = Find<ToolStrip>(item.StartsWith("Menu_") ? "mainToolBar" : "mainMenu");
            bar.Items.Cast<ToolStripItem>().Concat(bar.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())).First(i => i.Name == item).PerformClick();
        }

        public Task Until(Func<bool> done)
        {
            // Up to 1200 rounds of 50 ms, about a minute. Each round pumps pending messages, so
            // timers, dialogs and posted continuations keep running on this thread.
            for (int i = 0; i < 1200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Checks once more after the loop, so a condition met in the last round still passes.
            // Returns a completed task, so awaiting it never leaves the thread.
            Assert.True(done(), "timed out");
            return Task.CompletedTask;
        }

        /// <summary>What Open OST does once its dialog has given the file: close, then scan.</summary>
        public Task Scan(string file)
        {
            // Only dialogs answered after this point count as the outcome of this scan.
            int seen = Messages.Count;
            Set("m_StrFilePath", file);
            // The close handler runs with the new path already set; then the flags are set before
            // recover runs.
            Form.closeToolStripMenuItem_Click(Form.Menu_OpenPST, EventArgs.Empty);
            Set("m_bWorkInProgressFlag", true);
            // What recover returns is stored as the recover flag. The scan's result is known only
            // once a new dialog has been answered.
            Set("m_bRecoverFlag", Call("recover"));
            return Until(() => Messages.Count > seen);
        }
    }

    /// <summary>Posts to the window's thread: Mono's WinForms context serves only a process's first UI thread.</summary>
    sealed class FormContext : SynchronizationContext
    {
        /// <summary>
        /// The control whose thread receives every posted callback.
        /// </summary>
        readonly Control m_control;

        public FormContext(Control control)
        {
            m_control = control;
        }

        /// <summary>
        /// Only Post is overridden; Send keeps the base behaviour of running the callback on the
        /// calling thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            m_control.BeginInvoke(d, new object[] { state });
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so reader tests do not overlap.
    /// </summary>
    [Collection("Reader")]
    public class OstWindowTests
    {
        static readonly string Pst = Path.Combine(TestData.Dir, "mailing-list.pst");

        [Fact]
        public void StartsAsDemoWithOnlyTheCommandsThatNeedNoFile()
        {
            OstRun.Go(run =>
            {
                // The title is the AppName setting from the configuration followed by the demo
                // suffix.
                Assert.Equal(ConfigurationManager.AppSettings["AppName"] + " - Demo Version", run.Form.Text);
                Assert.True(run.Form.Menu_OpenPST.Enabled && run.Form.activateToolStripMenuItem.Enabled);
                Assert.False(run.Form.Menu_Close.Enabled || run.Form.Menu_ExportAsMSG.Enabled || run.Find<TreeView>("folderTree").Enabled);
                return Task.CompletedTask;
            });
        }

        [Fact]
        public void ScanShowsTheFoldersUnderTheFilesRootAndAFoldersItems()
        {
            OstRun.Go(async run =>
            {
                // A text file is refused first, and its error is the last answered dialog. The
                // sample store is then scanned in the same window.
                await run.Scan(Path.Combine(TestData.Dir, "README.md"));
                Assert.Equal("Failed to Recover : Invalid PST file format", run.Messages.Last());

                await run.Scan(Pst);
                Assert.Equal("Recovery completed successfully.", run.Messages.Last());
                TreeView tree = run.Find<TreeView>("folderTree");
                TreeNode root = tree.Nodes[0];
                Assert.Equal("Top of Outlook data file", root.Text);
                // The root's children in tree order, not sorted.
                Assert.Equal(new[] { "Deleted Items", "dev_age_apache_org" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.True(tree.Enabled && run.Form.Menu_Close.Enabled && root.Nodes[1].Checked);

                // Selecting the folder fills the grid with its ten messages: the sender is in
                // column 1 and the subject in column 2.
                tree.SelectedNode = root.Nodes[1];
                DataGridView grid = run.Find<DataGridView>("contentGrid");
                Assert.Equal(10, grid.Rows.Count);
                Assert.Equal("From", grid.Columns[1].HeaderText);
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[2].Value == "[I] How to install Apache Age 1.4.0 on Ubuntu server 20.04 LTS with Postgresql 15.5? [age]");

                // Unchecking the root also unchecks its children.
                root.Checked = false;
                Assert.False(root.Nodes[1].Checked);
            });
        }

        [Fact]
        public void RecoverAsMsgWritesTheCheckedFoldersToTheChosenFolder()
        {
            // A new folder for each run. It is removed in finally even when the window fails.
            string dest = Path.Combine(Path.GetTempPath(), "ost-" + Guid.NewGuid().ToString("N"));
            try
            {
                OstRun.Go(async run =>
                {
                    await run.Scan(Pst);
                    run.Set("m_StrExportFolderPath", dest);
                    run.Call("recoverAsMSG");
                    // Message 0 is the scan's report, so the second answered dialog is the
                    // export's result.
                    await run.Until(() => run.Messages.Count == 2);
                    // Files go into a subfolder named after the store without its extension.
                    Assert.Equal("Recovery completed successfully. MSG files are saved in " + Path.Combine(dest, "mailing-list"), run.Messages[1]);
                    string[] files = Directory.GetFiles(dest, "*.msg", SearchOption.AllDirectories);
                    Assert.Equal(10, files.Length);
                    // Reads one exported file back with MsgReader to check that the sender
                    // survived the export.
                    using (MsgReader.Outlook.Storage.Message msg = new MsgReader.Outlook.Storage.Message(files.First(f => f.Contains("Cypher"))))
                        Assert.Equal("git@apache.org", msg.Sender.Email);
                    Assert.True(run.Form.Menu_ExportAsMSG.Enabled);

                    // With no folder checked, the export is refused with a prompt.
                    run.Find<TreeView>("folderTree").Nodes[0].Checked = false;
                    run.Call("recoverAsMSG");
                    await run.Until(() => run.Messages.Count == 3);
                    Assert.Equal("Please select folder to recover.", run.Messages[2]);
                });
            }
            finally
            {
                if (Directory.Exists(dest)) Directory.Delete(dest, true);
            }
        }

        [Fact]
        public void ExportAndRecoverAsEmlStopAtTheDemoLicence()
        {
            OstRun.Go(async run =>
            {
                await run.Scan(Pst);
                // Both names start with Menu_, so both are clicked on the toolbar. Each one
                // answers with the purchase notice, after the scan's message.
                run.Click("Menu_ExportPST");
                run.Click("Menu_ExportAsEML");
                await run.Until(() => run.Messages.Count == 3);
                Assert.All(run.Messages.Skip(1), m => Assert.Equal("Please purchase full version to recover OST file.", m));
            });
        }

        [Fact]
        public void CloseClearsTheScanAndCancelsOneStillOpeningItsFile()
        {
            // A named pipe. Opening it for reading blocks until a writer appears, which holds
            // recover at opening its file.
            string fifo = Path.Combine(Path.GetTempPath(), "ost-" + Guid.NewGuid().ToString("N"));
            Process.Start("mkfifo", fifo).WaitForExit();
            try
            {
                OstRun.Go(async run =>
                {
                    await run.Scan(Pst);
                    run.Click("Menu_Close");
                    TreeView tree = run.Find<TreeView>("folderTree");
                    // After Close, the tree holds one empty root, whose caption differs from the
                    // one shown after a scan.
                    Assert.Equal("Top of Personal Folders", tree.Nodes.Cast<TreeNode>().Single().Text);
                    Assert.Equal(0, tree.Nodes[0].Nodes.Count);
                    Assert.Equal(0, run.Find<DataGridView>("contentGrid").Rows.Count);
                    Assert.False(run.Form.Menu_Close.Enabled);

                    run.Set("m_StrFilePath", fifo);
                    run.Set("m_bWorkInProgressFlag", true);
                    run.Call("recover");
                    // Waits until the static reader field is null. Close is then sent while the
                    // work flag set above is still true.
                    await run.Until(() => FrmMain.pstReaderGenericObj == null);
                    run.Form.closeToolStripMenuItem_Click(run.Form.Menu_Close, EventArgs.Empty);
                    // The second message is the question about cancelling the work in progress,
                    // answered Yes.
                    Assert.Equal("Previous work in progress, Are you sure you want to cancel it ?", run.Messages[1]);
                    // Writing to the pipe from another thread releases the blocked open. The bytes
                    // are not a store, so the scan fails with the format error as the third
                    // message.
                    Task.Run(() => File.WriteAllText(fifo, "not a store"));
                    await run.Until(() => run.Messages.Count == 3);
                    Assert.Equal("Failed to Recover : Invalid PST file format", run.Messages[2]);
                });
            }
            finally
            {
                File.Delete(fifo);
            }
        }

        [Fact]
        public void ExitClosesTheWindowOnlyWhenConfirmed()
        {
            OstRun.Go(run =>
            {
                // The first exit is answered No and must leave the window open. The second is
                // answered Yes and disposes it, so Go skips its own Dispose.
                run.Answer = "No";
                run.Click("Menu_Exit");
                Assert.False(run.Form.IsDisposed);
                run.Answer = "Yes";
                run.Click("Menu_Exit");
                Assert.True(run.Form.IsDisposed);
                Assert.Equal(new[] { "Are you sure, you want to exit ?", "Are you sure, you want to exit ?" }, run.Messages);
                return Task.CompletedTask;
            });
        }

        [Theory]
        [InlineData("aboutUsToolStripMenuItem", "www.vendor-home.example")]
        [InlineData("helpContentsToolStripMenuItem", "Help.chm")]
        [InlineData("activateToolStripMenuItem", "could not be verified. PrinoVex OST Recovery stays a demo version.")]
        [InlineData("visitWebsiteToolStripMenuItem", "http://www.mailbox-recovery-home.example")]
        [InlineData("contactToolStripMenuItem", "messenger/SUPPORT_ACCOUNT_ID.html")]
        [InlineData("checkPrerequisiteToolStripMenuItem", "prerequisites")]
        public void HelpMenuCommandReachesItsTarget(string item, string expected)
        {
            string log = Path.GetTempFileName();
            // Stub programs five levels above the test binaries are put first on PATH and also
            // used as the help viewer. IEXPLORE_LOG names the log file that the test reads back.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/bin"));
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(stubs, "IExplore.exe"));
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            try
            {
                OstRun.Go(async run =>
                {
                    run.Click(item);
                    // The target counts as reached when the expected text shows up in a dialog's
                    // text or in the stub log.
                    await run.Until(() => (string.Join("\n", run.Messages) + File.ReadAllText(log)).Contains(expected));
                    // Every help command, activation included, leaves the title in demo mode.
                    Assert.EndsWith("Demo Version", run.Form.Text);
                });
            }
            finally
            {
                File.Delete(log);
            }
        }
    }
}
