/*
 * Static helpers for the record format that DatenBuffer reads: Parity checks a record's trailing
 * XOR byte, MergeWithParity builds a record with length prefix and parity, and Merge only
 * concatenates arrays.
 */
using System;
using System.Collections.Generic;

namespace ElveBex.Classes.Daten
{
  public struct DatenByte
  {
    public static bool Parity(Byte[] bytes)
    {
      Byte value = 0;

      for (var i = 0; i <= bytes.Length - 2; i++)
      {
        value ^= bytes[i];
      }

      return value == bytes[bytes.Length - 1];
    }

    public static Byte[] MergeWithParity(params byte[][] bytesCollection)
    {
      var size = 2;

      foreach (var bytes in bytesCollection)
      {
        size = size + bytes.Length;
      }

      var result = new byte[size];
      // The prefix is the total size minus 4, matching DatenBuffer's length + 4; for a 2-byte and
      // a 1-byte part the size is 5 and the prefix 1, and the prefix itself is folded into the
      // parity.
      result[0] = (Byte)(result.Length - 4);

      var value = result[0];
      var index = 1;

      foreach (var bytes in bytesCollection)
      {
        for (var i = 0; i <= bytes.Length - 1; i++)
        {
          result[index + i] = bytes[i];
          value ^= bytes[i];
        }

        index += bytes.Length;
      }

      result[result.Length - 1] = value;
      return result;
    }

    public static Byte[] Merge(params byte[][] bytesCollection)
    {
      var size = 0;

      foreach (var bytes in bytesCollection)
      {
        size = size + bytes.Length;
      }

      var result = new byte[size];
      var index = 0;

      foreach (var bytes in bytesCollection)
      {
        bytes.CopyTo(result, index);
        index += bytes.Length;
      }

      return result;
    }
  }
}
