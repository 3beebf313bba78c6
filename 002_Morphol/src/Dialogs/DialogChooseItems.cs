using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Morphol.GraphAdaptators;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Check-list of items (the columns of a list window, the scenarios or the nodes of a graph):
	/// a Hashtable maps each item to a bool (checked), and OK writes the check boxes back into it.
	/// </summary>
	public class DialogChooseItems : CopyrightedForm
	{
		#region Delegates
		/// <summary>
		/// Action of the font button: it receives the adaptator given to the dialog
		/// and returns true if something changed.
		/// </summary>
		public delegate bool Property(GraphAdaptator adaptator);
		#endregion

		#region Controls
		private System.Windows.Forms.CheckedListBox checkedListBoxItems;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The table edited by the dialog: item -> bool
		/// </summary>
		private Hashtable _items;
		/// <summary>
		/// The items, in the order they are listed
		/// </summary>
		private ArrayList _keys;
		private Property _fontProperty;
		private GraphAdaptator _adaptator;
		/// <summary>
		/// True while the dialog itself checks the items (no update of the "select all" box)
		/// </summary>
		private bool _checking;
		#endregion

		#region Constructors
		/// <summary>
		/// Chooses among the names of a list, in their order.
		/// </summary>
		/// <param name="visibleColumns">Name -> bool; a missing name is unchecked</param>
		/// <param name="columnList">The names to list</param>
		/// <param name="fontProperty">Action of the font button</param>
		/// <param name="adaptator">Adaptator passed to fontProperty</param>
		public DialogChooseItems(Hashtable visibleColumns, string[] columnList, Property fontProperty, GraphAdaptator adaptator)
		{
			InitializeComponent();
			_items = visibleColumns;
			// A name given twice gets two rows, and OK keeps the state of the later one.
			_keys = new ArrayList(columnList);
			_fontProperty = fontProperty;
			_adaptator = adaptator;
			// Must come after InitializeComponent, which creates the list box.
			InitCheckedList();
			SetXmlLabels();
		}

		/// <summary>
		/// Chooses among the keys of a table, listed in sorted order.
		/// </summary>
		/// <param name="items">Key -> bool</param>
		/// <param name="fontProperty">Action of the font button</param>
		/// <param name="adaptator">Adaptator passed to fontProperty</param>
		public DialogChooseItems(Hashtable items, Property fontProperty, GraphAdaptator adaptator)
		{
			InitializeComponent();
			_items = items;
			_keys = new ArrayList(items.Keys);
			// The keys must be comparable with each other, or the sort throws.
			_keys.Sort();
			_fontProperty = fontProperty;
			_adaptator = adaptator;
			InitCheckedList();
			SetXmlLabels();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Fills the list: one check box per item, checked when its value is true.
		/// </summary>
		private void InitCheckedList()
		{
			_checking = true;
			checkedListBoxItems.Items.Clear();
			foreach (object key in _keys)
			{
				object value = _items[key];
				// A missing or non-bool value shows unchecked, and OK replaces it with a bool.
				checkedListBoxItems.Items.Add(key.ToString(), value is bool && (bool)value);
			}
			_checking = false;
		}

		private void SetXmlLabels()
		{
			Text = XmlLabelHandler.GetMsg("DialogChooseItems.Title");
			checkBoxSelectAll.Text = XmlLabelHandler.GetMsg("SelectAll");
			buttonFont.Text = XmlLabelHandler.GetMsg("DialogChooseItems.FontSelection");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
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

		#region Properties
		/// <summary>
		/// The "select all" check box (it acts when clicked, not when its Checked is set)
		/// </summary>
		public CheckBox CheckBoxSelectAll
		{
			get { return checkBoxSelectAll; }
		}

		/// <summary>
		/// The font button
		/// </summary>
		public Button ButtonFont
		{
			get { return buttonFont; }
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkedListBoxItems = new System.Windows.Forms.CheckedListBox();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.buttonFont = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 389);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(360, 16);
			// 
			// checkedListBoxItems
			// 
			this.checkedListBoxItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxItems.CheckOnClick = true;
			this.checkedListBoxItems.Location = new System.Drawing.Point(8, 8);
			this.checkedListBoxItems.Name = "checkedListBoxItems";
			this.checkedListBoxItems.Size = new System.Drawing.Size(344, 304);
			this.checkedListBoxItems.TabIndex = 0;
			this.checkedListBoxItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxItems_ItemCheck);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxSelectAll.Location = new System.Drawing.Point(8, 320);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.Size = new System.Drawing.Size(168, 24);
			this.checkBoxSelectAll.TabIndex = 1;
			this.checkBoxSelectAll.Text = "Select all";
			this.checkBoxSelectAll.Click += new System.EventHandler(this.checkBoxSelectAll_Click);
			// 
			// buttonFont
			// 
			this.buttonFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonFont.Location = new System.Drawing.Point(224, 320);
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.Size = new System.Drawing.Size(128, 24);
			this.buttonFont.TabIndex = 2;
			this.buttonFont.Text = "Choose font...";
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(192, 356);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 356);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogChooseItems
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 405);
			this.Controls.Add(this.checkedListBoxItems);
			this.Controls.Add(this.checkBoxSelectAll);
			this.Controls.Add(this.buttonFont);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 280);
			this.Name = "DialogChooseItems";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Choose items";
			this.Load += new System.EventHandler(this.DialogChooseItems_Load);
			this.Controls.SetChildIndex(this.checkedListBoxItems, 0);
			this.Controls.SetChildIndex(this.checkBoxSelectAll, 0);
			this.Controls.SetChildIndex(this.buttonFont, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Shows the "select all" box checked only if every item is (the callers may have set it before).
		/// </summary>
		private void DialogChooseItems_Load(object sender, System.EventArgs e)
		{
			// With no items, 0 == 0, so "select all" shows checked.
			checkBoxSelectAll.Checked = (checkedListBoxItems.CheckedItems.Count == checkedListBoxItems.Items.Count);
		}

		/// <summary>
		/// Checks or unchecks every item, as the "select all" box now is.
		/// </summary>
		private void checkBoxSelectAll_Click(object sender, System.EventArgs e)
		{
			// When Click is raised, Checked already holds the state after the click.
			bool value = checkBoxSelectAll.Checked;
			_checking = true;
			for (int i = 0; i < checkedListBoxItems.Items.Count; i++)
				checkedListBoxItems.SetItemChecked(i, value);
			_checking = false;
		}

		/// <summary>
		/// Keeps the "select all" box checked only while every item is checked.
		/// </summary>
		private void checkedListBoxItems_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Each SetItemChecked made by the dialog raises ItemCheck; skipping here keeps the
			// count from being redone once per item.
			if (_checking)
				return;
			int nbChecked = checkedListBoxItems.CheckedItems.Count;
			// ItemCheck fires before the change is applied, so CheckedItems.Count still holds the
			// old count. It is moved by one only when the state really changes. E.g. 3 items, 2
			// checked, checking the third gives 2 + 1 = 3, so "select all" becomes checked.
			if (checkedListBoxItems.GetItemChecked(e.Index) != (e.NewValue == CheckState.Checked))
				nbChecked += (e.NewValue == CheckState.Checked) ? 1 : -1;
			checkBoxSelectAll.Checked = (nbChecked == checkedListBoxItems.Items.Count);
		}

		/// <summary>
		/// Runs the font action on the adaptator.
		/// </summary>
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// Without a font action the button does nothing.
			if (_fontProperty != null)
				_fontProperty(_adaptator);
		}

		/// <summary>
		/// Writes the check boxes back into the table and closes.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Row i shows _keys[i], since InitCheckedList adds rows in _keys order. A listed name
			// missing from the table is added with its bool; keys not listed are left as they are.
			for (int i = 0; i < _keys.Count; i++)
				_items[_keys[i]] = checkedListBoxItems.GetItemChecked(i);
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Closes without changing the table.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
