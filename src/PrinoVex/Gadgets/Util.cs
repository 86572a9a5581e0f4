/*
 * Gathers the shared helpers: message-box alerts, product activation, an about box, a prerequisite
 * report, silent registration of the Outlook component and stopping other copies of a program. The
 * alert overloads all reach the five-argument ShowAlert, which every other method here uses to
 * report its outcome. CheckPrerequisite reads the application and company names from Settings, may
 * keep a per-user registry marker, and asks one private probe for each requested item. It then
 * gathers every missing item into a single alert.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using PrinoVex.License;
using PrinoVex.UIFramework;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Alerts, licence, about box, prerequisites and process helpers shared by the windows.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows a message box titled with the application name and returns the user's answer.
        /// </summary>
        public static DialogResult ShowAlert(string company, string appName, string msg, Choice choice, IconType icon)
        {
            // Only YESNO gives Yes/No buttons; any other Choice value gives a single OK button.
            MessageBoxButtons buttons = choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            // Information is the default, so INFORMATION and any other unlisted IconType value
            // keep this icon.
            MessageBoxIcon boxIcon = MessageBoxIcon.Information;
            if (icon == IconType.QUESTION)
            {
                boxIcon = MessageBoxIcon.Question;
            }
            else if (icon == IconType.WARNING)
            {
                boxIcon = MessageBoxIcon.Warning;
            }
            // The application name becomes the caption and msg the body of the box.
            return MessageBox.Show(msg, appName, buttons, boxIcon);
        }

        public static DialogResult ShowAlert(string appName, string msg)
        {
            return ShowAlert("", appName, msg, Choice.OK, IconType.INFORMATION);
        }

        public static DialogResult ShowAlert(string appName, string msg, Choice choice)
        {
            // A Yes/No question gets the question icon, so ShowAlert("App", "Save?", Choice.YESNO)
            // shows Yes and No with a question mark, while Choice.OK shows the information icon.
            return ShowAlert("", appName, msg, choice, choice == Choice.YESNO ? IconType.QUESTION : IconType.INFORMATION);
        }

        /// <summary>
        /// Asks the licence service whether this is the full version.
        /// </summary>
        public static bool IsFullVersion()
        {
            return LicenseService.IsLicensed();
        }

        /// <summary>
        /// Asks the user for an activation key and hands it to the licence service.
        /// </summary>
        public static void ActivateProduct(string company, string appName)
        {
            // The entry is trimmed, so a blank or whitespace-only entry ends at the length check
            // below without calling the licence service.
            string strKey = Interaction.InputBox("Please enter the activation key of " + appName + ".", appName, "", -1, -1).Trim();
            if (strKey.Length == 0)
            {
                return;
            }
            // The licence service gets the application name and the trimmed key, and its answer
            // alone picks which message follows.
            if (LicenseService.Activate(appName, strKey))
            {
                ShowAlert(company, appName, appName + " is activated. Thank you.", Choice.OK, IconType.INFORMATION);
            }
            else
            {
                ShowAlert(company, appName, "The activation key could not be verified. " + appName + " stays a demo version.", Choice.OK, IconType.WARNING);
            }
        }

        public static void ActivateProduct(string appName)
        {
            ActivateProduct("", appName);
        }

        public static void ShowAboutUs(string company, string appName, string version, string url)
        {
            MessageBox.Show(appName + Environment.NewLine + "Version " + version + Environment.NewLine + url,
                            "About " + appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowAboutUs(string appName, string version, string url)
        {
            ShowAboutUs("", appName, version, url);
        }

        /// <summary>
        /// Reports which of the requested prerequisites the registry and the file system show as
        /// missing. With checkOnce it runs only the first time for this user.
        /// </summary>
        public static void CheckPrerequisite(Requisite requisite, bool checkOnce)
        {
            // The same AppName setting titles the alerts and names the registry key below.
            string strAppName = Settings.GetSettingValue("AppName");
            if (checkOnce)
            {
                // CreateSubKey opens or creates HKCU\Software\<CompanyName>\<AppName>, so the
                // marker is kept separately for each user.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + Settings.GetSettingValue("CompanyName") + @"\" + strAppName))
                {
                    // Any stored value stops the check here, whatever that value is.
                    if (key.GetValue("PrerequisiteChecked") != null)
                    {
                        return;
                    }
                    // The marker is written before any probe runs, so a later call with checkOnce
                    // returns early whatever this run finds.
                    key.SetValue("PrerequisiteChecked", 1);
                }
            }
            // Each missing item adds one line, so an empty builder means nothing is missing, and
            // that includes a requisite with no flag set.
            StringBuilder missing = new StringBuilder();
            if (requisite.AccessToFileSystem && !canWrite(AppDomain.CurrentDomain.BaseDirectory))
            {
                missing.AppendLine("Write access to " + AppDomain.CurrentDomain.BaseDirectory);
            }
            if (requisite.Redemption && !redemptionRegistered())
            {
                missing.AppendLine("Outlook Redemption component (not registered)");
            }
            if (requisite.Outlook && !outlookInstalled())
            {
                missing.AppendLine("Microsoft Outlook");
            }
            if (requisite.OutlookConfigured && !outlookConfigured())
            {
                missing.AppendLine("An Outlook mail profile");
            }
            if (missing.Length == 0)
            {
                ShowAlert("", strAppName, "All prerequisites are met.", Choice.OK, IconType.INFORMATION);
            }
            else
            {
                // With Outlook and a mail profile both missing, the alert shows the heading
                // followed by two lines.
                ShowAlert("", strAppName, "These prerequisites are missing:" + Environment.NewLine + missing, Choice.OK, IconType.WARNING);
            }
        }

        private static bool canWrite(string strDir)
        {
            try
            {
                // A fresh GUID name in the "N" form (32 hex digits) keeps the probe apart from the
                // files already in the folder.
                string strProbe = Path.Combine(strDir, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(strProbe, "");
                File.Delete(strProbe);
                return true;
            }
            catch (Exception)
            {
                // Any exception while writing or deleting counts as no write access.
                return false;
            }
        }

        private static bool redemptionRegistered()
        {
            // Only the presence of the ProgID key under HKEY_CLASSES_ROOT is checked.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Redemption.RDOSession"))
            {
                return key != null;
            }
        }

        private static bool outlookInstalled()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\OUTLOOK.EXE"))
            {
                // The key's default value holds the executable path; Convert.ToString turns a
                // missing value into an empty string, for which File.Exists is false.
                return key != null && File.Exists(Convert.ToString(key.GetValue("")));
            }
        }

        private static bool outlookConfigured()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles"))
            {
                // A Profiles key with at least one subkey counts as a configured mail profile.
                return key != null && key.SubKeyCount > 0;
            }
        }

        /// <summary>
        /// Registers Redemption.dll from the common files folder with regsvr32 and says whether it
        /// worked.
        /// </summary>
        public static void RegisterOutlookComponent(string company, string appName)
        {
            string strDll = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), "Common Apps", "Redemption.dll");
            // The /s switch keeps regsvr32 from showing its own dialogs, so only the alerts below
            // report the result. The quotes keep a path with spaces as one argument.
            ProcessStartInfo info = new ProcessStartInfo("regsvr32", "/s \"" + strDll + "\"");
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                // This blocks the calling thread until regsvr32 ends; an exit code of 0 is taken
                // as success.
                process.WaitForExit();
                if (process.ExitCode == 0)
                {
                    ShowAlert(company, appName, "The Outlook component is registered.", Choice.OK, IconType.INFORMATION);
                }
                else
                {
                    ShowAlert(company, appName, "The Outlook component could not be registered.", Choice.OK, IconType.WARNING);
                }
            }
        }

        /// <summary>
        /// Kills the other running processes of the given executable. The path may be a file://
        /// URI such as Assembly.CodeBase.
        /// </summary>
        public static void FindAndKillProcess(string path)
        {
            Uri uri;
            string strFile = Uri.TryCreate(path, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : path;
            // The current process is left out so the caller never kills itself.
            int iCurrentId = Process.GetCurrentProcess().Id;
            foreach (Process process in Process.GetProcesses())
            {
                // Process names carry no extension, so Tool.exe is matched against the name
                // "Tool", case-sensitively.
                if (process.Id != iCurrentId && (process.ProcessName == Path.GetFileNameWithoutExtension(strFile) || runsUnderMono(process, strFile)))
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Under Mono a program runs as "mono file.exe": the command line (Linux /proc) names the file.
        /// </summary>
        private static bool runsUnderMono(Process process, string strFile)
        {
            // On Linux this file holds the process's arguments separated by NUL characters.
            string strCmdLine = "/proc/" + process.Id + "/cmdline";
            // Skip(1) drops the mono executable itself; any later argument with the same file name
            // as strFile matches. Where no such file exists, File.Exists is false and the process
            // does not match.
            return process.ProcessName.StartsWith("mono") && File.Exists(strCmdLine) &&
                   File.ReadAllText(strCmdLine).Split('\0').Skip(1).Any(arg => Path.GetFileName(arg) == Path.GetFileName(strFile));
        }
    }
}
