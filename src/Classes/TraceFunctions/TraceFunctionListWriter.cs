/*
 * Writes a trace function list as a text table, using the NestedListWriter background worker.
 * WriteText writes the base header and a line naming the trace file and whether it holds nettodata
 * or FSW/PSW data, then builds a ListStringWriter table. WriteList picks and orders the top-level
 * items, and WriteListRow writes a row for each function, mask item, unresolved item or group.
 * WriteSubList and WriteSubListRow add a sub-row per parameter, with extra sub-rows for further
 * data lines. The table goes to the stream only once complete, so a cancelled run leaves only the
 * header lines.
 */
using System.IO;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.StringWriters;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
  public class TraceFunctionListWriterArgument : NestedListWriterArgument
  {
    /// <summary>
    /// Adds the trace list and the path of its trace file to the shared sort, chassis, module and
    /// show options.
    /// </summary>
    public TraceFunctionListWriterArgument(string path, TraceFunctionList traceFunctionList, ListWriter.SortModes sortMode, string chassis, string module, string traceFilePath, bool showEcuData, bool showOptions, bool showTranslations)
      : base(path, sortMode, chassis, module, showEcuData, showOptions, showTranslations)
    {
      TraceFunctionList = traceFunctionList;
      TraceFilePath = traceFilePath;
    }

    #region Objects

    public TraceFunctionList TraceFunctionList { get; }

    public string TraceFilePath { get; }

    #endregion
  }

  public class TraceFunctionListWriterResult : NestedListWriterResult
  {
  }

  public class TraceFunctionListWriter : NestedListWriter
  {
    protected override FileWriterResult Result()
    {
      return new TraceFunctionListWriterResult();
    }

    public void RunWorker(string path, TraceFunctionList traceFunctionList, SortModes sortMode, string chassis, string module, string traceFilePath, bool showEcuData, bool showOptions, bool showTranslations)
    {
      RunWorker(new TraceFunctionListWriterArgument(path, traceFunctionList, sortMode, chassis, module, traceFilePath, showEcuData, showOptions, showTranslations));
    }

    protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
    {
      var trace_argument = (TraceFunctionListWriterArgument)argument;

      // The base header comes first, then the trace file line and two empty lines before the
      // table.
      base.WriteText(streamWriter, argument, result);
      streamWriter.WriteLine(GetListProperty("Trace file", $"\"{trace_argument.TraceFilePath}\" ({(trace_argument.TraceFunctionList.IsNettodata ? "Nettodata" : "FSW/PSW")})"));
      streamWriter.WriteLine();
      streamWriter.WriteLine();

      // Gives one flag per column, in the order of the header row below. E, U, M and C depend on
      // ShowEcuData and on counts of erroneous, unresolved or unknown, multi-word and custom
      // items. S and the keyword column are always set, address and mask follow ShowEcuData,
      // translation follows ShowTranslations, and OPTIONS needs ShowOptions plus options in the
      // list.
      var list = new ListStringWriter(new[]
      {
        trace_argument.ShowEcuData && trace_argument.TraceFunctionList.CountErroneousParameters > 0,
        trace_argument.TraceFunctionList.CountUnresolvedFunctions > 0 || trace_argument.TraceFunctionList.CountUnresolvedParameters > 0 || (trace_argument.ShowEcuData && trace_argument.TraceFunctionList.CountUnknownFunctions > 0),
        trace_argument.ShowEcuData && trace_argument.TraceFunctionList.CountMultiWordFunctions > 0,
        trace_argument.ShowEcuData && trace_argument.TraceFunctionList.IsNettodata && trace_argument.TraceFunctionList.CountCustomParameters > 0,
        true,
        true,
        trace_argument.ShowEcuData,
        trace_argument.ShowEcuData,
        trace_argument.ShowTranslations,
        trace_argument.ShowOptions && trace_argument.TraceFunctionList.HasOptions
      }, new[]
      {
        false,
        false,
        false,
        false,
        false,
        true,
        true,
        true,
        true,
        false
      }, 5);
      // Function header row and parameter sub-row header, sharing the same ten columns.
      list.AddRow("E", "U", "M", "C", "S", GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant(), "ADDRESS (LENGTH)", "MASK", GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant() + " TRANSLATION", "OPTIONS");
      list.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant(), "DATA", "MASKED", GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant() + " TRANSLATION", string.Empty);
      list.AddLine();

      // On cancellation the built table is dropped and true is returned.
      if (WriteList(list, trace_argument, trace_argument.TraceFunctionList))
      {
        return true;
      }

      streamWriter.Write(list.ToString());

      return false;
    }

    /// <summary>
    /// Keyword sort keeps only functions and unresolved items that contain a checked original,
    /// sorted by keyword. With ECU data every item is kept; otherwise those items plus groups are
    /// kept. OrderBy with a constant key is a stable sort, so both of these keep list order.
    /// lastIsGroup records whether the previous row was a group header.
    /// </summary>
    protected bool WriteList(ListStringWriter listStringWriter, TraceFunctionListWriterArgument argument, TraceFunctionList list)
    {
      bool lastIsGroup = false;
      System.Collections.Generic.IEnumerable<TraceFunctionListItem> sortList;

      if (argument.SortMode == ListWriter.SortModes.Keyword)
      {
        sortList = list.Where(item => (item is TraceFunctionListItemFunction || item is TraceFunctionListItemUnresolved) && item.ContainsCheckedOriginal).OrderBy(item => item.Keyword);
      }
      else if (argument.ShowEcuData)
      {
        sortList = list.OrderBy(item => true);
      }
      else
      {
        sortList = list.Where(item => ((item is TraceFunctionListItemFunction || item is TraceFunctionListItemUnresolved) && item.ContainsCheckedOriginal) || item is TraceFunctionListItemGroup).OrderBy(item => true);
      }

      if (CancellationPending)
      {
        return true;
      }

      foreach (TraceFunctionListItem listItem in sortList)
      {
        if (WriteListRow(listStringWriter, argument, listItem, lastIsGroup, out bool isGroup))
        {
          return true;
        }

        if (CancellationPending)
        {
          return true;
        }

        lastIsGroup = isGroup;
      }

      // If the list ends with a group header, ECU data mode closes it with a line; otherwise the
      // header, which has no rows under it, is removed.
      if (lastIsGroup)
      {
        if (argument.ShowEcuData)
        {
          listStringWriter.AddLine();
        }
        else
        {
          listStringWriter.RemoveLastRow(true);
        }
      }

      return false;
    }

    /// <summary>
    /// Writes one top-level row and its parameters, and reports through isGroup whether the row was
    /// a group header. The return value is WriteSubList's result, which is true only on
    /// cancellation. A non-group row that follows a group header gets a line before it.
    /// </summary>
    protected bool WriteListRow(ListStringWriter listStringWriter, TraceFunctionListWriterArgument argument, TraceFunctionListItem listItem, bool lastIsGroup, out bool isGroup)
    {
      var subListHasErroneousData = false;
      isGroup = false;

      if (listItem is TraceFunctionListItemFunction)
      {
        // Without ECU data, items flagged IsMultiWordNext of a multi-word function are skipped, so
        // that function gets a single row.
        if (argument.ShowEcuData || !((TraceFunctionListItemFunction)listItem).IsMultiWord || !((TraceFunctionListItemFunction)listItem).IsMultiWordNext)
        {
          if (lastIsGroup)
          {
            listStringWriter.AddLine();
          }

          listStringWriter.AddRow(string.Empty, string.Empty, StringWriters.Helpers.MultiWord.ToString(((TraceFunctionListItemFunction)listItem).IsMultiWord), string.Empty, string.Empty, listItem.Keyword,
            BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")",
            StringWriters.Helpers.Mask.ToString(argument.ShowEcuData, ((TraceFunctionListItemFunction)listItem).Mask), Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

          subListHasErroneousData = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<TraceParameterListItem>(), listItem.Length, ((TraceFunctionListItemFunction)listItem).Mask);
        }
      }
      else if (listItem is TraceFunctionListItemMask)
      {
        if (lastIsGroup)
        {
          listStringWriter.AddLine();
        }

        // Items of type TraceFunctionListItemUnknown get the U marker in the second column.
        listStringWriter.AddRow(string.Empty,
          listItem is TraceFunctionListItemUnknown ? StringWriters.Helpers.Unresolved.ToString(true) : string.Empty,
          string.Empty, string.Empty, string.Empty, listItem.Keyword,
          BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")",
          StringWriters.Helpers.Mask.ToString(argument.ShowEcuData, ((TraceFunctionListItemMask)listItem).Mask), Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        subListHasErroneousData = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<TraceParameterListItem>(), listItem.Length, ((TraceFunctionListItemMask)listItem).Mask);
      }
      else if (listItem is TraceFunctionListItemUnresolved)
      {
        if (lastIsGroup)
        {
          listStringWriter.AddLine();
        }

        listStringWriter.AddRow(string.Empty, StringWriters.Helpers.Unresolved.ToString(true), string.Empty, string.Empty, string.Empty, listItem.Keyword, string.Empty, string.Empty, Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        // Unresolved items have no length or mask, so their parameters are listed against 0 and an
        // empty mask.
        subListHasErroneousData = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<TraceParameterListItem>(), 0, new byte[] { });
      }
      else if (listItem is TraceFunctionListItemGroup)
      {
        // A group after other rows is set off by a break. When two groups follow each other
        // without ECU data, the earlier header, which got no rows, is removed.
        if (!lastIsGroup)
        {
          listStringWriter.AddBreak();
        }
        else if (!argument.ShowEcuData)
        {
          listStringWriter.RemoveLastRow(false);
        }

        listStringWriter.AddRow(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, listItem.Keyword, BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")", string.Empty, Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        isGroup = true;
      }

      return subListHasErroneousData;
    }

    /// <summary>
    /// Applies the same three selections as WriteList to parameters. Keyword sort and the view
    /// without ECU data keep only real and unresolved parameters, dropping custom and unoccupied
    /// ones.
    /// </summary>
    protected bool WriteSubList(ListStringWriter listStringWriter, TraceFunctionListWriterArgument argument, System.Collections.Generic.IEnumerable<TraceParameterListItem> list, ushort length, byte[] mask)
    {
      System.Collections.Generic.IEnumerable<TraceParameterListItem> sortList;

      if (argument.SortMode == ListWriter.SortModes.Keyword)
      {
        sortList = list.Where(item => item is TraceParameterListItemParameter || item is TraceParameterListItemUnresolved).OrderBy(item => item.Keyword);
      }
      else if (argument.ShowEcuData)
      {
        sortList = list.OrderBy(item => true);
      }
      else
      {
        sortList = list.Where(item => item is TraceParameterListItemParameter || item is TraceParameterListItemUnresolved).OrderBy(item => true);
      }

      if (CancellationPending)
      {
        return true;
      }

      foreach (TraceParameterListItem listItem in sortList)
      {
        if (WriteSubListRow(listStringWriter, argument, listItem, length, mask))
        {
          return true;
        }

        if (CancellationPending)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Each parameter kind puts its marker in a fixed column. E marks a parameter whose data length
    /// differs from the function length, C marks custom data, U marks unresolved parameters, and S
    /// shows the original checked state. DataRows gives Data and Masked texts per row: row 0 goes
    /// on this sub-row and the rest go through WriteSubListRowData. Always returns false.
    /// </summary>
    protected bool WriteSubListRow(ListStringWriter listStringWriter, TraceFunctionListWriterArgument argument, TraceParameterListItem listItem, ushort length, byte[] mask)
    {
      if (listItem is TraceParameterListItemParameter)
      {
        var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);

        listStringWriter.AddSubRow(Erroneous.ToString(argument.ShowEcuData, !(listItem.Data.Length == length)), string.Empty, string.Empty, string.Empty, Checked.ToString(listItem.CheckedOriginal),
          listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, Translation.ToString(argument.ShowTranslations,listItem.Translation), ((TraceParameterListItemParameter)listItem).Options);

        WriteSubListRowData(listStringWriter, dataRows);
      }
      else if (listItem is TraceParameterListItemCustom)
      {
        var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);

        listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, Custom.ToString(true), Checked.ToString(listItem.CheckedOriginal),
          listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        WriteSubListRowData(listStringWriter, dataRows);
      }
      else if (listItem is TraceParameterListItemUnoccupied)
      {
        var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);

        listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty, Checked.ToString(listItem.CheckedOriginal),
          listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        WriteSubListRowData(listStringWriter, dataRows);
      }
      else if (listItem is TraceParameterListItemUnresolved)
      {
        // Unresolved parameters have empty data and no mask, so DataRows is built without one.
        var dataRows = new DataRows(false, listItem.Data);

        listStringWriter.AddSubRow(string.Empty, StringWriters.Helpers.Unresolved.ToString(true), string.Empty, string.Empty, Checked.ToString(listItem.CheckedOriginal),
          listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

        WriteSubListRowData(listStringWriter, dataRows);
      }

      return false;
    }

    /// <summary>
    /// Adds each row after the first as a sub-row holding only the data and masked columns;
    /// single-row data adds nothing. Always returns false.
    /// </summary>
    protected bool WriteSubListRowData(ListStringWriter listStringWriter, DataRows dataRows)
    {
      if (dataRows.Count > 1)
      {
        for (var row = 1; row < dataRows.Count; row++)
        {
          listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
            string.Empty, dataRows[row].Data, dataRows[row].Masked, string.Empty, string.Empty);
        }
      }

      return false;
    }

    protected override string GetListType(FileWriterArgument argument)
    {
      return "Trace Function";
    }
  }

  public class TraceFunctionListWriterComponent : TraceFunctionListWriter
  {
    public void Write(string path, TraceFunctionList traceFunctionList, SortModes sortMode, string chassis, string module, string traceFilePath, bool showEcuData, bool showOptions, bool showTranslations)
    {
      RunWorker(path, traceFunctionList, sortMode, chassis, module, traceFilePath, showEcuData, showOptions, showTranslations);
    }
  }
}
