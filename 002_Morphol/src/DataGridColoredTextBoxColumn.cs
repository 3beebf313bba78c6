using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Morphol.GraphAdaptators;

namespace Morphol {
    /// <summary>
    /// Column of a matrix data grid: the header column (index -1) is coloured, the other columns are zebra
    /// (every other row coloured) when GraphAdaptatorDataGrid.Alternating, and cells are aligned by CellsAlignment.
    /// </summary>
    public class DataGridColoredTextBoxColumn: DataGridTextBoxColumn
    {
        protected DataGrid _grid;
        protected int _columnIndex;
        protected Color _color;
        private int _rowCount;
        private bool _columnColored;
        private HorizontalAlignment _cellsAlignment = HorizontalAlignment.Left;

        /// <summary>
        /// columnIndex -1 marks the header column; rowCount is the number of rows that get the
        /// custom look.
        /// </summary>
        public DataGridColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, int rowCount, bool columnColored, Color color) : base(pd) {
            this._grid = grid;
            this._columnIndex = columnIndex;
            this._rowCount = rowCount;
            this._columnColored = columnColored;
            this._color = color;
        }

        /// <summary>
        /// Redefinition of the method Paint from the dataGridTextBoxColumn class. This method is called when we fill a datagrid
        /// </summary>
        protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
            Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Rows at or past _rowCount keep the base painting.
            if (rowNum >= _rowCount) {
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
                return;
            }
            // With Alternating, rows 1, 3, 5 and so on are coloured; the header column and a
            // coloured column are coloured on every row.
            bool colored = _columnColored || _columnIndex == -1 || (GraphAdaptatorDataGrid.Alternating && rowNum % 2 == 1);
            // the base fills the cell (and, on Mono, draws its grid lines); the text is drawn below with CellsAlignment
            using (Brush colorBrush = new SolidBrush(this._color)) {
                PaintText(g, bounds, string.Empty, colored ? colorBrush : backBrush, foreBrush, alignToRight);
            }
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            // NoWrap keeps the text on one vertically centred line, clipped by textBounds.
            format.FormatFlags = StringFormatFlags.NoWrap;
            if (_cellsAlignment == HorizontalAlignment.Center)
                format.Alignment = StringAlignment.Center;
            else if (_cellsAlignment == HorizontalAlignment.Right)
                format.Alignment = StringAlignment.Far;
            // The text sits 2 pixels in from the left and 4 short of the right edge, and the width
            // is never negative for narrow columns.
            Rectangle textBounds = new Rectangle(bounds.X + 2, bounds.Y, Math.Max(0, bounds.Width - 6), bounds.Height);
            g.DrawString(Convert.ToString(GetColumnValueAtRow(source, rowNum)), this._grid.Font, foreBrush, textBounds, format);
            format.Dispose();
        }

        /// <summary>
        /// Alignment of the column's header
        /// </summary>
        public HorizontalAlignment HeaderAlignment {
            // Cells painted above follow CellsAlignment instead.
            set {
                this.Alignment = value;
            }
        }

        /// <summary>
        /// Alignment of the column's cells
        /// </summary>
        public HorizontalAlignment CellsAlignment {
            set {
                this._cellsAlignment = value;
            }
        }
    }
}
