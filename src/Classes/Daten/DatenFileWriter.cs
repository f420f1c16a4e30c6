/*
 * Writes a DatenFile back to binary form on the background worker: every definition record, a
 * fixed separator record, then every field record, checking for cancellation before each write. A
 * successful write is logged with the file path before the base completion handling runs.
 */
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.FileWriters;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DatenFileWriter : BinaryFileWriter
  {
    protected override FileWriterResult Result()
    {
      return new DatenFileWriterResult();
    }

    public void RunWorker(string filePath, DatenFile datenFile)
    {
      RunWorker(new DatenFileWriterArgument(filePath, datenFile));
    }

    protected override bool WriteBytes(Stream stream, FileWriterArgument argument, FileWriterResult result)
    {
      var datenFile = ((DatenFileWriterArgument)argument).DatenFile;

      foreach (var definition in datenFile.Definitions)
      {
        if (CancellationPending) return true;

        var bytes = definition.ToBytes();
        stream.Write(bytes, 0, bytes.Length);
      }

      if (CancellationPending) return true;
      // The separator is itself a valid record for DatenBuffer: length byte 0 gives a 4-byte
      // buffer, and 0 XOR 0 XOR 255 equals the closing 255.
      stream.Write(new byte[] { 0, 0, 255, 255 }, 0, 4);

      foreach (var field in datenFile.Fields)
      {
        if (CancellationPending) return true;

        var bytes = field.ToBytes();
        stream.Write(bytes, 0, bytes.Length);
      }

      return false;
    }

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      if (e.Result is DatenFileWriterResult)
      {
        LogAppendLine("Successfully written DATEN file \"" + ((DatenFileWriterArgument)e.Argument).FilePath + "\".", LogSeverity.Info, ((DatenFileWriterArgument)e.Argument).FilePath, LogPathType.MiscFile);
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
