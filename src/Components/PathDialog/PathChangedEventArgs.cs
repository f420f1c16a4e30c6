using System;

namespace ElveBex.Components.PathDialog
{
    public class PathChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The menu item that opened the dialog, or null.
        /// </summary>
        public string ContextMenuItemName { get; }

        public PathChangedEventArgs(string contextMenuItemName)
        {
            ContextMenuItemName = contextMenuItemName;
        }
    }
}
