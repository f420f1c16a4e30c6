using System;

namespace ElveBex.Components.HexTraces
{
    public class HexTraceViewerEventArgs : EventArgs
    {
        public HexTraceViewerActions Action { get; }

        /// <summary>
        /// The source is the control that requests the action; only the action is passed on.
        /// </summary>
        public HexTraceViewerEventArgs(object source, HexTraceViewerActions action)
        {
            Action = action;
        }
    }
}
