/*
 * Shows a two-dimensional result matrix of the project in a grid, and renders the same table with
 * GDI+ into an enhanced metafile for the clipboard, a DocumentEditor document, printing, or a
 * spreadsheet export. DrawGraph stores the matrix and the row and column name lists, clears the
 * DataTable, builds a DataGridTableStyle with one colored column per name, and fills one DataRow
 * per row name; indicator matrices also get a compatibility-list column. The export paths measure
 * and draw from that DataTable, so DrawGraph must run before any of them. The inclusive window
 * _firstRow.._lastRow and _firstCol.._lastCol is state shared by the drawing methods: they render
 * only the rows and columns it names. SendToWord and AutoSettingDataToExport move that window from
 * part to part and then set it back to the whole table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using WordDocumentEditor;
using Morphol.Matrix;
using Morphol.ElementLists;
using Morphol.GraphAdaptators;

namespace Morphol.FormGraphs
{
	// Graphique matrice bidim. après un  impact ou une proximité
	public class FormGraphDataGrid : FormGraph
	{
		private Hashtable _labelHashTable = new Hashtable();

		private MatrixDefault _matrix; // La matrice à représenter graphiquement

		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.Panel panelToolBar;
		private System.Windows.Forms.Button buttonZoomPlus;
		private System.Windows.Forms.Button buttonZoomMinus;
		private System.ComponentModel.IContainer components;

		private const int _space = 2; // Espace entre les cellules et devant le texte
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable _dataTable;
		private System.Windows.Forms.Label labelLegend;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Windows.Forms.ToolBarButton toolBarExportWord;

		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Data.DataView dataView;
		/// <summary>
		/// Passed to every DataGridColoredTextBoxColumn built in ConfigHeaderRow and
		/// ConfigAllColumns; the constructor sets it to SkyBlue.
		/// </summary>
		private Color _color;//couleur d'alternance

		//Les variables de calculs
		private int _firstCol;
		/// <summary>
		/// The four bounds form an inclusive window, by index into _rowsNameList and _colsNameList,
		/// of the part that DrawTable, the header painters and DrawDataMatrix render. Last =
		/// Count-1 means up to the end of the list, and an empty list gives -1.
		/// </summary>
		private int _lastCol;
		private int _firstRow;
		private int _lastRow;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportExcel;
		private GraphAdaptatorDataGrid _adaptator;

		/// <summary>
		/// Set only by DrawGraph. Each column name also becomes a DataColumn name, so two equal
		/// names would make DataColumnCollection.Add throw.
		/// </summary>
		private ArrayList _colsNameList;
		private ArrayList _rowsNameList;
		/// <summary>
		/// Header cell sizes left behind by the last DrawTable call; ScaleNbParts subtracts them so
		/// that only the cell area is split across pages.
		/// </summary>
		private Size _colNameSize;
		private Size _rowNameSize;
		/// <summary>
		/// The constructor replaces this with the project's ViewScenarioList. The first string of
		/// each entry is the scenario name, used for column widths and header measurements.
		/// </summary>
		private ScenarioList _scenarioListSelected = new ScenarioList();

		// Constructeur
		public FormGraphDataGrid(Project project, GraphAdaptatorDataGrid adaptator):base(project, adaptator)
		{
			// Must run first, because every following line sets a property on a control that
			// InitializeComponent creates.
			this.InitializeComponent();
			this._adaptator = adaptator;
			this._scenarioListSelected = project.ViewScenarioList;

			this.Text = adaptator.FormTitle;
			this.labelLegend.Text = adaptator.Legend;
			this.labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;
			this.SetXmlText();
			this.dataGrid.RowHeadersVisible = false;
			this.dataGrid.Font = GraphAdaptatorDataGrid.Font;
			this._color = Color.SkyBlue;//couleur d'alternance
			//on réinitialise les valeurs de calculs
			this._firstCol = 0;
			// At first the window spans every selected scenario in both directions; DrawGraph
			// narrows it to the lengths of the name lists it receives.
			this._lastCol = this._scenarioListSelected.Count-1;
			this._firstRow = 0;
			this._lastRow = this._scenarioListSelected.Count-1;
		}

		/// <summary>
		/// Overwrites the French texts set by the designer with messages from XmlLabelHandler, so
		/// it must run after InitializeComponent.
		/// </summary>
		private void SetXmlText()
		{
			this.buttonCancel.Text = XmlLabelHandler.GetMsg("Close");
			this.toolTip1.SetToolTip(this.buttonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
			this.toolTip1.SetToolTip(this.buttonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));
			this.toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			this.toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			this.toolBarExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			this.toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			this.toolBarButtonExportExcel.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ExcelEx");
		}

		// Nettoyage ressources
		protected override void Dispose(bool disposing)
		{
			// The components container holds only the image list and the tooltip; the other
			// controls are disposed through the Controls collection by the base class.
			if (disposing)
			{
				if (this.components != null) 
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Générée par le concepteur
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(FormGraphDataGrid));
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.dataView = new System.Data.DataView();
			this._dataTable = new System.Data.DataTable();
			this.panelToolBar = new System.Windows.Forms.Panel();
			this.buttonZoomMinus = new System.Windows.Forms.Button();
			this.buttonZoomPlus = new System.Windows.Forms.Button();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.labelLegend = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
			this.panelToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 362);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(687, 16);
			// 
			// dataGrid
			// 
			this.dataGrid.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid.DataMember = "";
			this.dataGrid.DataSource = this.dataView;
			this.dataGrid.GridLineColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(0, 32);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.PreferredColumnWidth = 100;
			this.dataGrid.ReadOnly = true;
			this.dataGrid.Size = new System.Drawing.Size(687, 228);
			this.dataGrid.TabIndex = 0;
			// 
			// dataView
			// 
			this.dataView.AllowDelete = false;
			this.dataView.AllowNew = false;
			this.dataView.Table = this._dataTable;
			// 
			// _dataTable
			// 
			this._dataTable.TableName = "dataMatrix";
			// 
			// panelToolBar
			// 
			this.panelToolBar.Controls.Add(this.buttonZoomMinus);
			this.panelToolBar.Controls.Add(this.buttonZoomPlus);
			this.panelToolBar.Controls.Add(this.toolBar1);
			this.panelToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelToolBar.Location = new System.Drawing.Point(0, 0);
			this.panelToolBar.Name = "panelToolBar";
			this.panelToolBar.Size = new System.Drawing.Size(687, 40);
			this.panelToolBar.TabIndex = 1;
			// 
			// buttonZoomMinus
			// 
			this.buttonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomMinus.Image")));
			this.buttonZoomMinus.Location = new System.Drawing.Point(604, 5);
			this.buttonZoomMinus.Name = "buttonZoomMinus";
			this.buttonZoomMinus.TabIndex = 1;
			this.toolTip1.SetToolTip(this.buttonZoomMinus, "Réduire le zoom");
			this.buttonZoomMinus.Click += new System.EventHandler(this.buttonZoomMinus_Click);
			// 
			// buttonZoomPlus
			// 
			this.buttonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomPlus.Image")));
			this.buttonZoomPlus.Location = new System.Drawing.Point(528, 5);
			this.buttonZoomPlus.Name = "buttonZoomPlus";
			this.buttonZoomPlus.TabIndex = 0;
			this.toolTip1.SetToolTip(this.buttonZoomPlus, "Augmenter le zoom");
			this.buttonZoomPlus.Click += new System.EventHandler(this.buttonZoomPlus_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButtonView,
																						this.toolBarButtonExport,
																						this.toolBarExportWord,
																						this.toolBarButtonExportExcel,
																						this.toolBarButtonPrint});
			this.toolBar1.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageListToolBar;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(687, 31);
			this.toolBar1.TabIndex = 24;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage...";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarExportWord
			// 
			this.toolBarExportWord.ImageIndex = 2;
			this.toolBarExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonExportExcel
			// 
			this.toolBarButtonExportExcel.ImageIndex = 3;
			this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
			this.toolBarButtonExportExcel.ToolTipText = "Exporter vers Excel";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelLegend
			// 
			this.labelLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelLegend.BackColor = System.Drawing.Color.White;
			this.labelLegend.Location = new System.Drawing.Point(-1, 260);
			this.labelLegend.Name = "labelLegend";
			this.labelLegend.Size = new System.Drawing.Size(687, 88);
			this.labelLegend.TabIndex = 2;
			this.labelLegend.Text = "Légende de la matrice";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(599, 352);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Fermer";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.OriginAtMargins = true;
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// FormGraphDataGrid
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(687, 378);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelLegend);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panelToolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(648, 280);
			this.Name = "FormGraphDataGrid";
			this.Text = "FormGraphDataGrid";
			this.Controls.SetChildIndex(this.panelToolBar, 0);
			this.Controls.SetChildIndex(this.dataGrid, 0);
			this.Controls.SetChildIndex(this.labelLegend, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
			this.panelToolBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region EvenementsBoutonsFormulaire

		// Augmente le zoom
		private void buttonZoomPlus_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each click multiplies the size by 1.25, only while it is below 30: 10 becomes
				// 12.5, then 15.6. Any exception from building the Font is swallowed, so the grid
				// keeps its current font.
				if(this.dataGrid.Font.Size < 30)
					this.dataGrid.Font = new Font(this.dataGrid.Font.FontFamily.Name, (float)(this.dataGrid.Font.Size * 1.25));
			}
			catch{}
		}

		// Diminue le zoom
		private void buttonZoomMinus_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each click multiplies the size by 0.75 while it is above 8: 10 becomes 7.5, and
				// after that the button does nothing. This is not the inverse of zooming in: 10 ×
				// 1.25 × 0.75 = 9.375.
				if(this.dataGrid.Font.Size > 8)
					this.dataGrid.Font = new Font(this.dataGrid.Font.FontFamily.Name, (float)(this.dataGrid.Font.Size * 0.75));
			}
			catch{}
		}

		// Bouton fermer
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// SendToPrinter produces its output through a DocumentEditor; it does not draw on the
			// page Graphics it receives.
			this.SendToPrinter(e.Graphics);
		}

		private void buttonCopy_Click(object sender, System.EventArgs e)
		{
			this.ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}

		#endregion

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the Tag strings assigned in InitializeComponent; the Word button's Tag
			// differs from its field name.
			switch (e.Button.Tag.ToString())
			{
				case "toolBarButtonView": 
					this._project.PropertyConfiguration(this._adaptator);
					break;
				case "toolBarButtonExport": 
					this.ExportToClipBoard(GraphAdaptatorDataGrid.Font);
					break;
				case "toolBarButtonPrint": 
					this.SendToPrinter(null);
					break;
				case "toolBarButtonExportWord":
					// SendToWord leaves the window on its last part, so it is reset here to the
					// full name lists. Without this reset, later clipboard or print exports would
					// draw only a slice.
					this.SendToWord();
					//on reinitialise les variables pour le reste
					this._firstCol = 0;
					this._firstRow = 0;
					this._lastCol = _colsNameList.Count-1;
					this._lastRow = _rowsNameList.Count-1;
					break;
				case "toolBarButtonImportExcel":
					this.ImportFromExcel();
					break;
				case "toolBarButtonExportExcel":
					this.ExportToExcel();
					break;
                
			}
		}

		public override void UpdateData()
		{
			// Redraws from the stored matrix and lists, so DrawGraph must already have been called
			// once.
			this.DrawGraph(this._matrix,this._rowsNameList,this._colsNameList);
		}

		private void SetDynamicHelp()
		{
			// Only indicator and proximity matrices get dynamic help; any other matrix type leaves
			// the help unchanged.
			if (this._matrix.Type == MatrixType.MatrixIndicators)
			{
				InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Results.IndicMatrix"));
			}
			else if (this._matrix.Type == MatrixType.MatrixProximities)
			{
				InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxMatrix"));
			}
		}
		public void DrawGraph(MatrixDefault matrix, ArrayList rowsNameList, ArrayList colsNameList)
		{
			// The stored values are read by every later step and by every export method, so they
			// are assigned before anything else.
			this._matrix = matrix;
			this._rowsNameList = rowsNameList;
			this._colsNameList = colsNameList;
			this._lastCol = colsNameList.Count-1;
			this._lastRow = rowsNameList.Count-1;
			// Reads _matrix.Type, so it must come after the assignment above.
			this.SetDynamicHelp();
			this.dataGrid.Font = GraphAdaptatorDataGrid.Font;
			try
			{
				// The table style and the columns are rebuilt from scratch on each call. Adding
				// columns whose names are still present would throw, so clearing must come before
				// ConfigDataGrid and FillDataTable.
				this.ClearData();//nettoie le dataGrid
				
				// Débute l'initialisation
				this.SuspendLayout();

				this.ConfigDataGrid(); // Configure le dataGrid

				// Prépare dataTable à recevoir nouvelles données
				_dataTable.BeginLoadData();

				// Lit scénario sélectionné dans la matrice
				this.FillDataTable();

				// Termine le chargement de la table
				_dataTable.EndLoadData();

				// Termine l'initialisation
				// Important, autrement le zoom fonctionne très lentement (!)
				this.Refresh();
				// ResumeLayout is called on both the success path and the error path, so that each
				// SuspendLayout is balanced. Errors are reported in a message box instead of being
				// thrown.
				this.ResumeLayout();
			}
			catch(Exception e)
			{
				this.ResumeLayout();
				MessageBox.Show(e.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// unbound only now: on Mono, a table style added while the grid is unbound leaves the former one in use
			this.dataGrid.DataSource = null;
			this.dataGrid.DataSource = dataView;
		}

		//Vide les styles du dataGrid et la table
		private void ClearData()
		{
			// Nettoyer style datagrid
			this.dataGrid.TableStyles.Clear();
			// Nettoyer la table
			_dataTable.Rows.Clear(); 
			// Rows are cleared before Columns, so that no row is left holding values for columns
			// that are about to be removed.
			_dataTable.Columns.Clear();
		}

		// Configuration de la dataGrid en fct du type de la matrice
		private void ConfigDataGrid()
		{
			// Config dataGrid
			this.dataGrid.ReadOnly = this._adaptator.ReadOnly;

			// The grid's height is recomputed so that it ends 2 px above the legend, or above the
			// close button when the legend is hidden. With the designer layout and the legend
			// shown, that gives 260 - 2 - 32 = 226 px.
			this.labelLegend.Visible = GraphAdaptatorDataGrid.LegendVisible;
			if (this.labelLegend.Visible == false)
			{// Pas de legende
				this.dataGrid.Size = new Size(this.dataGrid.Size.Width, ((this.buttonCancel.Location.Y - 2) - this.dataGrid.Location.Y));
			}
			else
			{// Avec legende
				this.dataGrid.Size = new Size(this.dataGrid.Size.Width, ((this.labelLegend.Location.Y - 2) - this.dataGrid.Location.Y));
			}
		}

		// Lit le scénario sélectionné dans la matrice
		private void FillDataTable()
		{
			//Construit le datagrid en appelant ConfigTableStylesMatrix()
			this.ConfigDataTable();
			// Indicator matrices take FillRowsInd, which also fills the compatibility-list column;
			// all other matrix types use FillRows.
			if (_matrix.Type == MatrixType.MatrixIndicators)
			{//pour la matrice de caractérisations, on affiche plus de choses
				this.FillRowsInd();
			}
			else 
			{
				this.FillRows();
			}
		}

		//permet de construire l'étendue de la matrice
		//base le dataGridTableStyle sur _dataTable 
		//ajoute toutes les DataColumn (du côté des scénarios)
		//enregistre les conventions d'affichage avec ConfigTableStylesMatrix()
		//ajoute les colonnes à la dataTable (les options colonnes)
		private void ConfigDataTable()
		{
			// The steps run in a fixed order. The style is mapped to the table name "dataMatrix",
			// so the grid applies it to the DataView over _dataTable. The scenario column is added
			// first, so it becomes column 0, which the drawing and measuring code skips by
			// starting at index 1.
			System.ComponentModel.PropertyDescriptor pd;
			DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle();
			tableStyle.MappingName = this._dataTable.TableName;
			tableStyle.DataGrid = this.dataGrid;

			// Config les conventions d'affichage pour matrice
			this.ConfigTableStylesMatrix(tableStyle);

			// Ajoute la colonne des scénarios (entĂŞte des lignes)
			pd = ConfigHeaderRow(tableStyle);

			// Ajoute les colonnes de la matrice (entĂŞte des colonnes)
			ConfigAllColumns(tableStyle,pd);

			// Enregistre les conventions d'affichage
			dataGrid.TableStyles.Add(tableStyle);
		}

		// Configure les lignes de la table (noms des scénarios en clair, le numéro en premier)
		private System.ComponentModel.PropertyDescriptor ConfigHeaderRow(DataGridTableStyle tableStyle)
		{
			DataColumn col;
			PropertyDescriptor pd;

			// Ajoute colonne scénario ŕ dataTable
			col = new DataColumn(XmlLabelHandler.GetMsg("Scenarios"));
			col.DataType = System.Type.GetType("System.String");
			col.DefaultValue = "";
			_dataTable.Columns.Add(col);

			// Ligne d'en-tĂŞte
			CurrencyManager cm = (CurrencyManager)this.BindingContext[_dataTable];
			pd = cm.GetItemProperties()[XmlLabelHandler.GetMsg("Scenarios")];
			// The scenario column passes -1 where the data columns pass their own index.
			DataGridColoredTextBoxColumn colStyle = new DataGridColoredTextBoxColumn(pd, this.dataGrid,-1, this._matrix.Height, false, this._color);
			colStyle.HeaderAlignment = HorizontalAlignment.Center;
			colStyle.TextBox.Enabled = true;
			colStyle.ReadOnly = true;
			// The width is 10 px per character of the longest scenario name; see
			// GetMaxLengthScenarioName.
			colStyle.Width = GetMaxLengthScenarioName();
			colStyle.HeaderText = col.ColumnName;
			colStyle.MappingName = col.ColumnName;

			// Ajoute colonne scénario ŕ tableStyle
			tableStyle.GridColumnStyles.Add(colStyle);

			return pd;
		}	

		//configure les colonnes
		//permet de nuancer les lignes en alternant deux couleurs
		private void ConfigAllColumns(DataGridTableStyle tableStyle,PropertyDescriptor pd)
		{
			// Couleurs alternant un peu "zebré"
			for(int i=0;i<_colsNameList.Count;i++)
			{
				// Columns are added in list order, so name j becomes DataTable column j+1, after
				// the scenario column.
				string colName = _colsNameList[i].ToString();
				Console.WriteLine(colName);
				DataColumn col = new DataColumn(colName,System.Type.GetType("System.String"));
				col.DefaultValue = "";
				_dataTable.Columns.Add(col);

				DataGridColoredTextBoxColumn colStyle = new DataGridColoredTextBoxColumn(pd, this.dataGrid,i,this._matrix.Height,false,this._color);
				colStyle.TextBox.Enabled = true;
				colStyle.HeaderAlignment = HorizontalAlignment.Center;
				colStyle.CellsAlignment = HorizontalAlignment.Right;
				colStyle.ReadOnly = false;
				// The header is numbered from 1. For example, the third name "X" is shown as "3 :
				// X".
				colStyle.HeaderText = (i+1)+" : "+col.ColumnName;
							
				colStyle.MappingName = col.ColumnName;
				// Indicator columns take a width that depends on their kind; all other columns
				// take the scenario-name width.
				if (_matrix.Type == MatrixType.MatrixIndicators)
				{//si c'est une matrice de proba d'impact 
					colStyle.Width = GetWidthInd(colName);
				}
				else
				{//si c'est une matrice de proba de proximité
					colStyle.Width = GetMaxLengthScenarioName();//x10
				}
				tableStyle.GridColumnStyles.Add(colStyle);
			}
		}

		// Largeur cellule
		#region Common
		private int GetWidthInd(string colName)
		{
			int width;
			// The three short codes get a fixed 40 px. The compatibility-list column gets 8 px per
			// character of its label, so a 20-character label gives 160 px. Any other column falls
			// back to the scenario-name width.
			if (colName == XmlLabelHandler.GetMsg("CX") ||
				colName == XmlLabelHandler.GetMsg("CM") ||
				colName == XmlLabelHandler.GetMsg("CT"))
			{
				width = 40;
			}
			else if (colName == XmlLabelHandler.GetMsg("CompatibilitiesList"))
			{
				width = XmlLabelHandler.GetMsg("CompatibilitiesList").Length * 8;
			}
			else
			{
				width = this.GetMaxLengthScenarioName();
			}

			return width;
		}

		private int GetMaxLengthScenarioName()
		{
			// Returns 10 px per character of the longest first string among the selected
			// scenarios: a 12-character name gives 120. An empty list gives 0.
			int maxLength = 0;
			for (int i = 0; i < _scenarioListSelected.Count; i++)
			{
				if (maxLength < _scenarioListSelected[i].ToArray()[0].Length)
					maxLength = _scenarioListSelected[i].ToArray()[0].Length;
			}
			return maxLength*10;
		}

		//remplir les Colonnes du DataTable
		private void CreateColumns()
		{
			// Scénarios étudiés en colonnes
			DataColumn dataColumn;
			for (int colScIndex = 0; colScIndex < this._matrix.Width; colScIndex++)
			{ // Pour chaque scénario étudié
				dataColumn = new DataColumn();
				dataColumn.DataType = System.Type.GetType("System.Int32");
				dataColumn.ColumnName = this._scenarioListSelected[colScIndex].ToArray()[0];
				_dataTable.Columns.Add(dataColumn);
			}
		}
		#endregion

		private void FillRowsInd()
		{
			DataRow tmpDataRow;

			ArrayList colList;
			// The compatibility list is read by row position, so it needs at least as many entries
			// as _rowsNameList.
			colList = ((MatrixIndicators)this._matrix).GetCMList();


			// Scenarios en lignes
			for (int rowScIndex = 0; rowScIndex < _rowsNameList.Count; rowScIndex++ )
			{  // Pour chaque scénario étudié
				tmpDataRow = _dataTable.NewRow();
			
				// En premiĂ¨re colonnes affiche les scĂ©narios retrouvĂ©s par l'algorithme
				tmpDataRow[XmlLabelHandler.GetMsg("Scenarios")] = (rowScIndex+1)+" : "+_rowsNameList[rowScIndex].ToString();

				// Matrix cell [row, j] goes into the column named by _colsNameList[j]. The last
				// name is the compatibility column, which is filled separately below.
				for(int j=0;j<_colsNameList.Count-1;j++)//-1 car on affiche pas la compatibilité de fin
					tmpDataRow[_colsNameList[j].ToString()] = _matrix[rowScIndex,j];
					
				tmpDataRow[XmlLabelHandler.GetMsg("CompatibilitiesList")] = colList[rowScIndex].ToString();
				_dataTable.Rows.Add(tmpDataRow);
			}
		}
		// Lit le scénario sélectionné dans 'matrix'
		private void FillRows()
		{
			DataRow tmpDataRow;

			// Scenarios en lignes
			for (int rowScIndex = 0; rowScIndex < _rowsNameList.Count; rowScIndex++ )
			{  // Pour chaque scénario étudié
				tmpDataRow = _dataTable.NewRow();
			
				// En premiĂ¨re colonnes affiche les scĂ©narios retrouvĂ©s par l'algorithme
				tmpDataRow[XmlLabelHandler.GetMsg("Scenarios")] = (rowScIndex+1)+" : "+_rowsNameList[rowScIndex];

				for(int j=0;j<_colsNameList.Count;j++)
				{
					// A cell value of -1 is shown as "_". CellGDISize skips "_" when it measures
					// widths.
					if (_matrix[rowScIndex,j] != -1)//la matrice contient une valeur valide
						tmpDataRow[_colsNameList[j].ToString().Trim()] = _matrix[rowScIndex,j];
					else//si la case est a -1, c'est qu'elle est́ dans le meme thĂ¨me
						tmpDataRow[_colsNameList[j].ToString().Trim()] = "_";
						
				}
				_dataTable.Rows.Add(tmpDataRow);
			}
		}

		private void ConfigTableStylesMatrix(DataGridTableStyle tableStyle)
		{
			// None of the assignments depend on rowScIndex, so every non-empty row list gives the
			// same style. An empty list leaves the style at its defaults.
			for (int rowScIndex = 0; rowScIndex < _rowsNameList.Count; rowScIndex++)
			{
				// Couleurs alternant un peu "zebré"
				if (GraphAdaptatorDataGrid.Alternating == true)
				{
					tableStyle.AlternatingBackColor = SystemColors.Info;
				}
				else
				{
					tableStyle.AlternatingBackColor = Color.White;
				}
				tableStyle.HeaderForeColor = SystemColors.ControlText;

				tableStyle.BackColor = Color.White;
				tableStyle.GridLineColor = SystemColors.ControlText;
				tableStyle.AllowSorting = false;
			}
		}
		private int GetBestWidth()
		{
			int longest=0;
			for (int i=0;i<this._matrix.Width;i++)
			{
				for (int j=0;j<this._matrix.Height;j++)
				{
					if (this._matrix[i,j].ToString().Length > longest)
						longest = this._matrix[i,j].ToString().Length;
				}
			}
			return longest;
		}
		#region Exports

		public override void SendToClipboard()
		{
			this.ExportToClipBoard(GraphAdaptatorDataGrid.Font);
		}

		public override void SendToWord()
		{
			// A template is loaded only when the project names a non-empty one; otherwise the
			// editor starts from its defaults.
			DocumentEditor docEd	    = new DocumentEditor();
			if(_project.Template != null && _project.Template != "")
				docEd.LoadTemplate(_project.Template,true);
			SendToWord(docEd);
		}

		public override void SendToWord(DocumentEditor docEditor)
		{
			// The metafile is built on the screen DC of a temporary Panel. It is used only to draw
			// the table once, so that its size can be measured, and then it is disposed.
			Size graphicSize;
			Panel panel01 = new Panel();
			Graphics graphics = Graphics.FromHwnd(panel01.Handle);
			IntPtr hdc = graphics.GetHdc();
			Metafile metaFile = new Metafile(hdc,EmfType.EmfOnly);
			graphics.ReleaseHdc(hdc);
			graphics.Dispose();

			graphics = Graphics.FromImage(metaFile);

			int nbParts = 1;//nbParts = nombre de parts (identiques) du tableau en plusieurs pages
			//on le calcul automatiquement en fonction des cellulles a afficher et des marges de word
			this._firstCol = 0;
			this._firstRow = 0;
			this._lastCol = this._colsNameList.Count-1;
			this._lastRow = _project.ViewScenarioList.Count-1;
			if (this._matrix.Type == MatrixType.MatrixIndicators)
			{// CaractĂ©risations

				// Indicator tables always stay as a single part; only the other matrix types are
				// split.
				graphicSize  = DrawIndTable(graphics,this._rowsNameList,this._colsNameList);
			}
			else
			{// Matrice bidimensionnelle / Probabilités
				graphicSize = this.DrawTable(graphics,this._rowsNameList,this._colsNameList);
				// Never more than 2; see ScaleNbParts.
				nbParts = ScaleNbParts(graphicSize,docEditor);
			}
			graphics.Dispose();
			metaFile.Dispose();
			panel01.Dispose();
			//et on reglele nombre de lignes par part en fonction
			//si on a pour 100 lignes, 4 parts,on calculera automatiquement le nombre de lignes par part
			//par exemple 26
			//avec des flottants, on aura un arrondis pour le nombre de lignes par part donc DANGER cela peut eviter des problemes
			ScaleMaxRows(nbParts);
			//idem pour les colonnes
			int maxCols = ScaleMaxCols(nbParts);

			// Meta impression formatée

			docEditor.SetTextStyle("Micmac Block Text Centered");

			// Each pass moves the window to part i, draws it onto the clipboard as a metafile, and
			// pastes it into the document.
			for (int i = 1; i <= nbParts; i++)
			{
				// For example, with 25 columns and 2 parts, ScaleMaxCols gives 13, so part 1 shows
				// columns 0..12.
				this.AutoSettingDataToExport(i,this._rowsNameList.Count-1,maxCols-1);
				this.ExportToClipBoard(this.dataGrid.Font);
				docEditor.Paste();
			}
			// le tableau entier de nouveau, pour la fenêtre que le rapport laisse ouverte
			this.AutoSettingDataToExport(1,this._rowsNameList.Count-1,this._colsNameList.Count-1);

			// The legend is added only when it is set visible. SendToPrinter, by contrast, always
			// writes it.
			if (GraphAdaptatorDataGrid.LegendVisible == true)
			{
				docEditor.NewLine();
				docEditor.SetTextStyle("Micmac Block Text");
				docEditor.WriteLn(this.labelLegend.Text);
			}
		}

		private void AutoSettingDataToExport(int part,int maxRows,int maxCols)
		{
			// Part 1 opens the window from row 0 and column 0 up to the given maxRows and maxCols
			// bounds.
			if (part == 1) //la premiere fois, on commence ŕ la premiere ligne, a la premiere colonne
			{
				this._firstCol = 0;
				this._firstRow = 0;
				this._lastCol = maxCols;
				this._lastRow = maxRows;
				return;
			}
			int val;
			val = this._firstRow + maxRows + 1;
			// Every later part spans all rows.
			this._firstRow = 0;
			val = this._lastRow + maxRows + 1;
			this._lastRow = this._rowsNameList.Count-1;
			val = this._firstCol + maxCols + 1;
			// The column window moves right by maxCols+1 and is clamped at the last column. With
			// 25 columns and maxCols 12, part 2 gives _firstCol = 0 + 13 = 13, and _lastCol = 12 +
			// 13 = 25, which is not below 25, so it becomes 24.
			this._firstCol = (val < this._colsNameList.Count)? val : this._colsNameList.Count-this._lastCol-1;
			val = this._lastCol + maxCols + 1;
			this._lastCol = (val < this._colsNameList.Count)? val : this._colsNameList.Count-1;
		}

		private int ScaleMaxRows(int nbParts)
		{
			// Ceiling of count/parts, using float division so the remainder is not lost: 25 names
			// over 2 parts gives 13.
			return (int)System.Math.Ceiling(this._rowsNameList.Count/(float)nbParts);
		}

		private int ScaleMaxCols(int nbParts)
		{
			return (int)System.Math.Ceiling(this._colsNameList.Count/(float)nbParts);
		}
		private int ScaleNbParts(Size graphicSize,DocumentEditor docEditor)
		{
			int nbParts = 1;
			int nbPartsInWCols = 1, nbPartsInWRows = 1;
			int nbPartsInLCols = 1, nbPartsInLRows = 1;
			// Gets the page drawing zone in pixels for the true argument (landMargins) and the
			// false argument (portMargins).
			Size landMargins = docEditor.GetDrawingZoneInPixels(true);
			Size portMargins = docEditor.GetDrawingZoneInPixels(false);
			int part1 = 1, part2 = 1;
			//on retire l'espace des entetes
			landMargins.Width = landMargins.Width - this._rowNameSize.Width;
			landMargins.Height = landMargins.Height - this._colNameSize.Height;
			portMargins.Width = portMargins.Width - this._rowNameSize.Width;
			portMargins.Height = portMargins.Height - this._colNameSize.Height;
			graphicSize.Width = graphicSize.Width - this._rowNameSize.Width;
			graphicSize.Height = graphicSize.Height - this._colNameSize.Height;
			
			// Each count is a ceiling division. A cell area 1500 px wide on a 600 px zone gives
			// 1500 / 600 = 2, plus 1 for the remainder, so 3 parts.
			nbPartsInWCols = (graphicSize.Width % landMargins.Width == 0 )
				? graphicSize.Width / landMargins.Width
				: (graphicSize.Width / landMargins.Width) + 1;
			nbPartsInWRows = (graphicSize.Height % landMargins.Height == 0 )
				? graphicSize.Height / landMargins.Height
				: (graphicSize.Height / landMargins.Height) +1;
			nbPartsInLCols = (graphicSize.Width % portMargins.Width == 0)
				? graphicSize.Width / portMargins.Width
				: (graphicSize.Width / portMargins.Width) + 1;
			nbPartsInLRows = (graphicSize.Height % portMargins.Height == 0)
				? graphicSize.Height / portMargins.Height
				: (graphicSize.Height / portMargins.Height) +1;


			// Pages per orientation equal the column parts times the row parts.
			part1 = nbPartsInWCols * nbPartsInWRows;
			part2 = nbPartsInLCols * nbPartsInLRows;

			nbParts = System.Math.Min(part1,part2);
			// Takes the smaller orientation count, capped at 2. For example, landscape 3 × 1 = 3
			// and portrait 2 × 2 = 4 give min 3, and the method returns 2.
			return System.Math.Min(2,nbParts);
		}

		private bool IsBetterInLandscape(DocumentEditor docEditor,Size graphicSize)
		{
			int nbPartsInWCols = 1, nbPartsInWRows = 1;
			int nbPartsInLCols = 1, nbPartsInLRows = 1;
			Size landMargins = docEditor.GetDrawingZoneInPixels(true);
			Size portMargins = docEditor.GetDrawingZoneInPixels(false);
			//on retire l'espace des entetes
			landMargins.Width = landMargins.Width - this._rowNameSize.Width;
			landMargins.Height = landMargins.Height - this._colNameSize.Height;
			portMargins.Width = portMargins.Width - this._rowNameSize.Width;
			portMargins.Height = portMargins.Height - this._colNameSize.Height;
			graphicSize.Width = graphicSize.Width - this._rowNameSize.Width;
			graphicSize.Height = graphicSize.Height - this._colNameSize.Height;
			
			nbPartsInWCols = (graphicSize.Width % landMargins.Width == 0 )
				? graphicSize.Width / landMargins.Width
				: (graphicSize.Width / landMargins.Width) + 1;
			nbPartsInWRows = (graphicSize.Height % landMargins.Height == 0 )
				? graphicSize.Height / landMargins.Height
				: (graphicSize.Height / landMargins.Height) +1;
			nbPartsInLCols = (graphicSize.Width % portMargins.Width == 0)
				? graphicSize.Width / portMargins.Width
				: (graphicSize.Width / portMargins.Width) + 1;
			nbPartsInLRows = (graphicSize.Height % portMargins.Height == 0)
				? graphicSize.Height / portMargins.Height
				: (graphicSize.Height / portMargins.Height) +1;

			return (nbPartsInWCols * nbPartsInWRows < nbPartsInLCols * nbPartsInLRows);
		}
		public override void SendToPrinter(Graphics g)
		{
			// The template is loaded here with false as the second argument, whereas SendToWord
			// passes true.
			DocumentEditor docEditor = new DocumentEditor();
			if(_project.Template != null && _project.Template != "")
				docEditor.LoadTemplate(_project.Template,false);
			docEditor.SetTextStyle("Micmac Block Text Centered");
			// When the adaptator prefers landscape, the drawing-zone size for the true argument is
			// stored on the adaptator before the page is switched to landscape.
			if (this._adaptator.BetterInLandscape(docEditor))
			{
				Size graphicSize = docEditor.GetDrawingZoneInPixels(true);
				_adaptator.WordPageWidth = graphicSize.Width;
				_adaptator.WordPageHeight = graphicSize.Height;
				docEditor.SetLandscape();
			}
			// The number of pasted parts comes from the adaptator, not from ScaleNbParts.
			for (int i = 1; i <= this._adaptator.NbClipboardParts; i++)
			{
				this.AutoSettingDataToExport(i,this._rowsNameList.Count-1,this._colsNameList.Count-1);
				this.ExportToClipBoard(this.dataGrid.Font);
				docEditor.Paste();
			}
			docEditor.WriteLn("");
			docEditor.SetTextStyle("Micmac Block Text");
			docEditor.WriteLn(this.labelLegend.Text);
			// After printing, the document is closed without being saved.
			docEditor.Print();
			docEditor.CloseWithoutSaving();
		}

		public void ImportFromExcel()
		{   }

		private bool ContainsValidData(object[,] newTable)
		{
			return true;
		}
		public void ExportToExcel()
		{
			try
			{
				ExcelDocumentEditor.DocumentEditor docEd = new ExcelDocumentEditor.DocumentEditor(); // pour utiliser les stylesSets si XML défini
				docEd.New(true);

				// Matrice
				object[,] matrixToExport = new object[this._matrix.Height,this._matrix.Width];
				int i,j;
				for(i=0;i<matrixToExport.GetLength(1);i++)
				{
					for (j=0;j<matrixToExport.GetLength(0);j++)
					{
						matrixToExport[j,i] = this._matrix[j,i];
					}	
				}

				// The matrix is placed with arguments (2,2), the row names with (1,2) and the
				// column names with (2,1). This puts each set of names one cell before the matrix
				// on its side.
				docEd.ExportToExcel(matrixToExport,2,2);
				// Scénarios
				object[,] rowName = new object[this._matrix.Height,1];
				for (i=0;i<rowName.GetLength(1);i++)
				{
					for (j=0;j<rowName.GetLength(0);j++)
					{
						// Row names are read from DataTable column 0, so they keep the "n : "
						// numbering prefix.
						rowName[j,i] = this._dataTable.Rows[j].ItemArray[0].ToString();
					}
				}
				docEd.ExportToExcel(rowName,1,2);
				//Normes
				object[,] colName = new object[1,this._matrix.Width];
				for (int k=0;k<colName.GetLength(1);k++)
				{
					for (int l=0;l<colName.GetLength(0);l++)
					{
						// Column names are read from DataTable column k+1, which skips the
						// scenario column. Names longer than 15 characters keep their first 15
						// characters and get "..." appended.
						string tmpStr = this._dataTable.Columns[k+1].ColumnName;
						if (tmpStr.Length > 15)
							tmpStr = tmpStr.Substring(0,15)+"...";
						colName[l,k] = tmpStr;
					}	
				}

				docEd.ExportToExcel(colName,2,1);

				docEd.UniformizeCellsWidth(2,matrixToExport.GetLength(1)+2);
			}
			catch(System.Exception e)
			{
				// Any failure is reported with the full exception text instead of being thrown.
				MessageBox.Show(XmlLabelHandler.GetMsg("ErreurExportExcel") + "\r\n\r\n" + e.ToString(),
					XmlLabelHandler.GetMsg("ErreurExcel"),
					MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private Size DrawTable(Graphics g, ArrayList rowsName, ArrayList colsName)
		{
			Size sizeOriginalTable;		//taille table sans adaptation
			Size tableSize = new Size(0,0);		//taille table

			Size nameColSize = new System.Drawing.Size(0,0);	//taille cellule nom colone
			Size nameRowSize;	//taille cellule nom ligne
			Size cellSize;		//taille cellule interieure ÁÈ


			Size titleSize;		//taille du titre

			int maxLeftSize, maxTopSize;//on compare la hauteur (resp largeur) du nom des cols (resp lignes) avec la hauteur (resp largeur) des cellules 
			//si elle est superieure, on applique cette valeur a l'ensemble des cellules et on fait pareil pour les lignes et cols

			nameRowSize = GetMaxNameSize(g);//calcule et retourne la taille la plus grande parmi le nom des scéanrios (lignes)

			// Column headers are drawn vertically, so their cell is the row-header size with width
			// and height swapped.
			nameColSize.Height = nameRowSize.Width;
			nameColSize.Width = nameRowSize.Height;

			cellSize = GetMaxCellSize(g);//calcule et retourne la plus large cellule
			// All rows share one height, the larger of the header height and the cell height. The
			// next step does the same for the shared column width.
			maxLeftSize = System.Math.Max(nameRowSize.Height,cellSize.Height);
			nameRowSize.Height = cellSize.Height = maxLeftSize;

			maxTopSize =System.Math.Max(nameColSize.Width, cellSize.Width);
			nameColSize.Width  = cellSize.Width= maxTopSize;

			// Only the window is counted. With cells 40 px wide, columns 0..9 and a 120 px row
			// header, the width is 40 × 10 + 120 = 520.
			tableSize.Width = cellSize.Width *(this._lastCol-this._firstCol+1) + nameRowSize.Width;
			tableSize.Height = nameColSize.Height + cellSize.Height*(this._lastRow-this._firstRow+1);

			// The title is drawn at y 0, starting at the row-header width.
			titleSize = DrawTitleGraphic(g,nameRowSize);

			Point origin = new Point(0,titleSize.Height);
			PutAlternateColor(g,cellSize,tableSize,nameColSize);
			DrawTableStruct(g,tableSize,cellSize,nameColSize,nameRowSize,titleSize);

			FillHeadersRow(g, nameColSize, cellSize, origin);
			FillHeadersCol(g,nameRowSize, cellSize, origin);
			DrawDataMatrix(g, nameRowSize, nameColSize, cellSize, origin);
			DrawCopyright(g,tableSize,titleSize);

			// Size addition adds both components, so the title's width and its height are both
			// added to the table's.
			sizeOriginalTable = tableSize + titleSize;
			// Kept for ScaleNbParts, which subtracts these header sizes from the page and the
			// table.
			this._colNameSize = nameColSize;
			_rowNameSize = nameRowSize;
			return sizeOriginalTable;
		}

		private Size DrawIndTable(Graphics g, ArrayList rowsName, ArrayList colsName)
		{

			// Sets its own window: a fixed span of columns 0 to 3, and every scenario in the
			// project's view list.
			this._firstCol = 0;
			this._lastCol = 3;
			this._firstRow = 0;
			this._lastRow = this._project.ViewScenarioList.Count-1;
			Size sizeOriginalTable;		//taille table sans adaptation
			Size tableSize = new Size(0,0);		//taille table

			Size nameColSize = new System.Drawing.Size(0,0);	//taille cellule nom colone
			Size nameRowSize;	//taille cellule nom ligne
			Size cellSize;		//taille cellule interieure ÁÈ

			Size titleSize;		//taille du titre

			int maxLeftSize, maxTopSize;//on compare la hauteur (resp largeur) du nom des cols (resp lignes) avec la hauteur (resp largeur) des cellules 
			//si elle est superieure, on applique cette valeur a l'ensemble des cellules et on fait pareil pour les lignes et cols

			Size compatibilitiesListSize = GetMaxCompatibilityListSize(g);

			nameRowSize = GetMaxNameSize(g);//calcule et retourne la taille la plus grande parmi le nom des scéanrios (lignes)

			nameColSize.Height = nameRowSize.Width;
			nameColSize.Width = nameRowSize.Height;

			cellSize = this.GetMaxIndCellSize(g);//calcule et retourne la plus large cellule
			maxLeftSize = System.Math.Max(nameRowSize.Height,cellSize.Height);
			nameRowSize.Height = cellSize.Height = maxLeftSize;

			maxTopSize =System.Math.Max(nameColSize.Width, cellSize.Width);
			nameColSize.Width  = cellSize.Width= maxTopSize;

			// Unlike DrawTable, the width counts every column name, not just the window, plus the
			// compatibility column's width.
			tableSize.Width = cellSize.Width * _colsNameList.Count + nameRowSize.Width + compatibilitiesListSize.Width;
			tableSize.Height = nameColSize.Height + cellSize.Height*this._rowsNameList.Count;

			titleSize = DrawTitleGraphic(g,nameRowSize);

			Point origin = new Point(0,titleSize.Height);
			PutAlternateColor(g,cellSize,tableSize,nameColSize);
			DrawIndTableStruct(g,tableSize,cellSize,nameColSize,nameRowSize,titleSize, compatibilitiesListSize);

			FillHeadersRow(g, nameColSize, cellSize, origin);
			this.FillIndHeadersCol(g,nameRowSize, cellSize, origin);
			DrawDataMatrix(g, nameRowSize, nameColSize, cellSize, origin);
			DrawCopyright(g,tableSize,titleSize);

			sizeOriginalTable = tableSize + titleSize;

			return sizeOriginalTable;
		}

		//calcule et retourne la taille la plus grande parmi le nom des scéanrios (lignes)
		private Size GetMaxNameSize(Graphics g)
		{
			Size sizeToTest = new System.Drawing.Size(0,0);
			string str;
			int maxLongText = 0;//size string max
			// Measures only the label with the most characters, not the one with the widest
			// rendering. The measured text has a fixed two-letter suffix after the name, and the
			// result is padded by 4 px each way. An empty list gives 4 × 4.
			for (int i = 0; i<this._scenarioListSelected.Count; i++)
			{
				str = i+1+" :  "+this._scenarioListSelected[i].ToArray()[0]+"re";
				if (str.Length > maxLongText)
				{
					maxLongText = str.Length;
					sizeToTest.Width = (int) g.MeasureString(str, this.Font).Width;
					sizeToTest.Height = (int) g.MeasureString(str, this.Font).Height;
				}
			}
			sizeToTest.Width += 4;
			sizeToTest.Height += 4;
			return sizeToTest;
		}

		//calcule et retourne la plus large cellule
		private Size GetMaxCellSize(Graphics g)
		{
			string str;
			Size maxSize = new System.Drawing.Size(0,0);
			Size sizeToTest = new System.Drawing.Size(0,0);


			for (int i = 0;i<this._dataTable.Rows.Count;i++)
			{
				// Starts at column 1 to skip the scenario column. Width and height are maximized
				// independently, and the result is padded by 4 px.
				for(int j=1;j<this._dataTable.Columns.Count;j++)
				{
					str = this._dataTable.Rows[i][j].ToString();
					sizeToTest.Width = (int) g.MeasureString(str, this.Font).Width;
					sizeToTest.Height = (int) g.MeasureString(str, this.Font).Height;

					if (sizeToTest.Height > maxSize.Height)
						maxSize.Height = sizeToTest.Height;

					if (sizeToTest.Width > maxSize.Width)
						maxSize.Width = sizeToTest.Width ;
				}
			}
			maxSize.Height = maxSize.Height + 4;
			maxSize.Width = maxSize.Width + 4;

			return maxSize;
		}
		private Size GetMaxIndCellSize(Graphics g)
		{
			string str;
			Size maxSize = new System.Drawing.Size(0,0);
			Size sizeToTest = new System.Drawing.Size(0,0);


			for (int i = 0;i<this._dataTable.Rows.Count;i++)
			{
				// Like GetMaxCellSize, but it also leaves out the last column, which is the
				// compatibility list.
				for(int j=1;j<this._dataTable.Columns.Count-1;j++)
				{
					str = this._dataTable.Rows[i][j].ToString();
					sizeToTest.Width = (int) g.MeasureString(str, this.Font).Width;
					sizeToTest.Height = (int) g.MeasureString(str, this.Font).Height;

					if (sizeToTest.Height > maxSize.Height)
						maxSize.Height = sizeToTest.Height;

					if (sizeToTest.Width > maxSize.Width)
						maxSize.Width = sizeToTest.Width ;
				}
			}
			maxSize.Height = maxSize.Height + 4;
			maxSize.Width = maxSize.Width + 4;

			return maxSize;
		}

		private Size GetMaxCompatibilityListSize(Graphics g)
		{
			string str;
			// Starts from the measured header label of the last column, then grows to the widest
			// value in the cells of that column. The result is padded by 4 px.
			string colName = this._dataTable.Columns[this._dataTable.Columns.Count-1].ColumnName;
			Size maxSize,sizeToTest;
			SizeF mSize = g.MeasureString(colName, this.Font);
			maxSize = new Size((int)mSize.Width+1, (int)g.MeasureString(colName, this.Font).Width+1);
			sizeToTest = new System.Drawing.Size(0,0);


			for (int i = 0;i<this._dataTable.Rows.Count;i++)
			{
				str = this._dataTable.Rows[i][this._dataTable.Columns.Count-1].ToString();
				SizeF tSize = g.MeasureString(str, this.Font);
				sizeToTest.Width = (int) tSize.Width;
				sizeToTest.Height = (int) g.MeasureString(str, this.Font).Height;

				if (sizeToTest.Height > maxSize.Height)
					maxSize.Height = sizeToTest.Height;

				if (sizeToTest.Width > maxSize.Width)
					maxSize.Width = sizeToTest.Width ;
			}
			maxSize.Height = maxSize.Height + 4;
			maxSize.Width = maxSize.Width + 4;

			return maxSize;
		}
		private Size DrawTitleGraphic(Graphics g,Size nameRowSize)
		{
			Size titleSize = new System.Drawing.Size(0,0);
			// The title font is bold and 2 points larger than the adaptator font. The title text
			// is the form's Text, which the constructor takes from adaptator.FormTitle.
			Font titleFont = new Font(GraphAdaptatorDataGrid.Font.FontFamily, GraphAdaptatorDataGrid.Font.SizeInPoints + 2, FontStyle.Bold);
			g.DrawString(this.Text, titleFont, Brushes.Black, nameRowSize.Width, 0);
			SizeF tSize = g.MeasureString(this.Text, titleFont);
			titleSize.Height = (int)tSize.Height;
			titleSize.Width = (int) g.MeasureString(this.Text, titleFont).Width ;
			titleFont.Dispose();

			return titleSize;
		}
		private void PutAlternateColor(Graphics g,Size cellSize,Size tableSize,Size nameColSize)
		{
			int pushDown = 0;
			if (GraphAdaptatorDataGrid.Alternating == true)
			{
				// Shading depends on the absolute row index, while pushDown counts the drawn rows.
				// For a window over rows 3..6, rows 4 and 6 are shaded, at slots 1 and 3.
				for (int i=this._firstRow;i<=this._lastRow;i++)
				{
					if (i%2 == 0)
						g.FillRectangle(Brushes.LightYellow,0, nameColSize.Height + pushDown * cellSize.Height, tableSize.Width, cellSize.Height);
					pushDown ++;
				}
			}
		}
		private void DrawCopyright(Graphics g, Size tableSize, Size titleSize)
		{
			// The font is half the adaptator font size, but never below 6.
			Font font = new Font(GraphAdaptatorDataGrid.Font.FontFamily,Math.Max(6,GraphAdaptatorDataGrid.Font.Size/2));
			StringFormat sf = new StringFormat();
			sf.FormatFlags = StringFormatFlags.DirectionVertical;
			
			String copyright = "© WELVETEC-QUANENIX-MORPHOL";
			// A fixed notice is drawn vertically along the table's right edge, ending at the
			// table's bottom: y equals the table height minus the text length, plus 1.
			g.DrawString(copyright, font, Brushes.Black, tableSize.Width,
				(tableSize.Height - Convert.ToInt32(g.MeasureString(copyright, font).Width) + 1) , sf);
			font.Dispose();
			sf.Dispose();
		}
		private void DrawTableStruct(Graphics g, Size tableSize, Size cellSize, Size nameColSize, Size nameRowSize, Size titleSize)
		{
			Point origin = new Point(0,titleSize.Height);

			g.DrawLine(Pens.Black,origin.X + nameRowSize.Width, origin.Y, tableSize.Width, origin.Y);
			g.DrawLine(Pens.Black,origin.X , nameColSize.Height, origin.X, tableSize.Height);

			// A window of n columns needs n+1 lines, one per left border plus the closing one:
			// columns 0..9 give 11 lines. Rows are handled the same way below.
			for(int i=0;i < this._lastCol-this._firstCol+2;i++)
			{
				g.DrawLine(Pens.Black,nameRowSize.Width + (cellSize.Width) * i,origin.Y,nameRowSize.Width + (cellSize.Width) *i,tableSize.Height);
			} 

			for(int j=0;j < this._lastRow-this._firstRow+2;j ++)
			{
				g.DrawLine(Pens.Black,origin.X, nameColSize.Height + (cellSize.Height) * j,tableSize.Width,nameColSize.Height + (cellSize.Height) *j);
			}		
		}
		private void DrawIndTableStruct(Graphics g, Size tableSize, Size cellSize, Size nameColSize, Size nameRowSize, Size titleSize, Size compatibilitiesListSize)
		{
			Point origin = new Point(0,titleSize.Height);

			g.DrawLine(Pens.Black,origin.X + nameRowSize.Width, origin.Y, tableSize.Width, origin.Y);
			g.DrawLine(Pens.Black,origin.X , nameColSize.Height, origin.X, tableSize.Height);

			int i = 0;
			// One line is drawn at the left of each named column, then one after the compatibility
			// column's width.
			for(;i < this._colsNameList.Count;i ++)
			{
				g.DrawLine(Pens.Black,nameRowSize.Width + (cellSize.Width) * i,origin.Y,nameRowSize.Width + (cellSize.Width) *i,tableSize.Height);
			} 
			g.DrawLine(Pens.Black,nameRowSize.Width + (cellSize.Width) * i + compatibilitiesListSize.Width,origin.Y,nameRowSize.Width + (cellSize.Width) *i + compatibilitiesListSize.Width,tableSize.Height);
			
			for(int j=0;j < this._rowsNameList.Count+1;j ++)
			{
				g.DrawLine(Pens.Black,origin.X, nameColSize.Height + (cellSize.Height) * j,tableSize.Width,nameColSize.Height + (cellSize.Height) *j);
			}		
		}
		private void FillHeadersRow(Graphics g, Size nameColSize, Size cellSize, Point originTable)
		{
			int pushDown = 0;
			for(int i=this._firstRow;i <= this._lastRow;i ++)
			{
				// Labels keep the absolute index + 1, so rows on a later part keep their original
				// numbers.
				g.DrawString(i+1+" :  "+this._rowsNameList[i].ToString(), this.Font,Brushes.Black,originTable.X,
					nameColSize.Height + cellSize.Height*pushDown);
				pushDown ++;
			}
		}
		//si on a sélectionné un filtre d'affichage, on affiche pas forcément le nombre tout le tableau
		private void FillHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			int push = 1;//pour pousser les cases pour aller au bon endroit
			String str;
			StringFormat stringFormat = new StringFormat();
			// Labels are drawn vertically from right to left. Because push starts at 1, each label
			// sits at the right border of its column.
			stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
			for (int i=this._firstCol;i <= this._lastCol;i ++)
			{
				str = i+1+" :  "+this._colsNameList[i].ToString();
				g.DrawString(str, this.Font,Brushes.Black,
					nameRowSize.Width + cellSize.Width*push,
					originTable.Y,stringFormat);

				push++;
			}
			stringFormat.Dispose();
		}

		private void FillIndHeadersCol(Graphics g, Size nameRowSize, Size cellSize, Point originTable)
		{
			// Indicator headers are drawn horizontally for all columns, without numbering, at the
			// left edge of each column.
			for (int i=0;i < this._colsNameList.Count;i ++)
			{
				string str = this._colsNameList[i].ToString();
				g.DrawString(str, this.Font,Brushes.Black,
					nameRowSize.Width + cellSize.Width*i,
					originTable.Y);
			}
		}


		//si si on a sélectionné un filtre d'affichage, on affiche pas forcément le nombre tout le tableau
		private void DrawDataMatrix(Graphics g, Size nameRowSize, Size nameColSize, Size cellSize, Point originTable)
		{
			int pushDown = 0;
			int space = 1;
			{
				// Rows are read by absolute index, while positions use the relative slots push and
				// pushDown. For example, window columns 13..24 read DataTable columns 14..25 into
				// slots 0..11.
				for (int i=this._firstRow; i <= this._lastRow; i++)
				{
					int push = 0;
					DataRow data = this._dataTable.Rows[i];
					// The +1 offset skips the scenario column. Text is inset 1 px from the cell
					// corner.
					for (int j=this._firstCol+1; j <= this._lastCol+1; j++)
					{
						g.DrawString(data[j].ToString() , this.Font, Brushes.Black,
							originTable.X + nameRowSize.Width + (cellSize.Width)*push+space, nameColSize.Height + cellSize.Height*pushDown + space);
						push ++;
					}
					pushDown ++;
				}
			}
		}

		private void ExportToClipBoard(Font font)
		{
			// An EmfOnly metafile is recorded against the screen DC of a temporary Panel. The
			// table is drawn into it with the current window.
			Panel p1 = new Panel();
			Graphics clipboardGraphics = Graphics.FromHwnd(p1.Handle);
			IntPtr hdc = clipboardGraphics.GetHdc();
			Metafile metaFile = new Metafile(hdc,EmfType.EmfOnly);
			clipboardGraphics.ReleaseHdc(hdc);
			clipboardGraphics.Dispose();

			clipboardGraphics = Graphics.FromImage(metaFile);
			if (this._matrix.Type == MatrixType.MatrixIndicators)
				DrawIndTable(clipboardGraphics, this._rowsNameList, this._colsNameList);
			else
				DrawTable(clipboardGraphics, this._rowsNameList, this._colsNameList);
			clipboardGraphics.Dispose();

			Clipboard.SetDataObject(new Object());
			IntPtr windowHandle = p1.Handle;
			// If the clipboard cannot be opened, the panel and the metafile are released and
			// nothing is copied.
			if(!Win32.OpenClipboard(windowHandle))
			{
				p1.Dispose();
				metaFile.Dispose();
				return;
			}

			Win32.EmptyClipboard();
			// The enhanced-metafile handle is placed on the clipboard in the CF_ENHMETAFILE
			// format. After SetClipboardData, the system owns that handle.
			IntPtr hClipboardData = metaFile.GetHenhmetafile();
			Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE, hClipboardData);
			Win32.CloseClipboard();
			p1.Dispose();
			metaFile.Dispose();
		}

		private void ExportToPrinter(Graphics g, Font font)
		{
			if (this._lastCol == -1)
			{// CaractĂ©risations
				this._lastCol += this._dataTable.Columns.Count;
			}
			if(this._lastRow == -1)
			{// Matrice
				this._lastRow += this._dataTable.Rows.Count+1;
			}
		}
		#endregion
		/// <summary>
		/// These properties expose the drawing window, so that other code can choose a part before
		/// a redraw.
		/// </summary>
		public int FirstCol
		{
			get{return this._firstCol;}
			set{this._firstCol = value;}
		}
		public int LastCol
		{
			get{return this._lastCol;}
			set{this._lastCol = value;}
		}
		public int FirstRow
		{
			get{return this._firstRow;}
			set{this._firstRow = value;}
		}
		public int LastRow
		{
			get{return this._lastRow;}
			set{this._lastRow = value;}
		}
		public SizeF RowHeaderGDISize
		{
			get{return new System.Drawing.Size(0,0);}
		}
		public SizeF ColHeaderGDISize
		{
			get{return new Size(0,0);}
		}
		public SizeF CellGDISize
		{
			get
			{
				// Scans every row over DataTable columns FirstCol+1 up to LastCol. It skips "_"
				// cells and measures each of the others with the adaptator font plus 6 px. A value
				// measuring 24 px gives 30. The returned height is always 0.
				int maxLen = 0;
				Panel panel = new Panel();
				Graphics graphics = Graphics.FromHwnd(panel.Handle);
				DataTable dataTable = this._dataTable;
				Font f = GraphAdaptatorDataGrid.Font;
				for (int i = 0; i < dataTable.Rows.Count; i++)
				{
					for (int j = 1 + FirstCol; j < LastCol+1; j++)
					{
						if (dataTable.Rows[i].ItemArray[j].ToString() != "_")
						{
							if (maxLen < (int)graphics.MeasureString(dataTable.Rows[i].ItemArray[j].ToString(),f).Width + 6)
								maxLen = (int)graphics.MeasureString(dataTable.Rows[i].ItemArray[j].ToString(), f).Width + 6;
						}
					}
				}
				graphics.Dispose();
				panel.Dispose();
				SizeF hSize = this.ColHeaderGDISize;
				if (maxLen < hSize.Width)
				{
					maxLen = Convert.ToInt32(hSize.Width);
				}
				return new System.Drawing.SizeF(maxLen, 0);
			}
		}
	}
}
