/*
 * Writes the differences between two trace files as a text table of functions with their
 * parameters nested below. WriteText writes the base header and the two trace file lines, picks
 * which of the eleven columns to show from the options and the list's counts, and adds the header
 * rows. WriteList then filters and orders the top-level items and WriteListRow writes each one as
 * a row. WriteSubList and WriteSubListRow add the parameter sub-rows, and WriteSubListRowData adds
 * continuation rows for extra data lines. Each step returns true once cancellation is pending, and
 * WriteText then stops before writing the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ElveBex.Classes.FileWriters;
using ElveBex.Classes.StringWriters;
using ElveBex.Classes.StringWriters.Helpers;

namespace ElveBex.Classes.Differences
{
    /// <summary>
    /// Carries the difference list together with the nested-list writer options; RunWorker builds
    /// it and WriteText casts back to it.
    /// </summary>
    public class DifferenceFunctionListWriterArgument : NestedListWriterArgument
    {
        #region Properties
        public DifferenceFunctionList DifferenceFunctionList { get; private set; }
        #endregion

        #region Constructors
        public DifferenceFunctionListWriterArgument(string path, DifferenceFunctionList differenceFunctionList, ListWriter.SortModes sortMode,
                                                    string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
            : base(path, sortMode, chassis, module, showEcuData, showOptions, showTranslations)
        {
            DifferenceFunctionList = differenceFunctionList;
        }
        #endregion
    }

    /// <summary>
    /// Adds nothing to the base result; only its type differs.
    /// </summary>
    public class DifferenceFunctionListWriterResult : NestedListWriterResult
    { }

    public class DifferenceFunctionListWriter : NestedListWriter
    {
        #region Methods - Public - Results
        /// <summary>
        /// Creates the result object of each write as the difference-specific type.
        /// </summary>
        protected override FileWriterResult Result()
        {
            return new DifferenceFunctionListWriterResult();
        }
        #endregion

        #region Methods - Public - Run Worker
        /// <summary>
        /// Packs the options into a DifferenceFunctionListWriterArgument and hands it to the base
        /// RunWorker.
        /// </summary>
        public void RunWorker(string path, DifferenceFunctionList differenceFunctionList, ListWriter.SortModes sortMode,
                              string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
        {
            RunWorker(new DifferenceFunctionListWriterArgument(path, differenceFunctionList, sortMode, chassis, module, showEcuData, showOptions, showTranslations));
        }
        #endregion

        #region Methods - Protected - Write Text File
        protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
        {
            // Throws an InvalidCastException for any other argument type; the RunWorker overload
            // above passes this type.
            var differenceArgument = (DifferenceFunctionListWriterArgument)argument;
            // The base header is written first, so the trace file lines follow it.
            base.WriteText(streamWriter, argument, result);
            // Each trace file line gives the quoted path and whether that file was read as
            // Nettodata or as FSW/PSW data.
            streamWriter.WriteLine(GetListProperty("Trace file 1", "\"" + differenceArgument.DifferenceFunctionList.FilePath1 + "\" (" + (differenceArgument.DifferenceFunctionList.Nettodata1 ? "Nettodata" : "FSW/PSW") + ")"));
            streamWriter.WriteLine(GetListProperty("Trace file 2", "\"" + differenceArgument.DifferenceFunctionList.FilePath2 + "\" (" + (differenceArgument.DifferenceFunctionList.Nettodata2 ? "Nettodata" : "FSW/PSW") + ")"));
            // Columns by index: 0 erroneous, 1 unresolved, 2 multi-word, 3 custom, 4 and 5 the
            // checked state in files 1 and 2, 6 keyword, 7 address or data, 8 mask or masked data,
            // 9 translation, 10 options. Columns 4 to 6 start visible and are not changed below.
            var visibleColumns = new[] { false, false, false, false, true, true, true, false, false, false, false };
            visibleColumns[0] = differenceArgument.ShowEcuData && (differenceArgument.DifferenceFunctionList.CountErroneousParameters > 0);
            // Unresolved functions and parameters show this column in every mode. Unknown
            // functions count only with ECU data on, the only setting under which WriteList can
            // list mask items.
            visibleColumns[1] = differenceArgument.DifferenceFunctionList.CountUnresolvedFunctions > 0 || differenceArgument.DifferenceFunctionList.CountUnresolvedParameters > 0 || (differenceArgument.ShowEcuData && differenceArgument.DifferenceFunctionList.CountUnknownFunctions > 0);
            visibleColumns[2] = differenceArgument.ShowEcuData && (differenceArgument.DifferenceFunctionList.CountMultiWordFunctions > 0);
            // Custom parameters get a column only when ECU data is shown and at least one of the
            // two files is Nettodata.
            visibleColumns[3] = differenceArgument.ShowEcuData && (((differenceArgument.DifferenceFunctionList.Nettodata1 || differenceArgument.DifferenceFunctionList.Nettodata2)) && differenceArgument.DifferenceFunctionList.CountCustomParameters > 0);
            visibleColumns[7] = differenceArgument.ShowEcuData;
            visibleColumns[8] = differenceArgument.ShowEcuData;
            visibleColumns[9] = differenceArgument.ShowTranslations;
            // Options appear only when requested and the list has any.
            visibleColumns[10] = differenceArgument.ShowOptions && differenceArgument.DifferenceFunctionList.HasOptions;
            var listStringWriter = new ListStringWriter(visibleColumns, new[] { false, false, false, false, false, false, true, true, true, true, false }, 6);

            // The header row labels the function columns and the sub-row below it labels the
            // parameter columns, matching the row and sub-row layout written for each item.
            listStringWriter.AddRow("E".ToUpperInvariant(), "U".ToUpperInvariant(), "M".ToUpperInvariant(), "C".ToUpperInvariant(), "1".ToUpperInvariant(), "2".ToUpperInvariant(),
                     GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant(), "Address (Length)".ToUpperInvariant(), "Mask".ToUpperInvariant(),
                     GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant() + " TRANSLATION", "Options".ToUpperInvariant());
            listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                        GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant(), "Data".ToUpperInvariant(), "Masked".ToUpperInvariant(),
                        GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant() + " TRANSLATION", string.Empty);
            listStringWriter.AddLine();

            bool differences;
            // A true return means cancellation; WriteText then returns true without writing the
            // Differences line or the table.
            if (WriteList(listStringWriter, differenceArgument, differenceArgument.DifferenceFunctionList, out differences)) return true;
            // Example: with ECU data off and list order, a list holding only a group and a mask
            // item keeps just the group. Differences therefore stays false, but Count is 2, so the
            // line reads "Yes (in control unit data)".
            streamWriter.WriteLine(GetListProperty("Differences", differences ? "Yes" : (differenceArgument.DifferenceFunctionList.Count > 0 ? "Yes (in control unit data)" : "No")));
            streamWriter.WriteLine();
            streamWriter.WriteLine();
            streamWriter.Write(listStringWriter.ToString());
            return false;
        }

        /// <summary>
        /// Writes the top-level rows and sets differences when any written item counts as one;
        /// returns true when cancelled.
        /// </summary>
        protected bool WriteList(ListStringWriter listStringWriter, DifferenceFunctionListWriterArgument argument, DifferenceFunctionList list, out bool differences)
        {
            differences = false;
            var lastIsGroup = false;
            IOrderedEnumerable<DifferenceFunctionListItem> items;
            // Keyword order keeps only function and unresolved items with a checked parameter in
            // either file, sorted by keyword. With ECU data every item stays in list order.
            // Otherwise the checked functions and unresolved items plus all groups stay in list
            // order. OrderBy on a constant key is stable, so it keeps list order while giving the
            // same ordered type.
            if (argument.SortMode == ListWriter.SortModes.Keyword)
                items = list.Where(item => (item is DifferenceFunctionListItemFunction || item is DifferenceFunctionListItemUnresolved) && (item.ContainsChecked1 || item.ContainsChecked2)).OrderBy(item => item.Keyword);
            else if (argument.ShowEcuData)
                items = list.OrderBy(item => true);
            else
                items = list.Where(item => (((item is DifferenceFunctionListItemFunction || item is DifferenceFunctionListItemUnresolved) && (item.ContainsChecked1 || item.ContainsChecked2)) || (item is DifferenceFunctionListItemGroup))).OrderBy(item => true);
            if (CancellationPending) return true;
            foreach (var item in items)
            {
                // With ECU data any written item counts, groups included; otherwise only non-group
                // items do.
                if (argument.ShowEcuData || !(item is DifferenceFunctionListItemGroup)) differences = true;
                bool isGroup;
                if (WriteListRow(listStringWriter, argument, item, lastIsGroup, out isGroup)) return true;
                if (CancellationPending) return true;
                // Records whether the row just written was a group heading; WriteListRow uses this
                // for spacing and for dropping empty groups.
                lastIsGroup = isGroup;
            }
            // A group at the end has no members: with ECU data it is closed with a line, otherwise
            // its heading row is removed.
            if (lastIsGroup)
            {
                if (argument.ShowEcuData) listStringWriter.AddLine();
                else listStringWriter.RemoveLastRow(true);
            }
            return false;
        }

        /// <summary>
        /// Writes one top-level row and its parameter sub-rows according to the item type. It
        /// reports through isGroup whether a group heading was written and returns true when the
        /// sub-list was cancelled.
        /// </summary>
        protected bool WriteListRow(ListStringWriter listStringWriter, DifferenceFunctionListWriterArgument argument, DifferenceFunctionListItem listItem, bool lastIsGroup, out bool isGroup)
        {
            var cancelled = false;
            isGroup = false;
            if (listItem is DifferenceFunctionListItemFunction)
            {
                // Without ECU data the continuation words of a multi-word function are skipped, so
                // only its first word is written; with ECU data each word gets its own row.
                if (argument.ShowEcuData || !((DifferenceFunctionListItemFunction)listItem).IsMultiWord || !((DifferenceFunctionListItemFunction)listItem).IsMultiWordNext)
                {
                    // A line separates a preceding group heading from the first item under it.
                    if (lastIsGroup) listStringWriter.AddLine();
                    listStringWriter.AddRow(string.Empty, string.Empty,
                                            MultiWord.ToString(((DifferenceFunctionListItemFunction)listItem).IsMultiWord), string.Empty, string.Empty, string.Empty,
                                            listItem.Keyword,
                                            BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")",
                                            Mask.ToString(argument.ShowEcuData, ((DifferenceFunctionListItemFunction)listItem).Mask),
                                            Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                    cancelled = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<DifferenceParameterListItem>(), listItem.Length, ((DifferenceFunctionListItemFunction)listItem).Mask);
                }
            }
            else if (listItem is DifferenceFunctionListItemMask)
            {
                if (lastIsGroup) listStringWriter.AddLine();
                // Unknown items are flagged in the unresolved column.
                listStringWriter.AddRow(string.Empty, listItem is DifferenceFunctionListItemUnknown ? Unresolved.ToString(true) : string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                        listItem.Keyword,
                                        BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")",
                                        Mask.ToString(argument.ShowEcuData, ((DifferenceFunctionListItemMask)listItem).Mask),
                                        Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                cancelled = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<DifferenceParameterListItem>(), listItem.Length, ((DifferenceFunctionListItemMask)listItem).Mask);
            }
            else if (listItem is DifferenceFunctionListItemUnresolved)
            {
                if (lastIsGroup) listStringWriter.AddLine();
                listStringWriter.AddRow(string.Empty, Unresolved.ToString(true), string.Empty, string.Empty, string.Empty, string.Empty,
                                        listItem.Keyword,
                                        string.Empty, string.Empty,
                                        Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                // Unresolved functions have no address or mask, so their sub-rows get length 0 and
                // an empty mask.
                cancelled = WriteSubList(listStringWriter, argument, listItem.Nodes.Cast<DifferenceParameterListItem>(), 0, new byte[0]);
            }
            else if (listItem is DifferenceFunctionListItemGroup)
            {
                // A break opens a group that follows other rows. A group directly after another
                // means the previous one was empty, so without ECU data its heading is removed
                // before this one is added.
                if (!lastIsGroup) listStringWriter.AddBreak();
                else if (!argument.ShowEcuData) listStringWriter.RemoveLastRow(false);
                listStringWriter.AddRow(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                        listItem.Keyword,
                                        BlockAddress.ToString(argument.ShowEcuData, listItem.Block, listItem.Address) + " (" + Length.ToString(argument.ShowEcuData, listItem.Length) + ")",
                                        string.Empty,
                                        Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                isGroup = true;
            }
            // Only sub-list cancellation is reported; group rows write no sub-rows.
            return cancelled;
        }

        /// <summary>
        /// Filters and orders one function's parameters like WriteList, but without the checked
        /// filter. Keyword order, and list order without ECU data, keep only parameter and
        /// unresolved items; list order with ECU data keeps every item, custom and unoccupied
        /// included.
        /// </summary>
        protected bool WriteSubList(ListStringWriter listStringWriter, DifferenceFunctionListWriterArgument argument, IEnumerable<DifferenceParameterListItem> list, ushort length, byte[] mask)
        {
            IOrderedEnumerable<DifferenceParameterListItem> items;
            if (argument.SortMode == ListWriter.SortModes.Keyword)
                items = list.Where(item => (item is DifferenceParameterListItemParameter || item is DifferenceParameterListItemUnresolved)).OrderBy(item => item.Keyword);
            else if (argument.ShowEcuData)
                items = list.OrderBy(item => true);
            else
                items = list.Where(item => (item is DifferenceParameterListItemParameter || item is DifferenceParameterListItemUnresolved)).OrderBy(item => true);
            if (CancellationPending) return true;
            foreach (var item in items)
            {
                // Length and mask belong to the owning function; they mask the data and flag
                // parameters of the wrong length.
                if (WriteSubListRow(listStringWriter, argument, item, length, mask)) return true;
                if (CancellationPending) return true;
            }
            return false;
        }

        /// <summary>
        /// Writes one parameter sub-row by item type; the first data row fills the sub-row and any
        /// further rows follow as continuation sub-rows. Returns false in every branch, so only the
        /// callers detect cancellation.
        /// </summary>
        protected bool WriteSubListRow(ListStringWriter listStringWriter, DifferenceFunctionListWriterArgument argument, DifferenceParameterListItem listItem, ushort length, byte[] mask)
        {
            if (listItem is DifferenceParameterListItemParameter)
            {
                var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);
                // The erroneous column compares the parameter's data length with the function's
                // length, e.g. 2 data bytes under a function of length 1 give a mismatch.
                listStringWriter.AddSubRow(Erroneous.ToString(argument.ShowEcuData, listItem.Data.Length != length), string.Empty, string.Empty, string.Empty,
                                           Checked.ToString(listItem.Checked1), Checked.ToString(listItem.Checked2),
                                           listItem.Keyword,
                                           dataRows[0].Data, dataRows[0].Masked,
                                           Translation.ToString(argument.ShowTranslations, listItem.Translation), ((DifferenceParameterListItemParameter)listItem).Options);
                WriteSubListRowData(listStringWriter, dataRows);
            }
            else if (listItem is DifferenceParameterListItemCustom)
            {
                var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);
                listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, Custom.ToString(true),
                                           Checked.ToString(listItem.Checked1), Checked.ToString(listItem.Checked2),
                                           listItem.Keyword,
                                           dataRows[0].Data, dataRows[0].Masked,
                                           Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                WriteSubListRowData(listStringWriter, dataRows);
            }
            else if (listItem is DifferenceParameterListItemUnoccupied)
            {
                var dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);
                listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty,
                                           Checked.ToString(listItem.Checked1), Checked.ToString(listItem.Checked2),
                                           listItem.Keyword,
                                           dataRows[0].Data, dataRows[0].Masked,
                                           Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                WriteSubListRowData(listStringWriter, dataRows);
            }
            else if (listItem is DifferenceParameterListItemUnresolved)
            {
                // Unresolved parameters build their data rows with ECU data off and no mask,
                // whatever the argument says.
                var dataRows = new DataRows(false, listItem.Data);
                listStringWriter.AddSubRow(string.Empty, Unresolved.ToString(true), string.Empty, string.Empty,
                                           Checked.ToString(listItem.Checked1), Checked.ToString(listItem.Checked2),
                                           listItem.Keyword,
                                           dataRows[0].Data, dataRows[0].Masked,
                                           Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);
                WriteSubListRowData(listStringWriter, dataRows);
            }
            return false;
        }

        /// <summary>
        /// Adds one continuation sub-row per data row after the first, filling only the data and
        /// masked columns; e.g. 3 data rows give 2 extra sub-rows.
        /// </summary>
        protected bool WriteSubListRowData(ListStringWriter listStringWriter, DataRows dataRows)
        {
            if (dataRows.Count > 1)
            {
                for (var i = 1; i < dataRows.Count; i++)
                {
                    listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, string.Empty,
                                               string.Empty, string.Empty,
                                               string.Empty,
                                               dataRows[i].Data, dataRows[i].Masked,
                                               string.Empty, string.Empty);
                }
            }
            return false;
        }

        protected override string GetListType(FileWriterArgument argument)
        {
            // Report type name returned to the base writer.
            return "Trace Difference";
        }
        #endregion
    }
}
