/*
 * Carries a clicked context menu item's name and index as event data; the name-only constructor
 * chains to the two-argument one with index 0, and both get-only properties are set once there.
 */
namespace ElveBex.Components.Custom {
    using System;

    /// <summary>
    /// イベントデータクラス。
    /// </summary>
    public class ContextMenuItemClickEventArgs : EventArgs {

        public string ContextMenuItemName {
            get;
        }

        /// <summary>
        /// Is 0 both for the first item and when the name-only constructor was used, so 0 alone
        /// cannot tell these apart.
        /// </summary>
        public int ContextMenuItemIndex {
            get;
        }

        /// <summary>
        /// インスタンスを作成する。
        /// </summary>
        /// <param name="menuItemName">コンテキストメニューアイテム名。</param>
        public ContextMenuItemClickEventArgs(string menuItemName) : this(menuItemName, 0) {
        }

        /// <summary>
        /// インスタンスを作成する。
        /// </summary>
        /// <param name="menuItemName">コンテキストメニューアイテム名。</param>
        /// <param name="menuItemIndex">コンテキストメニューアイテムの index。</param>
        public ContextMenuItemClickEventArgs(string menuItemName, int menuItemIndex) {
            // Stored as given, with no null or empty check.
            this.ContextMenuItemName = menuItemName;
            this.ContextMenuItemIndex = menuItemIndex;
        }
    }
}
