using System;
using System.Configuration;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// The program's settings, read from the appSettings of its configuration file.
    /// </summary>
    public static class Settings
    {
        public static string GetSettingValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// Protects a section of the configuration file with Windows data protection. Elsewhere
        /// (Mono) protecting fails and leaves the file empty, so the section stays as it is.
        /// </summary>
        public static void encryptConfigSection(string section)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            ConfigurationSection configSection = config.GetSection(section);
            if (configSection != null && !configSection.SectionInformation.IsProtected)
            {
                configSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                configSection.SectionInformation.ForceSave = true;
                config.Save(ConfigurationSaveMode.Modified);
            }
        }
    }
}
