/*
 * Reads command-line switches. Each argument of two or more characters that begins with a slash is
 * matched without regard to case, and may reset settings, move them between portable and registry
 * storage, turn off font scaling or select a small display. /uninstall resets settings, deletes
 * the translation file and starts a hidden command shell that removes the executable, its .config
 * and its .ini after a short pause. Check then returns false at once.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using ElveBex.Classes.ApplicationSettings;
using ElveBex.Forms;

namespace ElveBex.Classes
{
    public class ResetOrUninstall
    {
        public static bool Check(IEnumerable<string> args)
        {
            foreach (var arg in args)
                if (arg.Length > 1)
                    if (arg[0] == '/')
                    {
                        // Drops the slash and lower-cases the rest, so /Reset and /RESET both
                        // match reset. Unknown switches and arguments without a slash are ignored.
                        switch (arg.Substring(1, arg.Length - 1).ToLowerInvariant())
                        {
                            case "reset":
                                PerformReset();
                                break;
                            case "uninstall":
                                PerformUninstall();
                                // Returns before later arguments are read, so no switch after
                                // /uninstall is acted on. All other switches fall through to
                                // return true.
                                return false;
                            case "portable":
                                PerformPortable();
                                break;
                            case "registry":
                                PerformRegistry();
                                break;
                            case "nofontscaling":
                                FormBase.NoFontScaling = true;
                                break;
                            case "smalldisplay":
                                FormBase.NoFontScaling = true;
                                Main.SmallLog = true;
                                break;
                        }
                    }

            return true;
        }

        private static void PerformReset()
        {
            ApplicationSettings.ApplicationSettings.Reset();
        }

        private static void PerformUninstall()
        {
            PerformReset();

            // Path.GetDirectoryName returns null for a null location, which ends uninstall after
            // the reset with nothing deleted.
            var location = Assembly.GetEntryAssembly()?.Location;
            var directory = Path.GetDirectoryName(location);
            if (directory == null)
                return;

            var translations = Path.Combine(directory, "Translations.csv");
            // The settings file shares the executable's base name, so a program named X.exe gives
            // X.ini in the same folder.
            var settings = Path.Combine(directory, Path.GetFileNameWithoutExtension(location) + ".ini");

            try
            {
                if (File.Exists(translations))
                    File.Delete(translations);
            }
            catch
            {
                // ignored
            }


            // The ping sends three echo requests to the local host, about two seconds, so this
            // process can exit and release its executable before DEL runs. Each command's output
            // and errors are discarded.
            var psii = new ProcessStartInfo("CMD.EXE",
                "/C PING 127.0.0.1 -n 3 > NUL 2> NUL" +
                " & DEL /Q /F \"" + location + "\" > NUL 2> NUL" +
                " & DEL /Q /F \"" + location + ".config\" > NUL 2> NUL" +
                " & DEL /Q /F \"" + settings + "\" > NUL 2> NUL")
            {
                WindowStyle = ProcessWindowStyle.Hidden
            };

            try
            {
                // A failure to start the shell is swallowed, like the translation file deletion
                // above, so neither step throws out of uninstall.
                Process.Start(psii)?.Dispose();
            }
            catch
            {
                // ignored
            }
        }

        private static void PerformPortable()
        {
            ApplicationSettings.ApplicationSettings.ChangeToPortable();
        }

        private static void PerformRegistry()
        {
            ApplicationSettings.ApplicationSettings.ChangeToRegistry();
        }
    }
}
