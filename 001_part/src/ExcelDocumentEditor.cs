/*
 * Drives a Microsoft Excel instance through COM interop: it creates or opens a workbook, writes
 * .NET arrays and ListView contents into the first worksheet, reads cells back, and saves, closes
 * and quits. The constructor starts Excel. New or Open must run before any cell access, since
 * every cell operation goes through Sheets[1] of the application's active workbook. Coordinates
 * are zero-based pairs with x as the column and y as the row; the indexer and GetExcelCell turn
 * them into Excel's 1-based rows and lettered columns. The export overloads all end in the array
 * overload, which writes one bordered block.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Reflection;
using Microsoft.Office;
namespace ExcelDocumentEditor
{
    public class DocumentEditor
    {
        /// <summary>
        /// Each editor starts its own Excel application here; Close quits it.
        /// </summary>
        protected Microsoft.Office.Interop.Excel.Application _excelApp;
        /// <summary>
        /// Set by New or Open and closed by Close; SaveAs and the cell methods use the
        /// application's active workbook instead.
        /// </summary>
        protected Microsoft.Office.Interop.Excel.Workbook _workBook;
        protected string _filename;
        public DocumentEditor()
        {
            _excelApp =  new Microsoft.Office.Interop.Excel.Application();
        }
        public void New(bool visible)
        {
        	
            _excelApp.Visible = visible;
            object misValue = System.Reflection.Missing.Value;
            // Missing.Value leaves the template argument at its default, so Excel's default new
            // workbook is added.
            _workBook = _excelApp.Workbooks.Add(misValue);
            _workBook.Activate();
        }
        public void Show()
        {
            _excelApp.Visible = true;
        }
        public void Hide()
        {
            _excelApp.Visible= false;
        }
        /// <summary>
        /// Searches the top-left 128 by 128 cells for the first filled block. The two while loops
        /// walk diagonals down and to the right, starting from each row of column 0 and then from
        /// each column of row 0, and stop at the first non-null cell. The found cell is then moved
        /// up and then left while its neighbours are filled. Example: data in A1:C4 is found at
        /// (0,0), rightY becomes 4 and rightX 3, giving Rectangle(0,0,2,3). Width and height are
        /// the offsets of the last filled cell, one less than the counts.
        /// </summary>
        public System.Drawing.Rectangle GetPossibleRectangle()
        {
            int leftX = -1;
            int leftY = -1;
            int rightY = -1;
            int rightX = -1;
            int sheetColumnsCapacity = 128;
            int sheetRowsCapacity = 128;
            int startWidthCapacity = 0;
            int startHeightCapacity = 0;
            while (leftX == -1 && startHeightCapacity < sheetRowsCapacity)
            {
                for (int i = 0, j = startHeightCapacity; i < sheetColumnsCapacity && j < sheetRowsCapacity && leftX == -1; i++, j++)   //go diagonaly from left Y
                    if (((Range) this[i, j]).Value != null)
                    {
                        leftX = i;
                        leftY = j;
                    }
                ++startHeightCapacity;
            }
            while (leftX == -1 && startWidthCapacity < sheetColumnsCapacity)
            {
                for (int i = startWidthCapacity, j = 0; i < sheetColumnsCapacity && j < sheetRowsCapacity && leftX == -1; i++, j++)   //go diagonaly from left X
                    if (((Range) this[i, j]).Value != null)
                    {
                        leftX = i;
                        leftY = j;
                    }
                ++startWidthCapacity;
            }
            while (leftY >= 0 && ((Range) this[leftX, leftY]).Value != null)
                --leftY;
            ++leftY;
            while (leftX >= 0 && ((Range) this[leftX, leftY]).Value != null)
                --leftX;
            ++leftX;
            if (leftY == -1)
                leftY = 0;
            if (leftX == -1)
                leftX = 0;
            // Leftmost column downward to the first empty row; if none is found before row 128,
            // the value falls back to 1 below.
            for (int i = leftY; i < Math.Min(leftY + sheetRowsCapacity, sheetRowsCapacity) && rightY == -1; i++)
                if (((Range) this[leftX, i]).Value == null)
                    rightY = i;
            // Same scan along the top row for the first empty column.
            for (int i = leftX; i < Math.Min(leftX + sheetColumnsCapacity, sheetColumnsCapacity) && rightX == -1; i++)
                if (((Range) this[i, leftY]).Value == null)
                    rightX = i;
            if (rightX == -1)
                rightX = 1;
            if (rightY == -1)
                rightY = 1;
            return new System.Drawing.Rectangle(leftX, leftY, rightX - leftX - 1, rightY - leftY - 1);
        }
        public void Open(bool visible, string filename)
        {
            _excelApp.Visible = visible;
            object misValue = System.Reflection.Missing.Value;
			// Opened with ReadOnly false, and with IgnoreReadOnlyRecommended and Editable set to
			// true; all other arguments are left at their defaults.
			this._workBook = this._excelApp.Workbooks.Open(filename,misValue, false,misValue, misValue, misValue, true, misValue, misValue, true, misValue, misValue, misValue, misValue, misValue);            _workBook.Activate();
            Filename = filename;
        }
        public void SaveAs(string fileName)
        {
            try
            {
                object misValue = System.Reflection.Missing.Value;
				(_excelApp.ActiveWorkbook as Microsoft.Office.Interop.Excel._Workbook).SaveAs(fileName,Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, "", "", misValue, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, true, misValue, misValue, misValue, misValue);
                // Set only after a successful save; on failure the message is shown and Filename
                // keeps its old value.
                Filename = fileName;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        public void Close()
        {
            try
            {
                object misValue = System.Reflection.Missing.Value;
                // The finally block quits Excel even when closing the workbook throws, and the
                // outer catch swallows any error from either call.
                try
                {
                    ((Microsoft.Office.Interop.Excel._Workbook)_workBook).Close(misValue, misValue, misValue);
                }
                finally
                {
                    _excelApp.Quit();
                }
            }
            catch {}
        }
        public void ExportToExcel(object[,] table)
        {
            ExportToExcel(table, 0, 0);
        }
        /// <summary>
        /// table is indexed [row, column], so GetLength(1) is the width. Example: a 2 by 3 table at
        /// (0,0) fills "A1" to "C2". The outer edges get medium borders. Inner lines are thin and
        /// are set only when there is more than one row or column to divide.
        /// </summary>
        public void ExportToExcel(object[,] table, int whereX, int whereY)
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet) _excelApp.Sheets[1];
            Microsoft.Office.Interop.Excel.Range range = sheet.Range[GetExcelCell(whereX,whereY), GetExcelCell(table.GetLength(1) + whereX - 1, table.GetLength(0) + whereY - 1)];
            range.Value2 = table;
            range.Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlMedium;
            range.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
            range.Borders[XlBordersIndex.xlEdgeLeft].Weight = XlBorderWeight.xlMedium;
            range.Borders[XlBordersIndex.xlEdgeRight].Weight = XlBorderWeight.xlMedium;
            if (table.GetLength(0) > 1)
                range.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            if (table.GetLength(1) > 1)
                range.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
        }
        public void ExportToExcel(System.Windows.Forms.ListView listView)
        {
            ExportToExcel(listView, 0, 0);
        }
        public void ExportToExcel(System.Windows.Forms.ListView listView, int whereX, int whereY)
        {
            // Items with fewer subitems than there are columns are padded with empty strings.
            object[,] table = new object[listView.Items.Count, listView.Columns.Count];
            for (int i = 0; i < table.GetLength(1); i++)
                for (int j = 0; j < table.GetLength(0); j++)
                    table[j, i] = i < listView.Items[j].SubItems.Count ? listView.Items[j].SubItems[i].Text : "";
            // The data goes one row down, and the header row is then written as its own bordered
            // one-row block at whereY.
            ExportToExcel(table, whereX, whereY + 1);
            object[,] head = new object[1, listView.Columns.Count];
            for (int i = 0; i < table.GetLength(1); i++)
                head[0,i] = listView.Columns[i].Text;
            ExportToExcel(head, whereX, whereY);
        }

        /// <summary>
        /// Builds a temporary ListView that holds only the chosen columns, in list order, and
        /// exports it through the overload above. The first chosen column creates each item and
        /// later ones add subitems, so the row indices of both lists stay aligned.
        /// </summary>
        public void ExportToExcel(System.Windows.Forms.ListView listView, System.Collections.ArrayList selectedColumnsByIndex, int whereX, int whereY)
        {
            System.Windows.Forms.ListView tempListView = new System.Windows.Forms.ListView();
            foreach (int index in selectedColumnsByIndex)
                tempListView.Columns.Add((System.Windows.Forms.ColumnHeader) listView.Columns[index].Clone());

            for (int i = 0; i < listView.Items.Count; i++)
                for (int j = 0; j < selectedColumnsByIndex.Count; j++)
                {
                    int index = (int)selectedColumnsByIndex[j];
                    string text = index < listView.Items[i].SubItems.Count ? listView.Items[i].SubItems[index].Text : "";
                    if (j == 0)
                        tempListView.Items.Add(text);
                    else
                        tempListView.Items[i].SubItems.Add(text);
                }
            ExportToExcel(tempListView, whereX, whereY);
        }
        
	/// <summary>
	/// End bounds are exclusive, and unlike the export table the result is indexed [column, row].
	/// Example: (0,0,3,4) reads A1:C4 into a 3 by 4 array. Returns null when every cell read is
	/// null.
	/// </summary>
	public object[,] ImportFromExcel(int startX, int startY, int lastX, int lastY)
	{
	  object[,] array = new object[lastX - startX, lastY - startY];
	  bool isArrayEmpty = true;
	  for (int j = 0; j < array.GetLength(1); j++)
	    for (int k = 0; k < array.GetLength(0); k++)
	    {
		array[k, j] = ((Range)this[k + startX, j + startY]).Value;
		if (array[k, j] != null)
		  isArrayEmpty = false;
	     }
	  if (isArrayEmpty)
	    return null;
	  return array;
	}

        public Range GetSheetCells()
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)_excelApp.Sheets[1];
            return sheet.Cells;
        }
        /// <summary>
        /// Zero-based column number to letters: 0 is "A", 25 is "Z", 26 is "AA", 27 is "AB" and 702
        /// is "AAA". The first letter handled is the last letter of the result. Later letters use
        /// n-1 because the letter digits have no zero.
        /// </summary>
        public static string IntToExcelColumn(int n)
        {
            string s = "";
            if (n == 0)
                return "A";
            s = Convert.ToString(Convert.ToChar(65 + (n % 26))) + s;
            n /= 26;
            while (n > 0)
            {
                s = Convert.ToString(Convert.ToChar(65 + ((n - 1) % 26))) + s;
                n = (n - 1) / 26;
            }
            return s;
        }
        /// <summary>
        /// Inverse of IntToExcelColumn and case-insensitive: "A" gives 0 and "ab" gives 26*1+2-1 =
        /// 27.
        /// </summary>
        public static int ExcelColumnToInt(string col)
        {

            string upperCol = col.ToUpper();
            double value = 0;
            double letterPrice = 0;
            for (int i = 0; i < upperCol.Length; i++)
            {
                letterPrice = (Convert.ToDouble(upperCol[i] - 65) + 1);
                value += Math.Pow(26, upperCol.Length - 1 - i) * letterPrice;
            }
            return Convert.ToInt32(value - 1);
        }
        /// <summary>
        /// Example: (27,4) gives "AB5".
        /// </summary>
        public string GetExcelCell(int x, int y)
        {
            return IntToExcelColumn(x) + Convert.ToString(y + 1);
        }
        /// <summary>
        /// i is the column and j the row, both zero-based, so [0,0] is cell A1 of the first sheet.
        /// The getter returns the COM cell object rather than its value, which is why callers cast
        /// it to Range.
        /// </summary>
        public object this[int i, int j]{
            get
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)_excelApp.Sheets[1];
                return sheet.Cells[(j + 1), (i + 1)];
            }
            set
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)_excelApp.Sheets[1];
                sheet.Cells[(j+1), (i+1)] = value;
            }
        }
        public string Filename
        {
            get
            {
                return _filename;
            }
            set
            {
                _filename = value;
            }
        }
        /// <summary>
        /// Auto-fits every column, then gives columns firstX up to lastX (exclusive) the widest of
        /// their fitted widths. Each column is reached through its row 0 cell. Nothing changes
        /// after the auto-fit when firstX &gt;= lastX.
        /// </summary>
        public void UniformizeCellsWidth(int firstX, int lastX)
        {
            _excelApp.Columns.EntireColumn.AutoFit();
            float maxValue = 0;
            float tempValue;
            for (int i = firstX; i < lastX; i++)
            {
                tempValue = Convert.ToSingle(((Microsoft.Office.Interop.Excel.Range)this[i, 0]).EntireColumn.ColumnWidth);

                if (tempValue > maxValue)
                    maxValue = tempValue;
            }
            for (int i = firstX; i < lastX; i++)
                ((Microsoft.Office.Interop.Excel.Range)this[i, 0]).EntireColumn.ColumnWidth = maxValue;
        }
        /// <summary>
        /// Auto-fits every column and then each column in the exclusive range again, so each keeps
        /// its own fitted width.
        /// </summary>
        public void AdjustsSeparetelyCellsWidth(int firstX, int lastX)
        {
            _excelApp.Columns.EntireColumn.AutoFit();
            for (int i = firstX; i < lastX; i++)
                ((Microsoft.Office.Interop.Excel.Range)this[i, 0]).EntireColumn.AutoFit();
        }
    }
}
