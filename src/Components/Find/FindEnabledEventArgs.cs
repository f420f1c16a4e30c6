using System;

namespace ElveBex.Components.Find
{
    /// <summary>
    /// Tells whether there is something to find in.
    /// </summary>
    public class FindEnabledEventArgs : EventArgs
    {
        public bool Enabled { get; }

        public FindEnabledEventArgs(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
