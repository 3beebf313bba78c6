using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Morphol.Elements;

namespace Morphol {
    /// <summary>
    /// Columns 0 and 1 take per-row colours from tabColor. Other columns use the given colour when
    /// columnColored, or, depending on ModeTab, highlight cells that match a selected hypothesis.
    /// </summary>
    public class DataTabColoredTextBoxColumn: DataGridTextBoxColumn 
    {
		protected DataGrid _grid;
		protected int 		_columnIndex;
        protected Color		_color;
        private bool _columnColored;
        private Color[] _tabColor;
        /// <summary>
        /// Static: ModeTab and ListHypSelected apply to every instance, in every grid.
        /// </summary>
        private static int _modeTab;
        private static ArrayList _listHypSelected;
		
		public DataTabColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, bool columnColored, Color color) : base(pd) {
			this._grid = grid;
			this._columnIndex = columnIndex;
			this._color = color;
			this._columnColored = columnColored;
		}

        public DataTabColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, bool columnColored)
            : base(pd)
        {
            this._grid = grid;
            this._columnIndex = columnIndex;
            this._columnColored = columnColored;
        }

        /// <summary>
        /// For columns 0 and 1, tabColor needs an entry for each painted row.
        /// </summary>
        public DataTabColoredTextBoxColumn(PropertyDescriptor pd, DataGrid grid, int columnIndex, Color[] tabColor)
            : base(pd)
        {
            this._grid = grid;
            this._columnIndex = columnIndex;
            this._tabColor = tabColor;
        }
        
        /// <summary>
        /// A cell matches a hypothesis by short label, long label, or the text IndexVar + 1. Since
        /// &amp;&amp; binds tighter than ||, the row test applies only to that last case. Empty
        /// text never matches.
        /// </summary>
        private bool IsInSelectedList(int rowNum,int columnNum){
            if (_listHypSelected != null)
                    {

                        if (this._grid[rowNum, columnNum].ToString() != null && this._grid[rowNum, columnNum].ToString()!="")
                        {
                            for (int i = 0; i < _listHypSelected.Count; i++)
                            {
                                if (
                               ((Hypothesis)_listHypSelected[i]).ShortLabel == this._grid[rowNum, columnNum].ToString() 
                               || 
                               ((Hypothesis)_listHypSelected[i]).LongLabel == this._grid[rowNum, columnNum].ToString()
                               ||
                               (((Hypothesis)_listHypSelected[i]).IndexVar + 1).ToString() == this._grid[rowNum, columnNum].ToString() && ((Hypothesis)_listHypSelected[i]).Variable.Index == rowNum
                               )
                                {
                                    return true;
                                }
                            }
                        }
                    }
            return false;
        }
        
        /// <summary>
        /// The height that fits the tallest wrapped value across all rows, measured with
        /// HeaderFont, the font Paint draws with. Every call measures every row.
        /// </summary>
        protected override int GetMinimumHeight()
        {
            CurrencyManager cm = (CurrencyManager)this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource, this.DataGridTableStyle.DataGrid.DataMember];

            if (cm == null || cm.Count == 0)
            {
                return base.GetMinimumHeight();
            }

            //no row is given: the height that fits the text of every row
                int max = base.GetMinimumHeight();
                for (int row = 0; row < cm.Count; row++)
                    max = Math.Max(TextRenderer.MeasureText(this.GetColumnValueAtRow(cm, row).ToString(), this._grid.HeaderFont, new Size(this.Width, 0), TextFormatFlags.WordBreak).Height, max);
                
                return max;
        }
        

		/// <summary>
		/// Redefinition of the method Paint from the dataGridTextBoxColumn class. This method is called when we fill a datagrid 
		/// </summary>
		protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, 
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
           // An exception while choosing the colour is written to the console, and the cell keeps
           // the grid's brush; the finally block still fills and draws it.
           Brush givenBrush = backBrush;
           try{
			    if (_columnIndex == 0 || _columnIndex == 1)
			    {
                    backBrush = new SolidBrush(_tabColor[rowNum]);
			    } 
			    else if (_columnColored)
			    {
				    backBrush = new SolidBrush(this._color);
			    }
                else if (_modeTab==1 && IsInSelectedList(rowNum, _columnIndex)) {
                            backBrush = new SolidBrush(Color.Turquoise);
                }
                else if (_modeTab==2 && IsInSelectedList(rowNum, _columnIndex))
                 {
                           backBrush = new SolidBrush(Color.Red);
                 }
                else if (_modeTab==3 && IsInSelectedList(rowNum, _columnIndex))
                {
                           backBrush = new SolidBrush(Color.Thistle);
                }
           }catch(Exception ex){
                         Console.WriteLine(ex.ToString());
            }finally{
		      g.FillRectangle(backBrush, bounds);
              // Only brushes made here are disposed; the one passed in belongs to the grid.
              if (backBrush != givenBrush) backBrush.Dispose();
              g.DrawString(this._grid[rowNum,this._columnIndex].ToString(), this._grid.HeaderFont, foreBrush, bounds);
            }
        }
       

        /// <summary>
        /// Getting and setting of the HeaderAlignment value of the class.
        /// The HeaderAlignement gives an idea of the way which the element will be edited in the dataGrid 
        /// </summary>
        public HorizontalAlignment HeaderAlignment {
            get {
                return this.Alignment;
            }
            set {
                this.Alignment = value;
            }
        }
        //_modeTab = 1 : Il existe une collection, on en appelle la methode
        //_modeTab = 0 : Aucune collection n'existe, on n'appelle que la methode de base
        public static int ModeTab {
            // 1, 2 and 3 highlight matching cells in turquoise, red and thistle; any other value
            // highlights nothing.
            get {
                return _modeTab;
            }
            set {
                _modeTab = value;

            }
        }
        public static ArrayList ListHypSelected {
            get {
                return _listHypSelected;
            }
            set {
                _listHypSelected = value;

            }
        }
	}
}
