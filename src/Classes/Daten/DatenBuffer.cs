/*
 * Collects one length-prefixed record byte by byte; Read returns true once the buffer is full and
 * its final XOR parity byte matches, and throws on a mismatch.
 */
using System;

namespace ElveBex.Classes.Daten
{
  public class DatenBuffer
  {
    private int _index;

    public byte[] Bytes
    {
      get;
    }

    public DatenBuffer(Byte length)
    {
      // A length byte of 2 gives 6 bytes: the length itself, then five more read bytes, the last
      // being parity.
      Bytes = new byte[length + 4];
      Bytes[0] = length;
      _index = 1;
    }

    public bool Read(Byte character)
    {
      Bytes[_index] = character;

      if (_index == Bytes.Length - 1)
      {
        if (!DatenByte.Parity(Bytes))
          throw new Exception("Parity error. Not a valid DATEN file.");

        return true;
      }
      else
      {
        _index++;
      }

      return false;
    }
  }
}
