namespace ElveBex.Components.Custom
{
    /// <summary>
    /// Display style for a button that may carry a context menu.
    /// </summary>
    public enum ContextMenuButtonStyle
    {
        /// <summary>Normal button</summary>
        Button,
        /// <summary>Context menu button</summary>
        ContextMenu,
        /// <summary>Hidden context menu button</summary>
        HiddenContextMenu,
        /// <summary>Split button</summary>
        SplitButton,
        /// <summary>Context menu button with quick click: the main part clicks, the split part opens the menu</summary>
        ContextMenuAndSplitMenu = SplitButton
    }
}
