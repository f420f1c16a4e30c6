/*
 * Collects rows of column strings and later renders them as a text table whose columns line up.
 * Column widths are updated as each row is added, so ToString only pads each cell to the recorded
 * width plus the column gap. The visibility array fixes the column count, and hidden columns are
 * skipped both when measuring and when rendering. Sub rows push indented columns four spaces right
 * while keeping the column edges aligned. Line entries draw a rule under the non-prefix columns,
 * and Break entries produce empty lines.
 */
using System.Text;
using System.Collections.Generic;

namespace ElveBex.Classes.StringWriters
{
    public class ListStringWriter
    {
        #region ListRow Struct
        /// <summary>
        /// One queued entry; Row and SubRow carry column texts, while Line and Break have null
        /// Columns and use only their type.
        /// </summary>
        private struct ListRow
        {
            public enum ListRowTypes
            {
                Row,
                SubRow,
                Line,
                Break
            }

            public ListRow(ListRowTypes listRowType)
            {
                ListRowType = listRowType;
                Columns = null;
            }

            public ListRow(ListRowTypes listRowType, string[] columns)
            {
                ListRowType = listRowType;
                Columns = columns;
            }

            public ListRowTypes ListRowType { get; }

            public string[] Columns { get; }
        }
        #endregion

        #region Private 
        /// <summary>
        /// Widest text seen for each column index, including the sub row indent where it applies.
        /// It starts at 0 and only ever grows, even when rows are removed.
        /// </summary>
        private int[] ColumnMaxLength { get; }

        private bool[] ColumnVisibility { get; }

        /// <summary>
        /// Per column, whether sub rows shift it right by SubRowOffset. It is read only for sub
        /// rows, so it must cover every column index a sub row uses.
        /// </summary>
        private bool[] ColumnIndentation { get; }

        /// <summary>
        /// Columns with an index below this count are filled with spaces in a Line entry, and the
        /// others with LineCharacter.
        /// </summary>
        private int PrefixColumnCount { get; }

        private List<ListRow> ListRows { get; } = new List<ListRow>();

        /// <summary>
        /// Number of spaces added after every rendered column except the last non-empty one.
        /// </summary>
        private const int ColumnDistance = 3;
        private const int SubRowOffset = 4;
        private const char LineCharacter = '¯';
        #endregion

        #region Constructor, Add, Remove, Count, ToString
        /// <summary>
        /// The visibility array's length sets the column count. A row with more columns than that
        /// throws an index error when measured.
        /// </summary>
        public ListStringWriter(bool[] columnVisibility, bool[] columnIndentation, int prefixColumnCount)
        {
            ColumnVisibility = columnVisibility;
            ColumnIndentation = columnIndentation;
            ColumnMaxLength = new int[columnVisibility.Length];
            PrefixColumnCount = prefixColumnCount;
        }

        #region AddRow
        public void AddRow(string[] columns)
        {
            Add(ListRow.ListRowTypes.Row, columns);
        }

        /// <summary>
        /// Every fixed-arity overload from one to fifteen columns only builds the array, so all of
        /// them behave like AddRow(string[]).
        /// </summary>
        public void AddRow(string column0)
        {
            AddRow(new[] { column0 });
        }

        public void AddRow(string column0, string column1)
        {
            AddRow(new[] { column0, column1 });
        }

        public void AddRow(string column0, string column1, string column2)
        {
            AddRow(new[] { column0, column1, column2 });
        }

        public void AddRow(string column0, string column1, string column2, string column3)
        {
            AddRow(new[] { column0, column1, column2, column3 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4)
        {
            AddRow(new[] { column0, column1, column2, column3, column4 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12, string column13)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12, column13 });
        }

        public void AddRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12, string column13, string column14)
        {
            AddRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12, column13, column14 });
        }
        #endregion

        #region AddSubRow
        /// <summary>
        /// Sub rows are measured with the indent included, so an indented cell widens its column by
        /// four characters more than its text.
        /// </summary>
        public void AddSubRow(string[] columns)
        {
            Add(ListRow.ListRowTypes.SubRow, columns);
        }

        public void AddSubRow(string column0)
        {
            AddSubRow(new[] { column0 });
        }

        public void AddSubRow(string column0, string column1)
        {
            AddSubRow(new[] { column0, column1 });
        }

        public void AddSubRow(string column0, string column1, string column2)
        {
            AddSubRow(new[] { column0, column1, column2 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3)
        {
            AddSubRow(new[] { column0, column1, column2, column3 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12, string column13)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12, column13 });
        }

        public void AddSubRow(string column0, string column1, string column2, string column3, string column4, string column5, string column6, string column7, string column8, string column9, string column10, string column11, string column12, string column13, string column14)
        {
            AddSubRow(new[] { column0, column1, column2, column3, column4, column5, column6, column7, column8, column9, column10, column11, column12, column13, column14 });
        }
        #endregion

        #region AddBreak
        /// <summary>
        /// Renders as an empty line, because ToString ends every entry with a line terminator and
        /// writes nothing else for a break.
        /// </summary>
        public void AddBreak()
        {
            this.ListRows.Add(new ListRow(ListRow.ListRowTypes.Break));
        }
        #endregion

        #region AddLine
        public void AddLine()
        {
            this.ListRows.Add(new ListRow(ListRow.ListRowTypes.Line));
        }
        #endregion

        #region RemoveLastRow
        /// <summary>
        /// Removes the last entry and, with includeBreak, also a Break directly before it. Column
        /// widths measured for removed rows are kept, so the table still reserves their space.
        /// </summary>
        public void RemoveLastRow(bool includeBreak)
        {
            if (this.ListRows.Count == 0)
            {
                return;
            }

            this.ListRows.RemoveAt(this.ListRows.Count - 1);

            if (includeBreak && this.ListRows.Count > 0)
            {
                if (this.ListRows[this.ListRows.Count - 1].ListRowType == ListRow.ListRowTypes.Break)
                {
                    this.ListRows.RemoveAt(this.ListRows.Count - 1);
                }
            }
        }
        #endregion

        private void Add(ListRow.ListRowTypes listRowType, string[] columns)
        {
            // Measuring at insert time lets ToString render in a single pass over the rows.
            GetMaxLength(listRowType == ListRow.ListRowTypes.SubRow, columns);
            this.ListRows.Add(new ListRow(listRowType, columns));
        }

        private void GetMaxLength(bool subRow, string[] columns)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                if (!ColumnVisibility[i])
                {
                    continue;
                }

                // For example, a six-character sub row cell in an indented column counts as 10,
                // and it raises the column width only if that beats the current maximum.
                int columnLength = columns[i].Length + (subRow && ColumnIndentation[i] ? SubRowOffset : 0);

                if (this.ColumnMaxLength[i] < columnLength)
                {
                    this.ColumnMaxLength[i] = columnLength;
                }
            }
        }

        /// <summary>
        /// Counts every entry, including lines and breaks.
        /// </summary>
        public int Count => this.ListRows.Count;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            int lastColumn = 0;
            // Finds the rightmost column that is visible and has content, so it can be left
            // unpadded without trailing spaces. If no such column exists, column 0 is used.
            for (int i = this.ColumnVisibility.Length - 1; i >= 0; i--)
            {
                if (ColumnVisibility[i] && ColumnMaxLength[i] != 0)
                {
                    lastColumn = i;
                    break;
                }
            }

            foreach (ListRow listRow in this.ListRows)
            {
                switch (listRow.ListRowType)
                {
                    case ListRow.ListRowTypes.Row:
                    case ListRow.ListRowTypes.SubRow:
                        AppendRow(sb, listRow, lastColumn);
                        break;
                    case ListRow.ListRowTypes.Line:
                        AppendLine(sb, lastColumn);
                        break;
                }

                sb.AppendLine();
            }

            return sb.ToString();
        }

        private void AppendRow(StringBuilder sb, ListRow listRow, int lastColumn)
        {
            bool isSubRow = listRow.ListRowType == ListRow.ListRowTypes.SubRow;

            for (int i = 0; i < listRow.Columns.Length; i++)
            {
                if (!ColumnVisibility[i])
                {
                    continue;
                }

                // An indented cell gets four leading spaces, and its padding is reduced by the
                // same amount so the following column still starts at the same position.
                bool isIndented = isSubRow && ColumnIndentation[i];

                if (isIndented)
                {
                    sb.Append(string.Empty.PadRight(SubRowOffset));
                }

                // With a column width of 10, a plain cell is padded to 13 characters, and an
                // indented sub row cell is padded to 9 after its four spaces, which again gives
                // 13.
                sb.Append(i != lastColumn ? listRow.Columns[i].PadRight(ColumnMaxLength[i] + ColumnDistance - (isIndented ? SubRowOffset : 0)) : listRow.Columns[i]);
            }
        }

        /// <summary>
        /// Each visible column gets a run as wide as its recorded width, plus the gap except at the
        /// last column. The runs are spaces under prefix columns and LineCharacter under the
        /// others.
        /// </summary>
        private void AppendLine(StringBuilder sb, int lastColumn)
        {
            for (int i = 0; i < this.ColumnVisibility.Length; i++)
            {
                if (!ColumnVisibility[i])
                {
                    continue;
                }

                sb.Append(
                    string.Empty.PadRight(ColumnMaxLength[i] + (i != lastColumn ? ColumnDistance : 0),
                        i >= this.PrefixColumnCount ? LineCharacter : ' '));
            }
        }
        #endregion
    }
}
