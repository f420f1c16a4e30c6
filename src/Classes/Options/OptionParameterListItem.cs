/*
 * Holds one parameter identifier and the option bytes collected for it, joining later additions
 * onto the stored bytes with a comma byte.
 */
using System;
using System.Collections.Generic;

using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.Options
{
    public class OptionParameterListItem
    {
        #region Private
        private byte[] _options;
        #endregion

        #region Constructor, Add
        public OptionParameterListItem(ushort identifier, byte[] options)
        {
            Identifier = identifier;
            _options = options;
        }

        /// <summary>
        /// A null argument is ignored, and a null store simply adopts the given array. Otherwise
        /// the array grows by the new length plus one separator. For example, {0x41,0x42} plus
        /// {0x43} gives {0x41,0x42,0x2C,0x43}.
        /// </summary>
        public void AddOptions(byte[] options)
        {
            if (options == null)
                return;
            if (_options == null)
            {
                _options = options;
                return;
            }
            int size = _options.Length;
            Array.Resize(ref this._options, size + options.Length + 1);
            this._options[size] = 0x2C;
            options.CopyTo(this._options, size + 1);
        }
        #endregion

        #region Identifier
        public ushort Identifier { get; }
        #endregion

        #region Options
        public byte[] Options => _options;
        #endregion

        public override string ToString()
        {
            // The identifier is written as four hex digits, followed by the option bytes formatted
            // through OptionArray.
            return Identifier.ToString("X4") + " " + OptionArray.ToString(this.Options, true);
        }
    }
}
