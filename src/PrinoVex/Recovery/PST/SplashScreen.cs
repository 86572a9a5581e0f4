using System.Windows.Forms;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// This class represents Splash Screen during the conversion.
    /// </summary>
    public partial class SplashScreen : Form
    {
        /// <summary>
        /// Constructor initializing the splash screen components.
        /// </summary>
        public SplashScreen()
        {
            // Builds a borderless, centred form with no taskbar entry, filled by the splash
            // picture.
            this.InitializeComponent();
        }

    }   //end of SplashScreen class.. 
}
