/*
 * Holds the event data sent when a keyword or a data string is updated. The constructor fixes the
 * string and the Update and Checked flags, while IsValid (and, for data, Value) stay writable
 * after construction so the receiver can fill them in.
 */
using System;

namespace ElveBex.Components.TraceEditor
{
    public class KeywordUpdatedEventArgs : EventArgs
    {
        public string Keyword { get; }
        public bool Update { get; }
        public bool Checked { get; }
        public bool IsValid { get; set; }

        public KeywordUpdatedEventArgs(string keyword, bool update, bool @checked)
        {
            Keyword = keyword;
            Update  = update;
            Checked = @checked;
        }
    }

    public class DataUpdatedEventArgs : EventArgs
    {
        public string StringData { get; }
        public bool Update { get; }
        public bool Checked { get; }

        public string Value { get; set; }
        public bool IsValid { get; set; }
        
        public DataUpdatedEventArgs(string stringData, bool update, bool @checked)
        {
            StringData = stringData;
            Update = update;
            Checked = @checked;
        }
    }
}
