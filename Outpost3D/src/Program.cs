/*
 * Enables visual styles and runs the launcher form as the main window, so closing that form ends
 * the application's message loop.
 */
using System;
using System.Windows.Forms;

namespace Outpost3D
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmLauncher _LauncherForm = new frmLauncher();
            Application.Run(_LauncherForm);
        }
    }
}
