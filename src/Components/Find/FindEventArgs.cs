using System;
using ElveBex.Components.Find.Enumerations;

namespace ElveBex.Components.Find
{
    /// <summary>
    /// A find request sent to the find box.
    /// </summary>
    public class FindEventArgs : EventArgs
    {
        public object Source { get; }
        public FindActions Action { get; }

        public FindEventArgs(object source, FindActions action)
        {
            Source = source;
            Action = action;
        }
    }
}
