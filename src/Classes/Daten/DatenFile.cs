/*
 * Holds the definitions and fields of one DATEN file, filled either from binary records or from
 * text lines. Callers add definitions until AddDefinition returns false, then add fields. Each
 * added field passes through FswPswAsw, which sets five flags to true once any field implements
 * the matching marker interface; this class never sets them back to false.
 */
using System;
using ElveBex.Classes.Daten.Definitions;
using ElveBex.Classes.Daten.Fields;

namespace ElveBex.Classes.Daten
{
  public class DatenFile
  {
    /// <summary>
    /// Code page shared by the disassembled-file reader and writer and by ZstListReader.
    /// </summary>
    public const int CodePage = 437;

    public DatenDefinitions Definitions
    {
      get;
    } = new DatenDefinitions();

    public DatenFields Fields
    {
      get;
    } = new DatenFields();

    public bool Fsw
    {
      get; set;
    }

    public bool Psw
    {
      get; set;
    }

    public bool Asw
    {
      get; set;
    }

    public bool Zst
    {
      get; set;
    }

    public bool At
    {
      get; set;
    }

    public bool AddDefinition(Byte[] bytes)
    {
      return DatenDefinitionBuilder.BuildDefinition(bytes, Definitions);
    }

    public bool AddDefinition(string line)
    {
      // A comment line returns true, so the caller stays in the definition phase.
      if (line.StartsWith("//"))
        return true;

      return DatenDefinitionBuilder.BuildDefinition(line, Definitions);
    }

    public void AddField(Byte[] bytes)
    {
      Fields.Add(FswPswAsw(DatenFieldBuilder.BuildField(bytes, Definitions)));
    }

    public void AddField(string line)
    {
      if (line.StartsWith("//"))
        return;

      Fields.Add(FswPswAsw(DatenFieldBuilder.BuildField(line, Definitions)));
    }

    private DatenField FswPswAsw(DatenField datenField)
    {
      if (!Fsw && datenField is IFsw)
        Fsw = true;

      if (!Psw && datenField is IPsw)
        Psw = true;

      if (!Asw && datenField is IAsw)
        Asw = true;

      if (!Zst && datenField is IZst)
        Zst = true;

      if (!At && datenField is IAt)
        At = true;

      return datenField;
    }
  }
}
