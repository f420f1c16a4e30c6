/*
 * Turns the checked mask functions of a trace tree into nettodata text lines, using the
 * NestedListWriter background worker. RunWorker packs the path, tree nodes and word flag into the
 * argument, and the worker's WriteText casts it back and hands the nodes to WriteList. WriteList
 * first folds each function's chosen parameter bytes into per-address data and mask sums in a
 * NettodataList. It then walks that list, writing fully masked addresses as B block lines and
 * partly masked ones as single M lines. Each stage checks CancellationPending and returns true
 * when it is set.
 */
using System.Collections.Generic;
using System.IO;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.FswPswNettodatas.Helpers;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.TraceFunctions
{
  public class NettodataTraceFunctionListWriterArgument : NestedListWriterArgument
  {
    /// <summary>
    /// Only the path and the tree are kept. Sorting, chassis, module and the show flags are fixed
    /// to None, null and false, and WriteList reads only TreeNodes and IsWord.
    /// </summary>
    public NettodataTraceFunctionListWriterArgument(string path, TraceTreeNodeCollection treeNodes, bool isWord)
      : base(path, ListWriter.SortModes.None, null, null, false, false, false)
    {
      TreeNodes = treeNodes;
      IsWord = isWord;
    }

    #region Objects

    public TraceTreeNodeCollection TreeNodes { get; }

    /// <summary>
    /// True selects word mode: each address holds a high and a low byte, and blocks hold at most 8
    /// values. In byte mode each address holds single bytes and blocks hold at most 16.
    /// </summary>
    public bool IsWord { get; }

    #endregion
  }

  public class NettodataTraceFunctionListWriterResult : NestedListWriterResult
  {
  }

  public class NettodataTraceFunctionListWriter : NestedListWriter
  {
    protected override FileWriterResult Result()
    {
      return new NettodataTraceFunctionListWriterResult();
    }

    public void RunWorker(string path, TraceTreeNodeCollection treeNodes, bool isWord)
    {
      RunWorker(new NettodataTraceFunctionListWriterArgument(path, treeNodes, isWord));
    }

    /// <summary>
    /// Passes on WriteList's result, which is true only when cancellation was seen.
    /// </summary>
    protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
    {
      var nettodata_argument = (NettodataTraceFunctionListWriterArgument)argument;

      if (WriteList(streamWriter, nettodata_argument.TreeNodes, nettodata_argument.IsWord))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns true as soon as cancellation is pending, keeping any lines already written, and
    /// returns false after the whole list is written. Bytes are summed per line address in the
    /// running line values and moved into nettodataList whenever the address changes. Bytes for one
    /// address that come from different functions therefore end up in one entry.
    /// </summary>
    protected bool WriteList(StreamWriter streamWriter, TraceTreeNodeCollection treeNodes, bool isWord)
    {
      if (CancellationPending)
      {
        return true;
      }

      // Running values for the current line. lineAddress starts at 0, and nothing is flushed while
      // both masks are still 0.
      uint lineAddress = 0;
      byte lineMaskLow = 0;
      byte lineDataLow = 0;
      byte lineMaskHigh = 0;
      byte lineDataHigh = 0;
      var nettodataList = new NettodataList(isWord);

      foreach (TraceFunctionListItem listItem in treeNodes)
      {
        // Only checked mask functions contribute; all other item kinds are skipped.
        if (listItem.Checked && listItem is TraceFunctionListItemMask)
        {
          var maskListItem = (TraceFunctionListItemMask)listItem;

          foreach (TraceParameterListItem parameterListItem in maskListItem.Nodes)
          {
            // Uses the first checked parameter whose data length equals the function length; the
            // break below ignores any later ones.
            if (parameterListItem.Checked && maskListItem.Length == parameterListItem.Data.Length)
            {
              // A two-byte mask whose second byte is 0 marks a layout in which bytes are swapped
              // in pairs.
              bool fswWithDummyByte = maskListItem.Mask.Length == 2 && maskListItem.Mask[1] == 0;

              for (var index = 0; index < maskListItem.Length; index++)
              {
                // Example with the swapped layout and Address 0x10: index 0 gets +1 and lands at
                // 0x11, index 1 gets -1 and lands at 0x10, index 2 lands at 0x13 and index 3 at
                // 0x12. In every other layout the offset is 0.
                var maskIndex = fswWithDummyByte ? (index % 2 == 0 ? 1 : -1) : 0;
                uint blockAddress = (uint)(maskListItem.Address + index + maskIndex);
                uint thisLineAddress = FswPswNettodatas.Helpers.Nettodata.BlockAddress(maskListItem.Block, blockAddress, isWord);

                // When the line address changes, the finished line is added onto an existing entry
                // for its address or appended as a new entry.
                if (lineAddress != thisLineAddress)
                {
                  if (lineMaskLow > 0 || lineMaskHigh > 0)
                  {
                    NettodataListAddress nettodata = nettodataList[lineAddress];

                    if (nettodata != null)
                    {
                      nettodata.DataLow += lineDataLow;
                      nettodata.DataHigh += lineDataHigh;
                      nettodata.MaskLow += lineMaskLow;
                      nettodata.MaskHigh += lineMaskHigh;
                    }
                    else
                    {
                      nettodataList.Add(lineAddress, lineDataLow, lineDataHigh, lineMaskLow, lineMaskHigh);
                    }
                  }

                  lineAddress = thisLineAddress;
                  lineDataLow = 0;
                  lineDataHigh = 0;
                  lineMaskLow = 0;
                  lineMaskHigh = 0;
                }

                // With a two-byte mask, even indexes use Mask[0] and odd indexes use Mask[1]. In
                // the swapped layout, even indexes get Mask[1], which is 0, and odd indexes get
                // Mask[0]. Any other mask length always uses Mask[0].
                byte mask = maskListItem.Mask[maskIndex + (maskListItem.Mask.Length == 2 && index % 2 != 0 ? 1 : 0)];
                byte valueDataMasked = StringWriters.Helpers.Mask.MaskByte(parameterListItem.Data[index], mask);

                // In byte mode every byte goes to the low half. In word mode, odd block addresses
                // fill the low byte and even ones the high byte.
                if (!isWord || blockAddress % 2 != 0)
                {
                  lineDataLow += valueDataMasked;
                  lineMaskLow += mask;
                }
                else
                {
                  lineDataHigh += valueDataMasked;
                  lineMaskHigh += mask;
                }
              }

              break;
            }
          }
        }

        if (CancellationPending)
        {
          return true;
        }
      }

      // Flushes the last open line, because the loop only flushes a line when a later address
      // differs.
      if (lineMaskLow > 0 || lineMaskHigh > 0)
      {
        NettodataListAddress nettodata = nettodataList[lineAddress];

        if (nettodata != null)
        {
          nettodata.DataLow += lineDataLow;
          nettodata.DataHigh += lineDataHigh;
          nettodata.MaskLow += lineMaskLow;
          nettodata.MaskHigh += lineMaskHigh;
        }
        else
        {
          nettodataList.Add(lineAddress, lineDataLow, lineDataHigh, lineMaskLow, lineMaskHigh);
        }
      }

      // Second pass: runs of consecutive fully masked entries are gathered in dataBlock, starting
      // at dataBlockAddress.
      uint dataBlockAddress = 0;
      var dataBlock = new List<ushort>();

      foreach (NettodataListAddress nettodata in nettodataList)
      {
        // A full mask (0xFFFF for words, 0xFF for bytes) lets the value go into a B block. Any
        // other mask needs its own M line.
        if (isWord ? nettodata.Mask == 0xFFFF : nettodata.Mask == 0xFF)
        {
          // A gap ends the open block. Example: a block at 0x20 holding 3 values expects 0x23
          // next, so an entry at 0x25 flushes it first. WriteNettodataB clears dataBlock, so the
          // check below then starts a new block.
          if (dataBlock.Count > 0 && dataBlockAddress + dataBlock.Count != nettodata.BlockAddress)
          {
            WriteNettodataB(streamWriter, dataBlockAddress, dataBlock, isWord);
          }

          if (dataBlock.Count == 0)
          {
            dataBlockAddress = nettodata.BlockAddress;
          }

          dataBlock.Add(nettodata.Data);

          if (dataBlock.Count >= (isWord ? 8 : 16))
          {
            WriteNettodataB(streamWriter, dataBlockAddress, dataBlock, isWord);
          }
        }
        else
        {
          // A partly masked entry first closes any open block, so the output follows the list
          // order.
          if (dataBlock.Count > 0)
          {
            WriteNettodataB(streamWriter, dataBlockAddress, dataBlock, isWord);
          }

          WriteNettodataM(streamWriter, nettodata.BlockAddress, nettodata.Mask, nettodata.Data, isWord);
        }

        if (CancellationPending)
        {
          return true;
        }
      }

      // Writes the last open block.
      if (dataBlock.Count > 0)
      {
        WriteNettodataB(streamWriter, dataBlockAddress, dataBlock, isWord);
      }

      return false;
    }

    /// <summary>
    /// Writes the block as upper-case hex, then clears the list, which the callers rely on to start
    /// a new block. Example: start 0x100 holding 0x12 and 0x34 in byte mode gives B
    /// 00000100,0002,12,34.
    /// </summary>
    private static void WriteNettodataB(StreamWriter streamWriter, uint lineAddress, ICollection<ushort> lineData, bool isWord)
    {
      streamWriter.Write($"B {lineAddress:X8},{lineData.Count:X4}");

      foreach (ushort data in lineData)
      {
        streamWriter.Write(isWord ? $",{data:X4}" : $",{data:X2}");
      }

      streamWriter.WriteLine();

      lineData.Clear();
    }

    /// <summary>
    /// Writes one masked value with a fixed count of 1: the mask and the data use four hex digits
    /// each in word mode and two in byte mode.
    /// </summary>
    public void WriteNettodataM(StreamWriter streamWriter, uint lineAddress, ushort mask, ushort data, bool isWord)
    {
      streamWriter.Write($"M {lineAddress:X8},{1:X4}");
      streamWriter.Write(isWord ? $",{mask:X4},{data:X4}" : $",{mask:X2},{data:X2}");
      streamWriter.WriteLine();
    }

    protected override string GetListType(FileWriterArgument argument)
    {
      return "nettodata trace";
    }

    protected override bool UseExactListType => true;
  }

  public class NettodataTraceFunctionListWriterComponent : NettodataTraceFunctionListWriter
  {
    public void Write(string path, TraceTreeNodeCollection treeNodes, bool isWord)
    {
      RunWorker(path, treeNodes, isWord);
    }
  }
}
