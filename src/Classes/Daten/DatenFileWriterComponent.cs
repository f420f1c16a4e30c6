/*
 * Thin wrapper whose Write starts a background DatenFileWriter run for the given path and file.
 */
using System.Windows.Forms;
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Components.Log;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;

namespace ElveBex.Classes.Daten
{
  public class DatenFileWriterComponent : DatenFileWriter
  {
    public void Write(string path, DatenFile file)
    {
      RunWorker(path, file);
    }
  }
}
