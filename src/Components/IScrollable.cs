namespace ElveBex.Components
{
    /// <summary>
    /// Marks a control that scrolls its own content (a tree or a drop-down list); it adds no
    /// members to the control.
    /// </summary>
    public interface IScrollable
    {
    }
}
