/*
 * Holds the ZstList that ReadText built, set only on a successful read.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
  public class ZstListReaderResult : TextFileReaderResult
  {
    public ZstList ZstList
    {
      get; set;
    }
  }
}
