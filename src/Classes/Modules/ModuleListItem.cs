/*
 * A drop-down entry for one module and coding index. Its base text is the name, then .C, then two
 * upper-case hex digits, so index 10 gives .C0A. Match, shown as a percentage, and Weight carry a
 * scoring pass: Weighten scales Match by Weight over the largest weight and resets Weight, while
 * ClearMatch zeroes both. CompareTo orders by ordinal module name, then by coding index.
 */
using System;
using ElveBex.Components.AutoCompleteListDropDown;

namespace ElveBex.Classes.Modules
{
    public class ModuleListItem : DropDownListItem, IComparable<ModuleListItem>
    {
        public string ModuleName { get; }

        public int CodingIndex { get; }

        public float Match { get; set; }

        public int Weight { get; set; }

        public ModuleListItem(string moduleName, int codingIndex) : base($"{moduleName}.C{codingIndex:X2}")
        {
            ModuleName = moduleName;
            CodingIndex = codingIndex;
        }

        public ModuleListItem(string moduleName, int codingIndex, float match, int weight) : base($"{moduleName}.C{codingIndex:X2}")
        {
            ModuleName = moduleName;
            CodingIndex = codingIndex;
            Match = match;
            Weight = weight;
        }

        public void Weighten(int maxWeight)
        {
            // Match stays unchanged when either value is not positive, but Weight is still reset.
            if ((maxWeight > 0) && (Match > 0))
            {
                var scale = Weight/(float) maxWeight;
                Match *= scale;
            }

            Weight = 0;
        }

        public void ClearMatch()
        {
            Match = 0;
            Weight = 0;
        }

        public override string ToString()
        {
            // A Match of 0.5 shows as 50.0% after the name. A Match of zero or less shows the name
            // alone.
            return Match > 0 ? $"{Name}  ({Match*100:0.0}%)" : $"{Name}";
        }

        public override string ToString(bool description)
        {
            return description ? $"module \"{Name}\"" : base.ToString();
        }

        public int CompareTo(ModuleListItem other)
        {
            var result = string.Compare(ModuleName, other.ModuleName, System.StringComparison.Ordinal);
            if (result == 0)
            {
                if (CodingIndex < other.CodingIndex)
                    result = -1;
                else if (CodingIndex > other.CodingIndex)
                    result = 1;
            }
            return result;
        }
    }
}
