using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DatenFileReaderComponent : DatenFileReader
  {
    /// <summary>
    /// Set only when a DatenFileReaderResult arrives; Read clears it.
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
      // Requires both the flag and a non-null File; setting File by hand alone does not count.
      get { return _isSetDatenFile && File != null; }
    }

    public void Read(string path)
    {
      // Cleared first so the previous file is not treated as current while the new read runs.
      _isSetDatenFile = false;
      RunWorker(path);
    }

    /// <summary>
    /// Assigns File before the base call so handlers raised there see the loaded file.
    /// </summary>
    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as DatenFileReaderResult;

      if (result != null)
      {
        File = result.DatenFile;
        _isSetDatenFile = true;
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
