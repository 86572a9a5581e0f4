/*
 * Opens one main window chosen by the first command-line argument: "cdt" runs CDTFrmMain, "ost"
 * runs FrmMain, and no argument runs the PST FrmMain.
 */
using System;
using System.Windows.Forms;

namespace EmailRecovery
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Application.Run blocks until its window closes, and the three checks exclude one
            // another, so at most one window opens per start.
            if (args.Length > 0 && args[0] == "cdt")
            {
                Application.Run(new CDTFrmMain());
            }
            if (args.Length > 0 && args[0] == "ost")
            {
                Application.Run(new FrmMain());
            }
            if (args.Length == 0)
            {
                Application.Run(new PrinoVex.Recovery.PST.FrmMain());
            }
        }
    }
}
