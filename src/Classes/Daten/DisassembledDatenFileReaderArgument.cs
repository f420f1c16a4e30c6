/*
 * Argument for DisassembledDatenFileReader, holding only the path of the text file to read.
 */
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileReaderArgument : TextFileReaderArgument
  {
    public DisassembledDatenFileReaderArgument(string filePath)
      : base(filePath)
    {
    }
  }
}
