/*
 * Trace entry for an unoccupied definition, drawn in bold italic, with one trace node per
 * unoccupied node of the definition. The traced constructor checks each node whose Data equals the
 * traced bytes. If none matched, it appends a custom node carrying the bytes with no text.
 */
using System.Drawing;
using ElveBex.Classes.Functions;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemUnoccupied : TraceFunctionListItemMask
    {
        //#########################################
        //# Constructor TraceFunctionListItemUnoccupied
        //#########################################

        public TraceFunctionListItemUnoccupied(FunctionListItemUnoccupied functionListItemUnoccupied) : base(false, functionListItemUnoccupied)
        {
            // The typed foreach casts every definition node to ParameterListItemUnoccupied, so any
            // other node type throws InvalidCastException.
            foreach (ParameterListItemUnoccupied parameterListItemUnoccupied in functionListItemUnoccupied.Nodes)
            {
                Nodes.Add(new TraceParameterListItemUnoccupied(parameterListItemUnoccupied));
            }
        }

        public TraceFunctionListItemUnoccupied(bool isChecked, FunctionListItemUnoccupied functionListItemUnoccupied, byte[] bytes) : base(isChecked, functionListItemUnoccupied)
        {
            bool attached = false;

            foreach (ParameterListItemUnoccupied parameterListItemUnoccupied in functionListItemUnoccupied.Nodes)
            {
                bool parameterChecked = Equals(parameterListItemUnoccupied.Data, bytes);

                if (parameterChecked)
                {
                    attached = true;
                }

                Nodes.Add(new TraceParameterListItemUnoccupied(parameterChecked, parameterListItemUnoccupied));
            }

            if (!attached)
            {
                // The cast to string selects the custom node constructor that takes a string
                // value; no text is formatted here.
                Nodes.Add(new TraceParameterListItemCustom(bytes, (string)null));
            }
        }

        //#########################################
        //# Protected members TraceFunctionListItemUnoccupied
        //#########################################

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold | FontStyle.Italic;
        }
    }
}
