using System;

namespace ElveBex.Classes.Daten.Fields
{
    /// <summary>
    /// The description of a field's value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayAttribute : Attribute
    {
        public string Description { get; }

        public DisplayAttribute(string description)
        {
            Description = description;
        }
    }
}
