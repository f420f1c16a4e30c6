/*
 * Reads a ZST text file in code page 437 into a ZstList on the background worker, passing every
 * line to ZstList.Add, which drops lines for which no item is built. A file yielding no entries is
 * rejected, and a successful read logs the entry count before the base handling runs.
 */
using System;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileReaders;
using ElveBex.Components.Log;

namespace ElveBex.Classes.Daten
{
  public class ZstListReader : TextFileReader
  {
    protected override FileReaderResult Result()
    {
      return new ZstListReaderResult();
    }

    protected override int CodePage
    {
      get { return DatenFile.CodePage; }
    }

    /// <summary>
    /// ZstListReaderArgument composes the file path from the folder and the ZST name.
    /// </summary>
    public void RunWorker(string chassisFolderPath, string zstName)
    {
      RunWorker(new ZstListReaderArgument(chassisFolderPath, zstName));
    }

    protected override bool ReadText(TextStreamReader streamReader, FileReaderArgument argument, FileReaderResult result)
    {
      string line;
      var zstList = new ZstList();

      while ((line = streamReader.ReadLine()) != null)
      {
        if (CancellationPending) return true;
        zstList.Add(line);
      }

      // An empty file, or one where every line is dropped, ends here.
      if (zstList.Count == 0) throw new Exception("Invalid syntax. Not a valid ZST file.");

      ((ZstListReaderResult)result).ZstList = zstList;

      return false;
    }

    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      var result = e.Result as ZstListReaderResult;

      if (result != null)
      {
        LogAppendLine("Loaded " + Common.Plural(result.ZstList.Count, "entry", "entries") + " from ZST file \"" + ((ZstListReaderArgument)e.Argument).FilePath + "\".", LogSeverity.Info);
      }

      base.OnBackgroundWorkerPreCompleted(e);
    }
  }
}
