/*
 * Trace entry for a property definition. It copies the definition's Operations, Unit and
 * ArrayIndex and draws its nodes in bold italic. The plain constructor adds no nodes. The traced
 * constructor adds one custom node holding the bytes, with text from Formulas.ToString that also
 * uses the unit and operations.
 */
using System.Drawing;
using ElveBex.Classes.Functions;
using ElveBex.Classes.Formulas;

namespace ElveBex.Classes.TraceFunctions
{
    public class TraceFunctionListItemProperty : TraceFunctionListItemMask
    {
        //#########################################
        //# Constructor TraceFunctionListItemProperty
        //#########################################

        public TraceFunctionListItemProperty(FunctionListItemProperty functionListItemProperty) : base(false, functionListItemProperty)
        {
            Operations = functionListItemProperty.Operations;
            Unit = functionListItemProperty.Unit;
            ArrayIndex = functionListItemProperty.ArrayIndex;
        }

        public TraceFunctionListItemProperty(bool isChecked, FunctionListItemProperty functionListItemProperty, byte[] bytes, string chassisName, string moduleName, int moduleCodingIndex) : base(isChecked, functionListItemProperty)
        {
            Operations = functionListItemProperty.Operations;
            Unit = functionListItemProperty.Unit;
            ArrayIndex = functionListItemProperty.ArrayIndex;
            // Unlike function entries, traced bytes are never compared with predefined parameters;
            // the single custom node is always added.
            Nodes.Add(new TraceParameterListItemCustom(bytes, Formulas.Formulas.ToString(chassisName, moduleName, moduleCodingIndex, functionListItemProperty.Keyword, functionListItemProperty.Mask, bytes, functionListItemProperty.Unit, functionListItemProperty.Operations)));
        }

        //#########################################
        //# Protected members TraceFunctionListItemProperty
        //#########################################

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold | FontStyle.Italic;
        }

        //#########################################
        //# Public properties TraceFunctionListItemProperty
        //#########################################

        public byte[][] Operations { get; }
        public char Unit { get; }
        public int ArrayIndex { get; }
    }
}
