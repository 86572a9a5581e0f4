/*
 * Exposes one shared application settings instance through Default. It is created once in a static
 * field and wrapped by SettingsBase.Synchronized, so access to its values is synchronized; no
 * setting properties are declared here.
 */
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace PrinoVex.Recovery.PST.Properties
{

    [CompilerGenerated(), GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return defaultInstance;
            }
        }
    }
}
