using System;

namespace ElveBex.Components.TraceEditor
{
    /// <summary>
    /// Tells whether the tree is filtered.
    /// </summary>
    public class FilterEnabledEventArgs : EventArgs
    {
        public bool Enabled { get; }

        public FilterEnabledEventArgs(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
