/*
 * Collects the items read from one module's data file, in file order, together with module-wide
 * values the reader sets: delivery state, memory layout, coding indices, and hardware and software
 * versions. The reader adds items as it goes and calls FixGroups once at the end. The identifier
 * indexer returns the first item with that identifier, or null. The count properties and
 * HasOptions rescan the whole list on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElveBex.Classes.Functions.PropertyArrays;

namespace ElveBex.Classes.Functions
{
    public class FunctionList : List<FunctionListItem>
    {
        public enum MemoryStructures { BYTE, WORDMSB, WORDLSB }
        public enum MemoryTypes { FREI, BLOCK }

        public String ChassisName { get; }
        public String ModuleName { get; }
        public Int32 ModuleCodingIndex { get; }
        public Byte[] DeliveryState { get; set; }
        public MemoryStructures MemoryStructure { get; set; }
        public MemoryTypes MemoryType { get; set; }
        public Byte[] CodingIndices { get; set; }
        public String[] HardwareVersions { get; set; }
        public String[] SoftwareVersions { get; set; }

        public FunctionListItem this[UInt16 identifier] { get { return this.FirstOrDefault(function => function.Identifier == identifier); } }
        public PropertyArrayList PropertyArrayList { get; } = new PropertyArrayList();

        public FunctionList(String chassisName, String moduleName, Int32 moduleCodingIndex)
        {
            ChassisName = chassisName;
            ModuleName = moduleName;
            ModuleCodingIndex = moduleCodingIndex;
        }

        /// <summary>
        /// This overload is only chosen when the argument's static type is
        /// FunctionListItemFunction; other items go through List.Add and get no check. If the first
        /// item already holding this identifier is a function, both are flagged IsMultiWord and the
        /// new one also IsMultiWordNext. Items keyed NICHT_BELEGT never trigger this.
        /// </summary>
        public void Add(FunctionListItemFunction item)
        {
            if (item.Keyword != "NICHT_BELEGT")
            {
                if (this[item.Identifier] is FunctionListItemFunction itemMultiWord)
                {
                    itemMultiWord.IsMultiWord = true;
                    item.IsMultiWord         = true;
                    item.IsMultiWordNext     = true;
                }
            }

            base.Add(item);
        }

        /// <summary>
        /// Walks backwards so that group holds the nearest FunctionListItemMask after each other
        /// item; removing at i leaves the indices still to visit unchanged. An item is dropped when
        /// that mask lies in another block or ends past the item's end. Example: an item at 0x10
        /// with length 8 ends at 0x18; a following mask at 0x18 with length 2 ends at 0x1A, so the
        /// item is removed. Items after the last mask are kept.
        /// </summary>
        public void FixGroups()
        {
            FunctionListItemMask group = null;

            for (var i = this.Count; i-- > 0; )
            {
                var item = this[i];

                if (item is FunctionListItemMask grp)
                {
                    group = grp;
                }
                else if (group != null)
                {
                    if (group.Block != item.Block || group.Address + group.Length > item.Address + item.Length)
                        this.RemoveAt(i);
                }
            }
        }

        public Int32 CountErroneousParameters => this.Where(item => item is FunctionListItemFunction).Sum(item => ((FunctionListItemFunction) item).Nodes.Cast<ParameterListItem>().Count(subItem => subItem.Data.Length != ((FunctionListItemFunction) item).Length || (subItem as ParameterListItemParameter)?.IsDuplicate == true));
        /// <summary>
        /// Each multi-word pair flags two items, so the flagged count is halved: two flagged items
        /// give 1.
        /// </summary>
        public Int32 CountMultiWordFunctions => this.Count(item => item is FunctionListItemFunction && ((FunctionListItemFunction)item).IsMultiWord) / 2;
        public Int32 CountGroups             => this.Count(item => item is FunctionListItemCodingDataGroup || item is FunctionListItemManufacturerDataGroup || item is FunctionListItemReservedDataGroup);
        public Int32 CountFunctions          => this.Count(item => item is FunctionListItemFunction);
        public Int32 CountProperties         => this.Count(item => item is FunctionListItemProperty);
        public Int32 CountUnoccupied         => this.Count(item => item is FunctionListItemUnoccupied);

        public Boolean HasOptions => this.Any(item => item is FunctionListItemFunction && ((FunctionListItemFunction)item).Nodes.OfType<ParameterListItemParameter>().Any(subitem => !String.IsNullOrEmpty(subitem.Options)));
    }
}
