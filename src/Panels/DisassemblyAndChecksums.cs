/*
 * Runs four jobs from four path boxes: it disassembles a DATEN file to text, assembles that text
 * back into a DATEN file, and updates checksums in ZST and NFS files. Each box's path checker
 * raises a PreCompleted event, and the handlers below respond by starting a reader. The reader's
 * completion handlers then either open a save dialog or, when RepeatWithoutConfirmation is on and
 * the path is unchanged, write straight to the last output path. Disassembly is the longest chain:
 * DATEN reader, then the chassis configuration reader, then up to five list readers, then the
 * disassembled file writer. The Last… properties and the two list-reader flags carry state from
 * one event to the next.
 */
using System;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.ChassisConfiguration;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Nfs;
using ElveBex.Classes.RecentFiles;
using ElveBex.Components.Custom;
using ElveBex.Components.PathDialog;
using ElveBex.Components.PathTextBox;
using ElveBex.Forms;
using Path=System.IO.Path;
using SearchOption=System.IO.SearchOption;

namespace ElveBex.Panels
{
    public sealed partial class DisassemblyAndChecksums : PanelBase
    {
        /// <summary>
        /// Backing field for ZendavoExpertDatenFolderPath; it is also read by the
        /// TextExportFolderPath setter as the fallback folder.
        /// </summary>
        private string _zendavoExpertDatenFolderPath;
        private string _nfsDataFolderPath;
        private string _textExportFolderPath;
        /// <summary>
        /// Answer from the last "no chassis configuration file" dialog. It starts as
        /// DialogResult.None, the enum's default value, which makes the next DATEN read look for
        /// the configuration file next to the DATEN file.
        /// </summary>
        private DialogResult _lastNoChassisConfigurationFileFoundDialogResult;
        /// <summary>
        /// Path most recently passed to DatenChassisConfigurationReader, whether it was the derived
        /// *_CONF.BAP guess or a file the user picked. The Cancel branch reads it again on a
        /// repeat.
        /// </summary>
        private string _lastChassisConfigurationPath;
        private string _lastDisassembledDatenFilePath;
        /// <summary>
        /// Set when the ZST or AT list reader finishes, whatever it produced. Reset on every new
        /// DATEN read, so ListReaderComponentCompleted waits for fresh results.
        /// </summary>
        private bool _zstListReaderCompleted;
        private bool _atListReaderCompleted;


        /// <summary>
        /// Only its sign matters here: any value above zero adds a "Load Recent" submenu to all
        /// four path boxes.
        /// </summary>
        public int MostRecentlyUsed { get; set; }
        /// <summary>
        /// When false, every Last… getter returns null or false, so every run shows a save dialog
        /// or recalculates instead of repeating silently.
        /// </summary>
        public bool RepeatWithoutConfirmation { get; set; }


        /// <summary>
        /// Seeds the starting folder for three dialogs: the DATEN input box, the DATEN save dialog
        /// used by assembly, and the ZST box.
        /// </summary>
        public string ZendavoExpertDatenFolderPath
        {
            get { return _zendavoExpertDatenFolderPath; } 
            set
            {
                _zendavoExpertDatenFolderPath = value;
                datenPathTextBox.InitialPath = value;
                disassembledDatenSaveFilePathDialog.InitialPath = value;
                zstChecksumPathTextBox.InitialPath = value;
            }
        }

        public string NfsDataFolderPath
        {
            get { return _nfsDataFolderPath; }
            set
            {
                _nfsDataFolderPath = value;
                nfsChecksumPathTextBox.InitialPath = value;
            }
        }

        /// <summary>
        /// The text export folder is where disassembled files are saved and where assembly reads
        /// them from. An empty value falls back to the DATEN folder.
        /// </summary>
        public string TextExportFolderPath
        {
            get { return _textExportFolderPath; }
            set
            {
                _textExportFolderPath = value;

                if (!String.IsNullOrEmpty(value))
                {
                    datenSaveFilePathDialog.InitialPath = value;
                    disassembledDatenPathTextBox.InitialPath = value;
                }
                else
                {
                    // Reads ZendavoExpertDatenFolderPath as it is at this moment and does not
                    // track later changes. Set that property first, or the fallback takes its old
                    // value, possibly null.
                    datenSaveFilePathDialog.InitialPath = ZendavoExpertDatenFolderPath;
                    disassembledDatenPathTextBox.InitialPath = ZendavoExpertDatenFolderPath;
                }
            }
        }


        /// <summary>
        /// InitializeComponent must run before Init, because Init subscribes to and links
        /// components that stay null until the designer code creates them.
        /// </summary>
        public DisassemblyAndChecksums()
        {
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// Focuses the first box, from top to bottom, that has text. With all four empty it falls
        /// back to the DATEN box.
        /// </summary>
        public override void HandleFocus()
        {
            if (datenPathTextBox.IsSetText)
            {
                datenPathTextBox.Focus();
            }
            else if (disassembledDatenPathTextBox.IsSetText)
            {
                disassembledDatenPathTextBox.Focus();
            }
            else if (zstChecksumPathTextBox.IsSetText)
            {
                zstChecksumPathTextBox.Focus();
            }
            else if (nfsChecksumPathTextBox.IsSetText)
            {
                nfsChecksumPathTextBox.Focus();
            }
            else
            {
                datenPathTextBox.Focus();
            }
        }


        /// <summary>
        /// Wires what the designer file does not: the path checkers' PreCompleted events, and the
        /// parent/child links between the path checkers, readers and writers.
        /// </summary>
        private void Init()
        {
            // init path textboxes
            datenPathTextBox.PathChecker.BackgroundWorkerPreCompleted += DatenPathTextBox_BackgroundWorkerPreCompleted;
            // Each box's path checker is the entry point of its chain. Its PreCompleted handler
            // decides whether to start the reader below it.
            disassembledDatenPathTextBox.PathChecker.BackgroundWorkerPreCompleted += DisassembledDatenPathTextBox_BackgroundWorkerPreCompleted;
            zstChecksumPathTextBox.PathChecker.BackgroundWorkerPreCompleted += ZstChecksumPathTextBox_BackgroundWorkerPreCompleted;
            nfsChecksumPathTextBox.PathChecker.BackgroundWorkerPreCompleted += NfsChecksumPathTextBox_BackgroundWorkerPreCompleted;

            // init background worker configuration
            datenPathTextBox.PathChecker.AddChild(datenDatenFileReaderComponent);
            // The disassembled writer is linked as a child of the DATEN reader and of every list
            // reader. Writing can follow any of them, depending on which lists the file needs.
            datenDatenFileReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);
            datenDatenFileReaderComponent.AddChild(datenChassisConfigurationReaderComponent);
            // handle reading of special list files
            datenChassisConfigurationReaderComponent.AddChild(datenFunctionKeywordListReaderComponent);
            datenFunctionKeywordListReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);
            datenChassisConfigurationReaderComponent.AddChild(datenParameterKeywordListReaderComponent);
            datenParameterKeywordListReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);
            datenChassisConfigurationReaderComponent.AddChild(datenOptionKeywordListReaderComponent);
            datenOptionKeywordListReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);
            datenChassisConfigurationReaderComponent.AddChild(datenZstListReaderComponent);
            datenZstListReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);
            datenChassisConfigurationReaderComponent.AddChild(datenAtListReaderComponent);
            datenAtListReaderComponent.AddChild(datenDisassembledDatenFileWriterComponent);

            // Assembly chain: path check, then the disassembled text reader, then the DATEN
            // writer.
            disassembledDatenPathTextBox.PathChecker.AddChild(disassembledDatenDisassembledDatenFileReaderComponent);
            disassembledDatenDisassembledDatenFileReaderComponent.AddChild(disassembledDatenDatenFileWriterComponent);

            // The ZST and NFS chains have one component each, because the same reader/writer both
            // reads and rewrites the file.
            zstChecksumPathTextBox.PathChecker.AddChild(zstChecksumZstChecksumFileReaderWriterComponent);

            nfsChecksumPathTextBox.PathChecker.AddChild(nfsChecksumNfsChecksumFileReaderWriterComponent);
        }


        /// <summary>
        /// Checks every box's current path once the panel is ready. A path set before this point
        /// starts its chain here.
        /// </summary>
        public override void Initialized()
        {
            datenPathTextBox.CheckPath();
            disassembledDatenPathTextBox.CheckPath();
            zstChecksumPathTextBox.CheckPath();
            nfsChecksumPathTextBox.CheckPath();

            base.Initialized();
        }


        /// <summary>
        /// Places the four path checkers under an outside background worker, so that worker becomes
        /// the root of all four chains.
        /// </summary>
        public override void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker)
        {
            parentBackgroundWorker.AddChild(datenPathTextBox.PathChecker);
            parentBackgroundWorker.AddChild(disassembledDatenPathTextBox.PathChecker);
            parentBackgroundWorker.AddChild(zstChecksumPathTextBox.PathChecker);
            parentBackgroundWorker.AddChild(nfsChecksumPathTextBox.PathChecker);

            base.InitParentBackgroundWorker(parentBackgroundWorker);
        }


        /// <summary>
        /// Output file of the last disassembly. The setter also proposes it as the path for the
        /// assembly box, so a just-written text file can go straight back into assembly.
        /// </summary>
        private string LastDisassembledDatenFilePath
        {
            // Returning null when RepeatWithoutConfirmation is off turns every "repeat" check
            // below into "ask for a save path".
            get { return RepeatWithoutConfirmation ? _lastDisassembledDatenFilePath : null; }
            set
            {
                _lastDisassembledDatenFilePath = value;
                disassembledDatenPathTextBox.ProposedPath = value;
            }
        }


        #region DATEN file textbox


        /// <summary>
        /// Names that tie each context menu item to its case in the click handler. Popup and click
        /// must use the same constants.
        /// </summary>
        private const string MenuItemDatenFilePathBrowse = "MenuItemDatenFilePathBrowse";
        private const string MenuItemDatenFilePathReload = "MenuItemDatenFilePathReload";
        private const string MenuItemDatenFilePathLoadRecent = "MenuItemDatenFilePathLoadRecent";


        public string DatenFilePath
        {
            get { return datenPathTextBox.Path; }
            set { datenPathTextBox.SetPath(value); }
        }
        public RecentFilesList DatenFilePathMostRecentlyUsed { get; set; }


        /// <summary>
        /// Builds the split-button menu. The second item reads "Repeat" only when a path is set and
        /// a previous output is remembered (which needs RepeatWithoutConfirmation), and it is
        /// enabled only when a path is set.
        /// </summary>
        private void DatenPathTextBox_ButtonContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // browse DATEN file
            e.ContextMenu.AddContextMenuItem(MenuItemDatenFilePathBrowse, "Browse...", true);

            // reload or repeat DATEN file
            e.ContextMenu.AddContextMenuItem(MenuItemDatenFilePathReload, datenPathTextBox.IsSetPath && LastDisassembledDatenFilePath != null ? "Repeat" : "Reload", false, datenPathTextBox.IsSetPath);

            // most recently used DATEN files
            if (MostRecentlyUsed > 0)
                e.ContextMenu.AddContextMenuItemList(MenuItemDatenFilePathLoadRecent, "Load Recent", DatenFilePathMostRecentlyUsed);
        }


        private void DatenPathTextBox_ButtonContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemDatenFilePathBrowse:
                    // browse DATEN file
                    datenPathTextBox.Browse();
                    break;
                case MenuItemDatenFilePathReload:
                    // reload/repeat DATEN file
                    datenPathTextBox.ReloadPath();
                    break;
                case MenuItemDatenFilePathLoadRecent:
                    #region Most recently used DATEN files
                    // e.ContextMenuItemIndex is the position of the clicked entry in the
                    // recent-files submenu built from DatenFilePathMostRecentlyUsed.
                    datenPathTextBox.LoadPath(DatenFilePathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    #endregion
                    break;
            }
        }


        /// <summary>
        /// First step of disassembly, run when the DATEN path check finishes. A valid path starts
        /// the DATEN reader; a failed check clears the repeat target.
        /// </summary>
        private void DatenPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            DatenFilePath = datenPathTextBox.Path;

            // A changed path drops the remembered output, so the later save step shows a dialog
            // instead of overwriting the output of a different input file.
            if (datenPathTextBox.IsSetPath)
            {
                // set last disassembled DATEN file path
                if (datenPathTextBox.IsChangedPath)
                    LastDisassembledDatenFilePath = null;

                // read DATEN file
                datenDatenFileReaderComponent.Read(datenPathTextBox.Path);
            }
            else
            {
                // A cancelled check leaves the remembered output and the recent-files list alone.
                // Only a check that really failed removes the path it ran with.
                if (!e.Cancelled)
                {
                    // clear last disassembled DATEN file path
                    LastDisassembledDatenFilePath = null;
                    // remove invalid path from most recently used DATEN files list
                    DatenFilePathMostRecentlyUsed.RemoveRecent(e.Argument);
                }
            }
        }


        /// <summary>
        /// Runs once the DATEN file has been read. It clears the results of the previous run and
        /// then decides where the chassis configuration comes from.
        /// </summary>
        private void DatenDatenFileReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Results from a previous file must not leak into this one. The writer receives
            // whatever these properties hold when it runs, and ListReaderComponentCompleted tests
            // them.
            datenFunctionKeywordListReaderComponent.KeywordList = null;
            datenParameterKeywordListReaderComponent.KeywordList = null;
            datenOptionKeywordListReaderComponent.KeywordList = null;
            datenZstListReaderComponent.ZstList = null;
            datenAtListReaderComponent.AtList = null;
            _zstListReaderCompleted = false;
            _atListReaderCompleted = false;

            DatenFilePathMostRecentlyUsed.AddRecent(e.Argument);

            // The DATEN file needs the chassis configuration only if it has FSW, PSW, ASW, ZST or
            // AT data. Files with none of these are saved by the PostCompleted handler instead.
            if (datenDatenFileReaderComponent.IsSetFile && (datenDatenFileReaderComponent.File.Fsw || datenDatenFileReaderComponent.File.Psw || datenDatenFileReaderComponent.File.Asw || datenDatenFileReaderComponent.File.Zst || datenDatenFileReaderComponent.File.At))
            {
                // Derive the configuration path when the file is new, when no repeat target
                // exists, or when the last "not found" dialog was never answered. Otherwise reuse
                // the answer the user gave for this file.
                if (datenPathTextBox.IsChangedPath || LastDisassembledDatenFilePath == null || _lastNoChassisConfigurationFileFoundDialogResult == DialogResult.None)
                {
                    // Resetting to None means a failed guess below opens the "not found" dialog
                    // again.
                    _lastNoChassisConfigurationFileFoundDialogResult = DialogResult.None;
                    // get DATEN file folder path
                    string chassisPath = Path.GetDirectoryName(datenPathTextBox.Path);
                    // read chassis configuration file
                    datenChassisConfigurationReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.None;
                    // The guess is "<folder>\<folder name>_CONF.BAP". For example, a DATEN file
                    // "D:\Work\ABC\X.C01" gives "D:\Work\ABC\ABC_CONF.BAP". LogLevel None marks
                    // this as a guess: failure is not logged but opens the dialog in the config
                    // PostCompleted handler.
                    DatenChassisConfigurationReader(String.Format("{0}{1}{2}_CONF.BAP", chassisPath, Path.DirectorySeparatorChar, Path.GetFileName(chassisPath)));
                }
                else if (_lastNoChassisConfigurationFileFoundDialogResult == DialogResult.Cancel)
                {
                    // Cancel means the user picked a configuration file by hand last time. A
                    // repeat reads that same path again, and a failure reopens the dialog.
                    datenChassisConfigurationReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.None;
                    DatenChassisConfigurationReader(_lastChassisConfigurationPath);
                }
                else
                {
                    // write DATEN file
                    datenDisassembledDatenFileWriterComponent.Write(LastDisassembledDatenFilePath, datenDatenFileReaderComponent.File, datenFunctionKeywordListReaderComponent.KeywordList, datenParameterKeywordListReaderComponent.KeywordList, datenOptionKeywordListReaderComponent.KeywordList, datenZstListReaderComponent.ZstList, datenAtListReaderComponent.AtList);
                }
            }
        }


        /// <summary>
        /// Records the path before starting the read, so a later repeat can reuse exactly the file
        /// that was tried.
        /// </summary>
        private void DatenChassisConfigurationReader(string chassisConfigurationPath)
        {
            _lastChassisConfigurationPath = chassisConfigurationPath;

            // read chassis configuration file
            datenChassisConfigurationReaderComponent.Read(chassisConfigurationPath);
        }


        /// <summary>
        /// Starts one list reader for each kind of data the DATEN file contains. Every reader gets
        /// the configuration file's folder, plus the SwtIndex for keyword lists or the
        /// ZstName/AtName for the other two.
        /// </summary>
        private void DatenChassisConfigurationReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            ChassisConfigurationReaderArgument chassisConfigurationReaderArgument = e.Argument as ChassisConfigurationReaderArgument;
            // Skips everything unless the argument has the expected type and a configuration was
            // really parsed. After a failed read no list reader starts, and the PostCompleted
            // handler takes over.
            if (chassisConfigurationReaderArgument != null && datenChassisConfigurationReaderComponent.IsSetChassisConfiguration)
            {
                // read keyword lists
                if (datenDatenFileReaderComponent.File.Fsw)
                    datenFunctionKeywordListReaderComponent.Read(chassisConfigurationReaderArgument.ChassisFolderPath, datenChassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Fsw);
                if (datenDatenFileReaderComponent.File.Psw)
                    datenParameterKeywordListReaderComponent.Read(chassisConfigurationReaderArgument.ChassisFolderPath, datenChassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Psw);
                if (datenDatenFileReaderComponent.File.Asw)
                    datenOptionKeywordListReaderComponent.Read(chassisConfigurationReaderArgument.ChassisFolderPath, datenChassisConfigurationReaderComponent.ChassisConfiguration.SwtIndex, KeywordListReader.KeywordListTypes.Asw);
                if (datenDatenFileReaderComponent.File.Zst)
                    datenZstListReaderComponent.Read(chassisConfigurationReaderArgument.ChassisFolderPath, datenChassisConfigurationReaderComponent.ChassisConfiguration.ZstName);
                if (datenDatenFileReaderComponent.File.At)
                    datenAtListReaderComponent.Read(chassisConfigurationReaderArgument.ChassisFolderPath, datenChassisConfigurationReaderComponent.ChassisConfiguration.AtName);
            }
        }


        /// <summary>
        /// Shared by the function, parameter and option keyword readers, as wired in the designer
        /// file. Each one only asks whether the whole set is now complete.
        /// </summary>
        private void DatenKeywordListReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            ListReaderComponentCompleted();
        }


        private void DatenZstListReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // The flag records that the ZST reader has finished, whatever it produced. An unset
            // ZST list therefore does not block saving, while an unset keyword list does.
            _zstListReaderCompleted = true;

            ListReaderComponentCompleted();
        }


        private void DatenAtListReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            _atListReaderCompleted = true;

            ListReaderComponentCompleted();
        }


        /// <summary>
        /// Fires after each list reader completes. It goes on only when every list the file needs
        /// is ready, so the save dialog appears once, after the last reader.
        /// </summary>
        private void ListReaderComponentCompleted()
        {
            // A list that is not needed always counts as ready. For example, a file with only FSW
            // and ZST data needs the function keyword list to be set and _zstListReaderCompleted
            // to be true; the other three terms are true anyway.
            if ((!datenDatenFileReaderComponent.File.Fsw || datenFunctionKeywordListReaderComponent.IsSetKeywordList) && (!datenDatenFileReaderComponent.File.Psw || datenParameterKeywordListReaderComponent.IsSetKeywordList) && (!datenDatenFileReaderComponent.File.Asw || datenOptionKeywordListReaderComponent.IsSetKeywordList) && (!datenDatenFileReaderComponent.File.Zst || _zstListReaderCompleted) && (!datenDatenFileReaderComponent.File.At || _atListReaderCompleted))
            {
                // show save file path dialog or repeat saving
                if (datenPathTextBox.IsChangedPath || LastDisassembledDatenFilePath == null)
                    datenSaveFilePathDialog.Show(Path.GetFileName(datenPathTextBox.Path) + "." + datenSaveFilePathDialog.PathDialogDefaultExtension);
                else
                    datenDisassembledDatenFileWriterComponent.Write(LastDisassembledDatenFilePath, datenDatenFileReaderComponent.File, datenFunctionKeywordListReaderComponent.KeywordList, datenParameterKeywordListReaderComponent.KeywordList, datenOptionKeywordListReaderComponent.KeywordList, datenZstListReaderComponent.ZstList, datenAtListReaderComponent.AtList);
            }
        }


        /// <summary>
        /// Opens the "not found" dialog only for a failed read made at LogLevel None, meaning the
        /// derived guess or a repeat of the previous path. A file picked in the open dialog is read
        /// at Errors level, so its failure is logged instead of opening the dialog again.
        /// </summary>
        private void DatenChassisConfigurationReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (!datenChassisConfigurationReaderComponent.IsSetChassisConfiguration && datenChassisConfigurationReaderComponent.LogLevel == BackgroundWorkerBase.LogLevels.None)
            {
                NoChassisConfigurationFileFound();
            }
        }


        /// <summary>
        /// Stores the answer so the next repeat of the same DATEN file can take the same route
        /// without asking again. Answers other than OK and Cancel are stored, but nothing else
        /// happens.
        /// </summary>
        private void NoChassisConfigurationFileFound()
        {
            NoChassisConfigurationFileFound noChassisConfigurationFileFound = new NoChassisConfigurationFileFound();
            _lastNoChassisConfigurationFileFoundDialogResult = noChassisConfigurationFileFound.ShowDialog(this);
            switch (_lastNoChassisConfigurationFileFoundDialogResult)
            {
                // OK means: go on without a configuration. The save dialog opens right away and
                // the lists stay empty.
                case DialogResult.OK:
                    // write disassembled DATEN file
                    datenSaveFilePathDialog.Show(Path.GetFileName(datenPathTextBox.Path) + "." + datenSaveFilePathDialog.PathDialogDefaultExtension);
                    break;
                case DialogResult.Cancel:
                    // Cancel opens a file picker for the configuration, starting in the DATEN
                    // file's folder.
                    datenOpenFilePathDialog.InitialPath = Path.GetDirectoryName(datenPathTextBox.Path);
                    datenOpenFilePathDialog.Show();
                    break;
            }
        }


        /// <summary>
        /// Reads the configuration file the user picked. The read ends in the same PreCompleted
        /// handler as an automatic read, which starts the list readers.
        /// </summary>
        private void DatenOpenFilePathDialog_PathChanged(object sender, PathChangedEventArgs e)
        {
            if (datenOpenFilePathDialog.IsSetPath)
            {
                // Errors level makes a bad pick get logged, and it stops the PostCompleted handler
                // from opening the "not found" dialog again.
                datenChassisConfigurationReaderComponent.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
                // read chassis configuration file
                DatenChassisConfigurationReader(datenOpenFilePathDialog.Path);
            }
        }


        private void DatenDatenFileReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Files without FSW, PSW, ASW, ZST or AT data need no lists, so they are saved as soon
            // as the file has been read.
            if (datenDatenFileReaderComponent.IsSetFile && !datenDatenFileReaderComponent.File.Fsw && !datenDatenFileReaderComponent.File.Psw && !datenDatenFileReaderComponent.File.Asw && !datenDatenFileReaderComponent.File.Zst && !datenDatenFileReaderComponent.File.At)
            {
                // show save file path dialog or repeat saving
                if (datenPathTextBox.IsChangedPath || LastDisassembledDatenFilePath == null)
                    datenSaveFilePathDialog.Show(Path.GetFileName(datenPathTextBox.Path) + "." + datenSaveFilePathDialog.PathDialogDefaultExtension);
                else
                    datenDisassembledDatenFileWriterComponent.Write(LastDisassembledDatenFilePath, datenDatenFileReaderComponent.File, datenFunctionKeywordListReaderComponent.KeywordList, datenParameterKeywordListReaderComponent.KeywordList, datenOptionKeywordListReaderComponent.KeywordList, datenZstListReaderComponent.ZstList, datenAtListReaderComponent.AtList);
            }
        }


        /// <summary>
        /// Writing happens only after a path is confirmed. A dialog closed without a path ends the
        /// run here.
        /// </summary>
        private void DatenSaveFilePathDialog_PathChanged(object sender, PathChangedEventArgs e)
        {
            if (datenSaveFilePathDialog.IsSetPath)
                datenDisassembledDatenFileWriterComponent.Write(datenSaveFilePathDialog.Path, datenDatenFileReaderComponent.File, datenFunctionKeywordListReaderComponent.KeywordList, datenParameterKeywordListReaderComponent.KeywordList, datenOptionKeywordListReaderComponent.KeywordList, datenZstListReaderComponent.ZstList, datenAtListReaderComponent.AtList);
        }


        /// <summary>
        /// Remembers the output for a later repeat and offers it to the assembly box through the
        /// LastDisassembledDatenFilePath setter.
        /// </summary>
        private void DatenDisassembledDatenFileWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            // Takes the path from the save dialog even when this write was a silent repeat. That
            // works because a repeat writes to LastDisassembledDatenFilePath, which is the path
            // the dialog already holds.
            LastDisassembledDatenFilePath = datenSaveFilePathDialog.Path;
            datenPathTextBox.Focus();
        }


        #endregion


        #region Disassembled DATEN file textbox


        /// <summary>
        /// Output of the last assembly, read through LastDatenFilePath, which returns null unless
        /// RepeatWithoutConfirmation is on.
        /// </summary>
        private string _lastDatenFilePath;

        private const string MenuItemDisassembledDatenFilePathBrowse = "MenuItemDisassembledDatenFilePathBrowse";
        private const string MenuItemDisassembledDatenFilePathReload = "MenuItemDisassembledDatenFilePathReload";
        private const string MenuItemDisassembledDatenFilePathLoadRecent = "MenuItemDisassembledDatenFilePathLoadRecent";


        private string LastDatenFilePath
        {
            get { return RepeatWithoutConfirmation ? _lastDatenFilePath : null; }
            set { _lastDatenFilePath = value; }
        }


        public string DisassembledDatenFilePath
        {
            get { return disassembledDatenPathTextBox.Path; }
            set { disassembledDatenPathTextBox.SetPath(value); }
        }
        public RecentFilesList DisassembledDatenFilePathMostRecentlyUsed { get; set; }


        /// <summary>
        /// Same menu layout as the DATEN box. Here "Repeat" depends on a remembered assembled
        /// output.
        /// </summary>
        private void DisassembledDatenPathTextBox_ButtonContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // browse disassembled DATEN file
            e.ContextMenu.AddContextMenuItem(MenuItemDisassembledDatenFilePathBrowse, "Browse...", true);

            // reload or repeat disassembled DATEN file
            e.ContextMenu.AddContextMenuItem(MenuItemDisassembledDatenFilePathReload, disassembledDatenPathTextBox.IsSetPath && LastDatenFilePath != null ? "Repeat" : "Reload", false, disassembledDatenPathTextBox.IsSetPath);

            // most recently used disassembled DATEN files
            if (MostRecentlyUsed > 0)
                e.ContextMenu.AddContextMenuItemList(MenuItemDisassembledDatenFilePathLoadRecent, "Load Recent", DisassembledDatenFilePathMostRecentlyUsed);
        }


        private void DisassembledDatenPathTextBox_ButtonContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemDisassembledDatenFilePathBrowse:
                    // browse disassembled DATEN file
                    disassembledDatenPathTextBox.Browse();
                    break;
                case MenuItemDisassembledDatenFilePathReload:
                    // reload/repeat disassembled DATEN file
                    disassembledDatenPathTextBox.ReloadPath();
                    break;
                case MenuItemDisassembledDatenFilePathLoadRecent:
                    #region Most recently used disassembled DATEN files
                    disassembledDatenPathTextBox.LoadPath(DisassembledDatenFilePathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    #endregion
                    break;
            }
        }


        /// <summary>
        /// Mirrors the DATEN box handler: a valid path starts the text reader, a changed path drops
        /// the repeat target, and a real failure removes the path from the recent list.
        /// </summary>
        private void DisassembledDatenPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (disassembledDatenPathTextBox.IsSetPath)
            {
                // set last DATEN file path
                if (disassembledDatenPathTextBox.IsChangedPath)
                    LastDatenFilePath = null;

                // read disassembled DATEN file
                disassembledDatenDisassembledDatenFileReaderComponent.Read(disassembledDatenPathTextBox.Path);
            }
            else
            {
                if (!e.Cancelled)
                {
                    // clear last DATEN file path
                    LastDatenFilePath = null;
                    // remove invalid path from most recently used disassembled DATEN files list
                    DisassembledDatenFilePathMostRecentlyUsed.RemoveRecent(e.Argument);
                }
            }
        }


        /// <summary>
        /// Adds the path to the recent list before checking the result, so even a text file that
        /// fails to parse is recorded.
        /// </summary>
        private void DisassembledDatenDisassembledDatenFileReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            DisassembledDatenFilePathMostRecentlyUsed.AddRecent(e.Argument);

            // The suggested save name is chosen in three steps. If this text file is the last
            // disassembly output and its name minus the last extension is the current DATEN file's
            // name, the full DATEN path is offered. Otherwise a trailing ".txt" is removed
            // ("X.C01.txt" gives "X.C01"), and any other name is offered unchanged.
            if (disassembledDatenDisassembledDatenFileReaderComponent.IsSetFile)
            {
                // show save file path dialog or repeat saving
                if (disassembledDatenPathTextBox.IsChangedPath || LastDatenFilePath == null)
                    disassembledDatenSaveFilePathDialog.Show(!String.IsNullOrEmpty(LastDisassembledDatenFilePath) && LastDisassembledDatenFilePath == disassembledDatenPathTextBox.Path && !String.IsNullOrEmpty(datenPathTextBox.Path) && Path.GetFileName(datenPathTextBox.Path) == Path.GetFileNameWithoutExtension(disassembledDatenPathTextBox.Path) ? datenPathTextBox.Path : (disassembledDatenPathTextBox.Path.EndsWith("."  + datenSaveFilePathDialog.PathDialogDefaultExtension) ? Path.GetFileNameWithoutExtension(disassembledDatenPathTextBox.Path) : Path.GetFileName(disassembledDatenPathTextBox.Path)));
                else
                    disassembledDatenDatenFileWriterComponent.Write(LastDatenFilePath, disassembledDatenDisassembledDatenFileReaderComponent.File);
            }
        }


        /// <summary>
        /// Assembly is written only once the user has confirmed a DATEN path.
        /// </summary>
        private void DisassembledDatenSaveFilePathDialog_PathChanged(object sender, PathChangedEventArgs e)
        {
            if (disassembledDatenSaveFilePathDialog.IsSetPath)
                disassembledDatenDatenFileWriterComponent.Write(disassembledDatenSaveFilePathDialog.Path, disassembledDatenDisassembledDatenFileReaderComponent.File);
        }


        /// <summary>
        /// Remembers the DATEN file just written as the target for the next silent repeat, then
        /// puts focus back on the assembly box.
        /// </summary>
        private void DisassembledDatenDatenFileWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            LastDatenFilePath = disassembledDatenSaveFilePathDialog.Path;
            disassembledDatenPathTextBox.Focus();
        }


        #endregion


        #region ZST's checksum textbox


        /// <summary>
        /// True after a ZST run that needed no confirmation. Read through LastZstChecksumFile,
        /// which also requires RepeatWithoutConfirmation.
        /// </summary>
        private bool _lastZstChecksumFile;

        private const string MenuItemZstChecksumFilePathBrowse = "MenuItemZstChecksumFilePathBrowse";
        private const string MenuItemZstChecksumFilePathReload = "MenuItemZstChecksumFilePathReload";
        private const string MenuItemZstChecksumFilePathLoadRecent = "MenuItemZstChecksumFilePathLoadRecent";


        /// <summary>
        /// The repeat flag counts only while RepeatWithoutConfirmation is on. Turning the option
        /// off makes the next run ask again, even if the flag is still set.
        /// </summary>
        private bool LastZstChecksumFile
        {
            get { return _lastZstChecksumFile && RepeatWithoutConfirmation; }
            set { _lastZstChecksumFile = value; }
        }


        public string ZstChecksumFilePath
        {
            get { return zstChecksumPathTextBox.Path; }
            set { zstChecksumPathTextBox.SetPath(value); }
        }
        public RecentFilesList ZstChecksumFilePathMostRecentlyUsed { get; set; }


        private void ZstChecksumPathTextBox_ButtonContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // browse ZST file
            e.ContextMenu.AddContextMenuItem(MenuItemZstChecksumFilePathBrowse, "Browse...", true);

            // reload or repeat ZST file
            e.ContextMenu.AddContextMenuItem(MenuItemZstChecksumFilePathReload, zstChecksumPathTextBox.IsSetPath && LastZstChecksumFile ? "Repeat" : "Reload", false, zstChecksumPathTextBox.IsSetPath);

            // most recently used ZST files
            if (MostRecentlyUsed > 0)
                e.ContextMenu.AddContextMenuItemList(MenuItemZstChecksumFilePathLoadRecent, "Load Recent", ZstChecksumFilePathMostRecentlyUsed);
        }


        private void ZstChecksumPathTextBox_ButtonContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemZstChecksumFilePathBrowse:
                    // browse ZST file
                    zstChecksumPathTextBox.Browse();
                    break;
                case MenuItemZstChecksumFilePathReload:
                    // reload or repeat ZST file
                    zstChecksumPathTextBox.ReloadPath();
                    break;
                case MenuItemZstChecksumFilePathLoadRecent:
                    #region Most recently used ZST files
                    zstChecksumPathTextBox.LoadPath(ZstChecksumFilePathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    #endregion
                    break;
            }
        }


        /// <summary>
        /// Starts the first ZST pass with false as its last argument. The second argument is true
        /// for a new path or whenever no confirmed repeat is remembered.
        /// </summary>
        private void ZstChecksumPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (zstChecksumPathTextBox.IsSetPath)
            {
                // set last ZST checksum file
                if (zstChecksumPathTextBox.IsChangedPath)
                    LastZstChecksumFile = false;

                // read ZST file
                zstChecksumZstChecksumFileReaderWriterComponent.ReadWrite(zstChecksumPathTextBox.Path, zstChecksumPathTextBox.IsChangedPath || !LastZstChecksumFile, false);
            }
            else
            {
                if (!e.Cancelled)
                {
                    // clear last ZST checksum file
                    LastZstChecksumFile = false;
                    // remove invalid path from most recently used ZST checksum files list
                    ZstChecksumFilePathMostRecentlyUsed.RemoveRecent(e.Argument);
                }
            }
        }


        /// <summary>
        /// Handles the result of each ZST pass. If the checksum changed and the component asks for
        /// confirmation, the dialog opens; after OK the file goes through ReadWrite again with both
        /// flags true.
        /// </summary>
        private void ZstChecksumZstChecksumFileReaderWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            ZstChecksumFilePathMostRecentlyUsed.AddRecent(e.Argument);

            if (zstChecksumZstChecksumFileReaderWriterComponent.IsSetFile)
            {
                // A repeat without asking is allowed only when this pass reported no checksum
                // change or no need for confirmation. A pending confirmation leaves the flag
                // false.
                LastZstChecksumFile = (!zstChecksumZstChecksumFileReaderWriterComponent.ChecksumChanged || !zstChecksumZstChecksumFileReaderWriterComponent.AskConfirmation);

                if (zstChecksumZstChecksumFileReaderWriterComponent.ChecksumChanged && zstChecksumZstChecksumFileReaderWriterComponent.AskConfirmation)
                {
                    // show update checksums confirmation form
                    UpdateChecksumsConfirmation updateChecksumsConfirmation = new UpdateChecksumsConfirmation();

                    // Any answer other than OK leaves the file as the first pass left it.
                    if (updateChecksumsConfirmation.ShowDialog(this) == DialogResult.OK)
                    {
                        // update checksums
                        zstChecksumZstChecksumFileReaderWriterComponent.ReadWrite(zstChecksumPathTextBox.Path, true, true);
                    }
                }
            }
        }


        #endregion


        #region NFS's checksum textbox


        /// <summary>
        /// True after an NFS run that needed no confirmation. The getter also requires
        /// RepeatWithoutConfirmation.
        /// </summary>
        private bool _lastNfsChecksumFile;

        private const string MenuItemNfsChecksumFilePathBrowse = "MenuItemNfsChecksumFilePathBrowse";
        private const string MenuItemNfsChecksumFilePathReload = "MenuItemNfsChecksumFilePathReload";
        private const string MenuItemNfsChecksumFilePathLoadRecent = "MenuItemNfsChecksumFilePathLoadRecent";


        private bool LastNfsChecksumFile
        {
            get { return _lastNfsChecksumFile && RepeatWithoutConfirmation; }
            set { _lastNfsChecksumFile = value; }
        }


        public string NfsChecksumFilePath
        {
            get { return nfsChecksumPathTextBox.Path; } 
            set { nfsChecksumPathTextBox.SetPath(value); }
        }
        public RecentFilesList NfsChecksumFilePathMostRecentlyUsed { get; set; }


        /// <summary>
        /// Same menu rules as the ZST box, but driven by the NFS repeat flag and recent-files list.
        /// </summary>
        private void NfsChecksumPathTextBox_ButtonContextMenuPopup(object sender, ContextMenuPopupEventArgs e)
        {
            // browse NFS file
            e.ContextMenu.AddContextMenuItem(MenuItemNfsChecksumFilePathBrowse, "Browse...", true);

            // reload or repeat NFS file
            e.ContextMenu.AddContextMenuItem(MenuItemNfsChecksumFilePathReload, nfsChecksumPathTextBox.IsSetPath && LastNfsChecksumFile ? "Repeat" : "Reload", false, nfsChecksumPathTextBox.IsSetPath);

            // most recently used NFS files
            if (MostRecentlyUsed > 0)
                e.ContextMenu.AddContextMenuItemList(MenuItemNfsChecksumFilePathLoadRecent, "Load Recent", NfsChecksumFilePathMostRecentlyUsed);
        }


        private void NfsChecksumPathTextBox_ButtonContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e)
        {
            switch (e.ContextMenuItemName)
            {
                case MenuItemNfsChecksumFilePathBrowse:
                    // browse NFS file
                    nfsChecksumPathTextBox.Browse();
                    break;
                case MenuItemNfsChecksumFilePathReload:
                    // reload or repeat NFS file
                    nfsChecksumPathTextBox.ReloadPath();
                    break;
                case MenuItemNfsChecksumFilePathLoadRecent:
                    #region Most recently used NFS files
                    nfsChecksumPathTextBox.LoadPath(NfsChecksumFilePathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
                    #endregion
                    break;
            }
        }


        /// <summary>
        /// Mirrors the ZST handler: a changed path clears the repeat flag before the first pass,
        /// and a real failure removes the path from the NFS recent list.
        /// </summary>
        private void NfsChecksumPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            if (nfsChecksumPathTextBox.IsSetPath)
            {
                // set last NFS checksum file
                if (nfsChecksumPathTextBox.IsChangedPath)
                    LastNfsChecksumFile = false;

                // read NFS file
                nfsChecksumNfsChecksumFileReaderWriterComponent.ReadWrite(nfsChecksumPathTextBox.Path, nfsChecksumPathTextBox.IsChangedPath || !LastNfsChecksumFile, false);
            }
            else
            {
                if (!e.Cancelled)
                {
                    // clear last NFS checksum file
                    LastNfsChecksumFile = false;
                    // remove invalid path from most recently used NFS checksum files list
                    NfsChecksumFilePathMostRecentlyUsed.RemoveRecent(e.Argument);
                }
            }
        }


        /// <summary>
        /// Handles each NFS pass the same way as the ZST one: it records the path, sets the repeat
        /// flag, and asks before the second pass with both flags true.
        /// </summary>
        private void NfsChecksumNfsChecksumFileReaderWriterComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
        {
            NfsChecksumFilePathMostRecentlyUsed.AddRecent(e.Argument);

            if (nfsChecksumNfsChecksumFileReaderWriterComponent.IsSetFile)
            {
                // The flag stays false while a checksum change waits for confirmation, so the next
                // run of this file is not silent.
                LastNfsChecksumFile = (!nfsChecksumNfsChecksumFileReaderWriterComponent.ChecksumChanged || !nfsChecksumNfsChecksumFileReaderWriterComponent.AskConfirmation);

                if (nfsChecksumNfsChecksumFileReaderWriterComponent.ChecksumChanged && nfsChecksumNfsChecksumFileReaderWriterComponent.AskConfirmation)
                {
                    // show update checksums confirmation form
                    UpdateChecksumsConfirmation updateChecksumsConfirmation = new UpdateChecksumsConfirmation();

                    // The NFS file goes through the second pass only after OK.
                    if (updateChecksumsConfirmation.ShowDialog(this) == DialogResult.OK)
                    {
                        // update checksums
                        nfsChecksumNfsChecksumFileReaderWriterComponent.ReadWrite(nfsChecksumPathTextBox.Path, true, true);
                    }
                }
            }
        }


        #endregion
    }
}
