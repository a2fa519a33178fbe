/*
 * Turns on visual styles, sets the default text rendering, then runs Framework with the
 * command-line arguments in StartParam.
 */
using System;
using System.Windows.Forms;
using fentavo.UI;

namespace lms
{
    static class Program
    {
        /// <summary>
        /// Starts the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Framework() { StartParam = args });
        }
    }
}
