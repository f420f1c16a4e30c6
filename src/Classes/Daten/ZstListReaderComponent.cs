using System.ComponentModel;
using System.Windows.Forms;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class ZstListReaderComponent : ZstListReader
  {
    /// <summary>
    /// Only Read clears this flag and only a completed ZstListReaderResult sets it, so IsSetZstList
    /// stays false after a failed or cancelled read.
    /// </summary>
    private bool _isSetZstList;

    // Kategorie für die Eigenschaft festlegen
    [Category("ZstList")]
    // Browsable-Attribut auf true setzen, damit diese Eigenschaft im Eigenschaftenraster angezeigt wird
    [Browsable(true)]
    // Beschreibung hinzufügen, die im Eigenschaftenraster für diese Eigenschaft angezeigt wird
    [Description("The ZST list associated with the control.")]
    public ZstList ZstList
    {
      get; set;
    }

    // Browsable-Attribut auf false setzen, damit diese Eigenschaft nicht im Eigenschaftenraster angezeigt wird
    [Browsable(false)]
    public bool IsSetZstList
    {
      // Both checks are needed: assigning ZstList directly does not raise the flag, and a set flag
      // with a null list still reports false.
      get { return _isSetZstList && ZstList != null; }
    }

    public void Read(string chassisFolderPath, string zstName)
    {
      // Cleared before the worker starts so the old list does not count as loaded while the new
      // read runs or after it fails.
      _isSetZstList = false;
      RunWorker(chassisFolderPath, zstName);
    }

    /// <summary>
    /// Stores the list before the base call, so handlers raised by the base already see ZstList and
    /// IsSetZstList updated.
    /// </summary>
    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as ZstListReaderResult;

      if (result != null)
      {
        ZstList = result.ZstList;
        _isSetZstList = true;
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
