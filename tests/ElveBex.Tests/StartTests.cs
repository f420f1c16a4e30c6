/*
 * Checks the start-up switches and the saved settings. MainWindow is started with "/reset" for
 * defaults and started again without it to see what was saved. ResetOrUninstall.Check is called
 * directly to test how switches are read. The static flags it sets are reset around that test. The
 * portable test writes settings through an ApplicationSettings built by NewSettings and loads them
 * back from the ini file. It ends with "/reset" so the file is empty.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using ElveBex.Classes;
using ElveBex.Classes.ApplicationSettings;
using ElveBex.Forms;
using ElveBex.Panels;
using ElveBex.Tests.Helpers;
using Xunit;

namespace ElveBex.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The DATEN folder is checked at start (the default one is not there) and when chosen in
        /// the Options panel; it, the other options and the window's position are there again at
        /// the next start.
        /// </summary>
        [Fact]
        public void DatenFolderAndWindowPositionAreSavedAndLoaded()
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var daten = Path.Combine(folder.Path, "DATEN");
                    Directory.CreateDirectory(daten);

                    // With "/reset" the options start at their defaults, so strict FSW/PSW reading
                    // is on and the most recently used count is the default.
                    var main = MainWindow.Start("/reset");
                    var options = main.Find<Options>("options");
                    Assert.True(options.StrictFswPswTraceFileReading);
                    Assert.Equal(Constants.DefaultMostRecentlyUsed, options.MostRecentlyUsed);

                    // The log line comes from the start's check of the default DATEN folder, so
                    // the test waits for it.
                    Ui.WaitFor(() => main.Log().Any(line => line.StartsWith("Could not open ZENDAVO Expert DATEN folder")));

                    // CheckPath sets the folder as if it were chosen in the box. The stored path
                    // gains a trailing separator.
                    options.Find<Components.PathTextBox.OpenFolderPathTextBox>("zendavoExpertDatenFolderPathOpenFolderPathTextBox").CheckPath(daten);
                    Ui.WaitFor(() => options.ZendavoExpertDatenFolderPath == daten + Path.DirectorySeparatorChar);
                    // Strict nettodata reading is turned off so the next start must both load it
                    // and log a warning about it.
                    options.StrictNettodataTraceFileReading = false;
                    main.Location = new Point(40, 30);
                    main.Close();

                    // This start runs without "/reset", so the saved settings are loaded.
                    main = MainWindow.Start();
                    options = main.Find<Options>("options");
                    Assert.Equal(daten + Path.DirectorySeparatorChar, options.ZendavoExpertDatenFolderPath);
                    Assert.False(options.StrictNettodataTraceFileReading);
                    Assert.Contains("Strict nettodata reading is disabled in the options!", main.Log());
                    Assert.Equal(new Point(40, 30), main.Location);
                    main.Close();
                }
            });
        }

        /// <summary>
        /// Text file viewer arguments typed into Options are handed to the log when the box is
        /// left.
        /// </summary>
        [Fact]
        public void TextFileViewerArgumentsTakeEffectWhenLeft()
        {
            Ui.Run(() =>
            {
                using (var folder = new TestFolder())
                {
                    var main = MainWindow.Start("/reset");
                    var options = main.Find<Options>("options");
                    // An empty viewer.sh chosen as the viewer makes the arguments box editable,
                    // which the next wait checks.
                    options.Find<Components.PathTextBox.OpenFilePathTextBox>("customTextFileViewerPathTextBox").CheckPath(folder.WriteText("viewer.sh", string.Empty));
                    var arguments = options.Find<Components.LabelTextBox.LabelTextBox>("customTextFileViewerArgumentsLabelTextBox");
                    Ui.WaitFor(() => !arguments.ReadOnly);

                    arguments.Text = "open \"%1\" ro";
                    // OnLeave is protected, so it is invoked through reflection to act as leaving
                    // the box. The arguments reach the log's static property only then.
                    typeof(System.Windows.Forms.Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(arguments, new object[] { System.EventArgs.Empty });
                    Assert.Equal("open \"%1\" ro", Components.Log.Log.CustomTextFileViewerArguments);
                    main.Close();
                }
            });
        }

        /// <summary>
        /// Switches are read in order and in any case; /uninstall stops the start and the switches
        /// after it; /smalldisplay also turns font scaling off.
        /// </summary>
        [Fact]
        public void SwitchesOfResetOrUninstall()
        {
            // These static flags are set false before the checks and again after them, so other
            // tests start from the same values.
            FormBase.NoFontScaling = false;
            Main.SmallLog = false;

            // Check returns false and sets no flag, because /smalldisplay comes after /UNINSTALL.
            Assert.False(ResetOrUninstall.Check(new[] { "/nothing", "/UNINSTALL", "/smalldisplay" }));
            Assert.False(FormBase.NoFontScaling || Main.SmallLog);

            // "smalldisplay" without a slash and a lone "/" do not count as switches.
            // "/SmallDisplay" in mixed case sets both flags, and Check returns true so the start
            // goes on.
            Assert.True(ResetOrUninstall.Check(new[] { "smalldisplay", "/", "/SmallDisplay" }));
            Assert.True(FormBase.NoFontScaling && Main.SmallLog);

            FormBase.NoFontScaling = false;
            Main.SmallLog = false;
        }

        /// <summary>
        /// /portable keeps the settings in an ini file beside the program; its values, escaped
        /// there, come back with their types (a text ending in a space too), and /reset empties it.
        /// </summary>
        [Fact]
        public void PortableSettingsRoundTrip()
        {
            // The ini file sits beside the program's assembly with the extension changed to .ini.
            var ini = Path.ChangeExtension(typeof(Constants).Assembly.Location, ".ini");
            ResetOrUninstall.Check(new[] { "/reset" });
            // The file is deleted after the reset, so "/portable" must create it again.
            File.Delete(ini);
            Assert.True(ResetOrUninstall.Check(new[] { "/portable" }));
            Assert.True(File.Exists(ini));

            var settings = NewSettings();
            settings.Load();
            // A new file gives back the registered default for the DATEN folder.
            Assert.Equal(@"C:\NCSEXPER\DATEN\", settings.GetValueString(Constants.ZendavoExpertDatenFolderPath));
            // Backslashes, quotes, spaces and "=" must survive the escaping in the file.
            settings.SetValue(Constants.ZendavoExpertDatenFolderPath, "C:\\a b\\\"c\" = d\\");
            settings.SetValue(Constants.MostRecentlyUsed, 7);
            settings.SetValue(Constants.RememberLastChassis, false);
            settings.SetValue(Constants.NumeralSystem, "Binary");
            // The trailing space must come back as well.
            settings.SetValue(Constants.CustomTextFileViewerArguments, "\"%1\" ");
            settings.Save();

            settings = NewSettings();
            settings.Load();
            Assert.Equal("C:\\a b\\\"c\" = d\\", settings.GetValueString(Constants.ZendavoExpertDatenFolderPath));
            Assert.Equal(7, settings.GetValueInteger(Constants.MostRecentlyUsed));
            Assert.False(settings.GetValueBoolean(Constants.RememberLastChassis));
            Assert.Equal((int)NumeralSystems.Binary, settings.GetValueEnum(Constants.NumeralSystem, typeof(NumeralSystems)));
            Assert.Equal("\"%1\" ", settings.GetValueString(Constants.CustomTextFileViewerArguments));
            // Reading the integer value as a boolean must throw.
            Assert.ThrowsAny<System.Exception>(() => settings.GetValueBoolean(Constants.MostRecentlyUsed));

            ResetOrUninstall.Check(new[] { "/reset" });
            // "/reset" leaves the ini file in place but empties it to zero bytes.
            Assert.Equal(0, new FileInfo(ini).Length);
        }

        /// <summary>
        /// Registers the five values the test writes, each with its default, so Load and the
        /// getters can find them.
        /// </summary>
        private static ApplicationSettings NewSettings()
        {
            var settings = new ApplicationSettings();
            settings.AddValue(Constants.ZendavoExpertDatenFolderPath, Constants.DefaultZendavoExpertDatenFolderPath, true);
            settings.AddValue(Constants.MostRecentlyUsed, Constants.DefaultMostRecentlyUsed, true);
            settings.AddValue(Constants.RememberLastChassis, Constants.DefaultRememberLastChassis, true);
            settings.AddValue(Constants.NumeralSystem, Constants.DefaultNumeralSystem, true);
            settings.AddValue(Constants.CustomTextFileViewerArguments, Constants.DefaultCustomTextFileViewerArguments, true);
            return settings;
        }
    }
}
