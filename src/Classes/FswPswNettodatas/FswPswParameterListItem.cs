/*
 * Holds one parameter keyword of an FSW/PSW trace together with a Resolved flag set by callers;
 * ToString prints just the keyword, and Clone copies both values.
 */
using System;

namespace ElveBex.Classes.FswPswNettodatas
{
    public class FswPswParameterListItem : ICloneable
    {
        public string ParameterKeyword { get; }

        public bool Resolved { get; set; }

        /// <summary>
        /// Resolved starts false here.
        /// </summary>
        public FswPswParameterListItem(string parameterKeyword)
        {
            ParameterKeyword = parameterKeyword;
        }

        public FswPswParameterListItem(string parameterKeyword, bool resolved)
        {
            ParameterKeyword = parameterKeyword;
            Resolved = resolved;
        }

        public override string ToString()
        {
            return ParameterKeyword;
        }

        public object Clone()
        {
            return new FswPswParameterListItem(ParameterKeyword, Resolved);
        }
    }
}
