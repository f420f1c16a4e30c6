/*
 * Parses a disassembled text DATEN file into a DatenFile on the background worker, decoding with
 * code page 437. Lines go to AddDefinition until it returns false and to AddField afterwards,
 * where lines starting with // are skipped. Completion logs the definition and field counts before
 * the base handling runs.
 */
using System;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileReader : TextFileReader
  {
    protected override FileReaderResult Result()
    {
      return new DisassembledDatenFileReaderResult();
    }

    /// <summary>
    /// Taken from DatenFile so reading uses the same code page as DisassembledDatenFileWriter.
    /// </summary>
    protected override int CodePage
    {
      get { return DatenFile.CodePage; }
    }

    public void RunWorker(string filePath)
    {
      RunWorker(new DisassembledDatenFileReaderArgument(filePath));
    }

    protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
    {
      var firstItem = true;
      string line;
      var file = new DatenFile();

      while ((line = streamReader.ReadLine()) != null)
      {
        // Cancellation returns true before the file reaches the result.
        if (CancellationPending) return true;

        if (firstItem)
          firstItem = file.AddDefinition(line);
        else
          file.AddField(line);
      }

      // Thrown when no line ended the definition phase or no definition was parsed; an empty file
      // fails here too.
      if (firstItem || file.Definitions.DefinitionsCount == 0) throw new Exception("Invalid syntax. Not a valid disassembled DATEN file.");

      ((DisassembledDatenFileReaderResult)result).DatenFile = file;

      return false;
    }

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as DisassembledDatenFileReaderResult;

      if (result != null)
      {
        LogAppendLine(
          "Loaded " + Common.Plural(result.DatenFile.Definitions.DefinitionsCount, "definition") + 
          " and " + Common.Plural(result.DatenFile.Fields.Count, "field") + 
          " from disassembled DATEN file \"" + ((DisassembledDatenFileReaderArgument)e.Argument).FilePath + "\".", 
          LogSeverity.Info);
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
