/*
 * Event data for a finished module-list filter. It carries the filtered ModuleList, optionally the
 * name of an item to select, and a flag for custom sorting. The values are fixed by whichever
 * constructor is used. Values a constructor leaves out stay null or false, and nothing can change
 * them afterwards.
 */
using System;
using ElveBex.Classes.Modules;

namespace ElveBex.Classes.Filters
{
    public class ModuleListFilteredEventArgs : EventArgs
    {
        #region Private fields
        private ModuleList _filtered;
        private string _selectitem;
        private bool _customsorted;
        #endregion

        #region Public properties
        public ModuleList Filtered
        {
            get { return this._filtered; }
        }

        public string SelectItem
        {
            get { return this._selectitem; }
        }

        public bool CustomSorted
        {
            get { return this._customsorted; }
        }
        #endregion

        #region Public methods
        public ModuleListFilteredEventArgs(ModuleList filtered)
        {
            this._filtered = filtered;
        }

        public ModuleListFilteredEventArgs(ModuleList filtered, string selectitem)
        {
            this._filtered = filtered;
            this._selectitem = selectitem;
        }

        public ModuleListFilteredEventArgs(ModuleList filtered, string selectitem, bool customsorted)
        {
            this._filtered = filtered;
            this._selectitem = selectitem;
            this._customsorted = customsorted;
        }
        #endregion
    }
}
