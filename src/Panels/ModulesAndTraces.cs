/*
 * Drives a panel where the user picks a data folder, a chassis, a module and up to two trace
 * files, and shows the resulting function, trace or difference list in a tree view with a details
 * panel. Each stage is a background reader whose PreCompleted handler checks what is loaded and
 * starts the next: chassis list, chassis configuration, module, keyword and option lists, function
 * list, trace 1 functions, and with trace 2 a difference list. Init links these readers as parents
 * and children, and the ..._ReadOnly helpers lock or unlock controls stage by stage. Menu buttons
 * and shortcut keys start exports, module update and restore; writer completions re-enable the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Chassis;
using ElveBex.Classes.ChassisConfiguration;
using ElveBex.Classes.Differences;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.FilterModules;
using ElveBex.Classes.Formulas;
using ElveBex.Classes.Functions;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;
using ElveBex.Classes.Options;
using ElveBex.Classes.PathCheckers;
using ElveBex.Classes.RecentFiles;
using ElveBex.Classes.RestoreModule;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Classes.UpdateModule;
using ElveBex.Components.Custom;
using ElveBex.Components.Find;
using ElveBex.Components.Find.Enumerations;
using ElveBex.Components.HexTraces;
using ElveBex.Components.ListDropDown;
using ElveBex.Components.Log;
using ElveBex.Components.PathDialog;
using ElveBex.Components.TraceEditor;
using ElveBex.Forms;

namespace ElveBex.Panels
{
    /// <summary>
    /// State lives mostly in the reader components: each IsSet... flag says whether a stage's list
    /// is loaded, and the handlers below re-check those flags instead of tracking a stage number of
    /// their own. Plain auto-property settings are only read when a reader starts or a menu opens;
    /// properties with bodies push their value into controls as soon as they are set.
    /// </summary>
    public sealed class ModulesAndTraces : PanelBase
    {
        #region Public

        /// <summary>
        /// Only compared with zero here: a positive value adds the Load Recent and Compare Recent
        /// submenus to both trace path menus; zero or a negative value hides them.
        /// </summary>
        public int MostRecentlyUsed {get; set;}

        /// <summary>
        /// Gates the LastChassis getter; while false, the chassis list completion handler finds no
        /// chassis to reselect after a list load.
        /// </summary>
        public bool RememberLastChassis {get; set;}

        private string _lastChassis;
        public string LastChassis
        {
            get
            {
                // The backing field is written on every chassis selection even while remembering
                // is off, so switching RememberLastChassis on later exposes the latest choice at
                // once.
                return RememberLastChassis ? _lastChassis : null;
            }
            set
            {
                _lastChassis = value;
            }
        }

        /// <summary>
        /// When set, a loaded trace 1 file name such as X12-MOD.C1F.TRC can pick the chassis and
        /// module; see AutomaticChassisAndModuleSelection for the name pattern.
        /// </summary>
        public bool AutoDetectChassisModule {get; set;}

        /// <summary>
        /// Clears both trace paths when the user changes chassis or module; changes made by
        /// automatic selection skip the clearing so the trace that caused the detection stays
        /// loaded.
        /// </summary>
        public bool ClearTraceFilesUponChassisModuleChange {get; set;}

        /// <summary>
        /// This and StrictNettodataTraceFileReading are passed to every trace 1 and trace 2
        /// function read; a change takes effect on the next read, not on lists already loaded.
        /// </summary>
        public bool StrictFswPswTraceFileReading {get; set;}

        public bool StrictNettodataTraceFileReading {get; set;}

        public NumeralSystems NumeralSystem
        {
            get
            {
                // The details panel owns the numeral system; DataUpdated parses typed data in it
                // and the Ctrl+B and Ctrl+Shift+B shortcuts toggle it.
                return this.traceDetailsPanel.NumeralSystem;
            }
            set
            {
                this.traceDetailsPanel.NumeralSystem = value;
            }
        }

        public bool ColorizeGroups
        {
            get
            {
                // Pure pass-through to the tree view; nothing else in this panel reads the value.
                return this.traceTreeView.ColorizeGroups;
            }
            set
            {
                this.traceTreeView.ColorizeGroups = value;
            }
        }

        private bool _loadOrderOptions;
        public bool LoadOrderOptions
        {
            get
            {
                return _loadOrderOptions;
            }
            set
            {
                // Loading or dropping the option lists only happens on a real change, so setting
                // the same value again does not restart readers; the forwarding at the end still
                // runs on every set.
                if (_loadOrderOptions != value)
                {
                    _loadOrderOptions = value;

                    // Without a chassis configuration there is nothing to load yet; when the
                    // configuration arrives, its completion handler reads this flag and starts or
                    // clears the option reads itself.
                    if (this.chassisConfigurationReaderComponent.IsSetChassisConfiguration)
                    {
                        if (value)
                        {
                            // Each of the two option lists is read only if it is not already
                            // loaded; locking the filter button and its children keeps the module
                            // stage closed until ModuleListAndKeywordListRead sees both lists and
                            // unlocks it.
                            if (!this.optionKeywordListReaderComponent.IsSetKeywordList)
                            {
                                this.optionKeywordListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Asw);
                                ChassisFunctionsMenuButton_ReadOnly(true);
                            }
                            
                            if (!this.optionListReaderComponent.IsSetOptionList)
                            {
                                this.optionListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.CvtName);
                                ChassisFunctionsMenuButton_ReadOnly(true);
                            }
                        }
                        else
                        {
                            // A running read is cancelled rather than cleared; its PreCompleted
                            // handler treats that cancellation as a go-ahead and calls
                            // ModuleListAndKeywordListRead, which no longer needs option lists
                            // once this flag is false.
                            if (this.optionKeywordListReaderComponent.IsRunning)
                            {
                                this.optionKeywordListReaderComponent.Cancel();
                            }
                            else
                            {
                                this.optionKeywordListReaderComponent.Clear();
                            }
                            
                            if (this.optionListReaderComponent.IsRunning)
                            {
                                this.optionListReaderComponent.Cancel();
                            }
                            else
                            {
                                this.optionListReaderComponent.Clear();
                            }
                            
                            // Rereads the function list without order options when the module and
                            // keyword lists are already present; if any are still missing the gate
                            // inside returns without doing anything.
                            ModuleListAndKeywordListRead();
                        }
                    }
                }
                
                // Forwarded even when the value did not change, so the tree, the details panel and
                // the find window always agree with the property.
                this.traceTreeView.LoadOrderOptions       = value;
                this.traceDetailsPanel.LoadOrderOptions   = value;
                this.TraceEditorFind.EnableFindOrderOption(value);
            }
        }

        private bool _hideFswPswNettodataTrace2;
        public bool HideFswPswNettodataTrace2
        {
            get
            {
                return _hideFswPswNettodataTrace2;
            }
            set
            {
                // The guard keeps a repeated set from shifting the layout twice, which would
                // otherwise move the tree by another row each time.
                if (_hideFswPswNettodataTrace2 != value)
                {
                    _hideFswPswNettodataTrace2 = value;
                    
                    // Distance is the vertical step between the two trace path boxes: with the
                    // designer layout 96 - 72 = 24 pixels.
                    int distance = this.traceFile2OpenFilePathTextBox.Top - this.traceFile1OpenFilePathTextBox.Top;
                    // Hiding removes one row: the group box shrinks by 24, and the tree moves up
                    // 24 and grows by 24, so its bottom edge stays where it was; showing reverses
                    // all three moves.
                    if (value)
                    {
                        this.fswPswNettodataTraceFilesGroupBox.Height -= distance;
                        this.traceTreeView.Top                        -= distance;
                        this.traceTreeView.Height                     += distance;
                    }
                    else
                    {
                        this.fswPswNettodataTraceFilesGroupBox.Height += distance;
                        this.traceTreeView.Top                        += distance;
                        this.traceTreeView.Height                     -= distance;
                    }
                    
                    this.traceFile2OpenFilePathTextBox.Visible = !value;
                }
            }
        }

        /// <summary>
        /// The nine ...Export... flags are toggled by the checked items in the matching menus and
        /// passed to the writers; an EcuData flag also removes that menu's Sorted by Keyword item.
        /// </summary>
        public bool ModuleFunctionsExportTranslations {get; set;}

        public bool ModuleFunctionsExportEcuData {get; set;}

        public bool ModuleFunctionsExportOrderOptions {get; set;}

        public bool TraceFunctionsExportTranslations {get; set;}

        public bool TraceFunctionsExportEcuData {get; set;}

        public bool TraceFunctionsExportOrderOptions {get; set;}

        public bool DifferenceFunctionsExportTranslations {get; set;}

        public bool DifferenceFunctionsExportEcuData {get; set;}

        public bool DifferenceFunctionsExportOrderOptions {get; set;}

        private bool _fswPswTraceFunctionsQuickExport;
        public bool FswPswTraceFunctionsQuickExport
        {
            get
            {
                return _fswPswTraceFunctionsQuickExport;
            }
            set
            {
                // Switches the FSW/PSW button between ContextMenuAndSplitMenu and ContextMenu
                // style; the button's Click handler writes FSW_PSW.MAN straight to the work
                // folder.
                if (_fswPswTraceFunctionsQuickExport != value)
                {
                    _fswPswTraceFunctionsQuickExport    = value;
                    this.fswPswTrace1FunctionsMenuButton.Style = value ? ContextMenuButtonStyle.ContextMenuAndSplitMenu : ContextMenuButtonStyle.ContextMenu;
                }
            }
        }
        
        private bool _nettodataTraceFunctionsQuickExport;
        public bool NettodataTraceFunctionsQuickExport
        {
            get
            {
                return _nettodataTraceFunctionsQuickExport;
            }
            set
            {
                // Same switch for the Nettodata button, whose Click handler writes NETTODAT.MAN to
                // the work folder.
                if (_nettodataTraceFunctionsQuickExport != value)
                {
                    _nettodataTraceFunctionsQuickExport = value;
                    this.nettodataTrace1FunctionsMenuButton.Style = value ? ContextMenuButtonStyle.ContextMenuAndSplitMenu : ContextMenuButtonStyle.ContextMenu;
                }
            }
        }

        public BackgroundWorkerBase ChassisListReader
        {
            get
            {
                // The chassis list reader sits at the root of this panel's worker tree;
                // RestoreTraceTreeView checks it and its children for activity before touching the
                // view.
                return this.chassisListDropDown.ListReader;
            }
        }

        private string _zendavoExpertDatenFolderPath;
        /// <summary>
        /// Chooses whether the work folder comes from the WORKING_DIR entry of an INI file beside
        /// the data folder or is always the WORK folder there; read each time the data folder path
        /// is set.
        /// </summary>
        public bool ZendavoExpertWorkFolderPathFromIni {get; set;}
        public string ZendavoExpertDatenFolderPath
        {
            get
            {
                return _zendavoExpertDatenFolderPath;
            }
            set
            {
                // The raw value is kept even when no work folder can be derived from it, so the
                // chassis list can still be read from it.
                _zendavoExpertDatenFolderPath = value;

                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // Captures everything up to the separator before the last path segment, and the
                // value must end with a separator: with a backslash separator, C:\Root\DATEN\
                // gives path = C:\Root\.
                const string regex = @"^(?<path>.+{0}).+?{0}$";
                Match match;
                
                // The separator is escaped because a backslash is a regex metacharacter; the
                // pattern is rebuilt on each set.
                Regex r = new Regex(String.Format(regex, Regex.Escape(Path.DirectorySeparatorChar.ToString())));
                match = r.Match(value);

                // A value without a trailing separator or without a parent folder, such as C:\,
                // does not match and leaves the work folder as it was.
                if (!match.Success)
                {
                    return;
                }

                if (ZendavoExpertWorkFolderPathFromIni)
                {
                    string workFolderPath = null;

                    // Any read or parse failure is swallowed and falls back to the WORK folder
                    // below, as does a file with no usable WORKING_DIR line.
                    try
                    {
                        // The INI is looked up at {parent}CFGDAT\COAPI.INI; lines are scanned in
                        // order and the first line accepted below wins.
                        foreach (string str in File.ReadAllLines(String.Format(@"{0}CFGDAT{1}COAPI.INI", match.Groups["path"].Value, Path.DirectorySeparatorChar)))
                        {
                            if (str.StartsWith("WORKING_DIR"))
                            {
                                // Splitting on '=' and requiring exactly two parts and an exact
                                // trimmed key skips lines such as WORKING_DIRX=... or values that
                                // contain a second '='.
                                string[] arr = str.Split(new char[] {'='});

                                if (arr.Length == 2 && arr[0].Trim() == "WORKING_DIR")
                                {
                                    string workingDir = arr[1].Trim();

                                    // A relative value is resolved against the parent folder:
                                    // WORKING_DIR = ..\WORK becomes C:\Root\WORK. Replace swaps
                                    // every '..\' in the value, not only the leading one.
                                    if (workingDir.StartsWith(String.Format("..{0}", Path.DirectorySeparatorChar)))
                                    {
                                        workingDir = workingDir.Replace(String.Format("..{0}", Path.DirectorySeparatorChar), match.Groups["path"].Value);
                                    }

                                    // A trailing separator is added because callers append file
                                    // names directly, e.g. work folder + FSW_PSW.TRC.
                                    if (!workingDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                    {
                                        workingDir += Path.DirectorySeparatorChar;
                                    }

                                    if (string.IsNullOrEmpty(workingDir))
                                    {
                                        break;
                                    }

                                    workFolderPath = workingDir;

                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    
                    // Falls back to {parent}WORK\, e.g. C:\Root\WORK\, when the INI gave no value;
                    // the setter below then updates the dialogs.
                    ZendavoExpertWorkFolderPath = workFolderPath == null ? String.Format(@"{0}WORK{1}", match.Groups["path"].Value, Path.DirectorySeparatorChar) : workFolderPath;
                }
                else
                {
                    ZendavoExpertWorkFolderPath = String.Format(@"{0}WORK{1}", match.Groups["path"].Value, Path.DirectorySeparatorChar);
                }
            }
        }

        private string _zendavoExpertWorkFolderPath;
        public string ZendavoExpertWorkFolderPath
        {
            get
            {
                return _zendavoExpertWorkFolderPath;
            }
            set
            {
                _zendavoExpertWorkFolderPath = value;

                // The three path dialogs receive the new initial folder even when the value is
                // null or empty, before the early return.
                this.traceFile1OpenFilePathTextBox.InitialPath = value;
                this.traceFile2OpenFilePathTextBox.InitialPath = value;
                this.fswPswNettodataSaveFilePathDialog.InitialPath  = value;
                
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                // The text export folder defaults to the work folder only while it has no value of
                // its own; a later work folder change does not override it.
                if (string.IsNullOrEmpty(TextExportFolderPath))
                {
                    TextExportFolderPath = value;
                }
                
                // An empty FSW_PSW.MAN is created when the folder exists and the file does not;
                // the using block closes the new file at once, and any creation error is ignored.
                try
                {
                    string fileName = value + @"FSW_PSW.MAN";
                    if (!File.Exists(fileName) && Directory.Exists(value))
                    {
                        using (File.Create(fileName))
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private string _textExportFolderPath;
        public string TextExportFolderPath
        {
            get
            {
                return _textExportFolderPath;
            }
            set
            {
                _textExportFolderPath = value;
                // An empty export folder makes the text save dialog start in the work folder
                // instead.
                this.textSaveFilePathDialog.InitialPath = !string.IsNullOrEmpty(value) ? value : ZendavoExpertWorkFolderPath;
            }
        }

        /// <summary>
        /// Menu item names double as routing keys: popups add items under these names, click
        /// handlers switch on them, and the save dialogs hand them back in PathChanged so the
        /// export methods know which export was asked for.
        /// </summary>
        private const string MenuItemChassisListReload      = "MenuItemChassisListReload";
        private const string MenuItemChassisListCopyName    = "MenuItemChassisListCopyName";
        private const string MenuItemChassisListPasteName   = "MenuItemChassisListPasteName";

        private const string MenuItemModuleListReload       = "MenuItemModuleListReload";
        private const string MenuItemModuleListCopyName     = "MenuItemModuleListCopyName";
        private const string MenuItemModuleListPasteName    = "MenuItemModuleListPasteName";
        private const string MenuItemModuleListClearFilter  = "MenuItemModuleListClearFilter";

        private const string MenuItemModuleFunctionsExport                       = "MenuItemModuleFunctionsExport";
        private const string MenuItemModuleFunctionsExportSortedByKeyword        = "MenuItemModuleFunctionsExportSortedByKeyword";
        private const string MenuItemModuleFunctionsIncludeEcuTranslations       = "MenuItemModuleFunctionsIncludeEcuTranslations";
        private const string MenuItemModuleFunctionsIncludeEcuData               = "MenuItemModuleFunctionsIncludeEcuData";
        private const string MenuItemModuleFunctionsIncludeEcuOrderOptions       = "MenuItemModuleFunctionsIncludeEcuOrderOptions";
        private const string MenuItemModuleFunctionsUpdateModule                 = "MenuItemModuleFunctionsUpdateModule";
        private const string MenuItemModuleFunctionsRestoreModule                = "MenuItemModuleFunctionsRestoreModule";

        private const string MenuItemTrace1FilePathBrowse               = "MenuItemTrace1FilePathBrowse";
        private const string MenuItemTrace1FilePathReload               = "MenuItemTrace1FilePathReload";
        private const string MenuItemTrace1FilePathLoadFswPswTrc        = "MenuItemTrace1FilePathLoadFswPswTrc";
        private const string MenuItemTrace1FilePathLoadNettodatTrc      = "MenuItemTrace1FilePathLoadNettodatTrc";
        private const string MenuItemTrace1FilePathLoadRecent           = "MenuItemTrace1FilePathLoadRecent";
        private const string MenuItemTrace1FilePathCompare              = "MenuItemTrace1FilePathCompare";
        private const string MenuItemTrace1FilePathCompareRecent        = "MenuItemTrace1FilePathCompareRecent";    
        private const string MenuItemTrace1FilePathCompareClear         = "MenuItemTrace1FilePathCompareClear";
        private const string MenuItemTrace1FilePathClear                = "MenuItemTrace1FilePathClear";

        private const string MenuItemTrace1FunctionsExport                  = "MenuItemTrace1FunctionsExport";
        private const string MenuItemTrace1FunctionsExportSortedByKeyword   = "MenuItemTrace1FunctionsExportSortedByKeyword";
        private const string MenuItemTrace1FunctionsIncludeEcuTranslations  = "MenuItemTrace1FunctionsIncludeEcuTranslations";
        private const string MenuItemTrace1FunctionsIncludeEcuData          = "MenuItemTrace1FunctionsIncludeEcuData";
        private const string MenuItemTrace1FunctionsIncludeEcuOrderOptions  = "MenuItemTrace1FunctionsIncludeEcuOrderOptions";
        /// <summary>
        /// Filled as an out value by the tree's IsValid calls in popups, clicks and shortcuts, and
        /// read later by the FSW/PSW export methods, so the most recent validity check decides
        /// whether the compatibility warning appears.
        /// </summary>
        private TraceTreeViewChanges _traceTreeViewChanges;

        private const string MenuItemFswPswTrace1FunctionsExportFswPswMan         = "MenuItemFswPswTrace1FunctionsExportFswPswMan";
        private const string MenuItemFswPswTrace1FunctionsExportFswPswTraceFile   = "MenuItemFswPswTrace1FunctionsExportFswPswTraceFile";
        private const string MenuItemFswPswTrace1FunctionsClearFswPswMan          = "MenuItemFswPswTrace1FunctionsClearFswPswMan";
        private const string MenuItemFswPswTrace1FunctionsEnableQuickExport       = "MenuItemFswPswTrace1FunctionsEnableQuickExport";

        private const string MenuItemNettodataTrace1FunctionsExportNettodatMan        = "MenuItemNettodataTrace1FunctionsExportNettodatMan";
        private const string MenuItemNettodataTrace1FunctionsExportNettodatTraceFile  = "MenuItemNettodataTrace1FunctionsExportNettodatTraceFile";
        private const string MenuItemNettodataTrace1FunctionsHexTraceViewer           = "MenuItemNettodataTrace1FunctionsHexTraceViewer";
        private const string MenuItemNettodataTrace1FunctionsEnableQuickExport        = "MenuItemNettodataTrace1FunctionsEnableQuickExport";

        private const string MenuItemTrace2FilePathBrowse               = "MenuItemTrace2FilePathBrowse";
        private const string MenuItemTrace2FilePathReload               = "MenuItemTrace2FilePathReload";
        private const string MenuItemTrace2FilePathLoadFswPswTrc        = "MenuItemTrace2FilePathLoadFswPswTrc";
        private const string MenuItemTrace2FilePathLoadNettodatTrc      = "MenuItemTrace2FilePathLoadNettodatTrc";
        private const string MenuItemTrace2FilePathLoadRecent           = "MenuItemTrace2FilePathLoadRecent";
        private const string MenuItemTrace2FilePathClear                = "MenuItemTrace2FilePathClear";

        private const string MenuItemDifferenceFunctionsExport                  = "MenuItemDifferenceFunctionsExport";
        private const string MenuItemDifferenceFunctionsExportSortedByKeyword   = "MenuItemDifferenceFunctionsExportSortedByKeyword";
        private const string MenuItemDifferenceFunctionsIncludeEcuTranslations  = "MenuItemDifferenceFunctionsIncludeEcuTranslations";
        private const string MenuItemDifferenceFunctionsIncludeEcuData          = "MenuItemDifferenceFunctionsIncludeEcuData";
        private const string MenuItemDifferenceFunctionsIncludeEcuOrderOptions  = "MenuItemDifferenceFunctionsIncludeEcuOrderOptions";
        
        private const string MenuItemFilterModuleListByKeywordOption    = "MenuItemFilterModuleListByKeywordOption";
        private const string MenuItemFilterModuleListByTraceFile        = "MenuItemFilterModuleListByTraceFile";
        private const string MenuItemFilterModuleListClearFilter        = "MenuItemFilterModuleListClearFilter";

        public ModulesAndTraces()
        {
            // Designer setup must run first because Init hooks events on the readers and controls
            // it creates.
            InitializeComponent();
            
            Init();
        }

        /// <summary>
        /// Focuses the first stage still incomplete: chassis, then module, then the trace 1 path,
        /// else the tree. Nothing moves while no data folder is set or the chassis list is not
        /// loaded.
        /// </summary>
        public override void HandleFocus()
        {
            if (!string.IsNullOrEmpty(ZendavoExpertDatenFolderPath) && this.chassisListDropDown.IsSetList)
            {
                if (!this.chassisListDropDown.IsSetListItem || !this.chassisConfigurationReaderComponent.IsSetChassisConfiguration || !this.moduleListDropDown.IsSetList)
                {
                    this.chassisListDropDown.Focus();
                }
                else if (!this.moduleListDropDown.IsSetListItem || !this.functionListReaderComponent.IsSetFunctionList)
                {
                    this.moduleListDropDown.Focus();
                }
                else if (!this.trace1FunctionListReaderComponent.IsSetTraceFunctionList)
                {
                    this.traceFile1OpenFilePathTextBox.Focus();
                }
                else
                {
                    this.traceTreeView.Focus();
                }
            }
        }

        /// <summary>
        /// Builds the worker tree: each AddChild names a worker that depends on its parent's
        /// result. The function list reader has five parents (module list plus the four keyword and
        /// option readers), trace 1 functions two, and the difference reader two (both trace
        /// function readers).
        /// </summary>
        private void Init()
        {
            this.ResetControlAnchorStyles();

            #region Chassis
            this.chassisListDropDown.ListReader.BackgroundWorkerStarted += ChassisListDropDown_BackgroundWorkerStarted;
            this.chassisListDropDown.ListReader.BackgroundWorkerPreCompleted += ChassisListDropDown_BackgroundWorkerPreCompleted;
            #endregion

            #region Module
            this.moduleListDropDown.ListReader.BackgroundWorkerStarted += ModuleListDropDown_BackgroundWorkerStarted;
            this.moduleListDropDown.ListReader.BackgroundWorkerPreCompleted += ModuleListDropDown_BackgroundWorkerPreCompleted;
            #endregion

            #region Trace
            this.traceFile1OpenFilePathTextBox.PathChecker.BackgroundWorkerStarted += TraceFile1OpenFilePathTextBox_BackgroundWorkerStarted;
            this.traceFile1OpenFilePathTextBox.PathChecker.BackgroundWorkerPreCompleted += TraceFile1OpenFilePathTextBox_BackgroundWorkerPreCompleted;
            this.traceFile2OpenFilePathTextBox.PathChecker.BackgroundWorkerStarted += TraceFile2OpenFilePathTextBox_BackgroundWorkerStarted;
            this.traceFile2OpenFilePathTextBox.PathChecker.BackgroundWorkerPreCompleted += TraceFile2OpenFilePathTextBox_BackgroundWorkerPreCompleted;
            #endregion

            // The chassis list reader is the root; the configuration reader and both trace path
            // checkers hang directly below it.
            this.chassisListDropDown.ListReader.AddChild(this.chassisConfigurationReaderComponent);
            this.chassisListDropDown.ListReader.AddChild(this.traceFile1OpenFilePathTextBox.PathChecker);
            this.chassisListDropDown.ListReader.AddChild(this.traceFile2OpenFilePathTextBox.PathChecker);
            this.chassisConfigurationReaderComponent.AddChild(this.moduleListDropDown.ListReader);
            this.chassisConfigurationReaderComponent.AddChild(this.functionKeywordListReaderComponent);
            this.chassisConfigurationReaderComponent.AddChild(this.parameterKeywordListReaderComponent);
            this.chassisConfigurationReaderComponent.AddChild(this.optionKeywordListReaderComponent);
            this.chassisConfigurationReaderComponent.AddChild(this.optionListReaderComponent);
            this.moduleListDropDown.ListReader.AddChild(this.functionListReaderComponent);
            this.functionKeywordListReaderComponent.AddChild(this.functionListReaderComponent);
            this.parameterKeywordListReaderComponent.AddChild(this.functionListReaderComponent);
            this.optionKeywordListReaderComponent.AddChild(this.functionListReaderComponent);
            this.optionListReaderComponent.AddChild(this.functionListReaderComponent);
            this.functionListReaderComponent.AddChild(this.functionListWriterComponent);
            this.functionListReaderComponent.AddChild(this.updateModuleComponent);
            this.functionListReaderComponent.AddChild(this.restoreModuleComponent);
            this.functionListReaderComponent.AddChild(this.trace1FunctionListReaderComponent);
            this.functionListReaderComponent.AddChild(this.trace2FunctionListReaderComponent);
            this.traceFile1OpenFilePathTextBox.PathChecker.AddChild(this.fswPswNettodataTrace1ListReaderComponent);
            this.fswPswNettodataTrace1ListReaderComponent.AddChild(this.trace1FunctionListReaderComponent);
            this.trace1FunctionListReaderComponent.AddChild(this.trace1FunctionListWriterComponent);
            this.trace1FunctionListReaderComponent.AddChild(this.fswPswTrace1FunctionListWriterComponent);
            this.trace1FunctionListReaderComponent.AddChild(this.nettodataTrace1FunctionListWriterComponent);
            this.trace1FunctionListReaderComponent.AddChild(this.differenceFunctionListReaderComponent);
            this.traceFile2OpenFilePathTextBox.PathChecker.AddChild(this.fswPswNettodataTrace2ListReaderComponent);
            this.fswPswNettodataTrace2ListReaderComponent.AddChild(this.trace2FunctionListReaderComponent);
            this.trace2FunctionListReaderComponent.AddChild(this.differenceFunctionListReaderComponent);
            this.differenceFunctionListReaderComponent.AddChild(this.differenceFunctionListWriterComponent);
        }

        public override void Initialized()
        {
            // Runs a check on the trace 1 path already set, if any, so its completion chain starts
            // once the panel is initialized.
            this.traceFile1OpenFilePathTextBox.CheckPath();
            
            base.Initialized();
        }
        
        public override void InitializedAndReady()
        {
            // Focus is placed only once the host reports the panel ready.
            this.HandleFocus();
            
            base.InitializedAndReady();
        }
        
        protected override void OnLoad(EventArgs e)
        {
            // Fits the tree to the group box width and stretches it down to 2 pixels past the top
            // of the details panel: the designer values give 235 - 136 + 2 = 101.
            if (this.traceTreeView.Width != this.fswPswNettodataTraceFilesGroupBox.Width)
            {
                this.traceTreeView.Width = this.fswPswNettodataTraceFilesGroupBox.Width;
            }
            
            if (this.traceTreeView.Height != this.traceDetailsPanel.Top - this.traceTreeView.Top + 2)
            {
                this.traceTreeView.Height = this.traceDetailsPanel.Top - this.traceTreeView.Top + 2;
            }
            
            // Both drop-downs end where trace 1's text box ends, so the Filter button beside the
            // module list is not covered.
            this.chassisListDropDown.Width = this.traceFile1OpenFilePathTextBox.TextBoxRight;
            this.moduleListDropDown.Width  = this.traceFile1OpenFilePathTextBox.TextBoxRight;

            SetMaximumDropDownItems();

            base.OnLoad(e);
        }
        
        /// <summary>
        /// Hooks the data folder worker supplied by the host and makes the chassis list reader its
        /// child, so that worker heads this panel's chain.
        /// </summary>
        public override void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker)
        {
            parentBackgroundWorker.BackgroundWorkerStarted += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerStarted;
            parentBackgroundWorker.BackgroundWorkerPreCompleted += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerPreCompleted;
            parentBackgroundWorker.AddChild(this.chassisListDropDown.ListReader);
            base.InitParentBackgroundWorker(parentBackgroundWorker);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Recomputes the drop-down row limit after every resize.
            SetMaximumDropDownItems();
        }

        /// <summary>
        /// Shows as many module rows as fit in the panel height, clamped to 1..100; e.g. Height 378
        /// with a 15-pixel item height gives 378 / 15 = 25.
        /// </summary>
        private void SetMaximumDropDownItems()
        {
            // The drop-down is still null if this runs before InitializeComponent has created it.
            if (this.moduleListDropDown != null)
            {
                int maxItems = this.Height / this.moduleListDropDown.DropDownItemHeight;
                
                if (maxItems < 1)
                {
                    maxItems = 1;
                }
                else if (maxItems > 100)
                {
                    maxItems = 100;
                }
                
                if (this.moduleListDropDown.MaxDropDownItems != maxItems)
                {
                    this.moduleListDropDown.MaxDropDownItems = maxItems;
                }
            }
        }

        private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            // Ignores starts whose IsSenderInitiated is false; otherwise locks chassis-dependent
            // controls and clears the chassis and module selections so nothing from the old folder
            // stays usable.
            if (!e.IsSenderInitiated)
            {
                return;
            }

            ChassisFunctionsMenuButton_ReadOnly(true);
            this.fswPswNettodataTraceFilesGroupBox.Enabled = false;
            
            this.traceDetailsPanel.FindButtonEnabled = false;
            this.traceDetailsPanel.FullscreenButtonEnabled = false;
            
            ChassisListDropDown_Clear();
        }

        private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A failed check keeps the previous path; the chassis list is then read from whatever
            // path is known, so a rejected new folder reloads the chassis list of the old one.
            if (e.Success)
            {
                ZendavoExpertDatenFolderPath = ((FolderPathCheckerResult)e.Result).Path;
            }

            if (!string.IsNullOrEmpty(ZendavoExpertDatenFolderPath))
            {
                this.chassisListDropDown.Read(ZendavoExpertDatenFolderPath);
            }
        }

        public string Chassis
        {
            get
            {
                // Null unless a list is loaded and an item is selected; the module getter below
                // follows the same rule.
                return this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem ? this.chassisListDropDown.ListItem.Name : null;
            }
        }
        
        /// <summary>
        /// Handlers live in the component's Events list under this key, so the event uses no field
        /// of its own until someone subscribes.
        /// </summary>
        private static readonly object ChassisListDropDownSelectedChangedEvent = new object();

        [Category("ListDropDown")]
        [Browsable(true)]
        [Description("Raised when the selection in the chassis list changes).")]
        public event EventHandler<EventArgs> ChassisListDropDownSelectedChanged
        {
            add
            {
                Events.AddHandler(ChassisListDropDownSelectedChangedEvent, value);
            }
            
            remove
            {
                Events.RemoveHandler(ChassisListDropDownSelectedChangedEvent, value);
            }
        }

        private void OnChassisListDropDownSelectedChanged(EventArgs e)
        {
            EventHandler<EventArgs> handler = (EventHandler<EventArgs>)Events[ChassisListDropDownSelectedChangedEvent];

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ChassisListDropDown_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            // A chassis list read started by this drop-down empties the module list first.
            if (e.IsSenderInitiated)
            {
                this.moduleListDropDown.Clear();
            }
        }

        private void ChassisListDropDown_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A loaded list unlocks the trace group box and the find and fullscreen buttons; a
            // failed one leaves them as the data folder start handler set them.
            if (this.chassisListDropDown.IsSetList)
            {
                this.fswPswNettodataTraceFilesGroupBox.Enabled = true;
                
                this.traceDetailsPanel.FindButtonEnabled = true;
                this.traceDetailsPanel.FullscreenButtonEnabled = true;
                
                bool chassisDetected = false;
                // Detection from trace 1's file name takes priority; the remembered chassis is
                // used only when detection did not change the selection.
                if (this.AutoDetectChassisModule && this.traceFile1OpenFilePathTextBox.IsSetPath)
                {
                    chassisDetected = AutomaticChassisAndModuleSelection(this.traceFile1OpenFilePathTextBox.Path);
                }
                
                if (!chassisDetected && !string.IsNullOrEmpty(this.LastChassis))
                {
                    // GetListItem returns null for a name not in the new list, which leaves the
                    // selection as it is.
                    ChassisListItem chassisListItem = this.chassisListDropDown.GetListItem(LastChassis) as ChassisListItem;
                    if (chassisListItem != null)
                    {
                        if (this.chassisListDropDown.ListItem != chassisListItem)
                        {
                            this.chassisListDropDown.ListItem = chassisListItem;
                        }
                    }
                }
            }
            
            // Trace 1 is re-checked whenever a path is set, even if the list failed; its
            // completion clears and rereads everything derived from trace 1.
            if (this.traceFile1OpenFilePathTextBox.IsSetPath)
            {
                this.traceFile1OpenFilePathTextBox.ReloadPath();
            }
        }

        private void ChassisListDropDown_ListDropDownSelectedChanged(object sender, EventArgs e)
        {
            ChassisListItemSelected();
        }

        /// <summary>
        /// Resets every stage below the chassis, remembers the name and starts the configuration
        /// read; the rest of the chain follows from that read's completion. The Reload menu item
        /// calls this too, redoing the chain for the same chassis.
        /// </summary>
        private void ChassisListItemSelected()
        {
            ChassisFunctionsMenuButton_ReadOnly(true);

            // AutomaticSelection is true only while detection assigns a chassis, so the trace that
            // caused the detection survives the change.
            if (this.ClearTraceFilesUponChassisModuleChange && !this.AutomaticSelection)
            {
                this.traceFile1OpenFilePathTextBox.Clear();
                this.traceFile2OpenFilePathTextBox.Clear();
            }

            // Trace 2 is cleared in every case; its comparison was read against the function list
            // that is being replaced.
            this.traceFile2OpenFilePathTextBox.Clear();
            this.moduleListDropDown.Clear();
            this.functionListReaderComponent.Clear();
            
            this.traceDetailsPanel.Clear();
            this.traceTreeView.Clear();
            
            // LastChassis is stored before the configuration read starts, so a failed read still
            // remembers the choice.
            if (this.chassisListDropDown.IsSetListItem)
            {
                LastChassis = this.chassisListDropDown.ListItem.Name;
                this.chassisConfigurationReaderComponent.Read(this.chassisListDropDown.ListItem.Name, this.ZendavoExpertDatenFolderPath);
            }
            
            // Listeners hear about the change once the configuration read has been started, not
            // when it completes.
            OnChassisListDropDownSelectedChanged(new EventArgs());
        }

        private void ChassisListDropDown_DropDownContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // Reload and Copy Name need a selected chassis; Paste Name is offered only while
            // ContainsClipboard is true.
            e.ContextMenu.AddContextMenuItem(MenuItemChassisListReload, "Reload", false, this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem);
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemChassisListCopyName, "Copy Name", false, this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem);
            e.ContextMenu.AddContextMenuItem(MenuItemChassisListPasteName, "Paste Name", false, this.chassisListDropDown.IsSetList && this.chassisListDropDown.ContainsClipboard());
        }

        private void ChassisListDropDown_DropDownContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemChassisListReload:
                {
                    // Reload replays the full selection handling for the current chassis, clearing
                    // and rereading every dependent list.
                    ChassisListItemSelected();
                    break;
                }
                
                case MenuItemChassisListCopyName:
                {
                    this.chassisListDropDown.CopyToClipboard();
                    break;
                }
                
                case MenuItemChassisListPasteName:
                {
                    this.chassisListDropDown.PasteFromClipboard();
                    break;
                }
            }
        }

        private void ChassisListDropDown_Clear()
        {
            // Clears the selection while keeping the loaded list, then the module selection and
            // everything below it.
            this.chassisListDropDown.ClearListItem();
            ModuleListDropDown_Clear();
        }

        public string ZendavoExpertChassisFolderPath
        {
            get
            {
                // Null until folder, chassis and configuration are all set; e.g. C:\Root\DATEN\
                // and chassis X12 give C:\Root\DATEN\X12\. Callers that run earlier pass null on
                // to their readers.
                return !string.IsNullOrEmpty(this.ZendavoExpertDatenFolderPath) && this.chassisListDropDown.IsSetListItem && this.chassisConfigurationReaderComponent.IsSetChassisConfiguration
                    ? String.Format(@"{0}{1}{2}", this.ZendavoExpertDatenFolderPath, this.chassisListDropDown.ListItem.Name, Path.DirectorySeparatorChar)
                    : null;
            }
        }

        private void ChassisConfigurationReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Starts the module list and the function and parameter keyword reads together, plus
            // both option reads when enabled; each completion calls ModuleListAndKeywordListRead,
            // and only the one that finds every list loaded passes its gate.
            if (this.chassisConfigurationReaderComponent.IsSetChassisConfiguration)
            {
                this.moduleListDropDown.Read(this.ZendavoExpertChassisFolderPath);
                this.functionKeywordListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Fsw);
                this.parameterKeywordListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Psw);
                
                if (this.LoadOrderOptions)
                {
                    this.optionKeywordListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Asw);
                    this.optionListReaderComponent.Read(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.CvtName);
                }
                else
                {
                    // With order options off, option lists from a previous chassis are cleared
                    // rather than read.
                    this.optionKeywordListReaderComponent.Clear();
                    this.optionListReaderComponent.Clear();
                }
            }
            else if (e.Exception != null || (!this.chassisConfigurationReaderComponent.IsSetChassisConfiguration && !e.Cancelled))
            {
                ModuleListDropDown_ReadOnly(true);
            }
        }

        private void KeywordListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Shared by the three keyword readers; the sender tells them apart.
            KeywordListReaderComponent keywordListReaderComponent = sender as KeywordListReaderComponent;

            if (keywordListReaderComponent == null)
            {
                return;
            }
            
            // Any keyword list arriving tries the gate; the last of the required lists to arrive
            // lets it through.
            if (keywordListReaderComponent.IsSetKeywordList)
            {
                ModuleListAndKeywordListRead();
            }
            else if (e.Exception != null || (!keywordListReaderComponent.IsSetKeywordList  && !e.Cancelled))
            {
                ModuleListDropDown_ReadOnly(true);
            }
            else if (e.Cancelled && sender == this.optionKeywordListReaderComponent)
            {
                ModuleListAndKeywordListRead();
            }
        }

        private void OptionListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A cancelled option list read is treated like a finished one, because the gate skips
            // option lists once LoadOrderOptions is off.
            if (this.optionListReaderComponent.IsSetOptionList || e.Cancelled)
            {
                ModuleListAndKeywordListRead();
            }
            else if (e.Exception != null || (!this.optionListReaderComponent.IsSetOptionList && !e.Cancelled))
            {
                ModuleListDropDown_ReadOnly(true);
            }
        }

        public string Module
        {
            get
            {
                // Null unless a module list is loaded and an item selected.
                return this.moduleListDropDown.IsSetList && this.moduleListDropDown.IsSetListItem ? this.moduleListDropDown.ListItem.Name : null;
            }
        }
        
        private static readonly object ModuleListDropDownSelectedChangedEvent = new object();

        [Category("ListDropDown")]
        [Browsable(true)]
        [Description("Raised when the selection in the module list changes).")]
        public event EventHandler<EventArgs> ModuleListDropDownSelectedChanged
        {
            add
            {
                Events.AddHandler(ModuleListDropDownSelectedChangedEvent, value);
            }
            
            remove
            {
                Events.RemoveHandler(ModuleListDropDownSelectedChangedEvent, value);
            }
        }

        private void OnModuleListDropDownSelectedChanged(EventArgs e)
        {
            EventHandler<EventArgs> handler = (EventHandler<EventArgs>)Events[ModuleListDropDownSelectedChangedEvent];

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ModuleListDropDown_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
        }

        private void ModuleListDropDown_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Same pattern as the keyword readers: a loaded list tries the gate, a failure that
            // was not a cancellation locks the module stage.
            if (this.moduleListDropDown.IsSetList)
            {
                ModuleListAndKeywordListRead();
            }
            else if (e.Exception != null || (!this.moduleListDropDown.IsSetList && !e.Cancelled))
            {
                ModuleListDropDown_ReadOnly(true);
            }
        }

        private void ModuleListDropDown_ListDropDownSelectedChanged(object sender, EventArgs e)
        {
            ModuleListItemSelected();
        }

        /// <summary>
        /// Locks module and trace functions, resets trace 2 and the function list, and rereads
        /// functions for the new module; a deselection just empties the tree and details. The
        /// module menu's Reload calls this again for the same module.
        /// </summary>
        private void ModuleListItemSelected()
        {
            ModuleFunctionsMenuButton_ReadOnly(true, false);
            // Locking the tree amounts to calling BeginUpdate on it.
            TraceTreeView_ReadOnly(true);

            // As with chassis changes, a change made by automatic selection keeps the trace paths.
            if (this.ClearTraceFilesUponChassisModuleChange && !this.AutomaticSelection)
            {
                this.traceFile1OpenFilePathTextBox.Clear();
                this.traceFile2OpenFilePathTextBox.Clear();
            }

            this.traceFile2OpenFilePathTextBox.Clear();
            
            this.functionListReaderComponent.Clear();

            if (this.moduleListDropDown.IsSetListItem)
            {
                // The read itself checks that the module, keyword and option lists it needs are
                // present.
                FunctionListReaderComponentRead();
            }
            else
            {
                this.traceDetailsPanel.Clear();
                this.traceTreeView.Clear();
            }

            OnModuleListDropDownSelectedChanged(new EventArgs());
        }

        private void ModuleListDropDown_DropDownContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // Same item rules as the chassis menu, plus Clear Modules Filter while a filter is
            // applied.
            e.ContextMenu.AddContextMenuItem(MenuItemModuleListReload, "Reload", false, this.moduleListDropDown.IsSetList && this.moduleListDropDown.IsSetListItem);
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemModuleListCopyName, "Copy Name", false, this.moduleListDropDown.IsSetList && this.moduleListDropDown.IsSetListItem);
            e.ContextMenu.AddContextMenuItem(MenuItemModuleListPasteName, "Paste Name", false, this.moduleListDropDown.IsSetList && this.moduleListDropDown.ContainsClipboard());
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemModuleListClearFilter, "Clear Modules Filter", false, this.moduleListDropDown.IsSetFilter);
        }

        private void ModuleListDropDown_DropDownContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemModuleListReload:
                {
                    // Reload replays the selection handling for the current module, rereading its
                    // function list.
                    ModuleListItemSelected();
                    break;
                }

                case MenuItemModuleListCopyName:
                {
                    this.moduleListDropDown.CopyToClipboard();
                    break;
                }
                
                case MenuItemModuleListPasteName:
                {
                    this.moduleListDropDown.PasteFromClipboard();
                    break;
                }
                
                case MenuItemModuleListClearFilter:
                {
                    this.moduleListDropDown.ClearFilter();
                    break;
                }
            }
        }

        /// <summary>
        /// Locking the module list also locks the trace 1 path box; trace 1 cannot be read without
        /// a module's function list.
        /// </summary>
        private void ModuleListDropDown_ReadOnly(bool isReadOnly)
        {
            this.moduleListDropDown.ReadOnly  = isReadOnly;
            TraceFile1OpenFilePathTextBox_ReadOnly(isReadOnly);
        }

        private void ModuleListDropDown_Clear()
        {
            // Clears the module selection, then the function list and both trace function lists
            // with the difference list.
            this.moduleListDropDown.ClearListItem();
            FunctionListReaderComponent_Clear();
        }

        /// <summary>
        /// Gate called by each module list, keyword and option reader completion; it returns until
        /// all required lists are loaded, option lists counting only while LoadOrderOptions is on.
        /// </summary>
        private void ModuleListAndKeywordListRead()
        {
            if (!this.moduleListDropDown.IsSetList || !this.functionKeywordListReaderComponent.IsSetKeywordList || !this.parameterKeywordListReaderComponent.IsSetKeywordList ||
                (this.LoadOrderOptions && (!this.optionKeywordListReaderComponent.IsSetKeywordList || !this.optionListReaderComponent.IsSetOptionList)))
            {
                return;
            }
            
            // Passing the gate unlocks module choice, the trace 1 path and the filter button.
            ModuleListDropDown_ReadOnly(false);
            ChassisFunctionsMenuButton_ReadOnly(false);

            Log.AppendLine("Loaded " + this.chassisListDropDown.ListItem.ToString(true) + " with " + Common.Plural(this.moduleListDropDown.List.Count, "module") + ".", LogSeverity.Info);
            
            // A module parked by chassis auto-detection is applied once and then forgotten;
            // otherwise trace 1's file name may pick the module, but only if it names the current
            // chassis.
            if (this.DefaultModule != null)
            {
                AutomaticModuleSelection(this.DefaultModule);
                this.DefaultModule = null;
            }
            else if (this.AutoDetectChassisModule && this.traceFile1OpenFilePathTextBox.IsSetPath)
            {
                AutomaticChassisAndModuleSelection(this.traceFile1OpenFilePathTextBox.Path, true);
            }
            
            // During a chassis cycle the next module is selected instead; its selection handler
            // reads the functions.
            if (this.AutoCycleChassis)
            {
                AutoCycleChassis_SelectNextModule();
            }
            else
            {
                // Reads functions for the current module; the method checks for a selected module
                // itself.
                FunctionListReaderComponentRead();
            }
        }

        /// <summary>
        /// Both save dialogs land here with the menu item name they were shown with; all three
        /// export methods are called and only the one whose switch knows that name writes. A path
        /// change without an item name is ignored.
        /// </summary>
        private void SaveFilePathDialog_PathChanged(object sender, PathChangedEventArgs e)
        {
            SaveFilePathDialog pathDialog = sender as SaveFilePathDialog;

            if (pathDialog != null && pathDialog.IsSetPath && e.ContextMenuItemName != null)
            {
                ModuleFunctionsExport(e.ContextMenuItemName, pathDialog.Path);
                Trace1FunctionsExport(e.ContextMenuItemName, pathDialog.Path);
                DifferenceFunctionsExport(e.ContextMenuItemName, pathDialog.Path);
            }
        }

        /// <summary>
        /// Every writer, the module update and the restore disable the whole panel while they run;
        /// each PostCompleted handler re-enables it.
        /// </summary>
        private void Export_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            Export_ReadOnly(true);
        }

        private void Export_ReadOnly(bool isReadOnly)
        {
            // Disabling the user control disables all of its child controls with it.
            this.Enabled = !isReadOnly;
        }
        
        /// <summary>
        /// Controls the filter button; locking, or unlocking with forceChildrenReadOnly, also locks
        /// module functions (and through them trace functions), the trace 2 path and the tree. A
        /// plain unlock leaves the children to their own stages.
        /// </summary>
        private void ChassisFunctionsMenuButton_ReadOnly(bool isReadOnly, bool forceChildrenReadOnly = false)
        {
            this.filterModuleListMenuButton.Enabled = !isReadOnly;

            if (!isReadOnly && !forceChildrenReadOnly)
            {
                return;
            }

            ModuleFunctionsMenuButton_ReadOnly(true, false);
            TraceFile2OpenFilePathTextBox_ReadOnly(true);
            TraceTreeView_ReadOnly(true);
        }

        /// <summary>
        /// Needs a selected module, the module list and both keyword lists, plus both option lists
        /// while LoadOrderOptions is on; option arguments are null when it is off. Otherwise
        /// nothing is started.
        /// </summary>
        private void FunctionListReaderComponentRead()
        {
            if (this.moduleListDropDown.IsSetListItem && this.moduleListDropDown.IsSetList && this.functionKeywordListReaderComponent.IsSetKeywordList && this.parameterKeywordListReaderComponent.IsSetKeywordList)
            {
                if (!this.LoadOrderOptions || (this.optionKeywordListReaderComponent.IsSetKeywordList && this.optionListReaderComponent.IsSetOptionList))
                {
                    this.functionListReaderComponent.Read(this.ZendavoExpertDatenFolderPath, this.chassisListDropDown.ListItem.Name, this.moduleListDropDown.ListItem.ModuleName, this.moduleListDropDown.ListItem.CodingIndex,
                        this.functionKeywordListReaderComponent.KeywordList, this.parameterKeywordListReaderComponent.KeywordList, TranslationList,
                        this.LoadOrderOptions ? this.optionKeywordListReaderComponent.KeywordList : null,
                        this.LoadOrderOptions ? this.optionListReaderComponent.OptionList         : null);
                }
            }
        }

        private void FunctionListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A loaded list unlocks module functions, the tree and trace 1, then continues: a
            // chassis cycle or a module cycle selects the next module, a set trace 1 path reads
            // trace functions, and otherwise the plain function list is shown.
            if (this.functionListReaderComponent.IsSetFunctionList)
            {
                ModuleFunctionsMenuButton_ReadOnly(false);
                TraceTreeView_ReadOnly(false);
                TraceFile1OpenFilePathTextBox_ReadOnly(false);

                if (this.AutoCycleChassis)
                {
                    AutoCycleChassis_SelectNextModule();
                }
                else if (this.AutoCycleModules)
                {
                    AutoCycleModules_SelectNextModule();
                }
                else if (this.traceFile1OpenFilePathTextBox.IsSetPath)
                {
                    Trace1FunctionsRead();
                }
                else
                {
                    this.traceDetailsPanel.Clear();
                    this.traceTreeView.SetNodes(this.functionListReaderComponent.FunctionList);
                }
            }
            else if (e.Exception != null || (!this.functionListReaderComponent.IsSetFunctionList && !e.Cancelled))
            {
                // A failed function read empties the view and locks both trace paths.
                this.traceDetailsPanel.Clear();
                this.traceTreeView.Clear();
                TraceFile1OpenFilePathTextBox_ReadOnly(true);
                TraceFile2OpenFilePathTextBox_ReadOnly(true);
            }
        }

        /// <summary>
        /// Clears the function list together with both trace function lists and, through them, the
        /// difference list.
        /// </summary>
        private void FunctionListReaderComponent_Clear()
        {
            this.functionListReaderComponent.Clear();
            Trace1FunctionListReaderComponent_Clear();
            Trace2FunctionListReaderComponent_Clear();
        }

        /// <summary>
        /// Removes every ParameterListItemNewFswPsw child from each function before trace 1 reads
        /// the list. Walking from the end keeps RemoveAt from shifting unvisited nodes: with [a,
        /// N1, N2], i = 2 removes N2, then i = 1 removes N1.
        /// </summary>
        private static void CleanFunctionList(FunctionList functionList)
        {
            foreach (FunctionListItem functionListItem in functionList)
            {
                for (int i = functionListItem.Nodes.Count - 1; i >= 0; i--)
                {
                    if (functionListItem.Nodes[i] is ParameterListItemNewFswPsw)
                    {
                        functionListItem.Nodes.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// IsValid's return gates the whole menu; its ref validParameters also enables Update
        /// Module. An invalid tree gets no items, and the details panel flashes the invalid
        /// parameters instead.
        /// </summary>
        private void ModuleFunctionsMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            bool validParameters = false;

            if (this.traceTreeView.IsValid(ref validParameters))
            {
                e.ContextMenu.AddContextMenuItem(MenuItemModuleFunctionsExport, "Export...");
                // The sorted export is offered only without control unit data.
                if (!this.ModuleFunctionsExportEcuData)
                {
                    e.ContextMenu.AddContextMenuItem(MenuItemModuleFunctionsExportSortedByKeyword, "Export Sorted by Keyword...");
                }
                
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemModuleFunctionsIncludeEcuTranslations, "Include Translations", this.ModuleFunctionsExportTranslations);
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemModuleFunctionsIncludeEcuData, "Include Control Unit Data", this.ModuleFunctionsExportEcuData);
                if (this.LoadOrderOptions)
                {
                    e.ContextMenu.AddCheckedContextMenuItem(MenuItemModuleFunctionsIncludeEcuOrderOptions, "Include Order Options", this.ModuleFunctionsExportOrderOptions);
                }

                e.ContextMenu.AddContextMenuSeparator();
                // Update Module is unavailable in Differences mode and needs validParameters from
                // the check above.
                e.ContextMenu.AddContextMenuItem(MenuItemModuleFunctionsUpdateModule, "Update Module...", Shortcut.CtrlU, false, this.traceTreeView.Mode != TraceTreeViewModes.Differences && validParameters);
                // A backup file named after the module with ".elvebex_backup" in the chassis
                // folder enables restore.
                e.ContextMenu.AddContextMenuItem(MenuItemModuleFunctionsRestoreModule, "Restore Module Backup...", false, this.traceTreeView.Mode != TraceTreeViewModes.Differences && File.Exists(this.ZendavoExpertChassisFolderPath + this.moduleListDropDown.ListItem.Name + ".elvebex_backup"));
            }
            else
            {
                // false is passed here, as in the other FSW/PSW checks; the Nettodata menu passes
                // true.
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        private void ModuleFunctionsContextMenu_Click(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemModuleFunctionsExport:
                case MenuItemModuleFunctionsExportSortedByKeyword:
                {
                    // Both exports open the text save dialog with a default name such as
                    // X12-MOD-ModuleFunctions.txt and the item name, which returns in PathChanged
                    // to pick the sort mode.
                    this.textSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-ModuleFunctions.txt", e.ContextMenuItemName);
                    break;
                }

                case MenuItemModuleFunctionsIncludeEcuTranslations:
                {
                    ModuleFunctionsExportTranslations = !ModuleFunctionsExportTranslations;
                    break;
                }

                case MenuItemModuleFunctionsIncludeEcuData:
                {
                    ModuleFunctionsExportEcuData = !ModuleFunctionsExportEcuData;
                    break;
                }
                
                case MenuItemModuleFunctionsIncludeEcuOrderOptions:
                {
                    ModuleFunctionsExportOrderOptions = !ModuleFunctionsExportOrderOptions;
                    break;
                }

                case MenuItemModuleFunctionsUpdateModule:
                {
                    UpdateModule(MenuItemModuleFunctionsUpdateModule);
                    break;
                }
                
                case MenuItemModuleFunctionsRestoreModule:
                {
                    RestoreModule();
                    break;
                }
            }
        }

        /// <summary>
        /// Called for every PathChanged; names belonging to other menus fall through the switch
        /// untouched. The two cases differ only in sort mode.
        /// </summary>
        private void ModuleFunctionsExport(string contextMenuItemName, string path)
        {
            switch (contextMenuItemName)
            {
                case MenuItemModuleFunctionsExport:
                {
                    this.functionListWriterComponent.Write(path, this.functionListReaderComponent.FunctionList, ListWriter.SortModes.None, 
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name, 
                        ModuleFunctionsExportEcuData, ModuleFunctionsExportOrderOptions, ModuleFunctionsExportTranslations);
                    break;
                }

                case MenuItemModuleFunctionsExportSortedByKeyword:
                {
                    this.functionListWriterComponent.Write(path, this.functionListReaderComponent.FunctionList, ListWriter.SortModes.Keyword,
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name,
                        ModuleFunctionsExportEcuData, ModuleFunctionsExportOrderOptions, ModuleFunctionsExportTranslations);
                    break;
                }
            }
        }

        private void FunctionListWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Re-enables the panel after a module function export and puts focus back on its
            // button.
            Export_ReadOnly(false);
            this.moduleFunctionsMenuButton.Focus();
        }

        /// <summary>
        /// Controls the module functions button; locking, or forceChildrenReadOnly, also locks the
        /// trace function buttons below it.
        /// </summary>
        private void ModuleFunctionsMenuButton_ReadOnly(bool isReadOnly, bool forceChildrenReadOnly = false)
        {
            this.moduleFunctionsMenuButton.Enabled = !isReadOnly;

            if (!isReadOnly && !forceChildrenReadOnly)
            {
                return;
            }

            Trace1FunctionsMenuButton_ReadOnly(true);
        }

        /// <summary>
        /// Remembers which action started an update, so the completion handler can focus the right
        /// button or continue with the pending FSW/PSW export; it is written only after the user
        /// confirms.
        /// </summary>
        private string _updateModuleSenderAction;
        /// <summary>
        /// Asks for confirmation, then writes the tree's nodes into the module in the chassis
        /// folder, using the parameter keyword list. A cancelled dialog starts nothing.
        /// </summary>
        private void UpdateModule(string senderAction)
        {
            UpdateModuleConfirmation updateModule = new UpdateModuleConfirmation(this.moduleListDropDown.ListItem.Name, chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex);

            if (updateModule.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            _updateModuleSenderAction = senderAction;
            this.updateModuleComponent.Update(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, this.moduleListDropDown.ListItem.Name, this.traceTreeView.Nodes, this.parameterKeywordListReaderComponent.KeywordList);
        }

        private void UpdateModuleComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // The panel is re-enabled whatever the outcome.
            Export_ReadOnly(false);
            
            // A non-null Result is treated as success: the tree is told the module changed, with
            // the current function list.
            if (e.Result != null)
            {
                this.traceTreeView.ModuleUpdated(this.functionListReaderComponent.FunctionList);
            }
            
            switch (_updateModuleSenderAction)
            {
                case MenuItemModuleFunctionsUpdateModule:
                {
                    this.moduleFunctionsMenuButton.Focus();
                    break;
                }

                // An FSW/PSW export that waited for the update continues only after a successful
                // update; otherwise focus returns to the FSW/PSW button.
                case MenuItemFswPswTrace1FunctionsExportFswPswMan:
                {
                    if (e.Result != null)
                    {
                        FswPswTrace1FunctionsExportFswPswMan();
                    }
                    else
                    {
                        this.fswPswTrace1FunctionsMenuButton.Focus();
                    }
                    break;
                }
                
                case MenuItemFswPswTrace1FunctionsExportFswPswTraceFile:
                {
                    if (e.Result != null)
                    {
                        FswPswTrace1FunctionsExportFswPswTraceFile();
                    }
                    else
                    {
                        this.fswPswTrace1FunctionsMenuButton.Focus();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Confirms, then hands the chassis folder, SWT index and module name to the restore
        /// component.
        /// </summary>
        private void RestoreModule()
        {
            RestoreModuleConfirmation restoreModule = new RestoreModuleConfirmation();

            if (restoreModule.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            this.restoreModuleComponent.Restore(this.ZendavoExpertChassisFolderPath, this.chassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, this.moduleListDropDown.ListItem.Name);
        }

        private void RestoreModuleComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            Export_ReadOnly(false);
            
            this.moduleFunctionsMenuButton.Focus();
            
            // After a restore with a result the gate runs again, which rereads the function list
            // so the tree shows the restored module.
            if (e.Result != null)
            {
                ModuleListAndKeywordListRead();
            }
        }

        #region Automatic Selection

        /// <summary>
        /// True only while detection code assigns a chassis or module, letting the selection
        /// handlers tell automatic changes from user ones.
        /// </summary>
        private bool AutomaticSelection {get; set;}
        /// <summary>
        /// Module name carried across a chassis switch; the new chassis loads asynchronously, so
        /// the name is applied once its module list passes the gate.
        /// </summary>
        private string DefaultModule {get; set;}

        /// <summary>
        /// Returns true only when it changed the chassis or module selection, meaning the selection
        /// chain will read functions and trace 1 itself; false tells the caller to read trace
        /// functions now. currentChassis limits it to a module within the selected chassis.
        /// </summary>
        private bool AutomaticChassisAndModuleSelection(string path, bool currentChassis = false)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            
            // Both fields are reset first so an earlier detection cannot leak into this one.
            this.AutomaticSelection = false;
            this.DefaultModule      = null;
            
            if (!this.AutoDetectChassisModule)
            {
                return false;
            }

            // Upper-cased name: an optional 3-character chassis and '-', a module ending in .C
            // plus two hex digits, an optional '-' suffix, then .TRC. x12-mod.c1f-1.trc gives
            // chassis X12 and module MOD.C1F; MOD.C1F.TRC gives only a module.
            Regex r = new Regex(@"^((?<chassis>[0-9A-Z]{3})-)?(?<module>.+?\.C[0-9A-F]{2})(-.*)?\.TRC$");
            Match m = r.Match(Path.GetFileName(path).ToUpperInvariant());

            if (!m.Success)
            {
                return false;
            }
            
            string chassis = m.Groups["chassis"].Value;
            string module  = m.Groups["module"].Value;

            // With a chassis in the name, currentChassis mode accepts only a matching chassis;
            // otherwise the chassis may be switched.
            if (!string.IsNullOrEmpty(chassis) && !string.IsNullOrEmpty(module))
            {
                if (currentChassis)
                {
                    if (this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem && this.chassisListDropDown.ListItem.Name == chassis)
                    {
                        return AutomaticModuleSelection(module);
                    }
                }
                else
                {
                    return AutomaticChassisSelection(chassis, module);
                }
            }
            else if (!string.IsNullOrEmpty(module))
            {
                return AutomaticModuleSelection(module);
            }
            
            return false;
        }

        /// <summary>
        /// An unknown chassis clears the chassis and module selections and reports no change.
        /// </summary>
        private bool AutomaticChassisSelection(string chassis, string module)
        {
            ChassisListItem chassisListItem = chassisListDropDown.GetListItem(chassis) as ChassisListItem;
                    
            if (chassisListItem != null)
            {
                // A different chassis is selected with the module parked in DefaultModule; the
                // same chassis goes straight to module selection.
                if (chassisListDropDown.ListItem != chassisListItem)
                {
                    this.DefaultModule = module;
                    
                    this.AutomaticSelection = true;
                    chassisListDropDown.ListItem = chassisListItem;
                    this.AutomaticSelection = false;
                    return true;
                }

                return AutomaticModuleSelection(module);
            }

            ChassisListDropDown_Clear();

            return false;
        }

        /// <summary>
        /// Returns false when the module is already selected, so the caller reads trace functions
        /// itself; an unknown module clears the module selection.
        /// </summary>
        private bool AutomaticModuleSelection(string module)
        {
            ModuleListItem moduleListItem = this.moduleListDropDown.GetListItem(module) as ModuleListItem;

            if (moduleListItem != null)
            {
                if (moduleListDropDown.ListItem != moduleListItem)
                {
                    this.AutomaticSelection  = true;
                    this.moduleListDropDown.ListItem = moduleListItem;
                    this.AutomaticSelection  = false;
                    return true;
                }
            }
            else
            {
                ModuleListDropDown_Clear();
            }

            return false;
        }

        #endregion

        #region AutoCycle

        /// <summary>
        /// Double-clicking the chassis drop-down walks every chassis and every module in each,
        /// reading each module's functions in turn.
        /// </summary>
        private void ChassisListDropDown_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            PerformAutoCycleChassis();
        }

        private void ModuleListDropDown_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            PerformAutoCycleModules();
        }

        /// <summary>
        /// AutoCycleChassis stays true for the whole walk; the two indexes point at the next
        /// chassis and module to select.
        /// </summary>
        private bool AutoCycleChassis {get; set;}
        private int AutoCycleChassisNextChassisIndex {get; set;}
        private int AutoCycleChassisNextModuleIndex {get; set;}

        /// <summary>
        /// Refuses to start without a chassis list or while another cycle runs. With 2 chassis of 3
        /// modules it selects chassis 0, modules 0, 1, 2, chassis 1, modules 0, 1, 2, then stops;
        /// the gate and the function list completion each advance it.
        /// </summary>
        private void PerformAutoCycleChassis()
        {
            if (!this.chassisListDropDown.IsSetList || this.AutoCycleChassis || this.AutoCycleModules)
            {
                return;
            }

            this.AutoCycleChassis = true;
            this.AutoCycleChassisNextChassisIndex = 0;
            this.AutoCycleChassisNextModuleIndex = 0;

            // Cleared first, so selecting the first chassis starts its read even when it is the
            // one already selected.
            this.chassisListDropDown.ClearListItem();
            AutoCycleChassis_SelectNextChassis();
        }
        
        /// <summary>
        /// The post-increment selects the current index and moves it on; after the last chassis the
        /// flag drops and the final module's functions are shown if loaded.
        /// </summary>
        private void AutoCycleChassis_SelectNextChassis()
        {
            if (this.AutoCycleChassisNextChassisIndex < this.chassisListDropDown.List.Count)
            {
                this.chassisListDropDown.ListItem = (ChassisListItem)this.chassisListDropDown.List[this.AutoCycleChassisNextChassisIndex++];
                
                // Blocks the UI thread for 100 ms after each chassis selection.
                Thread.Sleep(100);
            }
            else
            {
                AutoCycleChassis = false;

                if (this.moduleListDropDown.IsSetListItem && this.functionListReaderComponent.IsSetFunctionList)
                {
                    this.traceDetailsPanel.Clear();
                    this.traceTreeView.SetNodes(this.functionListReaderComponent.FunctionList);
                }
            }
        }
        
        /// <summary>
        /// Past the last module the module index restarts at 0 for the next chassis.
        /// </summary>
        private void AutoCycleChassis_SelectNextModule()
        {
            if (this.AutoCycleChassisNextModuleIndex < this.moduleListDropDown.List.Count)
            {
                this.moduleListDropDown.ListItem = (ModuleListItem)this.moduleListDropDown.List[this.AutoCycleChassisNextModuleIndex++];
            }
            else
            {
                this.AutoCycleChassisNextModuleIndex = 0;
                AutoCycleChassis_SelectNextChassis();
            }
        }
        
        /// <summary>
        /// Double-clicking the module drop-down walks the current chassis's modules only; the
        /// function list completion advances it after each read.
        /// </summary>
        private bool AutoCycleModules {get; set;}
        private int AutoCycleModulesNextModuleIndex {get; set;}

        private void PerformAutoCycleModules()
        {
            // Also refuses to start while the module list is read-only, i.e. before the gate has
            // unlocked it.
            if (!this.moduleListDropDown.IsSetList || this.moduleListDropDown.ReadOnly || this.AutoCycleChassis || this.AutoCycleModules)
            {
                return;
            }

            this.AutoCycleModules = true;
            this.AutoCycleModulesNextModuleIndex = 0;

            // Clearing first makes selecting item 0 a change even if it was already selected.
            this.moduleListDropDown.ClearListItem();
            AutoCycleModules_SelectNextModule();
        }
        
        private void AutoCycleModules_SelectNextModule()
        {
            if (this.AutoCycleModulesNextModuleIndex < this.moduleListDropDown.List.Count)
            {
                this.moduleListDropDown.ListItem = (ModuleListItem)this.moduleListDropDown.List[this.AutoCycleModulesNextModuleIndex++];
            }
            else
            {
                AutoCycleModules = false;
                
                // The final list is shown only when no chassis cycle is also running.
                if (!this.AutoCycleChassis && this.moduleListDropDown.IsSetListItem && this.functionListReaderComponent.IsSetFunctionList)
                {
                    this.traceDetailsPanel.Clear();
                    this.traceTreeView.SetNodes(this.functionListReaderComponent.FunctionList);
                }
            }
        }

        #endregion

        /// <summary>
        /// The setter passes through SetPath on the text box; the trace 1 check completion writes
        /// the checked path back through it.
        /// </summary>
        public string TraceFile1Path
        {
            get
            {
                return this.traceFile1OpenFilePathTextBox.Path;
            }

            set
            {
                this.traceFile1OpenFilePathTextBox.SetPath(value);
            }
        }

        /// <summary>
        /// Recent list shared by both trace path menus: loads of trace 1 and trace 2 add to it, and
        /// rejected paths from either are removed.
        /// </summary>
        public RecentFilesList TraceFile1PathMostRecentlyUsed {get; set;}

        private void TraceFile1OpenFilePathTextBox_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathBrowse, "Browse...", Shortcut.CtrlO, true);
            e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathReload, "Reload", false, this.traceFile1OpenFilePathTextBox.IsSetText);
            // Load FSW_PSW.TRC and Load NETTODAT.TRC are enabled only if that file exists in the
            // work folder.
            e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathLoadFswPswTrc, "Load FSW_PSW.TRC", Shortcut.CtrlL, false, File.Exists(this.ZendavoExpertWorkFolderPath + @"FSW_PSW.TRC"));
            e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathLoadNettodatTrc, "Load NETTODAT.TRC", Shortcut.CtrlShiftL, false, File.Exists(this.ZendavoExpertWorkFolderPath + @"NETTODAT.TRC"));
            if (this.MostRecentlyUsed > 0)
            {
                e.ContextMenu.AddContextMenuItemList(MenuItemTrace1FilePathLoadRecent, "Load Recent", this.TraceFile1PathMostRecentlyUsed);
            }
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathClear, "Clear", Shortcut.CtrlShiftX, false, this.traceFile1OpenFilePathTextBox.IsSetText);
            // With the trace 2 box hidden, these compare items stand in for it; Compare needs
            // trace 1 functions to be loaded.
            if (this.HideFswPswNettodataTrace2)
            {
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathCompare, "Compare Trace 2...", Shortcut.CtrlShiftO, false, this.trace1FunctionListReaderComponent.IsSetTraceFunctionList);
                if (this.MostRecentlyUsed > 0)
                {
                    e.ContextMenu.AddContextMenuItemList(MenuItemTrace1FilePathCompareRecent, "Compare Recent", this.trace1FunctionListReaderComponent.IsSetTraceFunctionList, this.TraceFile1PathMostRecentlyUsed);
                }
                e.ContextMenu.AddContextMenuItem(MenuItemTrace1FilePathCompareClear, "Clear Comparison Trace 2", false, this.trace2FunctionListReaderComponent.IsSetTraceFunctionList);
            }
        }

        private void TraceFile1OpenFilePathTextBox_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemTrace1FilePathBrowse:
                {
                    this.traceFile1OpenFilePathTextBox.Browse();
                    break;
                }

                case MenuItemTrace1FilePathReload:
                {
                    this.traceFile1OpenFilePathTextBox.ReloadPath();
                    break;
                }
                
                case MenuItemTrace1FilePathLoadFswPswTrc:
                {
                    this.traceFile1OpenFilePathTextBox.LoadPath(ZendavoExpertWorkFolderPath + @"FSW_PSW.TRC");
                    break;
                }
                
                case MenuItemTrace1FilePathLoadNettodatTrc:
                {
                    this.traceFile1OpenFilePathTextBox.LoadPath(ZendavoExpertWorkFolderPath + @"NETTODAT.TRC");
                    break;
                }
                
                case MenuItemTrace1FilePathLoadRecent:
                {
                    // ContextMenuItemIndex is the position picked in the recent submenu.
                    this.traceFile1OpenFilePathTextBox.LoadPath(this.TraceFile1PathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    break;
                }
                
                // The compare items drive the hidden trace 2 box directly.
                case MenuItemTrace1FilePathCompare:
                {
                    this.traceFile2OpenFilePathTextBox.Browse();
                    break;
                }
                
                case MenuItemTrace1FilePathCompareRecent:
                {
                    this.traceFile2OpenFilePathTextBox.LoadPath(this.TraceFile1PathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    break;
                }
                
                case MenuItemTrace1FilePathCompareClear:
                {
                    this.traceFile2OpenFilePathTextBox.Clear(true);
                    break;
                }

                case MenuItemTrace1FilePathClear:
                {
                    this.traceFile1OpenFilePathTextBox.Clear(true);
                    break;
                }
            }
        }

        private void TraceFile1OpenFilePathTextBox_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
            // Only checks this box started itself lock the trace function buttons.
            if (e.IsSenderInitiated)
            {
                Trace1FunctionsMenuButton_ReadOnly(true);
            }
        }
        
        /// <summary>
        /// Runs after every trace 1 path check, successful or not: everything derived from both
        /// traces is cleared first, then a valid path starts the trace list read, and an empty path
        /// brings back the module's function list.
        /// </summary>
        private void TraceFile1OpenFilePathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            Trace1FunctionListReaderComponent_Clear();

            // Trace 2 is cleared and locked because it was compared against the old trace 1; trace
            // 1's function completion unlocks it.
            this.traceFile2OpenFilePathTextBox.Clear(true);
            TraceFile2OpenFilePathTextBox_ReadOnly(true);

            TraceFile1Path = this.traceFile1OpenFilePathTextBox.Path;
            
            // Module match marks from the previous trace are dropped.
            this.moduleListDropDown.ClearMatches();

            if (this.traceFile1OpenFilePathTextBox.IsSetPath)
            {
                // An empty trace 2 box starts browsing in trace 1's folder, e.g. C:\Traces for
                // C:\Traces\X12-MOD.C1F.TRC.
                if (!this.traceFile2OpenFilePathTextBox.IsSetPath)
                {
                    this.traceFile2OpenFilePathTextBox.InitialPath = Path.GetDirectoryName(TraceFile1Path);
                }
                
                Trace1FilePathRead();
            }
            else if (this.functionListReaderComponent.IsSetFunctionList)
            {
                RestoreTraceTreeView();
            }

            // A path that failed its check without being cancelled is dropped from the recent
            // list; e.Argument is the value the check was started with.
            if (!this.traceFile1OpenFilePathTextBox.IsSetPath && !e.Cancelled)
            {
                this.TraceFile1PathMostRecentlyUsed.RemoveRecent(e.Argument);
            }
        }

        private void TraceFile1OpenFilePathTextBox_ReadOnly(bool isReadOnly)
        {
            this.traceFile1OpenFilePathTextBox.ReadOnly = isReadOnly;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            string validDragDropPath;
            // A drop is accepted only while the trace group box is enabled, which happens once a
            // chassis list has loaded, and trace 1's box finds a usable path in the drag data.
            e.Effect = this.fswPswNettodataTraceFilesGroupBox.Enabled && this.traceFile1OpenFilePathTextBox.GetValidDragDropPath(e, out validDragDropPath) ? DragDropEffects.Move : DragDropEffects.None;
        }
        
        protected override void OnDragDrop(DragEventArgs e)
        {
            string validDragDropPath;
            if (!this.fswPswNettodataTraceFilesGroupBox.Enabled || !this.traceFile1OpenFilePathTextBox.GetValidDragDropPath(e, out validDragDropPath))
            {
                return;
            }
            
            // The dropped path goes through trace 1's normal check, so the usual completion chain
            // follows.
            this.traceFile1OpenFilePathTextBox.CheckPath(validDragDropPath);
        }

        private void Trace1FilePathRead()
        {
            if (this.traceFile1OpenFilePathTextBox.IsSetPath)
            {
                this.fswPswNettodataTrace1ListReaderComponent.Read(this.traceFile1OpenFilePathTextBox.Path);
            }
        }

        private void FswPswNettodataTrace1ListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A readable trace joins the recent list.
            if (this.fswPswNettodataTrace1ListReaderComponent.IsSetFswPswNettodataList)
            {
                this.TraceFile1PathMostRecentlyUsed.AddRecent(e.Argument);
                
                // Holding Shift skips auto-detection; detection that changes the selection lets
                // the resulting function read call Trace1FunctionsRead from its completion, so it
                // is called here only when nothing changed.
                if (this.traceFile1OpenFilePathTextBox.IsShiftModifier || !AutomaticChassisAndModuleSelection(this.traceFile1OpenFilePathTextBox.Path))
                {
                    Trace1FunctionsRead();
                }
            }
            else if (e.Exception != null || (!this.fswPswNettodataTrace1ListReaderComponent.IsSetFswPswNettodataList && !e.Cancelled))
            {
                // Falls back to the best remaining view after a real failure.
                RestoreTraceTreeView();
            }
        }

        /// <summary>
        /// Needs a module, its function list, a trace 1 path and the parsed FSW/PSW and Nettodata
        /// lists; otherwise nothing starts.
        /// </summary>
        private void Trace1FunctionsRead()
        {
            if (this.moduleListDropDown.IsSetList && this.moduleListDropDown.IsSetListItem && this.functionListReaderComponent.IsSetFunctionList && this.traceFile1OpenFilePathTextBox.IsSetPath && this.fswPswNettodataTrace1ListReaderComponent.IsSetFswPswNettodataList)
            {
                // The function list is cleaned in place, so the module view shown later lacks
                // those nodes too.
                CleanFunctionList(this.functionListReaderComponent.FunctionList);

                this.trace1FunctionListReaderComponent.Read(this.traceFile1OpenFilePathTextBox.Path, this.functionListReaderComponent.FunctionList, 
                    this.fswPswNettodataTrace1ListReaderComponent.FswPswFunctionList, this.fswPswNettodataTrace1ListReaderComponent.NettodataList, 
                    this.StrictFswPswTraceFileReading, this.StrictNettodataTraceFileReading);
            }
        }

        private void Trace1FunctionListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // A loaded trace unlocks trace 2, shows the trace functions and unlocks the trace
            // buttons.
            if (this.trace1FunctionListReaderComponent.IsSetTraceFunctionList)
            {
                TraceFile2OpenFilePathTextBox_ReadOnly(false);
                TraceTreeView_ReadOnly(false);
                this.traceDetailsPanel.Clear();
                this.traceTreeView.SetNodes(this.trace1FunctionListReaderComponent.TraceFunctionList);

                Trace1FunctionsMenuButton_ReadOnly(false);
            }
            else if (e.Exception != null || (!this.trace1FunctionListReaderComponent.IsSetTraceFunctionList && !e.Cancelled))
            {
                // A real failure locks trace 2 and restores the best remaining view.
                TraceFile2OpenFilePathTextBox_ReadOnly(true);
                RestoreTraceTreeView();
            }
        }

        /// <summary>
        /// Clears trace 1 results, the details panel, the tree and the difference list.
        /// </summary>
        private void Trace1FunctionListReaderComponent_Clear()
        {
            this.trace1FunctionListReaderComponent.Clear();
            this.traceDetailsPanel.Clear();
            this.traceTreeView.Clear();
            DifferenceFunctionListReaderComponent_Clear();
        }

        private void Trace1FunctionsMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            bool validParameters = false;

            // Same structure as the module functions menu, without update and restore.
            if (this.traceTreeView.IsValid(ref validParameters))
            {
                e.ContextMenu.AddContextMenuItem(MenuItemTrace1FunctionsExport, "Export...");
                if (!this.TraceFunctionsExportEcuData)
                {
                    e.ContextMenu.AddContextMenuItem(MenuItemTrace1FunctionsExportSortedByKeyword, "Export Sorted by Keyword...");
                }
                
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemTrace1FunctionsIncludeEcuTranslations, "Include Translations", this.TraceFunctionsExportTranslations);
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemTrace1FunctionsIncludeEcuData, "Include Control Unit Data", this.TraceFunctionsExportEcuData);
                if (this.LoadOrderOptions)
                {
                    e.ContextMenu.AddCheckedContextMenuItem(MenuItemTrace1FunctionsIncludeEcuOrderOptions, "Include Order Options", this.TraceFunctionsExportOrderOptions);
                }
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        private void Trace1FunctionsMenuButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemTrace1FunctionsExport:
                case MenuItemTrace1FunctionsExportSortedByKeyword:
                {
                    // Default file name follows the pattern chassis-module-TraceFunctions.txt.
                    this.textSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-TraceFunctions.txt", e.ContextMenuItemName);
                    break;
                }

                case MenuItemTrace1FunctionsIncludeEcuTranslations:
                {
                    TraceFunctionsExportTranslations = !TraceFunctionsExportTranslations;
                    break;
                }
                
                case MenuItemTrace1FunctionsIncludeEcuData:
                {
                    TraceFunctionsExportEcuData = !TraceFunctionsExportEcuData;
                    break;
                }
                
                case MenuItemTrace1FunctionsIncludeEcuOrderOptions:
                {
                    TraceFunctionsExportOrderOptions = !TraceFunctionsExportOrderOptions;
                    break;
                }
            }
        }

        private void FswPswTrace1FunctionsMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            bool validParameters = false;

            // Both validity checks must pass; the second also stores the kind of changes in
            // _traceTreeViewChanges for the export methods.
            if (this.traceTreeView.IsValid(ref validParameters) && this.traceTreeView.IsValid(false, out _traceTreeViewChanges))
            {
                e.ContextMenu.AddContextMenuItem(MenuItemFswPswTrace1FunctionsExportFswPswMan, "Export FSW_PSW.MAN", Shortcut.CtrlS, this.FswPswTraceFunctionsQuickExport);
                e.ContextMenu.AddContextMenuItem(MenuItemFswPswTrace1FunctionsExportFswPswTraceFile, "Export FSW/PSW Trace File...", Shortcut.CtrlShiftS);
                e.ContextMenu.AddContextMenuSeparator();
                // Empty FSW_PSW.MAN is enabled only when that file exists and has content.
                e.ContextMenu.AddContextMenuItem(MenuItemFswPswTrace1FunctionsClearFswPswMan, "Empty FSW_PSW.MAN", false, IsManipulationFileNotEmpty(GetManipulationFile()));
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemFswPswTrace1FunctionsEnableQuickExport, "Enable Quick Export", this.FswPswTraceFunctionsQuickExport);
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        private void FswPswTrace1FunctionsMenuButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemFswPswTrace1FunctionsExportFswPswMan:
                {
                    FswPswTrace1FunctionsExportFswPswMan();
                    break;
                }
                
                case MenuItemFswPswTrace1FunctionsExportFswPswTraceFile:
                {
                    FswPswTrace1FunctionsExportFswPswTraceFile();
                    break;
                }
                
                case MenuItemFswPswTrace1FunctionsClearFswPswMan:
                {
                    // Forced, so no confirmation is asked and the emptying is logged.
                    EmptyManipulationFile(true);
                    break;
                }

                case MenuItemFswPswTrace1FunctionsEnableQuickExport:
                {
                    FswPswTraceFunctionsQuickExport = !FswPswTraceFunctionsQuickExport;
                    break;
                }
            }
        }

        /// <summary>
        /// Same checks as the popup, then straight to writing FSW_PSW.MAN.
        /// </summary>
        private void FswPswTrace1FunctionsMenuButton_Click(object sender, EventArgs e)
        {
            bool validParameters = false;
            if (this.traceTreeView.IsValid(ref validParameters) && this.traceTreeView.IsValid(false, out _traceTreeViewChanges))
            {
                FswPswTrace1FunctionsExportFswPswMan();
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        /// <summary>
        /// When validParameters is true the module update runs first, tagged with this action, and
        /// the update completion calls back here after success. Otherwise the file is written to
        /// the work folder.
        /// </summary>
        private void FswPswTrace1FunctionsExportFswPswMan()
        {
            bool validParameters = false;
            this.traceTreeView.IsValid(ref validParameters);
            if (validParameters)
            {
                UpdateModule(MenuItemFswPswTrace1FunctionsExportFswPswMan);
            }
            else if (this._traceTreeViewChanges != TraceTreeViewChanges.Nettodata || new ExportFswPswTraceFileCompatibilityWarning().ShowDialog(this) == DialogResult.OK)
            {
                this.fswPswTrace1FunctionListWriterComponent.Write(this.ZendavoExpertWorkFolderPath + @"FSW_PSW.MAN", this.traceTreeView.Nodes);
            }
        }

        /// <summary>
        /// Same sequence as the MAN export, but ends in the trace save dialog with a name such as
        /// X12-MOD-FSW_PSW.TRC; Trace1FunctionsExport writes once a path is chosen.
        /// </summary>
        private void FswPswTrace1FunctionsExportFswPswTraceFile()
        {
            bool validParameters = false;
            this.traceTreeView.IsValid(ref validParameters);
            if (validParameters)
            {
                UpdateModule(MenuItemFswPswTrace1FunctionsExportFswPswTraceFile);
            }
            else if (this._traceTreeViewChanges != TraceTreeViewChanges.Nettodata || new ExportFswPswTraceFileCompatibilityWarning().ShowDialog(this) == DialogResult.OK)
            {
                this.fswPswNettodataSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-FSW_PSW.TRC", MenuItemFswPswTrace1FunctionsExportFswPswTraceFile);
            }
        }

        private void NettodataTrace1FunctionsMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // IsValid(true, ...) is the Nettodata check, and a failure flashes with true as well;
            // the hex viewer item sits in this menu because it works only in Nettodata mode.
            if (this.traceTreeView.IsValid(true, out _traceTreeViewChanges))
            {
                e.ContextMenu.AddContextMenuItem(MenuItemNettodataTrace1FunctionsExportNettodatMan, "Export NETTODAT.MAN", Shortcut.CtrlE, this.NettodataTraceFunctionsQuickExport);
                e.ContextMenu.AddContextMenuItem(MenuItemNettodataTrace1FunctionsExportNettodatTraceFile, "Export Nettodata Trace File...", Shortcut.CtrlShiftE);
                
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddContextMenuItem(MenuItemNettodataTrace1FunctionsHexTraceViewer, "Hex Trace Viewer...", Shortcut.CtrlH);
                
                e.ContextMenu.AddContextMenuSeparator();
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemNettodataTrace1FunctionsEnableQuickExport, "Enable Quick Export", this.NettodataTraceFunctionsQuickExport);
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(true);
            }
        }

        private void NettodataTrace1FunctionsMenuButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemNettodataTrace1FunctionsExportNettodatMan:
                {
                    // The writer receives the tree's current nodes and the IsWord flag of the
                    // loaded trace.
                    this.nettodataTrace1FunctionListWriterComponent.Write(this.ZendavoExpertWorkFolderPath + @"NETTODAT.MAN", this.traceTreeView.Nodes, this.trace1FunctionListReaderComponent.TraceFunctionList.IsWord);
                    break;
                }
                
                case MenuItemNettodataTrace1FunctionsExportNettodatTraceFile:
                {
                    this.fswPswNettodataSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-NETTODAT.TRC", e.ContextMenuItemName);
                    break;
                }
                
                case MenuItemNettodataTrace1FunctionsHexTraceViewer:
                {
                    HexTraceViewerActivate(false);
                    break;
                }
                
                case MenuItemNettodataTrace1FunctionsEnableQuickExport:
                {
                    NettodataTraceFunctionsQuickExport = !NettodataTraceFunctionsQuickExport;
                    break;
                }
            }
        }

        private void NettodataTrace1FunctionsMenuButton_Click(object sender, EventArgs e)
        {
            if (this.traceTreeView.IsValid(true, out _traceTreeViewChanges))
            {
                this.nettodataTrace1FunctionListWriterComponent.Write(this.ZendavoExpertWorkFolderPath + @"NETTODAT.MAN", this.traceTreeView.Nodes, this.trace1FunctionListReaderComponent.TraceFunctionList.IsWord);
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(true);
            }
        }

        /// <summary>
        /// Handles the trace function text exports and the two trace file exports chosen in a save
        /// dialog; trace files are written from the tree's current nodes, not from the loaded list.
        /// </summary>
        private void Trace1FunctionsExport(string contextMenuItemName, string path)
        {
            switch (contextMenuItemName)
            {
                case MenuItemTrace1FunctionsExport:
                {
                    this.trace1FunctionListWriterComponent.Write(path, this.trace1FunctionListReaderComponent.TraceFunctionList, ListWriter.SortModes.None, 
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name, this.traceFile1OpenFilePathTextBox.Path,
                        this.TraceFunctionsExportEcuData, this.TraceFunctionsExportOrderOptions, this.TraceFunctionsExportTranslations);
                    break;
                }

                case MenuItemTrace1FunctionsExportSortedByKeyword:
                {
                    this.trace1FunctionListWriterComponent.Write(path, this.trace1FunctionListReaderComponent.TraceFunctionList, ListWriter.SortModes.Keyword,
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name, this.traceFile1OpenFilePathTextBox.Path,
                        this.TraceFunctionsExportEcuData, this.TraceFunctionsExportOrderOptions, this.TraceFunctionsExportTranslations);
                    break;
                }

                case MenuItemNettodataTrace1FunctionsExportNettodatTraceFile:
                {
                    this.nettodataTrace1FunctionListWriterComponent.Write(path, this.traceTreeView.Nodes, this.trace1FunctionListReaderComponent.TraceFunctionList.IsWord);
                    break;
                }
                
                case MenuItemFswPswTrace1FunctionsExportFswPswTraceFile:
                {
                    this.fswPswTrace1FunctionListWriterComponent.Write(path, this.traceTreeView.Nodes);
                    break;
                }
            }
        }
        
        public void Trace1FunctionListWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Each writer completion re-enables the panel and focuses the button that started it.
            Export_ReadOnly(false);
            this.trace1FunctionsMenuButton.Focus();
        }

        private void FswPswTrace1FunctionListWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            Export_ReadOnly(false);
            this.fswPswTrace1FunctionsMenuButton.Focus();
        }

        private void NettodataTrace1FunctionListWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            Export_ReadOnly(false);
            this.nettodataTrace1FunctionsMenuButton.Focus();
        }

        /// <summary>
        /// Trace Functions follows isReadOnly; Export FSW/PSW also needs FswPsw or Nettodata mode
        /// and Export Nettodata needs Nettodata mode. Locking, or forceChildrenReadOnly, also locks
        /// the difference button.
        /// </summary>
        private void Trace1FunctionsMenuButton_ReadOnly(bool isReadOnly, bool forceChildrenReadOnly = false)
        {
            this.trace1FunctionsMenuButton.Enabled = !isReadOnly;
            this.fswPswTrace1FunctionsMenuButton.Enabled = !isReadOnly && (this.traceTreeView.Mode == TraceTreeViewModes.FswPsw || this.traceTreeView.Mode == TraceTreeViewModes.Nettodata);
            this.nettodataTrace1FunctionsMenuButton.Enabled = !isReadOnly && (this.traceTreeView.Mode == TraceTreeViewModes.Nettodata);

            if (isReadOnly | forceChildrenReadOnly)
            {
                DifferenceFunctionsMenuButton_ReadOnly(true);
            }
        }

        public string TraceFile2Path
        {
            get
            {
                return this.traceFile2OpenFilePathTextBox.Path;
            }

            set
            {
                // Mirrors TraceFile1Path for the second box.
                this.traceFile2OpenFilePathTextBox.SetPath(value);
            }
        }

        private void TraceFile2OpenFilePathTextBox_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // Unlike trace 1's menu, the load items here have no shortcut keys.
            e.ContextMenu.AddContextMenuItem(MenuItemTrace2FilePathBrowse, "Browse...", Shortcut.CtrlShiftO, true);
            e.ContextMenu.AddContextMenuItem(MenuItemTrace2FilePathReload, "Reload", false, this.traceFile2OpenFilePathTextBox.IsSetText);
            e.ContextMenu.AddContextMenuItem(MenuItemTrace2FilePathLoadFswPswTrc, "Load FSW_PSW.TRC", false, File.Exists(this.ZendavoExpertWorkFolderPath + @"FSW_PSW.TRC"));
            e.ContextMenu.AddContextMenuItem(MenuItemTrace2FilePathLoadNettodatTrc, "Load NETTODAT.TRC", false, File.Exists(this.ZendavoExpertWorkFolderPath + @"NETTODAT.TRC"));
            if (this.MostRecentlyUsed > 0)
            {
                // Load Recent uses the list shared with trace 1.
                e.ContextMenu.AddContextMenuItemList(MenuItemTrace2FilePathLoadRecent, "Load Recent", this.TraceFile1PathMostRecentlyUsed);
            }
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemTrace2FilePathClear, "Clear", false, this.traceFile2OpenFilePathTextBox.IsSetText);
        }

        private void TraceFile2OpenFilePathTextBox_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemTrace2FilePathBrowse:
                {
                    this.traceFile2OpenFilePathTextBox.Browse();
                    break;
                }

                case MenuItemTrace2FilePathReload:
                {
                    this.traceFile2OpenFilePathTextBox.ReloadPath();
                    break;
                }

                case MenuItemTrace2FilePathLoadFswPswTrc:
                {
                    this.traceFile2OpenFilePathTextBox.LoadPath(ZendavoExpertWorkFolderPath + @"FSW_PSW.TRC");
                    break;
                }

                case MenuItemTrace2FilePathLoadNettodatTrc:
                {
                    this.traceFile2OpenFilePathTextBox.LoadPath(ZendavoExpertWorkFolderPath + @"NETTODAT.TRC");
                    break;
                }

                case MenuItemTrace2FilePathLoadRecent:
                {
                    this.traceFile2OpenFilePathTextBox.LoadPath(this.TraceFile1PathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    break;
                }

                case MenuItemTrace2FilePathClear:
                {
                    this.traceFile2OpenFilePathTextBox.Clear(true);
                    break;
                }
            }
        }

        private void TraceFile2OpenFilePathTextBox_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e)
        {
        }
        
        private void TraceFile2OpenFilePathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Clears trace 2 and difference results first; a valid path reads trace 2, while a
            // real failure or an empty path shows trace 1 or the module view again.
            Trace2FunctionListReaderComponent_Clear();

            TraceFile2Path = this.traceFile2OpenFilePathTextBox.Path;
            
            if (this.traceFile2OpenFilePathTextBox.IsSetPath)
            {
                Trace2FilePathRead();
            }
            else if (e.Exception != null || (!this.traceFile2OpenFilePathTextBox.IsSetPath && !e.Cancelled))
            {
                RestoreTraceTreeView();
            }

            if (!this.traceFile2OpenFilePathTextBox.IsSetPath && !e.Cancelled)
            {
                // As for trace 1, a path that failed without cancellation is removed from the
                // shared recent list.
                this.TraceFile1PathMostRecentlyUsed.RemoveRecent(e.Argument);
            }
        }

        private void TraceFile2OpenFilePathTextBox_ReadOnly(bool isReadOnly)
        {
            this.traceFile2OpenFilePathTextBox.ReadOnly = isReadOnly;
        }

        private void Trace2FilePathRead()
        {
            if (this.traceFile2OpenFilePathTextBox.IsSetPath)
            {
                this.fswPswNettodataTrace2ListReaderComponent.Read(this.traceFile2OpenFilePathTextBox.Path);
            }
        }

        private void FswPswNettodataTrace2ListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (this.fswPswNettodataTrace2ListReaderComponent.IsSetFswPswNettodataList)
            {
                // Trace 2 adds to the same recent list as trace 1.
                this.TraceFile1PathMostRecentlyUsed.AddRecent(e.Argument);
                Trace2FunctionsRead();
            }
            else if (e.Exception != null || (!this.fswPswNettodataTrace2ListReaderComponent.IsSetFswPswNettodataList && !e.Cancelled))
            {
                RestoreTraceTreeView();
            }
        }

        /// <summary>
        /// Reads trace 2 against the same function list as trace 1; unlike trace 1 it neither
        /// cleans the list nor requires a selected module.
        /// </summary>
        private void Trace2FunctionsRead()
        {
            if (this.functionListReaderComponent.IsSetFunctionList && this.traceFile2OpenFilePathTextBox.IsSetPath)
            {
                this.trace2FunctionListReaderComponent.Read(this.traceFile2OpenFilePathTextBox.Path, this.functionListReaderComponent.FunctionList, 
                    this.fswPswNettodataTrace2ListReaderComponent.FswPswFunctionList, this.fswPswNettodataTrace2ListReaderComponent.NettodataList, 
                    this.StrictFswPswTraceFileReading, this.StrictNettodataTraceFileReading);
            }
        }

        private void Trace2FunctionListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (this.trace2FunctionListReaderComponent.IsSetTraceFunctionList)
            {
                // A loaded trace 2 goes straight on to the difference read, which also needs trace
                // 1.
                DifferenceFunctionsRead();
            }
            else if (e.Exception != null || (!this.trace2FunctionListReaderComponent.IsSetTraceFunctionList && !e.Cancelled))
            {
                RestoreTraceTreeView();
            }
        }

        private void Trace2FunctionListReaderComponent_Clear()
        {
            this.trace2FunctionListReaderComponent.Clear();
            DifferenceFunctionListReaderComponent_Clear();
        }

        private void DifferenceFunctionsRead()
        {
            if (this.trace1FunctionListReaderComponent.IsSetTraceFunctionList && this.trace2FunctionListReaderComponent.IsSetTraceFunctionList)
            {
                this.differenceFunctionListReaderComponent.Read(this.trace1FunctionListReaderComponent.TraceFunctionList, this.trace2FunctionListReaderComponent.TraceFunctionList);
            }
        }

        private void DifferenceFunctionListReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // The tree switches to the difference list; enabling the difference button also
            // disables both trace export buttons.
            if (this.differenceFunctionListReaderComponent.IsSetDifferenceFunctionList)
            {
                TraceTreeView_ReadOnly(false);
                this.traceDetailsPanel.Clear();
                this.traceTreeView.SetNodes(differenceFunctionListReaderComponent.DifferenceFunctionList);
                DifferenceFunctionsMenuButton_ReadOnly(false);
            }
            else if (e.Exception != null || (!this.differenceFunctionListReaderComponent.IsSetDifferenceFunctionList && !e.Cancelled))
            {
                RestoreTraceTreeView();
            }
        }

        private void DifferenceFunctionListReaderComponent_Clear()
        {
            this.differenceFunctionListReaderComponent.Clear();
        }

        /// <summary>
        /// No validity check here, unlike the other function menus.
        /// </summary>
        private void DifferenceFunctionsMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            e.ContextMenu.AddContextMenuItem(MenuItemDifferenceFunctionsExport, "Export...");
            if (!this.DifferenceFunctionsExportEcuData)
            {
                e.ContextMenu.AddContextMenuItem(MenuItemDifferenceFunctionsExportSortedByKeyword, "Export Sorted by Keyword...");
            }
            
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddCheckedContextMenuItem(MenuItemDifferenceFunctionsIncludeEcuTranslations, "Include Translations", this.DifferenceFunctionsExportTranslations);
            e.ContextMenu.AddCheckedContextMenuItem(MenuItemDifferenceFunctionsIncludeEcuData, "Include Control Unit Data", this.DifferenceFunctionsExportEcuData);
            
            if (this.LoadOrderOptions)
            {
                e.ContextMenu.AddCheckedContextMenuItem(MenuItemDifferenceFunctionsIncludeEcuOrderOptions, "Include Order Options", this.DifferenceFunctionsExportOrderOptions);
            }
        }

        private void DifferenceFunctionsMenuButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemDifferenceFunctionsExport:
                case MenuItemDifferenceFunctionsExportSortedByKeyword:
                {
                    // Default file name follows the pattern chassis-module-TraceDifferences.txt.
                    this.textSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-TraceDifferences.txt", e.ContextMenuItemName);
                    break;
                }

                case MenuItemDifferenceFunctionsIncludeEcuTranslations:
                {
                    DifferenceFunctionsExportTranslations = !DifferenceFunctionsExportTranslations;
                    break;
                }

                case MenuItemDifferenceFunctionsIncludeEcuData:
                {
                    DifferenceFunctionsExportEcuData = !DifferenceFunctionsExportEcuData;
                    break;
                }
                
                case MenuItemDifferenceFunctionsIncludeEcuOrderOptions:
                {
                    DifferenceFunctionsExportOrderOptions = !DifferenceFunctionsExportOrderOptions;
                    break;
                }
            }
        }

        /// <summary>
        /// Same routing as ModuleFunctionsExport: only the two difference item names act.
        /// </summary>
        private void DifferenceFunctionsExport(string contextMenuItemName, string path)
        {
            switch (contextMenuItemName)
            {
                case MenuItemDifferenceFunctionsExport:
                {
                    this.differenceFunctionListWriterComponent.Write(path, this.differenceFunctionListReaderComponent.DifferenceFunctionList, ListWriter.SortModes.None,
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name, this.DifferenceFunctionsExportEcuData, this.DifferenceFunctionsExportOrderOptions, this.DifferenceFunctionsExportTranslations);
                    break;
                }

                case MenuItemDifferenceFunctionsExportSortedByKeyword:
                {
                    this.differenceFunctionListWriterComponent.Write(path, this.differenceFunctionListReaderComponent.DifferenceFunctionList, ListWriter.SortModes.Keyword,
                        this.chassisListDropDown.ListItem.ChassisToString(true), this.moduleListDropDown.ListItem.Name, this.DifferenceFunctionsExportEcuData, this.DifferenceFunctionsExportOrderOptions, this.DifferenceFunctionsExportTranslations);
                    break;
                }
            }
        }
        
        private void DifferenceFunctionListWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            Export_ReadOnly(false);
            this.differenceFunctionsMenuButton.Focus();
        }

        /// <summary>
        /// Unlocking disables the FSW/PSW and Nettodata export buttons, so trace file exports are
        /// unavailable while differences are shown; locking leaves those buttons alone.
        /// </summary>
        private void DifferenceFunctionsMenuButton_ReadOnly(bool isReadOnly)
        {
            this.differenceFunctionsMenuButton.Enabled = !isReadOnly;
            
            if (isReadOnly)
            {
                return;
            }
            
            this.fswPswTrace1FunctionsMenuButton.Enabled = false;
            this.nettodataTrace1FunctionsMenuButton.Enabled = false;
        }

        private void FilterModuleListMenuButton_ContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            e.ContextMenu.AddContextMenuItem(MenuItemFilterModuleListByKeywordOption, "Filter Modules by Keyword...", Shortcut.CtrlShiftF, false, this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem);
            // Filtering by trace file also needs trace 1's parsed lists.
            e.ContextMenu.AddContextMenuItem(MenuItemFilterModuleListByTraceFile, "Filter Modules by Trace File...", Shortcut.CtrlShiftT, false, this.chassisListDropDown.IsSetList && this.chassisListDropDown.IsSetListItem && this.traceFile1OpenFilePathTextBox.IsSetPath && this.fswPswNettodataTrace1ListReaderComponent.IsSetFswPswNettodataList);
            e.ContextMenu.AddContextMenuSeparator();
            e.ContextMenu.AddContextMenuItem(MenuItemFilterModuleListClearFilter, "Clear Modules Filter", Shortcut.CtrlShiftR, false, this.moduleListDropDown.IsSetFilter);
        }

        private void FilterModuleListMenuButton_ContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemFilterModuleListByKeywordOption:
                {
                    FilterModuleListByKeyword();
                    break;
                }
                
                case MenuItemFilterModuleListByTraceFile:
                {
                    FilterModuleListByTraceFile();
                    break;
                }
                
                case MenuItemFilterModuleListClearFilter:
                {
                    this.moduleListDropDown.ClearFilter();
                    break;
                }
            }
        }

        /// <summary>
        /// Opens a modal filter dialog over the module list, seeded with the current keyword and
        /// option lists and with the find window's settings, and copies the settings back when it
        /// closes.
        /// </summary>
        private void FilterModuleListByKeyword()
        {
            // The chassis folder path is built here directly rather than through
            // ZendavoExpertChassisFolderPath.
            FilterModuleListByKeyword filterModuleListByKeyword = new FilterModuleListByKeyword(String.Format(@"{0}{1}{2}", this.ZendavoExpertDatenFolderPath, this.chassisListDropDown.ListItem.Name, Path.DirectorySeparatorChar),
                this.moduleListDropDown.ModuleList, this.functionKeywordListReaderComponent.KeywordList, this.parameterKeywordListReaderComponent.KeywordList,
                this.LoadOrderOptions ? this.optionKeywordListReaderComponent.KeywordList : null, this.LoadOrderOptions ? this.optionListReaderComponent.OptionList : null, TranslationList);
            // Each reader whose list the dialog received is registered as its parent worker.
            filterModuleListByKeyword.InitParentBackgroundWorker(this.moduleListDropDown.ListReader);
            filterModuleListByKeyword.InitParentBackgroundWorker(this.functionKeywordListReaderComponent);
            filterModuleListByKeyword.InitParentBackgroundWorker(this.parameterKeywordListReaderComponent);
            filterModuleListByKeyword.InitParentBackgroundWorker(this.optionKeywordListReaderComponent);
            filterModuleListByKeyword.InitParentBackgroundWorker(this.optionListReaderComponent);
            filterModuleListByKeyword.EnableFindOrderOption(LoadOrderOptions);
            filterModuleListByKeyword.FindTarget                    = this.TraceEditorFind.FindTarget;
            // Search texts are copied in only while the find window is visible; the other settings
            // always carry over.
            if (this.TraceEditorFind.Visible)
            {
                filterModuleListByKeyword.FindKeywordText               = this.TraceEditorFind.FindKeywordText;
            }
            filterModuleListByKeyword.FindKeywordLast               = this.TraceEditorFind.FindKeywordLast;
            filterModuleListByKeyword.FindKeywordMatch              = this.TraceEditorFind.FindKeywordMatch;
            filterModuleListByKeyword.FindKeywordLookInGroups       = this.TraceEditorFind.FindKeywordLookInGroups;
            filterModuleListByKeyword.FindKeywordLookInFunctions    = this.TraceEditorFind.FindKeywordLookInFunctions;
            filterModuleListByKeyword.FindKeywordLookInParameters   = this.TraceEditorFind.FindKeywordLookInParameters;
            filterModuleListByKeyword.FindKeywordLookInTranslations = this.TraceEditorFind.FindKeywordLookInTranslations;
            if (this.TraceEditorFind.Visible)
            {
                filterModuleListByKeyword.FindOrderOptionText           = this.TraceEditorFind.FindOrderOptionText;
            }
            filterModuleListByKeyword.FindOrderOptionLast           = this.TraceEditorFind.FindOrderOptionLast;
            filterModuleListByKeyword.FindOrderOptionMatch          = this.TraceEditorFind.FindOrderOptionMatch;
            filterModuleListByKeyword.Filtered                      += FilterModuleList_Filtered;
            filterModuleListByKeyword.FormClosed                    += FilterModuleListByKeyword_FormClosed;
            filterModuleListByKeyword.ShowDialog(this);
        }

        /// <summary>
        /// Copies every find setting back so the find window continues where the dialog left off;
        /// LookInUntranslated is always switched off.
        /// </summary>
        private void FilterModuleListByKeyword_FormClosed(object sender, FormClosedEventArgs e)
        {
            FilterModuleListByKeyword filterModuleListByKeyword = sender as FilterModuleListByKeyword;

            if (filterModuleListByKeyword == null)
            {
                return;
            }
            
            this.TraceEditorFind.FindTarget = filterModuleListByKeyword.FindTarget;
            
            this.TraceEditorFind.FindKeywordText = filterModuleListByKeyword.FindKeywordText;
            this.TraceEditorFind.FindKeywordLast = filterModuleListByKeyword.FindKeywordLast;
            this.TraceEditorFind.FindKeywordMatch = filterModuleListByKeyword.FindKeywordMatch;
            this.TraceEditorFind.FindKeywordLookInGroups = filterModuleListByKeyword.FindKeywordLookInGroups;
            this.TraceEditorFind.FindKeywordLookInFunctions = filterModuleListByKeyword.FindKeywordLookInFunctions;
            this.TraceEditorFind.FindKeywordLookInParameters = filterModuleListByKeyword.FindKeywordLookInParameters;
            this.TraceEditorFind.FindKeywordLookInTranslations = filterModuleListByKeyword.FindKeywordLookInTranslations;
            this.TraceEditorFind.FindKeywordLookInUntranslated = false;
            
            this.TraceEditorFind.FindOrderOptionText = filterModuleListByKeyword.FindOrderOptionText;
            this.TraceEditorFind.FindOrderOptionLast = filterModuleListByKeyword.FindOrderOptionLast;
            this.TraceEditorFind.FindOrderOptionMatch = filterModuleListByKeyword.FindOrderOptionMatch;
        }

        /// <summary>
        /// Same dialog pattern with trace 1's parsed FSW/PSW and Nettodata lists; no find settings
        /// are exchanged and no option lists are passed, though the option readers are still
        /// registered as parents.
        /// </summary>
        private void FilterModuleListByTraceFile()
        {
            FilterModuleListByTraceFile filterModuleListByTraceFile = new FilterModuleListByTraceFile(String.Format(@"{0}{1}{2}", this.ZendavoExpertDatenFolderPath, this.chassisListDropDown.ListItem.Name, Path.DirectorySeparatorChar),
                this.moduleListDropDown.ModuleList, this.functionKeywordListReaderComponent.KeywordList, this.parameterKeywordListReaderComponent.KeywordList, 
                this.fswPswNettodataTrace1ListReaderComponent.FswPswFunctionList, this.fswPswNettodataTrace1ListReaderComponent.NettodataList);
            filterModuleListByTraceFile.InitParentBackgroundWorker(this.moduleListDropDown.ListReader);
            filterModuleListByTraceFile.InitParentBackgroundWorker(this.functionKeywordListReaderComponent);
            filterModuleListByTraceFile.InitParentBackgroundWorker(this.parameterKeywordListReaderComponent);
            filterModuleListByTraceFile.InitParentBackgroundWorker(this.optionKeywordListReaderComponent);
            filterModuleListByTraceFile.InitParentBackgroundWorker(this.optionListReaderComponent);
            filterModuleListByTraceFile.Filtered += FilterModuleList_Filtered;
            filterModuleListByTraceFile.ShowDialog(this);
        }

        private void FilterModuleList_Filtered(object sender, ModuleListFilteredEventArgs e)
        {
            // Applies the filtered list, possibly selecting an item and keeping a custom order.
            this.moduleListDropDown.SetFilter(e.Filtered, e.SelectItem, e.CustomSorted);

            // A non-empty filter that is not custom sorted also opens the find window, which does
            // nothing while the find button is disabled.
            if (!e.CustomSorted && e.Filtered.Count > 0)
            {
                FindActivate();
            }
        }

        /// <summary>
        /// Only the locking side acts, by calling BeginUpdate on the tree.
        /// </summary>
        private void TraceTreeView_ReadOnly(bool isReadOnly)
        {
            if (isReadOnly)
            {
                this.traceTreeView.BeginUpdate();
            }
        }

        /// <summary>
        /// Fallback after failures or emptied paths: shows trace 1 functions if loaded, else module
        /// functions, else nothing, and resets the button chain to that level with
        /// forceChildrenReadOnly so deeper buttons lock.
        /// </summary>
        private void RestoreTraceTreeView()
        {
            // The view is left alone while the chassis list reader or any of its children is
            // running.
            if (this.ChassisListReader.IsRunning || this.ChassisListReader.IsChildRunning)
            {
                return;
            }
            
            this.traceDetailsPanel.Clear();
            if (this.trace1FunctionListReaderComponent.IsSetTraceFunctionList)
            {
                this.traceTreeView.SetNodes(this.trace1FunctionListReaderComponent.TraceFunctionList);
                Trace1FunctionsMenuButton_ReadOnly(false, true);
            }
            else if (this.functionListReaderComponent.IsSetFunctionList)
            {
                this.traceTreeView.SetNodes(this.functionListReaderComponent.FunctionList);
                ModuleFunctionsMenuButton_ReadOnly(false, true);
            }
            else
            {
                this.traceTreeView.Clear();
                ChassisFunctionsMenuButton_ReadOnly(false, true);
            }
        }

        /// <summary>
        /// Runs while SelectedNode is still the old node: for new Nettodata parameters the details
        /// panel updates data, for new FSW/PSW parameters both parameter and data, before
        /// AfterSelect loads the next node.
        /// </summary>
        private void TraceTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.traceTreeView.SelectedNode is TraceParameterListItemNewNettodata)
            {
                this.traceDetailsPanel.UpdateData(true, false);
            }
            else if (this.traceTreeView.SelectedNode is ParameterListItemNewFswPsw || this.traceTreeView.SelectedNode is TraceParameterListItemNewFswPsw)
            {
                this.traceDetailsPanel.UpdateParameter(true, false);
                this.traceDetailsPanel.UpdateData(true, false);
            }
        }

        private void TraceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.traceDetailsPanel.SetNode(e.Node);
            // The hex viewer is created here on the first selection if it does not exist yet.
            this.HexTraceViewer.SelectNode(e.Node);
        }

        private void TraceTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.traceDetailsPanel.CheckNode(e.Node);
            this.HexTraceViewer.CheckNode(e.Node, this.traceTreeView.SelectedNode);
        }

        private void TraceTreeView_ParameterAdded(object sender, EventArgs e)
        {
            this.traceDetailsPanel.FocusAddTextBox();
        }

        /// <summary>
        /// Applies a keyword typed in the details panel to the selected new FSW/PSW parameter and,
        /// for multi-word parameters, to its counterpart so both halves carry the same keyword.
        /// </summary>
        private void TraceDetailsPanel_KeywordUpdated(object sender, KeywordUpdatedEventArgs e)
        {
            if (this.traceTreeView.SelectedNode is TraceParameterListItemNewFswPsw)
            {
                TraceParameterListItemNewFswPsw traceParameterListItemNew = (TraceParameterListItemNewFswPsw)this.traceTreeView.SelectedNode;
                
                traceParameterListItemNew.Keyword = e.Keyword;
                
                // Duplicates are rechecked for each node; text, tool tip and colour refresh only
                // when e.Update is set.
                this.traceTreeView.CheckDuplicates(traceParameterListItemNew, e.Update);
                
                if (e.Update)
                {
                    // An empty keyword is shown as <empty>.
                    string text = !string.IsNullOrEmpty(e.Keyword) ? e.Keyword : "<empty>";
                    
                    if (traceParameterListItemNew.Text != text)
                    {
                        traceParameterListItemNew.Text = text;
                    }
                    
                    traceParameterListItemNew.SetToolTipText();
                    traceParameterListItemNew.UpdateForeColor();
                    
                    TraceParameterListItemNewFswPsw traceParameterListItemNewCounterPart = this.traceTreeView.GetMultiWordCounterPart(traceParameterListItemNew) as TraceParameterListItemNewFswPsw;
                    
                    if (traceParameterListItemNewCounterPart != null)
                    {
                        traceParameterListItemNewCounterPart.Keyword = e.Keyword;
                        
                        this.traceTreeView.CheckDuplicates(traceParameterListItemNewCounterPart, e.Update);
                        
                        if (traceParameterListItemNewCounterPart.Text != text)
                        {
                            traceParameterListItemNewCounterPart.Text = text;
                        }
                    
                        traceParameterListItemNewCounterPart.SetToolTipText();
                        traceParameterListItemNewCounterPart.UpdateForeColor();
                    }
                }

                // The panel gets validity back: IsValidKeyword and not IsDuplicate.
                e.IsValid = traceParameterListItemNew.IsValidKeyword && !traceParameterListItemNew.IsDuplicate;
                
                // e.Checked ticks the node if it is not ticked yet; the module-view branch below
                // has no such step.
                if (e.Checked && !traceParameterListItemNew.Checked)
                {
                    this.traceTreeView.SetChecked(traceParameterListItemNew);
                }
            }
            else if (this.traceTreeView.SelectedNode is ParameterListItemNewFswPsw)
            {
                ParameterListItemNewFswPsw parameterListItemNew = (ParameterListItemNewFswPsw)this.traceTreeView.SelectedNode;
                
                parameterListItemNew.Keyword = e.Keyword;
                
                this.traceTreeView.CheckDuplicates(parameterListItemNew, e.Update);
                
                if (e.Update)
                {
                    string text = !string.IsNullOrEmpty(e.Keyword) ? e.Keyword : "<empty>";
                    
                    if (parameterListItemNew.Text != text)
                    {
                        parameterListItemNew.Text = text;
                    }
                    
                    parameterListItemNew.SetToolTipText();
                    parameterListItemNew.UpdateForeColor();
                    
                    ParameterListItemNewFswPsw parameterListItemNewCounterPart = this.traceTreeView.GetMultiWordCounterPart(parameterListItemNew) as ParameterListItemNewFswPsw;
                    
                    if (parameterListItemNewCounterPart != null)
                    {
                        parameterListItemNewCounterPart.Keyword = e.Keyword;
                        
                        this.traceTreeView.CheckDuplicates(parameterListItemNewCounterPart, e.Update);
                        
                        if (parameterListItemNewCounterPart.Text != text)
                        {
                            parameterListItemNewCounterPart.Text = text;
                        }
                    
                        parameterListItemNewCounterPart.SetToolTipText();
                        parameterListItemNewCounterPart.UpdateForeColor();
                    }
                }

                e.IsValid = parameterListItemNew.IsValidKeyword && !parameterListItemNew.IsDuplicate;
            }
        }

        /// <summary>
        /// Parses typed data for the selected new parameter against its parent's mask and length in
        /// the current numeral system, stores both forms, and computes the display value through
        /// Formulas.
        /// </summary>
        private void TraceDetailsPanel_DataUpdated(object sender, DataUpdatedEventArgs e)
        {
            // Nettodata parameters need a mask parent; unit and operations are passed only when
            // that parent is a property item, and ?. yields null otherwise.
            if (this.traceTreeView.SelectedNode is TraceParameterListItemNewNettodata && this.traceTreeView.SelectedNode.Parent is TraceFunctionListItemMask)
            {
                TraceParameterListItemNewNettodata traceParameterListItemNew   = (TraceParameterListItemNewNettodata)this.traceTreeView.SelectedNode;
                TraceFunctionListItemMask traceFunctionListItemMask            = (TraceFunctionListItemMask)traceParameterListItemNew.Parent;
                
                traceParameterListItemNew.StringData = e.StringData;
                traceParameterListItemNew.Data       = Classes.TraceFunctions.Helpers.Data.GetValidData(e.StringData, traceFunctionListItemMask.Mask, traceFunctionListItemMask.Length, NumeralSystem);
                
                // Ticks the node when e.Checked asks for it, or applies SetChecked again to a
                // ticked node when e.Update is set.
                if ((e.Update && traceParameterListItemNew.Checked) || (e.Checked && !traceParameterListItemNew.Checked))
                {
                    this.traceTreeView.SetChecked(traceParameterListItemNew);
                }

                string value = Formulas.ToString(this.functionListReaderComponent.FunctionList.ChassisName,
                    this.functionListReaderComponent.FunctionList.ModuleName,
                    this.functionListReaderComponent.FunctionList.ModuleCodingIndex,
                    traceFunctionListItemMask.Keyword, traceFunctionListItemMask.Mask, traceParameterListItemNew.Data,
                    (traceFunctionListItemMask as TraceFunctionListItemProperty)?.Unit,
                    (traceFunctionListItemMask as TraceFunctionListItemProperty)?.Operations);

                // Value is "?" for invalid data and null when the formula gives null; both the
                // node and the panel receive it.
                e.Value = traceParameterListItemNew.Value = value == null ? null : (traceParameterListItemNew.IsValid ? value : "?");
                e.IsValid = traceParameterListItemNew.IsValid;
                
                traceParameterListItemNew.SetToolTipText();
            }
            else if (this.traceTreeView.SelectedNode is TraceParameterListItemNewFswPsw && this.traceTreeView.SelectedNode.Parent is TraceFunctionListItemFunction)
            {
                TraceParameterListItemNewFswPsw traceParameterListItemNew   = (TraceParameterListItemNewFswPsw)this.traceTreeView.SelectedNode;
                TraceFunctionListItemFunction traceFunctionListItemFunction = (TraceFunctionListItemFunction)traceParameterListItemNew.Parent;

                traceParameterListItemNew.StringData = e.StringData;
                traceParameterListItemNew.Data       = Classes.TraceFunctions.Helpers.Data.GetValidData(e.StringData, traceFunctionListItemFunction.Mask, traceFunctionListItemFunction.Length, NumeralSystem);

                if ((e.Update && traceParameterListItemNew.Checked) || (e.Checked && !traceParameterListItemNew.Checked))
                {
                    this.traceTreeView.SetChecked(traceParameterListItemNew);
                }

                string value = Formulas.ToString(this.functionListReaderComponent.FunctionList.ChassisName,
                    this.functionListReaderComponent.FunctionList.ModuleName,
                    this.functionListReaderComponent.FunctionList.ModuleCodingIndex,
                    traceFunctionListItemFunction.Keyword, traceFunctionListItemFunction.Mask, traceParameterListItemNew.Data);

                e.Value = traceParameterListItemNew.Value = value == null ? null : (traceParameterListItemNew.IsValidData ? value : "?");
                e.IsValid = traceParameterListItemNew.IsValidData;
                
                traceParameterListItemNew.SetToolTipText();
            }
            else if (this.traceTreeView.SelectedNode is ParameterListItemNewFswPsw && this.traceTreeView.SelectedNode.Parent is FunctionListItemFunction)
            {
                ParameterListItemNewFswPsw parameterListItemNew   = (ParameterListItemNewFswPsw)this.traceTreeView.SelectedNode;
                FunctionListItemFunction functionListItemFunction = (FunctionListItemFunction)parameterListItemNew.Parent;
                
                parameterListItemNew.StringData = e.StringData;
                parameterListItemNew.Data       = Classes.TraceFunctions.Helpers.Data.GetValidData(e.StringData, functionListItemFunction.Mask, functionListItemFunction.Length, NumeralSystem);
                
                // In module view there is no ticking, only a colour refresh.
                if (e.Update)
                {
                    parameterListItemNew.UpdateForeColor();
                }

                string value = Formulas.ToString(this.functionListReaderComponent.FunctionList.ChassisName,
                    this.functionListReaderComponent.FunctionList.ModuleName,
                    this.functionListReaderComponent.FunctionList.ModuleCodingIndex,
                    functionListItemFunction.Keyword, functionListItemFunction.Mask, parameterListItemNew.Data);

                e.Value = parameterListItemNew.Value = value == null ? null : (parameterListItemNew.IsValidData ? value : "?");
                e.IsValid = parameterListItemNew.IsValidData;
                
                parameterListItemNew.SetToolTipText();
            }
        }

        private void TraceDetailsPanel_DecimalModeChanged(object sender, EventArgs e)
        {
            // Reloads the selected node into the details panel so its values are shown in the new
            // numeral system.
            this.traceDetailsPanel.SetNode(this.traceTreeView.SelectedNode);
        }

        private FindInModuleTraceDifferences _traceEditorFind;
        /// <summary>
        /// Created on first access and kept for the panel's lifetime; Dispose releases it.
        /// </summary>
        public FindInModuleTraceDifferences TraceEditorFind
        {
            get
            {
                if (_traceEditorFind == null)
                {
                    _traceEditorFind = new FindInModuleTraceDifferences();
                    _traceEditorFind.Find += Control_Find;
                }
                
                return _traceEditorFind;
            }
        }

        /// <summary>
        /// Shared by the find window, the tree and the details panel; each routes its find actions
        /// through here.
        /// </summary>
        private void Control_Find(object sender, FindEventArgs e)
        {
            switch (e.Action)
            {
                case FindActions.Activate:
                {
                    FindActivate();
                    break;
                }
                
                case FindActions.FindNext:
                {
                    FindNext();
                    break;
                }
                
                case FindActions.Filter:
                {
                    Filter();
                    break;
                }
                
                case FindActions.ClearFilter:
                {
                    ClearFilter();
                    break;
                }

                case FindActions.Cancel:
                {
                    FindCancel();
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the find window beside the parent form when hidden, otherwise brings it forward;
        /// it needs the find button enabled and a parent form.
        /// </summary>
        public void FindActivate()
        {
            if (!this.traceDetailsPanel.FindButtonEnabled)
            {
                return;
            }
            
            if (!this.TraceEditorFind.Visible)
            {
                if (this.ParentForm == null)
                {
                    return;
                }
                
                SetDialogLocation(this.TraceEditorFind);
                this.TraceEditorFind.Show(this.ParentForm);
            }
            else
            {
                this.TraceEditorFind.Activate();
            }
        }

        /// <summary>
        /// Searches by the window's current target; holding Shift at that moment passes true as the
        /// direction flag.
        /// </summary>
        private void FindNext()
        {
            if (!this.TraceEditorFind.Visible || !this.TraceEditorFind.IsValid)
            {
                return;
            }
            
            switch (this.TraceEditorFind.FindTarget)
            {
                case FindTargets.Keyword:
                {
                    this.traceTreeView.FindNextKeyword(this.TraceEditorFind.FindKeyword, this.TraceEditorFind.FindKeywordMatch, this.TraceEditorFind.FindKeywordLookInGroups, this.TraceEditorFind.FindKeywordLookInFunctions, this.TraceEditorFind.FindKeywordLookInParameters, this.TraceEditorFind.FindKeywordLookInTranslations, this.TraceEditorFind.FindKeywordLookInUntranslated, ModifierKeys == Keys.Shift);
                    break;
                }
                
                case FindTargets.Data:
                {
                    this.traceTreeView.FindNextData(this.TraceEditorFind.FindData, this.TraceEditorFind.FindDataMatch, ModifierKeys == Keys.Shift);
                    break;
                }
                
                case FindTargets.Address:
                {
                    this.traceTreeView.FindNextAddress(this.TraceEditorFind.FindAddress, this.TraceEditorFind.FindAddressMatch, ModifierKeys == Keys.Shift, false);
                    break;
                }
                
                case FindTargets.OrderOption:
                {
                    this.traceTreeView.FindNextOrderOption(this.TraceEditorFind.FindOrderOption, this.TraceEditorFind.FindOrderOptionMatch, ModifierKeys == Keys.Shift);
                    break;
                }
            }
        }

        /// <summary>
        /// Same target dispatch as FindNext, applying a filter to the tree instead of moving the
        /// selection.
        /// </summary>
        private void Filter()
        {
            if (!this.TraceEditorFind.Visible || !this.TraceEditorFind.IsValid)
            {
                return;
            }
            
            switch (this.TraceEditorFind.FindTarget)
            {
                case FindTargets.Keyword:
                {
                    this.traceTreeView.FilterKeyword(this.TraceEditorFind.FindKeyword, this.TraceEditorFind.FindKeywordMatch, this.TraceEditorFind.FindKeywordLookInGroups, this.TraceEditorFind.FindKeywordLookInFunctions, this.TraceEditorFind.FindKeywordLookInParameters, this.TraceEditorFind.FindKeywordLookInTranslations, this.TraceEditorFind.FindKeywordLookInUntranslated);
                    break;
                }
                
                case FindTargets.Data:
                {
                    this.traceTreeView.FilterData(this.TraceEditorFind.FindData, this.TraceEditorFind.FindDataMatch);
                    break;
                }

                case FindTargets.Address:
                {
                    this.traceTreeView.FilterAddress(this.TraceEditorFind.FindAddress, this.TraceEditorFind.FindAddressMatch);
                    break;
                }

                case FindTargets.OrderOption:
                {
                    this.traceTreeView.FilterOrderOption(this.TraceEditorFind.FindOrderOption, this.TraceEditorFind.FindOrderOptionMatch);
                    break;
                }
            }
        }

        public void ClearFilter()
        {
            this.traceTreeView.ClearFilter();
        }

        /// <summary>
        /// Always clears the tree filter, and hides the window if shown.
        /// </summary>
        public void FindCancel()
        {
            this.traceTreeView.ClearFilter();
            
            if (this.TraceEditorFind.Visible)
            {
                this.TraceEditorFind.Visible = false;
            }
        }

        private void TraceTreeView_FindEnable(object sender, FindEnabledEventArgs e)
        {
            this.TraceEditorFind.FindEnabled = e.Enabled;
        }

        private void TraceTreeView_FilterEnable(object sender, FilterEnabledEventArgs e)
        {
            this.TraceEditorFind.FilterEnabled = e.Enabled;
        }

        /// <summary>
        /// Null while no work folder is set; callers treat null as an empty file.
        /// </summary>
        private string GetManipulationFile()
        {
            if (string.IsNullOrEmpty(ZendavoExpertWorkFolderPath))
            {
                return null;
            }
            
            return ZendavoExpertWorkFolderPath + "FSW_PSW.MAN";
        }

        private bool IsManipulationFileNotEmpty(string traceManipulationFile)
        {
            if (string.IsNullOrEmpty(traceManipulationFile))
            {
                return false;
            }

            try
            {
                // Any error while checking, such as access denied, also reports empty.
                return File.Exists(traceManipulationFile) && new FileInfo(traceManipulationFile).Length > 0;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Truncates FSW_PSW.MAN to zero bytes when it has content. Without force the user must
        /// confirm first, and only forced runs are logged. Returns true only when the write threw,
        /// after logging the error.
        /// </summary>
        public bool EmptyManipulationFile(bool force)
        {
            try
            {
                string traceManipulationFile = GetManipulationFile();

                if (IsManipulationFileNotEmpty(traceManipulationFile))
                {
                    if (force || new TraceManipulationFileNotEmpty().ShowDialog(this) == DialogResult.OK)
                    {
                        if (File.Exists(traceManipulationFile))
                        {
                            try
                            {
                                File.WriteAllBytes(traceManipulationFile, new byte[0]);
                                
                                if (force)
                                {
                                    Log.AppendLine("Emptied manipulation file \"FSW_PSW.MAN\".", LogSeverity.Info);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.AppendLine("An error occurred while emptying manipulation file \"FSW_PSW.MAN\": " + ex.Message, LogSeverity.Error);
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        private HexTraceViewer _hexTraceViewer;
        /// <summary>
        /// Created on first access, like the find window, and released by Dispose.
        /// </summary>
        public HexTraceViewer HexTraceViewer
        {
            get
            {
                if (_hexTraceViewer == null)
                {
                    _hexTraceViewer = new HexTraceViewer();
                    _hexTraceViewer.AddressSelected += HexTraceViewer_AddressSelected;
                }
                
                return _hexTraceViewer;
            }
        }

        private void HexTraceViewer_AddressSelected(object sender, AddressSelectedEventArgs e)
        {
            // The filter is cleared first so the target node cannot be hidden, then the tree
            // searches with FindAddressMatches.InRange.
            this.traceTreeView.ClearFilter();
            this.traceTreeView.FindNextAddress(e.Address, FindAddressMatches.InRange, false, true);
        }

        private void Control_HexTraceViewer(object sender, HexTraceViewerEventArgs e)
        {
            switch (e.Action)
            {
                case HexTraceViewerActions.Activate:
                {
                    HexTraceViewerActivate(false);
                    break;
                }
                
                case HexTraceViewerActions.Toggle:
                {
                    HexTraceViewerActivate(true);
                    break;
                }

                case HexTraceViewerActions.Cancel:
                {
                    HexTraceViewerCancel();
                    break;
                }
            }
        }

        /// <summary>
        /// Outside Nettodata mode the viewer is hidden instead. A hidden viewer gets the tree's
        /// nodes and selection and opens beside the parent; a visible one closes when toggling and
        /// comes forward otherwise.
        /// </summary>
        public void HexTraceViewerActivate(bool toggle)
        {
            if (this.traceTreeView.Mode != TraceTreeViewModes.Nettodata)
            {
                this.HexTraceViewer.Visible = false;
                return;
            }
            
            if (!this.HexTraceViewer.Visible)
            {
                if (this.ParentForm == null)
                {
                    return;
                }

                this.HexTraceViewer.SetNodes(this.traceTreeView.Nodes, this.traceTreeView.SelectedNode);
                SetDialogLocation(this.HexTraceViewer);
                this.HexTraceViewer.Show(this.ParentForm);
            }
            else if (toggle)
            {
                this.HexTraceViewer.Visible = false;
            }
            else
            {
                this.HexTraceViewer.Activate();
            }
        }

        public void HexTraceViewerCancel()
        {
            if (this.HexTraceViewer.Visible)
            {
                this.HexTraceViewer.Visible = false;
            }
        }

        private void Control_Fullscreen(object sender, FullscreenEventArgs e)
        {
            // Requests are dropped while the fullscreen button is disabled.
            if (!this.traceDetailsPanel.FullscreenButtonEnabled)
            {
                return;
            }
            
            OnFullscreen(e);
        }
        
        private static readonly object FullscreenEvent = new object();

        [Category("Fullscreen")]
        [Browsable(true)]
        [Description("Event raised when a fullscreen action is requested.")]
        public event EventHandler<FullscreenEventArgs> Fullscreen
        {
            add
            {
                this.Events.AddHandler(FullscreenEvent, value);
            }
            
            remove
            {
                this.Events.RemoveHandler(FullscreenEvent, value);
            }
        }

        /// <summary>
        /// Raises Fullscreen to the host, which decides and calls SetFullscreen.
        /// </summary>
        public void OnFullscreen(FullscreenEventArgs e)
        {
            EventHandler<FullscreenEventArgs> handler = (EventHandler<FullscreenEventArgs>)this.Events[FullscreenEvent];
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fullscreen hides the group box and spreads the tree from the top to one pixel past the
        /// details panel: 235 + 1 = 236. Restoring puts it below the box and its 8-pixel margin:
        /// Top 128 + 8 = 136, Height 235 + 1 - 128 - 8 = 100.
        /// </summary>
        public void SetFullscreen(bool fullscreen)
        {
            this.SuspendLayout();
            if (fullscreen)
            {
                this.traceTreeView.Top  = 0;
                this.traceTreeView.Height = this.traceDetailsPanel.Top + 1;
                this.fswPswNettodataTraceFilesGroupBox.Visible = false;
                
                // Focus inside the hidden group box, or outside the panel, moves to the tree.
                if (this.fswPswNettodataTraceFilesGroupBox.ContainsFocus)
                {
                    this.traceTreeView.Focus();
                }
                else if (!this.ContainsFocus)
                {
                    this.traceTreeView.Focus();
                }
            }
            else
            {
                this.fswPswNettodataTraceFilesGroupBox.Visible = true;
                this.traceTreeView.Top  = this.fswPswNettodataTraceFilesGroupBox.Bottom + this.fswPswNettodataTraceFilesGroupBox.Margin.Bottom;
                this.traceTreeView.Height  = this.traceDetailsPanel.Top + 1 - this.fswPswNettodataTraceFilesGroupBox.Bottom - this.fswPswNettodataTraceFilesGroupBox.Margin.Bottom;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Places a tool window beside the parent: right of it if it fits in the working area, else
        /// left of it if the form's Left is wide enough, else against the right edge. E.g. form
        /// Right 800, dialog width 300, area 1920 wide: 1100 &lt;= 1920, so Left = 800.
        /// </summary>
        private void SetDialogLocation(DialogFormBase dialog)
        {
            if (this.ParentForm == null)
            {
                return;
            }
            
            Rectangle workingArea = Screen.GetWorkingArea(this.ParentForm);
            
            if (this.ParentForm.Right + dialog.Width <= workingArea.X + workingArea.Width)
            {
                dialog.Left = this.ParentForm.Right;
            }
            else if (dialog.Width <= this.ParentForm.Left)
            {
                dialog.Left = this.ParentForm.Left - dialog.Width;
            }
            else if (this.ParentForm.WindowState == FormWindowState.Maximized)
            {
                // A maximized form gets the dialog over it, ending just left of the tree's
                // vertical scroll bar.
                dialog.Left = workingArea.X + workingArea.Width - dialog.Width - this.ParentForm.ClientRectangle.Width + ((FormBase)this.ParentForm).FindLocation(this.traceTreeView).X + this.traceTreeView.Width - SystemInformation.VerticalScrollBarWidth - SystemInformation.Border3DSize.Width;
            }
            else
            {
                dialog.Left = workingArea.X + workingArea.Width - dialog.Width;
            }
            
            // Top lines up with the tree: working area top plus form top, caption, frame, the
            // panel's offset in the form and the tree's offset in the panel.
            dialog.Top = workingArea.Y + this.ParentForm.Top + SystemInformation.CaptionHeight + SystemInformation.FrameBorderSize.Height + ((FormBase)this.ParentForm).FindLocation(this).Y + this.traceTreeView.Top;
        }

        /// <summary>
        /// Every listed key is marked SuppressKeyPress even when the action it maps to is refused;
        /// base handling runs afterwards for every key.
        /// </summary>
        protected override void OnShortcutKey(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Alt | Keys.C:
                {
                    ShortcutFocusChassis();
                    e.SuppressKeyPress = true;
                    break;
                }
                    
                case Keys.Alt | Keys.M:
                {
                    ShortcutFocusModule();
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Alt | Keys.T:
                {
                    ShortcutFocusTraceFile();
                    e.SuppressKeyPress = true;
                    break;
                }
                
                case Keys.Alt | Keys.E:
                {
                    ShortcutFocusTraceEditor();
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.F:
                {
                    ShortcutFilterModuleListByKeyword(sender);
                    e.SuppressKeyPress = true;
                    break;
                }
                
                case Keys.Control | Keys.Shift | Keys.T:
                {
                    ShortcutFilterModuleListByTraceFile(sender);
                    e.SuppressKeyPress = true;
                    break;
                }
                
                case Keys.Control | Keys.Shift | Keys.R:
                {
                    ShortcutFilterModuleListClear(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.O:
                {
                    ShortcutTraceFile1OpenFilePathTextBoxBrowse(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.O:
                {
                    ShortcutTraceFile2OpenFilePathTextBoxBrowse(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.L:
                {
                    ShortcutTraceFile1OpenFilePathTextBoxLoadPath(sender, "FSW_PSW.TRC");
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.L:
                {
                    ShortcutTraceFile1OpenFilePathTextBoxLoadPath(sender, "NETTODAT.TRC");
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.X:
                {
                    ShortcutTraceFile1OpenFilePathTextBoxClearPath(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.B:
                {
                    // Ctrl+B toggles decimal and Ctrl+Shift+B binary, each against hexadecimal.
                    ShortcutNumeralSystemToggle(sender, NumeralSystems.Decimal);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.B:
                {
                    ShortcutNumeralSystemToggle(sender, NumeralSystems.Binary);
                    e.SuppressKeyPress = true;
                    break;
                }

                // F3 and Shift+F3 share one case; FindNext reads the Shift state itself.
                case Keys.F3:
                case Keys.Shift | Keys.F3:
                {
                    ShortcutFindNext(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.F3:
                {
                    ShortcutToggleFilter(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Escape:
                {
                    ShortcutFindCancel(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.F:
                {
                    ShortcutFindActivate(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.H:
                {
                    ShortcutHexTraceViewerToggle(sender);
                    e.SuppressKeyPress = true;
                    break;
                }
                
                case Keys.F11:
                case Keys.Alt | Keys.LButton | Keys.MButton | Keys.Back:
                {
                    ShortcutFullscreenToggle(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.N:
                {
                    ShortcutAddFswPswParameter(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.N:
                {
                    ShortcutAddNettodataParameter(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.U:
                {
                    ShortcutUpdateModule(sender);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.S:
                {
                    ShortcutFswPswTrace1FunctionsExport(sender, false);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.S:
                {
                    ShortcutFswPswTrace1FunctionsExport(sender, true);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.E:
                {
                    ShortcutNettodataTrace1FunctionsExport(sender, false);
                    e.SuppressKeyPress = true;
                    break;
                }

                case Keys.Control | Keys.Shift | Keys.E:
                {
                    ShortcutNettodataTrace1FunctionsExport(sender, true);
                    e.SuppressKeyPress = true;
                    break;
                }
            }

            base.OnShortcutKey(sender, e);
        }

        /// <summary>
        /// Focus shortcuts do nothing while the target is read-only.
        /// </summary>
        private void ShortcutFocusChassis()
        {
            if (this.chassisListDropDown.ReadOnly)
            {
                return;
            }
            
            this.chassisListDropDown.Focus();
        }

        private void ShortcutFocusModule()
        {
            if (this.moduleListDropDown.ReadOnly)
            {
                return;
            }
            
            this.moduleListDropDown.Focus();
        }

        private void ShortcutFocusTraceFile()
        {
            if (this.traceFile1OpenFilePathTextBox.ReadOnly)
            {
                return;
            }
            
            this.traceFile1OpenFilePathTextBox.Focus();
        }

        private void ShortcutFocusTraceEditor()
        {
            // The tree takes focus only when it shows visible nodes.
            if (this.traceTreeView.Nodes.VisibleNodes.Count == 0)
            {
                return;
            }
            
            this.traceTreeView.Focus();
        }

        /// <summary>
        /// Filter shortcuts apply the same conditions as the matching menu items and the button,
        /// and AllowShortcutKey(sender) must agree as well.
        /// </summary>
        private void ShortcutFilterModuleListByKeyword(object sender)
        {
            if (!this.filterModuleListMenuButton.Enabled || !this.chassisListDropDown.IsSetList || !this.chassisListDropDown.IsSetListItem)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            FilterModuleListByKeyword();
        }

        private void ShortcutFilterModuleListByTraceFile(object sender)
        {
            if (!this.filterModuleListMenuButton.Enabled || !this.chassisListDropDown.IsSetList || !this.chassisListDropDown.IsSetListItem || !this.traceFile1OpenFilePathTextBox.IsSetPath || !this.fswPswNettodataTrace1ListReaderComponent.IsSetFswPswNettodataList)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            FilterModuleListByTraceFile();
        }

        private void ShortcutFilterModuleListClear(object sender)
        {
            if (!this.filterModuleListMenuButton.Enabled || !this.moduleListDropDown.IsSetFilter)
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.moduleListDropDown.ClearFilter();
        }

        private void ShortcutTraceFile1OpenFilePathTextBoxBrowse(object sender)
        {
            if (this.traceFile1OpenFilePathTextBox.ReadOnly)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.traceFile1OpenFilePathTextBox.Browse();
        }

        /// <summary>
        /// Trace 2 browse is tied to trace 1: it needs trace 1 unlocked and its functions loaded,
        /// even while the trace 2 box is hidden.
        /// </summary>
        private void ShortcutTraceFile2OpenFilePathTextBoxBrowse(object sender)
        {
            if (this.traceFile1OpenFilePathTextBox.ReadOnly || !this.trace1FunctionListReaderComponent.IsSetTraceFunctionList)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.traceFile2OpenFilePathTextBox.Browse();
        }

        /// <summary>
        /// Asks before replacing the trace when the tree holds edits, i.e. validParameters or any
        /// tracked changes.
        /// </summary>
        private void ShortcutTraceFile1OpenFilePathTextBoxLoadPath(object sender, string fileName)
        {
            if (this.traceFile1OpenFilePathTextBox.ReadOnly || !File.Exists(ZendavoExpertWorkFolderPath + fileName))
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            bool validParameters = false;
            // Reset first, so the second check runs, and matters, only when validParameters is
            // false.
            this._traceTreeViewChanges = TraceTreeViewChanges.None;
            this.traceTreeView.IsValid(ref validParameters);
            if (!validParameters)
            {
                this.traceTreeView.IsValid(false, out _traceTreeViewChanges);
            }
            
            if (validParameters || _traceTreeViewChanges != TraceTreeViewChanges.None)
            {
                if (new ConfirmLoadTraceFile(fileName).ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            
            this.traceFile1OpenFilePathTextBox.LoadPath(ZendavoExpertWorkFolderPath + fileName);
        }

        /// <summary>
        /// Same edit check and confirmation as the load shortcut, then clears trace 1.
        /// </summary>
        private void ShortcutTraceFile1OpenFilePathTextBoxClearPath(object sender)
        {
            if (this.traceFile1OpenFilePathTextBox.ReadOnly || !this.traceFile1OpenFilePathTextBox.IsSetPath)
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            bool validParameters = false;
            this._traceTreeViewChanges = TraceTreeViewChanges.None;
            this.traceTreeView.IsValid(ref validParameters);
            if (!validParameters)
            {
                this.traceTreeView.IsValid(false, out _traceTreeViewChanges);
            }
            
            if (validParameters || _traceTreeViewChanges != TraceTreeViewChanges.None)
            {
                if (new ConfirmClearTraceFile().ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            
            this.traceFile1OpenFilePathTextBox.Clear(true);
        }

        private void ShortcutNumeralSystemToggle(object sender, NumeralSystems toggle)
        {
            if (this.traceTreeView.SelectedNode == null)
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            // Current Decimal with Ctrl+B gives Hexadecimal; current Binary with Ctrl+B gives
            // Decimal. The selected node is then reloaded into the details panel.
            this.NumeralSystem = this.NumeralSystem != toggle ? toggle : NumeralSystems.Hexadecimal;
            this.traceDetailsPanel.SetNode(this.traceTreeView.SelectedNode);
        }

        private void ShortcutFindNext(object sender)
        {
            if (!AllowShortcutKey(sender))
            {
                return;
            }

            FindNext();
        }

        private void ShortcutToggleFilter(object sender)
        {
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.traceTreeView.ToggleFilter();
        }

        private void ShortcutFindCancel(object sender)
        {
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            FindCancel();
        }

        private void ShortcutFindActivate(object sender)
        {
            if (!this.traceDetailsPanel.FindButtonEnabled)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            FindActivate();
        }

        private void ShortcutHexTraceViewerToggle(object sender)
        {
            if (this.traceTreeView.Mode != TraceTreeViewModes.Nettodata)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            HexTraceViewerActivate(true);
        }

        private void ShortcutFullscreenToggle(object sender)
        {
            if (!this.traceDetailsPanel.FullscreenButtonEnabled)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            OnFullscreen(new FullscreenEventArgs(this, FullscreenActions.Toggle));
        }

        private void ShortcutAddFswPswParameter(object sender)
        {
            if (this.traceTreeView.SelectedNode == null)
            {
                return;
            }

            // Allowed when the selected node or its parent is a function item, in module or trace
            // view.
            if (!(this.traceTreeView.SelectedNode is FunctionListItemFunction) && !(this.traceTreeView.SelectedNode.Parent is FunctionListItemFunction) && !(this.traceTreeView.SelectedNode is TraceFunctionListItemFunction) && !(this.traceTreeView.SelectedNode.Parent is TraceFunctionListItemFunction))
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.traceTreeView.AddFswPswParameter();
        }

        private void ShortcutAddNettodataParameter(object sender)
        {
            if (this.traceTreeView.SelectedNode == null)
            {
                return;
            }

            // Allowed only in Nettodata mode when the selected node or its parent is a trace
            // function item with ContainsNew false; && binds tighter than ||, so every other case
            // returns.
            if (this.traceTreeView.Mode != TraceTreeViewModes.Nettodata || (!(this.traceTreeView.SelectedNode is TraceFunctionListItem) || ((TraceFunctionListItem)(this.traceTreeView.SelectedNode)).ContainsNew) && (!(this.traceTreeView.SelectedNode.Parent is TraceFunctionListItem) || ((TraceFunctionListItem)(this.traceTreeView.SelectedNode.Parent)).ContainsNew))
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            this.traceTreeView.AddNettodataParameter();
        }

        /// <summary>
        /// Same conditions as the Update Module menu item, plus the module functions button must be
        /// enabled.
        /// </summary>
        private void ShortcutUpdateModule(object sender)
        {
            if (!this.moduleFunctionsMenuButton.Enabled)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            bool validParameters = false;
            if (this.traceTreeView.IsValid(ref validParameters) && this.traceTreeView.Mode != TraceTreeViewModes.Differences && validParameters)
            {
                UpdateModule(MenuItemModuleFunctionsUpdateModule);
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        /// <summary>
        /// Ctrl+S writes FSW_PSW.MAN and Ctrl+Shift+S opens the save dialog; both refresh
        /// _traceTreeViewChanges first.
        /// </summary>
        private void ShortcutFswPswTrace1FunctionsExport(object sender, bool saveAs)
        {
            if (!this.fswPswTrace1FunctionsMenuButton.Enabled)
            {
                return;
            }

            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            bool validParameters = false;
            if (this.traceTreeView.IsValid(ref validParameters) && this.traceTreeView.IsValid(false, out _traceTreeViewChanges))
            {
                if (saveAs)
                {
                    FswPswTrace1FunctionsExportFswPswTraceFile();
                }
                else
                {
                    FswPswTrace1FunctionsExportFswPswMan();
                }
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(false);
            }
        }

        /// <summary>
        /// Ctrl+E writes NETTODAT.MAN to the work folder; Ctrl+Shift+E opens the save dialog with
        /// the export item name so Trace1FunctionsExport handles the chosen path.
        /// </summary>
        private void ShortcutNettodataTrace1FunctionsExport(object sender, bool saveAs)
        {
            if (!this.nettodataTrace1FunctionsMenuButton.Enabled)
            {
                return;
            }
            
            if (!AllowShortcutKey(sender))
            {
                return;
            }
            
            if (this.traceTreeView.IsValid(true, out _traceTreeViewChanges))
            {
                if (saveAs)
                {
                    this.fswPswNettodataSaveFilePathDialog.Show(this.chassisListDropDown.ListItem.Name + "-" + this.moduleListDropDown.ListItem.Name + "-NETTODAT.TRC", MenuItemNettodataTrace1FunctionsExportNettodatTraceFile);
                }
                else
                {
                    this.nettodataTrace1FunctionListWriterComponent.Write(this.ZendavoExpertWorkFolderPath + @"NETTODAT.MAN", this.traceTreeView.Nodes, this.trace1FunctionListReaderComponent.TraceFunctionList.IsWord);
                }
            }
            else
            {
                this.traceDetailsPanel.FlashInvalidParameters(true);
            }
        }
        #endregion
        
        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The find dialog and the hex trace viewer only hide when closed; they go with the
            // panel and its window.
            if (disposing)
            {
                _traceEditorFind?.Dispose();
                _hexTraceViewer?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for the menu buttons and tree view created with it; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox fswPswNettodataTraceFilesGroupBox;
        private Components.PathTextBox.OpenFilePathTextBox traceFile1OpenFilePathTextBox;

        private ModuleListDropDown moduleListDropDown;
        private ChassisListDropDown chassisListDropDown;
        private ChassisConfigurationReaderComponent chassisConfigurationReaderComponent;
        private KeywordListReaderComponent functionKeywordListReaderComponent;
        private KeywordListReaderComponent parameterKeywordListReaderComponent;
        private FunctionListReaderComponent functionListReaderComponent;
        private MenuButton moduleFunctionsMenuButton;
        private MenuButton trace1FunctionsMenuButton;
        private MenuButton differenceFunctionsMenuButton;
        private FunctionListWriterComponent functionListWriterComponent;
        private SaveFilePathDialog textSaveFilePathDialog;
        private TraceFunctionListReaderComponent trace1FunctionListReaderComponent;
        private TraceFunctionListReaderComponent trace2FunctionListReaderComponent;
        private TraceFunctionListWriterComponent trace1FunctionListWriterComponent;
        private KeywordListReaderComponent optionKeywordListReaderComponent;
        private OptionListReaderComponent optionListReaderComponent;
        private DifferenceFunctionListReaderComponent differenceFunctionListReaderComponent;
        private DifferenceFunctionListWriterComponent differenceFunctionListWriterComponent;
        private SaveFilePathDialog fswPswNettodataSaveFilePathDialog;
        private TraceTreeView traceTreeView;
        private TraceDetailsPanel traceDetailsPanel;
        private FswPswTraceFunctionListWriterComponent fswPswTrace1FunctionListWriterComponent;
        private NettodataTraceFunctionListWriterComponent nettodataTrace1FunctionListWriterComponent;
        private MenuButton fswPswTrace1FunctionsMenuButton;
        private MenuButton nettodataTrace1FunctionsMenuButton;
        private FswPswNettodataListReaderComponent fswPswNettodataTrace1ListReaderComponent;
        private MenuButton filterModuleListMenuButton;
        private FswPswNettodataListReaderComponent fswPswNettodataTrace2ListReaderComponent;
        private UpdateModuleComponent updateModuleComponent;
        private RestoreModuleFileReaderWriterComponent restoreModuleComponent;
        private Components.PathTextBox.OpenFilePathTextBox traceFile2OpenFilePathTextBox;

        /// <summary>
        /// Group box rows: chassis 24, module 48, trace 1 at 72, trace 2 at 96; tree at 136, below
        /// the box's 128 pixels and 8-pixel margin, details panel at 235, menu buttons at 338.
        /// Every reader completion and menu handler is hooked here; the group box and every menu
        /// button start disabled, trace 2 read-only.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            fswPswNettodataTraceFilesGroupBox = new GroupBox();
            traceFile2OpenFilePathTextBox = new Components.PathTextBox.OpenFilePathTextBox();
            filterModuleListMenuButton = new MenuButton(components);
            moduleListDropDown = new ModuleListDropDown();
            chassisListDropDown = new ChassisListDropDown();
            traceFile1OpenFilePathTextBox = new Components.PathTextBox.OpenFilePathTextBox();
            chassisConfigurationReaderComponent = new ChassisConfigurationReaderComponent();
            functionKeywordListReaderComponent = new KeywordListReaderComponent();
            parameterKeywordListReaderComponent = new KeywordListReaderComponent();
            functionListReaderComponent = new FunctionListReaderComponent();
            moduleFunctionsMenuButton = new MenuButton(components);
            trace1FunctionsMenuButton = new MenuButton(components);
            differenceFunctionsMenuButton = new MenuButton(components);
            functionListWriterComponent = new FunctionListWriterComponent();
            textSaveFilePathDialog = new SaveFilePathDialog();
            trace1FunctionListReaderComponent = new TraceFunctionListReaderComponent();
            trace2FunctionListReaderComponent = new TraceFunctionListReaderComponent();
            trace1FunctionListWriterComponent = new TraceFunctionListWriterComponent();
            optionKeywordListReaderComponent = new KeywordListReaderComponent();
            optionListReaderComponent = new OptionListReaderComponent();
            differenceFunctionListReaderComponent = new DifferenceFunctionListReaderComponent();
            differenceFunctionListWriterComponent = new DifferenceFunctionListWriterComponent();
            fswPswNettodataSaveFilePathDialog = new SaveFilePathDialog();
            traceTreeView = new TraceTreeView(components);
            traceDetailsPanel = new TraceDetailsPanel();
            fswPswTrace1FunctionListWriterComponent = new FswPswTraceFunctionListWriterComponent();
            nettodataTrace1FunctionListWriterComponent = new NettodataTraceFunctionListWriterComponent();
            fswPswTrace1FunctionsMenuButton = new MenuButton(components);
            nettodataTrace1FunctionsMenuButton = new MenuButton(components);
            fswPswNettodataTrace1ListReaderComponent = new FswPswNettodataListReaderComponent();
            fswPswNettodataTrace2ListReaderComponent = new FswPswNettodataListReaderComponent();
            updateModuleComponent = new UpdateModuleComponent();
            restoreModuleComponent = new RestoreModuleFileReaderWriterComponent();
            fswPswNettodataTraceFilesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fswPswNettodataTraceFilesGroupBox
            // 
            fswPswNettodataTraceFilesGroupBox.Controls.Add(traceFile2OpenFilePathTextBox);
            fswPswNettodataTraceFilesGroupBox.Controls.Add(filterModuleListMenuButton);
            fswPswNettodataTraceFilesGroupBox.Controls.Add(moduleListDropDown);
            fswPswNettodataTraceFilesGroupBox.Controls.Add(chassisListDropDown);
            fswPswNettodataTraceFilesGroupBox.Controls.Add(traceFile1OpenFilePathTextBox);
            fswPswNettodataTraceFilesGroupBox.Enabled = false;
            fswPswNettodataTraceFilesGroupBox.Location = new Point(0, 0);
            fswPswNettodataTraceFilesGroupBox.Margin = new Padding(0, 0, 0, 8);
            fswPswNettodataTraceFilesGroupBox.Name = "fswPswNettodataTraceFilesGroupBox";
            fswPswNettodataTraceFilesGroupBox.Size = new Size(568, 128);
            fswPswNettodataTraceFilesGroupBox.TabIndex = 0;
            fswPswNettodataTraceFilesGroupBox.TabStop = false;
            fswPswNettodataTraceFilesGroupBox.Text = "FSW/PSW and Nettodata trace files";
            // 
            // traceFile2OpenFilePathTextBox
            // 
            traceFile2OpenFilePathTextBox.AllowEmptyPath = true;
            traceFile2OpenFilePathTextBox.ButtonStyle = ContextMenuButtonStyle.SplitButton;
            traceFile2OpenFilePathTextBox.Caption = "FSW/PSW or Nettodata trace 2";
            traceFile2OpenFilePathTextBox.InitialPath = null;
            traceFile2OpenFilePathTextBox.Location = new Point(8, 96);
            traceFile2OpenFilePathTextBox.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            traceFile2OpenFilePathTextBox.Margin = new Padding(0);
            traceFile2OpenFilePathTextBox.MaximumSize = new Size(552, 22);
            traceFile2OpenFilePathTextBox.MinimumSize = new Size(552, 22);
            traceFile2OpenFilePathTextBox.Name = "traceFile2OpenFilePathTextBox";
            traceFile2OpenFilePathTextBox.Path = null;
            traceFile2OpenFilePathTextBox.PathDescription = "trace";
            traceFile2OpenFilePathTextBox.PathDialogFilter = "Trace files (*.trc, *.man)|*.trc;*.man|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            traceFile2OpenFilePathTextBox.PathDialogTitle = "Select FSW/PSW or Nettodata trace file 2";
            traceFile2OpenFilePathTextBox.ProposedPath = null;
            traceFile2OpenFilePathTextBox.ReadOnly = true;
            traceFile2OpenFilePathTextBox.ReadOnlyWhenBusy = false;
            traceFile2OpenFilePathTextBox.Size = new Size(552, 22);
            traceFile2OpenFilePathTextBox.TabIndex = 4;
            traceFile2OpenFilePathTextBox.ButtonContextMenuPopup += TraceFile2OpenFilePathTextBox_ContextMenuPopup;
            traceFile2OpenFilePathTextBox.ButtonContextMenuItemClick += TraceFile2OpenFilePathTextBox_ContextMenuItemClick;
            // 
            // filterModuleListMenuButton
            // 
            filterModuleListMenuButton.Enabled = false;
            filterModuleListMenuButton.Location = new Point(488, 48);
            filterModuleListMenuButton.Margin = new Padding(0);
            filterModuleListMenuButton.Name = "filterModuleListMenuButton";
            filterModuleListMenuButton.Size = new Size(72, 21);
            filterModuleListMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            filterModuleListMenuButton.TabIndex = 2;
            filterModuleListMenuButton.Text = "Filter";
            filterModuleListMenuButton.UseVisualStyleBackColor = true;
            filterModuleListMenuButton.ContextMenuPopup += FilterModuleListMenuButton_ContextMenuPopup;
            filterModuleListMenuButton.ContextMenuItemClick += FilterModuleListMenuButton_ContextMenuItemClick;
            // 
            // moduleListDropDown
            // 
            moduleListDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            moduleListDropDown.Caption = "Module";
            moduleListDropDown.Enabled = true;
            moduleListDropDown.ListItem = null;
            moduleListDropDown.Location = new Point(8, 48);
            moduleListDropDown.LogLevel = BackgroundWorkerBase.LogLevels.Warnings;
            moduleListDropDown.Margin = new Padding(0);
            moduleListDropDown.MaximumSize = new Size(552, 22);
            moduleListDropDown.MinimumSize = new Size(312, 22);
            moduleListDropDown.Name = "moduleListDropDown";
            moduleListDropDown.ReadOnlyWhenBusy = false;
            moduleListDropDown.Size = new Size(472, 22);
            moduleListDropDown.TabIndex = 1;
            moduleListDropDown.DropDownContextMenuPopup += ModuleListDropDown_DropDownContextMenuPopup;
            moduleListDropDown.DropDownContextMenuItemClick += ModuleListDropDown_DropDownContextMenuItemClick;
            moduleListDropDown.ListDropDownSelectedChanged += ModuleListDropDown_ListDropDownSelectedChanged;
            moduleListDropDown.MouseDoubleClick += ModuleListDropDown_MouseDoubleClick;
            // 
            // chassisListDropDown
            // 
            chassisListDropDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chassisListDropDown.Caption = "Chassis";
            chassisListDropDown.Enabled = true;
            chassisListDropDown.ListItem = null;
            chassisListDropDown.Location = new Point(8, 24);
            chassisListDropDown.Margin = new Padding(0);
            chassisListDropDown.MaximumSize = new Size(552, 22);
            chassisListDropDown.MinimumSize = new Size(312, 22);
            chassisListDropDown.Name = "chassisListDropDown";
            chassisListDropDown.ReadOnlyWhenBusy = false;
            chassisListDropDown.Size = new Size(472, 22);
            chassisListDropDown.TabIndex = 0;
            chassisListDropDown.DropDownContextMenuPopup += ChassisListDropDown_DropDownContextMenuPopup;
            chassisListDropDown.DropDownContextMenuItemClick += ChassisListDropDown_DropDownContextMenuItemClick;
            chassisListDropDown.ListDropDownSelectedChanged += ChassisListDropDown_ListDropDownSelectedChanged;
            chassisListDropDown.MouseDoubleClick += ChassisListDropDown_MouseDoubleClick;
            // 
            // traceFile1OpenFilePathTextBox
            // 
            traceFile1OpenFilePathTextBox.AllowEmptyPath = true;
            traceFile1OpenFilePathTextBox.ButtonStyle = ContextMenuButtonStyle.SplitButton;
            traceFile1OpenFilePathTextBox.Caption = "FSW/PSW or Nettodata trace 1";
            traceFile1OpenFilePathTextBox.InitialPath = null;
            traceFile1OpenFilePathTextBox.Location = new Point(8, 72);
            traceFile1OpenFilePathTextBox.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            traceFile1OpenFilePathTextBox.Margin = new Padding(0);
            traceFile1OpenFilePathTextBox.MaximumSize = new Size(552, 22);
            traceFile1OpenFilePathTextBox.MinimumSize = new Size(552, 22);
            traceFile1OpenFilePathTextBox.Name = "traceFile1OpenFilePathTextBox";
            traceFile1OpenFilePathTextBox.Path = null;
            traceFile1OpenFilePathTextBox.PathDescription = "trace";
            traceFile1OpenFilePathTextBox.PathDialogFilter = "Trace files (*.trc, *.man)|*.trc;*.man|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            traceFile1OpenFilePathTextBox.PathDialogTitle = "Select FSW/PSW or Nettodata trace file 1";
            traceFile1OpenFilePathTextBox.ProposedPath = null;
            traceFile1OpenFilePathTextBox.ReadOnlyWhenBusy = false;
            traceFile1OpenFilePathTextBox.Size = new Size(552, 22);
            traceFile1OpenFilePathTextBox.TabIndex = 3;
            traceFile1OpenFilePathTextBox.ButtonContextMenuPopup += TraceFile1OpenFilePathTextBox_ContextMenuPopup;
            traceFile1OpenFilePathTextBox.ButtonContextMenuItemClick += TraceFile1OpenFilePathTextBox_ContextMenuItemClick;
            // 
            // chassisConfigurationReaderComponent
            // 
            chassisConfigurationReaderComponent.ChassisConfiguration = null;
            chassisConfigurationReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            chassisConfigurationReaderComponent.BackgroundWorkerPreCompleted += ChassisConfigurationReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // functionKeywordListReaderComponent
            // 
            functionKeywordListReaderComponent.KeywordList = null;
            functionKeywordListReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            functionKeywordListReaderComponent.BackgroundWorkerPreCompleted += KeywordListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // parameterKeywordListReaderComponent
            // 
            parameterKeywordListReaderComponent.KeywordList = null;
            parameterKeywordListReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            parameterKeywordListReaderComponent.BackgroundWorkerPreCompleted += KeywordListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // functionListReaderComponent
            // 
            functionListReaderComponent.FunctionList = null;
            functionListReaderComponent.BackgroundWorkerPreCompleted += FunctionListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // moduleFunctionsMenuButton
            // 
            moduleFunctionsMenuButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            moduleFunctionsMenuButton.Enabled = false;
            moduleFunctionsMenuButton.Location = new Point(0, 338);
            moduleFunctionsMenuButton.Margin = new Padding(0);
            moduleFunctionsMenuButton.Name = "moduleFunctionsMenuButton";
            moduleFunctionsMenuButton.Size = new Size(88, 40);
            moduleFunctionsMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            moduleFunctionsMenuButton.TabIndex = 3;
            moduleFunctionsMenuButton.Text = "Module\r\nFunctions";
            moduleFunctionsMenuButton.UseVisualStyleBackColor = true;
            moduleFunctionsMenuButton.ContextMenuPopup += ModuleFunctionsMenuButton_ContextMenuPopup;
            moduleFunctionsMenuButton.ContextMenuItemClick += ModuleFunctionsContextMenu_Click;
            // 
            // trace1FunctionsMenuButton
            // 
            trace1FunctionsMenuButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            trace1FunctionsMenuButton.Enabled = false;
            trace1FunctionsMenuButton.Location = new Point(96, 338);
            trace1FunctionsMenuButton.Margin = new Padding(0);
            trace1FunctionsMenuButton.Name = "trace1FunctionsMenuButton";
            trace1FunctionsMenuButton.Size = new Size(88, 40);
            trace1FunctionsMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            trace1FunctionsMenuButton.TabIndex = 4;
            trace1FunctionsMenuButton.Text = "Trace\r\nFunctions";
            trace1FunctionsMenuButton.UseVisualStyleBackColor = true;
            trace1FunctionsMenuButton.ContextMenuPopup += Trace1FunctionsMenuButton_ContextMenuPopup;
            trace1FunctionsMenuButton.ContextMenuItemClick += Trace1FunctionsMenuButton_ContextMenuItemClick;
            // 
            // differenceFunctionsMenuButton
            // 
            differenceFunctionsMenuButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            differenceFunctionsMenuButton.Enabled = false;
            differenceFunctionsMenuButton.Location = new Point(384, 338);
            differenceFunctionsMenuButton.Margin = new Padding(0);
            differenceFunctionsMenuButton.Name = "differenceFunctionsMenuButton";
            differenceFunctionsMenuButton.Size = new Size(88, 40);
            differenceFunctionsMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            differenceFunctionsMenuButton.TabIndex = 7;
            differenceFunctionsMenuButton.Text = "Trace\r\nDifferences";
            differenceFunctionsMenuButton.UseVisualStyleBackColor = true;
            differenceFunctionsMenuButton.ContextMenuPopup += DifferenceFunctionsMenuButton_ContextMenuPopup;
            differenceFunctionsMenuButton.ContextMenuItemClick += DifferenceFunctionsMenuButton_ContextMenuItemClick;
            // 
            // functionListWriterComponent
            // 
            functionListWriterComponent.BackgroundWorkerPostCompleted += FunctionListWriterComponent_BackgroundWorkerPostCompleted;
            functionListWriterComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // textSaveFilePathDialog
            // 
            textSaveFilePathDialog.InitialPath = null;
            textSaveFilePathDialog.Path = null;
            textSaveFilePathDialog.PathDialogDefaultExtension = "txt";
            textSaveFilePathDialog.PathDialogFilter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            textSaveFilePathDialog.PathDialogTitle = "Save as text file";
            textSaveFilePathDialog.PathChanged += SaveFilePathDialog_PathChanged;
            // 
            // trace1FunctionListReaderComponent
            // 
            trace1FunctionListReaderComponent.TraceFunctionList = null;
            trace1FunctionListReaderComponent.BackgroundWorkerPreCompleted += Trace1FunctionListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // trace2FunctionListReaderComponent
            // 
            trace2FunctionListReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            trace2FunctionListReaderComponent.TraceFunctionList = null;
            trace2FunctionListReaderComponent.BackgroundWorkerPreCompleted += Trace2FunctionListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // trace1FunctionListWriterComponent
            // 
            trace1FunctionListWriterComponent.BackgroundWorkerPostCompleted += Trace1FunctionListWriterComponent_BackgroundWorkerPostCompleted;
            trace1FunctionListWriterComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // optionKeywordListReaderComponent
            // 
            optionKeywordListReaderComponent.KeywordList = null;
            optionKeywordListReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            optionKeywordListReaderComponent.BackgroundWorkerPreCompleted += KeywordListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // optionListReaderComponent
            // 
            optionListReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
            optionListReaderComponent.OptionList = null;
            optionListReaderComponent.BackgroundWorkerPreCompleted += OptionListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // differenceFunctionListReaderComponent
            // 
            differenceFunctionListReaderComponent.DifferenceFunctionList = null;
            differenceFunctionListReaderComponent.BackgroundWorkerPreCompleted += DifferenceFunctionListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // differenceFunctionListWriterComponent
            // 
            differenceFunctionListWriterComponent.BackgroundWorkerPostCompleted += DifferenceFunctionListWriterComponent_BackgroundWorkerPostCompleted;
            differenceFunctionListWriterComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // fswPswNettodataSaveFilePathDialog
            // 
            fswPswNettodataSaveFilePathDialog.InitialPath = null;
            fswPswNettodataSaveFilePathDialog.Path = null;
            fswPswNettodataSaveFilePathDialog.PathDialogDefaultExtension = "trc";
            fswPswNettodataSaveFilePathDialog.PathDialogFilter = "Trace files (*.trc, *.man)|*.trc;*.man|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            fswPswNettodataSaveFilePathDialog.PathDialogTitle = "Save as trace file";
            fswPswNettodataSaveFilePathDialog.PathChanged += SaveFilePathDialog_PathChanged;
            // 
            // traceTreeView
            // 
            traceTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            traceTreeView.ChassisName = null;
            traceTreeView.CheckBoxes = true;
            traceTreeView.FullRowSelect = true;
            traceTreeView.Location = new Point(0, 136);
            traceTreeView.Margin = new Padding(0);
            traceTreeView.Mode = TraceTreeViewModes.None;
            traceTreeView.ModuleCodingIndex = 0;
            traceTreeView.ModuleName = null;
            traceTreeView.Name = "traceTreeView";
            traceTreeView.ShowLines = false;
            traceTreeView.ShowNodeToolTips = true;
            traceTreeView.ShowPlusMinus = false;
            traceTreeView.ShowRootLines = false;
            traceTreeView.Size = new Size(568, 101);
            traceTreeView.TabIndex = 1;
            traceTreeView.TabStop = false;
            traceTreeView.ParameterAdded += TraceTreeView_ParameterAdded;
            traceTreeView.FilterEnabled += TraceTreeView_FilterEnable;
            traceTreeView.FindEnabled += TraceTreeView_FindEnable;
            traceTreeView.Find += Control_Find;
            traceTreeView.HexTraceViewer += Control_HexTraceViewer;
            traceTreeView.AfterCheck += TraceTreeView_AfterCheck;
            traceTreeView.BeforeSelect += TraceTreeView_BeforeSelect;
            traceTreeView.AfterSelect += TraceTreeView_AfterSelect;
            // 
            // traceDetailsPanel
            // 
            traceDetailsPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            traceDetailsPanel.BackColor = System.Drawing.SystemColors.Window;
            traceDetailsPanel.FindButtonEnabled = false;
            traceDetailsPanel.FullscreenButtonEnabled = false;
            traceDetailsPanel.LoadOrderOptions = false;
            traceDetailsPanel.Location = new Point(0, 235);
            traceDetailsPanel.Margin = new Padding(0);
            traceDetailsPanel.Name = "traceDetailsPanel";
            traceDetailsPanel.NumeralSystem = NumeralSystems.Hexadecimal;
            traceDetailsPanel.Size = new Size(568, 96);
            traceDetailsPanel.TabIndex = 2;
            traceDetailsPanel.Find += Control_Find;
            traceDetailsPanel.Fullscreen += Control_Fullscreen;
            traceDetailsPanel.KeywordUpdated += TraceDetailsPanel_KeywordUpdated;
            traceDetailsPanel.DataUpdated += TraceDetailsPanel_DataUpdated;
            traceDetailsPanel.NumeralSystemChanged += TraceDetailsPanel_DecimalModeChanged;
            // 
            // fswPswTrace1FunctionListWriterComponent
            // 
            fswPswTrace1FunctionListWriterComponent.BackgroundWorkerPostCompleted += FswPswTrace1FunctionListWriterComponent_BackgroundWorkerPostCompleted;
            fswPswTrace1FunctionListWriterComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // nettodataTrace1FunctionListWriterComponent
            // 
            nettodataTrace1FunctionListWriterComponent.BackgroundWorkerPostCompleted += NettodataTrace1FunctionListWriterComponent_BackgroundWorkerPostCompleted;
            nettodataTrace1FunctionListWriterComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // fswPswTrace1FunctionsMenuButton
            // 
            fswPswTrace1FunctionsMenuButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            fswPswTrace1FunctionsMenuButton.Enabled = false;
            fswPswTrace1FunctionsMenuButton.Location = new Point(192, 338);
            fswPswTrace1FunctionsMenuButton.Margin = new Padding(0);
            fswPswTrace1FunctionsMenuButton.Name = "fswPswTrace1FunctionsMenuButton";
            fswPswTrace1FunctionsMenuButton.Size = new Size(88, 40);
            fswPswTrace1FunctionsMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            fswPswTrace1FunctionsMenuButton.TabIndex = 5;
            fswPswTrace1FunctionsMenuButton.Text = "Export\r\nFSW/PSW";
            fswPswTrace1FunctionsMenuButton.UseVisualStyleBackColor = true;
            fswPswTrace1FunctionsMenuButton.ContextMenuPopup += FswPswTrace1FunctionsMenuButton_ContextMenuPopup;
            fswPswTrace1FunctionsMenuButton.ContextMenuItemClick += FswPswTrace1FunctionsMenuButton_ContextMenuItemClick;
            fswPswTrace1FunctionsMenuButton.Click += FswPswTrace1FunctionsMenuButton_Click;
            // 
            // nettodataTrace1FunctionsMenuButton
            // 
            nettodataTrace1FunctionsMenuButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            nettodataTrace1FunctionsMenuButton.Enabled = false;
            nettodataTrace1FunctionsMenuButton.Location = new Point(288, 338);
            nettodataTrace1FunctionsMenuButton.Margin = new Padding(0);
            nettodataTrace1FunctionsMenuButton.Name = "nettodataTrace1FunctionsMenuButton";
            nettodataTrace1FunctionsMenuButton.Size = new Size(88, 40);
            nettodataTrace1FunctionsMenuButton.Style = ContextMenuButtonStyle.ContextMenu;
            nettodataTrace1FunctionsMenuButton.TabIndex = 6;
            nettodataTrace1FunctionsMenuButton.Text = "Export\r\nNettodata";
            nettodataTrace1FunctionsMenuButton.UseVisualStyleBackColor = true;
            nettodataTrace1FunctionsMenuButton.ContextMenuPopup += NettodataTrace1FunctionsMenuButton_ContextMenuPopup;
            nettodataTrace1FunctionsMenuButton.ContextMenuItemClick += NettodataTrace1FunctionsMenuButton_ContextMenuItemClick;
            nettodataTrace1FunctionsMenuButton.Click += NettodataTrace1FunctionsMenuButton_Click;
            // 
            // fswPswNettodataTrace1ListReaderComponent
            // 
            fswPswNettodataTrace1ListReaderComponent.FswPswFunctionList = null;
            fswPswNettodataTrace1ListReaderComponent.NettodataList = null;
            fswPswNettodataTrace1ListReaderComponent.BackgroundWorkerPreCompleted += FswPswNettodataTrace1ListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // fswPswNettodataTrace2ListReaderComponent
            // 
            fswPswNettodataTrace2ListReaderComponent.FswPswFunctionList = null;
            fswPswNettodataTrace2ListReaderComponent.NettodataList = null;
            fswPswNettodataTrace2ListReaderComponent.BackgroundWorkerPreCompleted += FswPswNettodataTrace2ListReaderComponent_BackgroundWorkerPreCompleted;
            // 
            // updateModuleComponent
            // 
            updateModuleComponent.BackgroundWorkerPostCompleted += UpdateModuleComponent_BackgroundWorkerPostCompleted;
            updateModuleComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // restoreModuleComponent
            // 
            restoreModuleComponent.BackgroundWorkerPostCompleted += RestoreModuleComponent_BackgroundWorkerPostCompleted;
            restoreModuleComponent.BackgroundWorkerStarted += Export_BackgroundWorkerStarted;
            // 
            // ModulesAndTraces
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(traceDetailsPanel);
            Controls.Add(traceTreeView);
            Controls.Add(fswPswNettodataTraceFilesGroupBox);
            Controls.Add(nettodataTrace1FunctionsMenuButton);
            Controls.Add(fswPswTrace1FunctionsMenuButton);
            Controls.Add(differenceFunctionsMenuButton);
            Controls.Add(trace1FunctionsMenuButton);
            Controls.Add(moduleFunctionsMenuButton);
            MinimumSize = new Size(568, 378);
            Name = "ModulesAndTraces";
            Size = new Size(568, 378);
            fswPswNettodataTraceFilesGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
