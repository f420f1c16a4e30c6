/*
 * Event data carrying a filtered module list, optionally with the name of an item to select and a
 * custom sorting flag; values a constructor does not take stay null or false.
 */
using System;

using ElveBex.Classes.Modules;

namespace ElveBex.Classes.FilterModules
{
    public class ModuleListFilteredEventArgs : EventArgs
    {
        public ModuleList Filtered { get; }
        public string SelectItem { get; }
        public bool CustomSorted { get; }

        public ModuleListFilteredEventArgs(ModuleList filtered)
        {
            Filtered = filtered;
        }

        public ModuleListFilteredEventArgs(ModuleList filtered, string selectItem)
        {
            Filtered = filtered;
            SelectItem = selectItem;
        }

        public ModuleListFilteredEventArgs(ModuleList filtered, string selectItem, bool customSorted)
        {
            Filtered = filtered;
            SelectItem = selectItem;
            CustomSorted = customSorted;
        }
    }
}
