using System;
using System.Collections;
using System.Drawing;

using Morphol.FormGraphs;
using Morphol.Elements;
using Morphol.ElementLists;
using WordDocumentEditor;

namespace Morphol.GraphAdaptators
{

	#region Adaptateur


	/// <summary>
	/// Classe abstraite GraphAdaptator
	/// Cette classe permet est a la base de l'utilisation des FormGraph
	/// Elle gere les changement de données dans le projet (liste de 
	/// variable hypothesis , scenario, hypothese keptée .... ) via les
	/// modifications opere par les sous classe.
	/// </summary>
	public  abstract class GraphAdaptator : IObserver
	{
		#region membre data

		/// <summary>
		/// Permet de savoir si la form doit etre Shower (important lors du sendToWord)
		/// </summary>
		protected bool _showFormGraph = true;

		/// <summary>
		/// Permet de savoir le nb de parties pour l'envoi vers le presse papier
		/// </summary>
		protected int _nbClipboardParts = 1;				
		
		/// <summary>
		/// Object Project contenant les elements
		/// </summary>
		protected Project _project;

		/// <summary>
		/// Police utlise pour le formulaire qui sera construit
		/// </summary>
		Font _font  = new Font("Arial",8);

		/// <summary>
		///  Form vers lequelle les graph seront envoye
		/// </summary>
		protected FormGraph _formGraph;

		/// <summary>
		/// Titre de la form en question
		/// </summary>
		protected string _formTitle;

		/// <summary>
		/// Width of the paper on wich the graph will be drawn for the presse papier button
		/// </summary>
		protected float _wordPageWidth;
		
		/// <summary>
		/// Higth of the paper on wich the graph will be drawn for the presse papier button
		/// </summary>
		protected float _wordPageHeight;

		#endregion membre data
		
		#region constructor
		/// <summary>
		/// Every member dereferences _project without a check, so a null project is refused here.
		/// </summary>
		public GraphAdaptator(Project project)
		{
			if (project!=null)
			{
				_project = project;
			}
			else
				throw new InvalidOperationException();
		}
		#endregion
		
		#region Function pubic

		/// <summary>
		/// The list and grid overrides shown cache the form and return the same instance until
		/// FormGraphClosed clears it.
		/// </summary>
		public abstract FormGraph FormGraphObject();

		public void UpdateData()
		{
			// ParentForm must be non-null here; it gets the wait cursor while the graph is
			// computed.
			_project.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor; 

			ComputeAndDrawGraph();

			_project.ParentForm.Cursor = System.Windows.Forms.Cursors.Default; 
		}

		/// <summary>
		/// Unregisters by runtime type, the same key FormGraphObject uses to register. Dropping the
		/// cached form makes the next FormGraphObject call build a new one.
		/// </summary>
		public void FormGraphClosed()
		{
			_project.ObservedObjectRemove(this.GetType());
			_formGraph = null;
		}

		/// <summary>
		/// Envoi du graphique actuel d'inclusion vers word
		/// </summary>
		public virtual void SendToWord(DocumentEditor wordEditor)
		{
			// No open form: build a temporary one. ShowFormGraph is cleared first so the subclass
			// neither shows it nor attaches it to the MDI parent.
			if (this._formGraph == null)
			{
				// creation de la form gere par l'adaptator
				this.ShowFormGraph = false;
				// Must leave _formGraph set (through FormGraphObject), because the next line
				// dereferences it.
				this.ComputeAndDrawGraph();

				//envoi du GDIPlusContainer
				this._formGraph.SendToWord(wordEditor);

				//fermeture de la form qui n'est plus necessaire
				this._formGraph.Close();
				// Unregisters and clears the temporary form so it is never reused. The flag is
				// then set back to true, not to its earlier value.
				this.FormGraphClosed();
				this.ShowFormGraph = true;
			}
			else
			{
				//envoi du GDIPlusContainer
				this._formGraph.SendToWord(wordEditor);
			}
		}

		/// <summary>
		/// Envoi du graphique actuel d'inclusion vers le clibboard
		/// </summary>
		public virtual void SendToClipboard()
		{
			// Same temporary-form sequence as SendToWord, but sending to the clipboard.
			if(this._formGraph == null)
			{
				// creation de la form gere par l'adaptator
				this.ShowFormGraph = false;
				this.ComputeAndDrawGraph();


				//envoi du GDIPlusContainer
				this._formGraph.SendToClipboard();

				//fermeture de la form qui n'est plus necessaire
				this._formGraph.Close();
				this.FormGraphClosed();

				this.ShowFormGraph = true;
			}
			else
			{
				//envoi du GDIPlusContainer
				this._formGraph.SendToClipboard();
			}
		}
		#endregion

		#region Function protected
		
		protected abstract void ComputeAndDrawGraph();

		#endregion
		public bool ShowFormGraph
		{
			get
			{
				return _showFormGraph;
			}
			set
			{
				_showFormGraph = value;
			}
		}

		public FormGraph FormGraph
		{
			get
			{
				return _formGraph;
			}
		}

		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

		public string FormTitle
		{
			get
			{
				return _formTitle;
			}
			set
			{
				_formTitle = value;
			}
		}

		/// <summary>
		/// Values below 1 are stored as 1; for example 0 or -3 become 1. BetterInLandscape reads
		/// this right after changing the page size, so an override that derives it from
		/// WordPageWidth and WordPageHeight decides the orientation.
		/// </summary>
		public virtual int NbClipboardParts
		{
			get
			{
				return _nbClipboardParts;
			}
			set
			{
				if (value < 1)
				{
					_nbClipboardParts = 1;
				}
				else {
					_nbClipboardParts = value;
				}
			}
		}

		public virtual float WordPageWidth
		{
			get
			{
				return _wordPageWidth;
			}
			set
			{
				_wordPageWidth = value;
			}
		}

		public virtual float WordPageHeight
		{
			get
			{
				return _wordPageHeight;
			}
			set
			{
				_wordPageHeight = value;
			}
		}
	}

	/// <summary>
	/// Adaptateur classe abstraite permetant "d'imprimer" une liste d'etat got, ...
	/// </summary>
	public abstract class GraphAdaptatorListSimple : GraphAdaptator
	{
		//save the list colunm name
		protected string[] _column;

		#region Constructors

		public GraphAdaptatorListSimple(Project project)
			:base(project)
		{
		}
		#endregion
		#region public member function
		
		/// <summary>
		/// Syntaxique sugar
		/// </summary>
		public string[] ColumnList
		{
			get
			{
				int i=0;
				// One slot longer than _column because the localized "Numero" header comes first.
				// For example, {"Scenario"} gives {Numero, Scenario}. The subclass constructor
				// must set _column before this is read.
				string[] s = new string[_column.Length+1];
				s[i++] = XmlLabelHandler.GetMsg("Numero");
				_column.CopyTo(s , i);

				return s;
			}
		}
		#endregion
	}


	/// <summary>
	/// Classe abstraite pour les liste avec checkBox et suppression
	/// </summary>
	public abstract class GraphAdaptatorListAdvanced : GraphAdaptatorListSimple
	{
		/// <summary>
		/// Keyed by localized column header text, with a bool visibility flag as the value.
		/// </summary>
		protected Hashtable _visibleColumns;

      #region Constructor

      public GraphAdaptatorListAdvanced(Project project)
         :base(project)
      {
			_visibleColumns = new Hashtable();
			// Uses the same localized key as the first ColumnList entry, so the number column
			// starts visible.
			_visibleColumns[XmlLabelHandler.GetMsg("Numero")] = true;
		}
		#endregion

		#region public member function

		public Hashtable VisibleColumns
		{
			get
			{
				return _visibleColumns;
			}
			set
			{
				_visibleColumns = value;
			}
		}
		#endregion
	}

	/// <summary>
	///  Class qui permet d'afficher une liste de scenario avec une sous liste d'état
	///  (This Class isn't editable , for changing data you must use menubar)
	/// </summary>
	public abstract class GraphAdaptatorListAdvancedRO : GraphAdaptatorListAdvanced
	{
		/// <summary>
		/// Receives two list indexes from the form.
		/// </summary>
		protected abstract void ItemMove(int from, int to);

		#region Constructor

		public GraphAdaptatorListAdvancedRO(Project project)
			:base(project)
		{}
		#endregion
		
		public override FormGraph FormGraphObject()
		{
		
			if (_formGraph != null)
			{
				return _formGraph;
			} 
			

			FormGraphListAdvanced formGraph = new FormGraphListAdvanced(this);
			//Appliquation de l'icone
			formGraph.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
			formGraph.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(this.ItemMove);
			formGraph.ToWordDelegate = new FormGraphList.ToWord(this._project.CreateWordDocument);

			// Registered under the runtime type, matching the removal in FormGraphClosed.
			_project.ObservedObjectAdd(this.GetType(), this);
			
			// A hidden form built for export stays outside the MDI parent.
			if (_project.ParentForm != null && _showFormGraph)
				formGraph.MdiParent = _project.ParentForm;
			
			_formGraph = formGraph;

			return formGraph;
		}

		protected System.Collections.ArrayList MakeData(ScenarioList scenarioList)
		{
			System.Collections.ArrayList data = new System.Collections.ArrayList();
			
			// One row per scenario with a single cell, matching the one-entry _column of the
			// subclasses.
			foreach (Scenario scenario in scenarioList)
				data.Add(new string[] {scenario.HypothesisList.ToString()});

			return data;
		}
	}

	/// <summary>
	/// Class qui permet l'affichage de la liste des scenario exclus
	/// </summary>
	public class GraphAdaptatorExclusionList : GraphAdaptatorListAdvancedRO
	{	
		#region Constructors

		public GraphAdaptatorExclusionList(Project project)
			: base(project)
		{
			_column = new string[1];
			_column[0] = XmlLabelHandler.GetMsg("Scenario");
		}
		#endregion

		#region private members functions

		protected override void ComputeAndDrawGraph()
		{
			//catch the FormGraphList
		  	FormGraphListAdvanced formGraph = (FormGraphListAdvanced)this.FormGraphObject();
			
			//Give some new param
			formGraph.Text = XmlLabelHandler.GetMsg("ExclusionsList");
			// Gets the bare _column; ColumnList with its "Numero" prefix is a separate accessor.
			formGraph.Columns = this._column;
			formGraph.Data = this.MakeData(this._project.ExclusionList);

			//We order the data
			formGraph.UpdateData();

			//We show the form, if it not already showd.
			if (_showFormGraph)
				formGraph.Show();
		}
		
		protected override void ItemMove(int from, int to)
		{
			// Swaps the two entries instead of shifting the range between them. For example, from
			// 0 to 2 on [A,B,C] gives [C,B,A].
			Scenario itemFrom = this._project.ExclusionList[from];
			Scenario itemTo = this._project.ExclusionList[to];

			this._project.ExclusionList[to] = itemFrom;
			this._project.ExclusionList[from] = itemTo;
		}

		#endregion
	}
	#endregion	
	
	#region Adaptateur dataGrid
		


	

	/// <summary>
	/// Classe abstraite pour afficher les donnees avec des data grid
	/// Cette classe doit etre sous classée pour la gestion des Datas et des Modifications
	/// Les sous classes permetrons l'affichage de Proximity matrix  & du coté de la  MatrixC
	/// </summary>
	public class GraphAdaptatorDataGrid : GraphAdaptator
	{
			
		#region membre data
		// for those form global settings are't pertinent
		protected bool _readOnly;

		/// <summary>
		/// Static and hiding the base instance font: one font shared by every data grid adaptator.
		/// The static Font property below hides the base Font the same way.
		/// </summary>
		protected static Font _font = new Font("Arial", 8);

		// number of column per page
		protected int _nbColsPerPart;
		// number of row per page
		protected int _nbRowsPerPart;
		// number of column per page
		protected int _nbColClipboardPart;
		// number of row per page
		protected int _nbRowClipboardPart;
		// last column
		protected int _maxCol;
		// last row
		protected int _maxRow;

		//nomenclature des lignes
		protected System.Collections.ArrayList _rowsNameList;
		//nomenclature des colonnes
		protected System.Collections.ArrayList _colsNameList;

		/// <summary>
		/// These display settings are static, so a change applies to all data grid adaptators at
		/// once.
		/// </summary>
		protected static RepresentationType _longTitleColumn = RepresentationType.longRepresentation;
		protected static RepresentationType _longTitleRow = RepresentationType.longRepresentation;
		protected static bool _alternating = true;

		protected bool _floatDisplay=true;
		protected string _legend="";
		protected static bool _legendVisible = true;
		#endregion membre data

		
		#region constructor
		public GraphAdaptatorDataGrid(Project project)
			: base(project)
		{}

		public GraphAdaptatorDataGrid(string name, string description, 
			global::Morphol.Matrix.MatrixType matrixType, Project project, string legend)
			: base(project)
		{
			_legend = legend;
		}
		#endregion
		
		
		#region Function pubic

		/// <summary>
		/// Landscape wins only when portrait needs strictly more parts; a tie keeps portrait.
		/// Afterwards WordPageWidth and WordPageHeight hold the portrait values.
		/// </summary>
		public bool BetterInLandscape(DocumentEditor wordEditor)
		{
			System.Drawing.Size size = wordEditor.GetDrawingZoneInPixels(true);

			this.WordPageWidth = size.Width;
			this.WordPageHeight = size.Height;
			int landscapeNbParts = this.NbClipboardParts;
			
			size = wordEditor.GetDrawingZoneInPixels(false);
			this.WordPageWidth = size.Width;
			this.WordPageHeight = size.Height;
			int portraitNbParts = this.NbClipboardParts;

			return (portraitNbParts > landscapeNbParts);
		}

		//Permet d'avoir le formGraph construit
		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
			{
				return _formGraph;
			} 

			// Unlike the list adaptators, this one shows the form right here when ShowFormGraph is
			// set.
			_formGraph = new FormGraphDataGrid(_project, this);
			if (_project.ParentForm != null && _showFormGraph)
				_formGraph.MdiParent = _project.ParentForm;
			if (_showFormGraph)
				_formGraph.Show();
			_project.ObservedObjectAdd(this.GetType(), this);
			return _formGraph;
		}

		protected virtual void ComputeAndDrawGraph(FormGraph formGraphDataGrid)
		{}
		
		#region Function protected
		
		/// <summary>
		/// Routes the parameterless override to the form-taking overload that subclasses implement.
		/// </summary>
		protected override void ComputeAndDrawGraph()
		{
			this.ComputeAndDrawGraph(this.FormGraphObject());
		}

		public void ConstructFormAndPasteEmfToClipBoard()
		{
			// Remembers whether a form was already open. Only a form built here is closed and
			// cleared afterwards. That form is never registered as an observer because it bypasses
			// FormGraphObject.
			FormGraph formGraphSave = _formGraph;
			if (_formGraph == null)
				_formGraph = new FormGraphDataGrid(this._project, this);
			
			ComputeAndDrawGraph(_formGraph);

			_formGraph.SendToClipboard();
			if (formGraphSave == null)
			{
				_formGraph.Close();
				_formGraph = null;
			}
		}

		public override void SendToWord(DocumentEditor wordEditor)
		{
			FormGraph formGraphSave = _formGraph;
			// if the form have'nt been shown
			if (this._formGraph == null)
			{
				_formGraph = new FormGraphDataGrid(this._project, this);
				_formGraph.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				ComputeAndDrawGraph(_formGraph);
			}

			this._formGraph.SendToWord(wordEditor);
			if (formGraphSave == null)
			{
				this._formGraph.Close();
				this._formGraph = null;
			}
			
		}

		// Implanted for the ClipBoard Buttons !!!
		public void ConstructFormAndPasteEmfToClipBoard(int part)
		{
			FormGraph formGraphSave = _formGraph;
			// if the form have'nt been shown
			if(_formGraph == null)
			{
				_formGraph = new FormGraphDataGrid(this._project, this);
				_formGraph.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				ComputeAndDrawGraph(_formGraph);
			}

			AutoSettings(part);

			_formGraph.SendToClipboard();
				
			if (formGraphSave == null)
			{
				_formGraph.Close();
				_formGraph = null;
			}
		}

		/// <summary>
		/// Part is 1-based and parts run row by row across column blocks. With _nbColClipboardPart
		/// 3, _nbColsPerPart 5, _nbRowsPerPart 20 and part 5: columns 5 to 10, rows 20 to 40, each
		/// clipped to _maxCol and _maxRow. _nbColClipboardPart must be at least 1 because it is a
		/// divisor.
		/// </summary>
		public void AutoSettings(int part)
		{
			if (this._formGraph != null)
			{
				// With a single column block every part uses columns 0 to _nbColsPerPart, and only
				// the rows change.
				if (this._nbColClipboardPart == 1 )
				{
					((FormGraphDataGrid)this._formGraph).FirstCol = 0;
					((FormGraphDataGrid)this._formGraph).LastCol = this._nbColsPerPart;
				}
				else
				{
					((FormGraphDataGrid)this._formGraph).FirstCol = this._nbColsPerPart * ((part - 1) % (_nbColClipboardPart)); 
					((FormGraphDataGrid)this._formGraph).LastCol = this._nbColsPerPart * ((part - 1) % (_nbColClipboardPart) + 1);
				}

				if (((FormGraphDataGrid)this._formGraph).LastCol > this._maxCol)
				{
					((FormGraphDataGrid)this._formGraph).LastCol = this._maxCol;
				}

				((FormGraphDataGrid)this._formGraph).FirstRow = this._nbRowsPerPart * ((part - 1) / (_nbColClipboardPart)); 
				((FormGraphDataGrid)this._formGraph).LastRow = this._nbRowsPerPart * ((part - 1)  / (_nbColClipboardPart) + 1); 
				if (((FormGraphDataGrid)this._formGraph).LastRow > this._maxRow)
				{
					((FormGraphDataGrid)this._formGraph).LastRow = this._maxRow;
				}
			}
		}
		#endregion private function

		#endregion public 

		#region Properties

		public string Legend
		{
			get
			{
				return _legend;
			}
			set
			{
				_legend = value;
			}
		}
		
		public static bool LegendVisible
		{
			get
			{
				return _legendVisible;
			}
			set
			{
				_legendVisible = value;
			}
		}
		public static bool Alternating
		{
			get
			{
				return _alternating;
			}
			set
			{
				_alternating = value;
			}
		}

		public static RepresentationType LongTitleColumn
		{
			get
			{
				return _longTitleColumn;
			}
			set
			{
				_longTitleColumn = value;
			}
		}

		public static RepresentationType LongTitleRow
		{
			get
			{
				return _longTitleRow;
			}
			set
			{
				_longTitleRow = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly = value;
			}
		}
		
		public bool FloatDisplay
		{
			get
			{
				return _floatDisplay;
			}
			set
			{
				_floatDisplay = value;
			}
		}

		public static Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}
			
		/// <summary>
		/// Accesseur de row names
		/// </summary>
		public System.Collections.ArrayList RowsNameList
		{
			get
			{
				return _rowsNameList;
			}
			set
			{
				_rowsNameList = value;
			}
		}

		/// <summary>
		/// Accesseur de columns names
		/// </summary>
		public System.Collections.ArrayList ColsNameList
		{
			get
			{
				return _colsNameList;
			}
			set
			{
				_colsNameList = value;
			}
		}
		#endregion		
	}

	/// <summary>
	/// Classe dérivée de GraphAdaptorDataGrid permettant d'afficher la matrice de proximité (PF matrix)
	/// </summary>
	public class GraphAdaptatorDataGridProximities : GraphAdaptatorDataGrid
	{
		#region Constructors

		public GraphAdaptatorDataGridProximities(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridProximities.Description");
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxMatrix");
			_floatDisplay = false;
			_readOnly = true;
		}
		#endregion

		#region Overrides
		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			System.Collections.ArrayList rowAndColHeader = new System.Collections.ArrayList();
			// Each viewed scenario is labelled by the first element of its array. The same list
			// serves as row and column headers of MatrixP.
			for(int i = 0; i < _project.ViewScenarioList.Count; i++)
			    rowAndColHeader.Add(_project.ViewScenarioList[i].ToArray()[0]);

            ((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixP, rowAndColHeader, rowAndColHeader);
		 }
		#endregion
		}
}
#endregion
