/*
 * Carries the target path and the DatenFile that DatenFileWriter.WriteBytes serializes.
 */
using ElveBex.Classes.FileWriters;

namespace ElveBex.Classes.Daten
{
  public class DatenFileWriterArgument : BinaryFileWriterArgument
  {
    public DatenFile DatenFile
    {
      get;
    }

    public DatenFileWriterArgument(string filePath, DatenFile datenFile)
      : base(filePath)
    {
      DatenFile = datenFile;
    }
  }
}
