/*
 * A list of parameter entries that can be looked up, tested and added by keyword, and deep-copied.
 */
using System;
using System.Collections.Generic;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswParameterList : List<FswPswParameterListItem>, ICloneable
    {
        /// <summary>
        /// Returns the first entry whose keyword equals the given one exactly, or null when none
        /// does.
        /// </summary>
        public FswPswParameterListItem this[string parameterKeyword] => Find(item => item.ParameterKeyword == parameterKeyword);

        public void Add(string parameterKeyword)
        {
            Add(new FswPswParameterListItem(parameterKeyword));
        }

        public bool Contains(string parameterKeyword)
        {
            return this[parameterKeyword] != null;
        }

        public int CountUnresolved => FindAll(item => !item.Resolved).Count;

        /// <summary>
        /// Each item is cloned, so the Resolved flags in the copy don't affect the original.
        /// </summary>
        public object Clone()
        {
            var clone = new FswPswParameterList();
            
            foreach (var parameter in this) {
                clone.Add((FswPswParameterListItem) parameter.Clone());
            }

            return clone;
        }
    }
}
