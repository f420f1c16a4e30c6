/*
 * Trace node for an unoccupied parameter definition, drawn in italic, that copies the definition's
 * identity, data, value, options and tool tip. One constructor always starts unchecked. The other
 * takes the check state that TraceFunctionListItemUnoccupied computes by comparing the node's data
 * with traced bytes.
 */
using System.Drawing;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceParameterListItemUnoccupied : TraceParameterListItem
    {
        //#########################################
        //# Constructor TraceParameterListItemUnoccupied
        //#########################################

        public TraceParameterListItemUnoccupied(ParameterListItemUnoccupied parameterListItemUnoccupied) : base(false, parameterListItemUnoccupied.Identifier, parameterListItemUnoccupied.Keyword, parameterListItemUnoccupied.Translation, parameterListItemUnoccupied.Data, parameterListItemUnoccupied.Value, parameterListItemUnoccupied.Options)
        {
            ToolTipText = parameterListItemUnoccupied.ToolTipText;
        }

        /// <summary>
        /// Here the caller supplies the check state, and the base constructor also stores it as
        /// CheckedOriginal.
        /// </summary>
        public TraceParameterListItemUnoccupied(bool isChecked, ParameterListItemUnoccupied parameterListItemUnoccupied) : base(isChecked, parameterListItemUnoccupied.Identifier, parameterListItemUnoccupied.Keyword, parameterListItemUnoccupied.Translation, parameterListItemUnoccupied.Data, parameterListItemUnoccupied.Value, parameterListItemUnoccupied.Options)
        {
            ToolTipText = parameterListItemUnoccupied.ToolTipText;
        }

        //#########################################
        //# Protected members TraceParameterListItemUnoccupied
        //#########################################

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Italic;
        }
    }
}
