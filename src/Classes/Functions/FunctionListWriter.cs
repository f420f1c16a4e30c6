/*
 * Writes a function list to a text file as an aligned table, with one row per function, mask or
 * group entry and sub-rows for its parameters' data and masked bytes. WriteText sets up the
 * columns and headers, and WriteList chooses and orders the entries. WriteListRow renders one
 * entry and reports whether it was a group heading, while WriteSubList and WriteSubListRow render
 * the parameters. Each stage polls CancellationPending and returns true once it is set, so
 * WriteText returns without writing the table.
 */
namespace ElveBex.Classes.Functions
{
    using System.IO;
    using System.Linq;
    using BackgroundWorkers;
    using FileWriters;
    using StringWriters;
    using StringWriters.Helpers;
    using Translations;

    public class FunctionListWriter : NestedListWriter
    {
        /// <summary>
        /// Supplies the result object the base writer fills in for this list type.
        /// </summary>
        protected override FileWriterResult Result()
        {
            return new FunctionListWriterResult();
        }

        /// <summary>
        /// Wraps the loose settings in a FunctionListWriterArgument so WriteText can cast its
        /// argument back to that type.
        /// </summary>
        public void RunWorker(string path, FunctionList functionList, ListWriter.SortModes sortMode, string chassis, string module, bool showEcuData, bool showOptions, bool showTranslations)
        {
            RunWorker(new FunctionListWriterArgument(path, functionList, sortMode, chassis, module, showEcuData, showOptions, showTranslations));
        }

        protected override bool WriteText(StreamWriter streamWriter, FileWriterArgument argument, FileWriterResult result)
        {
            FunctionListWriterArgument argument2 = (FunctionListWriterArgument)argument;

            // The base header is written first; the two blank lines separate it from the table.
            base.WriteText(streamWriter, argument, result);

            streamWriter.WriteLine();
            streamWriter.WriteLine();

            // Seven columns: erroneous flag, multi-word flag, keyword, address and length, mask,
            // translation and options. The first two appear only with ECU data shown and at least
            // one erroneous parameter or multi-word function respectively. The keyword column is
            // always shown, and the options column needs both ShowOptions and a list that has
            // options.
            bool[] visibilities = new[] { argument2.ShowEcuData && argument2.FunctionList.CountErroneousParameters > 0, argument2.ShowEcuData && argument2.FunctionList.CountMultiWordFunctions > 0, true, argument2.ShowEcuData, argument2.ShowEcuData, argument2.ShowTranslations, argument2.ShowOptions && argument2.FunctionList.HasOptions };
            // Only the keyword, address, mask and translation columns are left-aligned.
            bool[] leftAligns = new[] { false, false, true, true, true, true, false };
            ListStringWriter listStringWriter = new ListStringWriter(visibilities, leftAligns, 2);

            // The header row labels the entry columns, and the sub-row below it labels the
            // matching parameter columns.
            listStringWriter.AddRow("E".ToUpperInvariant(), "M".ToUpperInvariant(), GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant(), "Address (Length)".ToUpperInvariant(), "Mask".ToUpperInvariant(), GetKeywordListType(ListWriter.KeywordListTypes.Fsw).ToUpperInvariant() + " TRANSLATION", "Options".ToUpperInvariant());
            listStringWriter.AddSubRow(string.Empty, string.Empty, GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant(), "Data".ToUpperInvariant(), "Masked".ToUpperInvariant(), GetKeywordListType(ListWriter.KeywordListTypes.Psw).ToUpperInvariant() + " TRANSLATION", string.Empty);
            listStringWriter.AddLine();

            // On cancellation nothing from the table reaches the stream, and true is passed up.
            if (WriteList(listStringWriter, argument2, argument2.FunctionList))
            {
                return true;
            }

            streamWriter.Write(listStringWriter.ToString());

            return false;
        }

        protected bool WriteList(ListStringWriter listStringWriter, FunctionListWriterArgument argument, FunctionList list)
        {
            bool isgroup = false;

            // Keyword sort keeps only functions, ordered by keyword. Otherwise OrderBy on a
            // constant key keeps the list's own order because OrderBy is stable; with ECU data
            // every item is kept, and without it only functions and groups, so mask entries are
            // dropped.
            System.Linq.IOrderedEnumerable<FunctionListItem> orderedEnumerable = argument.SortMode == ListWriter.SortModes.Keyword ? list.Where(item => item is FunctionListItemFunction).OrderBy(item => item.Keyword) : argument.ShowEcuData ? list.OrderBy(item => true) : list.Where(item => (item is FunctionListItemFunction) || (item is FunctionListItemGroup)).OrderBy(item => true);

            if (CancellationPending)
            {
                return true;
            }

            foreach (FunctionListItem functionListItem in orderedEnumerable)
            {
                // isgroup carries the previous row's group status into the next call so group
                // headings can be separated or collapsed.
                if (WriteListRow(listStringWriter, argument, functionListItem, isgroup, out isgroup))
                {
                    return true;
                }

                if (CancellationPending)
                {
                    return true;
                }
            }

            // A trailing group heading is closed with a line when ECU data is shown, otherwise
            // removed, because without ECU data a group followed by nothing has no visible
            // content.
            if (isgroup)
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
        /// Returns true only when the parameter sub-list was cancelled. isgroup is set only for
        /// group entries, so the caller knows what the next row follows.
        /// </summary>
        protected bool WriteListRow(ListStringWriter listStringWriter, FunctionListWriterArgument argument, FunctionListItem listitem, bool lastisgroup, out bool isgroup)
        {
            bool write = false;

            isgroup = false;

            if (listitem is FunctionListItemFunction)
            {
                // Without ECU data, a multi-word function with IsMultiWordNext set is skipped; all
                // others are written. With ECU data every function row appears.
                if (argument.ShowEcuData || ((!((FunctionListItemFunction)listitem).IsMultiWord) || (!((FunctionListItemFunction)listitem).IsMultiWordNext)))
                {
                    // A row following a group heading is separated from it by a line.
                    if (lastisgroup)
                    {
                        listStringWriter.AddLine();
                    }

                    listStringWriter.AddRow(string.Empty,
                                            StringWriters.Helpers.MultiWord.ToString(((FunctionListItemFunction)listitem).IsMultiWord),
                                            listitem.Keyword,
                                            StringWriters.Helpers.BlockAddress.ToString(argument.ShowEcuData, listitem.Block, listitem.Address) + " (" + StringWriters.Helpers.Length.ToString(argument.ShowEcuData, listitem.Length) + ")",
                                            StringWriters.Helpers.Mask.ToString(argument.ShowEcuData, ((FunctionListItemFunction)listitem).Mask),
                                            StringWriters.Helpers.Translation.ToString(argument.ShowTranslations, listitem.Translation),
                                            string.Empty);

                    // Parameters are checked against this function's length and masked with its
                    // mask.
                    write = WriteSubList(listStringWriter, argument, listitem.Nodes, listitem.Length, ((FunctionListItemFunction)listitem).Mask);
                }
            }
            else if (listitem is FunctionListItemMask)
            {
                // Mask entries only get here in list-order mode with ECU data shown, because the
                // other orderings filter them out.
                if (lastisgroup)
                {
                    listStringWriter.AddLine();
                }

                listStringWriter.AddRow(string.Empty,
                                        string.Empty,
                                        listitem.Keyword,
                                        StringWriters.Helpers.BlockAddress.ToString(argument.ShowEcuData, listitem.Block, listitem.Address) + " (" + StringWriters.Helpers.Length.ToString(argument.ShowEcuData, listitem.Length) + ")",
                                        StringWriters.Helpers.Mask.ToString(argument.ShowEcuData, ((FunctionListItemMask)listitem).Mask),
                                        StringWriters.Helpers.Translation.ToString(argument.ShowTranslations, listitem.Translation),
                                        string.Empty);

                write = WriteSubList(listStringWriter, argument, listitem.Nodes, listitem.Length, ((FunctionListItemMask)listitem).Mask);
            }
            else if (listitem is FunctionListItemGroup)
            {
                // A break separates a new group from the preceding non-group rows. When two groups
                // are adjacent and ECU data is hidden, the earlier, empty heading is removed
                // instead.
                if (!lastisgroup)
                {
                    listStringWriter.AddBreak();
                }
                else
                {
                    if (!argument.ShowEcuData)
                    {
                        listStringWriter.RemoveLastRow(false);
                    }
                }

                listStringWriter.AddRow(string.Empty, string.Empty, listitem.Keyword, StringWriters.Helpers.BlockAddress.ToString(argument.ShowEcuData, listitem.Block, listitem.Address) + " (" + StringWriters.Helpers.Length.ToString(argument.ShowEcuData, listitem.Length) + ")", string.Empty, StringWriters.Helpers.Translation.ToString(argument.ShowTranslations, listitem.Translation), string.Empty);

                isgroup = true;
            }

            return write;
        }

        /// <summary>
        /// Every node is cast to ParameterListItem, so a node of any other type makes the
        /// enumeration throw InvalidCastException.
        /// </summary>
        protected bool WriteSubList(ListStringWriter listStringWriter, FunctionListWriterArgument argument, Components.TraceEditor.TraceTreeNodeCollection list, ushort length, byte[] mask)
        {
            // As in WriteList, keyword sort orders by keyword, and the constant key keeps node
            // order.
            System.Linq.IOrderedEnumerable<ParameterListItem> orderedEnumerable = argument.SortMode == ListWriter.SortModes.Keyword ? list.Cast<ParameterListItem>().OrderBy(item => item.Keyword) : list.Cast<ParameterListItem>().OrderBy(item => true);

            if (CancellationPending)
            {
                return true;
            }

            foreach (ParameterListItem parameterListItem in orderedEnumerable)
            {
                if (WriteSubListRow(listStringWriter, argument, parameterListItem, length, mask))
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

        protected bool WriteSubListRow(ListStringWriter listStringWriter, FunctionListWriterArgument argument, ParameterListItem listItem, ushort length, byte[] mask)
        {
            if (listItem is ParameterListItemParameter)
            {
                // DataRows splits the data into display rows; row 0 shares the line with the
                // keyword and later rows follow as extra sub-rows.
                DataRows dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);

                // The erroneous flag is raised when the parameter's data length differs from the
                // owning entry's length, for example 3 bytes under a 2-byte function.
                listStringWriter.AddSubRow(StringWriters.Helpers.Erroneous.ToString(argument.ShowEcuData, listItem.Data.Length != length), string.Empty, listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, StringWriters.Helpers.Translation.ToString(argument.ShowTranslations, listItem.Translation), ((ParameterListItemParameter)listItem).Options);

                WriteSubListRowData(listStringWriter, dataRows);
            }
            else if (listItem is ParameterListItemUnoccupied)
            {
                DataRows dataRows = new DataRows(argument.ShowEcuData, listItem.Data, mask);

                listStringWriter.AddSubRow(string.Empty, string.Empty, listItem.Keyword, dataRows[0].Data, dataRows[0].Masked, StringWriters.Helpers.Translation.ToString(argument.ShowTranslations, listItem.Translation), string.Empty);

                WriteSubListRowData(listStringWriter, dataRows);
            }

            // Returns false in every case; only WriteSubList's own polling reports cancellation.
            return false;
        }

        protected bool WriteSubListRowData(ListStringWriter listStringWriter, DataRows dataRows)
        {
            if (dataRows.Count > 1)
            {
                // Continuation rows fill only the data and masked columns, leaving keyword and
                // translation blank.
                for (int i = 1; i < dataRows.Count; i++)
                {
                    listStringWriter.AddSubRow(string.Empty, string.Empty, string.Empty, dataRows[i].Data, dataRows[i].Masked, string.Empty, string.Empty);
                }
            }

            return false;
        }

        /// <summary>
        /// Label the base writer uses for this list type.
        /// </summary>
        protected override string GetListType(FileWriterArgument argument)
        {
            return "Module Function";
        }
    }
}
