using System;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol.Miscellaneous
{
	public class GDIListView
	{
		private static GDIListView _instance = new GDIListView();
		private GDIListView() { }
		public static GDIListView Instance { get { return _instance; } }
		public string Copyright { set { } }
		public bool ShowFontSelectionDialog { set { } }
		public Font Font { set { } }
		public int Spacing { set { } }
		public void ToClipBoard(ListView listView, string title) { }
	}
}
