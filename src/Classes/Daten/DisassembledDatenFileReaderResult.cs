/*
 * Holds the DatenFile that ReadText parsed, set only when reading succeeds.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileReaderResult : TextFileReaderResult
  {
    public DatenFile DatenFile
    {
      get;
      set;
    }
  }
}
