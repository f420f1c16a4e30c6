/*
 * Options for icon size preference and scaling mode, plus the check states a tree node can show.
 */
namespace ElveBex.Classes.MultiIcons
{
    public enum MultiIconSizePreferences
    {
        Smaller,
        Larger
    }

    public enum MultiIconConverterScalingModes
    {
        Normal,
        KeepAspectRatio,
        Nearest
    }

    public enum TreeNodeIcons
    {
        None,
        CheckedNone,
        Checked1,
        Checked2,
        CheckedBoth
    }
}
