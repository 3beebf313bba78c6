using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Morphol.Miscellaneous
{
	/// <summary>
	/// Draws a list view (title, column headers, rows, copyright) as an EMF picture and puts it on the clipboard.
	/// </summary>
	public class GDIListView
	{
		/// <summary>
		/// One shared instance, so settings given by any caller stay in force for every later copy.
		/// </summary>
		private static GDIListView _instance = new GDIListView();

		private string _copyright = "";
		private bool _showFontSelectionDialog;
		private Font _font = Control.DefaultFont;
		private int _spacing;

		private GDIListView() { }

		public static GDIListView Instance { get { return _instance; } }

		/// <summary>
		/// Line written under the table
		/// </summary>
		public string Copyright { set { _copyright = value; } }

		/// <summary>
		/// True to let the user choose the font before each copy
		/// </summary>
		public bool ShowFontSelectionDialog { set { _showFontSelectionDialog = value; } }

		/// <summary>
		/// Font of the table (the title is drawn 2 points larger and bold, the copyright smaller)
		/// </summary>
		public Font Font { set { _font = value; } }

		/// <summary>
		/// Space in pixels between a cell's border and its text
		/// </summary>
		public int Spacing { set { _spacing = value; } }

		/// <summary>
		/// Puts the list view on the clipboard as an EMF picture
		/// </summary>
		public void ToClipBoard(ListView listView, string title)
		{
			// Cancelling the font dialog copies nothing and keeps the previous font.
			if (_showFontSelectionDialog)
			{
				FontDialog fontDialog = new FontDialog();
				fontDialog.Font = _font;
				if (fontDialog.ShowDialog() != DialogResult.OK)
					return;
				_font = fontDialog.Font;
			}

			// A temporary panel supplies a screen device context. The metafile takes it as its
			// reference for size and resolution, and it is released as soon as the metafile
			// exists.
			Panel panel = new Panel();
			Graphics g = Graphics.FromHwnd(panel.Handle);
			IntPtr hdc = g.GetHdc();
			Metafile metafile = new Metafile(hdc, EmfType.EmfOnly);
			g.ReleaseHdc(hdc);
			g.Dispose();

			// Drawing through a Graphics made from the metafile records the picture. Disposing it
			// ends the recording, which must happen before the handle is taken.
			g = Graphics.FromImage(metafile);
			Draw(g, listView, title);
			g.Dispose();

			Clipboard.SetDataObject(new Object());
			// If the clipboard cannot be opened, nothing is copied and no error is shown.
			if (Win32.OpenClipboard(panel.Handle))
			{
				Win32.EmptyClipboard();
				// After GetHenhmetafile the Metafile object can no longer be used for the image,
				// so it is only disposed after this.
				Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE, metafile.GetHenhmetafile());
				Win32.CloseClipboard();
			}
			panel.Dispose();
			metafile.Dispose();
		}

		private void Draw(Graphics g, ListView listView, string title)
		{
			Font titleFont = new Font(_font.FontFamily, _font.SizeInPoints + 2, FontStyle.Bold);
			Font headerFont = new Font(_font, FontStyle.Bold);
			Font copyrightFont = new Font(_font.FontFamily, Math.Max(6, _font.SizeInPoints - 2));
			int nbColumns = listView.Columns.Count;
			// "Ag" spans both ascender and descender. With a measured height of 13.4 and spacing
			// 2, rows are 14 + 4 = 18 pixels.
			int rowHeight = (int)Math.Ceiling(g.MeasureString("Ag", _font).Height) + 2 * _spacing;

			// column widths: the widest of header and cells
			int[] widths = new int[nbColumns];
			for (int col = 0; col < nbColumns; col++)
			{
				// The header is measured in bold because it is drawn in bold.
				widths[col] = (int)Math.Ceiling(g.MeasureString(listView.Columns[col].Text, headerFont).Width);
				foreach (ListViewItem item in listView.Items)
					if (col < item.SubItems.Count)
						widths[col] = Math.Max(widths[col], (int)Math.Ceiling(g.MeasureString(item.SubItems[col].Text, _font).Width));
				// Padding goes on both sides. A 40.2 px text with spacing 2 gives 41 + 4 = 45.
				widths[col] += 2 * _spacing;
			}

			// title
			g.DrawString(title, titleFont, Brushes.Black, 0, 0);
			// Rows start below the title plus one spacing.
			int top = (int)Math.Ceiling(g.MeasureString(title, titleFont).Height) + _spacing;

			// header row, then one row per item
			DrawRow(g, listView, null, headerFont, SystemBrushes.Control, widths, top, rowHeight);
			top += rowHeight;
			foreach (ListViewItem item in listView.Items)
			{
				// Each row is filled with its own item's back colour, and the brush is freed per
				// row.
				using (Brush back = new SolidBrush(item.BackColor))
					DrawRow(g, listView, item, _font, back, widths, top, rowHeight);
				top += rowHeight;
			}

			// copyright
			g.DrawString(_copyright, copyrightFont, Brushes.Black, 0, top + _spacing);

			titleFont.Dispose();
			headerFont.Dispose();
			copyrightFont.Dispose();
		}

		// Draws the column headers (item == null) or an item's cells, each framed and aligned like its column
		private void DrawRow(Graphics g, ListView listView, ListViewItem item, Font font, Brush back, int[] widths, int top, int rowHeight)
		{
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			int left = 0;
			for (int col = 0; col < widths.Length; col++)
			{
				Rectangle cell = new Rectangle(left, top, widths[col], rowHeight);
				// A missing subitem is drawn as an empty cell that still has a frame.
				string text = item == null ? listView.Columns[col].Text : (col < item.SubItems.Count ? item.SubItems[col].Text : "");
				switch (listView.Columns[col].TextAlign)
				{
					case HorizontalAlignment.Center: format.Alignment = StringAlignment.Center; break;
					case HorizontalAlignment.Right: format.Alignment = StringAlignment.Far; break;
					default: format.Alignment = StringAlignment.Near; break;
				}
				g.FillRectangle(back, cell);
				g.DrawRectangle(Pens.Black, cell);
				// Text is inset only horizontally, because vertical centring already keeps it off
				// the top and bottom borders.
				Rectangle textBounds = Rectangle.Inflate(cell, -_spacing, 0);
				g.DrawString(text, font, Brushes.Black, textBounds, format);
				left += widths[col];
			}
			format.Dispose();
		}
	}
}
