namespace ElveBex.Classes.Differences
{
    using System.Collections.Generic;
    using System.Linq;
    using ElveBex.Classes.TraceFunctions;

    /// <summary>
    /// A list holding differences items.
    /// </summary>
    public class DifferenceFunctionList : List<DifferenceFunctionListItem>
    {
        /// <summary>
        /// Create a new instance of the Differences.DifferenceFunctionList class.
        /// </summary>
        /// <param name="chassisName">The chassis.</param>
        /// <param name="moduleName">The module.</param>
        /// <param name="moduleCodingIndex">The module coding index.</param>
        /// <param name="nettodata1">Flag to indicate the nettodata of the first file.</param>
        /// <param name="nettodata2">Flag to indicate the nettodata of the second file.</param>
        /// <param name="filePath1">The name and path of the first trace file.</param>
        /// <param name="filePath2">The name and path of the second trace file.</param>
        public DifferenceFunctionList(string chassisName, string moduleName, int moduleCodingIndex, bool nettodata1, bool nettodata2, string filePath1, string filePath2)
        {
            // Values are stored as given, with no checks; the list starts empty and is filled
            // through the Add overloads.
            this.ChassisName = chassisName;
            this.ModuleName = moduleName;
            this.ModuleCodingIndex = moduleCodingIndex;

            this.Nettodata1 = nettodata1;
            this.Nettodata2 = nettodata2;

            this.FilePath1 = filePath1;
            this.FilePath2 = filePath2;
        }

        /// <summary>
        /// Gets the chassis.
        /// </summary>
        /// <value>The chassis.</value>
        public string ChassisName { get; private set; }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        public string ModuleName { get; private set; }

        /// <summary>
        /// Gets the module coding index.
        /// </summary>
        /// <value>The module coding index.</value>
        public int ModuleCodingIndex { get; private set; }

        /// <summary>
        /// Gets a flag whether the nettodata strings are displayed in the first trace file.
        /// </summary>
        public bool Nettodata1 { get; private set; }

        /// <summary>
        /// Gets a flag whether the nettodata strings are displayed in the second trace file.
        /// </summary>
        public bool Nettodata2 { get; private set; }

        /// <summary>
        /// Gets the name and path of the first trace file.
        /// </summary>
        public string FilePath1 { get; private set; }

        /// <summary>
        /// Gets the name and path of the second trace file.
        /// </summary>
        public string FilePath2 { get; private set; }

        /// <summary>
        /// Gets the <see cref="DifferenceFunctionListItem"/> with the specified identifier.
        /// </summary>
        public DifferenceFunctionListItem this[ushort identifier]
        {
            get
            {
                // Linear scan that returns only the first entry with this identifier, or null if
                // there is none. Later words of a multi-word function share the identifier, so
                // they are never returned here.
                return this.FirstOrDefault(function => function.Identifier == identifier);
            }
        }

        /// <summary>
        /// Add a <see cref="DifferenceFunctionListItem"/> instance to the list.
        /// </summary>
        /// <param name="traceFunctionListItem">The instance to add.</param>
        /// <param name="second">The flag whether it's the second file being handled.</param>
        public void Add(TraceFunctionListItem traceFunctionListItem, bool second)
        {
            // Each trace type is wrapped in its matching difference type. Any other type,
            // including the groups handled by AddGroup, is silently not added.
            if (traceFunctionListItem is TraceFunctionListItemFunction)
            {
                // Overload resolution picks Add(DifferenceFunctionListItemFunction) here, so
                // function entries always go through the multi-word check.
                this.Add(new DifferenceFunctionListItemFunction((TraceFunctionListItemFunction)traceFunctionListItem, second));
            }
            else if (traceFunctionListItem is TraceFunctionListItemProperty)
            {
                this.Add(new DifferenceFunctionListItemProperty((TraceFunctionListItemProperty)traceFunctionListItem, second));
            }
            else if (traceFunctionListItem is TraceFunctionListItemUnoccupied)
            {
                this.Add(new DifferenceFunctionListItemUnoccupied((TraceFunctionListItemUnoccupied)traceFunctionListItem, second));
            }
            else if (traceFunctionListItem is TraceFunctionListItemUnknown)
            {
                this.Add(new DifferenceFunctionListItemUnknown((TraceFunctionListItemUnknown)traceFunctionListItem, second));
            }
            else if (traceFunctionListItem is TraceFunctionListItemUnresolved)
            {
                this.Add(new DifferenceFunctionListItemUnresolved((TraceFunctionListItemUnresolved)traceFunctionListItem, second));
            }
        }

        /// <summary>
        /// Adds the specified <see cref="DifferenceFunctionListItemGroup"/> to the list.
        /// </summary>
        /// <param name="traceFunctionListItem">The <see cref="DifferenceFunctionListItemGroup"/> to add.</param>
        public void AddGroup(TraceFunctionListItem traceFunctionListItem)
        {
            // Only the three data group types are added; anything else is ignored.
            if (traceFunctionListItem is TraceFunctionListItemCodingDataGroup)
            {
                this.Add(new DifferenceFunctionListItemCodingDataGroup((TraceFunctionListItemCodingDataGroup)traceFunctionListItem));
            }
            else if (traceFunctionListItem is TraceFunctionListItemManufacturerDataGroup)
            {
                this.Add(new DifferenceFunctionListItemManufacturerDataGroup((TraceFunctionListItemManufacturerDataGroup)traceFunctionListItem));
            }
            else if (traceFunctionListItem is TraceFunctionListItemReservedDataGroup)
            {
                this.Add(new DifferenceFunctionListItemReservedDataGroup((TraceFunctionListItemReservedDataGroup)traceFunctionListItem));
            }
        }

        /// <summary>
        /// Adds the specified <see cref="DifferenceFunctionListItem"/> to the list.
        /// </summary>
        /// <param name="item">The <see cref="DifferenceFunctionListItem"/> to add.</param>
        public void Add(DifferenceFunctionListItemFunction item)
        {
            // Entries with this keyword never take part in multi-word detection, even when their
            // identifier repeats.
            if (item.Keyword != "NICHT_BELEGT")
            {
                // The check uses the first entry with the same identifier. If that entry is not a
                // function, the cast gives null and no flags are set.
                var existingItem = this[item.Identifier] as DifferenceFunctionListItemFunction;
                if (existingItem != null)
                {
                    // A repeated identifier means the function spans several words, so the earlier
                    // entry and the new one are both marked.
                    existingItem.IsMultiWord = true;
                    item.IsMultiWord = true;
                    // Only the second and later words get IsMultiWordNext; the first word keeps it
                    // false.
                    item.IsMultiWordNext = true;
                }
            }

            // This method hides the base Add rather than overriding it. A call through
            // List<DifferenceFunctionListItem> therefore skips the multi-word check.
            base.Add(item);
        }

        /// <summary>
        /// Gets the number of custom parameters.
        /// </summary>
        public int CountCustomParameters
        {
            get
            {
                // Custom parameters are counted only in function and unoccupied entries; custom
                // nodes elsewhere are ignored.
                return
                    this.Where(item => item is DifferenceFunctionListItemFunction || item is DifferenceFunctionListItemUnoccupied).Sum(
                        item => item.Nodes.OfType<DifferenceParameterListItemCustom>().Count());
            }
        }

        /// <summary>
        /// Gets the number of unresolved parameters.
        /// </summary>
        public int CountUnresolvedParameters
        {
            get
            {
                // Unresolved parameters are counted only in function and unresolved entries.
                return
                    this.Where(item => item is DifferenceFunctionListItemFunction || item is DifferenceFunctionListItemUnresolved).Sum(
                        item => item.Nodes.OfType<DifferenceParameterListItemUnresolved>().Count());
            }
        }

        /// <summary>
        /// Gets the number of unresolved functions.
        /// </summary>
        public int CountUnresolvedFunctions
        {
            get { return this.Count(item => item is DifferenceFunctionListItemUnresolved); }
        }

        /// <summary>
        /// Gets the number of unknown functions.
        /// </summary>
        public int CountUnknownFunctions
        {
            get { return this.Count(item => item is DifferenceFunctionListItemUnknown); }
        }

        /// <summary>
        /// Gets the number of erroneous parameters.
        /// </summary>
        public int CountErroneousParameters
        {
            get
            {
                // A parameter or custom node counts as erroneous when its data length differs from
                // the function's Length. For example, 3 data items under a function of Length 2
                // count once.
                return
                    this.Where(item => item is DifferenceFunctionListItemFunction).Sum(
                        item => ((DifferenceFunctionListItemFunction)item).Nodes.Cast<DifferenceParameterListItem>().Count(subitem => (subitem is DifferenceParameterListItemParameter || subitem is DifferenceParameterListItemCustom) && !(subitem.Data.Length == ((DifferenceFunctionListItemFunction)item).Length)));
            }
        }

        /// <summary>
        /// Gets the number of multi-word functions.
        /// </summary>
        public int CountMultiWordFunctions
        {
            // Each multi-word function flags at least two entries, so the flagged count is halved
            // with integer division. For example, 2 flagged entries give 1, 4 give 2, and 3 give
            // 1.
            get { return this.Count(item => item is DifferenceFunctionListItemFunction && ((DifferenceFunctionListItemFunction)item).IsMultiWord) / 2; }
        }

        /// <summary>
        /// Gets the number of groups.
        /// </summary>
        /// <value>The number of groups.</value>
        public int CountGroups
        {
            get { return this.Count(item => item is DifferenceFunctionListItemGroup); }
        }

        /// <summary>
        /// Gets the number of functions.
        /// </summary>
        /// <value>The number of functions.</value>
        public int CountFunctions
        {
            get { return this.Count(item => item is DifferenceFunctionListItemFunction); }
        }

        /// <summary>
        /// Gets the number of properties.
        /// </summary>
        /// <value>The number of properties.</value>
        public int CountProperties
        {
            get { return this.Count(item => item is DifferenceFunctionListItemProperty); }
        }

        /// <summary>
        /// Gets the number of unoccupieds.
        /// </summary>
        /// <value>The number of unoccupieds.</value>
        public int CountUnoccupied
        {
            get { return this.Count(item => item is DifferenceFunctionListItemUnoccupied); }
        }

        /// <summary>
        /// Gets a value indicating whether any function has at least one option.
        /// </summary>
        public bool HasOptions
        {
            // Only parameter nodes of function entries are checked, and a null or empty Options
            // string does not count.
            get { return this.Any(item => item is DifferenceFunctionListItemFunction && ((DifferenceFunctionListItemFunction)item).Nodes.OfType<DifferenceParameterListItemParameter>().Any(subitem => !string.IsNullOrEmpty(subitem.Options))); }
        }
    }
}
