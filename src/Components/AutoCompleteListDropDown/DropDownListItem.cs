/*
 * Item whose Name is both its display text and the key for typed and pasted matching;
 * ToString(true) wraps it in double quotes, so abc becomes "abc".
 */
namespace ElveBex.Components.AutoCompleteListDropDown
{
    public class DropDownListItem
    {
        public string Name { get; }

        public DropDownListItem(string name)
        {
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }

        public virtual string ToString(bool description)
        {
            if (!description) return Name;

            return "\"" + Name + "\"";
        }
    }
}
