using System;
using System.Drawing;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FilterModules;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Keywords;
using ElveBex.Classes.Modules;

namespace ElveBex.Forms
{
  /// <summary>
  /// A dialog for filtering module lists by the loaded trace file: it reads as soon as it is shown
  /// and closes when done.
  /// </summary>
  public class FilterModuleListByTraceFile : DialogFormBase
  {
    private readonly ModuleListFilterByTraceFileReaderComponent _moduleListFilterReaderComponent = new ModuleListFilterByTraceFileReaderComponent();
    private readonly string _chassisFolderPath;
    private readonly ModuleList _moduleList;
    private readonly KeywordList _functionKeywords;
    private readonly KeywordList _parameterKeywords;
    private readonly FswPswFunctionList _fswPswFunctionList;
    private readonly NettodataList _nettodataList;

    public FilterModuleListByTraceFile(
      string chassisFolderPath,
      ModuleList moduleList,
      KeywordList functionKeywords,
      KeywordList parameterKeywords,
      FswPswFunctionList fswPswFunctionList,
      NettodataList nettodataList)
    {
      var label = new Label { Location = new Point(12, 12), Size = new Size(244, 20), Text = "Filtering modules by trace file..." };
      var cancelButton = new Button { DialogResult = DialogResult.Cancel, Location = new Point(181, 40), Size = new Size(75, 23), Text = "Cancel" };

      Controls.Add(label);
      Controls.Add(cancelButton);
      CancelButton = cancelButton;
      ClientSize = new Size(268, 76);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Filter modules by trace file";

      InitializeDialog(false);

      _chassisFolderPath = chassisFolderPath;
      _moduleList = moduleList;
      _functionKeywords = functionKeywords;
      _parameterKeywords = parameterKeywords;
      _fswPswFunctionList = fswPswFunctionList;
      _nettodataList = nettodataList;

      _moduleListFilterReaderComponent.BackgroundWorkerPreCompleted += ModuleListFilterReaderComponent_BackgroundWorkerPreCompleted;
      _moduleListFilterReaderComponent.BackgroundWorkerPostCompleted += ModuleListFilterReaderComponent_BackgroundWorkerPostCompleted;
    }

    /// <summary>
    /// Event raised when the filter action is completed, with the matching modules best first.
    /// </summary>
    public event EventHandler<ModuleListFilteredEventArgs> Filtered;

    /// <summary>
    /// Initializes the Parent BackgroundWorker.
    /// </summary>
    /// <param name="parentBackgroundWorker">Parent BackgroundWorker.</param>
    public void InitParentBackgroundWorker(BackgroundWorkerBase parentBackgroundWorker)
    {
      parentBackgroundWorker.AddChild(_moduleListFilterReaderComponent);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      _moduleListFilterReaderComponent.Read(_chassisFolderPath, _moduleList, _functionKeywords, _parameterKeywords, _fswPswFunctionList, _nettodataList);
    }

    /// <summary>
    /// Closing while the worker runs only cancels it; its completion closes the dialog.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (_moduleListFilterReaderComponent.IsRunning)
      {
        e.Cancel = true;
        _moduleListFilterReaderComponent.Cancel();
      }

      base.OnFormClosing(e);
    }

    private void ModuleListFilterReaderComponent_BackgroundWorkerPreCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
    {
      // The list keeps the reader's order, best match first, and the best match is selected.
      if (_moduleListFilterReaderComponent.IsSetModuleList)
      {
        Filtered?.Invoke(this, new ModuleListFilteredEventArgs(_moduleListFilterReaderComponent.ModuleList, _moduleListFilterReaderComponent.BestMatch, true));
      }
    }

    private void ModuleListFilterReaderComponent_BackgroundWorkerPostCompleted(object sender, BackgroundWorkerCompletedEventArgs e)
    {
      Close();
    }
  }
}
