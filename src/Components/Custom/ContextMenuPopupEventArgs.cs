/*
 * Carries the custom ContextMenu whose popup is starting, so handlers can fill it.
 */
using System;

namespace ElveBex.Components.Custom
{
    public class ContextMenuPopupEventArgs : EventArgs
    {
        public ContextMenu ContextMenu { get; private set; }

        public ContextMenuPopupEventArgs(ContextMenu contextMenu)
        {
            ContextMenu = contextMenu;
        }        
    }
}
