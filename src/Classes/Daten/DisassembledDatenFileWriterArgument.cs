/*
 * Carries the target path, the DatenFile and five optional lookup lists for
 * DisassembledDatenFileWriter; the two-argument constructor passes null for every list, which
 * makes WriteText use each field's plain ToString.
 */
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Keywords;

namespace ElveBex.Classes.Daten
{
  public class DisassembledDatenFileWriterArgument : TextFileWriterArgument
  {
    public DatenFile DatenFile
    {
      get;
    }

    /// <summary>
    /// Any non-null function, parameter or option list switches field output to the keyword-aware
    /// ToString overloads.
    /// </summary>
    public KeywordList FunctionKeywordList
    {
      get;
    }

    public KeywordList ParameterKeywordList
    {
      get;
    }

    public KeywordList OptionKeywordList
    {
      get;
    }

    public ZstList ZstList
    {
      get;
    }

    public AtList AtList
    {
      get;
    }

    public DisassembledDatenFileWriterArgument(string filePath, DatenFile datenFile)
      : this(filePath, datenFile, null, null, null, null, null)
    {
    }

    public DisassembledDatenFileWriterArgument(string filePath, DatenFile datenFile, KeywordList functionKeywordList, KeywordList parameterKeywordList, KeywordList optionKeywordList, ZstList zstList, AtList atList)
      : base(filePath)
    {
      DatenFile = datenFile;
      FunctionKeywordList = functionKeywordList;
      ParameterKeywordList = parameterKeywordList;
      OptionKeywordList = optionKeywordList;
      ZstList = zstList;
      AtList = atList;
    }
  }
}
