using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Where to read each item of an Excel import: one row per item, with a check box (import it or not)
	/// and the column, first row and last row of its cells in the workbook. The accessors are 0-based
	/// (column A and row 1 of Excel are 0); the dialog shows Excel's numbers (from 1).
	/// </summary>
	public class DialogExcelFilePropertiesColumned : CopyrightedForm
	{
		#region Row of an item
		/// <summary>
		/// The controls of one item
		/// </summary>
		private class ItemRow
		{
			public Label Label;
			public CheckBox CheckBox;
			public NumericUpDown Column;
			public NumericUpDown FirstRow;
			public NumericUpDown LastRow;
		}
		#endregion

		#region Constants
		private const int RowHeight = 26;
		private const int MaxColumn = 256;
		private const int MaxRow = 65536;
		/// <summary>
		/// Size of the part of the sheet read to propose the default cells
		/// </summary>
		private const int ScanColumns = 64;
		private const int ScanRows = 1000;
		#endregion

		#region Controls
		private System.Windows.Forms.Label labelColumn;
		private System.Windows.Forms.Label labelFirstRow;
		private System.Windows.Forms.Label labelLastRow;
		private System.Windows.Forms.Panel panelItems;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		private ArrayList _rows = new ArrayList();
		private string _filename;
		/// <summary>
		/// Cells proposed for the items added after the file is known (0-based):
		/// the columns from the first used one, the rows under the first used row (the header) to the last used row
		/// </summary>
		private int _defaultColumn = 0;
		/// <summary>
		/// Without a file, the first item proposes column A with rows 2 to 2.
		/// </summary>
		private int _defaultFirstRow = 1;
		private int _defaultLastRow = 1;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor: the items are added with ItemAdd.
		/// </summary>
		public DialogExcelFilePropertiesColumned()
		{
			InitializeComponent();
			SetXmlLabels();
		}
		#endregion

		#region Methods
		private void SetXmlLabels()
		{
			Text = XmlLabelHandler.GetMsg("DialogExcelFilePropertiesColumned.Title");
			labelColumn.Text = XmlLabelHandler.GetMsg("DialogExcelFilePropertiesColumned.Column");
			labelFirstRow.Text = XmlLabelHandler.GetMsg("DialogExcelFilePropertiesColumned.FirstRow");
			labelLastRow.Text = XmlLabelHandler.GetMsg("DialogExcelFilePropertiesColumned.LastRow");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		/// <summary>
		/// Adds the row of an item, checked, at the default cells.
		/// </summary>
		/// <param name="item">Label of the item</param>
		public void ItemAdd(string item)
		{
			int index = _rows.Count;
			// Rows are stacked 26 pixels apart from y = 4, so the third item (index 2) starts at y
			// = 56.
			int y = 4 + index * RowHeight;
			ItemRow row = new ItemRow();

			row.Label = new Label();
			row.Label.Location = new Point(4, y + 4);
			row.Label.Size = new Size(172, 18);
			row.Label.Text = item;

			row.CheckBox = new CheckBox();
			row.CheckBox.Location = new Point(180, y);
			row.CheckBox.Size = new Size(20, 24);
			row.CheckBox.Checked = true;

			// Each new item proposes the column after the one before it. With a default column of
			// 1 (B), the item at index 2 gets column 3, shown as 4 (D).
			row.Column = NewNumeric(204, y + 2, MaxColumn, _defaultColumn + index);
			row.FirstRow = NewNumeric(284, y + 2, MaxRow, _defaultFirstRow);
			row.LastRow = NewNumeric(364, y + 2, MaxRow, _defaultLastRow);

			panelItems.Controls.Add(row.Label);
			panelItems.Controls.Add(row.CheckBox);
			panelItems.Controls.Add(row.Column);
			panelItems.Controls.Add(row.FirstRow);
			panelItems.Controls.Add(row.LastRow);
			_rows.Add(row);
		}

		/// <summary>
		/// A numeric field showing value + 1 (Excel's numbering).
		/// </summary>
		private NumericUpDown NewNumeric(int x, int y, int maximum, int value)
		{
			NumericUpDown numeric = new NumericUpDown();
			numeric.Location = new Point(x, y);
			numeric.Size = new Size(64, 20);
			numeric.Minimum = 1;
			numeric.Maximum = maximum;
			SetNumeric(numeric, value);
			return numeric;
		}

		/// <summary>
		/// Shows the 0-based value, kept within the field's bounds.
		/// </summary>
		private static void SetNumeric(NumericUpDown numeric, int value)
		{
			// A 0-based value is shown one higher and clamped to the field's bounds. -1 is shown
			// as 1 and read back as 0; a column of 300 is shown as 256 and read back as 255.
			decimal shown = value + 1;
			if (shown < numeric.Minimum) shown = numeric.Minimum;
			if (shown > numeric.Maximum) shown = numeric.Maximum;
			numeric.Value = shown;
		}

		private static int GetNumeric(NumericUpDown numeric)
		{
			// This is the inverse of SetNumeric. With Minimum 1, the result is at least 0 and at
			// most maximum - 1.
			return (int)numeric.Value - 1;
		}

		private ItemRow Row(int index)
		{
			return (ItemRow)_rows[index];
		}

		/// <summary>
		/// Whether the item is to be imported
		/// </summary>
		public bool CheckedGet(int index)
		{
			return Row(index).CheckBox.Checked;
		}

		public void CheckedSet(int index, bool value)
		{
			Row(index).CheckBox.Checked = value;
		}

		/// <summary>
		/// A disabled item keeps its check box as it is (its cells can still be changed).
		/// </summary>
		public void EnabledSet(int index, bool value)
		{
			Row(index).CheckBox.Enabled = value;
		}

		/// <summary>
		/// Column of the item (0 = A)
		/// </summary>
		public int ColumnGet(int index)
		{
			return GetNumeric(Row(index).Column);
		}

		public void ColumnSet(int index, int value)
		{
			SetNumeric(Row(index).Column, value);
		}

		/// <summary>
		/// First row of the item (0 = row 1)
		/// </summary>
		public int FirstRowGet(int index)
		{
			return GetNumeric(Row(index).FirstRow);
		}

		public void FirstRowSet(int index, int value)
		{
			SetNumeric(Row(index).FirstRow, value);
		}

		/// <summary>
		/// Last row of the item (0 = row 1)
		/// </summary>
		public int LastRowGet(int index)
		{
			return GetNumeric(Row(index).LastRow);
		}

		public void LastRowSet(int index, int value)
		{
			SetNumeric(Row(index).LastRow, value);
		}

		/// <summary>
		/// The Excel file to import. The cells it uses give the default cells of the items added afterwards.
		/// </summary>
		public string Filename
		{
			// Only items added after this setter get the defaults read here; rows already added
			// keep their cells.
			set
			{
				_filename = value;
				ReadDefaultCells();
			}
		}

		/// <summary>
		/// Finds the used cells of the file: the first used column, the row under the first used row
		/// (a header row) and the last used row.
		/// </summary>
		private void ReadDefaultCells()
		{
			ExcelDocumentEditor.DocumentEditor excelEditor = new ExcelDocumentEditor.DocumentEditor();
			try
			{
				excelEditor.Open(false, _filename);
				// Reads columns 0 to 63 and rows 0 to 999. The array is indexed [column, row], and
				// a used cell outside this range is not seen.
				object[,] cells = excelEditor.ImportFromExcel(0, 0, ScanColumns, ScanRows);
				int left = -1, top = -1, bottom = -1;
				// A null array skips the scan and keeps the previous defaults.
				for (int y = 0; cells != null && y < ScanRows; y++)
				{
					for (int x = 0; x < ScanColumns; x++)
					{
						if (cells[x, y] == null)
							continue;
						if (left == -1 || x < left) left = x;
						if (top == -1) top = y;
						bottom = y;
					}
				}
				// top stays -1 only when no scanned cell has a value, and the defaults then stay
				// unchanged.
				if (top != -1)
				{
					_defaultColumn = left;
					// The header row is skipped only if another row follows it. Used rows 2 to 10
					// give 3 to 10; a single used row 4 gives 4 to 4.
					_defaultFirstRow = Math.Min(top + 1, bottom);
					_defaultLastRow = bottom;
				}
			}
			catch
			{
				// an unreadable file keeps the defaults; GetData reports the error
			}
			finally
			{
				// This runs even when Open throws, so the editor is closed on every path.
				excelEditor.Close();
			}
		}

		/// <summary>
		/// Reads the cells of an item in the file: the values of its column from its first to its last row,
		/// empty cells left out.
		/// </summary>
		/// <param name="index">Index of the item</param>
		/// <returns>The values, or null if there are none or the file cannot be read</returns>
		public object[] GetData(int index)
		{
			if (_filename == null)
				return null;
			int column = ColumnGet(index);
			int firstRow = FirstRowGet(index);
			int lastRow = LastRowGet(index);
			// This is also reached for unchecked items, which buttonOK_Click lets through with
			// reversed rows.
			if (lastRow < firstRow)
				return null;

			object[,] data;
			ExcelDocumentEditor.DocumentEditor excelEditor = new ExcelDocumentEditor.DocumentEditor();
			try
			{
				excelEditor.Open(false, _filename);
				// The end bounds are passed one past the last cell, as in ReadDefaultCells. Column
				// 2 with rows 5 to 9 reads one column of 5 cells.
				data = excelEditor.ImportFromExcel(column, firstRow, column + 1, lastRow + 1);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("ErreurExcel"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			finally
			{
				excelEditor.Close();
			}
			if (data == null)
				return null;

			ArrayList values = new ArrayList();
			for (int j = 0; j < data.GetLength(1); j++)
			{
				// Index 0 is the only column read and j runs over its rows, so empty cells shorten
				// the result rather than leaving gaps.
				if (data[0, j] != null)
					values.Add(data[0, j]);
			}
			return values.ToArray();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelColumn = new System.Windows.Forms.Label();
			this.labelFirstRow = new System.Windows.Forms.Label();
			this.labelLastRow = new System.Windows.Forms.Label();
			this.panelItems = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 333);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(464, 16);
			// 
			// labelColumn
			// 
			this.labelColumn.Location = new System.Drawing.Point(212, 8);
			this.labelColumn.Name = "labelColumn";
			this.labelColumn.Size = new System.Drawing.Size(76, 18);
			this.labelColumn.TabIndex = 0;
			this.labelColumn.Text = "Column";
			// 
			// labelFirstRow
			// 
			this.labelFirstRow.Location = new System.Drawing.Point(292, 8);
			this.labelFirstRow.Name = "labelFirstRow";
			this.labelFirstRow.Size = new System.Drawing.Size(76, 18);
			this.labelFirstRow.TabIndex = 1;
			this.labelFirstRow.Text = "First row";
			// 
			// labelLastRow
			// 
			this.labelLastRow.Location = new System.Drawing.Point(372, 8);
			this.labelLastRow.Name = "labelLastRow";
			this.labelLastRow.Size = new System.Drawing.Size(76, 18);
			this.labelLastRow.TabIndex = 2;
			this.labelLastRow.Text = "Last row";
			// 
			// panelItems
			// 
			this.panelItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panelItems.AutoScroll = true;
			this.panelItems.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelItems.Location = new System.Drawing.Point(8, 28);
			this.panelItems.Name = "panelItems";
			this.panelItems.Size = new System.Drawing.Size(448, 264);
			this.panelItems.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(296, 302);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(384, 302);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogExcelFilePropertiesColumned
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(464, 349);
			this.Controls.Add(this.labelColumn);
			this.Controls.Add(this.labelFirstRow);
			this.Controls.Add(this.labelLastRow);
			this.Controls.Add(this.panelItems);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(472, 200);
			this.Name = "DialogExcelFilePropertiesColumned";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import from Excel";
			this.Controls.SetChildIndex(this.labelColumn, 0);
			this.Controls.SetChildIndex(this.labelFirstRow, 0);
			this.Controls.SetChildIndex(this.labelLastRow, 0);
			this.Controls.SetChildIndex(this.panelItems, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Closes with OK unless a checked item ends above its first row.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < _rows.Count; i++)
			{
				// Rows are validated only for checked items.
				if (CheckedGet(i) && LastRowGet(i) < FirstRowGet(i))
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogExcelFilePropertiesColumned.ErrorRows") + " (" + Row(i).Label.Text + ")",
						XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Returning without setting DialogResult keeps the dialog open for correction.
					return;
				}
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Closes with Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
