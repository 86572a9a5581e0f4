/*
 * Checks two static framework services across a simulated restart. RecentFiles is pointed at a
 * temp list file, filled, then initialised again on a new menu to read the list back. Settings
 * encrypts appSettings in one AppDomain, and a second domain reading the same copied config gets
 * the value back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrinoVex.UIFramework;
using Xunit;

namespace EmailRecovery.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void RecentFilesKeepsTheLastFilesMostRecentFirstAcrossARestart()
        {
            string list = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "RecentFiles.txt");
            string kept = RecentFiles.m_strListFile;
            // The list path is static, so it is swapped for a temp path and restored in finally.
            RecentFiles.m_strListFile = list;
            try
            {
                string picked = null;
                RecentFiles.Init(new ToolStripMenuItem(), p => picked = p);
                foreach (string f in new[] { "a.pst", "b.pst", "c.pst", "d.pst", "e.pst", "f.pst", "e.pst" })
                    RecentFiles.AddFile(f);

                ToolStripMenuItem menu = new ToolStripMenuItem();
                RecentFiles.Init(menu, p => picked = p);
                // Worked case: there are seven adds of six names. Adding e again moves it to the
                // front, and only five names are kept, so a, the oldest, drops out.
                Assert.Equal(new[] { "e.pst", "f.pst", "d.pst", "c.pst", "b.pst" }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Clicking the fifth entry passes its file name to the callback given to Init.
                menu.DropDownItems[4].PerformClick();
                Assert.Equal("b.pst", picked);
            }
            finally
            {
                RecentFiles.m_strListFile = kept;
                Directory.Delete(Path.GetDirectoryName(list), true);
            }
        }

        [Fact]
        public void ProtectingTheSettingsOnExitLeavesThemForTheNextStart()
        {
            string config = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.Copy(typeof(Settings).Assembly.Location + ".config", config);
            try
            {
                foreach (string step in new[] { "exit", "start" })
                {
                    // Each step runs in a domain of its own that reads the same copied config, so
                    // the start step sees what the exit step wrote.
                    AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
                    AppDomain run = AppDomain.CreateDomain(step, null, setup);
                    run.DoCallBack(RunStep);
                    Assert.Equal("PRINOVEX", run.GetData("BrandName"));
                    AppDomain.Unload(run);
                }
            }
            finally
            {
                File.Delete(config);
            }
        }

        static void RunStep()
        {
            if (AppDomain.CurrentDomain.FriendlyName == "exit")
                Settings.encryptConfigSection("appSettings");
            AppDomain.CurrentDomain.SetData("BrandName", Settings.GetSettingValue("BrandName"));
        }
    }
}
