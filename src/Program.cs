/*
 * Sets up visual styles and text rendering before any window exists, then lets Start run the start
 * checks in order and runs the message loop only on the window it returns. A null from Start ends
 * the program without a window. After a failed expiry or .NET Framework check, the user sees an
 * error message box first.
 */
using System;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Forms;

namespace ElveBex
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A null here means one of the checks failed and has already shown whatever it had to
            // say.
            var main = Start(args);
            if (main != null)
                Application.Run(main);
        }

        /// <summary>
        /// The start's checks in their order; the main window when all of them pass, else null.
        /// </summary>
        public static Main Start(string[] args)
        {
            // Only this check receives the command line as well as deciding; when it fails, Start
            // returns null without showing anything.
            if (!ResetOrUninstall.Check(args))
                return null;

            if (!BetaVersionExpiry.Check(args))
            {
                MessageBox.Show("This beta version of " + AssemblyInfo.Product + " has expired.", AssemblyInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            if (!MicrosoftNetFrameworkCompatibility.Check())
            {
                MessageBox.Show(AssemblyInfo.Product + " needs the Microsoft .NET Framework 3.5 or later:" + Environment.NewLine + Constants.MicrosoftNetFramework35Url,
                    AssemblyInfo.Product, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return new Main();
        }
    }
}
