/*
 * Turns a function definition into a trace entry with one trace node per ordinary parameter or new
 * FswPsw node; other node kinds are dropped. The constructors differ in how node check states are
 * set: all unchecked, matched against raw traced bytes, or matched by keyword against an FswPsw
 * parameter list. Unmatched bytes become a custom node, and unmatched keywords become unresolved
 * nodes. TraceFunctionList.Add sets IsMultiWord, which drives the entry's color.
 */
using System;
using System.Drawing;
using System.Linq;
using ElveBex.Classes.FswPswNettodatas;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Formulas;
using ElveBex.Classes.TraceFunctions.Helpers;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemFunction : TraceFunctionListItemMask
    {
        /// <summary>
        /// This backing field lets the IsMultiWord setter recolor the entry.
        /// </summary>
        private bool _isMultiWord;

        //#########################################
        //# Constructor TraceFunctionListItemFunction
        //#########################################

        public TraceFunctionListItemFunction(FunctionListItemFunction functionListItemFunction) : base(false, functionListItemFunction)
        {
            foreach (ParameterListItem parameterListItem in functionListItemFunction.Nodes)
            {
                if (parameterListItem is ParameterListItemParameter)
                {
                    Nodes.Add(new TraceParameterListItemParameter(false, (ParameterListItemParameter)parameterListItem));
                }
                else if (parameterListItem is ParameterListItemNewFswPsw)
                {
                    Nodes.Add(new TraceParameterListItemNewFswPsw(false, (ParameterListItemNewFswPsw)parameterListItem));
                }
            }
        }

        /// <summary>
        /// Checks every node whose Data equals the traced bytes, so several nodes can be checked at
        /// once. If no ordinary parameter matched, a custom node holding the bytes is appended,
        /// with text from Formulas.ToString using chassis, module, coding index, keyword and mask.
        /// </summary>
        public TraceFunctionListItemFunction(bool isChecked, FunctionListItemFunction functionListItemFunction, byte[] bytes, string chassisName, string moduleName, int moduleCodingIndex) : base(isChecked, functionListItemFunction)
        {
            bool attached = false;

            foreach (ParameterListItem parameterListItem in functionListItemFunction.Nodes)
            {
                if (parameterListItem is ParameterListItemParameter || parameterListItem is ParameterListItemNewFswPsw)
                {
                    bool parameterChecked = Equals(parameterListItem.Data, bytes);

                    if (parameterListItem is ParameterListItemParameter)
                    {
                        if (parameterChecked)
                        {
                            // Only ordinary parameters count as a match. A matching new FswPsw
                            // node is still checked, but a custom node is added anyway.
                            attached = true;
                        }

                        Nodes.Add(new TraceParameterListItemParameter(parameterChecked, (ParameterListItemParameter)parameterListItem));
                    }
                    else
                    {
                        Nodes.Add(new TraceParameterListItemNewFswPsw(parameterChecked, (ParameterListItemNewFswPsw)parameterListItem));
                    }
                }
            }

            if (!attached)
            {
                Nodes.Add(new TraceParameterListItemCustom(bytes, Formulas.Formulas.ToString(chassisName, moduleName, moduleCodingIndex, functionListItemFunction.Keyword, functionListItemFunction.Mask, bytes, null, null)));
            }
        }

        /// <summary>
        /// A node is checked when parameterList has an entry for its keyword, and that entry is
        /// marked Resolved so the second loop can report leftovers. In strict mode, all matched
        /// nodes must carry identical Data and any leftover keyword throws; otherwise each leftover
        /// becomes an unresolved node.
        /// </summary>
        public TraceFunctionListItemFunction(bool isChecked, FunctionListItemFunction functionListItemFunction, FswPswParameterList parameterList, bool strictFswPswTraceFileReading) : base(isChecked, functionListItemFunction)
        {
            // Holds the Data of the first matched node, which serves as the reference in strict
            // mode.
            byte[] data = null;

            foreach (ParameterListItem parameterListItem in functionListItemFunction.Nodes)
            {
                if (parameterListItem is ParameterListItemParameter || parameterListItem is ParameterListItemNewFswPsw)
                {
                    bool parameterChecked = false;

                    // Null means parameterList has no entry for this node's keyword, so the node
                    // stays unchecked.
                    FswPswParameterListItem fswPswParameterListItem = parameterList[parameterListItem.Keyword];

                    if (fswPswParameterListItem != null)
                    {
                        fswPswParameterListItem.Resolved = true;
                        parameterChecked = true;

                        if (strictFswPswTraceFileReading)
                        {
                            if (data == null)
                            {
                                data = parameterListItem.Data;
                            }
                            else if (!Helpers.Data.Equals(parameterListItem.Data, data))
                            {
                                // The first checked node in Nodes is the one whose Data became the
                                // reference, because the current node has not been added yet.
                                throw new Exception($"Inconsistent data between parameter keywords \"{Nodes.Cast<TraceParameterListItem>().First(item => item.Checked).Keyword}\" and \"{fswPswParameterListItem.ParameterKeyword}\" in function \"{functionListItemFunction.Keyword}\". Make sure chassis and module match those of the trace file.");
                            }
                        }
                    }

                    if (parameterListItem is ParameterListItemParameter)
                    {
                        Nodes.Add(new TraceParameterListItemParameter(parameterChecked, (ParameterListItemParameter)parameterListItem));
                    }
                    else
                    {
                        Nodes.Add(new TraceParameterListItemNewFswPsw(parameterChecked, (ParameterListItemNewFswPsw)parameterListItem));
                    }
                }
            }

            //add unresolved parameters
            foreach (FswPswParameterListItem fswPswParameterListItem in parameterList)
            {
                // Entries whose Resolved flag is still false matched no node keyword in this
                // function.
                if (!fswPswParameterListItem.Resolved)
                {
                    if (strictFswPswTraceFileReading)
                    {
                        throw new Exception($"Unresolved parameter keyword \"{fswPswParameterListItem.ParameterKeyword}\" in function \"{functionListItemFunction.Keyword}\". Make sure chassis and module match those of the trace file.");
                    }

                    Nodes.Add(new TraceParameterListItemUnresolved(fswPswParameterListItem.ParameterKeyword));
                    fswPswParameterListItem.Resolved = false;
                }
            }
        }

        /// <summary>
        /// Builds the same unchecked nodes as the one-argument constructor, but the entry's own
        /// check state comes from isChecked.
        /// </summary>
        public TraceFunctionListItemFunction(bool isChecked, FunctionListItemFunction functionListItemFunction) : base(isChecked, functionListItemFunction)
        {
            foreach (ParameterListItem parameterListItem in functionListItemFunction.Nodes)
            {
                if (parameterListItem is ParameterListItemParameter)
                {
                    Nodes.Add(new TraceParameterListItemParameter(false, (ParameterListItemParameter)parameterListItem));
                }
                else if (parameterListItem is ParameterListItemNewFswPsw)
                {
                    Nodes.Add(new TraceParameterListItemNewFswPsw(false, (ParameterListItemNewFswPsw)parameterListItem));
                }
            }
        }

        //#########################################
        //# Protected members TraceFunctionListItemFunction
        //#########################################

        protected override Color GetOriginalForeColor()
        {
            // While checked, multi-word halves get their own color;
            // TraceFunctionListItem.UpdateForeColor asks for this color only for checked entries.
            return IsMultiWord ? Constants.FunctionParameterMultiWord : Constants.FunctionParameterOriginal;
        }

        //#########################################
        //# Public properties TraceFunctionListItemFunction
        //#########################################

        public bool IsMultiWord
        {
            get { return _isMultiWord; }
            // Every assignment recolors the entry, even when the value is unchanged.
            set
            {
                _isMultiWord = value;
                UpdateForeColor();
            }
        }

        /// <summary>
        /// TraceFunctionList.Add sets this on the later of two entries that share an identifier.
        /// </summary>
        public bool IsMultiWordNext { get; set; }
    }
}
