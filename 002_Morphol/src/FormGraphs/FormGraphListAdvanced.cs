#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.GraphAdaptators;

#endregion

namespace Morphol.FormGraphs
{
	/// <summary>
	/// FormGraphListAdvanced.
	/// </summary>
	///	<see>XmlLabelHandler</see>
	public class FormGraphListAdvanced : FormGraphListSimple
	{
		private Button buttonExportExcel;
		private System.ComponentModel.IContainer components;
		private Button buttonImportExcel;

		// Référence vers l'adaptateur avec les fonctions propres pour cette 
		// liste des graphs
		private GraphAdaptatorListAdvanced	_adaptatorAdvanced;

		#region Delegates

		// Définition des délégués :------------------------------------------
		public delegate void ItemMove(int from, int to);
		public delegate int ItemComparison(object first, object second);
		public delegate bool ItemAdd();
		public delegate bool ItemModify(int idx);
		public delegate System.Collections.IList ItemRemove(System.Collections.IList indexList);
		public delegate bool FromExcel(string [] data);

		#endregion Delegates

		// Déclarations locales aux delegates :--------------------------------
		private ItemMove 		_moveDelegate;
		private ItemRemove 		_removeDelegate;
		private ItemComparison	_itemComparison;
		private ItemAdd 		_itemAdd;
		private ItemModify 		_itemModify;
		private FromExcel		_fromExcel;
		private Button buttonSort;
		private Button buttonDown;
		private Button buttonUp;
		private Button buttonDetails;
		private Button buttonDelete;
		private Button buttonAdd;
		private Hashtable _columnsVisible = new Hashtable();

		#region Constructor / Destructor

		/// <summary>
		///  Initializes a new instance of the <see cref="FormGraphListAdvanced" /> class.
		///  
		/// </summary>
		protected	FormGraphListAdvanced()
		{
			InitializeComponent();	// Requis pour le Concepteur Windows Forms
		}

		/// <summary>
		///  Initializes a new instance of the <see cref="FormGraphListAdvanced" /> class.
		///  
		/// </summary>
		/// <param name="adaptator"></param>
		public FormGraphListAdvanced(GraphAdaptator adaptator) : base(adaptator)
		{
			InitializeComponent();	// Requis pour le Concepteur Windows Forms

			this.toolTip.SetToolTip(this.buttonExportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelEx"));
			this.toolTip.SetToolTip(this.buttonImportExcel, XmlLabelHandler.GetMsg("ToolTip.ExcelIm"));
			this.toolTip.SetToolTip(this.buttonSort, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Sort"));
			this.toolTip.SetToolTip(this.buttonDetails, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Details"));
			this.toolTip.SetToolTip(this.buttonAdd, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Add"));
			this.toolTip.SetToolTip(this.buttonDelete, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Remove"));
			this.toolTip.SetToolTip(this.buttonUp, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Up"));
			this.toolTip.SetToolTip(this.buttonDown, XmlLabelHandler.GetMsg("FormGraphListAdvanced.ToolTip.Down"));

			this.buttonDetails.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Details");
			this.buttonAdd.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Add");
			this.buttonDelete.Text = XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove");

			// Référence l'adaptateur derrière le type générique
			_adaptatorAdvanced	=	(GraphAdaptatorListAdvanced) adaptator;
		}

		#endregion

		#region Vars & Propertys

		public ItemMove ItemMoveDelegate
		{
			set	{	_moveDelegate = value;		}
		}

		public ItemRemove ItemRemoveDelegate
		{
			set	{	_removeDelegate = value;		}
		}

		public ItemComparison ItemComparisonDelegate
		{
			set	{	_itemComparison = value;	}
		}

		public ItemAdd ItemAddDelegate
		{
			set	{	_itemAdd = value;	}
		}

		public ItemModify ItemModifyDelegate
		{
			set	{	_itemModify = value;	}
		}

		public FromExcel FromExcelDelegate
		{
			set	{	_fromExcel = value; 	}
		}

		#endregion

		#region Overrides

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		#region Méthodes publiques

		/// <summary>
		/// Cette méthode permet de mettre les donnée a jour dans la fenetre
		/// </summary>
		public override void UpdateData()
		{
			// Details keeps the state set by the selection handler and is only narrowed here,
			// never re-enabled.
			this.buttonAdd.Enabled = ( _itemAdd != null);	// Pour ajouter un element aux graphs
			this.buttonDetails.Enabled = (this.buttonDetails.Enabled) && (_itemModify != null);
			this.buttonImportExcel.Enabled = (_fromExcel != null);

			// Matches IsColumnVisible, which shows every column when there are fewer than two, so
			// there is nothing to choose.
			this.buttonProperty.Enabled = _column.Length > 1 ;	// Possible de choisir les propriétés uniquement s'il y a plusieurs colonnes

			listView.Font = _genericAdaptator.Font;
			
			// With no columns the view keeps its previous headers and rows, because the clearing
			// below is skipped.
			if(_column.Length == 0)
				return;

			int i,j,nbpos;
			// Column width is the client width, less 30 for the number column, shared by the
			// visible columns. For example, 600 wide with numbering on and 3 visible columns gives
			// (600 - 30) / 3 = 190.
			int nw = listView.ClientSize.Width;
			bool first;
			ListViewItem	item	=	null;

			//Effacer tous les elements
			listView.Columns.Clear();
			listView.Items.Clear();
			// The number column shows only if its localized name is checked in the visible-column
			// table, or when there are fewer than two columns.
			if( this.IsColumnVisible(XmlLabelHandler.GetMsg("Numero")) )
				nw -= 30;
			
			for(i=0,nbpos=0;i<_column.Length;i++) 
			{
				if( this.IsColumnVisible(_column[i]) )	
					++nbpos;
			}
			if(nbpos != 0) 
				nw /= nbpos;

			nbpos = 0;
			foreach(string[] s in _data)
			{
				first = true;

				if( this.IsColumnVisible(XmlLabelHandler.GetMsg("Numero")) )
				{
					// Numbering is 1-based and follows the view order, not any value in the row.
					item = new ListViewItem((nbpos + 1).ToString());
					first = false;
				}

				// Cells past the last column are ignored, and a short row just has fewer
				// sub-items.
				j = Math.Min(s.Length,_column.Length);
				for(i=0;i<j;i++) 
				{
					if( this.IsColumnVisible(_column[i]) )
					{
						if(!first)
						{
							item.SubItems.Add(s[i]);
						}
						else
						{
							first = false;
							item = new ListViewItem(s[i]);
						}
					}
				}

				// A row with no visible cell ends the refresh here, before any header is added.
				// Rows already added stay.
				if(first)	// cas ou il n'y a pas au moins une propriété
					return;

				// nbpos counts the rows added, so the 2nd, 4th and later even rows get the
				// interlacing colour.
				if((nbpos%2) == 1)
					item.BackColor = _interlacingColor;

				listView.Items.Add(item);
				++nbpos;
			}

            if (this.IsColumnVisible(XmlLabelHandler.GetMsg("Numero")))
                listView.Columns.Add(XmlLabelHandler.GetMsg("Numero"), 30, HorizontalAlignment.Left);
            for (i = 0; i < _column.Length; i++)
            {
                if (this.IsColumnVisible(_column[i]))
                    listView.Columns.Add(_column[i], nw, HorizontalAlignment.Left);
            }
		}

		#endregion

		#region Méthodes privées

		/// <summary>
		/// Indique si la colonne est visible
		/// </summary>
		private bool IsColumnVisible(string colName)
		{
			// Dans le cas ou il n'y a qu'une colonne il est impossible de selectionner 
			// les colonnes affichées
			if(_column.Length <= 1)
				return true;

			// _adaptatorAdvanced is set only by the public constructor, whose cast throws unless
			// the adaptator is a GraphAdaptatorListAdvanced.
			Hashtable visibleColumnTable = _adaptatorAdvanced.VisibleColumns;

			// Aucune colonne n'est visible si aucune table n'est définie
			if(visibleColumnTable == null)
				return false;

			// On vérifie que la colonne est cochée
			if( visibleColumnTable.ContainsKey(colName) == false )
				return false;

			// Values stored in the table must be bool, or this cast throws.
			return (bool)visibleColumnTable[colName];
		}
		
		/// <summary>
		/// Méthode qui échange les éléments de deux index différent.
		/// </summary>
		/// <param name="from">L'index source.</param>
		/// <param name="to">L'index destination.</param>
		private void  MoveItemFromTo(int from, int to)
		{
			// Both indices must be in range. The swap is done in _data and then passed to the
			// owner, so both lists keep the same order.
			object swap = _data[to];
			_data[to] = _data[from];
			_data[from] = swap;
			_moveDelegate(from,to);

			// UpdateData rebuilds every item and drops the selection, so the moved row is selected
			// again at its new index.
			UpdateData();	//Mettre la liste à jours
			listView.Focus();
			listView.Items[to].Selected = true;
		}

		private int StringComparison(string first, string second)
		{
			// Normalizes string.CompareTo to -1, 0 or 1. first must not be null, while a null
			// second sorts before any string.
			int cmp = first.CompareTo(second);
			if(cmp < 0)
				return -1;
			else if(cmp > 0)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// Rows must be string arrays. Cells are compared in order and the first difference
		/// decides. On an equal prefix the shorter row comes first, so {"a","b"} precedes
		/// {"a","b","c"} and {"a","z"} precedes {"b"}.
		/// </summary>
		private int DefaultComparison(object first, object second)
		{
			string [] f = (string []) first;
			string [] s = (string []) second;
			int i,min = Math.Min(f.Length,s.Length);
			int cmp;

			for(i=0;i<min;++i)
			{
				if((cmp = StringComparison(f[i],s[i])) != 0)
					return cmp;
			}
			
			if(f.Length < s.Length)
				return -1;
			else if(f.Length > s.Length)
				return 1;
			else
				return 0;
		}

		#endregion
		
		#region Méthodes événementielles

		/// <summary>
		/// Fonction qui se declenche lors du click sur le bouton
		///  Ajouter pour ajouter un element à la liste
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if(_itemAdd != null)	// Protection si le delegué n'est pas initialisé
				_itemAdd();			// Envoi du délégué
		}

		/// <summary>
		/// Fonction qui se declenche lors du click sur le bouton Detail pour
		/// acceder au feneetre de l'element present dans la liste
		/// </summary>
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			//Si un element est pris en compte , et que le modify du delegué existe
			if(listView.SelectedIndices.Count == 1 && _itemModify != null)	
			{
				// The view index equals the _data index because UpdateData adds one item per row,
				// in order.
				if(_itemModify(this.listView.SelectedIndices[0])) // Appel du délégué
					UpdateData();
			}
		}

		/// <summary>
		/// Fonction appellée lors du click sur le bouton Monté.
		/// </summary>
		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			// Only the enabled state keeps the index in range: the selection handler disables Up
			// on the first row and for multiple selections.
			if(listView.SelectedItems.Count != 0 && _moveDelegate != null)
			{
				//Récupérer l'index de l'element selectionné
				int indexOld = listView.SelectedIndices[0];	

				//Appeler la fonction d'échange
				MoveItemFromTo(indexOld,indexOld-1);	
			}
		}

		/// <summary>
		/// Fonction appellée lors du click sur le bouton Descandre.
		/// </summary>
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			// Down is disabled on the last row, so indexOld + 1 stays within _data.
			if(listView.SelectedItems.Count != 0 && _moveDelegate != null)
			{
				//Récupérer l'index de l'element selectionné
				int indexOld = listView.SelectedIndices[0];	
				//Appeler la fonction d'échange
				MoveItemFromTo(indexOld,indexOld +1);	
			}
		}

		/// <summary>
		/// Fonction qui se declenche lorsque la selection est changée.
		/// Si c'est le cas, il faut rafraichir l'etat des boutons en fonction
		/// du nombre de selection.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView.SelectedIndices.Count == 0)
			{
				this.buttonUp.Enabled = false;
				this.buttonDown.Enabled = false;
				this.buttonDelete.Enabled = false;
				this.buttonDetails.Enabled = false;
				return;
			}

			int indexFirst = listView.SelectedIndices[0];
			
			// Both move buttons are reset first and re-enabled only for a single selection with a
			// neighbour on that side.
			this.buttonUp.Enabled = false;
			this.buttonDown.Enabled = false;
			// Delete works on any non-empty selection, but only when a remove delegate is set.
			this.buttonDelete.Enabled = (_removeDelegate != null);
			this.buttonDetails.Enabled = (listView.SelectedIndices.Count == 1)
				&& (_itemModify != null);
			
			if(listView.SelectedIndices.Count == 1)
			{
				// On peut monter dans la liste y'a + de 1 elem au dessus de cet elem 
				if ( indexFirst > 0)	
					buttonUp.Enabled = true;

				// On peut desecendre dans la liste y'a + de 1 elem en dessous de cet elem 
				if ( indexFirst < listView.Items.Count-1)	
					buttonDown.Enabled = true;
			}
		}

		/// <summary>
		/// Fonction appellée lors du double click sur un element de la liste
		/// Elle simule un click de type Details
		/// </summary>
		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			buttonDetails_Click(sender,e);
		}

		/// <summary>
		/// Fonction appellée lors du click sur le bouton Delete pour supprimer 
		/// un element de la liste
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DialogConfirmation dialog = null;

			//Un element est selectionné , demander confirmation
			if(listView.SelectedIndices.Count == 1) 
			{
				// Quotes the second cell (the first if the row has only one) and adds the third if
				// present. For example, cells "1", "Dupont", "Jean" give "Dupont Jean".
				ListViewItem item = listView.Items[listView.SelectedIndices[0]];
				dialog = new DialogConfirmation(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Title"), 
										XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Label") 
											+ " \"" + item.SubItems[Math.Min(1, item.SubItems.Count - 1)].Text + (item.SubItems.Count > 2 ? " " + item.SubItems[2].Text : "") +"\" ?");
			}
			else	//Il y a plusieurs elements sélectionner, demander confirmation
			{
				dialog = new DialogConfirmation(XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Title"), 
												XmlLabelHandler.GetMsg("FormGraphListAdvanced.Remove.Label") + " ?");
			}

			dialog.ShowDialog();

			if(dialog.DialogResult == DialogResult.Yes)	//Si oui
			{
				//On cré une nouvelle liste qui va contenir tous les elements sauf ceux qui
				// ont été selectionnés
				int index;
				// This is only a capacity hint; the rows kept are decided by the delegate's list.
				int new_count = _data.Count - listView.SelectedIndices.Count;
				ArrayList new_data = new ArrayList(new_count);	
				IList dl = new ArrayList();
				ArrayList shown = _data; // the delegate may refresh _data

				//Récupérer la liste à supprimer via RemoveDelegate
				if(_removeDelegate != null)
					dl = _removeDelegate( new ArrayList(this.listView.SelectedIndices) );

				// The delegate's indices refer to the list shown when the dialog opened, so the
				// filter runs over shown. Without a remove delegate dl is empty and every row is
				// kept.
				for(index=0;index<shown.Count ;++index)
				{
					if(IsDeleted(dl,index) == false)
						new_data.Add(shown[index]);							
				}

				_data = new_data;

				UpdateData();	//Mettre la liste à jours
			}
			dialog.Dispose();
		}

		/// <summary>
		/// Fonction qui test si l'element d'index i est à supprimer.
		/// </summary>
		/// <param name="listDeleted">La liste des element a supprimer.</param>
		/// <param name="i">L'index.</param>
		/// <returns></returns>
		private bool IsDeleted(IList listDeleted, int i)
		{
			// Entries must be boxed ints, and the lookup is linear in the deleted list.
			foreach(int j in listDeleted)				
				if(i==j) return true;
			
			return false;
		}

		/// <summary>
		/// Methode apellé sur l'evenement du bouton de trie.
		/// </summary>
		private void buttonSort_Click(object sender, System.EventArgs e)
		{
			// Snapshot of the order before sorting, used below to replay the sort as moves.
			ArrayList before = new ArrayList(_data);
			if(_itemComparison != null)
			{
				try
				{
					// A failing comparison is reported and leaves _data in whatever order the sort
					// reached. The replay below still runs on that order.
					Miscellaneous.Sort.BubbleSort(_data, new Miscellaneous.Sort.ComparisonDelegate(_itemComparison));
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
				}
			} else {
				global::Morphol.Miscellaneous.Sort.BubbleSort(_data, new global::Morphol.Miscellaneous.Sort.ComparisonDelegate(DefaultComparison));
			}

			// the project's list takes the sorted order, so that the indexes shown stay its own
			for(int to = 0; to < _data.Count && _moveDelegate != null; to++)
			{
				// Finds where the row now at 'to' sits in the mirrored order, moves it there and
				// swaps the mirror the same way. For example, [C,A,B] sorted to [A,B,C] gives
				// move(1,0) → [A,C,B], then move(2,1) → [A,B,C], and the last row is already
				// placed. IndexOf matches arrays by reference, so rows with equal text stay
				// distinct.
				int from = before.IndexOf(_data[to]);
				if(from != to)
				{
					_moveDelegate(from, to);
					before[from] = before[to];
					before[to] = _data[to];
				}
			}

			UpdateData();	//Mettre la liste à jours
		}

	 private void buttonExportExcel_Click(object sender, EventArgs e)
		{
			// Créer une nouvelle instance de l'editeur Excel
			ExcelDocumentEditor.DocumentEditor	excelEditor	=	new ExcelDocumentEditor.DocumentEditor();
			// A new visible workbook receives the list from cell 1,1 and is not closed here.
			excelEditor.New(true);
			excelEditor.ExportToExcel(this.listView, 1, 1);
		}

		private void buttonImportExcel_Click(object sender, EventArgs e)
		{
			OpenFileDialog	openFileDialog		=	new OpenFileDialog();
			// Only .xls files are offered.
			openFileDialog.Filter	=	XmlLabelHandler.GetMsg("ExcelFiles") + " (*.xls)|*.xls";
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				int n = 0;
				ExcelDocumentEditor.DocumentEditor	excelEditor	=	new ExcelDocumentEditor.DocumentEditor();
				DialogExcelFilePropertiesColumned	dfpc		=	new DialogExcelFilePropertiesColumned();
				try
				{
					excelEditor.Open(false, openFileDialog.FileName);
					Rectangle rect = excelEditor.GetPossibleRectangle();

					foreach(string str in _column)
						dfpc.ItemAdd(str);
					// Each list column maps to consecutive sheet columns from the used range's
					// left edge, skipping the range's first row. For example, a range at X=2, Y=1,
					// height 10 maps column i to sheet column 2 + i, rows 2 to 11. The first two
					// columns stay checked and cannot be changed.
					for(int i=0, j=0 ; i<_column.Length ; ++i)
					{
						dfpc.EnabledSet(j, (i>=2)); //Attention : desactiver les deux premieres, non changable.
						dfpc.CheckedSet(i, true);
						dfpc.ColumnSet(i, rect.X + j++);
						dfpc.FirstRowSet(i, rect.Y+1);
						dfpc.LastRowSet(i, rect.Bottom);
					}
					dfpc.Filename = openFileDialog.FileName;
				
					if(dfpc.ShowDialog() == DialogResult.OK && _fromExcel != null)
					{
						int m;
						ArrayList objAccum = new ArrayList();

						for(int i=0 ; i<_column.Length ; ++i)
						{
							if(dfpc.CheckedGet(i))
							{
								// Each checked column comes back as a one-row array whose second
								// dimension runs over the sheet rows. Unchecked columns hold null,
								// so positions stay aligned with _column.
								objAccum.Add(
									excelEditor.ImportFromExcel(dfpc.ColumnGet(i), dfpc.FirstRowGet(i), dfpc.ColumnGet(i)+1, dfpc.LastRowGet(i)+1) );
							}
							else
								objAccum.Add(null);
						}

						// n is the longest column read, and the table below is padded to it.
						n = 0;
						for(int i=0 ; i<_column.Length ; ++i)
						{
							object[,] o = (object[,]) objAccum[i];
							if(o != null && o.GetLength(1) > n)
								n = o.GetLength(1);
						}

						bool bAccept = false;
						string[] strTab = new string[_column.Length];
						//Linear Tab => rectangular Tab
						string[,] stringTab2 = new string[_column.Length, n]; //Sauter les nulls !! -> ""
						for(int i=0 ; i<_column.Length ; ++i)
						{
							object[,] o = (object[,]) objAccum[i];
							if(o == null) //Correspond a la case a cocher non cliquee!
							{
								for(int j=0 ; j<n ; ++j)
									stringTab2[i,j] = "";
							}
							else
							{
								for(int j=0 ; j<o.GetLength(1) ; ++j)
									stringTab2[i,j] = o[0, j]==null ? "" : o[0, j].ToString();
								for(int j=o.GetLength(1) ; j<n ; ++j)
									stringTab2[i,j] = "";
							}
						}

						//Valeur des cases a null -> manquantes, on saute
						for(int m2=0 ; m2<stringTab2.GetLength(1) ; ++m2)
						{
							// A row is passed on only if its first two cells are non-empty (all of
							// them when there are fewer columns). Other cells may be "".
							for(m=0 ; m<2 && m<_column.Length ; ++m)
							{
								if(stringTab2[m, m2] == "")
									break;
								strTab[m] = stringTab2[m, m2];
							}

							if(m == Math.Min(2, _column.Length))
							{
								for(m=2 ; m<_column.Length ; ++m)
									strTab[m] = stringTab2[m, m2];

								bAccept = true;
								// strTab is reused for every row, so the delegate must copy it to
								// keep it. Returning false stops the import, and rows already
								// passed stay.
								if(_fromExcel(strTab) == false)
									break;
							}
						}
						// bAccept is set before the delegate runs, so even one rejected row
						// triggers the refresh.
						if(bAccept)
							_genericAdaptator.UpdateData();
					}
				}
				finally
				{
					// This runs even when reading throws, so the dialog is disposed and the
					// workbook closed.
					dfpc.Dispose();
					excelEditor.Close();
				}
			}
			openFileDialog.Dispose();
		}

		#endregion Méthodes événementielles
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphListAdvanced));
		    this.buttonExportExcel = new Button();
		    this.buttonImportExcel = new Button();
		    this.buttonSort = new Button();
		    this.buttonDown = new Button();
		    this.buttonUp = new Button();
		    this.buttonDetails = new Button();
		    this.buttonDelete = new Button();
		    this.buttonAdd = new Button();
		    SuspendLayout();
		    // 
		    // listView
		    // 
		    this.listView.Name = "listView";
		    this.listView.Size = new Size(608, 216);
		    this.listView.DoubleClick += new EventHandler(listView_DoubleClick);
		    this.listView.SelectedIndexChanged += new EventHandler(listView_SelectedIndexChanged);
		    // 
		    // buttonClose
		    // 
		    buttonClose.Location = new Point(544, 224);
		    buttonClose.Name = "buttonClose";
		    buttonClose.TabIndex = 13;
		    // 
		    // buttonExportToClipboard
		    // 
		    buttonExportToClipboard.Location = new Point(40, 224);
		    buttonExportToClipboard.Name = "buttonExportToClipboard";
		    buttonExportToClipboard.TabIndex = 4;
		    // 
		    // buttonExportToWord
		    // 
		    buttonExportToWord.Location = new Point(72, 224);
		    buttonExportToWord.Name = "buttonExportToWord";
		    buttonExportToWord.TabIndex = 5;
		    // 
		    // buttonPrint
		    // 
		    buttonPrint.Location = new Point(168, 224);
		    buttonPrint.Name = "buttonPrint";
		    buttonPrint.TabIndex = 8;
		    // 
		    // buttonProperty
		    // 
		    buttonProperty.Location = new Point(8, 224);
		    buttonProperty.Name = "buttonProperty";
		    buttonProperty.TabIndex = 3;
		    // 
		    // labelCopyright
		    // 
		    labelCopyright.Location = new Point(0, 253);
		    labelCopyright.Name = "labelCopyright";
		    labelCopyright.Size = new Size(656, 16);
		    // 
		    // buttonExportExcel
		    // 
		    this.buttonExportExcel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
		    this.buttonExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportExcel.Image")));
		    this.buttonExportExcel.Location = new Point(104, 224);
		    this.buttonExportExcel.Name = "buttonExportExcel";
		    this.buttonExportExcel.Size = new Size(32, 24);
		    this.buttonExportExcel.TabIndex = 6;
		    this.buttonExportExcel.TextAlign = ContentAlignment.TopLeft;
		    this.toolTip.SetToolTip(this.buttonExportExcel, "Exporter vers Excel...");
		    this.buttonExportExcel.Click += new EventHandler(buttonExportExcel_Click);
		    // 
		    // buttonImportExcel
		    // 
		    this.buttonImportExcel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
		    this.buttonImportExcel.Image = ((System.Drawing.Image)(resources.GetObject("buttonImportExcel.Image")));
		    this.buttonImportExcel.Location = new Point(136, 224);
		    this.buttonImportExcel.Name = "buttonImportExcel";
		    this.buttonImportExcel.Size = new Size(32, 24);
		    this.buttonImportExcel.TabIndex = 7;
		    this.buttonImportExcel.TextAlign = ContentAlignment.TopLeft;
		    this.toolTip.SetToolTip(this.buttonImportExcel, "Importer d\'Excel...");
		    this.buttonImportExcel.Click += new EventHandler(buttonImportExcel_Click);
		    // 
		    // buttonSort
		    // 
		    this.buttonSort.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
		    this.buttonSort.Font = new Font("Sylfaen", 8.25F, ((FontStyle)((FontStyle.Regular | FontStyle.Bold))), GraphicsUnit.Point, ((byte)(0)));
		    this.buttonSort.Location = new Point(200, 224);
		    this.buttonSort.Name = "buttonSort";
		    this.buttonSort.Size = new Size(32, 24);
		    this.buttonSort.TabIndex = 9;
		    this.buttonSort.Text = "A-Z";
		    this.buttonSort.TextAlign = ContentAlignment.TopLeft;
		    this.toolTip.SetToolTip(this.buttonSort, "Trier");
		    this.buttonSort.Click += new EventHandler(buttonSort_Click);
		    // 
		    // buttonDown
		    // 
		    this.buttonDown.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		    this.buttonDown.Enabled = false;
		    this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
		    this.buttonDown.Location = new Point(616, 144);
		    this.buttonDown.Name = "buttonDown";
		    this.buttonDown.Size = new Size(32, 56);
		    this.buttonDown.TabIndex = 2;
		    this.toolTip.SetToolTip(this.buttonDown, "Descend l\'élément sélectionné");
		    this.buttonDown.Click += new EventHandler(buttonDown_Click);
		    // 
		    // buttonUp
		    // 
		    this.buttonUp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		    this.buttonUp.Enabled = false;
		    this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
		    this.buttonUp.Location = new Point(616, 24);
		    this.buttonUp.Name = "buttonUp";
		    this.buttonUp.Size = new Size(32, 56);
		    this.buttonUp.TabIndex = 1;
		    this.toolTip.SetToolTip(this.buttonUp, "Monte l\'élémént sélectionné");
		    this.buttonUp.Click += new EventHandler(buttonUp_Click);
		    // 
		    // buttonDetails
		    // 
		    this.buttonDetails.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		    this.buttonDetails.Enabled = false;
		    this.buttonDetails.Location = new Point(248, 224);
		    this.buttonDetails.Name = "buttonDetails";
		    this.buttonDetails.Size = new Size(104, 24);
		    this.buttonDetails.TabIndex = 10;
		    this.buttonDetails.Text = "Fiche détaillée";
		    this.toolTip.SetToolTip(this.buttonDetails, "Ouvrir la fiche détaillée...");
		    this.buttonDetails.Click += new EventHandler(buttonDetails_Click);
		    // 
		    // buttonDelete
		    // 
		    this.buttonDelete.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		    this.buttonDelete.Enabled = false;
		    this.buttonDelete.Location = new Point(448, 224);
		    this.buttonDelete.Name = "buttonDelete";
		    this.buttonDelete.Size = new Size(80, 24);
		    this.buttonDelete.TabIndex = 12;
		    this.buttonDelete.Text = "Supprimer";
		    this.toolTip.SetToolTip(this.buttonDelete, "Supprimer l\'élément sélectionné...");
		    this.buttonDelete.Click += new EventHandler(buttonDelete_Click);
		    // 
		    // buttonAdd
		    // 
		    this.buttonAdd.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		    this.buttonAdd.Location = new Point(360, 224);
		    this.buttonAdd.Name = "buttonAdd";
		    this.buttonAdd.Size = new Size(80, 24);
		    this.buttonAdd.TabIndex = 11;
		    this.buttonAdd.Text = "Ajouter";
		    this.toolTip.SetToolTip(this.buttonAdd, "Ajouter un élément...");
		    this.buttonAdd.Click += new EventHandler(buttonAdd_Click);
		    // 
		    // FormGraphListAdvanced
		    // 
		    AutoScaleBaseSize = new Size(5, 13);
		    ClientSize = new Size(656, 269);
		    Controls.Add(this.buttonAdd);
		    Controls.Add(this.buttonDetails);
		    Controls.Add(this.buttonDelete);
		    Controls.Add(this.buttonExportExcel);
		    Controls.Add(this.buttonImportExcel);
		    Controls.Add(this.buttonSort);
		    Controls.Add(this.buttonDown);
		    Controls.Add(this.buttonUp);
		    MinimumSize = new Size(664, 296);
		    Name = "FormGraphListAdvanced";
		    Controls.SetChildIndex(buttonPrint, 0);
		    Controls.SetChildIndex(buttonExportToClipboard, 0);
		    Controls.SetChildIndex(buttonExportToWord, 0);
		    Controls.SetChildIndex(buttonProperty, 0);
		    Controls.SetChildIndex(buttonClose, 0);
		    Controls.SetChildIndex(listView, 0);
		    Controls.SetChildIndex(labelCopyright, 0);
		    Controls.SetChildIndex(buttonUp, 0);
		    Controls.SetChildIndex(buttonDown, 0);
		    Controls.SetChildIndex(buttonSort, 0);
		    Controls.SetChildIndex(buttonImportExcel, 0);
		    Controls.SetChildIndex(buttonExportExcel, 0);
		    Controls.SetChildIndex(buttonDelete, 0);
		    Controls.SetChildIndex(buttonDetails, 0);
		    Controls.SetChildIndex(buttonAdd, 0);
		    ResumeLayout(false);

		}
	}
}
