/*
 * A List of ModuleListItem with shortcuts that build items from a name and coding index, plus
 * Weighten, which rescales matches by weight.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Modules
{
    public class ModuleList : List<ModuleListItem>
    {

        public void Add(string moduleName, int codingIndex)
        {
            Add(new ModuleListItem(moduleName, codingIndex));
        }

        public void Add(string moduleName, int codingIndex, float match, int weight)
        {
            Add(new ModuleListItem(moduleName, codingIndex, match, weight));
        }

        public int MaxWeight => Count > 0 ? this.Max(item => item.Weight) : 0;

        /// <summary>
        /// With weights 2 and 4, a match of 0.8 on the first item becomes 0.4 and every weight is
        /// reset. An empty list, or one whose largest weight is 0 or less, is left unchanged.
        /// </summary>
        public void Weighten()
        {
            var max = MaxWeight;
            if (max == 0)
                return;

            foreach (var item in this)
                item.Weighten(max);
        }
    }
}
