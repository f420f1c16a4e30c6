/*
 * Definition with index 0x0200 holding a single byte, read from a binary record or a text token
 * and written back as a parity record of the word index plus that byte.
 */
namespace ElveBex.Classes.Daten.Definitions
{
  public class SIGNATURE2 : DatenDefinition
  {
    public byte Byte0
    {
      get;
    }

    public SIGNATURE2(ushort index, byte[] bytes)
      : base(index)
    {
      // Offset 3 skips the length byte and the two-byte index that ToBytes writes ahead of the
      // value.
      int offset = 3;
      Byte0 = Helpers.Byte.ToValue(bytes, ref offset);
    }

    public SIGNATURE2(string[] data)
      : base(0x0200)
    {
      int index = 0;
      Byte0 = Helpers.Byte.ToValue(data[index]);
    }

    public override string ToString()
    {
      return Helpers.Byte.ToString(Byte0);
    }

    public override byte[] ToBytes()
    {
      return DatenByte.MergeWithParity(new[] { Helpers.Word.ToBytes(Index), Helpers.Byte.ToBytes(Byte0) });
    }
  }
}
