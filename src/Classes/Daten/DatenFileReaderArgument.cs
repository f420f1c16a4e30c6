/*
 * Argument for DatenFileReader, carrying only the file path handed to the binary reader base.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
  public class DatenFileReaderArgument : BinaryFileReaderArgument
  {
    public DatenFileReaderArgument(string filePath)
      : base(filePath)
    {
    }
  }
}
