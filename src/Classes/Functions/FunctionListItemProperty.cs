/*
 * A property entry drawn in bold italic that carries a table of operation bytes, a unit character
 * and ArrayIndex. The reader gets ArrayIndex from the list's PropertyArrayList.Add when it creates
 * the item.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes.Functions
{
    public class FunctionListItemProperty : FunctionListItemMask
    {
        public FunctionListItemProperty(UInt32[] block, UInt32 address, UInt16 length, UInt16 identifier, String keyword, String translation, Byte[] mask, Byte[][] operations, Char unit, Int32 arrayindex) : base(block, address, length, identifier, keyword, translation, mask)
        {
            this.Operations = operations;
            this.Unit = unit;
            this.ArrayIndex = arrayindex;
        }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold | FontStyle.Italic;
        }

        public Byte[][] Operations { get; }
        public Char Unit { get; }
        public Int32 ArrayIndex { get; }
    }
}
