/*
 * Result of DatenFileReader; ReadBytes stores the parsed DatenFile here only after a successful,
 * uncancelled read.
 */
using ElveBex.Classes.Daten.Fields;
using ElveBex.Classes.FileReaders;
using ElveBex.Classes.Daten.Definitions;

namespace ElveBex.Classes.Daten
{
  public class DatenFileReaderResult : BinaryFileReaderResult
  {
    public DatenFile DatenFile
    {
      get;
      set;
    }
  }
}
