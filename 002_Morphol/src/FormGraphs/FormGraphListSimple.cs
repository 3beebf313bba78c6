#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Morphol.Miscellaneous;
using System.Collections.Generic;
using Morphol.GraphAdaptators;
using WordDocumentEditor;
#endregion

namespace Morphol.FormGraphs
{
    /// <summary>
    /// Content form is to display a List view (with columns and rows).
    /// </summary>
    public class FormGraphListSimple
        : FormGraphList
    {
        #region graphical component
        /// <summary>
        /// GDI List view to show columns and rows.
        /// </summary>
        protected System.Windows.Forms.ListView listView;

        private System.ComponentModel.IContainer components;
        
        #endregion

        #region Attributes

        /// <summary>
        /// Titles of columns
        /// </summary>
        protected string[] _column = new string[] {""};

        /// <summary>
        /// Data of this list view (must be string[] or string)
        /// </summary>
        protected ArrayList _data = new ArrayList();

        /// <summary>
        /// Color for interlacing background or rows (can be Color.White)
        /// </summary>
        protected Color _interlacingColor = Color.LightYellow;

        /// <summary>
        /// True if row number are shown (first column)
        /// </summary>
        private bool _showRowNumber = true;

        private GraphAdaptatorListSimple _adaptatorSimple;
        #endregion

        #region Constructors

        /// <summary>
        /// Void constructor for the designer, is used by isPropulated constructor
        /// </summary>
        protected FormGraphListSimple() : base()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Adaptator constructor, is used by isPropulated constructor
        /// </summary>
		/// <param name="adaptator">Related adaptator</param>
        public FormGraphListSimple(GraphAdaptator adaptator)
            : base(adaptator)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // Direct cast: _genericAdaptator must be a GraphAdaptatorListSimple here, or
            // construction throws InvalidCastException.
            this._adaptatorSimple = (GraphAdaptatorListSimple)this._genericAdaptator;
        }

        /// <summary>
        /// FormGraphListSimple constructor with its project
        /// </summary>
        /// <param name="project">Related project</param>
        /// <param name="adaptator">Related adaptator</param>
        public FormGraphListSimple(Project project, GraphAdaptator adaptator)
            : base(project, adaptator)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // Same cast as in the single-argument constructor.
            this._adaptatorSimple = (GraphAdaptatorListSimple)this._genericAdaptator;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// updated data by being applied property
        /// </summary>
        public override void UpdateData()
        {
            // Rebuilds every column and row from _column and _data. The font is set first because
            // every width below is measured with listView.Font.
            this.listView.Font = this._genericAdaptator.Font;

            // With no column titles this returns before clearing, so the previous columns and rows
            // stay on screen.
            if (this._column.Length == 0) return;

            // 1°) * Compute columns width *

            // iterators (can be also used in next 2°) step)
            int indexColumn;
            int indexLine;

            int caseWidth;

            // storage of columns width
            int[] columnsWidth = new int[this._column.Length];

            // instance of graphical object to compute Strings width
            // (the screen's: on Mono, a list view whose handle is made before it has columns never draws its header)
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            // clears content
            this.listView.Columns.Clear();
            this.listView.Items.Clear();

            // Fist compute title columns width (- 1 to start at last elm of array)
            for (indexColumn = this._column.Length - 1; indexColumn >= 0; indexColumn--)
            {
                // Each width is the measured text plus 10 px of padding, e.g. a title measuring 52
                // px gives a 62 px column.
                columnsWidth[indexColumn] = g.MeasureString(this._column[indexColumn], this.listView.Font).ToSize().Width + 10;
            }
            // Every element of _data is cast to string[], so a plain string element throws
            // InvalidCastException. A zero-length row ends the list, and rows after it are never
            // shown. indexLine counts only the rows actually added and drives both the row number
            // and the interlacing.
            indexLine = 0;
            // iterates for data
            foreach (string[] lineValue in this._data)
            {
                // no more data, stops
                if (lineValue.Length == 0) break;

                ListViewItem item;
                // With row numbers on, the 1-based number is the item text and the data values
                // become sub-items. The list-view columns then sit one to the right of _column,
                // while columnsWidth stays aligned with _column.
                if (this._showRowNumber)
                {
                    item = new ListViewItem((indexLine + 1).ToString());
                    item.SubItems.Add(lineValue[0]);
                }
                else
                {
                    item = new ListViewItem(lineValue[0]);
                }

                // 2°) * Sets content and colors for each case *
                caseWidth = g.MeasureString(lineValue[0], this.listView.Font).ToSize().Width + 10;
                if (caseWidth > columnsWidth[0])
                {
                    columnsWidth[0] = caseWidth;
                }

                // A row may hold fewer values than _column has titles. A row with more values
                // indexes past columnsWidth and throws IndexOutOfRangeException.
                for (indexColumn = 1; indexColumn < lineValue.Length; indexColumn++)
                {
                    item.SubItems.Add(lineValue[indexColumn]);
                    // Enlarges columns width if data string is too large
                    caseWidth = g.MeasureString(lineValue[indexColumn], this.listView.Font).ToSize().Width + 10;
                    if (caseWidth > columnsWidth[indexColumn])
                    {
                        columnsWidth[indexColumn] = caseWidth;
                    }
                }

                // Odd indexes, i.e. the 2nd, 4th, ... rows, get the interlacing color, and the
                // others keep the default background.
                if (indexLine % 2 == 1)
                {
                    // 2°) * Interlacng of color *
                    item.BackColor = this._interlacingColor;
                }

                this.listView.Items.Add(item);
                indexLine++;
            }

            // 3°) Adds columns
            if (this._showRowNumber)
            {
                // The row-number column has a fixed 30 px width and is added first so it sits left
                // of the data columns.
                this.listView.Columns.Add("N°", 30, HorizontalAlignment.Left);
            }
            // Columns are added only after all rows are measured, since each width is the largest
            // of the title and every cell: title 62 px and cells 40 and 95 px give 95 px.
            for (indexColumn = 0; indexColumn < this._column.Length; indexColumn++)
            {
                this.listView.Columns.Add(this._column[indexColumn], columnsWidth[indexColumn], HorizontalAlignment.Left);
            }
            g.Dispose();
        }
        /// <summary>
        /// Write the list view to Word
        /// </summary>
        /// <example>
        /// wordEditor.ExportWordTable (new string[] {"Header Title 1", "Header Title 2", "Header Title 3"}, new string[,] {{"Line 1 Column 1", "Line 1 Column 2", "Line 1 Column 3"} , {"Line 2 Column 1", "Line 2 Column 2", "Line 2 Column 3"}}, "Morphol Table Header", "Morphol Table Block Text");
        /// </example>
        public override void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
        {
            // The adaptator is matched by its full type name string, so renaming or moving that
            // class sends it to the plain export.
            if (this._genericAdaptator.GetType().ToString() == "Morphol.GraphAdaptators.GraphAdaptatorScenarioSelection")
            {
                // For scenario selection the export covers all project scenarios. CreateListView
                // refills this.listView itself rather than a new control, which is why UpdateData
                // must follow.
                ListviewExportToWord(wordEditor, this.CreateListView(this._project.ViewScenarioList.ToArrayList(this._project.TotalScenarios)));
                this.UpdateData(); // the list shows its own scenarios again
            }
            else
                ListviewExportToWord(wordEditor, listView);
        }


        /// <summary>
        /// Same fill as UpdateData but over the given rows, with the row-number header taken from
        /// the localized "Numero" message. It returns this.listView itself.
        /// </summary>
        private ListView CreateListView(System.Collections.ArrayList scenarioList)
        {
   
            this.listView.Font = this._genericAdaptator.Font;

            // Returns null when there are no column titles; only the font has been changed by
            // then.
            if (this._column.Length == 0) return null;

            // 1°) * Compute columns width *

            // iterators (can be also used in next 2°) step)
            int indexColumn;
            int indexLine;

            int caseWidth;

            // storage of columns width
            int[] columnsWidth = new int[this._column.Length];

            // instance of graphical object to compute Strings width
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.listView.Handle);

            // clears content
            this.listView.Columns.Clear();
            this.listView.Items.Clear();

            // Fist compute title columns width (- 1 to start at last elm of array)
            for (indexColumn = this._column.Length - 1; indexColumn >= 0; indexColumn--)
            {
                columnsWidth[indexColumn] = g.MeasureString(this._column[indexColumn], this.listView.Font).ToSize().Width + 10;
            }

            indexLine = 0;
            // iterates for data
            foreach (string[] lineValue in scenarioList)
            {
                // no more data, stops
                if (lineValue.Length == 0) break;

                ListViewItem item;
                if (this._showRowNumber)
                {
                    item = new ListViewItem((indexLine + 1).ToString());
                    item.SubItems.Add(lineValue[0]);
                }
                else
                {
                    item = new ListViewItem(lineValue[0]);
                }

                // 2°) * Sets content and colors for each case *
                caseWidth = g.MeasureString(lineValue[0], this.listView.Font).ToSize().Width + 10;
                if (caseWidth > columnsWidth[0])
                {
                    columnsWidth[0] = caseWidth;
                }

                for (indexColumn = 1; indexColumn < lineValue.Length; indexColumn++)
                {
                    item.SubItems.Add(lineValue[indexColumn]);
                    // Enlarges columns width if data string is too large
                    caseWidth = g.MeasureString(lineValue[indexColumn], this.listView.Font).ToSize().Width + 10;
                    if (caseWidth > columnsWidth[indexColumn])
                    {
                        columnsWidth[indexColumn] = caseWidth;
                    }
                }

                if (indexLine % 2 == 1)
                {
                    // 2°) * Interlacng of color *
                    item.BackColor = this._interlacingColor;
                }

                this.listView.Items.Add(item);
                indexLine++;
            }

            // 3°) Adds columns
            if (this._showRowNumber)
            {
                this.listView.Columns.Add(XmlLabelHandler.GetMsg("Numero"), 30, HorizontalAlignment.Left);
            }
            for (indexColumn = 0; indexColumn < this._column.Length; indexColumn++)
            {
                this.listView.Columns.Add(this._column[indexColumn], columnsWidth[indexColumn], HorizontalAlignment.Left);
            }
            g.Dispose();
            return this.listView;
        }


        /// <summary>
        /// Insert the listview graphe into a Word document
        /// </summary>
        protected void ListviewExportToWord(WordDocumentEditor.DocumentEditor wordEditor, ListView listView)
        {

            // The Word table is read back from the control, so it includes the row-number column
            // when that is shown. With no columns, nl is forced to 0 and no row is read.
            int nc = listView.Columns.Count;
            int nl;
            if (nc == 0)
            {
                nl = 0;
            }
            else
            {
                nl = listView.Items.Count;
            }

            int l, c;
            string[] header = new string[nc];
            // Indexed [column, line]: 3 columns and 4 rows give a 3×4 array, and table[2,0] is the
            // last cell of the first row.
            string[,] table = new string[nc, nl];
            // the header
            for (c = 0; c < nc; c++)
            {
                header[c] = listView.Columns[c].Text;
            }
            // the values
            for (l = 0; l < nl; l++)
            {
                for (c = 0; c < nc; c++)
                {
                    // Every item must have at least nc sub-items, the item text counting as
                    // SubItems[0]. A shorter row throws ArgumentOutOfRangeException.
                    table[c, l] = listView.Items[l].SubItems[c].Text;
                }
            }
            // Insert the graph into the word document
            wordEditor.ExportWordTable(header, table, "Morphol Table Header", "Morphol Table Block Text");
        }		

        #endregion

        #region Accessors

        /// <summary>
        /// Titles of columns
        /// </summary>
        public string[] Columns
        {
            get
            {
                return this._column;
            }
            set
            {
                // Setting the titles does not redraw; UpdateData must be called afterwards.
                this._column = value;
            }
        }

        /// <summary>
        /// Data of this list view (must be string[] or string)
        /// </summary>
        public ArrayList Data
        {
            get
            {
                return this._data;
            }
            set
            {
                // The list is stored by reference and shown only on the next UpdateData.
                this._data = value;
            }
        }

        /// <summary>
        /// Color for interlacing background or rows (can be Color.White)
        /// </summary>
        public Color InterlacingColor
        {
            get
            {
                return this._interlacingColor;
            }
            set
            {
                this._interlacingColor = value;
            }
        }

        /// <summary>
        /// List view used to show data
        /// </summary>
        public ListView ListView
        {
            get
            {
                return this.listView;
            }
        }

        /// <summary>
        /// True if row number are shown (first column)
        /// </summary>
        public bool ShowRowNumber
        {
            get
            {
                return this._showRowNumber;
            }
            set
            {
                this._showRowNumber = value;
            }
        }

        /// <summary>
        /// Width of the GDI list view
        /// </summary>
        public int ListViewWidth
        {
            get
            {
                return this.listView.Width;
            }
        }

        #endregion

		#region code généré par le Concepteur Windows Form
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphListSimple));
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(184, 128);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 5;
            // 
            // buttonExportToClipboard
            // 
            this.buttonExportToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToClipboard.Image")));
            this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 128);
            this.buttonExportToClipboard.Name = "buttonExportToClipboard";
            this.buttonExportToClipboard.TabIndex = 2;
            this.buttonExportToClipboard.Click += new System.EventHandler(this.buttonExportToClipboard_Click);
            // 
            // buttonExportToWord
            // 
            this.buttonExportToWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToWord.Image")));
            this.buttonExportToWord.Location = new System.Drawing.Point(72, 128);
            this.buttonExportToWord.Name = "buttonExportToWord";
            this.buttonExportToWord.TabIndex = 3;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(104, 128);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.TabIndex = 4;
            // 
            // buttonProperty
            // 
            this.buttonProperty.Location = new System.Drawing.Point(8, 128);
            this.buttonProperty.Name = "buttonProperty";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 157);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(256, 16);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(256, 120);
            this.listView.TabIndex = 0;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // FormGraphListSimple
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(256, 173);
            this.Controls.Add(this.listView);
            this.MinimumSize = new System.Drawing.Size(264, 200);
            this.Name = "FormGraphListSimple";
            this.Text = "FormGraphList";
            this.Controls.SetChildIndex(this.buttonProperty, 0);
            this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.buttonExportToWord, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.ResumeLayout(false);
        }
		#endregion

		#region events
		/// <summary>
		/// Copies listview content to clipboard using Windows GDI
		/// </summary>
		private void buttonExportToClipboard_Click(object sender, System.EventArgs e)
		{
			global::Morphol.Miscellaneous.GDIListView.Instance.ToClipBoard (this.listView, this.Text);
		}

        #endregion
	}
}
