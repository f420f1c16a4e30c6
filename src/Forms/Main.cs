/*
 * Builds the main window and ties its panels to one settings store and one background worker tree.
 * Init registers every setting with its default, loads the stored values and copies each into the
 * panel properties of the same name by reflection. A change that a panel reports is stored and
 * copied to the other targets, and on close SaveSettings reads those properties back. OnLoad
 * scales the controls, fixes the window to the largest panel, then reads the translations before
 * the update check, which needs their date. The window keeps one fixed size except on the Modules
 * & Traces tab, where it may grow and its size is kept as a setting pair of its own.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.ApplicationSettings;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.RecentFiles;
using ElveBex.Classes.Translations;
using ElveBex.Classes.UpdateChecker;
using ElveBex.Components.Header;
using ElveBex.Components.TraceEditor;
using ElveBex.Panels;

namespace ElveBex.Forms
{
    /// <summary>
    /// The main window: a header with the product and a busy bar, the panels on tabs and the log
    /// below them. It loads the settings into the panels, hands a setting that one panel changes to
    /// the others, and saves them all on close.
    /// </summary>
    public class Main : FormBase
    {
        /// <summary>
        /// Set by /smalldisplay: the log shows fewer rows.
        /// </summary>
        public static bool SmallLog { get; set; }

        /// <summary>
        /// Every setting must be registered here by AddSettings before Load, since the names and
        /// defaults come from that registration.
        /// </summary>
        private readonly ApplicationSettings _settings = new ApplicationSettings();
        /// <summary>
        /// One list per setting name, made on first request, so every target with a property of
        /// that name gets the same RecentFilesList instance rather than separate copies of the
        /// stored text.
        /// </summary>
        private readonly Dictionary<string, RecentFilesList> _recentFilesLists = new Dictionary<string, RecentFilesList>();

        /// <summary>
        /// The worker that all panels' workers hang under; it drives the busy bar.
        /// </summary>
        private readonly BackgroundWorkerBase _backgroundWorker = new BackgroundWorkerBase();
        /// <summary>
        /// Reads the translation file in the background; its pre-completed event gives the list to
        /// the panels and then starts the update check.
        /// </summary>
        private readonly TranslationFileReaderComponent _translationFileReaderComponent = new TranslationFileReaderComponent();
        /// <summary>
        /// Also a child of _backgroundWorker, so its check shows on the busy bar.
        /// </summary>
        private readonly UpdateCheckerComponent _updateCheckerComponent = new UpdateCheckerComponent();

        private HeaderLabel headerLabel;
        private HeaderBusyBar headerBusyBar;
        private HeaderTabControl headerTabControl;
        private TabPage disassemblyAndChecksumsTabPage;
        private DisassemblyAndChecksums disassemblyAndChecksums;
        private TabPage modulesAndTracesTabPage;
        private ModulesAndTraces modulesAndTraces;
        private TabPage optionsTabPage;
        private Options options;
        private Components.Log.Log log;

        public Main()
        {
            // InitializeComponent must come first, because Init uses the panel fields it creates.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// A new array on each call, in tab order; SaveSettings relies on this order when it takes
        /// a setting from the first target that has it.
        /// </summary>
        private IEnumerable<PanelBase> Panels => new PanelBase[] { disassemblyAndChecksums, modulesAndTraces, options };

        /// <summary>
        /// The panels and the find dialog of Modules &amp; Traces take the settings named like their
        /// properties.
        /// </summary>
        private IEnumerable<object> SettingTargets => Panels.Append<object>(modulesAndTraces.TraceEditorFind);

        /// <summary>
        /// The panel on the selected tab, or the one that fills the window in full screen.
        /// </summary>
        private PanelBase SelectedPanel => Controls.OfType<PanelBase>().FirstOrDefault() ?? headerTabControl.SelectedTab?.Controls.OfType<PanelBase>().FirstOrDefault();

        /// <summary>
        /// Handlers are attached before LoadSettings, so any SettingUpdated a panel raises while
        /// its values are loaded is stored and passed on like a user change.
        /// </summary>
        private void Init()
        {
            Busy.BusyEvent += Busy_BusyEvent;
            _backgroundWorker.BackgroundWorkerStarted += BackgroundWorker_BackgroundWorkerStarted;
            _backgroundWorker.BackgroundWorkerStopped += BackgroundWorker_BackgroundWorkerStopped;

            _backgroundWorker.AddChild(_translationFileReaderComponent);
            _translationFileReaderComponent.BackgroundWorkerPreCompleted += TranslationFileReaderComponent_BackgroundWorkerPreCompleted;
            _backgroundWorker.AddChild(_updateCheckerComponent);

            disassemblyAndChecksums.InitParentBackgroundWorker(_backgroundWorker);
            options.InitParentBackgroundWorker(_backgroundWorker);
            // Modules & Traces hangs under the options panel's folder path checker rather than the
            // root, so its work is nested under that checker; options in turn is given the chassis
            // list reader of Modules & Traces.
            modulesAndTraces.InitParentBackgroundWorker(options.ZendavoExpertDatenFolderPathChecker);
            options.InitReturnBackgroundWorker(modulesAndTraces.ChassisListReader);
            modulesAndTraces.Fullscreen += ModulesAndTraces_Fullscreen;

            foreach (var panel in Panels)
                panel.SettingUpdated += Panel_SettingUpdated;

            // Order matters: names and defaults first, then the stored values over them, then
            // those values into the panels.
            AddSettings();
            _settings.Load();
            LoadSettings();
        }

        #region Settings

        private void AddSettings()
        {
            // A missing key gives an empty string, which also decides which default arguments are
            // used below.
            var customTextFileViewerPath = ConfigurationManager.AppSettings[Constants.CustomTextFileViewerPath] ?? string.Empty;

            AddSetting(Constants.Version, Constants.DefaultVersion);
            AddSetting(Constants.WindowPositionX, Constants.DefaultWindowPositionX);
            AddSetting(Constants.WindowPositionY, Constants.DefaultWindowPositionY);
            AddSetting(Constants.WindowMaximized, Constants.DefaultWindowMaximized);
            AddSetting(Constants.ModulesAndTracesWidth, Constants.DefaultModulesAndTracesWidth);
            AddSetting(Constants.ModulesAndTracesHeight, Constants.DefaultModulesAndTracesHeight);
            AddSetting(Constants.CheckForNewerVersion, Constants.DefaultCheckForNewerVersion);
            AddSetting(Constants.LastCheckedVersion, Constants.DefaultLastCheckedVersion);
            AddSetting(Constants.LastCheckedTranslations, Constants.DefaultLastCheckedTranslations);
            AddSetting(Constants.LastCheckForNewerVersion, Constants.DefaultLastCheckForNewerVersion);
            AddSetting(Constants.FindLast, Constants.DefaultFindLast);
            // The recent lists are built with this length, so it comes before them.
            AddSetting(Constants.MostRecentlyUsed, Constants.DefaultMostRecentlyUsed);
            AddSetting(Constants.ZendavoExpertDatenFolderPath, Constants.DefaultZendavoExpertDatenFolderPath);
            AddSetting(Constants.ZendavoExpertDatenFolderPathMostRecentlyUsed, Constants.DefaultZendavoExpertDatenFolderPathMostRecentlyUsed);
            AddSetting(Constants.ZendavoExpertWorkFolderPathFromIni, Constants.DefaultZendavoExpertWorkFolderPathFromIni);
            AddSetting(Constants.NfsDataFolderPath, Constants.DefaultNfsDataFolderPath);
            AddSetting(Constants.TraceFile1Path, Constants.DefaultTraceFile1Path);
            AddSetting(Constants.TraceFile1PathMostRecentlyUsed, Constants.DefaultTraceFile1PathMostRecentlyUsed);
            AddSetting(Constants.DatenFilePath, Constants.DefaultDatenFilePath);
            AddSetting(Constants.DatenFilePathMostRecentlyUsed, Constants.DefaultDatenFilePathMostRecentlyUsed);
            AddSetting(Constants.DisassembledDatenFilePath, Constants.DefaultDisassembledDatenFilePath);
            AddSetting(Constants.DisassembledDatenFilePathMostRecentlyUsed, Constants.DefaultDisassembledDatenFilePathMostRecentlyUsed);
            AddSetting(Constants.ZstChecksumFilePath, Constants.DefaultZstChecksumFilePath);
            AddSetting(Constants.ZstChecksumFilePathMostRecentlyUsed, Constants.DefaultZstChecksumFilePathMostRecentlyUsed);
            AddSetting(Constants.NfsChecksumFilePath, Constants.DefaultNfsChecksumFilePath);
            AddSetting(Constants.NfsChecksumFilePathMostRecentlyUsed, Constants.DefaultNfsChecksumFilePathMostRecentlyUsed);
            AddSetting(Constants.TextExportFolderPath, Constants.DefaultTextExportFolderPath);
            AddSetting(Constants.RememberLastChassis, Constants.DefaultRememberLastChassis);
            AddSetting(Constants.LastChassis, Constants.DefaultLastChassis);
            AddSetting(Constants.AutoDetectChassisModule, Constants.DefaultAutodetectChassisAndModule);
            AddSetting(Constants.ColorizeGroups, Constants.DefaultColorizeGroups);
            AddSetting(Constants.StrictFswPswTraceFileReading, Constants.DefaultStrictFswPswTraceFileReading);
            AddSetting(Constants.StrictNettodataTraceFileReading, Constants.DefaultStrictNettodataTraceFileReading);
            AddSetting(Constants.ModuleFunctionsExportTranslations, Constants.DefaultModuleFunctionsExportTranslations);
            AddSetting(Constants.ModuleFunctionsExportEcuData, Constants.DefaultModuleFunctionsExportEcuData);
            AddSetting(Constants.ModuleFunctionsExportOrderOptions, Constants.DefaultModuleFunctionsExportOrderOptions);
            AddSetting(Constants.TraceFunctionsExportTranslations, Constants.DefaultTraceFunctionsExportTranslations);
            AddSetting(Constants.TraceFunctionsExportEcuData, Constants.DefaultTraceFunctionsExportEcuData);
            AddSetting(Constants.TraceFunctionsExportOrderOptions, Constants.DefaultTraceFunctionsExportOrderOptions);
            AddSetting(Constants.DifferenceFunctionsExportTranslations, Constants.DefaultDifferenceFunctionsExportTranslations);
            AddSetting(Constants.DifferenceFunctionsExportEcuData, Constants.DefaultDifferenceFunctionsExportEcuData);
            AddSetting(Constants.DifferenceFunctionsExportOrderOptions, Constants.DefaultDifferenceFunctionsExportOrderOptions);
            AddSetting(Constants.FswPswTraceFunctionsQuickExport, Constants.DefaultFswPswTraceFunctionsQuickExport);
            AddSetting(Constants.NettodataTraceFunctionsQuickExport, Constants.DefaultNettodataTraceFunctionsQuickExport);
            AddSetting(Constants.LoadOrderOptions, Constants.DefaultLoadOrderOptions);
            AddSetting(Constants.HideFswPswNettodataTrace2, Constants.DefaultHideFswPswNettodataTrace2);
            AddSetting(Constants.EmptyManipulationFileOnExit, Constants.DefaultEmptyManipulationFileOnExit);
            AddSetting(Constants.RepeatWithoutConfirmation, Constants.DefaultRepeatWithoutConfirmation);
            AddSetting(Constants.NumeralSystem, Constants.DefaultNumeralSystem);
            // The text file viewer may also be named in ElveBex.exe.config.
            AddSetting(Constants.CustomTextFileViewerPath, customTextFileViewerPath);
            // The config value wins; without one, no configured viewer path picks
            // DefaultCustomTextFileViewerArguments1, and a configured path picks
            // DefaultCustomTextFileViewerArguments.
            AddSetting(Constants.CustomTextFileViewerArguments, ConfigurationManager.AppSettings[Constants.CustomTextFileViewerArguments] ??
                (customTextFileViewerPath == string.Empty ? Constants.DefaultCustomTextFileViewerArguments1 : Constants.DefaultCustomTextFileViewerArguments));
            AddSetting(Constants.FindKeywordLast, Constants.DefaultFindKeywordLast);
            AddSetting(Constants.FindKeywordMatch, Constants.DefaultFindKeywordMatch);
            AddSetting(Constants.FindKeywordLookInGroups, Constants.DefaultFindKeywordLookInGroups);
            AddSetting(Constants.FindKeywordLookInFunctions, Constants.DefaultFindKeywordLookInFunctions);
            AddSetting(Constants.FindKeywordLookInParameters, Constants.DefaultFindKeywordLookInParameters);
            AddSetting(Constants.FindKeywordLookInTranslations, Constants.DefaultFindKeywordLookInTranslations);
            AddSetting(Constants.FindDataLast, Constants.DefaultFindDataLast);
            AddSetting(Constants.FindDataMatch, Constants.DefaultFindDataMatch);
            AddSetting(Constants.FindAddressLast, Constants.DefaultFindAddressLast);
            AddSetting(Constants.FindAddressMatch, Constants.DefaultFindAddressMatch);
            AddSetting(Constants.FindOrderOptionLast, Constants.DefaultFindOrderOptionLast);
            AddSetting(Constants.FindOrderOptionMatch, Constants.DefaultFindOrderOptionMatch);
        }

        private void AddSetting(string name, object defaultValue)
        {
            _settings.AddValue(name, defaultValue, true);
        }

        /// <summary>
        /// Each panel property named like a setting gets its value: a recent list is built from its
        /// lines, an enumeration from its name.
        /// </summary>
        private void LoadSettings()
        {
            // Every setting is offered to every target; where a target has no property of that
            // name, GetPanelValue returns null and SetPanelProperty does nothing.
            foreach (var setting in _settings)
                foreach (var panel in SettingTargets)
                    SetPanelProperty(panel, setting.Name, GetPanelValue(setting.Name, panel.GetType().GetProperty(setting.Name)?.PropertyType));

            // Log holds these as static values, not as properties of a setting target, so they are
            // set here directly.
            Components.Log.Log.CustomTextFileViewerPath = _settings.GetValueString(Constants.CustomTextFileViewerPath);
            Components.Log.Log.CustomTextFileViewerArguments = _settings.GetValueString(Constants.CustomTextFileViewerArguments);

            // Loading a value that the check box already shows raises no change, so the warnings
            // are given here.
            options.StrictFswPswTraceFileReadingWarning(_settings.GetValueBoolean(Constants.StrictFswPswTraceFileReading));
            options.StrictNettodataTraceFileReadingWarning(_settings.GetValueBoolean(Constants.StrictNettodataTraceFileReading));

            // A saved position of (0, 0) counts as none: the CenterScreen start from
            // InitializeComponent stays, so a window saved at exactly the top-left corner opens
            // centred.
            var x = _settings.GetValueInteger(Constants.WindowPositionX);
            var y = _settings.GetValueInteger(Constants.WindowPositionY);
            if (x != 0 || y != 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(x, y);
            }

            // Only a true value changes the state; otherwise the window opens in normal state.
            if (_settings.GetValueBoolean(Constants.WindowMaximized))
                WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// A null type means the target has no property of that name, and the null result is
        /// skipped by SetPanelProperty.
        /// </summary>
        private object GetPanelValue(string name, Type type)
        {
            if (type == null)
                return null;

            if (type == typeof(RecentFilesList))
            {
                if (!_recentFilesLists.TryGetValue(name, out var recentFilesList))
                {
                    // The length is clamped to 0 through MaximumMostRecentlyUsed: a stored -3
                    // gives 0, and a value above the maximum gives the maximum.
                    recentFilesList = new RecentFilesList(_settings.GetValueString(name),
                        Math.Max(0, Math.Min(Constants.MaximumMostRecentlyUsed, _settings.GetValueInteger(Constants.MostRecentlyUsed))));
                    _recentFilesLists.Add(name, recentFilesList);
                }

                return recentFilesList;
            }

            // Enum.ToObject boxes the value as the property's own enum type, so it passes the
            // IsInstanceOfType check in SetPanelProperty.
            if (type.IsEnum)
                return Enum.ToObject(type, _settings.GetValueEnum(name, type));

            // The stored value goes through unchanged; if its type does not fit the property,
            // SetPanelProperty skips it and the panel keeps its own value. Single throws if the
            // name is absent or appears twice.
            return _settings.Single(setting => setting.Name == name).Value;
        }

        private static void SetPanelProperty(object panel, string name, object value)
        {
            var property = panel.GetType().GetProperty(name);

            // Missing or read-only properties, null values and values of another type are all
            // skipped, so null is never written to a panel.
            if (property != null && property.CanWrite && value != null && property.PropertyType.IsInstanceOfType(value))
                property.SetValue(panel, value);
        }

        /// <summary>
        /// The setting's value is taken from the first panel that has it.
        /// </summary>
        private void SaveSettings()
        {
            foreach (var setting in _settings)
            {
                // Targets are checked in Panels order, then the find dialog; targets sharing a
                // setting are kept equal by Panel_SettingUpdated, so taking the first loses
                // nothing.
                var panel = SettingTargets.FirstOrDefault(item => item.GetType().GetProperty(setting.Name)?.CanRead == true);
                if (panel == null)
                    continue;

                var value = panel.GetType().GetProperty(setting.Name).GetValue(panel);
                // Recent lists and enums are stored as their text, the form that GetPanelValue
                // reads back on the next load.
                _settings.SetValue(setting.Name, value is RecentFilesList || value is Enum ? value.ToString() : value);
            }

            // The window values below are written after the panel values, so they replace any
            // panel property of the same name.
            SaveModulesAndTracesSize();
            // Dates are stored as yyyyMMdd integers, with DateTime.MinValue stored as 0.
            _settings.SetValue(Constants.LastCheckForNewerVersion, ToDateValue(_updateCheckerComponent.LastCheckForNewerVersion));
            _settings.SetValue(Constants.LastCheckedVersion, _updateCheckerComponent.LastCheckedVersion);
            _settings.SetValue(Constants.LastCheckedTranslations, ToDateValue(_updateCheckerComponent.LastCheckedTranslations));
            _settings.SetValue(Constants.Version, AssemblyInfo.Version.ToString());
            _settings.SetValue(Constants.WindowMaximized, WindowState == FormWindowState.Maximized);
            // When the window is maximised or minimised, Bounds is not its normal rectangle;
            // RestoreBounds is, so the next start reopens there.
            var bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            _settings.SetValue(Constants.WindowPositionX, bounds.X);
            _settings.SetValue(Constants.WindowPositionY, bounds.Y);

            _settings.Save();
        }

        /// <summary>
        /// Stores the setting that a panel changed and hands it to the other panels.
        /// </summary>
        private void Panel_SettingUpdated(object sender, SettingUpdatedEventArgs e)
        {
            // Stored at once, so a setting that no target property holds still keeps the change
            // for the next save.
            _settings.SetValue(e.Name, e.Value);

            // The sender already holds the value and is skipped.
            foreach (var panel in SettingTargets.Where(panel => panel != sender))
                SetPanelProperty(panel, e.Name, e.Value);

            // Log is not a setting target, so its static viewer values are updated by name here.
            if (e.Name == Constants.CustomTextFileViewerPath)
                Components.Log.Log.CustomTextFileViewerPath = (string)e.Value;
            else if (e.Name == Constants.CustomTextFileViewerArguments)
                Components.Log.Log.CustomTextFileViewerArguments = (string)e.Value;
        }

        #endregion

        #region Start and close

        protected override void OnLoad(EventArgs e)
        {
            // ScaleControls wraps the base load, so the font is set before it and oversized user
            // controls are grown after it; FitPanels must come after, since it measures the scaled
            // panels.
            ScaleControls(() => base.OnLoad(e));
            FitPanels();

            // The check for a newer version waits for the translations, whose date it compares.
            if (File.Exists(new TranslationFileReaderArgument().FilePath))
                _translationFileReaderComponent.Read();
            else
                CheckForNewerVersion(DateTime.MinValue);

            // The translation read runs in the background, so panels may be initialized before
            // their TranslationList arrives.
            foreach (var panel in Panels)
                panel.Initialized();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus and the ready call wait for OnShown, when the window is visible.
            SelectedPanel?.HandleFocus();

            foreach (var panel in Panels)
                panel.InitializedAndReady();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs first so its handlers may cancel; the manipulation file is only
            // emptied when nobody did.
            base.OnFormClosing(e);

            // An FSW_PSW.MAN that could not be emptied keeps the window open.
            if (!e.Cancel && options.EmptyManipulationFileOnExit)
                e.Cancel = modulesAndTraces.EmptyManipulationFile(false);

            // A cancelled close saves nothing.
            if (!e.Cancel)
                SaveSettings();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Busy's event is static, so without this the form stays subscribed after closing; any
            // running background work is then cancelled.
            Busy.BusyEvent -= Busy_BusyEvent;
            _backgroundWorker.Cancel();

            base.OnFormClosed(e);
        }

        private void TranslationFileReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A missing result or one of another type gives an empty list, so panels are never
            // handed null.
            var translationList = (e.Result as TranslationFileReaderResult)?.TranslationList ?? new TranslationList();

            foreach (var panel in Panels)
                panel.TranslationList = translationList;

            CheckForNewerVersion(translationList?.LastModified ?? DateTime.MinValue);
        }

        private void CheckForNewerVersion(DateTime currentTranslations)
        {
            // The stored yyyyMMdd integers are turned back into dates with ToDate, and 0 becomes
            // DateTime.MinValue.
            _updateCheckerComponent.Read(options.CheckForNewerVersion, ToDate(_settings.GetValueInteger(Constants.LastCheckForNewerVersion)),
                _settings.GetValueString(Constants.LastCheckedVersion), ToDate(_settings.GetValueInteger(Constants.LastCheckedTranslations)), currentTranslations);
        }

        /// <summary>
        /// A date is kept as yyyyMMdd; 0 is none.
        /// </summary>
        private static DateTime ToDate(int value)
        {
            // 0 gives the text "0", which does not match the pattern, so it yields
            // DateTime.MinValue; so does any integer that is not a real date, for example one
            // whose month digits are 13.
            return DateTime.TryParseExact(value.ToString(CultureInfo.InvariantCulture), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
        }

        private static int ToDateValue(DateTime date)
        {
            // The inverse of ToDate: DateTime.MinValue becomes 0, and ToDate turns 0 back into
            // DateTime.MinValue, so the none value survives a save and load.
            return date == DateTime.MinValue ? 0 : int.Parse(date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        #endregion

        #region Header, tabs and keys

        private void BackgroundWorker_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            // Any child start marks the application busy.
            Busy.Start();
        }

        private void BackgroundWorker_BackgroundWorkerStopped(object sender, BackgroundWorkerStoppedEventArgs e)
        {
            // Busy stops only when no child is still running, so with two overlapping jobs the bar
            // keeps moving until the second one ends.
            if (!_backgroundWorker.IsChildRunning)
                Busy.Stop();
        }

        private void Busy_BusyEvent(object obj, Busy.BusyEventArgs e)
        {
            if (e.Busy)
                headerBusyBar.Start();
            else
                headerBusyBar.Stop();
        }

        private void HeaderLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start may return null when no new process is started; any process it
                // returns is disposed at once, and a failure to open the site is ignored.
                Process.Start(Constants.ApplicationWebsiteUrl)?.Dispose();
            }
            catch
            {
                // ignored
            }
        }

        private void HeaderTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FitTab first records the Modules & Traces size while the window can still grow, then
            // sizes the window for the new tab.
            FitTab();
            SelectedPanel?.HandleFocus();
        }

        /// <summary>
        /// In full screen the Modules &amp; Traces panel fills the window alone: header, tabs and log
        /// are hidden.
        /// </summary>
        private void ModulesAndTraces_Fullscreen(object sender, FullscreenEventArgs e)
        {
            // Only a Toggle while the panel still sits on its tab enters full screen; any other
            // action, or a Toggle while it already fills the window, returns it to the tab.
            var fullscreen = e.Action == FullscreenActions.Toggle && modulesAndTraces.Parent == modulesAndTracesTabPage;

            // Layout is suspended so the move and the visibility changes are laid out once.
            SuspendLayout();
            (fullscreen ? (Control)this : modulesAndTracesTabPage).Controls.Add(modulesAndTraces);
            headerLabel.Visible = headerBusyBar.Visible = headerTabControl.Visible = log.Visible = !fullscreen;
            modulesAndTraces.SetFullscreen(fullscreen);
            ResumeLayout();
        }

        /// <summary>
        /// Key presses go to the panel on the selected tab, with the focused control as sender.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees keys before the focused
            // control.
            base.OnKeyDown(e);

            // Follows ActiveControl down through nested containers, for example form to panel to a
            // text box in it, and stops at a non-container or a container with nothing active.
            Control focused = this;
            while (focused is ContainerControl container && container.ActiveControl != null)
                focused = container.ActiveControl;

            SelectedPanel?.ShortcutKey(focused, e);
        }

        #endregion

        /// <summary>
        /// Dock is applied in reverse order of adding, so headerLabel docks at the top first, the
        /// busy bar under it, the log at the bottom, and the tab control fills the rest. Automatic
        /// scaling is off; ScaleControls does the scaling. SmallLog must be set before this runs,
        /// since it picks the log's row count here.
        /// </summary>
        private void InitializeComponent()
        {
            headerLabel = new HeaderLabel();
            headerBusyBar = new HeaderBusyBar();
            headerTabControl = new HeaderTabControl();
            disassemblyAndChecksumsTabPage = new TabPage();
            disassemblyAndChecksums = new DisassemblyAndChecksums();
            modulesAndTracesTabPage = new TabPage();
            modulesAndTraces = new ModulesAndTraces();
            optionsTabPage = new TabPage();
            options = new Options();
            log = new Components.Log.Log();
            headerTabControl.SuspendLayout();
            SuspendLayout();
            //
            // headerLabel
            //
            headerLabel.Dock = DockStyle.Top;
            headerLabel.Height = 20;
            headerLabel.Name = "headerLabel";
            headerLabel.Padding = new Padding(4, 0, 0, 0);
            headerLabel.Text = AssemblyInfo.Product + " " + AssemblyInfo.Version.ToString(3) + Constants.Beta;
            headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            headerLabel.LinkClicked += HeaderLabel_LinkClicked;
            //
            // headerBusyBar
            //
            headerBusyBar.Dock = DockStyle.Top;
            headerBusyBar.Height = 4;
            headerBusyBar.Name = "headerBusyBar";
            //
            // disassemblyAndChecksums
            //
            disassemblyAndChecksums.Name = "disassemblyAndChecksums";
            //
            // disassemblyAndChecksumsTabPage
            //
            disassemblyAndChecksumsTabPage.Controls.Add(disassemblyAndChecksums);
            disassemblyAndChecksumsTabPage.Name = "disassemblyAndChecksumsTabPage";
            disassemblyAndChecksumsTabPage.Padding = new Padding(3);
            disassemblyAndChecksumsTabPage.Text = "Disassembly && Checksums";
            disassemblyAndChecksumsTabPage.UseVisualStyleBackColor = true;
            //
            // modulesAndTraces
            //
            modulesAndTraces.Name = "modulesAndTraces";
            //
            // modulesAndTracesTabPage
            //
            modulesAndTracesTabPage.Controls.Add(modulesAndTraces);
            modulesAndTracesTabPage.Name = "modulesAndTracesTabPage";
            modulesAndTracesTabPage.Padding = new Padding(3);
            modulesAndTracesTabPage.Text = "Modules && Traces";
            modulesAndTracesTabPage.UseVisualStyleBackColor = true;
            //
            // options
            //
            options.Name = "options";
            //
            // optionsTabPage
            //
            optionsTabPage.Controls.Add(options);
            optionsTabPage.Name = "optionsTabPage";
            optionsTabPage.Padding = new Padding(3);
            optionsTabPage.Text = "Options";
            optionsTabPage.UseVisualStyleBackColor = true;
            //
            // headerTabControl
            //
            headerTabControl.Controls.Add(disassemblyAndChecksumsTabPage);
            headerTabControl.Controls.Add(modulesAndTracesTabPage);
            headerTabControl.Controls.Add(optionsTabPage);
            headerTabControl.Dock = DockStyle.Fill;
            headerTabControl.Name = "headerTabControl";
            headerTabControl.SelectedIndexChanged += HeaderTabControl_SelectedIndexChanged;
            //
            // log
            //
            log.Dock = DockStyle.Bottom;
            log.Name = "log";
            log.SetRows(SmallLog ? Constants.LogRowsSmallDisplay : Constants.LogRows);
            //
            // Main
            //
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(headerTabControl);
            Controls.Add(log);
            Controls.Add(headerBusyBar);
            Controls.Add(headerLabel);
            FormBorderStyle = FormBorderStyle.Sizable;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "Main";
            StartPosition = FormStartPosition.CenterScreen;
            Text = AssemblyInfo.Product;
            headerTabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The controls scale to the message box font. Mono scales the parts of a user control once
        /// more than the control itself, and keeps minimum and maximum sizes as designed, which
        /// clips the parts: such a control grows to hold them.
        /// </summary>
        private void ScaleControls(Action load)
        {
            // The font is set before the load runs, so the load already takes place with it.
            Font = DialogFormBase.MessageBoxFont;
            load();

            // Only user controls with parts and a non-zero size are handled; a zero width or
            // height would divide by zero below.
            foreach (var control in Descendants(this).OfType<UserControl>().Where(control => control.HasChildren && control.Width > 0 && control.Height > 0))
            {
                var parts = control.Controls.Cast<Control>().ToList();
                // Each axis factor is the furthest part edge over the control's size, never below
                // 1, so controls only grow: parts reaching 330 in a 300-wide control give 1.1,
                // parts reaching 180 in a 200-high one give 1.
                var factor = new SizeF(Math.Max(1, (float)parts.Max(part => part.Right) / control.Width), Math.Max(1, (float)parts.Max(part => part.Bottom) / control.Height));
                // Maximum and minimum sizes grow by the same factor; a zero limit stays zero. Size
                // is set last, within the new limits.
                control.MaximumSize = Size.Round(new SizeF(control.MaximumSize.Width * factor.Width, control.MaximumSize.Height * factor.Height));
                control.MinimumSize = Size.Round(new SizeF(control.MinimumSize.Width * factor.Width, control.MinimumSize.Height * factor.Height));
                control.Size = Size.Round(new SizeF(control.Width * factor.Width, control.Height * factor.Height));
            }
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Lazy, depth-first, each control before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(control => new[] { control }.Concat(Descendants(control)));
        }

        /// <summary>
        /// The window fits the largest panel as it stands after scaling, and keeps that size; then
        /// the panels fill their tabs.
        /// </summary>
        private void FitPanels()
        {
            // Width and height are maxima taken separately, so they may come from different
            // panels.
            var panelSize = new Size(Panels.Max(panel => panel.Width), Panels.Max(panel => panel.Height));
            // The difference between the tab control's size and its DisplayRectangle is the room
            // for the tab strip and borders.
            var page = headerTabControl.DisplayRectangle;

            // The old limits are cleared first, or they would clamp the new ClientSize.
            MinimumSize = MaximumSize = Size.Empty;
            // For a widest panel of 600, a page padding of 6 and a tab control 620 wide with a
            // display area 612 wide, the client width is 600 + 6 + 8 = 614; the height adds the
            // header label, the busy bar and the log.
            ClientSize = new Size(panelSize.Width + optionsTabPage.Padding.Horizontal + headerTabControl.Width - page.Width,
                headerLabel.Height + headerBusyBar.Height + panelSize.Height + optionsTabPage.Padding.Vertical + headerTabControl.Height - page.Height + log.Height);
            // Equal limits fix the window at this size; an empty MaximumSize is later the sign
            // that it may grow.
            MinimumSize = MaximumSize = Size;

            // Panels are only docked after measuring, since Fill makes them take the tab's size
            // instead of their own.
            foreach (var panel in Panels)
                panel.Dock = DockStyle.Fill;

            FitTab();
        }

        /// <summary>
        /// On the Modules &amp; Traces tab the window may grow and takes the size it had there last;
        /// on the other tabs it keeps the fitted size.
        /// </summary>
        private void FitTab()
        {
            // Runs before any change, so the size still belongs to the tab that is being left.
            SaveModulesAndTracesSize();

            // On Modules & Traces the limit is lifted and the stored size is used, never below the
            // fitted size: a stored 0 by 0 gives the fitted size. Other tabs lock the window back
            // to its fitted size.
            if (SelectedPanel == modulesAndTraces)
            {
                // An empty maximum size may take the minimum size with it.
                var minimumSize = MinimumSize;
                MaximumSize = Size.Empty;
                MinimumSize = minimumSize;
                Size = new Size(Math.Max(minimumSize.Width, _settings.GetValueInteger(Constants.ModulesAndTracesWidth)),
                    Math.Max(minimumSize.Height, _settings.GetValueInteger(Constants.ModulesAndTracesHeight)));
            }
            else
                Size = MaximumSize = MinimumSize;
        }

        /// <summary>
        /// While the window may grow, its size is that of the Modules &amp; Traces tab.
        /// </summary>
        private void SaveModulesAndTracesSize()
        {
            // A non-empty maximum means the fixed size of another tab, which is not stored.
            if (!MaximumSize.IsEmpty)
                return;

            // When maximised or minimised, RestoreBounds gives the normal-state size that the next
            // visit should restore.
            var size = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;
            _settings.SetValue(Constants.ModulesAndTracesWidth, size.Width);
            _settings.SetValue(Constants.ModulesAndTracesHeight, size.Height);
        }
    }
}
