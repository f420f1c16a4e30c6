/*
 * Reads a binary DATEN file on the background worker into a DatenFile. Each record starts with a
 * length byte that opens a DatenBuffer; the following bytes fill it, and each completed record
 * goes to AddDefinition until that returns false, then to AddField. OnBackgroundWorkerPreCompleted
 * logs the counts before the base handling runs.
 */
using System;
using System.IO;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DatenFileReader : BinaryFileReader
  {
    protected override FileReaderResult Result()
    {
      return new DatenFileReaderResult();
    }

    public void RunWorker(string filePath)
    {
      RunWorker(new DatenFileReaderArgument(filePath));
    }

    protected override bool ReadBytes(Stream stream, FileReaderArgument argument, FileReaderResult result)
    {
      var firstItem = true;
      var value = 0;
      DatenBuffer buffer = null;
      var file = new DatenFile();

      while ((value = stream.ReadByte()) > -1)
      {
        // Returning true reports cancellation to the base reader; the partly built file is never
        // stored in the result.
        if (CancellationPending) return true;

        if (buffer != null)
        {
          if (buffer.Read((Byte)value))
          {
            if (firstItem)
              firstItem = file.AddDefinition(buffer.Bytes);
            else
              file.AddField(buffer.Bytes);

            buffer = null;
          }
        }
        else
        {
          // A null buffer means the previous record is complete, so this byte is the next record's
          // length.
          buffer = new DatenBuffer((Byte)value);
        }
      }

      // Fails when no record ended the definition phase or no definition was accepted.
      if (firstItem || file.Definitions.DefinitionsCount == 0) throw new Exception("Invalid syntax. Not a valid DATEN file.");

      ((DatenFileReaderResult)result).DatenFile = file;

      return false;
    }

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as DatenFileReaderResult;

      if (result != null)
      {
        LogAppendLine("Loaded " + Common.Plural(result.DatenFile.Definitions.DefinitionsCount, "definition") + 
          " and " + Common.Plural(result.DatenFile.Fields.Count, "field") + 
          " from DATEN file \"" + ((DatenFileReaderArgument)e.Argument).FilePath + "\".", LogSeverity.Info);
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
