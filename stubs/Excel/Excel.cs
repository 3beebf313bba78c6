// Stand-in for Microsoft.Office.Interop.Excel (Excel cannot run on this platform).
// Only the members that 001_part/src/ExcelDocumentEditor.cs calls. Cells are held in memory;
// SaveAs writes them to the named file as tab-separated text and Open reads that back;
// a workbook made visible is written to a file in the temp folder whose path goes to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// One worksheet per workbook holds its cells in a dictionary keyed by row and column. Every
    /// cell write through a Range, and every workbook that is added or opened, calls
    /// Application.Shown so that the file of a visible workbook stays current.
    /// </summary>
    public enum XlBordersIndex { xlInsideHorizontal = 12, xlInsideVertical = 11, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeLeft = 7, xlEdgeRight = 10 }
    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }
    public enum XlFileFormat { xlWorkbookNormal = -4143 }
    public enum XlSaveAsAccessMode { xlExclusive = 3 }

    public class Application
    {
        private bool _visible;
        private Workbooks _workbooks;
        internal Workbook _active;

        public Application() { _workbooks = new Workbooks(this); }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Shown(); }
        }
        public Workbooks Workbooks { get { return _workbooks; } }
        public Workbook ActiveWorkbook { get { return _active; } }
        public Sheets Sheets { get { return _active.Sheets; } }
        /// <summary>
        /// Spans only the columns from 1 to the last one used (at least column 1), unlike Excel,
        /// where Application.Columns covers every column of the active sheet.
        /// </summary>
        public Range Columns { get { return _active.Sheets.First.UsedColumns(); } }
        public void Quit() { _active = null; }

        // A visible workbook is (re)written to its temp file after each change.
        internal void Shown()
        {
            if (!_visible || _active == null) return;
            if (_active.ShownPath == null)
            {
                _active.ShownPath = Path.Combine(Path.GetTempPath(), "excel_" + Guid.NewGuid().ToString("N") + ".tsv");
                Console.WriteLine("Excel workbook shown: " + _active.ShownPath);
            }
            _active.Sheets.First.Write(_active.ShownPath);
        }
    }

    public class Workbooks
    {
        private Application _app;
        internal Workbooks(Application app) { _app = app; }
        /// <summary>
        /// The template argument is ignored, unlike Excel, which bases the new workbook on the
        /// template it is given.
        /// </summary>
        public Workbook Add(object template)
        {
            Workbook book = new Workbook(_app);
            _app._active = book;
            _app.Shown();
            return book;
        }
        public Workbook Open(object filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            Workbook book = new Workbook(_app);
            book.Sheets.First.Read((string)filename);
            _app._active = book;
            _app.Shown();
            return book;
        }
    }

    public interface _Workbook
    {
        void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru,
            object textCodepage, object textVisualLayout, object local);
        void Close(object saveChanges, object filename, object routeWorkbook);
    }

    public class Workbook : _Workbook
    {
        private Application _app;
        internal Sheets Sheets;
        internal string ShownPath;
        internal Workbook(Application app) { _app = app; Sheets = new Sheets(new Worksheet(app)); }
        public void Activate() { _app._active = this; }
        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution, object addToMru,
            object textCodepage, object textVisualLayout, object local)
        {
            Sheets.First.Write((string)filename);
        }
        /// <summary>
        /// saveChanges and filename are ignored, so nothing is ever saved here, unlike Excel, where
        /// true saves the workbook before closing it.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
            if (_app._active == this) _app._active = null;
        }
    }

    public class Sheets
    {
        internal Worksheet First;
        internal Sheets(Worksheet first) { First = first; }
        public object this[object index]
        {
            get
            {
                // Only index 1 exists and any other index throws, unlike Excel, where a workbook
                // can hold several sheets.
                if (Convert.ToInt32(index) != 1) throw new ArgumentOutOfRangeException("index");
                return First;
            }
        }
    }

    public class Worksheet
    {
        internal Application App;
        internal Dictionary<long, object> Values = new Dictionary<long, object>();
        internal Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal Worksheet(Application app) { App = app; }

        public RangeIndexer Range { get { return new RangeIndexer(this); } }
        public Range Cells { get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); } }

        internal static long Key(int row, int col) { return ((long)row << 32) | (uint)col; }
        internal object Get(int row, int col)
        {
            object value;
            return Values.TryGetValue(Key(row, col), out value) ? value : null;
        }
        internal void Set(int row, int col, object value)
        {
            if (value == null || value as string == "") Values.Remove(Key(row, col));
            else Values[Key(row, col)] = value;
        }
        internal int MaxRow() { int max = 0; foreach (long k in Values.Keys) max = Math.Max(max, (int)(k >> 32)); return max; }
        internal int MaxCol() { int max = 0; foreach (long k in Values.Keys) max = Math.Max(max, (int)(uint)k); return max; }
        internal Range UsedColumns() { return new Range(this, 1, 1, int.MaxValue, Math.Max(1, MaxCol())); }

        internal void Write(string filename)
        {
            StringBuilder text = new StringBuilder();
            int rows = MaxRow(), cols = MaxCol();
            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= cols; c++)
                {
                    if (c > 1) text.Append('\t');
                    object v = Get(r, c);
                    if (v != null)
                        text.Append(Convert.ToString(v, CultureInfo.InvariantCulture).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
                }
                text.Append('\n');
            }
            File.WriteAllText(filename, text.ToString());
        }
        internal void Read(string filename)
        {
            string[] lines = File.ReadAllText(filename).Split('\n');
            for (int r = 0; r < lines.Length; r++)
            {
                string[] cells = lines[r].TrimEnd('\r').Split('\t');
                for (int c = 0; c < cells.Length; c++)
                    Set(r + 1, c + 1, cells[c]);
            }
        }
        // "B3" -> row 3, column 2
        internal static void Parse(string cell, out int row, out int col)
        {
            int i = 0;
            col = 0;
            while (i < cell.Length && char.IsLetter(cell[i]))
                col = col * 26 + (char.ToUpper(cell[i++]) - 'A' + 1);
            row = int.Parse(cell.Substring(i), CultureInfo.InvariantCulture);
        }
    }

    public class RangeIndexer
    {
        private Worksheet _sheet;
        internal RangeIndexer(Worksheet sheet) { _sheet = sheet; }
        public Range this[object cell1, object cell2]
        {
            get
            {
                int r1, c1, r2, c2;
                Worksheet.Parse((string)cell1, out r1, out c1);
                Worksheet.Parse((string)cell2, out r2, out c2);
                return new Range(_sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
            }
        }
    }

    public class Border
    {
        /// <summary>
        /// The weight is only stored: no border is drawn or written to any file, unlike Excel.
        /// </summary>
        public XlBorderWeight Weight { get; set; }
    }

    public class Borders
    {
        private Dictionary<XlBordersIndex, Border> _borders = new Dictionary<XlBordersIndex, Border>();
        public Border this[XlBordersIndex index]
        {
            get
            {
                if (!_borders.ContainsKey(index)) _borders[index] = new Border();
                return _borders[index];
            }
        }
    }

    public class Range
    {
        private Worksheet _sheet;
        private int _row1, _col1, _row2, _col2;
        private Borders _borders = new Borders();
        internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            _sheet = sheet; _row1 = row1; _col1 = col1; _row2 = row2; _col2 = col2;
        }

        // Cells[row, column]: one cell of this range; setting it sets the cell's value.
        public object this[object row, object column]
        {
            get { return new Range(_sheet, _row1 + Convert.ToInt32(row) - 1, _col1 + Convert.ToInt32(column) - 1, _row1 + Convert.ToInt32(row) - 1, _col1 + Convert.ToInt32(column) - 1); }
            set
            {
                _sheet.Set(_row1 + Convert.ToInt32(row) - 1, _col1 + Convert.ToInt32(column) - 1, value);
                _sheet.App.Shown();
            }
        }
        public object Value
        {
            get { return _sheet.Get(_row1, _col1); }
            set { _sheet.Set(_row1, _col1, value); _sheet.App.Shown(); }
        }
        public object Value2
        {
            get { return Value; }
            set
            {
                object[,] table = value as object[,];
                if (table == null) { Value = value; return; }
                for (int i = 0; i < table.GetLength(0) && _row1 + i <= _row2; i++)
                    for (int j = 0; j < table.GetLength(1) && _col1 + j <= _col2; j++)
                        _sheet.Set(_row1 + i, _col1 + j, table[i, j]);
                _sheet.App.Shown();
            }
        }
        public Borders Borders { get { return _borders; } }
        public Range EntireColumn { get { return new Range(_sheet, 1, _col1, int.MaxValue, _col2); } }
        public object ColumnWidth
        {
            get
            {
                double width;
                return _sheet.Widths.TryGetValue(_col1, out width) ? width : 8.43;
            }
            set
            {
                for (int c = _col1; c <= _col2 && c <= Math.Max(_col1, _sheet.MaxCol()); c++)
                    _sheet.Widths[c] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
        }
        // Width of each column = its longest text, as Excel's AutoFit sizes to the content.
        public object AutoFit()
        {
            // The width is the character count of each value's invariant text, with no font
            // measured, and it stays 0 for a column with no cells.
            for (int c = _col1; c <= _col2 && c <= Math.Max(_col1, _sheet.MaxCol()); c++)
            {
                double width = 0;
                foreach (KeyValuePair<long, object> cell in _sheet.Values)
                    if ((int)(uint)cell.Key == c)
                        width = Math.Max(width, Convert.ToString(cell.Value, CultureInfo.InvariantCulture).Length);
                _sheet.Widths[c] = width;
            }
            return true;
        }
    }
}
