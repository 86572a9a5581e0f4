namespace EmailRecovery.Properties
{
    /// <summary>
    /// Strongly-typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("EmailRecovery.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Splash
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Splash"); }
        }

        internal static global::System.Drawing.Bitmap sectionheader1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sectionheader1"); }
        }

        internal static global::System.Drawing.Bitmap Dark_blue_background
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Dark_blue_background"); }
        }
    }
}
