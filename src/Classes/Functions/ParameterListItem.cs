/*
 * Base for the nodes under a list item: the raw Data bytes, their formatted Value and an Options
 * string. The reader replaces Data when continuation bytes arrive. Text follows the same keyword
 * and translation format as the list items.
 */
using System;

namespace ElveBex.Classes.Functions
{
    public abstract class ParameterListItem : ListItem
    {
        protected ParameterListItem(UInt16 identifier, String keyword, String translation, Byte[] data, String value, String options) : base(identifier, keyword, translation)
        {
            this.Data    = data;
            this.Value   = value;
            this.Options = options;
            this.Text    = translation != String.Empty ? keyword + "  -  " + translation : keyword;
        }

        public Byte[] Data { get; set; }
        public String Value { get; set; }
        public String Options { get; }
        public virtual Boolean IsValid => true;

        public override string ToString()
        {
            // A null keyword prints as an empty string.
            return Keyword ?? "";
        }
    }
}
