/*
 * A menu item that also stores a Name and a DefaultItem flag, both set at construction.
 */
using System;
using System.Windows.Forms;

namespace ElveBex.Components.Custom
{
    public class ContextMenuItem : MenuItem
    {
        public ContextMenuItem(string name, string caption, EventHandler onClick, Shortcut shortcut, bool defaultItem)
            : base(caption, onClick, shortcut)
        {
            Name = name;
            DefaultItem = defaultItem;
        }
    }
}
