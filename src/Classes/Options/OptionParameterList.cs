/*
 * Collects the parameters of one function and folds entries with the same parameter identifier
 * into a single item.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.Options
{
    public class OptionParameterList : List<OptionParameterListItem>
    {
        #region Item
        public OptionParameterListItem this[ushort identifier] => this.FirstOrDefault(keyword => keyword.Identifier == identifier);
        #endregion
        #region Add
        /// <summary>
        /// A repeated parameter identifier adds no second item; its option bytes are appended to
        /// the existing item instead.
        /// </summary>
        public void Add(ushort parameter, byte[] options)
        {
            OptionParameterListItem item = this.FirstOrDefault(keyword => keyword.Identifier == parameter);
            if (item == null)
            {
                base.Add(item = new OptionParameterListItem(parameter, options));
                return;
            }
            item.AddOptions(options);
        }
        #endregion
    }
}
