/*
 * Drives the wizard form end to end and checks what it shows and writes. WizardRun.Go builds the
 * form on a new STA thread and pumps it by hand. While the script runs, it points Mono's static
 * posting field at the form and lets a timer click every message box. Any exception from the
 * script is rethrown on the test thread. WizardTests walks the four steps and converts a sample
 * file to .eml files. WizardProfileTests writes profile entries under the current user's registry
 * and checks what step one offers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using PrinoVex.Recovery.PST;
using Xunit;
using static EmailRecovery.Tests.PstWindowTests;

namespace EmailRecovery.Tests
{
    /// <summary>Runs the wizard on a UI thread of its own; a timer answers its message boxes.</summary>
    sealed class WizardRun
    {
        /// <summary>
        /// Text of each message box the timer answered, in order; the tests assert on the count and
        /// on single indexes.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Button text the timer clicks; when no button has this text the first button is clicked
        /// instead.
        /// </summary>
        public string Answer = "No";
        public CDTFrmMain Form;

        /// <summary>
        /// Blocks until the script ends, failing after three minutes; a script exception is
        /// rethrown with its original stack.
        /// </summary>
        public static void Go(Func<WizardRun, Task> script)
        {
            WizardRun run = new WizardRun();
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                // Made on the new thread so the form, its handle and the timer all belong to it.
                run.Form = new CDTFrmMain();
                // Ticks every 100 ms on the UI thread, so open message boxes are found and
                // answered while their modal loop pumps this thread.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (s, e) => run.AnswerBoxes();
                // Mono posts every thread's awaits and worker results to the thread that made the
                // first control in the process; while the wizard runs they come to its thread.
                FieldInfo poster = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
                // Kept so posting goes back to the earlier control once the script is over.
                object before = poster.GetValue(null);
                bool finished = false;
                // The script starts only once the form has been shown, so its controls exist.
                run.Form.Shown += async (s, e) =>
                {
                    poster.SetValue(null, run.Form);
                    closer.Start();
                    // The catch keeps a failure out of the event loop; finished is still set, so
                    // the loop ends and Go rethrows.
                    try { await script(run); }
                    catch (Exception ex) { error = ex; }
                    poster.SetValue(null, before);
                    finished = true;
                };
                // A loop of its own: Mono can lose the quit of a second thread's Application.Run.
                run.Form.Show();
                // Pumps with DoEvents and a 10 ms sleep until the script sets finished.
                while (!finished)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // A close answered Yes has already disposed the form, so it is disposed here only
                // if it survived.
                if (!run.Form.IsDisposed) run.Form.Dispose();
                closer.Dispose();
            });
            // Windows Forms expects a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromMinutes(3)), "the wizard did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        void AnswerBoxes()
        {
            // Boxes are found by type name, and only those owned by this thread are taken. The
            // list is copied first because clicking closes a box and changes OpenForms.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired).ToList())
            {
                // Reads the box's private text field through reflection.
                Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                Button[] buttons = box.Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == Answer) ?? buttons[0]).PerformClick();
            }
        }

        /// <summary>Waits for the condition with no message box open, so the next step runs in the main loop.</summary>
        public async Task Until(Func<bool> done)
        {
            // Also waits for every box to close, so the next step runs after the box's handler has
            // returned.
            Func<bool> settled = () => done() && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm");
            // 2400 polls of 50 ms give two minutes, inside the three-minute limit of Go.
            for (int i = 0; i < 2400 && !settled(); i++) await Task.Delay(50);
            Assert.True(settled(), "timed out");
        }
    }

    /// <summary>
    /// Alone: the wizard scans (as the reader tests do), writes the profiles the registry tests
    /// write, and while it runs takes over the thread Mono posts awaits and worker results to.
    /// </summary>
    [CollectionDefinition("Wizard", DisableParallelization = true)]
    public class WizardCollection
    {
    }

    [Collection("Wizard")]
    public class WizardTests
    {
        [Fact]
        public void TakesATypedPstThroughTheFourStepsToTheConvertedFiles()
        {
            // A fresh folder per run, removed in the finally block even if the run fails.
            string dest = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dest);
            try
            {
                WizardRun.Go(async run =>
                {
                    CDTFrmMain form = run.Form;
                    Func<string, string> text = name => Find<Control>(form, name).Text;
                    Button next = Find<Button>(form, "btnNext");
                    // Next with the file option but an empty path gives one message and stays on
                    // the first step.
                    Find<RadioButton>(form, "radioBtnSelectPST").Checked = true;
                    next.PerformClick();
                    Assert.Equal(new[] { "Please select the Outlook (.PST file) first." }, run.Messages);
                    Assert.Equal("Mail Sources", text("labelTitle"));

                    // Now Next scans the file, and its success message is the second one.
                    Find<TextBox>(form, "textBoxSrcPSTPath").Text = Path.Combine(TestData.Dir, "mailing-list.pst");
                    next.PerformClick();
                    await run.Until(() => run.Messages.Count == 2);
                    Assert.Contains("mailing-list.pst scanned successfully", run.Messages[1]);
                    Assert.Equal(new[] { "Deleted Items", "dev_age_apache_org" }, Find<TreeView>(form, "folderTree").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                    // On the options step the destination is set directly on the field, with EML
                    // and the first naming entry.
                    next.PerformClick();
                    Find<CDTOptionCntrl>(form, "CDTOptionCntrl").m_strPathDestination = dest;
                    Find<RadioButton>(form, "radioBtnEML").Checked = true;
                    Find<ComboBox>(form, "comboBoxNamingConvention").SelectedIndex = 0;
                    next.PerformClick();
                    // Before export the total reads "*".
                    Assert.Equal("*", text("lbelTotalCnt"));
                    Find<Button>(form, "btnExport").PerformClick();
                    await run.Until(() => run.Messages.Count == 3);
                    Assert.Equal("Conversion done successfully.", run.Messages[2]);
                    // Ten .eml files land in the folder named after the source file, then the
                    // folder; the labels show folder, count 10, one folder and 100%.
                    Assert.Equal(10, Directory.GetFiles(Path.Combine(dest, "mailing-list", "dev_age_apache_org"), "*.eml").Length);
                    Assert.Equal(new[] { "dev_age_apache_org", "10", "1", "100%" }, new[] { "lbelCurrentFolderPath", "lbelTotalCnt", "lblFolderCnt", "labelPercentage" }.Select(text));
                    Assert.Contains("_age", text("lblCurrentSubject"));

                    // Going back shows the details step with the export button hidden.
                    Find<Button>(form, "btnBack").PerformClick();
                    Assert.Equal("Selection Details", text("labelTitle"));
                    Assert.False(Find<Button>(form, "btnExport").Visible);

                    // With the answer No, the close prompt (the fourth message) leaves the form
                    // open; answered Yes, the fifth prompt lets it be disposed.
                    form.Close();
                    Assert.False(form.IsDisposed);
                    run.Answer = "Yes";
                    form.Close();
                    Assert.True(form.IsDisposed);
                    Assert.Equal(5, run.Messages.Count);
                });
            }
            finally
            {
                Directory.Delete(dest, true);
            }
        }
    }

    [Collection("Wizard")]
    public class WizardProfileTests
    {
        /// <summary>
        /// Profiles are read from and written to this key under the current user.
        /// </summary>
        const string ProfilesKey = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";

        [Fact]
        public void StepOneOffersTheLastProfilesFileForgetsABrowsedOneAndSaysWhenThereIsNone()
        {
            string[] files = { Path.Combine(TestData.Dir, "contacts.pst"), Path.Combine(TestData.Dir, "dist-list.pst") };
            // The false argument means a missing key raises no error.
            Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            try
            {
                // Writes two profiles, each with one path stored as UTF-16 bytes with a trailing
                // null.
                for (int i = 0; i < 2; i++)
                    using (RegistryKey service = Registry.CurrentUser.CreateSubKey(ProfilesKey + @"\Profile" + i + @"\0a0d020000000000c000000000000046"))
                        service.SetValue("001f6700", Encoding.Unicode.GetBytes(files[i] + "\0"), RegistryValueKind.Binary);
                // The expected text is whatever ProfileReader reports as the last profile's first
                // file.
                object last = new ProfileReader().ReadRegisteryForOutlookProfiles().Last().PSTFiles[0];
                using (CDTFrmMain form = new CDTFrmMain())
                {
                    form.Show();
                    Assert.Equal(last, Find<Label>(form, "labelPSTFileName").Text);

                    // Choosing the file option with a typed path and then going back to the
                    // default clears the picked source and restores the label.
                    CDTUserCntrl picker = Find<CDTUserCntrl>(form, "CDTUserCntrl");
                    Find<RadioButton>(form, "radioBtnSelectPST").Checked = true;
                    picker.m_strPathSource = Find<TextBox>(form, "textBoxSrcPSTPath").Text = files[0];
                    Find<RadioButton>(form, "radioBtnDefaultOutlook").Checked = true;
                    Assert.Null(picker.m_strPathSource);
                    Assert.Equal(last, picker.labelPSTFileName.Text);

                    // With the key gone, toggling back to the default shows the failure text.
                    Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
                    Find<RadioButton>(form, "radioBtnSelectPST").Checked = true;
                    Find<RadioButton>(form, "radioBtnDefaultOutlook").Checked = true;
                    Assert.Equal("Unable to load default outlook file", picker.textBoxDefaultPSTPath.Text);
                }
            }
            finally
            {
                // Cleans up the key even when an assertion fails.
                Registry.CurrentUser.DeleteSubKeyTree(ProfilesKey, false);
            }
        }
    }
}
