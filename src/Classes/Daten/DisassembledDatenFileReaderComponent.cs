using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileReaderComponent : DisassembledDatenFileReader
  {
    /// <summary>
    /// Set only by a completed read result, cleared at the start of every Read.
    /// </summary>
    private bool _isSetDatenFile;

    // Kategorie für die Eigenschaft festlegen
    [Category("DatenFile")]
    // Browsable-Attribut auf true setzen, damit diese Eigenschaft im Eigenschaftenraster angezeigt wird
    [Browsable(true)]
    // Beschreibung hinzufügen, die im Eigenschaftenraster für diese Eigenschaft angezeigt wird
    [Description("The DATEN file associated with the control.")]
    public DatenFile File
    {
      get; set;
    }

    // Browsable-Attribut auf false setzen, damit diese Eigenschaft nicht im Eigenschaftenraster angezeigt wird
    [Browsable(false)]
    public bool IsSetFile
    {
      // False while a read runs, after a failed read, or when File is null.
      get { return _isSetDatenFile && File != null; }
    }

    public void Read(string path)
    {
      // Reset before starting so a stale file is not reported as loaded during or after a failed
      // read.
      _isSetDatenFile = false;
      RunWorker(path);
    }

    /// <summary>
    /// File is assigned before the base call so completion handlers see the new file.
    /// </summary>
    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as DisassembledDatenFileReaderResult;

      if (result != null)
      {
        File = result.DatenFile;
        _isSetDatenFile = true;
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
