/*
 * Holds one chassis name, inherited from DropDownListItem, together with the sub chassis names
 * found for it, and renders both for drop-down display and for descriptive messages. HasSubChassis
 * decides whether the sub chassis are shown at all, and SubChassisToString joins them in a compact
 * form or a readable one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ElveBex.Components.AutoCompleteListDropDown;

namespace ElveBex.Classes.Chassis
{
    public class ChassisListItem : DropDownListItem
    {
        public List<string> SubChassis { get; }

        public ChassisListItem(string name, List<string> subChassis) : base(name)
        {
            SubChassis = subChassis;
        }

        public bool HasSubChassis
        {
            // True for two or more entries, or for a single entry that differs from Name. A list
            // holding only the chassis's own name, such as ["ABC"] for "ABC", counts as none. The
            // list is read without a null check.
            get { return SubChassis.Count > 1 || (SubChassis.Count == 1 && SubChassis[0] != Name); }
        }

        public string SubChassisToString(bool condensed)
        {
            if (SubChassis.Count <= 0)
                return string.Empty;

            var sb = new StringBuilder();
            for (var i = 0; i < SubChassis.Count; i++)
            {
                // Worked example for ["A", "B", "C"]: condensed gives "A,B,C", otherwise "A, B and
                // C". A single entry is returned on its own.
                if (i > 0)
                {
                    if (condensed)
                        sb.Append(",");
                    else
                        sb.Append(i == SubChassis.Count - 1 ? " and " : ", ");
                }
                sb.Append(SubChassis[i]);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return ChassisToString(true);
        }

        public string ChassisToString(bool condensed)
        {
            if (!HasSubChassis)
                return base.ToString();

            // The condensed form puts two spaces before the opening parenthesis, the readable form
            // one.
            return base.ToString() + (condensed ? "  " : " ") + "(" + SubChassisToString(condensed) + ")";
        }

        public override string ToString(bool description)
        {
            if (!description)
                return base.ToString();

            if (!HasSubChassis)
                return "chassis \"" + Name + "\"";

            return "chassis \"" + Name + "\" (" + SubChassisToString(false)+ ")";
        }
    }
}
