/*
 * Reads a trace on a background worker and builds a TraceFunctionList by walking a module's
 * FunctionList against either an FSW/PSW keyword list or a nettodata address list. RunWorker packs
 * the inputs into a TraceFunctionListReaderArgument, OnDoWork passes it to CreateTraceFunctionList
 * on the worker, and the finished list comes back inside a TraceFunctionListReaderResult. When
 * both input lists are given, only the FSW/PSW path runs; when neither is given, no items are
 * added. The strict flags turn leftover unmatched keywords or data into exceptions; otherwise
 * these become unresolved or unknown items. OnBackgroundWorkerPreCompleted then writes a one-line
 * summary or an error to the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ElveBex.Classes.BackgroundWorkers;
using ElveBex.Classes.Functions;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.FswPswNettodatas.Helpers;
using ElveBex.Components.Log;

namespace ElveBex.Classes.TraceFunctions
{
  #region TraceFunctionListReaderArgument
  /// <summary>
  /// Class that is used to pass arguments to the TraceFunctionListReader for preprocessing.
  /// </summary>
  public class TraceFunctionListReaderArgument
    : BackgroundWorkerArgument
  {
    #region FilePath

    /// <summary>
    /// Path of the trace file; it is stored in the new TraceFunctionList and used in the log
    /// messages.
    /// </summary>
    public String FilePath { get; }

    #endregion

    #region FunctionList

    /// <summary>
    /// Source of the items, walked in order; it must not be null, because its chassis name, module
    /// name and coding index are read unconditionally.
    /// </summary>
    public FunctionList FunctionList { get; }

    #endregion

    #region FswPswFunctionList

    /// <summary>
    /// When not null, this selects the keyword-matching path and takes precedence over
    /// NettodataList.
    /// </summary>
    public FswPswFunctionList FswPswFunctionList { get; }

    #endregion

    #region NettodataList

    /// <summary>
    /// Used only when FswPswFunctionList is null; its IsWord must equal that of the trace list
    /// built from the FunctionList, or reading fails.
    /// </summary>
    public NettodataList NettodataList { get; }

    #endregion

    #region StrictFswPswTraceFileReading

    /// <summary>
    /// When true, any FSW/PSW keyword left unmatched after the walk throws instead of adding an
    /// unresolved item; it is also passed to each matched function item.
    /// </summary>
    public Boolean StrictFswPswTraceFileReading { get; }

    #endregion

    #region StrictNettodataTraceFileReading

    /// <summary>
    /// When true, the first nettodata address with bits still unresolved throws instead of
    /// producing unknown items.
    /// </summary>
    public Boolean StrictNettodataTraceFileReading { get; }

    #endregion

    #region Constructor

    public TraceFunctionListReaderArgument(String traceFilePath, FunctionList functionList, FswPswFunctionList fswPswList, NettodataList nettodataList,
      Boolean strictFswPswTraceFileReading, Boolean strictNettodataTraceFileReading)
    {
      FilePath = traceFilePath;
      FunctionList = functionList;
      FswPswFunctionList = fswPswList;
      NettodataList = nettodataList;
      StrictFswPswTraceFileReading = strictFswPswTraceFileReading;
      StrictNettodataTraceFileReading = strictNettodataTraceFileReading;
    } // TraceFunctionListReaderArgument ()

    #endregion
  } // TraceFunctionListReaderArgument
  #endregion

  #region TraceFunctionListReaderResult
  /// <summary>
  /// Class that is used to pass results from the TraceFunctionListReader preprocessing.
  /// </summary>
  public class TraceFunctionListReaderResult
    : BackgroundWorkerResult
  {
    #region TraceFunctionList

    public TraceFunctionList TraceFunctionList { get; set; }

    #endregion
  } // TraceFunctionListReaderResult
  #endregion

  #region TraceFunctionListReader
  /// <summary>
  /// Class for the FunctionList reader.
  /// </summary>
  public class TraceFunctionListReader
    : BackgroundWorkerBase
  {
    #region Load

    /// <summary>
    /// Convenience overload that wraps the inputs in an argument object and starts the base worker
    /// with it.
    /// </summary>
    public void RunWorker(String traceFilePath, FunctionList functionList, FswPswFunctionList fswPswList, NettodataList nettodataList,
      Boolean strictFswPswTraceFileReading, Boolean strictNettodataTraceFileReading)
    {
      RunWorker(new TraceFunctionListReaderArgument(traceFilePath, functionList, fswPswList, nettodataList,
        strictFswPswTraceFileReading, strictNettodataTraceFileReading));
    } // RunWorker ()
    
    /// <summary>
    /// Runs on the worker thread. A true return from CreateTraceFunctionList means cancellation was
    /// seen and becomes e.Cancel; the result object is stored either way, and after an early cancel
    /// it holds a null list.
    /// </summary>
    protected override void OnDoWork(DoWorkEventArgs e)
    {
      TraceFunctionListReaderResult result = new TraceFunctionListReaderResult();
      TraceFunctionListReaderArgument argument = (TraceFunctionListReaderArgument)e.Argument;
      e.Cancel = CreateTraceFunctionList(argument, result);
      e.Result = result;

      // Base trigger
      base.OnDoWork(e);
    } // OnDoWork ()
    
    /// <summary>
    /// Builds the trace list and returns true only when cancelled part-way. Clone is called on both
    /// input lists, and a null list stays null, so the Resolved flags set below go on the objects
    /// that Clone returns.
    /// </summary>
    protected Boolean CreateTraceFunctionList(TraceFunctionListReaderArgument argument, TraceFunctionListReaderResult result)
    {
      FunctionList functionList = argument.FunctionList;
      FswPswFunctionList fswPswList = (FswPswFunctionList)argument.FswPswFunctionList?.Clone();
      NettodataList nettodataList = (NettodataList)argument.NettodataList?.Clone();

      TraceFunctionList traceFunctionList = new TraceFunctionList(functionList.ChassisName, functionList.ModuleName, functionList.ModuleCodingIndex, functionList.PropertyArrayList,
        functionList.MemoryStructure != default(FunctionList.MemoryStructures), nettodataList != null, argument.FilePath);
      // Buffer of data group items seen since the last function; the FSW/PSW branch adds them to
      // the trace list only when the next function falls inside them.
      List<TraceFunctionListItem> lastGroups = new List<TraceFunctionListItem>();

      if (fswPswList != null)
      {
        foreach (FunctionListItem functionListItem in functionList)
        {
          // Cancellation is polled once per item; returning here leaves result.TraceFunctionList
          // null.
          if (CancellationPending)
            return true;

          if (functionListItem is FunctionListItemFunction)
          {
            FswPswFunctionListItem fswPswListItem = fswPswList[functionListItem.Keyword];
            // Buffered groups are flushed before the function is added, so a matching group is
            // added ahead of it; a keyword that finds nothing yields an unchecked item without
            // parameters.
            AddLastGroups(traceFunctionList, functionListItem.Block, functionListItem.Address, functionListItem.Length, ref lastGroups);
            if (fswPswListItem != null)
            {
              // Marking the keyword resolved keeps it out of the unresolved pass below; keywords
              // that match no function stay unresolved.
              fswPswListItem.Resolved = true;
              traceFunctionList.Add(new TraceFunctionListItemFunction(true, (FunctionListItemFunction)functionListItem, fswPswListItem.ParameterList, argument.StrictFswPswTraceFileReading));
            }
            else
              traceFunctionList.Add(new TraceFunctionListItemFunction(false, (FunctionListItemFunction)functionListItem));
          }
          else if (functionListItem is FunctionListItemCodingDataGroup)
            CheckLastGroups(new TraceFunctionListItemCodingDataGroup((FunctionListItemCodingDataGroup)functionListItem), ref lastGroups);
          else if (functionListItem is FunctionListItemManufacturerDataGroup)
            CheckLastGroups(new TraceFunctionListItemManufacturerDataGroup((FunctionListItemManufacturerDataGroup)functionListItem), ref lastGroups);
          else if (functionListItem is FunctionListItemReservedDataGroup)
            CheckLastGroups(new TraceFunctionListItemReservedDataGroup((FunctionListItemReservedDataGroup)functionListItem), ref lastGroups);
        }

        // Each keyword never matched to a function either aborts the whole read in strict mode or
        // is appended as an unresolved item carrying its parameters.
        foreach (FswPswFunctionListItem fswPswListItem in fswPswList.Where(item => !item.Resolved))
        {
          if (argument.StrictFswPswTraceFileReading)
            throw new Exception("Unresolved function keyword \"" + fswPswListItem.FunctionKeyword + "\". Make sure chassis and module match those of the trace file.");

          traceFunctionList.Add(new TraceFunctionListItemUnresolved(fswPswListItem.FunctionKeyword, fswPswListItem.ParameterList));
        }
        traceFunctionList.FixUnresolved();
      }
      else if (nettodataList != null)
      {
        // A mismatch between the trace's word/byte layout and the module's aborts reading before
        // any item is built.
        if (nettodataList.IsWord != traceFunctionList.IsWord)
          throw new Exception("Invalid syntax. Nettodata trace file has " + (nettodataList.IsWord ? "word" : "byte") +
            " values but module expects " + (nettodataList.IsWord ? "byte" : "word") + " values.");

        foreach (FunctionListItem functionListItem in functionList)
        {
          if (CancellationPending)
            return true;

          if (functionListItem is FunctionListItemFunction)
          {
            // GetBytes reads the item's masked bytes from the trace; an empty array adds the item
            // through the constructor without values, otherwise it is added as checked with the
            // values.
            Byte[] values = nettodataList.GetBytes(functionListItem.Block, functionListItem.Address, functionListItem.Length, ((FunctionListItemFunction)functionListItem).Mask);
            traceFunctionList.Add(values.Length != 0 ? new TraceFunctionListItemFunction(true, (FunctionListItemFunction)functionListItem, values, functionList.ChassisName, functionList.ModuleName, functionList.ModuleCodingIndex)
              : new TraceFunctionListItemFunction((FunctionListItemFunction)functionListItem));
          }
          else if (functionListItem is FunctionListItemProperty)
          {
            Byte[] values = nettodataList.GetBytes(functionListItem.Block, functionListItem.Address, functionListItem.Length, ((FunctionListItemProperty)functionListItem).Mask);
            traceFunctionList.Add(values.Length != 0 ? new TraceFunctionListItemProperty(true, (FunctionListItemProperty)functionListItem, values, functionList.ChassisName, functionList.ModuleName, functionList.ModuleCodingIndex)
              : new TraceFunctionListItemProperty((FunctionListItemProperty)functionListItem));
          }
          else if (functionListItem is FunctionListItemUnoccupied)
          {
            Byte[] values = nettodataList.GetBytes(functionListItem.Block, functionListItem.Address, functionListItem.Length, ((FunctionListItemUnoccupied)functionListItem).Mask);
            traceFunctionList.Add(values.Length != 0 ? new TraceFunctionListItemUnoccupied(true, (FunctionListItemUnoccupied)functionListItem, values)
              : new TraceFunctionListItemUnoccupied((FunctionListItemUnoccupied)functionListItem));
          }
          else if (functionListItem is FunctionListItemCodingDataGroup)
            traceFunctionList.Add(new TraceFunctionListItemCodingDataGroup((FunctionListItemCodingDataGroup)functionListItem));
          else if (functionListItem is FunctionListItemManufacturerDataGroup)
            traceFunctionList.Add(new TraceFunctionListItemManufacturerDataGroup((FunctionListItemManufacturerDataGroup)functionListItem));
          else if (functionListItem is FunctionListItemReservedDataGroup)
            traceFunctionList.Add(new TraceFunctionListItemReservedDataGroup((FunctionListItemReservedDataGroup)functionListItem));
        }

        // Visits addresses whose Resolved bits differ from their Mask.
        foreach (NettodataListAddress nettodataListItem in nettodataList.Where(item => item.Resolved != item.Mask))
        {
          if (CancellationPending)
            return true;

          if (argument.StrictNettodataTraceFileReading)
            throw new Exception("Unresolved data in trace file. Make sure chassis and module match those of the trace file.");

          // Splits the combined key into block and address; in word mode the high byte is at
          // address and the low byte at address + 1.
          UInt32 block = Nettodata.Block(nettodataListItem.BlockAddress);
          UInt32 address = Nettodata.Address(nettodataListItem.BlockAddress, nettodataList.IsWord);
          if (nettodataList.IsWord)
          {
            // XOR keeps the bits where Resolved and Mask differ; for example, MaskHigh 0xFF with
            // ResolvedHigh 0x0F gives 0xF0, the upper four bits.
            UnresolvedNettodata(traceFunctionList, block, address, (Byte)(nettodataListItem.ResolvedHigh ^ nettodataListItem.MaskHigh), nettodataListItem.DataHigh);
            address++;
          }
          UnresolvedNettodata(traceFunctionList, block, address, (Byte)(nettodataListItem.ResolvedLow ^ nettodataListItem.MaskLow), nettodataListItem.DataLow);
        }
      }

      result.TraceFunctionList = traceFunctionList;

      // Total number of properties
      Int32 propertiesCount = traceFunctionList.PropertyArrayList.Count;
      // False reports a run that finished without cancellation.
      return false;
    } // CreateTraceFunctionList ()

    /// <summary>
    /// Inserts unknown items for the bits of one trace byte selected by mask, with data ANDed to
    /// those bits. A full mask gives one whole-byte item, a partial mask gives one item per set
    /// bit, and a zero mask adds nothing.
    /// </summary>
    private static void UnresolvedNettodata(TraceFunctionList traceFunctionList, UInt32 block, UInt32 address, Byte mask, Byte data)
    {
      if (mask == Byte.MaxValue)
      {
        traceFunctionList.Insert(new TraceFunctionListItemUnknown(true, block, address, sizeof(Byte),
          new Byte[] { mask }, new Byte[] { (Byte)(data & mask) }));
      }
      else if (mask > 0)
      {
        // Walks the eight bit positions by testing the lowest bit of the shifted mask; for
        // example, mask 0x14 yields items with masks 0x04 and 0x10, each carrying data ANDed with
        // its mask.
        for (Byte shift = 0; shift < sizeof(Byte) * 8; shift++)
        {
          if ((mask & 0x01) != 0)
          {
            Byte singleMask = (Byte)(0x01 << shift);
            traceFunctionList.Insert(new TraceFunctionListItemUnknown(true, block, address, sizeof(Byte),
              new Byte[] { singleMask }, new Byte[] { (Byte)(data & singleMask) }));
          }
          mask >>= 1;
        }
      }
    } // UnresolvedNettodata ()

    /// <summary>
    /// Buffers a data group. The buffer is reset only when the new group differs from the first
    /// buffered one in both block and address, so groups sharing either value with it accumulate.
    /// </summary>
    private static void CheckLastGroups(TraceFunctionListItem traceFunctionListItem, ref List<TraceFunctionListItem> lastGroups)
    {
      if (lastGroups.Count > 0 && lastGroups[0].Block != traceFunctionListItem.Block && lastGroups[0].Address != traceFunctionListItem.Address)
        lastGroups.Clear();
      lastGroups.Add(traceFunctionListItem);
    } // CheckLastGroups ()

    /// <summary>
    /// Adds each buffered group in the same block whose end is at or beyond the function's end,
    /// then empties the buffer, so groups not matched by the very next function are never added.
    /// Example: a group at address 0x10 with length 4 ends at 0x14; a function at 0x10 with length
    /// 2 ends at 0x12 and pulls it in, while one at 0x13 with length 2 ends at 0x15 and does not.
    /// </summary>
    private static void AddLastGroups(TraceFunctionList traceFunctionList, UInt32 block, UInt32 address, UInt16 length, ref List<TraceFunctionListItem> lastGroups)
    {
      foreach (TraceFunctionListItem lastGroup in lastGroups)
      {
        if (block == lastGroup.Block && address + length <= lastGroup.Address + lastGroup.Length)
          traceFunctionList.Add(lastGroup);
      }
      lastGroups.Clear();
    } // AddLastGroups ()

    /// <summary>
    /// Runs when the worker completes, before the base completion handling. It folds the checked,
    /// unresolved and erroneous counts into one log line, and any unresolved or erroneous count
    /// raises the severity from Info to Warning.
    /// </summary>
    protected override void OnBackgroundWorkerPreCompleted(BackgroundWorkerCompletedEventArgs e)
    {
      TraceFunctionListReaderResult result = e.Result as TraceFunctionListReaderResult;

      if (result != null)
      {
        if (result.TraceFunctionList.Count > 0)
        {
          TraceFunctionListReaderArgument argument = (TraceFunctionListReaderArgument)e.Argument;

          Int32 erroneous = result.TraceFunctionList.CountCheckedErroneousParameters;
          Int32 unresolvedFunctions = result.TraceFunctionList.CountUnresolvedFunctions + result.TraceFunctionList.CountUnknownFunctions;
          Int32 unresolvedParameters = 0;
          // Unresolved parameters are counted only when the read used an FSW/PSW list.
          if (argument.FswPswFunctionList != null)
            unresolvedParameters = result.TraceFunctionList.CountUnresolvedParameters;

          StringEnumeration stringEnumeration = new StringEnumeration();
          stringEnumeration.Add(result.TraceFunctionList.CountCheckedFunctions, "function", false);
          stringEnumeration.Add(result.TraceFunctionList.CountCheckedProperties, "property", "properties", false);
          stringEnumeration.Add(result.TraceFunctionList.CountCheckedUnoccupied, "unoccupied block", false);
          stringEnumeration.Add(unresolvedFunctions, "unresolved function", false);
          stringEnumeration.Add(unresolvedParameters, "unresolved parameter", false);
          stringEnumeration.Add(erroneous, "erroneous parameter", false);

          // When the enumeration holds no entries, a plain Info line without counts is logged
          // instead.
          if (stringEnumeration.Count > 0)
            LogAppendLine(String.Format("Loaded trace file \"{0}\" with {1}.", Path.GetFileName(result.TraceFunctionList.FilePath), stringEnumeration), (erroneous > 0 || unresolvedFunctions > 0 || unresolvedParameters > 0) ? LogSeverity.Warning : LogSeverity.Info);
          else
            LogAppendLine("Loaded trace file \"" + Path.GetFileName(result.TraceFunctionList.FilePath) + "\".", LogSeverity.Info);
        }
        else
          LogAppendLine("No trace functions found in \"" + Path.GetFileName(result.TraceFunctionList.FilePath) + "\".", LogSeverity.Warning);
      }
      else if (e.Exception != null)
        LogAppendLine("An error occurred while reading \"" + ((TraceFunctionListReaderArgument)e.Argument).FilePath + "\": " + e.ExceptionMessage, LogSeverity.Error);

      // Base trigger
      base.OnBackgroundWorkerPreCompleted(e);
    } // OnBackgroundWorkerPreCompleted ()
    #endregion
  } // TraceFunctionListReader
  #endregion
}
