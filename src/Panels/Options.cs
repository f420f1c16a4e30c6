/*
 * Options panel that shows and edits the program's settings and reports every change through
 * OnSettingUpdated under the name of the matching property. It has three path boxes whose
 * background path checkers are hooked up in Init, checked against the stored values in
 * Initialized, and added as children of a parent worker in InitParentBackgroundWorker. The data
 * folder box also has a context menu with browse, reload and recent entries. The box is locked
 * while its check runs and unlocked either when the check fails or when the return worker
 * completes. The return worker's completion also records the folder in the recent list. The
 * check-box settings read and write the boxes directly, and two numeric settings are clamped to a
 * range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElveBex.Classes;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.RecentFiles;
using ElveBex.Components.Custom;
using ElveBex.Components.LabelTextBox;
using ElveBex.Components.Log;
using ElveBex.Components.PathTextBox;

namespace ElveBex.Panels {
  public sealed class Options : PanelBase {
    /// <summary>
    /// Exposes the data folder box's checker so code outside the panel can subscribe to or start
    /// the check.
    /// </summary>
    public BackgroundWorkerBase ZendavoExpertDatenFolderPathChecker => zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathChecker;

    public Options() {
      InitializeComponent();

      // Init must run after InitializeComponent because it subscribes to checkers of text boxes
      // created there.
      Init();
    }

    public override void HandleFocus() {
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Focus();
    }

    private void Init() {
      // Only the data folder checker uses Started and PreCompleted. The other two react on
      // PostCompleted, after the check has fully finished.
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathChecker.BackgroundWorkerStarted += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerStarted;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathChecker.BackgroundWorkerPreCompleted += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerPreCompleted;
      textExportFolderPathTextBox.PathChecker.BackgroundWorkerPostCompleted += TextExportFolderPathChecker_BackgroundWorkerPostCompleted;
      customTextFileViewerPathTextBox.PathChecker.BackgroundWorkerPostCompleted += CustomTextFileViewerPathChecker_BackgroundWorkerPostCompleted;
    }

    public override void Initialized() {
      // Each check uses the path property value held at this moment, so the properties must be
      // assigned before this call for their values to be checked.
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.CheckPath(ZendavoExpertDatenFolderPath);
      textExportFolderPathTextBox.CheckPath(TextExportFolderPath);
      customTextFileViewerPathTextBox.CheckPath(CustomTextFileViewerPath);

      base.Initialized();
    }

    public override void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker) {
      // All three checkers become children of the parent worker, so they run under it.
      parentBackgroundWorker.AddChild(zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathChecker);
      parentBackgroundWorker.AddChild(textExportFolderPathTextBox.PathChecker);
      parentBackgroundWorker.AddChild(customTextFileViewerPathTextBox.PathChecker);

      base.InitParentBackgroundWorker(parentBackgroundWorker);
    }

    public override void InitReturnBackgroundWorker(BackgroundWorkerBase returnBackgroundWorker) {
      // The return worker's PreCompleted handler finishes the data folder flow: it stores the
      // folder in the recent list and unlocks the box.
      returnBackgroundWorker.BackgroundWorkerPreCompleted += ChassisListDropDown_BackgroundWorkerPreCompleted;

      base.InitReturnBackgroundWorker(returnBackgroundWorker);
    }

    public string ZendavoExpertDatenFolderPath {
      get => _zendavoExpertDatenFolderPath;
      // The initial path is always copied to the box. The setting is reported for every non-empty
      // value, even an unchanged one, because this setter does not compare with the old value.
      set {
        _zendavoExpertDatenFolderPath = value;
        zendavoExpertDatenFolderPathOpenFolderPathTextBox.InitialPath = value;
        if (!string.IsNullOrEmpty(value))
          OnSettingUpdated(nameof(ZendavoExpertDatenFolderPath), ZendavoExpertDatenFolderPath);
      }
    }

    /// <summary>
    /// Not created by this panel. The menu, checker and return handlers use it without a null
    /// check, so it has to be assigned before they run.
    /// </summary>
    public RecentFilesList ZendavoExpertDatenFolderPathMostRecentlyUsed { get; set; }

    /// <summary>
    /// Builds the split button's menu each time it opens. Reload gets the box's IsSetText as an
    /// extra argument. Load Recent is added only when MostRecentlyUsed is above zero, so a value of
    /// 0 hides it.
    /// </summary>
    private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_ButtonContextMenuItemPopup(object sender, ContextMenuPopupEventArgs e) {
      e.ContextMenu.AddContextMenuItem(MenuItemZendavoExpertDatenPathBrowse, "Browse...", true);
      e.ContextMenu.AddContextMenuItem(MenuItemZendavoExpertDatenPathReload, "Reload", false, zendavoExpertDatenFolderPathOpenFolderPathTextBox.IsSetText);
      if (MostRecentlyUsed > 0) {
        e.ContextMenu.AddContextMenuItemList(MenuItemZendavoExpertDatenPathLoadRecent,
          "Load Recent", ZendavoExpertDatenFolderPathMostRecentlyUsed);
      }
    }

    /// <summary>
    /// Dispatches on the item name constants given when the menu was built. For Load Recent, the
    /// clicked index selects the entry in the recent list.
    /// </summary>
    private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_ButtonContextMenuItemClick(object sender, ContextMenuItemClickEventArgs e) {
      switch (e.ContextMenuItemName) {
        case MenuItemZendavoExpertDatenPathBrowse:
          zendavoExpertDatenFolderPathOpenFolderPathTextBox.Browse();
          break;
        case MenuItemZendavoExpertDatenPathReload:
          zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReloadPath();
          break;
        case MenuItemZendavoExpertDatenPathLoadRecent:
          zendavoExpertDatenFolderPathOpenFolderPathTextBox.LoadPath(ZendavoExpertDatenFolderPathMostRecentlyUsed.GetRecent(e.ContextMenuItemIndex));
          break;
      }
    }

    private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerStarted(object sender, BackgroundWorkerStartedEventArgs e) {
      // The box is locked only for checks the box started itself, so edits cannot race the running
      // check.
      if (e.IsSenderInitiated)
        zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReadOnly = true;
    }

    private void ZendavoExpertDatenFolderPathOpenFolderPathTextBox_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e) {
      // The checked path is stored whether or not it is valid. If the path is set, the box stays
      // locked and the return worker's handler unlocks it later.
      ZendavoExpertDatenFolderPath = zendavoExpertDatenFolderPathOpenFolderPathTextBox.Path;
      if (zendavoExpertDatenFolderPathOpenFolderPathTextBox.IsSetPath)
        return;

      // A path that failed its check is dropped from the recent list. A cancelled check leaves the
      // list as it is.
      if (!e.Cancelled)
        ZendavoExpertDatenFolderPathMostRecentlyUsed.RemoveRecent(e.Argument);

      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReadOnly = false;
    }

    /// <summary>
    /// e.Argument is the path the return worker was started with, and it is added to the recent
    /// list only here, once the work has completed.
    /// </summary>
    private void ChassisListDropDown_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e) {
      ZendavoExpertDatenFolderPathMostRecentlyUsed.AddRecent(e.Argument);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReadOnly = false;
    }

    /// <summary>
    /// The same pattern holds for every check-box setting below. The setter writes only a differing
    /// value, and that write raises CheckedChanged, whose handler reports the setting. Assigning
    /// the current value reports nothing.
    /// </summary>
    public bool RememberLastChassis {
      get => rememberLastChassisCheckBox.Checked;
      set {
        if (rememberLastChassisCheckBox.Checked != value)
          rememberLastChassisCheckBox.Checked = value;
      }
    }

    private void CheckBoxRememberLastChassis_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(RememberLastChassis), rememberLastChassisCheckBox.Checked);
    }

    public bool AutoDetectChassisModule {
      get => autoDetectChassisModuleCheckBox.Checked;
      set {
        if (autoDetectChassisModuleCheckBox.Checked != value)
          autoDetectChassisModuleCheckBox.Checked = value;
      }
    }

    private void CheckBoxAutoDetectChassisModule_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(AutoDetectChassisModule), autoDetectChassisModuleCheckBox.Checked);
    }

    public bool ColorizeGroups {
      get => colorizeGroupsCheckBox.Checked;
      set {
        if (colorizeGroupsCheckBox.Checked != value)
          colorizeGroupsCheckBox.Checked = value;
      }
    }

    private void ColorizeGroupsCheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(ColorizeGroups), colorizeGroupsCheckBox.Checked);
    }

    public bool StrictFswPswTraceFileReading {
      get => strictFswPswTraceFileReadingCheckBox.Checked;
      set {
        if (strictFswPswTraceFileReadingCheckBox.Checked != value)
          strictFswPswTraceFileReadingCheckBox.Checked = value;
      }
    }

    private void StrictFswPswTraceFileReadingCheckBox_CheckedChanged(object sender, EventArgs e) {
      // The warning is logged before the report each time the box is unchecked, whether by the
      // user or through the property setter.
      StrictFswPswTraceFileReadingWarning(strictFswPswTraceFileReadingCheckBox.Checked);
      OnSettingUpdated(nameof(StrictFswPswTraceFileReading), strictFswPswTraceFileReadingCheckBox.Checked);
    }

    public bool StrictNettodataTraceFileReading {
      get => strictNettodataTraceFileReadingCheckBox.Checked;
      set {
        if (strictNettodataTraceFileReadingCheckBox.Checked != value)
          strictNettodataTraceFileReadingCheckBox.Checked = value;
      }
    }

    private void StrictNettodataTraceFileReadingCheckBox_CheckedChanged(object sender, EventArgs e) {
      // As with the FSW/PSW box, unchecking logs a warning before the setting is reported.
      StrictNettodataTraceFileReadingWarning(strictNettodataTraceFileReadingCheckBox.Checked);
      OnSettingUpdated(nameof(StrictNettodataTraceFileReading), strictNettodataTraceFileReadingCheckBox.Checked);
    }

    public bool LoadOrderOptions {
      get => loadOrderOptionsCheckBox.Checked;
      set {
        if (loadOrderOptionsCheckBox.Checked != value)
          loadOrderOptionsCheckBox.Checked = value;
      }
    }

    private void LoadOrderOptionsCheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(LoadOrderOptions), loadOrderOptionsCheckBox.Checked);
    }

    public bool HideFswPswNettodataTrace2 {
      get => hideFswPswNettodataTrace2CheckBox.Checked;
      set {
        if (hideFswPswNettodataTrace2CheckBox.Checked != value)
          hideFswPswNettodataTrace2CheckBox.Checked = value;
      }
    }

    private void HideFswPswNettodataTrace2CheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(HideFswPswNettodataTrace2), hideFswPswNettodataTrace2CheckBox.Checked);
    }

    public bool EmptyManipulationFileOnExit {
      get => emptyManipulationFileOnExitCheckBox.Checked;
      set {
        if (emptyManipulationFileOnExitCheckBox.Checked != value)
          emptyManipulationFileOnExitCheckBox.Checked = value;
      }
    }

    private void EmptyManipulationFileOnExitCheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(EmptyManipulationFileOnExit), emptyManipulationFileOnExitCheckBox.Checked);
    }

    /// <summary>
    /// Clamped to 0..32, so -5 becomes 0 and 40 becomes 32. Unlike the other settings, no change is
    /// reported.
    /// </summary>
    public int FindLast {
      get => _findLast;
      set {
        if (value < 0)
          _findLast = 0;
        else if (value > 32)
          _findLast = 32;
        else
          _findLast = value;
      }
    }

    /// <summary>
    /// Clamped to 0..32 in the same way. A value of 0 also hides the Load Recent menu entry.
    /// </summary>
    public int MostRecentlyUsed {
      get => _mostRecentlyUsed;
      set {
        if (value < 0)
          _mostRecentlyUsed = 0;
        else if (value > 32)
          _mostRecentlyUsed = 32;
        else
          _mostRecentlyUsed = value;
      }
    }

    public string TextExportFolderPath {
      get => _textExportFolderPath;
      set {
        // The setting is reported only on a real change.
        if (_textExportFolderPath != value) {
          _textExportFolderPath = value;
          OnSettingUpdated(nameof(TextExportFolderPath), value);
        }
        // An empty or null path points the folder dialog's start at the user's Personal folder. A
        // non-empty value does not change the initial path.
        if (string.IsNullOrEmpty(value)) {
          textExportFolderPathTextBox.InitialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
      }
    }

    private void TextExportFolderPathChecker_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e) {
      // A path that fails the check is turned into an empty string, which also resets the dialog
      // start folder through the setter.
      TextExportFolderPath = textExportFolderPathTextBox.IsSetPath ? textExportFolderPathTextBox.Path : string.Empty;
    }

    public string CustomTextFileViewerPath {
      get => _customTextFileViewerPath;
      set {
        // Reported only on a real change. An empty value makes the file dialog start in Program
        // Files.
        if (_customTextFileViewerPath != value) {
          _customTextFileViewerPath = value;
          OnSettingUpdated(nameof(CustomTextFileViewerPath), value);
        }
        if (string.IsNullOrEmpty(value)) {
          customTextFileViewerPathTextBox.InitialPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        }
      }
    }

    public string CustomTextFileViewerArguments {
      get => customTextFileViewerArgumentsLabelTextBox.Text;
      set {
        // The value is compared with the last one handed on, not with the text box, so that
        // arguments typed into the box are handed on when it is left.
        customTextFileViewerArgumentsLabelTextBox.Text = value;
        if (_customTextFileViewerArguments != value) {
          _customTextFileViewerArguments = value;
          OnSettingUpdated(nameof(CustomTextFileViewerArguments), value);
        }
      }
    }

    /// <summary>
    /// With a valid viewer, empty arguments default to "%1" in quotes, which per the info label
    /// stands for the text file path. Without a valid viewer, both path and arguments are cleared.
    /// </summary>
    private void CustomTextFileViewerPathChecker_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e) {
      if (customTextFileViewerPathTextBox.IsSetPath) {
        CustomTextFileViewerPath = customTextFileViewerPathTextBox.Path;
        if (!customTextFileViewerArgumentsLabelTextBox.IsSetText)
          CustomTextFileViewerArguments = "\"%1\"";
      } else {
        CustomTextFileViewerPath = string.Empty;
        CustomTextFileViewerArguments = string.Empty;
      }

      // The arguments box can be edited only while a valid viewer path is set. It starts read-only
      // in InitializeComponent.
      customTextFileViewerArgumentsLabelTextBox.ReadOnly = !customTextFileViewerPathTextBox.IsSetPath;
    }

    private void CustomTextFileViewerArgumentsLabelTextBox_Leave(object sender, EventArgs e) {
      // Hands typed arguments to the setter when the box loses focus. The setter reports them only
      // if they differ from the last value reported.
      CustomTextFileViewerArguments = customTextFileViewerArgumentsLabelTextBox.Text;
    }

    public bool RepeatWithoutConfirmation {
      get => repeatWithoutConfirmationCheckBox.Checked;
      set {
        if (repeatWithoutConfirmationCheckBox.Checked != value)
          repeatWithoutConfirmationCheckBox.Checked = value;
      }
    }

    private void RepeatWithoutConfirmationCheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(RepeatWithoutConfirmation), repeatWithoutConfirmationCheckBox.Checked);
    }

    public bool CheckForNewerVersion {
      get => checkForNewerVersionCheckBox.Checked;
      set {
        if (checkForNewerVersionCheckBox.Checked != value)
          checkForNewerVersionCheckBox.Checked = value;
      }
    }

    private void CheckForNewerVersionCheckBox_CheckedChanged(object sender, EventArgs e) {
      OnSettingUpdated(nameof(CheckForNewerVersion), checkForNewerVersionCheckBox.Checked);
    }

    /// <summary>
    /// Logs only when the option is off. Being public, it can also be called to repeat the warning
    /// outside a box change.
    /// </summary>
    public void StrictFswPswTraceFileReadingWarning(bool enabled) {
      if (!enabled) {
        Log.AppendLine("Strict FSW/PSW reading is disabled in the options!", LogSeverity.Warning);
      }
    }

    public void StrictNettodataTraceFileReadingWarning(bool enabled) {
      if (!enabled) {
        Log.AppendLine("Strict nettodata reading is disabled in the options!", LogSeverity.Warning);
      }
    }

    /// <summary>
    /// Disposes the designer container before the base class releases the rest.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: three group boxes stacked at y = 0, 64 and 168. The data folder box
    /// starts read-only with ReadOnlyWhenBusy off, so its locking follows only this panel's
    /// handlers. Its LogLevel is Errors, while the other two path boxes log nothing.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      generalGroupBox = new GroupBox();
      repeatWithoutConfirmationCheckBox = new CheckBox();
      textExportFolderPathTextBox = new OpenFolderPathTextBox();
      checkForNewerVersionCheckBox = new CheckBox();
      infoCommandLineOptionsLabel = new Label();
      customTextFileViewerArgumentsLabelTextBox = new LabelTextBox();
      customTextFileViewerPathTextBox = new OpenFilePathTextBox();
      modulesAndTracesGroupBox = new GroupBox();
      emptyManipulationFileOnExitCheckBox = new CheckBox();
      hideFswPswNettodataTrace2CheckBox = new CheckBox();
      rememberLastChassisCheckBox = new CheckBox();
      strictNettodataTraceFileReadingCheckBox = new CheckBox();
      colorizeGroupsCheckBox = new CheckBox();
      loadOrderOptionsCheckBox = new CheckBox();
      autoDetectChassisModuleCheckBox = new CheckBox();
      strictFswPswTraceFileReadingCheckBox = new CheckBox();
      zendavoExpertDatenFolderPathGroupBox = new GroupBox();
      zendavoExpertDatenFolderPathOpenFolderPathTextBox = new OpenFolderPathTextBox();
      generalGroupBox.SuspendLayout();
      modulesAndTracesGroupBox.SuspendLayout();
      zendavoExpertDatenFolderPathGroupBox.SuspendLayout();
      SuspendLayout();
      //
      // generalGroupBox
      //
      generalGroupBox.Controls.Add(repeatWithoutConfirmationCheckBox);
      generalGroupBox.Controls.Add(textExportFolderPathTextBox);
      generalGroupBox.Controls.Add(checkForNewerVersionCheckBox);
      generalGroupBox.Controls.Add(infoCommandLineOptionsLabel);
      generalGroupBox.Controls.Add(customTextFileViewerArgumentsLabelTextBox);
      generalGroupBox.Controls.Add(customTextFileViewerPathTextBox);
      generalGroupBox.Location = new Point(0, 168);
      generalGroupBox.Margin = new Padding(0);
      generalGroupBox.Name = "generalGroupBox";
      generalGroupBox.Size = new Size(568, 128);
      generalGroupBox.TabIndex = 2;
      generalGroupBox.TabStop = false;
      generalGroupBox.Text = "General";
      //
      // repeatWithoutConfirmationCheckBox
      //
      repeatWithoutConfirmationCheckBox.AutoEllipsis = true;
      repeatWithoutConfirmationCheckBox.Location = new Point(8, 104);
      repeatWithoutConfirmationCheckBox.Name = "repeatWithoutConfirmationCheckBox";
      repeatWithoutConfirmationCheckBox.Size = new Size(272, 17);
      repeatWithoutConfirmationCheckBox.TabIndex = 4;
      repeatWithoutConfirmationCheckBox.Text = "Repeat without confirmation";
      repeatWithoutConfirmationCheckBox.UseVisualStyleBackColor = true;
      repeatWithoutConfirmationCheckBox.CheckedChanged += RepeatWithoutConfirmationCheckBox_CheckedChanged;
      //
      // textExportFolderPathTextBox
      //
      textExportFolderPathTextBox.Caption = "Path to default text export folder";
      textExportFolderPathTextBox.InitialPath = null;
      textExportFolderPathTextBox.Location = new Point(8, 24);
      textExportFolderPathTextBox.LogLevel = BackgroundWorkerBase.LogLevels.None;
      textExportFolderPathTextBox.Margin = new Padding(0);
      textExportFolderPathTextBox.MaximumSize = new Size(552, 22);
      textExportFolderPathTextBox.MinimumSize = new Size(552, 22);
      textExportFolderPathTextBox.Name = "textExportFolderPathTextBox";
      textExportFolderPathTextBox.Path = null;
      textExportFolderPathTextBox.PathDescription = null;
      textExportFolderPathTextBox.PathDialogTitle = "Select default text export folder";
      textExportFolderPathTextBox.Size = new Size(552, 22);
      textExportFolderPathTextBox.TabIndex = 0;
      //
      // checkForNewerVersionCheckBox
      //
      checkForNewerVersionCheckBox.AutoEllipsis = true;
      checkForNewerVersionCheckBox.Location = new Point(288, 104);
      checkForNewerVersionCheckBox.Name = "checkForNewerVersionCheckBox";
      checkForNewerVersionCheckBox.Size = new Size(272, 17);
      checkForNewerVersionCheckBox.TabIndex = 5;
      checkForNewerVersionCheckBox.Text = "Check for newer version at startup *";
      checkForNewerVersionCheckBox.UseVisualStyleBackColor = true;
      checkForNewerVersionCheckBox.CheckedChanged += CheckForNewerVersionCheckBox_CheckedChanged;
      //
      // infoCommandLineOptionsLabel
      //
      infoCommandLineOptionsLabel.Location = new Point(336, 75);
      infoCommandLineOptionsLabel.Name = "infoCommandLineOptionsLabel";
      infoCommandLineOptionsLabel.Size = new Size(224, 16);
      infoCommandLineOptionsLabel.TabIndex = 3;
      infoCommandLineOptionsLabel.Text = "%1 will be replaced by the text file path";
      //
      // customTextFileViewerArgumentsLabelTextBox
      //
      customTextFileViewerArgumentsLabelTextBox.Caption = "Text file viewer arguments";
      customTextFileViewerArgumentsLabelTextBox.Location = new Point(8, 72);
      customTextFileViewerArgumentsLabelTextBox.MaximumSize = new Size(552, 22);
      customTextFileViewerArgumentsLabelTextBox.MinimumSize = new Size(324, 22);
      customTextFileViewerArgumentsLabelTextBox.Name = "customTextFileViewerArgumentsLabelTextBox";
      customTextFileViewerArgumentsLabelTextBox.ReadOnly = true;
      customTextFileViewerArgumentsLabelTextBox.Size = new Size(324, 22);
      customTextFileViewerArgumentsLabelTextBox.TabIndex = 2;
      customTextFileViewerArgumentsLabelTextBox.Leave += CustomTextFileViewerArgumentsLabelTextBox_Leave;
      //
      // customTextFileViewerPathTextBox
      //
      customTextFileViewerPathTextBox.Caption = "Path to custom text file viewer";
      customTextFileViewerPathTextBox.InitialPath = null;
      customTextFileViewerPathTextBox.Location = new Point(8, 48);
      customTextFileViewerPathTextBox.LogLevel = BackgroundWorkerBase.LogLevels.None;
      customTextFileViewerPathTextBox.Margin = new Padding(0);
      customTextFileViewerPathTextBox.MaximumSize = new Size(552, 22);
      customTextFileViewerPathTextBox.MinimumSize = new Size(552, 22);
      customTextFileViewerPathTextBox.Name = "customTextFileViewerPathTextBox";
      customTextFileViewerPathTextBox.Path = null;
      customTextFileViewerPathTextBox.PathDescription = null;
      customTextFileViewerPathTextBox.PathDialogFilter = "Executable files (*.exe)|*.exe|All files (*.*)|*.*";
      customTextFileViewerPathTextBox.PathDialogTitle = "Select text file viewer executable";
      customTextFileViewerPathTextBox.Size = new Size(552, 22);
      customTextFileViewerPathTextBox.TabIndex = 1;
      //
      // modulesAndTracesGroupBox
      //
      modulesAndTracesGroupBox.Controls.Add(emptyManipulationFileOnExitCheckBox);
      modulesAndTracesGroupBox.Controls.Add(hideFswPswNettodataTrace2CheckBox);
      modulesAndTracesGroupBox.Controls.Add(rememberLastChassisCheckBox);
      modulesAndTracesGroupBox.Controls.Add(strictNettodataTraceFileReadingCheckBox);
      modulesAndTracesGroupBox.Controls.Add(colorizeGroupsCheckBox);
      modulesAndTracesGroupBox.Controls.Add(loadOrderOptionsCheckBox);
      modulesAndTracesGroupBox.Controls.Add(autoDetectChassisModuleCheckBox);
      modulesAndTracesGroupBox.Controls.Add(strictFswPswTraceFileReadingCheckBox);
      modulesAndTracesGroupBox.Location = new Point(0, 64);
      modulesAndTracesGroupBox.Margin = new Padding(0);
      modulesAndTracesGroupBox.Name = "modulesAndTracesGroupBox";
      modulesAndTracesGroupBox.Size = new Size(568, 96);
      modulesAndTracesGroupBox.TabIndex = 1;
      modulesAndTracesGroupBox.TabStop = false;
      modulesAndTracesGroupBox.Text = "Modules and Traces";
      //
      // emptyManipulationFileOnExitCheckBox
      //
      emptyManipulationFileOnExitCheckBox.AutoEllipsis = true;
      emptyManipulationFileOnExitCheckBox.Location = new Point(288, 72);
      emptyManipulationFileOnExitCheckBox.Name = "emptyManipulationFileOnExitCheckBox";
      emptyManipulationFileOnExitCheckBox.Size = new Size(272, 17);
      emptyManipulationFileOnExitCheckBox.TabIndex = 7;
      emptyManipulationFileOnExitCheckBox.Text = "Ask to empty trace manipulation file on exit";
      emptyManipulationFileOnExitCheckBox.UseVisualStyleBackColor = true;
      emptyManipulationFileOnExitCheckBox.CheckedChanged += EmptyManipulationFileOnExitCheckBox_CheckedChanged;
      //
      // hideFswPswNettodataTrace2CheckBox
      //
      hideFswPswNettodataTrace2CheckBox.AutoEllipsis = true;
      hideFswPswNettodataTrace2CheckBox.Location = new Point(8, 72);
      hideFswPswNettodataTrace2CheckBox.Name = "hideFswPswNettodataTrace2CheckBox";
      hideFswPswNettodataTrace2CheckBox.Size = new Size(272, 17);
      hideFswPswNettodataTrace2CheckBox.TabIndex = 6;
      hideFswPswNettodataTrace2CheckBox.Text = "Hide FSW/PSW or Nettodata trace 2";
      hideFswPswNettodataTrace2CheckBox.UseVisualStyleBackColor = true;
      hideFswPswNettodataTrace2CheckBox.CheckedChanged += HideFswPswNettodataTrace2CheckBox_CheckedChanged;
      //
      // rememberLastChassisCheckBox
      //
      rememberLastChassisCheckBox.AutoEllipsis = true;
      rememberLastChassisCheckBox.Location = new Point(8, 24);
      rememberLastChassisCheckBox.Name = "rememberLastChassisCheckBox";
      rememberLastChassisCheckBox.Size = new Size(272, 17);
      rememberLastChassisCheckBox.TabIndex = 0;
      rememberLastChassisCheckBox.Text = "Remember last chassis";
      rememberLastChassisCheckBox.UseVisualStyleBackColor = true;
      rememberLastChassisCheckBox.CheckedChanged += CheckBoxRememberLastChassis_CheckedChanged;
      //
      // strictNettodataTraceFileReadingCheckBox
      //
      strictNettodataTraceFileReadingCheckBox.AutoEllipsis = true;
      strictNettodataTraceFileReadingCheckBox.Location = new Point(288, 56);
      strictNettodataTraceFileReadingCheckBox.Name = "strictNettodataTraceFileReadingCheckBox";
      strictNettodataTraceFileReadingCheckBox.Size = new Size(272, 17);
      strictNettodataTraceFileReadingCheckBox.TabIndex = 5;
      strictNettodataTraceFileReadingCheckBox.Text = "Strict nettodata (error on unresolved addresses) !";
      strictNettodataTraceFileReadingCheckBox.UseVisualStyleBackColor = true;
      strictNettodataTraceFileReadingCheckBox.CheckedChanged += StrictNettodataTraceFileReadingCheckBox_CheckedChanged;
      //
      // colorizeGroupsCheckBox
      //
      colorizeGroupsCheckBox.AutoEllipsis = true;
      colorizeGroupsCheckBox.Location = new Point(288, 40);
      colorizeGroupsCheckBox.Name = "colorizeGroupsCheckBox";
      colorizeGroupsCheckBox.Size = new Size(272, 17);
      colorizeGroupsCheckBox.TabIndex = 3;
      colorizeGroupsCheckBox.Text = "Colorize groups";
      colorizeGroupsCheckBox.UseVisualStyleBackColor = true;
      colorizeGroupsCheckBox.CheckedChanged += ColorizeGroupsCheckBox_CheckedChanged;
      //
      // loadOrderOptionsCheckBox
      //
      loadOrderOptionsCheckBox.AutoEllipsis = true;
      loadOrderOptionsCheckBox.Location = new Point(8, 40);
      loadOrderOptionsCheckBox.Name = "loadOrderOptionsCheckBox";
      loadOrderOptionsCheckBox.Size = new Size(272, 17);
      loadOrderOptionsCheckBox.TabIndex = 2;
      loadOrderOptionsCheckBox.Text = "Load order options";
      loadOrderOptionsCheckBox.UseVisualStyleBackColor = true;
      loadOrderOptionsCheckBox.CheckedChanged += LoadOrderOptionsCheckBox_CheckedChanged;
      //
      // autoDetectChassisModuleCheckBox
      //
      autoDetectChassisModuleCheckBox.AutoEllipsis = true;
      autoDetectChassisModuleCheckBox.Location = new Point(288, 24);
      autoDetectChassisModuleCheckBox.Name = "autoDetectChassisModuleCheckBox";
      autoDetectChassisModuleCheckBox.Size = new Size(272, 17);
      autoDetectChassisModuleCheckBox.TabIndex = 1;
      autoDetectChassisModuleCheckBox.Text = "Detect chassis and module from trace file name";
      autoDetectChassisModuleCheckBox.UseVisualStyleBackColor = true;
      autoDetectChassisModuleCheckBox.CheckedChanged += CheckBoxAutoDetectChassisModule_CheckedChanged;
      //
      // strictFswPswTraceFileReadingCheckBox
      //
      strictFswPswTraceFileReadingCheckBox.AutoEllipsis = true;
      strictFswPswTraceFileReadingCheckBox.Location = new Point(8, 56);
      strictFswPswTraceFileReadingCheckBox.Name = "strictFswPswTraceFileReadingCheckBox";
      strictFswPswTraceFileReadingCheckBox.Size = new Size(272, 17);
      strictFswPswTraceFileReadingCheckBox.TabIndex = 4;
      strictFswPswTraceFileReadingCheckBox.Text = "Strict FSW/PSW (error on unresolved keywords) !";
      strictFswPswTraceFileReadingCheckBox.UseVisualStyleBackColor = true;
      strictFswPswTraceFileReadingCheckBox.CheckedChanged += StrictFswPswTraceFileReadingCheckBox_CheckedChanged;
      //
      // zendavoExpertDatenFolderPathGroupBox
      //
      zendavoExpertDatenFolderPathGroupBox.Controls.Add(zendavoExpertDatenFolderPathOpenFolderPathTextBox);
      zendavoExpertDatenFolderPathGroupBox.Location = new Point(0, 0);
      zendavoExpertDatenFolderPathGroupBox.Margin = new Padding(0);
      zendavoExpertDatenFolderPathGroupBox.Name = "zendavoExpertDatenFolderPathGroupBox";
      zendavoExpertDatenFolderPathGroupBox.Size = new Size(568, 56);
      zendavoExpertDatenFolderPathGroupBox.TabIndex = 0;
      zendavoExpertDatenFolderPathGroupBox.TabStop = false;
      zendavoExpertDatenFolderPathGroupBox.Text = "ZENDAVO Expert path";
      //
      // zendavoExpertDatenFolderPathOpenFolderPathTextBox
      //
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ButtonStyle = ContextMenuButtonStyle.SplitButton;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Caption = "Path to ZENDAVO Expert DATEN folder";
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.InitialPath = null;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Location = new Point(8, 24);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.LogLevel = BackgroundWorkerBase.LogLevels.Errors;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Margin = new Padding(0);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.MaximumSize = new Size(552, 22);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.MinimumSize = new Size(552, 22);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Name = "zendavoExpertDatenFolderPathOpenFolderPathTextBox";
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Path = null;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathDescription = "ZENDAVO Expert DATEN";
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.PathDialogTitle = "Select ZENDAVO Expert DATEN folder";
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReadOnly = true;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ReadOnlyWhenBusy = false;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.Size = new Size(552, 22);
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.TabIndex = 0;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ButtonContextMenuPopup += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_ButtonContextMenuItemPopup;
      zendavoExpertDatenFolderPathOpenFolderPathTextBox.ButtonContextMenuItemClick += ZendavoExpertDatenFolderPathOpenFolderPathTextBox_ButtonContextMenuItemClick;
      //
      // Options
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(generalGroupBox);
      Controls.Add(modulesAndTracesGroupBox);
      Controls.Add(zendavoExpertDatenFolderPathGroupBox);
      Name = "Options";
      Size = new Size(568, 296);
      generalGroupBox.ResumeLayout(false);
      modulesAndTracesGroupBox.ResumeLayout(false);
      zendavoExpertDatenFolderPathGroupBox.ResumeLayout(false);
      ResumeLayout(false);
    }

    private string _zendavoExpertDatenFolderPath;
    /// <summary>
    /// These names are used both to add the menu items and to match them in the click handler, so
    /// both places stay in step.
    /// </summary>
    private const string MenuItemZendavoExpertDatenPathBrowse = "MenuItemZendavoExpertDatenPathBrowse";
    private const string MenuItemZendavoExpertDatenPathReload = "MenuItemZendavoExpertDatenPathReload";
    private const string MenuItemZendavoExpertDatenPathLoadRecent = "MenuItemZendavoExpertDatenPathLoadRecent";

    /// <summary>
    /// Backing fields for the clamped settings, each always kept within 0..32 by its setter.
    /// </summary>
    private int _findLast;
    private int _mostRecentlyUsed;
    private string _textExportFolderPath;
    private string _customTextFileViewerPath;
    /// <summary>
    /// Holds the last arguments reported, which can differ from the text box's current text until
    /// the box is left.
    /// </summary>
    private string _customTextFileViewerArguments;

    /// <summary>
    /// Created in InitializeComponent and disposed in Dispose.
    /// </summary>
    private IContainer components;
    private GroupBox generalGroupBox;
    private OpenFilePathTextBox customTextFileViewerPathTextBox;
    private LabelTextBox customTextFileViewerArgumentsLabelTextBox;
    private Label infoCommandLineOptionsLabel;
    private GroupBox modulesAndTracesGroupBox;
    private CheckBox strictFswPswTraceFileReadingCheckBox;
    private CheckBox autoDetectChassisModuleCheckBox;
    private CheckBox checkForNewerVersionCheckBox;
    private OpenFolderPathTextBox textExportFolderPathTextBox;
    private GroupBox zendavoExpertDatenFolderPathGroupBox;
    private OpenFolderPathTextBox zendavoExpertDatenFolderPathOpenFolderPathTextBox;
    private CheckBox repeatWithoutConfirmationCheckBox;
    private CheckBox loadOrderOptionsCheckBox;
    private CheckBox colorizeGroupsCheckBox;
    private CheckBox strictNettodataTraceFileReadingCheckBox;
    private CheckBox rememberLastChassisCheckBox;
    private CheckBox emptyManipulationFileOnExitCheckBox;
    private CheckBox hideFswPswNettodataTrace2CheckBox;
  }
}
