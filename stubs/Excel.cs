// Stand-in for Excel (Microsoft.Office.Interop.Excel): opens a workbook with ExcelDataReader and
// gives each worksheet's used range, its cells' values as ExcelDataReader reads them.
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>Workbooks are read whole when opened, so nothing is left open.</summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string filename)
        {
            Workbook workbook = new Workbook();
            using (FileStream stream = File.OpenRead(filename))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    int columns = 0;
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int field = 0; field < row.Length; field++)
                        {
                            row[field] = reader.GetValue(field);
                        }
                        rows.Add(row);
                        columns = System.Math.Max(columns, row.Length);
                    }
                    // Excel's UsedRange starts at the sheet's first used cell, which may lie below
                    // or to the right of A1. This one always starts at row 1, column 1 and spans
                    // every row the reader gave, so its numbers count from the top-left of the
                    // sheet.
                    workbook.Worksheets.Add(new Worksheet { UsedRange = new Range(rows, 1, 1, rows.Count, columns) });
                }
                while (reader.NextResult());
            }
            return workbook;
        }
    }

    public class Workbook
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        public Sheets Worksheets
        {
            get { return new Sheets(sheets); }
        }
    }

    /// <summary>The worksheets, numbered from 1.</summary>
    public class Sheets
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets)
        {
            this.sheets = sheets;
        }

        public object this[int index]
        {
            get { return sheets[index - 1]; }
        }

        internal void Add(Worksheet sheet)
        {
            sheets.Add(sheet);
        }
    }

    public class Worksheet
    {
        public Range UsedRange { get; internal set; }
    }

    /// <summary>A block of cells; rows and columns are numbered from 1.</summary>
    public class Range
    {
        private readonly List<object[]> rows;
        private readonly int row, column, rowCount, columnCount;

        internal Range(List<object[]> rows, int row, int column, int rowCount, int columnCount)
        {
            this.rows = rows;
            this.row = row;
            this.column = column;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
        }

        public Range Cells
        {
            get { return this; }
        }

        public object this[int rowIndex, int columnIndex]
        {
            get { return new Range(rows, row + rowIndex - 1, column + columnIndex - 1, 1, 1); }
        }

        public Range Rows
        {
            get { return new Range(rows, row, column, rowCount, 1); }
        }

        public Range Columns
        {
            get { return new Range(rows, row, column, 1, columnCount); }
        }

        public int Count
        {
            get { return rowCount * columnCount; }
        }

        /// <summary>The value of the range's first cell; null for an empty cell.</summary>
        public dynamic Value2
        {
            // For a range of more than one cell, Excel's Value2 gives a two-dimensional array of
            // values. This one gives only the first cell's value, so Rows and Columns are usable
            // here for their Count and not for their values.
            get { return row <= rows.Count && column <= rows[row - 1].Length ? rows[row - 1][column - 1] : null; }
        }
    }
}
