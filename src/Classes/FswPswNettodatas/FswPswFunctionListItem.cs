/*
 * Holds one function keyword from an FSW/PSW trace, with its parameter keywords and a Resolved
 * flag that callers set.
 */
using System;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswFunctionListItem : ICloneable
    {
        public string FunctionKeyword { get; }
        
        public bool Resolved { get; set; }

        public FswPswParameterList ParameterList { get; } = new FswPswParameterList();

        public FswPswFunctionListItem(string functionKeyword)
        {
            FunctionKeyword = functionKeyword;
        }

        /// <summary>
        /// The given list is used as is, not copied; Clone relies on this by passing a fresh copy.
        /// </summary>
        public FswPswFunctionListItem(string functionKeyword, FswPswParameterList parameterList, bool resolved)
        {
            FunctionKeyword = functionKeyword;
            ParameterList = parameterList;
            Resolved = resolved;
        }

        public void Add(string parameterKeyword)
        {
            // Parameter keywords are kept unique by exact string comparison, so repeating one in
            // the trace adds nothing.
            if (ParameterList.Contains(parameterKeyword)) {
                return;
            }

            ParameterList.Add(new FswPswParameterListItem(parameterKeyword));
        }

        public override string ToString()
        {
            return $"{ FunctionKeyword } (Count = {ParameterList.Count})";
        }

        public object Clone()
        {
            // The parameter list is cloned item by item, so the Resolved flags in the clone can
            // change independently.
            return new FswPswFunctionListItem(FunctionKeyword, (FswPswParameterList) ParameterList.Clone(), Resolved);
        }
    }
}
