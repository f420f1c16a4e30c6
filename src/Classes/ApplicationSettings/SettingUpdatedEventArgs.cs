/*
 * Event data carrying a setting's name and its new value, both fixed at construction.
 */
using System;

namespace ElveBex.Classes.ApplicationSettings
{
    public class SettingUpdatedEventArgs : EventArgs
    {
        public string Name { get; }

        public object Value { get; }

        public SettingUpdatedEventArgs(string name, object value)
        {
            Name = name;
            Value = value;
        }

    }
}
