using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol {
    public class DataGridColoredTextBoxColumn: DataGridTextBoxColumn
    {
        public DataGridColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, int rowCount, bool columnColored, Color color) : base(pd) { }
        public HorizontalAlignment HeaderAlignment { set { } }
        public HorizontalAlignment CellsAlignment { set { } }
    }
}
