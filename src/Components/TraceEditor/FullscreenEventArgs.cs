/*
 * Holds the object that raised a full-screen request and the requested FullscreenActions value,
 * both fixed at construction.
 */
using System;

namespace ElveBex.Components.TraceEditor
{
    public class FullscreenEventArgs : EventArgs
    {
        public object Sender { get; }
        public FullscreenActions Action { get; }

        public FullscreenEventArgs(object sender, FullscreenActions action)
        {
            Sender = sender;
            Action = action;
        }
    }
}
