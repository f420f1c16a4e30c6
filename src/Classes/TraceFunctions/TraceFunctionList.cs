/*
 * Holds the trace view's function entries as an ordered list and enforces rules that span several
 * entries. Function entries arrive through Add, which pairs two entries sharing an identifier as a
 * multi-word pair and aligns their checked parameters through CheckMultiWord. Mask entries arrive
 * through Insert, which places them by block, address and first mask byte. FixUnresolved moves
 * unresolved entries to the front. The Count and Has properties run their LINQ queries on every
 * read, so they reflect changes made after adding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElveBex.Classes.Formulas;
using ElveBex.Components.TraceEditor;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Functions.PropertyArrays;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionList : List<TraceFunctionListItem>
    {
        /// <summary>
        /// These context values are passed once to the constructor and only read afterwards; no
        /// member of this list uses them itself.
        /// </summary>
        public string ChassisName { get; }
        public string ModuleName { get; }
        public int ModuleCodingIndex { get; }
        public PropertyArrayList PropertyArrayList { get; }
        public bool IsWord { get; }
        public bool IsNettodata { get; }
        public string FilePath { get; }

        /// <summary>
        /// Looks up by identifier rather than position and returns the first entry with that
        /// Identifier, or null when none matches. A ushort argument selects this indexer, while an
        /// int argument selects List's positional indexer, so a cast changes which one runs.
        /// </summary>
        public TraceFunctionListItem this[ushort identifier] =>
            this.FirstOrDefault(function => function.Identifier == identifier);

        //#########################################
        //# Constructor TraceFunctionList
        //#########################################

        public TraceFunctionList(string chassisName, string moduleName, int moduleCodingIndex, PropertyArrayList propertyArrayList, bool isWord, bool isNettodata, string filePath)
        {
            ChassisName = chassisName;
            ModuleName = moduleName;
            ModuleCodingIndex = moduleCodingIndex;
            PropertyArrayList = propertyArrayList;
            IsWord = isWord;
            IsNettodata = isNettodata;
            FilePath = filePath;
        }

        //#########################################
        //# Public members TraceFunctionList
        //#########################################

        public void Add(TraceFunctionListItemFunction item)
        {
            // Entries whose keyword is "NICHT_BELEGT" skip the pairing check and are appended
            // unchanged.
            if (item.Keyword != "NICHT_BELEGT")
            {
                // The as-cast yields null when the first entry with this identifier is not a
                // function entry, so only function entries get paired; when several entries share
                // the identifier, the earliest one is the partner.
                TraceFunctionListItemFunction addressedTraceFunction = this[item.Identifier] as TraceFunctionListItemFunction;

                if (addressedTraceFunction != null)
                {
                    // Both halves are flagged, which is why CountMultiWordFunctions halves its
                    // count; IsMultiWordNext marks the later half. Setting IsMultiWord also
                    // recolors each entry.
                    addressedTraceFunction.IsMultiWord = true;
                    item.IsMultiWord = true;
                    item.IsMultiWordNext = true;

                    //check multiword
                    CheckMultiWord(item.Nodes, addressedTraceFunction.Nodes);
                }
            }

            // The item is appended whether or not it was paired. This overload is chosen only when
            // the argument's static type is TraceFunctionListItemFunction; otherwise List.Add runs
            // without the pairing check.
            base.Add(item);
        }

        public void Insert(TraceFunctionListItemMask item)
        {
            // Assumes the list is already ordered by Block, then Address. If no break occurs, the
            // index ends at Count, which is 0 on an empty list, so the item is appended.
            int index = 0;

            foreach (TraceFunctionListItem traceFunctionListItem in this)
            {
                if (traceFunctionListItem.Block == item.Block)
                {
                    if (traceFunctionListItem.Address == item.Address)
                    {
                        // At equal block and address, the new mask goes before the first mask
                        // entry with a smaller first mask byte, which keeps descending Mask[0]
                        // order; non-mask entries at that address are passed over. Example:
                        // existing masks 0xF0 then 0x0F and new 0x30. 0xF0 is not smaller, so the
                        // index becomes 1; 0x0F is smaller, so the scan stops and the item is
                        // inserted at 1.
                        if (traceFunctionListItem is TraceFunctionListItemMask && ((TraceFunctionListItemMask)traceFunctionListItem).Mask[0] < item.Mask[0])
                        {
                            break;
                        }
                    }
                    else if (traceFunctionListItem.Address > item.Address)
                    {
                        break;
                    }
                }
                else if (traceFunctionListItem.Block > item.Block)
                {
                    break;
                }

                index++;
            }
            
            // Resolves to List's positional Insert(int, item), not to this method again.
            Insert(index, item);
        }

        /// <summary>
        /// Walks both collections over the length of the shorter one. Where exactly one side is
        /// checked, that side is unchecked and its Data and Value are remembered; only the last
        /// such mismatch per side is kept. With equal lengths, custom items are added only if both
        /// sides had a mismatch. With different lengths, each side gets a custom item for its own
        /// remembered value. Example: list1 [A checked, B] and list2 [A, B checked] leave A
        /// unchecked in list1 and B unchecked in list2, then append a custom item with A's data to
        /// list1 and one with B's data to list2.
        /// </summary>
        private static void CheckMultiWord(TraceTreeNodeCollection traceParameterList1, TraceTreeNodeCollection traceParameterList2)
        {
            //uncheck checked parameters that are not in both lists
            byte[] dataBlock1 = null;
            string valueBlock1 = null;
            byte[] dataBlock2 = null;
            string valueBlock2 = null;

            for (int i = 0; i < (traceParameterList1.Count > traceParameterList2.Count ? traceParameterList2.Count : traceParameterList1.Count); i++)
            {
                if (traceParameterList1[i].Checked != traceParameterList2[i].Checked)
                {
                    if (traceParameterList1[i].Checked)
                    {
                        // The cast requires every node to be a TraceParameterListItem; any other
                        // node type throws InvalidCastException.
                        TraceParameterListItem traceParameterListItem = (TraceParameterListItem)traceParameterList1[i];
                        dataBlock1 = traceParameterListItem.Data;
                        valueBlock1 = traceParameterListItem.Value;
                        traceParameterListItem.Uncheck();
                    }
                    else
                    {
                        TraceParameterListItem traceParameterListItem = (TraceParameterListItem)traceParameterList2[i];
                        dataBlock2 = traceParameterListItem.Data;
                        valueBlock2 = traceParameterListItem.Value;
                        traceParameterListItem.Uncheck();
                    }
                }
            }

            if (traceParameterList1.Count == traceParameterList2.Count)
            {
                if (dataBlock1 != null && dataBlock2 != null)
                {
                    traceParameterList1.Add(new TraceParameterListItemCustom(dataBlock1, valueBlock1));
                    traceParameterList2.Add(new TraceParameterListItemCustom(dataBlock2, valueBlock2));
                }
            }
            else
            {
                if (dataBlock1 != null)
                {
                    traceParameterList1.Add(new TraceParameterListItemCustom(dataBlock1, valueBlock1));
                }
                if (dataBlock2 != null)
                {
                    traceParameterList2.Add(new TraceParameterListItemCustom(dataBlock2, valueBlock2));
                }
            }
        }

        /// <summary>
        /// Rebuilds the list with every unresolved entry first, sorted by Keyword, followed by all
        /// other entries in their current order. Both queries are materialized before Clear, so no
        /// entry is lost.
        /// </summary>
        public void FixUnresolved()
        {
            List<TraceFunctionListItem> traceFunctionList = new List<TraceFunctionListItem>();
            traceFunctionList.AddRange(this.Where(item => item is TraceFunctionListItemUnresolved).OrderBy(item => item.Keyword));
            traceFunctionList.AddRange(this.Where(item => !(item is TraceFunctionListItemUnresolved)));
            Clear();
            AddRange(traceFunctionList);
        }

        //#########################################
        //# Public properties TraceFunctionList
        //#########################################

        public int CountCustomParameters => this.Where(item => item is TraceFunctionListItemFunction || item is TraceFunctionListItemUnoccupied).Sum(item => item.Nodes.OfType<TraceParameterListItemCustom>().Count());

        /// <summary>
        /// Counts only unresolved nodes under function and unresolved entries; other entry kinds
        /// are not examined.
        /// </summary>
        public int CountUnresolvedParameters => this.Where(item => item is TraceFunctionListItemFunction || item is TraceFunctionListItemUnresolved).Sum(item => item.Nodes.OfType<TraceParameterListItemUnresolved>().Count());

        public int CountUnresolvedFunctions => this.Count(item => item is TraceFunctionListItemUnresolved);

        public int CountUnknownFunctions => this.Count(item => item is TraceFunctionListItemUnknown);

        //count parameters whose length differs from the function length
        public int CountErroneousParameters => this.Where(item => item is TraceFunctionListItemFunction).Sum(item => item.Nodes.Cast<TraceParameterListItem>().Count(subItem => (subItem is TraceParameterListItemParameter || subItem is TraceParameterListItemCustom) && subItem.Data.Length != ((TraceFunctionListItemFunction)item).Length));

        //count checked parameters whose length differs from the function length
        public int CountCheckedErroneousParameters => this.Where(item => item.Checked && item is TraceFunctionListItemFunction).Sum(item => item.Nodes.Cast<TraceParameterListItem>().Count(subItem => subItem.Checked && (subItem is TraceParameterListItemParameter || subItem is TraceParameterListItemCustom) && subItem.Data.Length != ((TraceFunctionListItemFunction)item).Length));

        //return multiword function count
        public int CountMultiWordFunctions => this.Count(item => item is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)item).IsMultiWord) / 2;

        //return checked multiword function count
        public int CountCheckedMultiWordFunctions => this.Count(item => item.Checked && item is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)item).IsMultiWord) / 2;

        public int CountGroups => this.Count(item => item is TraceFunctionListItemGroup);

        public int CountFunctions => this.Count(item => item is TraceFunctionListItemFunction);

        /// <summary>
        /// The Checked counts test the entry's own check box, not whether any of its parameters is
        /// checked.
        /// </summary>
        public int CountCheckedFunctions => this.Count(item => item.Checked && item is TraceFunctionListItemFunction);

        public int CountProperties => this.Count(item => item is TraceFunctionListItemProperty);

        public int CountCheckedProperties => this.Count(item => item.Checked && item is TraceFunctionListItemProperty);

        public int CountUnoccupied => this.Count(item => item is TraceFunctionListItemUnoccupied);

        public int CountCheckedUnoccupied => this.Count(item => item.Checked && item is TraceFunctionListItemUnoccupied);

        /// <summary>
        /// Determines if a TraceFunctionList contains any parameters with options
        /// </summary>
        public bool HasOptions => this.Any(item => item is TraceFunctionListItemFunction && ((TraceFunctionListItemFunction)item).Nodes.OfType<TraceParameterListItemParameter>().Any(subItem => !string.IsNullOrEmpty(subItem.Options)));
    }
}
