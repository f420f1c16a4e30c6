/*
 * Builds the path by appending the ZST name, with its extension replaced by .000, directly to the
 * folder path, so the folder path must already end in a separator.
 */
using System.IO;
using ElveBex.Classes.FileReaders;

namespace ElveBex.Classes.Daten
{
  public class ZstListReaderArgument : TextFileReaderArgument
  {
    public ZstListReaderArgument(string chassisFolderPath, string zstName)
      : base(chassisFolderPath + Path.GetFileNameWithoutExtension(zstName) + ".000")
    {
    }
  }
}
