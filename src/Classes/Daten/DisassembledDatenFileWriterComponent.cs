/*
 * Wrapper that starts a background DisassembledDatenFileWriter run; the short Write leaves all
 * lookup lists null, while the long one forwards keyword, ZST and AT lists so WriteText can pass
 * them to the fields' ToString overloads.
 */
using System.Windows.Forms;
using ElveBex.Classes.Daten.Fields.Helpers;
using ElveBex.Components.Log;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Daten;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileWriterComponent : DisassembledDatenFileWriter
  {
    public void Write(string path, DatenFile file)
    {
      RunWorker(path, file);
    }

    public void Write(string path, DatenFile file, KeywordList functionKeywordList, KeywordList parameterKeywordList, KeywordList optionKeywordList, ZstList zstList, AtList atList)
    {
      RunWorker(path, file, functionKeywordList, parameterKeywordList, optionKeywordList, zstList, atList);
    }
  }
}
