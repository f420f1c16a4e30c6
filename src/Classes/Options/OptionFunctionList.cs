/*
 * Groups option entries by function identifier, each item owning its own parameter list, so that
 * Add creates a function item on first use and hands the parameter and option bytes down to that
 * item's list.
 */
using System.Collections.Generic;
using System.Linq;

using Data = ElveBex.Classes.Daten.Fields;

namespace ElveBex.Classes.Options
{
    public class OptionFunctionList : List<OptionFunctionListItem>
    {
        #region Item
        /// <summary>
        /// Returns the first item whose identifier matches, or null when none does.
        /// </summary>
        public OptionFunctionListItem this[ushort identifier] => this.FirstOrDefault(keyword => keyword.Identifier == identifier);
        #endregion

        #region Add
        public void Add(ushort function, ushort parameter, byte[] options)
        {
            OptionFunctionListItem item = this.FirstOrDefault(keyword => keyword.Identifier == function);
            if (item == null)
            {
                base.Add(item = new OptionFunctionListItem(function));
            }
            item.ParameterList.Add(parameter, options);
        }
        #endregion
    }
}
