/*
 * Marker result; its type is what triggers the success log entry.
 */
using ElveBex.Classes.FileWriters;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileWriterResult : TextFileWriterResult
  {
  }
}
