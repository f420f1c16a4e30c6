namespace ElveBex.Components
{
    /// <summary>
    /// Lets the active window block shortcut keys, for example while a text box is being edited.
    /// </summary>
    public interface IAllowShortcutKey
    {
        /// <summary>
        /// Returns true if shortcut keys can be used for the active window at this moment
        /// </summary>
        bool AllowShortcutKey();
    }
}
