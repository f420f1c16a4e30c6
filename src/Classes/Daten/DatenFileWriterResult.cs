/*
 * Marker result type; its presence makes OnBackgroundWorkerPreCompleted log success.
 */
using ElveBex.Classes.FileWriters;

namespace ElveBex.Classes.Daten
{
  public class DatenFileWriterResult : BinaryFileWriterResult
  {
  }
}
