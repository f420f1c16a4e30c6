/*
 * Marks an unused range with identifier 0, keyword <UNBELEGT> and translation <UNOCCUPIED>, in
 * bold italic. The reader attaches one ParameterListItemUnoccupied node holding its fill bytes.
 */
using System;
using System.Drawing;

namespace ElveBex.Classes.Functions
{
    public class FunctionListItemUnoccupied : FunctionListItemMask
    {
        public FunctionListItemUnoccupied(UInt32[] block, UInt32 address, UInt16 length, Byte[] mask) : base(block, address, length, 0, "<" + "Unbelegt".ToUpperInvariant() + ">", "<" + "Unoccupied".ToUpperInvariant() + ">", mask)        { }

        protected override FontStyle GetNodeFontStyle()
        {
            return FontStyle.Bold | FontStyle.Italic;
        }
    }
}
