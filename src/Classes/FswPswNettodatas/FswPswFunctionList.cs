/*
 * List of function keyword items, each collecting the parameter keywords added after it, with
 * lookup by keyword and a deep Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElveBex.Classes.FswPswNettodatas
{
	public class FswPswFunctionList : List<FswPswFunctionListItem>, ICloneable
	{
        public FswPswFunctionListItem this[string functionKeyword] { get { return this.FirstOrDefault(item => item.FunctionKeyword == functionKeyword); } }

        /// <summary>
        /// The new keyword hides List.Add only for calls made through this type.
        /// </summary>
        public new void Add(string functionKeyword) { base.Add(new FswPswFunctionListItem(functionKeyword)); }

        /// <summary>
        /// Enumerable.Last throws on an empty list, so a function keyword must be added before its
        /// parameters.
        /// </summary>
        public void AddParameterKeyword(string parameterKeyword) { this.Last().Add(parameterKeyword); }

        public bool Contains(string functionKeyword) { return this[functionKeyword] != null; }

        public int CountUnresolved { get { return this.Count(item => !item.Resolved); } }
        
		public object Clone()
		{
			FswPswFunctionList clone = new FswPswFunctionList();
			foreach (FswPswFunctionListItem fswPswFunctionListItem in this)
			{
				clone.Add((FswPswFunctionListItem)fswPswFunctionListItem.Clone());
			}
			return clone;
		}
	}
}
