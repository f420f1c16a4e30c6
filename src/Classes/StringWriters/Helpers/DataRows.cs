/*
 * Splits a byte array into display rows of at most sixteen comma-separated two-digit hex bytes.
 * When a mask is given, each row also carries the same bytes after Mask.MaskData, so the raw and
 * masked text line up position by position.
 */
using System.Collections.Generic;
using System.Text;

using ElveBex.Classes.FileWriters;
using ElveBex.Classes.Daten.Fields.Helpers;

namespace ElveBex.Classes.StringWriters.Helpers
{
    #region DataRow
    public struct DataRow
    {
        public DataRow(string data, string masked)
        {
            Data = data;
            Masked = masked;
        }

        public string Data { get; }

        public string Masked { get; }
    }
    #endregion

    public class DataRows : List<DataRow>
    {
        private const int MaxLength = 16;

        #region Constructor, ToString
        public DataRows(byte[] data) : this(true, data, null)
        {
        }

        public DataRows(bool show, byte[] data): this(show, data, null)
        {
        }

        /// <summary>
        /// Twenty bytes give two rows, one with sixteen bytes and one with four. A hidden or empty
        /// array gives a single row with empty strings, and a null mask leaves Masked empty in
        /// every row.
        /// </summary>
        public DataRows(bool show, byte[] data, byte[] mask)
        {
            if (show && data.Length != 0)
            {
                byte[] maskedBytes = null;
                if (mask != null)
                {
                    maskedBytes = ElveBex.Classes.StringWriters.Helpers.Mask.MaskData(data, mask);
                }

                StringBuilder sb = new StringBuilder();
                StringBuilder maskedSb = new StringBuilder();
                int length = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    StringBuilderAppend(sb, data[i], length);
                    if (mask != null)
                    {
                        StringBuilderAppend(maskedSb, maskedBytes[i], length);
                    }
                    length++;
                    // A row is closed when it reaches sixteen bytes or when the last byte has been
                    // written, so a final partial row is never dropped.
                    if (length == MaxLength || i == data.Length - 1)
                    {
                        Add(new DataRow(sb.ToString(), maskedSb.ToString()));
                        sb = new StringBuilder();
                        maskedSb = new StringBuilder();
                        length = 0;
                    }
                }
            }
            else
            {
                Add(new DataRow(string.Empty, string.Empty));
            }
        }

        private static void StringBuilderAppend(StringBuilder sb, byte data, int pos)
        {
            // The comma goes before every byte except the first in a row, because pos is reset to
            // 0 whenever a row is closed.
            if (pos != 0)
            {
                sb.Append(',');
            }
            sb.AppendFormat("{0:X2}", data);
        }
        #endregion
    }
}
