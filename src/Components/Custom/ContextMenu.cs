/*
 * Extends the WinForms context menu so items are added by name, and clicks on them, including
 * clicks on list sub-items, are reported through one ContextMenuItemClick event. The Add overloads
 * fill in defaults and pass to a full overload, which creates a ContextMenuItem wired to
 * ContextMenuItem_Click. That handler turns the clicked item into event args. These carry the
 * item's name, or for a list sub-item the parent's name plus the sub-item's index. Items last for
 * one showing only: collapsing the menu clears them, so the owner must rebuild them each time the
 * menu pops up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElveBex.Components.Custom
{
    public class ContextMenu : System.Windows.Forms.ContextMenu
    {
        /// <summary>
        /// Occurs when a context menu item is clicked.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        [Description("Occurs when a context menu item is clicked.")]
        public event EventHandler<ContextMenuItemClickEventArgs> ContextMenuItemClick
        {
            add { Events.AddHandler(ContextMenuItemClickEvent, value); }
            remove { Events.RemoveHandler(ContextMenuItemClickEvent, value); }
        }

        /// <summary>
        /// Raises the <see cref="E:ContextMenuItemClick"/> event.
        /// </summary>
        /// <param name="e">A <see cref="System.EventArgs"/> object that contains the event data.</param>
        public virtual void OnContextMenuItemClick(ContextMenuItemClickEventArgs e)
        {
            // A missing entry gives null from the as-cast, so raising the event with no
            // subscribers does nothing.
            var eventHandler = Events[ContextMenuItemClickEvent] as EventHandler<ContextMenuItemClickEventArgs>;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }           
        }

        /// <summary>
        /// The shorter overloads default to no shortcut, not the default item, and enabled.
        /// </summary>
        public void AddContextMenuItem(string name, string caption)
        {
            AddContextMenuItem(name, caption, Shortcut.None, false, true);
        }

        public void AddContextMenuItem(string name, string caption, Shortcut shortcut)
        {
            AddContextMenuItem(name, caption, shortcut, false, true);
        }

        public void AddContextMenuItem(string name, string caption, bool defaultItem)
        {
            AddContextMenuItem(name, caption, Shortcut.None, defaultItem, true);
        }

        public void AddContextMenuItem(string name, string caption, Shortcut shortcut, bool defaultItem)
        {
            AddContextMenuItem(name, caption, shortcut, defaultItem, true);
        }

        public void AddContextMenuItem(string name, string caption, bool defaultItem, bool enabled)
        {
            AddContextMenuItem(name, caption, Shortcut.None, defaultItem, enabled);
        }

        public void AddContextMenuItem(string name, string caption, Shortcut shortcut, bool defaultItem, bool enabled)
        {
            // Add returns the new item's position, which is used to reach it again because the
            // item constructor takes no enabled flag.
            var index = MenuItems.Add(new ContextMenuItem(name, caption, ContextMenuItem_Click, shortcut, defaultItem));
            if (!enabled)
                MenuItems[index].Enabled = false;
        }

        public void AddCheckedContextMenuItem(string name, string caption, bool isChecked)
        {
            AddCheckedContextMenuItem(name, caption, isChecked, true);
        }

        public void AddCheckedContextMenuItem(string name, string caption, bool isChecked, bool enabled)
        {
            // A checked item never gets a shortcut or the default flag. Its check mark is set only
            // here and click handling does not toggle it, so callers pass isChecked again each
            // time they rebuild the menu.
            var index = MenuItems.Add(new ContextMenuItem(name, caption, ContextMenuItem_Click, Shortcut.None, false));
            if (!enabled)
                MenuItems[index].Enabled = false;
            if (isChecked)
                MenuItems[index].Checked = true;
        }

        /// <summary>
        /// Adds a new <em>list type</em> context menu item
        /// with the specified <paramref name="name"/>, <paramref name="caption"/> and list of texts  <paramref name="list"/>.
        /// </summary>
        public void AddContextMenuItemList(string name, string caption, List<string> list)
        {
            AddContextMenuItemList(name, caption, true, list);
        }

        /// <summary>
        /// Adds a new <em>list type</em> context menu item
        /// with the specified <paramref name="name"/>, <paramref name="caption"/>, <paramref name="enabled"/> state (<see langword="true"/>, if enabled) and list of texts  <paramref name="list"/>.
        /// </summary>
        public void AddContextMenuItemList(string name, string caption, bool enabled, List<string> list)
        {
            var index = MenuItems.Add(new ContextMenuItem(name, caption, ContextMenuItem_Click, Shortcut.None, false));
            var menuItem = MenuItems[index];
            // A null or empty list disables the parent and still gives it one blank child, so the
            // parent always has a submenu.
            var listIsNullOrEmpty = (list == null || list.Count == 0);
            if (!enabled || listIsNullOrEmpty)
                menuItem.Enabled = false;
            if (listIsNullOrEmpty)
                list = new List<string>() { string.Empty };
            // Children are named name_0, name_1 and so on, but clicks report the parent's name and
            // the child index. For example, name "zoom" with ["50%","100%"]: clicking "100%"
            // raises ContextMenuItemClick with "zoom" and index 1.
            for (var i = 0; i < list.Count; i++)
                menuItem.MenuItems.Add(new ContextMenuItem(string.Format("{0}_{1}", name, i), list[i], ContextMenuItem_Click, Shortcut.None, false));
        }

        public void AddContextMenuSeparator()
        {
            MenuItems.Add(new ContextMenuSeparator());
        }

        protected override void OnPopup(EventArgs e)
        {
            //Remove or modify submenu item in ContextMenuPopup event handler.
            base.OnPopup(e);
            // base.OnPopup runs the Popup handlers first, so this check sees the items they built.
            // If exactly one item exists and it is flagged default, the flag is removed.
            if (MenuItems.Count == 1 && MenuItems[0].DefaultItem)
                MenuItems[0].DefaultItem = false;
        }

        private void ContextMenuItem_Click(object sender, EventArgs e)
        {
            var menuItem = sender as ContextMenuItem;
            if (menuItem == null)
                return;

            // Parent is a MenuItem only for list children, which report the parent's name and
            // their own Index. Top-level items, whose parent is this menu, report only their Name.
            OnContextMenuItemClick(menuItem.Parent is MenuItem
                                       ? new ContextMenuItemClickEventArgs(menuItem.Parent.Name, menuItem.Index)
                                       : new ContextMenuItemClickEventArgs(menuItem.Name));
        }

        /// <summary>
        /// After collapse every item is gone, so item references held elsewhere are stale and the
        /// Add calls must be repeated before the next display.
        /// </summary>
        protected override void OnCollapse(EventArgs e)
        {
            base.OnCollapse(e);
            //Remove menu items to avoid item argument exception.
            MenuItems.Clear();
        }

        /// <summary>
        /// This shared static object is only a lookup key into each instance's Events list, so no
        /// per-instance delegate field is needed.
        /// </summary>
        private static readonly object ContextMenuItemClickEvent = new object();
    }
}
