/*
 * Gathers the program's fixed values in one class: update and download addresses, file names, log
 * sizes, the key and default of each stored setting, colours for tree nodes, parameters and
 * display modes, and the titles, markers and format strings used for labels. Settings come in
 * pairs: a key string such as FindLast, then a Default value of the type the setting holds, with a
 * Maximum where a count is capped. Nothing here runs or holds state. Every member is const except
 * the Color values, which are static readonly.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes
{
    /// <summary>
    /// const members are copied into each assembly that uses them when that assembly is compiled,
    /// so after changing one here every project that refers to it must be rebuilt. The Color fields
    /// are static readonly instead because a Color struct cannot be a C# constant.
    /// </summary>
    public class Constants
    {
        #region Assembly

        public const string AssemblyInfoLegacyCompany = "miletix software";

        public const string ApplicationWebsiteUrl = "http://forums.bimmerforums.com/forum/showthread.php?t=1553779";

        public const string Beta = "";

        #endregion

        #region ApplicationUpdate

        public const string ApplicationUpdateVersionUrl = "http://updates.example/elvebex/elvebex-version.txt";

        public const string ApplicationUpdateWebsiteUrl = "http://forums.bimmerforums.com/forum/showthread.php?t=1553779";

        public const int ApplicationUpdateCheckDays = 3;

        #endregion

        #region Beta

        public const int BetaExpiryDays = 365;

        #endregion

        #region Microsoft .NET Framework

        public const string MicrosoftNetFramework35Url = "http://www.microsoft.com/download/en/details.aspx?displaylang=en&id=22";

        #endregion

        #region Translation

        /// <summary>
        /// PerformUninstall in ResetOrUninstall writes this same file name as a literal rather than
        /// using the constant. Renaming the file here therefore needs a matching change there, or
        /// uninstall will look for the old name.
        /// </summary>
        public const string TranslationFile = "Translations.csv";

        public const string TranslationLastModified = "LASTMODIFIED";

        #endregion

        #region Log

        /// <summary>
        /// Normal and small-display row counts. The /smalldisplay switch in ResetOrUninstall.Check
        /// sets Main.SmallLog and FormBase.NoFontScaling.
        /// </summary>
        public const int LogRows = 5;

        public const int LogRowsSmallDisplay = 3;

        #endregion

        #region Settings names

        // General:
        public const string Version = "Version";
        /// <summary>
        /// Each key in this region, like Version above, is followed by a Default constant of the
        /// type that setting holds: string, int or bool.
        /// </summary>
        public const string DefaultVersion = "";

        public const string WindowPositionX = "WindowPositionX";
        public const int DefaultWindowPositionX = 0;

        public const string WindowPositionY = "WindowPositionY";
        public const int DefaultWindowPositionY = 0;

        public const string WindowMaximized = "WindowMaximized";
        public const bool DefaultWindowMaximized = false;

        public const string ModulesAndTracesWidth = "ModulesAndTracesWidth";
        public const int DefaultModulesAndTracesWidth = 0;

        public const string ModulesAndTracesHeight = "ModulesAndTracesHeight";
        public const int DefaultModulesAndTracesHeight = 0;

        public const string CheckForNewerVersion = "CheckForNewerVersion";
        public const bool DefaultCheckForNewerVersion = true;

        public const string LastCheckedVersion = "LastCheckedVersion";
        public const string DefaultLastCheckedVersion = "";

        public const string LastCheckedTranslations = "LastCheckedTranslations";
        public const int DefaultLastCheckedTranslations = 0;

        public const string LastCheckForNewerVersion = "LastCheckForNewerVersion";
        public const int DefaultLastCheckForNewerVersion = 0;

        public const string FindLast = "FindLast";
        public const int DefaultFindLast = 10;
        /// <summary>
        /// Cap for the stored count. Keep DefaultFindLast, 10, at or below this 32 when changing
        /// either value.
        /// </summary>
        public const int MaximumFindLast = 32;

        public const string MostRecentlyUsed = "MostRecentlyUsed";
        public const int DefaultMostRecentlyUsed = 10;
        /// <summary>
        /// Same default 10 and cap 32 as FindLast, here for the most recently used count.
        /// </summary>
        public const int MaximumMostRecentlyUsed = 32;

        public const string ZendavoExpertDatenFolderPath = "ZendavoExpertDatenFolderPath";
        /// <summary>
        /// A verbatim (@) literal, so the backslashes are taken as written. The default path ends
        /// with a separator.
        /// </summary>
        public const string DefaultZendavoExpertDatenFolderPath = @"C:\NCSEXPER\DATEN\";

        /// <summary>
        /// The DATEN folder, trace file, DATEN file, disassembled DATEN file and both checksum file
        /// paths each have a companion ...MostRecentlyUsed key. The NFS data folder and the text
        /// export folder have none.
        /// </summary>
        public const string ZendavoExpertDatenFolderPathMostRecentlyUsed = "ZendavoExpertDatenFolderPathMostRecentlyUsed";
        public const string DefaultZendavoExpertDatenFolderPathMostRecentlyUsed = "";

        public const string ZendavoExpertWorkFolderPathFromIni = "ZendavoExpertWorkFolderPathFromIni";
        /// <summary>
        /// The work folder is the DATEN folder's sibling WORK unless this takes WORKING_DIR of
        /// CFGDAT\COAPI.INI; the setting has no control and is changed in the settings store.
        /// </summary>
        public const bool DefaultZendavoExpertWorkFolderPathFromIni = false;

        public const string NfsDataFolderPath = "NfsDataFolderPath";
        public const string DefaultNfsDataFolderPath = @"C:\EC-APPS\NFS\DATA\";

        public const string TraceFile1Path = "TraceFile1Path";
        public const string DefaultTraceFile1Path = "";

        public const string TraceFile1PathMostRecentlyUsed = "TraceFile1PathMostRecentlyUsed";
        public const string DefaultTraceFile1PathMostRecentlyUsed = "";

        public const string DatenFilePath = "DatenFilePath";
        public const string DefaultDatenFilePath = "";

        public const string DatenFilePathMostRecentlyUsed = "DatenFilePathMostRecentlyUsed";
        public const string DefaultDatenFilePathMostRecentlyUsed = "";

        public const string DisassembledDatenFilePath = "DisassembledDatenFilePath";
        public const string DefaultDisassembledDatenFilePath = "";

        public const string DisassembledDatenFilePathMostRecentlyUsed = "DisassembledDatenFilePathMostRecentlyUsed";
        public const string DefaultDisassembledDatenFilePathMostRecentlyUsed = "";

        public const string ZstChecksumFilePath = "ZstChecksumFilePath";
        public const string DefaultZstChecksumFilePath = "";

        public const string ZstChecksumFilePathMostRecentlyUsed = "ZstChecksumFilePathMostRecentlyUsed";
        public const string DefaultZstChecksumFilePathMostRecentlyUsed = "";

        public const string NfsChecksumFilePath = "NfsChecksumFilePath";
        public const string DefaultNfsChecksumFilePath = "";

        public const string NfsChecksumFilePathMostRecentlyUsed = "NfsChecksumFilePathMostRecentlyUsed";
        public const string DefaultNfsChecksumFilePathMostRecentlyUsed = "";

        public const string TextExportFolderPath = "TextExportFolderPath";
        public const string DefaultTextExportFolderPath = "";

        public const string RememberLastChassis = "RememberLastChassis";
        public const bool DefaultRememberLastChassis = true;

        public const string LastChassis = "LastChassis";
        public const string DefaultLastChassis = "";

        public const string AutoDetectChassisModule = "AutoDetectChassisModule";
        /// <summary>
        /// This default's name, DefaultAutodetectChassisAndModule, does not follow the
        /// Default-plus-key pattern used elsewhere, so search for it by that name.
        /// </summary>
        public const bool DefaultAutodetectChassisAndModule = true;

        public const string ColorizeGroups = "ColorizeGroups";
        public const bool DefaultColorizeGroups = true;

        public const string StrictFswPswTraceFileReading = "StrictFswPswTraceFileReading";
        public const bool DefaultStrictFswPswTraceFileReading = true;

        public const string StrictNettodataTraceFileReading = "StrictNettodataTraceFileReading";
        public const bool DefaultStrictNettodataTraceFileReading = true;

        /// <summary>
        /// Module, trace and difference functions each have the same three export flags:
        /// translations, ECU data and order options. All nine default to true.
        /// </summary>
        public const string ModuleFunctionsExportTranslations = "ModuleFunctionsExportTranslations";
        public const bool DefaultModuleFunctionsExportTranslations = true;

        public const string ModuleFunctionsExportEcuData = "ModuleFunctionsExportEcuData";
        public const bool DefaultModuleFunctionsExportEcuData = true;

        public const string ModuleFunctionsExportOrderOptions = "ModuleFunctionsExportOrderOptions";
        public const bool DefaultModuleFunctionsExportOrderOptions = true;

        public const string TraceFunctionsExportTranslations = "TraceFunctionsExportTranslations";
        public const bool DefaultTraceFunctionsExportTranslations = true;

        public const string TraceFunctionsExportEcuData = "TraceFunctionsExportEcuData";
        public const bool DefaultTraceFunctionsExportEcuData = true;

        public const string TraceFunctionsExportOrderOptions = "TraceFunctionsExportOrderOptions";
        public const bool DefaultTraceFunctionsExportOrderOptions = true;

        public const string DifferenceFunctionsExportTranslations = "DifferenceFunctionsExportTranslations";
        public const bool DefaultDifferenceFunctionsExportTranslations = true;

        public const string DifferenceFunctionsExportEcuData = "DifferenceFunctionsExportEcuData";
        public const bool DefaultDifferenceFunctionsExportEcuData = true;

        public const string DifferenceFunctionsExportOrderOptions = "DifferenceFunctionsExportOrderOptions";
        public const bool DefaultDifferenceFunctionsExportOrderOptions = true;

        /// <summary>
        /// Both quick export flags default to false, unlike the nine export flags above.
        /// </summary>
        public const string FswPswTraceFunctionsQuickExport = "FswPswTraceFunctionsQuickExport";
        public const bool DefaultFswPswTraceFunctionsQuickExport = false;

        public const string NettodataTraceFunctionsQuickExport = "NettodataTraceFunctionsQuickExport";
        public const bool DefaultNettodataTraceFunctionsQuickExport = false;

        public const string LoadOrderOptions = "LoadOrderOptions";
        public const bool DefaultLoadOrderOptions = true;

        public const string HideFswPswNettodataTrace2 = "HideFswPswNettodataTrace2";
        public const bool DefaultHideFswPswNettodataTrace2 = true;

        public const string EmptyManipulationFileOnExit = "EmptyManipulationFileOnExit";
        public const bool DefaultEmptyManipulationFileOnExit = true;

        public const string RepeatWithoutConfirmation = "RepeatWithoutConfirmation";
        public const bool DefaultRepeatWithoutConfirmation = true;

        public const string NumeralSystem = "NumeralSystem";
        /// <summary>
        /// The numeral system is stored as a word, not as a number or enum value.
        /// </summary>
        public const string DefaultNumeralSystem = "Hexadecimal";

        /// <summary>
        /// A float between 0 and 1, not a settings key, even though it sits in this region. It has
        /// no Default partner.
        /// </summary>
        public const float ModuleListFilterThreshold = 0.5f;

        // Or ElveBex.exe.config:
        public const string CustomTextFileViewerPath = "CustomTextFileViewerPath";
        /// <summary>
        /// The viewer path has no Default constant. The arguments have two, declared below.
        /// </summary>
        public const string CustomTextFileViewerArguments = "CustomTextFileViewerArguments";

        public const string DefaultCustomTextFileViewerArguments1 = "";
        /// <summary>
        /// The escapes make the value the four characters "%1", both quote marks included.
        /// DefaultCustomTextFileViewerArguments1 beside it is a separate, empty default.
        /// </summary>
        public const string DefaultCustomTextFileViewerArguments = "\"%1\"";

        // Find Keyword:
        public const string FindKeywordLast = "FindKeywordLast";
        public const string DefaultFindKeywordLast = "";

        public const string FindKeywordMatch = "FindKeywordMatch";
        /// <summary>
        /// Match modes are stored as words. Keyword, data and order option searches default to
        /// Partial, while address search defaults to Exact.
        /// </summary>
        public const string DefaultFindKeywordMatch = "Partial";

        public const string FindKeywordLookInGroups = "FindKeywordLookInGroups";
        /// <summary>
        /// Of the four look-in flags, only FindKeywordLookInFunctions defaults to true.
        /// </summary>
        public const bool DefaultFindKeywordLookInGroups = false;

        public const string FindKeywordLookInFunctions = "FindKeywordLookInFunctions";
        public const bool DefaultFindKeywordLookInFunctions = true;

        public const string FindKeywordLookInParameters = "FindKeywordLookInParameters";
        public const bool DefaultFindKeywordLookInParameters = false;

        public const string FindKeywordLookInTranslations = "FindKeywordLookInTranslations";
        public const bool DefaultFindKeywordLookInTranslations = false;

        // Find Data:
        public const string FindDataLast = "FindDataLast";
        public const string DefaultFindDataLast = "";

        public const string FindDataMatch = "FindDataMatch";
        public const string DefaultFindDataMatch = "Partial";

        // Find Address:
        public const string FindAddressLast = "FindAddressLast";
        public const string DefaultFindAddressLast = "";

        public const string FindAddressMatch = "FindAddressMatch";
        public const string DefaultFindAddressMatch = "Exact";

        // Find Order Option:
        public const string FindOrderOptionLast = "FindOrderOptionLast";
        public const string DefaultFindOrderOptionLast = "";

        public const string FindOrderOptionMatch = "FindOrderOptionMatch";
        public const string DefaultFindOrderOptionMatch = "Partial";

        #endregion

        /// <summary>
        /// Color.FromArgb with three arguments gives full alpha, so this grey is opaque.
        /// Color.White is the matching text colour.
        /// </summary>
        public static readonly Color
            SelectedNodeNonFocusedBackColor = Color.FromArgb(128, 128, 128),
            SelectedNodeNonFocusedForeColor = Color.White;

        #region Words

        public const string NichtBelegtKeyword = "NICHT_BELEGT";

        public const string FunctionKeywordTitle = "Function Keyword";

        public const string ParameterKeywordTitle = "Parameter Keyword";

        public const string OptionKeywordTitle = "Option Keyword";

        // ReSharper disable once InconsistentNaming
        public const string EcuAddressLengthTitle = "Address (Length)";

        public const string EcuMaskTitle = "Mask";

        public const string EcuDataTitle = "Data";

        public const string EcuDataMaskedTitle = "Masked";

        public const string OptionsTitle = "Options";

        public const string NewFswPswParameterDescription = "new_parameter";
        public const int NewFswPswParameterLength = 25;

        #endregion

        /// <summary>
        /// FunctionParameterOther and FunctionParameterTrace2 share the same RGB value (51, 102,
        /// 255), so the two cases look identical. FunctionParameterOriginal is Color.Empty, whose
        /// IsEmpty is true; unlike the rest, it is not an opaque colour.
        /// </summary>
        public static readonly Color

            FunctionParameterDefault = Color.Gray,
            FunctionParameterOriginal = Color.Empty,
            FunctionParameterMultiWord = Color.DarkBlue,
            FunctionParameterNewFswPsw = Color.FromArgb(199, 21, 199),
            FunctionParameterOther = Color.FromArgb(51, 102, 255),
            FunctionParameterNewNettodata = Color.DarkCyan,
            FunctionParameterUnresolved = Color.DarkRed,
            FunctionParameterInvalid = Color.Red,
            FunctionParameterTrace1 = Color.Black,
            FunctionParameterTrace2 = Color.FromArgb(51, 102, 255);

        public const string
            MultiWordTitle = "M",
            MultiWord = "#",
            ErroneousTitle = "E",
            Erroneous = "!",
            UnresolvedTitle = "U",
            Unresolved = "?",
            UnresolvedEncapsulation = "<{0}>",
            UnresolvedDescription = "Ungel\u00f6st",
            UnresolvedDescriptionTranslated = "Unresolved",
            CustomTitle = "C",
            Custom = "+",
            CustomEncapsulation = "<{0}>",
            CustomDescription = "Tats\u00e4chlich",
            CustomDescriptionTranslated = "Actual",
            NewNettodataDescription = "Benutzerdefinierte",
            NewNettodataDescriptionTranslated = "Custom";

        /// <summary>
        /// Same &lt;{0}&gt; pattern as above. Unoccupied items and unoccupied parameters each have
        /// a description and a Translated form.
        /// </summary>
        public const string
            UnoccupiedEncapsulation = "<{0}>",
            UnoccupiedDescription = "Unbelegt",
            UnoccupiedDescriptionTranslated = "Unoccupied",
            UnoccupiedParameterEncapsulation = "<{0}>",
            UnoccupiedParameterDescription = "Initwert",
            UnoccupiedParameterDescriptionTranslated = "Initvalue";

        /// <summary>
        /// Same RGB value as DecimalModeForeColor at the end of the class.
        /// </summary>
        public static readonly Color

            DropDownFiltered = Color.FromArgb(0, 70, 213);

        public const string CheckedTitle = "S", Checked1Title = "1", Checked2Title = "2";

        public const string Checked = "*", Infinite = "\u221e", Undefined = "undefined";

        public const bool ContextMenuDefaultItemBold = true;

        public const int
            TooltipMaxLength = 128,
            TooltipMaxRows = 8;

        public const string
            BackupFileSuffix = "elvebex_backup";

        public const string DisassembledFileSignature = "SIGNATURE";

        /// <summary>
        /// 8.25 points is the size of the Windows Forms default control font. The /nofontscaling
        /// and /smalldisplay switches in ResetOrUninstall set FormBase.NoFontScaling.
        /// </summary>
        public const float NoFontScalingFontSize = 8.25f;

        /// <summary>
        /// Text colours for decimal and binary display. There is none for hexadecimal, the default
        /// NumeralSystem.
        /// </summary>
        public static readonly Color

            DecimalModeForeColor = Color.FromArgb(0, 70, 213),
            BinaryModeForeColor = Color.FromArgb(0, 128, 0);
    }
}
