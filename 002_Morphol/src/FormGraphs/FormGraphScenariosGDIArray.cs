using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Morphol.GraphAdaptators;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.Dialogs;
using WordDocumentEditor;

using Morphol.Miscellaneous;


namespace Morphol.FormGraphs
{
	/// <summary>
	/// Description résumée de FormGraphScenariosGDIArray.
	/// </summary>
	public class FormGraphScenariosGDIArray : FormGraph
	{	
		/// <summary>
		/// Designer container; the image list is the only component registered with it, so Dispose
		/// releases it through components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelDrawing;
		private System.Windows.Forms.Panel panelContainer;
		private System.Windows.Forms.ToolBar toolBarScenariosGDIArray;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
		private System.Windows.Forms.ImageList imageListToolbar;	
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportExcel;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;

		/// <summary>
		/// Constante qui fixe la largeur maximum des colonnes d'une cellule de l'array (interdit, pour cause de rendu clean de l'array, qu'une cellule depasse une certaine largeur en pixels -> on force le saut a la ligne dans les cellules si necessaire).
		/// </summary>
		private const int COLUMN_MAX_WIDTH_PIXEL = 100;

		#region "Attributs"
		
		#region "Attributs d'acces hors-FormGraph"

        /// <summary>
        /// Liste de domaines (dé-xmlisée) du FormGraph, utilisé pour la construction du graphe "Scenario Gdi Array" et pour le recalcul de ses differents attributs lorsque celui-ci est affiché à l'écran ou exporté.
        /// </summary>
		private DomainList _domainList = null;
		
		/// <summary>
        /// Liste de variables (dé-xmlisée) du FormGraph, utilisé pour la construction du graphe "Scenario Gdi Array" et pour le recalcul de ses differents attributs lorsque celui-ci est affiché à l'écran ou exporté.
		/// </summary>
		private VariableList _variableList = null;

        /// <summary>
        /// Liste des scenarii du FormGraph, utilisé pour la construction du graphe "Scenario Gdi Array" et pour le recalcul de ses differents attributs lorsque celui-ci est affiché à l'écran ou exporté.
        /// </summary>
		private ScenarioList _scenarioList = null;

        /// <summary>
        /// FormGraph instancié dans le constructeur du FormGraph (Caste de l'adaptateur passé en paramètre dans le constructeur du FormGraph), utilisé pour la construction du graphe "Scenario Gdi Array" et pour le recalcul de ses attributs lorsque ce graphe est affiché à l'ecran ou exporté.
        /// </summary>
		private GraphAdaptatorScenariosGDIArray _adaptatorScenariosGDIArray = null;

		#endregion

		#region "Attributs d'affichage"

		/// <summary>
		/// Abscisse max du rectangle drawing (ensemble du graphe dessiné)
		/// </summary>
		private int _locationMaxX;

		/// <summary>
		/// Ordonnée maximum du rectangle drawing
		/// </summary>
		private int _locationMaxY;
		
		/// <summary>
		/// Attribut d'affichage stockant la largeur de l'array
		/// </summary>
		private int _widthArray;

		/// <summary>
		/// Attribut d'affichage stockant la hauteur de l'array
		/// </summary>
		private int _heightArray;

		/// <summary>
		/// Liste qui stocke les largeurs des colonnes d'une ligne de l'array defini par les different domaines, variables et hypotheses de la listes de resultats
		/// </summary>
		private ArrayList _columnWidthList = new ArrayList();

		/// <summary>
		/// Liste qui stocke les hauteurs des lignes de l'array defini par les differents domaines, variables et hypotheses de la listes de resultats
		/// </summary>
		private ArrayList _lineHeightList = new ArrayList();

		#endregion

		#region "Attributs d'affichage de la GUI"

		/// <summary>
		/// ListBox qui va contenir l'ensemble des scenarii et qui va permettre a l'utilisateur de choisir celui qui lui interesse.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxScenarioSelect;
        
		/// <summary>
		/// Index du scenario selectionne dans la listBox des scenarii. Recupere de l'index de la listBox.
		/// </summary>
		private int _scenarioIndex = -1;

		/// <summary>
		/// Attribut d'interdiction d'effectuer un premier remplissage de la listbox qui contient les scenarii dans la fonction draw (qui est appelee a chaque refresh de l'ecran). En effet, remplir la listBox plusieurs fois sans changement des résultats introduirait des bugs.
		/// </summary>
		private bool _listBoxScenarioSelectFirstFill = true;

		/// <summary>
		/// Taille de la liste de scenarii stockee dans le FormGraph tout au long de l'instance. Utilise pour determiner si on fait un remplissage de listBox de scenarii ou non.
		/// </summary>
		private int _scenarioListCount;
		
		#endregion

		#region "Attributs d'affichage constants"

		/// <summary>
		/// string constant qui contient le label de l'array des scenarii affichable a l'ecran (bilangue)
		/// </summary>
		private string _GDITitle = String.Empty;

		/// <summary>
		/// string constant qui contient le label des hypotheses affichable a l'ecran (bilangue)
		/// </summary>
		private string _hypTitle   = String.Empty;
		
		/// <summary>
		/// string constant qui contient le label des variables affichable a l'ecran (bilangue)
		/// </summary>
		private string _varTitle   = String.Empty;

		/// <summary>
		/// string constant qui contient le label des domaines affichable a l'ecran (bilangue)
		/// </summary>
		private string _domTitle   = String.Empty;
		
		/// <summary>
		/// string constant qui contient le label des etiquettes de colonnes des hypotheses affichable a l'ecran (bilangue)
		/// </summary>
		private string _H         = String.Empty;
        
		/// <summary>
		/// label constant qui signale l'absence d'items pour les graphes de morphologie
		/// </summary>
		private string _noItemMessage = XmlLabelHandler.GetMsg("FormGraphScenarioGDIArray.NoItem");


		#endregion

		#region "Attributs d'affichage brushs"


		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond des cellules de domaines.
		/// </summary>
		private SolidBrush _brushFillBGColorDomain = new System.Drawing.SolidBrush(Color.LightYellow);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond des cellules de variables.
		/// </summary>
		private SolidBrush _brushFillBGColorVariable = new System.Drawing.SolidBrush(Color.LightYellow);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de police des cellules de labels.
		/// </summary>
		private SolidBrush _brushFillFGColorLabel= new System.Drawing.SolidBrush(Color.Black);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de police des cellules d'entete.
		/// </summary>
		private SolidBrush _brushFillFGColorHeader = new System.Drawing.SolidBrush(Color.White);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond des cellules d'entete.
		/// </summary>
		private SolidBrush _brushFillBGColorHypothesisHeader = new System.Drawing.SolidBrush(Color.DarkCyan);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond des cellules d'hypotheses.
		/// </summary>
		private SolidBrush _brushFillBGColorHypothesis = new System.Drawing.SolidBrush(Color.White);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond des cellules d'hypotheses du scenario selectionne.
		/// </summary>
		private SolidBrush _brushFillBGColorHypothesisSelected = new System.Drawing.SolidBrush(Color.LightCyan);

		/// <summary>
		///  Attribut de dessin GDI+. Stocke la couleur de fond du panel.
		/// </summary>
		private SolidBrush _brushFillBGColorPanel = new System.Drawing.SolidBrush(Color.White);
		#endregion

		#region "Attributs d'affichage de tailles des cellules"

		/// <summary>
		///  Attribut de taille des cellules de legende des domaines
		/// </summary>
		private Size _sizeDomain = new Size(0, 0);
		
		/// <summary>
		///  Attribut de taille des cellules de legende des variables
		/// </summary>
		private Size _sizeVariable = new Size(0, 0);
		
		/// <summary>
		///  Attribut de taille des cellules de legende des hypotheses
		/// </summary>
		private Size _sizeHypothesis = new Size(0, 0);
		
		#endregion

		#endregion

		#region "Constructeur/Destructeur"

		/// <summary>
		/// Constructeur Private utilisateur avec les parametres suivants :
		/// </summary>
		private FormGraphScenariosGDIArray()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			InitializeComponent();
		}
        
		/// <summary>
		/// Constructeur Public utilisateur avec les parametres suivants :
		/// Construit un FormGraphScenariosGDIArray, prend en parametre un adaptateur d'arbre et le projet. Initialise tout les attributs du FormGraphScenariosGDIArray.
		/// </summary>
		public FormGraphScenariosGDIArray(GraphAdaptator adaptator, Project project) : base(adaptator)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form
			//
			_project = project;
			// InitializeComponent must run before anything below, since it creates buttonClose and
			// the toolbar buttons whose texts are set here.
			InitializeComponent();
			// The cast throws InvalidCastException for any other adaptator type; every measuring
			// and drawing method reads this field.
			_adaptatorScenariosGDIArray = (GraphAdaptatorScenariosGDIArray)this._genericAdaptator;

			// The caption font is always the cell font's family, two points larger and bold; the
			// view dialog handler rebuilds it the same way when the cell font changes.
			_adaptatorScenariosGDIArray.GDICaptionFont = new Font(_adaptatorScenariosGDIArray.GDIFont.FontFamily, _adaptatorScenariosGDIArray.GDIFont.Size+2, FontStyle.Bold);

			//Initialisation des textes
			_GDITitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray");

			// Localized header labels. _H is the prefix of the hypothesis column tags, so the
			// first hypothesis slot shows _H + "1".
			_hypTitle = XmlLabelHandler.GetMsg("Hypothesiss");
			_varTitle = XmlLabelHandler.GetMsg("Variables");
			_domTitle = XmlLabelHandler.GetMsg("Domains");
			_H = XmlLabelHandler.GetMsg("HypothesisTag");

			buttonClose.Text = XmlLabelHandler.GetMsg("Close");
			toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			toolBarButtonExportExcel.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ExcelEx");
		}		
		
		/// <summary>
		/// Destructor, virtuellement appelé a la fermeture du FormGraphScenariosGDIArray.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region "Controles de contenu hors classe"

		/// <summary>
		/// Virtuellement appelee par la classe madre FormGraph, cette fonction permet d'envoyer le contenu du Form dans Word !
		/// ---------------------------------------------------------------
		/// Parameter¨: 
		/// @DocumentEditor wordEditor // le DocumentEditor dans lequel on veut envoyer
		/// ---------------------------------------------------------------
		/// </summary>
		public override void SendToWord(DocumentEditor wordEditor)
		{	
			// On envoi a word ! dans la fonction exportToWord	
			ExportToWord(wordEditor);
		}

		/// <summary>
		/// Virtuellement appelee par la classe madre FormGraph, cette fonction permet d'envoyer le contenu du Form (graphe) dans le clipboard !
		/// ---------------------------------------------------------------
		/// Parameter¨: 
		/// ---
		/// ---------------------------------------------------------------
		/// </summary>
		public override void SendToClipboard()
		{
			// On ecrit dans le clipboard dans la fonction exportToClipboard
			ExportToClipBoard();
		}

		/// <summary>
		/// Cette fonction permet d'envoyer le meta fichier de la fonction GDI dans le clipboard
		/// </summary>
		/// <param name="data"></param>
		/// <param name="type"></param>
		private void SendToClipboard(IntPtr data, int type)
		{
			// CutGDI uses this overload for each slice. The metafile handle goes through the
			// native calls, which need the clipboard opened against a window handle.
			System.Windows.Forms.Clipboard.SetDataObject(new Object());
		
			// If another application holds the clipboard, OpenClipboard fails and nothing is
			// placed.
			if(!Win32.OpenClipboard(panelContainer.Handle))
					return;

			// EmptyClipboard makes this window the owner and drops the previous formats before the
			// new data is set.
			Win32.EmptyClipboard();

			Win32.SetClipboardData(type, data);

			// Closing releases the clipboard, so Word can read it for the paste that follows.
			Win32.CloseClipboard();
		}

		#endregion

		#region "Gestion de données < - > Fonctionnalité de FormGraph"

		/// <summary>
		/// Fonction appellée par la classe madre FormGraph et qui a pour tâche de recalculer l'ensemble des données des différents attributs utilisés pour dessiner l'array dans le FormGraph
        /// Il recalcule donc les tailles des cellules du grapĥe a partir des 3 listes ( listes de Domaines, de variables et de scenarii ) puis redessine l'array. 
		/// </summary>
		public override void UpdateData()
		{
			// On ne fait rien tant que les listes n'ont pas ete fournies
			if (_domainList == null || _variableList == null || _scenarioList == null)
				return;

			// On reset le scenario index pour unselectionner toute cellule
			_scenarioIndex = -1;
			// With the selection cleared, the redraw below highlights no scenario.
			this.listBoxScenarioSelect.ClearSelected();
			// sizeCalc appends line heights and hypothesis slots. Both lists must be emptied
			// first, or the old entries would keep indexes 0, 1 and 2 onward.
			_lineHeightList.Clear();
			_columnWidthList.Clear();
			_widthArray = 0;
			_heightArray = 0;
			// This draws straight onto the panel's window instead of waiting for a Paint event, so
			// the refresh shows at once. g2 is disposed once drawing ends.
			Graphics g2 = Graphics.FromHwnd(panelDrawing.Handle); 
			g2.Clear(Color.White);
			// On modifie la qualité de l'image
			g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g2.SmoothingMode = SmoothingMode.AntiAlias;

			// On recalcule les tailles des offset des cellules
			sizeCalc(g2);

			// On redessine
			panelDrawing_Paint(g2);
			g2.Dispose();

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray"));
		}

		/// <summary>
		/// fonction qui determine si un domaine contient au moins une variable vide d'hypotheses.
		/// ---------------------------------------------------------------
		/// Parameter¨: 
		/// @Domain dom // le domaine que l'on veut tester
		/// ---------------------------------------------------------------
		/// </summary>
		private bool containsVariablesWithoutHypothesis(Domain dom)
		{ 
			// on scrute l'ensemble des variables du domaine
			foreach(Variable var in dom.VariableList)
				// on break si il existe au moins une variable vide d'hypotheses
				if (var.HypothesisList.Count == 0)
					return true;

			// on sort de la boucle sans breaker, donc on return false
			return false;
		}

		/// <summary>
		/// fonction qui determine si un élément contient des hypotheses dans sa sous-structure ( soit directement, cas des hyp., soit indirectement, cas des variables et domaines)
		/// </summary>
		/// <param name="elt"></param>
		/// <returns></returns>
		private bool containsHypothesis(Element elt)
		{
			string temp = String.Empty;

			// Dispatch uses the simple type name, the part after the last dot, so a subclass with
			// a name of its own matches no case.
			temp = elt.GetType().ToString();
			int pos = temp.LastIndexOf(".");
			// With no dot the error is shown, and the full name is then used as is, since pos + 1
			// is 0.
			if(pos < 0)
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("Error") ,
					XmlLabelHandler.GetMsg("Error"), 
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			temp = temp.Substring(pos + 1, temp.Length - (pos + 1));

			switch(temp)
			{
				// soit on a une hypothese, on return true directement
				case "Hypothesis":
					return true;

					// soit on a un domaine : on compte les variables vides d'hypotheses, 
					// si toutes les variables sont vides => on return false
				case "Domain":
					// A domain counts as having hypotheses when at least one variable has some. A
					// domain with no variables gives 0 == 0 and returns false.
					int count = 0;
					foreach(Variable subVar in ((Domain)elt).VariableList)
						if (subVar.HypothesisList.Count == 0)
							count ++;
					
					if (count != ((Domain)elt).VariableList.Count)
						return true;
					else
						return false;

					// soit on a une variable, on teste directement ses hypotheses
				case "Variable":
					if(((Variable)elt).HypothesisList.Count != 0)
						return true;
					else
						return false;

			}
			// Unknown types report an error and are treated as containing hypotheses.
			MessageBox.Show( XmlLabelHandler.GetMsg("Error") ,
				XmlLabelHandler.GetMsg("Error"), 
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			return true;
		}

		/// <summary>
		/// Permet de determiner si une cellule d'un GDI+ est vide, en fonction de l'indexage de la ligne et de la colonne.
        /// Exemple ( --- correspond a une cellule sans texte ) : cette fonction retournera vrai dans le cas d'un array ne contenant qu'une seule variable contenant[4 hypotheses:]
        ///	V:	"Simulation"	"H1"	"H2"	"H3"	"H4"   ---
		///	V:	"Optimisation"	---		---		---		---    ---
		///	V:	"Open Source"	---		---		---		---    ---
		///	V:	"Open Code"		---		---		---		---    ---
		///	V:	"Recherche"		---		---		---		---    ---
		///	V:	"Ouverture"		---		---		---		---    ---
		///	V:	"Methodologie"	---		---		---		---    ---
		///	V:	"1"	            ---     ---     ---     ---    ---
		/// car ce graphe rempli le plus petit domaine d'un type "vide" afin de rendre la connection evidente.
		/// </summary>
		/// <param name="indexLine">//index de ligne a tester</param>
		/// <param name="indexColumn">//index de colonne a tester</param>
		/// <param name="domainListIndex">//index de domaine (trouvé grace a idndexLine)</param>
		/// <param name="variableListIndex">//index de variable (trouvé grace a idndexLine)</param>
		/// <returns></returns>
		private bool cellIsEmpty(int indexLine, int indexColumn, int domainListIndex, int variableListIndex)
		{
			// Column indexes here are 1-based: 1 is the domain column, 2 the variable column, and
			// 3 onward the hypotheses. Column c holds hypothesis c - 3.
			int countHyp = this._domainList.Get(domainListIndex).VariableList.Get(variableListIndex).HypothesisList.Count;
			
			// Returns false exactly when that hypothesis exists. For a variable with 4 hypotheses,
			// columns 3 to 6 are filled and column 7 is empty.
			if (indexColumn - 2 <= countHyp)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Permet de verifier si l'ensemble des cellules d'une ligne doivent s'afficher (test sur les indexes de ligne et de colonne de la lineHeight et de la columnWidth d'un indice de cellule de la panelDrawing)
		/// </summary>
		/// <param name="indexLine"> index de la ligne de la cellule que l'on désire tester (pour savoir si on ne veut pas dessiner cette cellule car cela gacherai le beau resultat de l'array. On peut rajouter autant de conditions que l'on veut dans cette fonction pour peaufiner le modele GDI+. Les indexes de ligne commencent a 0, contrairement aux indexes de colonnes qui commencent a 1)</param>
		/// <param name="indexColumn">index de la colonne de la cellule que l'on désire tester. Les indexes de ligne commencent a 0, contrairement aux indexes de colonnes qui commencent a 1)</param>
		/// <returns>retourne true si la cellule est desactivee</returns>
		private bool cellIsDisabled(int indexLine, int indexColumn)
		{
			if (indexLine > 0 && indexLine <= 2)
				return true;

			return false;
		}

		/// <summary>
		/// Permet de caluler la colonne 2 (celle des variables) de l'array
		/// </summary>
		/// <param name="g">Le Graphics necessaire pour calculer ce qu'on mesure.</param>
		private void setVariablesColumn(Graphics g)
		{
			// This finds the widest variable label in the active representation, each measured
			// wrapped at COLUMN_MAX_WIDTH_PIXEL.
			int columnWidth = 0;

            // On definit le max de la taille des cellules de variables parmi toutes les variables dans la liste
			foreach (Domain dom in _domainList)
				{
					foreach(Variable var in dom.VariableList)
					{
						Size sizeVar = new Size(0,0);
                        
						switch(_adaptatorScenariosGDIArray.RepresentationTypeVariable)
						{
							case RepresentationType.longRepresentation:
								sizeVar = g.MeasureString(var.LongLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
								break;
							case RepresentationType.shortRepresentation:
								sizeVar = g.MeasureString(var.ShortLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
								break;
							case RepresentationType.numberRepresentation:
								// The number representation shows the 1-based variable index.
								sizeVar = g.MeasureString((var.Index + 1).ToString(), _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
								break;
						}
                        
						if (columnWidth < sizeVar.Width)
							columnWidth = sizeVar.Width;
					}
				}

			// On mesure l'entete de la colonne de variables du GDI+ (celle ou il y a marqué "variable"), seulement apres avoir determiné le max de la colonne.
			#region "entete colonne de variable"
			Size varCaptionSize = new Size(0,0);
			// The header text competes with the widest cell, and the column takes the larger of
			// the two.
			varCaptionSize = g.MeasureString(_varTitle, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
			// Slot 1 belongs to the variable column. After a cleared list, setDomainsColumn has
			// already added slot 0, so this adds slot 1; when the slot already exists it is
			// overwritten.
			if (_columnWidthList.Count <= 1)
			{
				if(varCaptionSize.Width < columnWidth)
					_columnWidthList.Add(columnWidth);
				else
					_columnWidthList.Add(varCaptionSize.Width);
			}
			else
			{
				if(varCaptionSize.Width < columnWidth)
					_columnWidthList[1] = columnWidth;
				else
					_columnWidthList[1] = varCaptionSize.Width;
			}
			#endregion
		}

		/// <summary>
		/// Fonction permettant de caluler la premiere colonne de l'array (celle des domaines)
		/// </summary>
		/// <param name="g">Le Graphics necessaire pour calculer ce qu'on mesure.</param>
		private void setDomainsColumn(Graphics g)
		{
			int columnWidth = 0;
			// Numbers for the number representation start at 1 and advance for every domain in the
			// list.
			int index = 1;

            // On definit le max de la taille des cellules de domaines parmi tous les domaines dans la liste
			foreach (Domain dom in _domainList)
			{
				Size sizeDom = new Size(0,0);

				switch(_adaptatorScenariosGDIArray.RepresentationTypeDomain)
				{
					case RepresentationType.longRepresentation:
						sizeDom = g.MeasureString(dom.LongLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
						break;
					case RepresentationType.shortRepresentation:
						sizeDom = g.MeasureString(dom.ShortLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
						break;
					case RepresentationType.numberRepresentation:
						sizeDom = g.MeasureString(index.ToString(), _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
						index++;
						break;
				}
                
				if (columnWidth < sizeDom.Width)
					columnWidth = sizeDom.Width;
			}

            // On mesure l'entete de la colonne des domaines du GDI+ (celle ou il y a marqué "Domaine"), seulement apres avoir determiné le max de la colonne.
			#region "entete colonne de domaine"
			Size domCaptionSize = new Size(0,0);
			domCaptionSize = g.MeasureString(_domTitle, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
			// Slot 0 is the domain column. This must run before setVariablesColumn, so the domain
			// width lands at index 0.
			if (_columnWidthList.Count == 0)
			{
				if(domCaptionSize.Width < columnWidth)
					_columnWidthList.Add(columnWidth);
				else
					_columnWidthList.Add(domCaptionSize.Width);
			}
			else
			{
				if(domCaptionSize.Width < columnWidth)
					_columnWidthList[0] = columnWidth;
				else
					_columnWidthList[0] = domCaptionSize.Width;
			}
			#endregion
		}
		
		/// <summary>
		/// Permet de calculer les offsets de chacune des cellules du panelDrawing GDI+, en fonction de leurs contenus.
		/// On calcule les largeurs de cellules de colonne par colonne, en balayant toutes les colonnes.
		/// On enregistre dans  une liste de largeurs associé a chaque colonne, on calcule la hauteur de chacune des lignes en balayant toutes les lignes.
		/// On determine a chaque ligne la taille maximale de chacun des contenus de cellules, et on enregistre dans la liste de hauteurs de colonnes
		/// le vecteur de taults de chacune des lignes de l'array.
		/// </summary>
		/// <param name="g">Le Graphics necessaire pour calculer ce qu'on mesure.</param>
		private void sizeCalc(Graphics g)
		{
			Size sizeHeader =  new Size(0,0);

            #region "Calcul des hauteurs de lignes(entetes)"
			// premiere ligne (hypotheses)
			SizeF sizeF = g.MeasureString(_hypTitle, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
			sizeHeader = sizeF.ToSize();
			_lineHeightList.Add(new Pair(sizeHeader.Height, true));
            
			// 2eme ligne (de labels "H1", "H2" "HX")
			sizeF = g.MeasureString(_H, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
			sizeHeader = sizeF.ToSize();
			_lineHeightList.Add(new Pair(sizeHeader.Height, true));
			#endregion

            #region "Calcul des largeurs de colonnes(entetes)"
			// colonnes domaine
			setDomainsColumn(g);

			// colonnes variables
			setVariablesColumn(g);
			#endregion

			#region "hauteur de cellules pour le reste (hypotheses et domaines)"
			// From index 2 on there is one line per variable, in domain order and then variable
			// order, including variables without hypotheses. Every drawing, export and click
			// method walks the lists in this same order.
			int lineHeight = 0;
			Size sizeVar;
			foreach(Domain dom in _domainList)
			{
				foreach (Variable var in dom.VariableList)
				{
					// calc de la hauteur de ligne de cellule (a partir des hypotheses)
					lineHeight = 0;

					// Hypothesis slots start at 2. The i-th hypothesis of every variable shares
					// slot 2 + i, so a slot is as wide as the widest hypothesis at that position
					// across all variables.
					int columnIndex = 2;
					int columnWidth = 0;
					// label counts only the slots this variable appends, for measuring their
					// header tag.
					int label = 1;
					foreach(Hypothesis hyp in var.HypothesisList)
					{ 
						Size sizeHyp = new Size(0,0);
                        
						switch(_adaptatorScenariosGDIArray.RepresentationTypeHypothesis)
						{
							case RepresentationType.longRepresentation:
								sizeF = g.MeasureString(hyp.LongLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
								sizeHyp = sizeF.ToSize();
								break;
							case RepresentationType.shortRepresentation:
								sizeF = g.MeasureString(hyp.ShortLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
								sizeHyp = sizeF.ToSize();
								break;
							case RepresentationType.numberRepresentation:
								sizeF = g.MeasureString((hyp.IndexVar + 1).ToString(), _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
								sizeHyp = sizeF.ToSize();
								break;
						}

						// A cell is never narrower than " 100% ", so the percentage line of the
						// cell always fits.
						sizeHyp.Width =  Convert.ToInt32(Math.Max((float)sizeHyp.Width, g.MeasureString(" 100% " , _adaptatorScenariosGDIArray.GDIFont).Width));

                        // remplissage des colonnes
                        sizeF = g.MeasureString((hyp.IndexVar + 1).ToString(), _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
                        Size sizeLabel = sizeF.ToSize();
                        // An existing slot is widened only when needed. A new slot is created by
                        // the first variable with this many hypotheses, and is at least as wide as
                        // its tag.
                        if (columnIndex < _columnWidthList.Count)
                        {
                            if ((int)_columnWidthList[columnIndex] < sizeHyp.Width)
                                _columnWidthList[columnIndex] = sizeHyp.Width;
                        }
                        else
                        {
                            sizeF = g.MeasureString(_H + label, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
                            columnWidth = sizeF.ToSize().Width;
                            if (columnWidth < sizeHyp.Width)
                                _columnWidthList.Add(sizeHyp.Width);
                            else
                                _columnWidthList.Add(columnWidth);
                            label ++;
                        }
                        columnIndex++;
                        if (lineHeight < sizeHyp.Height)
                            lineHeight = sizeHyp.Height;
                            
					}

					// calcul de la hauteur de une ligne (hauteur cellule) (a partir de la variable)
					sizeVar = new Size(0,0);
					switch(_adaptatorScenariosGDIArray.RepresentationTypeVariable)
					{
						case (RepresentationType.longRepresentation):
							sizeF = g.MeasureString(var.LongLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
							sizeVar = sizeF.ToSize();
							break;
						case (RepresentationType.shortRepresentation):
							sizeF = g.MeasureString(var.ShortLabel, _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
							sizeVar = sizeF.ToSize();
							break;
						case (RepresentationType.numberRepresentation):
							sizeF = g.MeasureString((var.Index + 1).ToString(), _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL);
							sizeVar = sizeF.ToSize();
							break;
					}
					// Row height is the tallest of the hypothesis labels and the variable label.
					lineHeight = (sizeVar.Height < lineHeight ? lineHeight : sizeVar.Height);

					// Each hypothesis cell has a second text line with the percentage, so its
					// height is added. For example, a 14 px label and a 14 px percentage give a 28
					// px row.
					Size sizeOtherPercentage = g.MeasureString("100%" , _adaptatorScenariosGDIArray.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
                    
					// Rows of variables without hypotheses are kept but flagged false. This keeps
					// indexes aligned with variables while those rows take no space.
					if(var.HypothesisList.Count == 0)
						// la variable est vide d'hypotheses
						_lineHeightList.Add(new Pair((lineHeight + sizeOtherPercentage.Height), false));
					else
						// la varaible contient des hypotheses
						_lineHeightList.Add(new Pair((lineHeight + sizeOtherPercentage.Height), true));
				}
			}
			#endregion
		}


		/// <summary>
		///  Permet de calculer les positions max des coordonnees X et Y du layout GDI+, afin de preciser le PanelContainer max svec un autoscroll
		/// </summary>
		/// <param name="coordX"> coordonnée X de dessin a gdi+</param>
		/// <param name="coordY"> coordonnee Y de dessin a gdi+</param>
		private void setLocationMaxValues(int coordX, int coordY)
		{
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			Graphics g = Graphics.FromHwnd(panelDrawing.Handle);
			// The caption wraps at _widthArray, so getArraySize must have run first.
			Size sizeCaption = g.MeasureString(_adaptatorScenariosGDIArray.GDICaptionText, _adaptatorScenariosGDIArray.GDICaptionFont, _widthArray, stringformat).ToSize();
			g.Dispose();

			// calcul de la position max horizontale du dessin, c'est l'origine horizontale de notre dessin cqfd
			_locationMaxX = coordX;
			// 20 is the frame top (10) plus the inner margin (10). The caption height comes on top
			// of it, which gives the grid's top edge.
			_locationMaxY = 20 + sizeCaption.Height;
			// on balaye toutes les colonnes, on ajoute la largeur de chaque nouvelle colonne a l'origine horizontale du dessin
			int i = 0;
			// Each column adds its width plus 1 for the shared border. For example, coordX 20 with
			// columns 60, 80 and 50 gives 213 before the margin.
			foreach(int temp in this._columnWidthList)
			{
				_locationMaxX += temp + 1;
				i++;
			}

			// calcul de la position max verticale du dessin, idem precedemment
			i = 0;
			foreach(Pair temp in _lineHeightList)
			{
				// Hidden rows, those of variables without hypotheses, add nothing.
				if ((bool)temp.Second)
				{
					_locationMaxY += (int)temp.First + 1;
					i++;
				}
			}

			// This adds a 40 px margin right and below. The click helpers subtract the same 40 to
			// find the grid's right and bottom edges.
			_locationMaxX += 40;
			_locationMaxY += 40;
		}
		
		/// <summary>
		/// Cette fonction permet de gerer l'autoscroll du panelContainer du FormGraph en fonction des dessins du panelDrawing
		/// </summary>
		/// <param name="coordX">Coordonnee X appelant la fonction pour le traitement</param>
		/// <param name="coordY">coordonnee Y appelant la fonction pour le traitement</param>
		private void setAutoScroll(int coordX, int coordY)
		{
			// The extent must be computed before it is handed to the container.
			setLocationMaxValues(coordX, coordY);

			Console.WriteLine("locationMaxX == " + this._locationMaxX);
			Console.WriteLine("locationMaxY == " + this._locationMaxY);
			// The container scrolls over the whole drawing once its minimum scroll size covers the
			// computed extent.
			this.panelContainer.AutoScrollMinSize = new Size(_locationMaxX, _locationMaxY);
		}

		/// <summary>
		/// Fonction calculant la hauteur et la largeur du rectangle dans lequel est inscrit le dessin (pour la gestion du title et pour le clipboard, qui le cut a ces coordonnées)
		/// </summary>
		private void getArraySize()
		{
			// on calcule les height et width des fonds d'écran de differentes solidebrush
			_widthArray = 0;
			// This is the size of the grid alone, without frame or caption.
			_heightArray = 0;

			// calcul de la position max horizontale du dessin
			foreach(int temp in _columnWidthList)
			{
				// Each column counts its width plus 1. For example, columns 60, 80 and 50 give
				// 193.
				_widthArray += temp + 1;
			}

			// calcul de la position max verticale du dessin
			foreach(Pair temp in _lineHeightList)
			{
				// Only visible rows count, each plus 1. For example, rows 20, 20 and 34 give 77.
				if ((bool)temp.Second)
				{
					_heightArray += (int)temp.First + 1;
				}
			}
		}

		/// <summary>
		/// Fonction qui dessine un message en lieu et place d'un array vide, dans le cas ou il n'y aurait pas de domaine dans la liste de resultats
		/// affichée en gdi.
		/// </summary>
		private void noItems_Paint()
		{
			Graphics g = Graphics.FromHwnd(panelDrawing.Handle);
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.Clear(Color.White);
			// The message box is sized to the text in the caption font, plus 4 px of padding.
			Size sizeItem = g.MeasureString(_noItemMessage,_adaptatorScenariosGDIArray.GDICaptionFont).ToSize(); 
			g.DrawRectangle(Pens.Black,10,10,sizeItem.Width+4,sizeItem.Height+4);
			g.DrawString(_noItemMessage,_adaptatorScenariosGDIArray.GDICaptionFont,Brushes.Black,new RectangleF(new PointF(10,10),new SizeF(sizeItem.Width+4,sizeItem.Height+4) ));
			// With no domains there is no scenario to pick and nothing to export, so the list box
			// and the whole toolbar are switched off.
			listBoxScenarioSelect.Visible = false;

			// on deactive les boutons de la barre d'outils, il ne sera plus possible d'exporter quoi que ce soit :
			toolBarScenariosGDIArray.Enabled = false;

			// on positionne la cellule drawing comme faisant la taille de la boîte ci dessus
			_locationMaxX = sizeItem.Width+4;
			// The maxima shrink to the message box, so the scroll size and click limits fit it.
			_locationMaxY = sizeItem.Height+4;
			g.Dispose();
		}

		/// <summary>
		/// méthode de débuggage affichant les listes d'offsets de colonnes et de lignes, en clair le bazard calculé par la sizeCalc au cas ou ;-)
		/// </summary>
		private void ConsoleDisplayCoordLists()
		{
			// Diagnostic output only: it writes the layout lists and the extent to the console and
			// changes no state.
			Console.WriteLine("_columnWidthList.count == " + this._columnWidthList.Count);
			foreach(int width in _columnWidthList)
				Console.WriteLine(width);
			Console.WriteLine("_lineHeightList.count == " + this._lineHeightList.Count);
			foreach(Pair height in _lineHeightList)
				if ((bool)height.Second)
					Console.WriteLine((int)height.First);
			Console.WriteLine("_locationMaxX == " + this._locationMaxX);
			Console.WriteLine("_locationMaxY == " + this._locationMaxY);
		}

		#endregion

		#region "dessins GDI+"

		/// <summary>
		///	Fonction de dessin de rectangle de couleur et de label centré pour les cellules du panelDrawing.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="brushBackground">Le solidBrush qui va instancier le background coloré dans GDI+.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="width">La largeur de la cellule que l'on tente de dessiner.</param>
		/// <param name="height">La hauteur de la cellule que l'on désire dessiner.</param>
		/// <param name="label">Le label au centre de la cellule.</param>
		private void drawRectangle(Graphics g, SolidBrush brushBackground, int coordX, int coordY, int width, int height, string label)
		{		
			// Text is centred horizontally only. The default vertical alignment keeps it at the
			// top of the cell, where sizeCalc measured the label above the percentage.
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			
			// Fill comes first and the outline second, so the border stays visible over the
			// background.
			g.FillRectangle(brushBackground,new Rectangle(coordX, coordY, width, height));
			g.DrawRectangle(Pens.Black,new Rectangle(coordX, coordY, width, height));

			// Dans le cas ou le label n'existe pas on passe le label sans le print (par securité)
			if (label == null || label == "")
				return;
			// The label wraps inside the cell rectangle, the same width it was measured against.
			g.DrawString(label, _adaptatorScenariosGDIArray.GDIFont,_brushFillFGColorLabel, new RectangleF(coordX, coordY, width, height),stringformat);
		}

		/// <summary>
		///	Fonction de dessin de rectangle de couleur et de label centré pour les en-tetes du panelDrawing.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="brushBackground">Le solidBrush qui va instancier le background coloré dans GDI+.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="width">La largeur de la cellule que l'on tente de dessiner.</param>
		/// <param name="height">La hauteur de la cellule que l'on désire dessiner.</param>
		/// <param name="label">Le label au centre de la cellule.</param>
		/// <param name="brushHeaders">Le solidbrush du label que l'on désire afficher.</param>
		private void drawRectangle(Graphics g, SolidBrush brushBackground, int coordX, int coordY, int width, int height, string label, SolidBrush brushHeaders)
		{		
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			
			g.FillRectangle(brushBackground,new Rectangle(coordX, coordY, width, height));
			g.DrawRectangle(Pens.Black,new Rectangle(coordX, coordY, width, height));
			// Dans le cas ou le label n'existe pas on passe le label sans le print (par securité)
			if (label == null || label == "")
				return;
			g.DrawString(label, _adaptatorScenariosGDIArray.GDIFont, brushHeaders, new RectangleF(coordX, coordY, width, height),stringformat);
		}

		/// <summary>
		///	Fonction de dessin de rectangle de couleur et de label centré pour les cellules sélectionnées du panelDrawing.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="brushBackground">Le solidBrush qui va instancier le background coloré dans GDI+.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="width">La largeur de la cellule que l'on tente de dessiner.</param>
		/// <param name="height">La hauteur de la cellule que l'on désire dessiner.</param>
		/// <param name="label">Le label au centre de la cellule.</param>
		private void drawSelectedRectangle(Graphics g, SolidBrush brushBackground, int coordX, int coordY, int width, int height, string label)
		{		
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			
			g.FillRectangle(brushBackground,new Rectangle(coordX, coordY, width, height));
			
			// A 2 px border marks the hypotheses of the selected scenario. The pen is created per
			// call and disposed at once.
			Pen pen = new Pen(Color.Black, 2);
			g.DrawRectangle(pen,new Rectangle(coordX, coordY, width, height));
			pen.Dispose();
			// Dans le cas ou le label n'existe pas on passe le label sans le print (par securité)
			if (label == null || label == "")
				return;
			g.DrawString(label, _adaptatorScenariosGDIArray.GDIFont,_brushFillFGColorLabel, new RectangleF(coordX, coordY, width, height),stringformat);
		}

		/// <summary>
		///	Fonction de dessin du bandeau de titre de couleur et de label centré pour les en-tetes du panelDrawing.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="width">La largeur de la cellule que l'on tente de dessiner.</param>
		/// <param name="height">La hauteur de la cellule que l'on désire dessiner.</param>
		/// <param name="label">Le label au centre de la cellule.</param>
		private void drawCaption(Graphics g, int coordX, int coordY, int width, int height, string label)
		{		
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			
			g.FillRectangle(this._brushFillBGColorPanel, new Rectangle(coordX, coordY, width, height));
			// A white outline on the white panel fill leaves the caption band without a visible
			// border.
			g.DrawRectangle(Pens.White, new Rectangle(coordX, coordY, width, height));
			// Dans le cas ou le label n'existe pas on passe le label sans le print (par securité)
			if (label == null || label == "")
				return;
			g.DrawString(label, _adaptatorScenariosGDIArray.GDICaptionFont,this._brushFillFGColorLabel, new RectangleF(coordX, coordY, width, height), stringformat);
		}

		/// <summary>
		///	Fonction de dessin de couleur et de label centré pour le fond du panelDrawing.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la cellule.</param>
		/// <param name="width">La largeur de la cellule que l'on tente de dessiner.</param>
		/// <param name="height">La hauteur de la cellule que l'on désire dessiner.</param>
		/// <param name="label">Le label ventuellement a centrer dans la cellule.</param>
		private void drawBGPanel(Graphics g, int coordX, int coordY, int width, int height, string label)
		{		
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			
			g.FillRectangle(_brushFillBGColorPanel, new Rectangle(coordX, coordY, width, height));
			g.DrawRectangle(Pens.White, new Rectangle(coordX, coordY, width, height));
			
			// Dans le cas ou le label n'existe pas on passe le label sans le print (par securité)
			if (label == null || label == "")
				return;
			g.DrawString(label, _adaptatorScenariosGDIArray.GDIFont, this._brushFillFGColorLabel, new RectangleF(coordX, coordY, width, height),stringformat);
		}

		/// <summary>
		///	Fonction de dessin du copyright a la fin du drawing du GDI+.
		/// </summary>
		private void drawCopyright()
		{
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			Graphics g = Graphics.FromHwnd(this.panelDrawing.Handle);
			// The caption height is measured as in the layout, so the text lands at the frame's
			// bottom edge.
			Size sizeCaption = g.MeasureString(this._adaptatorScenariosGDIArray.GDICaptionText, this._adaptatorScenariosGDIArray.GDICaptionFont, this._widthArray, stringformat).ToSize();
			
			// Vertical text with far alignment, anchored at the frame's bottom-right corner: x =
			// widthArray + 30, y = caption + heightArray + 30.
			stringformat.Alignment = StringAlignment.Far;			
			stringformat.FormatFlags = StringFormatFlags.DirectionVertical;

			g.DrawString(_adaptatorScenariosGDIArray.GDICopyrightText, _adaptatorScenariosGDIArray.GDICopyrightFont , Brushes.Black, this._widthArray + 20 + 10, this._heightArray + 20 + 10 + sizeCaption.Height, stringformat);
			g.Dispose();
		}
		
		/// <summary>
		/// Fonction de dessin de la première ligne de l'array (celle des hypotheses). Cet en-tête est dessiné sur une seule cellule qui couvre toutes les colonnes d'hypothèses.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.</param>
		private void drawHypothesisHeaderLine(Graphics g, int coordX, int coordY)
		{
			// On determine la taille de la ligne d'en-tête d'hypothese donc du nombre de colonnes max entre hypothèse


			int width = 0;

			// The header spans every hypothesis slot from 2 on, each plus its 1 px border. With no
			// hypothesis slots the width is 0.
			for(int i = 2; i < this._columnWidthList.Count; i++)
				width = width + (int)this._columnWidthList[i] + 1;
				
			Size sizeTemp = new Size(0, 0);

			// on dessine
			this.drawRectangle(g, this._brushFillBGColorHypothesisHeader, coordX, coordY, width, (int)((Pair)this._lineHeightList[0]).First + 1, this._hypTitle, this._brushFillFGColorHeader);
		}

		/// <summary>
		/// Fonction de dessin de la deuxième ligne de l'array (celle des en-têtes H1 de description des hypothèses). Ces en-têtes sont sur une cellule de fond distincte des cellules d'hypothèses.
		/// Cette méthode permet de le dessiner sur la deuxième ligne et sur colonne par colonne jusqu'a la derniere colonne d'hypothèses.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.</param>
		private void drawHypothesisLabelHeadersLine(Graphics g, int coordX, int coordY)
		{	
			Size sizeTemp = new Size(0, 0);

			// on dessine l'une apres l'autre les cellules associées aux hypotheses (H1 a Hn ... subtil hein ?)
			int offsetX = 0;
			// on actualise la deuxième ligne de l'array (l'en tete des colonnes de type H1 a H...)
			for (int colIndex = 2; colIndex < this._columnWidthList.Count; colIndex++)
			{
				// Slot 2 shows tag 1 (_H + 1), slot 3 tag 2, and so on.
				this.drawRectangle(g, this._brushFillBGColorHypothesisHeader, coordX + offsetX, coordY , (int)this._columnWidthList[colIndex] + 1, (int)((Pair)this._lineHeightList[0]).First + 1, this._H + (colIndex - 1), this._brushFillFGColorHeader);

				offsetX = offsetX + ((int)this._columnWidthList[colIndex] + 1) ;
			}
		}

		/// <summary>
		/// Fonction d'actualisation de la colonne contenant les noms des variables pour chaque domaine tracé.
        /// Pour le domaine en cours de dessin, on scrute une a une l'ensemble des variables de ce domaine et on dessine une cellule
        /// pour chaque variable possedant au moins une hypothese, de la hauteur de sa ligne.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.(appelé au dessus, pour se situer en dessous de la deuxième ligne de l'array)</param>
		private void drawVariableColumn(Graphics g, int coordX, int coordY)
		{
			
			// lineIndex starts at 2 to skip the header rows. It advances for every variable,
			// hidden or not, to stay in step with _lineHeightList.
			int lineIndex = 2;
			int cellCoordX = 0;
			int cellCoordY = 0;

			// on balai les domaines, on choisit une couleur pour chacun en dessinant la case du domaine de cette couleur
			int indexOdd = 0;
			// on dessine l'une apres l'autre les cellules contenant le nom des variables
			foreach(Domain dom in _domainList)
			{

				// The background alternates by domain position in the list, hidden domains
				// included, the same rule drawDomainColumn uses.
				this.SetVariableBrush(indexOdd);
				foreach (Variable var in dom.VariableList)
				{					
					// on actualise la colonne de variables (celle de plus a gauche) seulement si on a trouvé une variable possedant au moins une hypothese
					if((bool)((Pair)this._lineHeightList[lineIndex]).Second)
					{
						switch(_adaptatorScenariosGDIArray.RepresentationTypeVariable)
						{
							case RepresentationType.longRepresentation:
								drawRectangle(g, this._brushFillBGColorVariable, coordX, coordY + cellCoordY, (int)this._columnWidthList[1] + 1, (int)((Pair)this._lineHeightList[lineIndex]).First + 1, var.LongLabel);
								break;
							case RepresentationType.shortRepresentation:
								drawRectangle(g, this._brushFillBGColorVariable, coordX, coordY + cellCoordY, (int)this._columnWidthList[1] + 1, (int)((Pair)this._lineHeightList[lineIndex]).First + 1, var.ShortLabel);
								break;
							case RepresentationType.numberRepresentation:
								drawRectangle(g, this._brushFillBGColorVariable, coordX, coordY + cellCoordY, (int)this._columnWidthList[1] + 1, (int)((Pair)this._lineHeightList[lineIndex]).First + 1, (var.Index + 1).ToString());
								break;
						}
						// Only drawn rows move the next cell down.
						cellCoordY += (int)((Pair)this._lineHeightList[lineIndex]).First + 1;
					}
					lineIndex++;
				}
				indexOdd ++;
			}
		}

		/// <summary>
		/// Fonction d'actualisation de la colonne contenant les noms des domaines pour chaque domaine tracé.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.(appelé au dessus, pour se situer en dessous de la deuxième ligne de l'array)</param>
		private void drawDomainColumn(Graphics g, int coordX, int coordY)
		{
			// indique si le domaine contient au moins une variable avec des hypotheses
			bool notOnlyEmptyDomains = false;
			// indLine is the first row of the current domain in _lineHeightList. It moves by the
			// domain's full variable count whether or not the domain is drawn.
			int indLine = 2;
			int cumulatorDom = 0;
			int domCount = 1;

			// on balai les domaines, on choisit une couleur pour chacun en dessinant la case du domaine de cette couleur
			int indexOdd = 0;
			foreach(Domain dom in _domainList)
			{
				this.SetDomainBrush(indexOdd);
				// A domain whose variables all lack hypotheses gets no cell and takes no height.
				notOnlyEmptyDomains = false;
				foreach(Variable variable in dom.VariableList)
				{
					if (variable.HypothesisList.Count != 0)
					{
						notOnlyEmptyDomains = true;
						break;
					}					
				}
				if (notOnlyEmptyDomains)
				{
					int height = 0;
					// The domain cell's height is the sum of its visible rows, each plus 1, so it
					// lines up with the variable cells beside it.
					for(int i = 0; i < dom.VariableList.Count; i++)
					{
						if((bool)((Pair)this._lineHeightList[i + indLine]).Second)
						{
							height += (int)((Pair)this._lineHeightList[i + indLine]).First + 1;
						}
					}

					switch(_adaptatorScenariosGDIArray.RepresentationTypeDomain)
					{
						case RepresentationType.longRepresentation:
							// The caller passes the header top as coordY, so both header rows are
							// added here to start below them. cumulatorDom then places each domain
							// under the previous drawn one.
							drawRectangle(g, this._brushFillBGColorDomain, coordX ,(int)((Pair)this._lineHeightList[0]).First + 1 + (int)((Pair)this._lineHeightList[1]).First + 1 + coordY + cumulatorDom, (int)this._columnWidthList[0] + 1, height, dom.LongLabel);
							break;
						case RepresentationType.shortRepresentation:
							drawRectangle(g, this._brushFillBGColorDomain, coordX ,(int)((Pair)this._lineHeightList[0]).First + 1 + (int)((Pair)this._lineHeightList[1]).First + 1 + coordY + cumulatorDom, (int)this._columnWidthList[0] + 1, height, dom.ShortLabel);
							break;
						case RepresentationType.numberRepresentation:
							drawRectangle(g, this._brushFillBGColorDomain, coordX ,(int)((Pair)this._lineHeightList[0]).First + 1 + (int)((Pair)this._lineHeightList[1]).First + 1 + coordY + cumulatorDom, (int)this._columnWidthList[0] + 1, height, domCount.ToString());
							// In the number representation only drawn domains are numbered, so
							// on-screen numbers stay consecutive.
							domCount ++;
							break;
					}
					// cumulatorDom is the running height of the domains already drawn.
					cumulatorDom += height;
				}
				// on passe aux lignes du domaine suivant
				indLine += dom.VariableList.Count;
				indexOdd++;
			}
		}

		/// <summary>
		/// Fonction qui permet de selectionner une couleur de fond pour les domaines en fonction de l'index de ligne du dessin en GDI+.
		/// </summary>
		/// <param name="indexDomain">Index de domaine visé . Permet de choisir alors quelle couleur doit avoir le domaine en question.</param>
		private void SetDomainBrush(int indexDomain)
		{
			// The previous brush is disposed before being replaced, so one GDI+ brush per field is
			// alive. Even positions get LightYellow, odd ones LightGray.
			this._brushFillBGColorDomain.Dispose();
			if (indexDomain % 2 == 0)
				this._brushFillBGColorDomain = new System.Drawing.SolidBrush(Color.LightYellow);
			else
				this._brushFillBGColorDomain = new System.Drawing.SolidBrush(Color.LightGray);
		}
		
		/// <summary>
		/// point d'entrée pour la couleur de fond des cellules issues de la population de la colonne des variables
		/// </summary>
		/// <param name="indexDomain"></param>
		private void SetVariableBrush(int indexDomain)
		{
			// Same alternation as SetDomainBrush, so a domain's variable cells match its domain
			// cell.
			this._brushFillBGColorVariable.Dispose();
			if (indexDomain % 2 == 0)
				this._brushFillBGColorVariable = new System.Drawing.SolidBrush(Color.LightYellow);
			else
				this._brushFillBGColorVariable = new System.Drawing.SolidBrush(Color.LightGray);
		}

		/// <summary>
		/// Cette methode permet de dessiner l'en-tête de l'ensemble des noms de variables, cellule sur deux lignes
		/// (les deux premieres lignes de l'array) à coté de la cellule supérieure en-tête des domaines.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.</param>
		private void drawVariablesCell(Graphics g, int coordX, int coordY)
		{
			this.drawRectangle(g, this._brushFillBGColorHypothesisHeader, coordX, coordY, (int)this._columnWidthList[1] + 1, (int)((Pair)this._lineHeightList[0]).First + 1 + (int)((Pair)this._lineHeightList[1]).First + 1, this._varTitle, this._brushFillFGColorHeader);
		}

		/// <summary>
		/// Cette methode permet de dessiner l'en-tête de l'ensemble des noms de domaines, cellule sur deux lignes
		/// (les deux premieres lignes de l'array) à coté de la cellule supérieure en-tête des variables.
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.</param>
		private void drawDomainsCell(Graphics g, int coordX, int coordY)
		{
			// Same two-row height as the variables header beside it.
			this.drawRectangle(g, this._brushFillBGColorHypothesisHeader, coordX, coordY, (int)this._columnWidthList[0] + 1, (int)((Pair)this._lineHeightList[0]).First + 1 + (int)((Pair)this._lineHeightList[1]).First + 1, this._domTitle, this._brushFillFGColorHeader);
		}

		/// <summary>
		/// Methode qui dessine le coeur de l'array de résultats. 
		/// En y mettant conditionnellement ou non une couleur de fond different lorsqu'on aurait choisi un scénario (cellules en couleur différente).
		/// </summary>
		/// <param name="g">L'environnement GDI+ dans lequel on veut dessiner de la couleur.</param>
		/// <param name="brushBackground">Le brush détenant la couleur de fond d'unes des cellules queles qu'elle soient).</param>
		/// <param name="coordX">Coordonnée en X a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="coordY">Coordonnée en Y a partir de laquelle on entreprend le dessin de la première cellule.</param>
		/// <param name="scenarioIndex">index du scénario. N'importe quoi sauf pour le scénario nul détenant l'index -1); appelé au dessus, pour se situer en dessous de la deuxième ligne de l'array)</param>
		private void drawHypothesisArray(Graphics g, SolidBrush brushBackground, int coordX, int coordY, int scenarioIndex)
		{
			// Rows start at 2, as in drawVariableColumn. cumulator is the Y offset of the visible
			// rows already drawn.
			int indLineHeight = 2;
			int indColumnWidth = 0;
			int cumulator = 0;

			// pour tous les domaines, pour toutes les variables 
			foreach(Domain dom in this._domainList) 
			{
				foreach (Variable var in dom.VariableList)
				{
					indColumnWidth = 0;
					// This is the slot of the current cell. Hypothesis i of a variable goes into
					// slot 2 + i, the slot sizeCalc widened for it.
					int cumulatorColumn = 2;
				
					// on balai les hypotheses|parties et on recupere les valeurs
					foreach(Hypothesis hyp in var.HypothesisList)
					{
						// Probability is a fraction. For example, 0.25 gives "25".
						string temp = (hyp.Probability * 100).ToString();
						// The fraction part is dropped by cutting at the last comma; for example,
						// "12,5" becomes "12". Text without a comma, or with one in first place,
						// is kept whole.
						int pos = temp.LastIndexOf(",");
						if (pos > 0)
							temp = temp.Substring(0, pos);

						// -1 means no scenario is selected. The index addresses _scenarioList
						// directly, which holds because the list box items are added in scenario
						// order.
						if (scenarioIndex != -1)
						{
							// on dessine en contraste si on a choisi un scenario
							if (this._scenarioList[scenarioIndex].HypothesisList.Contains(hyp))
							{
								switch(_adaptatorScenariosGDIArray.RepresentationTypeHypothesis)
								{
									case RepresentationType.longRepresentation:
										drawSelectedRectangle(g, this._brushFillBGColorHypothesisSelected, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.LongLabel + "\n" + temp + " %");
										break;
									case RepresentationType.shortRepresentation:
										drawSelectedRectangle(g, this._brushFillBGColorHypothesisSelected, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.ShortLabel + "\n" + temp + " %");
										break;
									case RepresentationType.numberRepresentation:
										drawSelectedRectangle(g, this._brushFillBGColorHypothesisSelected, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, (hyp.IndexVar + 1).ToString() + "\n" + temp + " %");
										break;
								}
							}
							else
							{
								switch(_adaptatorScenariosGDIArray.RepresentationTypeHypothesis)
								{
									case RepresentationType.longRepresentation:
										drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.LongLabel + "\n" + temp + " %");
										break;
									case RepresentationType.shortRepresentation:
										drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.ShortLabel + "\n" + temp + " %");
										break;
									case RepresentationType.numberRepresentation:
										drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, (hyp.IndexVar + 1).ToString() + "\n" + temp + " %");
										break;
								}
							}	
						}
						else
						{
							// on dessine normalement si rien n'est selectionne
							switch(_adaptatorScenariosGDIArray.RepresentationTypeHypothesis)
							{
								case RepresentationType.longRepresentation:
									drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.LongLabel + "\n" + temp + " %");
									break;
								case RepresentationType.shortRepresentation:
									drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, hyp.ShortLabel + "\n" + temp + " %");
									break;
								case RepresentationType.numberRepresentation:
									drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, (hyp.IndexVar + 1).ToString() + "\n" + temp + " %");
									break;
							}
						}
						// The next cell starts after this slot's width plus its 1 px border.
						indColumnWidth += (int)this._columnWidthList[cumulatorColumn] + 1;
						cumulatorColumn ++;
					}

					// on complete la ligne avec des cellules vides
					while (cumulatorColumn != 2 && cumulatorColumn < this._columnWidthList.Count)
					{
						// Rows shorter than the widest variable are padded with blank cells up to
						// the last slot, so the grid stays rectangular. The cumulatorColumn != 2
						// test skips padding for variables without hypotheses, whose rows are
						// hidden.
						drawRectangle(g, this._brushFillBGColorHypothesis, coordX + indColumnWidth, coordY + cumulator,   (int)this._columnWidthList[cumulatorColumn] + 1, (int)((Pair)this._lineHeightList[indLineHeight]).First + 1, "");
						indColumnWidth += (int)this._columnWidthList[cumulatorColumn] + 1;
						cumulatorColumn ++;
					}
					// Only visible rows advance Y, matching the false flag set in sizeCalc.
					if (var.HypothesisList.Count != 0)
						cumulator += (int)((Pair)this._lineHeightList[indLineHeight]).First + 1;
					// The line index advances for every variable, hidden or not.
					indLineHeight++;
				}
			}
		}

		/// <summary>
		/// fonction qui retourne le nombre de variables d'un domaine qui n'ont pas d'hypotheses. Utilisé dans getNbLines.
		/// </summary>
		/// <param name="dom"></param>
		/// <returns></returns>
		private int getNbVariablesWithoutHypothesis(Domain dom)
		{ 
			int nbVars = 0;
			// on scrute l'ensemble des variables du domaine
			foreach(Variable var in dom.VariableList)
			{
				if (var.HypothesisList.Count == 0)
					nbVars++;
			}
			return nbVars;
		}

		/// <summary>
		/// fonction qui retourne le nombre de variables d'un domaine qui ont des hypotheses. Utilisé dans getNbLines.
		/// </summary>
		/// <param name="dom"></param>
		/// <returns></returns>
		private int getNbVariablesWithSomeHypothesis(Domain dom)
		{ 
			int nbVars = 0;
			// on scrute l'ensemble des variables du domaine
			foreach(Variable var in dom.VariableList)
			{
				if (var.HypothesisList.Count != 0)
					nbVars++;
			}
			return nbVars;
		}
    
		#endregion

		#region "Calculs utiles pour les fonctions d'affichages"

		/// <summary>
		/// Cette fonction recupere l'index du scenario se situant dans la listeBox des scenarii.
		/// </summary>
		/// <returns></returns>
		private int getScenarioIndex()
		{
			// No selection is reported as -1, the value drawHypothesisArray treats as nothing
			// highlighted.
			if (listBoxScenarioSelect.SelectedIndex >= 0)
				return this.listBoxScenarioSelect.SelectedIndex;
			else
				return -1;
		}

		/// <summary>
		/// Fonction qui retourne faux lorsque les deux variables placées en parametres sont différentes d'un seul octet (en termes de labels courts ou longs).
		/// </summary>
		/// <param name="firstVariable"></param>
		/// <param name="secondVariable"></param>
		/// <returns></returns>
		private bool isEqual(Variable firstVariable, Variable secondVariable)
		{
			// Two variables count as equal only when both the short and the long labels match.
			// Hypotheses and index are not compared.
			if ((firstVariable.ShortLabel != secondVariable.ShortLabel) || (firstVariable.LongLabel != secondVariable.LongLabel))
				return false;
			else
				return true;
		}

		/// <summary>
		/// Fonction qui retourne faux lorsque les deux domaines placées en parametres sont différents d'un seul octet (en termes de labels courts ou longs).
		/// </summary>
		/// <param name="dom1"></param>
		/// <param name="dom2"></param>
		/// <returns></returns>
		private bool isEqual(Domain dom1, Domain dom2)
		{
			// Same label rule for domains.
			if ((dom1.LongLabel != dom2.LongLabel) || (dom1.ShortLabel != dom2.ShortLabel))
				return false;
			else
				return true;
		}

		/// <summary>
		/// Fonction qui récupère le bon index de domaine grace a son comparateur (isEqual). Etude aceccoire puisqu'il s'agit de fusionner des structures de base de Domains en retirant les elements vides (domaines et variables sans hypotheses).
		/// Cf le cube d'affichage pour comprendre les calculs faits grace a ces fonctions d'indexage.
		/// </summary>
		/// <param name="dom"></param>
		/// <returns></returns>
		private int getTrueIndexFromDomainList(Domain dom)
		{
			// The lookup is by labels, so a domain from another list with the same labels matches.
			// With duplicate labels the first one wins; -1 means no match.
			int index = 0;
			foreach(Domain trueDom in _domainList)
			{
				if (isEqual(dom, trueDom))
					return index;
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Fonction qui récupère le bon index de variable grace a son comparateur (isEqual) dans la structure des Variables d'un Domaine. 
		/// Etude aceccoire puisqu'il s'agit de fusionner des structures de base de Domains en retirant les elements vides (domaines et variables sans hypotheses).
		/// Cf le cube d'affichage pour comprendre les calculs faits grace a ces fonctions d'indexage.
		/// </summary>
		/// <param name="trueDom"></param>
		/// <param name="var"></param>
		/// <returns></returns>
		private int getTrueIndexFromVariableList(Domain trueDom, Variable var)
		{
			// Same rule within one domain's variables.
			int index = 0;
			foreach(Variable trueVar in trueDom.VariableList)
			{
				if (isEqual(var, trueVar))
					return index;
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Fonction de recherche d'element in the structure( Domain | Variable | Hypothesis) en fonction des données d'indexage de ligne et de colonne de la cellule que l'on vient de cliquer. Cette fonction retourne donc un de type Element (super classe castée brut dans le type de l'élement réel ( Domain or Variable or Hypothesis).
		/// L'idée retenue derriere cet algo foireux est que la taille de l'element trouvé via ces données est fonction de l'indexage de ligne et de colonne. A partir du moment ou l'on veut trouver un index de domaine, on a pas besoin des données de colonne.
		/// Une fois l'index de domaine trouvé, on peut utilisé pour retrouvé la ligne de cette case (c'est le meme algo que celui trouvant le domaine relatif a une variable).
		/// Ce système permet de simplifier grandement l'implémentation dans la mesure ou on ignore la deuxième colonne (Domaine) tout comme on ignore la deuxieme ligne (libellés). Donc un retour lorsqu'on trouve un élement de type domaine possible en fonction du numéro de ligne.
		/// De meme, une fois que l'on a acces a l'index de domaine depuis l'index de ligne, on accede a l'index de colonne pour savoir si le but était de cliquer sur une cellule de variable. Si ce n'est pas le cas on trouve notre élement sur la 3eme colonne (index de colonne est 2 en prenant en compte sa premiere case qui vaut 0; Et pour cause : pour trouver un élement hypothese il suffit de tester l'index de domaine (différent de -1 ca voudrrait dire que la variable a cliqué est vide d'hypothesis, on aurait alors une classe exception) ! 
		/// Voila, c'est clair comme de l'eau de roche.
		/// </summary>
		/// <param name="indexLine">Index de ligne du panelDrawing cliqué.</param>
		/// <param name="indexColumn">Index de colonne du panelDrawing cliqué.</param>
		/// <returns></returns>
		private Element getObjFromClick(int indexLine, int indexColumn)
		{ 
			// Columns are 1-based: 1 is the domain, 2 the variable, and 3 onward the hypotheses.
			// Lines are 1-based too, with the header rows at 1 and 2.
			int posDomain = -1;
			int posVariable = -1;

			// pour toutes les colonnes exceptée la 1ere, on cherche le bon indice de domaine
			if (indexColumn >= 1)
			{
				// The domain is needed for every column from the domain column on; a -1 result
				// shows an error box.
				if (-1 == (posDomain = domainListGetIndex(indexLine)))
				{
					MessageBox.Show( XmlLabelHandler.GetMsg("Error") ,
						XmlLabelHandler.GetMsg("Error"), 
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			// pour toutes les colonnes sauf les 2 premieres, on cherche le bon indice de variable
			if (indexColumn >= 2)
			{
				// The variable position is needed from the variable column on.
				if (-1 == (posVariable = variableListGetIndex(indexLine)))
				{
					MessageBox.Show( XmlLabelHandler.GetMsg("Error") ,
						XmlLabelHandler.GetMsg("Error"), 
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}

			switch (indexColumn)
			{
				case 1:
					return _domainList.Get(posDomain);
				case 2:
					return _domainList.Get(posDomain).VariableList.Get(posVariable);
				default:
					// Clicks past a variable's last hypothesis fall through and return null, which
					// panelDrawingClick ignores.
					if (!cellIsEmpty(indexLine, indexColumn, posDomain, posVariable))
					{
						// Column 3 holds hypothesis 0: two slots for domain and variable, and one
						// more because columns are 1-based.
						return _domainList.Get(posDomain).VariableList.Get(posVariable).HypothesisList.Get(indexColumn - 2 - 1);
					}
					break;
			}
			return null;
		}

		/// <summary>
		/// Fonction permettant de trouver l'indice de domaine en fonction des données d'indexage de ligne cliquée. Pour les explications précises du fonctionnement de l'algo foireux, cf. getObjFromClick.
		/// </summary>
		/// <param name="indexLine">index de ligne de cellule cliquée.</param>
		/// <returns></returns>
		private int domainListGetIndex(int indexLine)
		{
			int index = 0;
			int currentIndex = indexLine - 2;
			int cumulator = 0;
			foreach(Domain dom in _domainList)
			{
				// on compte les estimations de variables possibles dans cumulator
				cumulator += dom.VariableList.Count;
				// The >= test makes the last row of a domain belong to that domain.
				if (cumulator >= (currentIndex))
				{
					{
						return index;
					}
				}
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Fonction permettant de trouver l'indice de variable en fonction des données d'indexage de ligne cliquée. Pour les explications précises du fonctionnement de l'algo foireux, cf. getObjFromClick.
		/// </summary>
		/// <param name="indexLine">Index de la ligne cliquée visée dans panelDrawig</param>
		/// <returns></returns>
		private int variableListGetIndex(int indexLine)
		{
			int index = 0;
			int currentIndex = indexLine - 2;		
			int cumulator = 0;
			foreach(Domain dom in _domainList)
			{
				// on compte les estimations de variables possibles dans cumulator
				cumulator += dom.VariableList.Count;
				if (cumulator >= currentIndex)
				{
					// This is the position inside the matched domain. In the example above, 2 - (5
					// - 4) - 1 = 0, the first variable of domain 1. A row beyond the last variable
					// gives -1.
					return dom.VariableList.Count - (cumulator - currentIndex) - 1;
				}
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Fonction de traduction du clic dans le panelDrawing en index de colonnes de la liste des offsets (columnWidthList).
        /// Renvoie -1 si on a clique a coté.
		/// </summary>
		/// <param name="coord">Coordonnée en X a laquelle on a scruté le clic dans le panelDrawing.</param>
		/// <returns></returns>
		private int columnWidthListGetIndexFromMouseX(int coord)
		{
			// 20 is the grid's left edge: the frame at 10 plus the 10 px inner margin used by the
			// paint methods.
			int posX = 20;
			int cumulator = 0;
			
			// pour toutes les colonnes
			int i;

			// on cherche la colonne a partir du side de gauche du panelDrawing
			for(i = 0, cumulator = posX; i < this._columnWidthList.Count 
				&& (coord < this._locationMaxX - 40 &&   coord > cumulator); 
				cumulator += ((int)this._columnWidthList[i] + 1), i++ );
		
			// The loop stops at the first column edge at or to the right of the click, or at the
			// grid's right edge (_locationMaxX minus the 40 px margin). i is then the 1-based
			// column; if no column was passed, the click was left of the grid.
			if (cumulator == posX)
				return -1;
            
			return i;
		}

		/// <summary>
		/// Fonction de traduction du clic dans le panelDrawing en index de ligne de la liste des offsets verticaux (lineHeightList).
        /// Cette méthode est très spécifique, ne pas hésiter en cas de modification de cet algorithme de lignes dans le drawing du GDI+ a modifier pour autant cette méthode. En effet, il s'agit de chercher l'offset vertical en
        /// vérifiant si la ligne est une vraie ligne ou fantome ( une ligne est fantome si la variable est vide D'hypothèses absolument).
        /// Autre variation dans le systeme, on ajoute 20 pixels d'offset pour la ligne de titre du drawing.
        /// Renvoie -1 si on a clique a coté.
		/// </summary>
		/// <param name="coord">Coordonnée en Y a laquelle on a scruté le clic dans le panelDrawing.</param>
		/// <returns></returns>
		private int lineHeightListGetIndexFromMouseY(int coord)
		{
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			// The grid's top is 20 plus the caption height, as in the paint methods.
			Size sizeCaption = Graphics.FromHwnd(panelDrawing.Handle).MeasureString(_adaptatorScenariosGDIArray.GDICaptionText, _adaptatorScenariosGDIArray.GDICaptionFont, _widthArray, stringformat).ToSize();

			// c'est parti
			int posY = 20 + sizeCaption.Height;
			int cumulator = 0;
            
			// pour toutes les lignes
			int j;

			// on cherche la ligne apres celle ou on a cliké (a partir du haut du panelDrawing)
			for(j = 0, cumulator = posY; j < this._lineHeightList.Count && (coord < this._locationMaxY - 40 && coord > cumulator); j++)
			{
				// Hidden rows add no height but still advance j, so j keeps the _lineHeightList
				// numbering the index helpers expect.
				if ((bool)((Pair)this._lineHeightList[j]).Second)
				{
					cumulator += (int)((Pair)this._lineHeightList[j]).First + 1;
				}
			}

			// No row passed means the click was above the grid.
			if (cumulator == posY)
				return -1;

			return j;
		}
    
		/// <summary>
		/// methode appelee sur le threat du mouseDown event. On verifie le cas ou l'on clique pour ouvrir un element (hypothese, variable ou domaine), on cherche l'element ( grace aux methodes du dessus) et on ouvre le dialogue d'ouverture decideé en fonction du type puis on update en fonction si l'utilisateur a validé ses modifications (dans le cas ou il a cliqué sur ok cad).
		/// </summary>
		private void panelDrawingClick(MouseEventArgs e)
		{
			int indexLineClicked = -1;
			int indexColumnClicked = -1;
			Element selected = null;

			// on recupere les index de ligne et de colonne de la cellule clique 
			if (-1 == (indexLineClicked = lineHeightListGetIndexFromMouseY(e.Y)) || -1 == (indexColumnClicked = columnWidthListGetIndexFromMouseX(e.X)) )
				; // we do nothing
			else
			{

				// Header rows are rejected before any lookup.
				if (!cellIsDisabled(indexLineClicked, indexColumnClicked))
				{
					// on cast notre element cliqué dans sa forme réelle (domaine, variable, hypothèse)

					if ((selected = getObjFromClick(indexLineClicked, indexColumnClicked)) == null)
						return;
					// on cast le type de pointeur en element
					string temp = String.Empty;
					// Dispatch is on the simple type name, as in containsHypothesis.
					temp = selected.GetType().ToString();
					int pos = temp.LastIndexOf(".");
					if(pos < 0)
					{
						MessageBox.Show( XmlLabelHandler.GetMsg("Error") ,
							XmlLabelHandler.GetMsg("Error"), 
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
						temp = temp.Substring(pos + 1, temp.Length - (pos + 1));

						switch (temp)
						{
							// on ouvre un dialog domaine
							case "Domain":
								DialogDomain dialogDomain = new DialogDomain(_project, (Domain)selected);
								// Only an OK result re-measures and redraws, since edited labels
								// can change cell sizes.
								if (dialogDomain.ShowDialog() == DialogResult.OK) // dans la mesure ou on presse ok
								{
									// on met a jour l'array
									UpdateData();
								}
								break;
								// on ouvre un dialogVariable
							case "Variable":
								DialogVariable dialogVariable = new DialogVariable(_project, (Variable)selected);
								if (dialogVariable.ShowDialog() == DialogResult.OK) // dans la mesure ou on presse ok
								{
									// on met a jour l'array
									UpdateData();
								}
								break;
								// on ouvre un dialogHypothesis
							case "Hypothesis":
								// Hypotheses flagged IsOther open no dialog.
								if (!((Hypothesis)selected).IsOther)
								{
									DialogHypothesis dialogHypothesis = new DialogHypothesis(_project, (Hypothesis)selected);
									if (dialogHypothesis.ShowDialog() == DialogResult.OK) // dans la mesure ou on presse ok
									{
										// on met a jour l'array
										UpdateData();
									}
								}
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// cette methode retourne le nombre de lignes que contiendra l'ensemble du drawing du gdi+. Utile pour constituer le tableau de l'export Excel.
		/// </summary>
		private int getNbLines()
		{
			// Counts the visible rows, the two header rows included. SendToExcel sizes its table
			// from this.
			int indexVar = 0;
			foreach(Pair temp in _lineHeightList)
			{
				if ((bool)temp.Second)
				{
					// pour chaque ligne affichee, on compte une ligne 
					indexVar ++;
				}
			}
			return indexVar;
		}

		/// <summary>
		/// Fonction d'exportation de l'array de résultats vers Excel.
		/// </summary>
		private void SendToExcel()
		{
			ExcelDocumentEditor.DocumentEditor excel = new ExcelDocumentEditor.DocumentEditor();
			// on passe l'editeur excel en mode nouveau fichier donc nouvel instance
			excel.New(true);

			// le tableau que l'on passera ensuite a excel
			// on instancie l'objet dans lequel on va mettre le resultat que l'on shootera a excel
			int nbColumns = this._columnWidthList.Count;
			// The table is visible rows by layout slots: row 0 holds titles, row 1 tags, then one
			// row per variable with hypotheses. For example, 3 such variables and 4 hypothesis
			// slots give a 5 by 6 table.
			int nbLines = this.getNbLines();
			
			string[,] stringToInsert = new string[nbLines, nbColumns];
 
			stringToInsert[0, 0] = this._domTitle;
			stringToInsert[0, 1] = this._varTitle;
			stringToInsert[0, 2] = this._hypTitle;
			int index;
			for( index = 0 ; index < this._columnWidthList.Count - 2 ; index ++)
				stringToInsert[1, 2 + index] = this._H + (index + 1);

			// Data rows start under the two header rows. numLine advances only for variables with
			// hypotheses, matching the rows counted by getNbLines.
			int numLine = 2;
			int indexDomain = 1;
			foreach(Domain dom in this._domainList)
			{
				// On saute les domaines vides de variables
				if (dom.VariableList.Count != 0)
				{
					// The domain label goes on the row of the domain's first exported variable.
					switch(this._adaptatorScenariosGDIArray.RepresentationTypeDomain)
					{
						case RepresentationType.longRepresentation:
							stringToInsert[numLine, 0] = dom.LongLabel;
							break;
						case RepresentationType.shortRepresentation:
							stringToInsert[numLine, 0] = dom.ShortLabel;
							break;
						case RepresentationType.numberRepresentation:
							stringToInsert[numLine, 0] = indexDomain.ToString();
							indexDomain++;
							break;
					}
					foreach(Variable var in dom.VariableList)
					{
						// On saute les variables vides d'hypotheses
						if (var.HypothesisList.Count != 0)
						{
							switch(this._adaptatorScenariosGDIArray.RepresentationTypeVariable)
							{
								case RepresentationType.longRepresentation:
									stringToInsert[numLine, 1] = var.LongLabel;
									break;
								case RepresentationType.shortRepresentation:
									stringToInsert[numLine, 1] = var.ShortLabel;
									break;
								case RepresentationType.numberRepresentation:
									stringToInsert[numLine, 1] = (var.Index + 1).ToString();
									break;
							}
							// Hypothesis i goes to column 2 + i, as on screen. Cells past a
							// variable's last hypothesis stay null.
							int indexHyp = 0;
							foreach(Hypothesis hyp in var.HypothesisList)
							{
								switch(this._adaptatorScenariosGDIArray.RepresentationTypeHypothesis)
								{
									case RepresentationType.longRepresentation:
										stringToInsert[numLine, indexHyp+2] = hyp.LongLabel;
										break;
									case RepresentationType.shortRepresentation:
										stringToInsert[numLine, indexHyp+2] = hyp.ShortLabel;
										break;
									case RepresentationType.numberRepresentation:
										stringToInsert[numLine, indexHyp+2] = (hyp.IndexVar+1).ToString();
										break;
								}
								indexHyp++;
							}
							numLine++;
						}
					}
				}
			}

			// The table is written from the first row and column.
			excel.ExportToExcel(stringToInsert, 1, 1);
		}

		#endregion

		#region "GDI drawing"

		#region "Les dessins graphiques"

		/// <summary>
		/// Fonction de dessin principal utilisee pour les exports et la mise a jour. Dessine l'ensemble du dessin.
		/// </summary>
		private void panelDrawing_Paint(Graphics g)
		{
			// On prépare la configuration pour la valeur par défaut pour le dessin de SendToClipboard
			int defaultScreenXValue = 10;
			// The frame sits at (10, 10), and the grid starts 10 px further in and below the
			// caption. The click helpers assume this layout.
			int defaultScreenYValue = 10;
 
			// On créé et initialise une liste qui enregistre les offsets X et Y de chaque cellule du GDI+
			int refX = 0;
			int refY = 0;
			

            // With no domains only the message is drawn, and the layout lists are not read.
            if (_domainList.Count == 0)
            {
                noItems_Paint();
                return;
            }
            
			// On associe les dimensions des rectangles associées a chaque champs du GDI+ (X * Y). Cette méthode a pour but de calculer les tailles des colonnes X par colonne puis les tailles des lignes Y par ligne.
			// Cette méthode stockera dans deux listes l'ensemble des tailles des colonnes en X puis des lignes en Y. Ceci permettra par la suite de manière optimisée de dessiner en fonction des
			// offsets des X et Y de chaque nouvelle colonne. Grace a cette méthode, la taille de l'array est auto-adaptable a ses contenus. Inutile donc de donner une taille par défaut aux tableaux.

			// On calcule la taille de l'array a partir de lineHeightList et columnWidthList du FormGraph 
			getArraySize();



			// On dessine la visualisation du tableau sur le client ou en vue d'une visualisation par clipboard
			// Dessin du Background :
			drawBGPanel(g, 0, 0, this._locationMaxX, this._locationMaxY, "");

			// dessin du title
			StringFormat stringformat2 = new StringFormat();
			stringformat2.Alignment = StringAlignment.Center;
			Size sizeCaption = g.MeasureString(this._adaptatorScenariosGDIArray.GDICaptionText, this._adaptatorScenariosGDIArray.GDICaptionFont, this._widthArray, stringformat2).ToSize();
			// The frame is the grid plus a 10 px margin on each side, plus the caption height.
			drawRectangle(g, this._brushFillBGColorHypothesis, defaultScreenXValue, defaultScreenYValue , this._widthArray + 20, sizeCaption.Height + this._heightArray + 20, "");
			// The caption is inset by 1 px on each side, so the frame border stays visible.
			drawCaption(g, defaultScreenXValue + 1, defaultScreenYValue + 1, this._widthArray + 20 - 2, sizeCaption.Height, this._adaptatorScenariosGDIArray.GDICaptionText);
			defaultScreenYValue += sizeCaption.Height;

			// Add Offsets between the borders of the Background and the Title of the array  
			defaultScreenXValue += 10;
			defaultScreenYValue += 10;

			// on stock en vue d'une eventuelle sauvegaerde des locations du drawing 
			refX = defaultScreenXValue;
			// refX and refY are the grid's top-left corner, passed to setLocationMaxValues.
			refY = defaultScreenYValue;

			// On dessine les colonnes domaines et variables
			drawDomainsCell(g, defaultScreenXValue, defaultScreenYValue);
			drawDomainColumn(g, defaultScreenXValue, defaultScreenYValue);
			// The domain cells get the header top as Y, and drawDomainColumn adds the header
			// heights itself. drawVariableColumn and drawHypothesisArray get a Y already below
			// them.
			defaultScreenXValue += (int)_columnWidthList[0] + 1;
			drawVariablesCell(g, defaultScreenXValue, defaultScreenYValue);
			// on dessine l'en-tête des hypothese de l'array
			drawHypothesisHeaderLine(g, defaultScreenXValue + (int)_columnWidthList[1] + 1, defaultScreenYValue);
			defaultScreenYValue += (int)((Pair)_lineHeightList[0]).First + 1;
			// On dessine la 2eme ligne de l'array (celle des en-tetes de colonne pour les hypothèses)
			drawHypothesisLabelHeadersLine(g, defaultScreenXValue + (int)_columnWidthList[1] + 1, defaultScreenYValue);
			defaultScreenYValue += (int)((Pair)_lineHeightList[1]).First + 1;
			drawVariableColumn(g, defaultScreenXValue, defaultScreenYValue);
			// The hypothesis grid starts after the domain and variable columns, each plus 1.
			defaultScreenXValue += (int)_columnWidthList[1] + 1;

			// on dessine le coeur du graphe
			this._scenarioIndex = getScenarioIndex();

			// The highlight follows the list box selection at the time of drawing.
			drawHypothesisArray(g, this._brushFillBGColorHypothesis, defaultScreenXValue, defaultScreenYValue, this._scenarioIndex);
            

			// Ajout de copyright en vertical dessous le cadre général
			stringformat2.Alignment = StringAlignment.Far;
			stringformat2.FormatFlags = StringFormatFlags.DirectionVertical;
			// The font is created per draw and released by the using block.
			using (Font font = new Font("Arial Unicode Ms", 6))
				g.DrawString("© EXAMPLE-LAB-MORPHOL", font, Brushes.Black, this._widthArray + 20 + 10, this._heightArray + 20 + 10 + sizeCaption.Height, stringformat2);

			// This refreshes the extent used by the scroll size, the click hit-tests and the Word
			// bitmap size.
			setLocationMaxValues(refX, refY);
		}

		/// <summary>
		/// Fonction appelée par la fonction Send To Clip Board qui effectue aussi le calcul des tailles du GDI+ avant d'aller s'envoyer directement au clipboard (cf. Send To Clipboard).
		/// ---------------------------------------------------------------
		/// Parameter¨: 
		/// ---
		/// ---------------------------------------------------------------
		/// </summary>
		private void ExportToClipBoard()
		{
			Graphics g = Graphics.FromHwnd(this.panelDrawing.Handle); 

			// On modifie la qualité de l'image
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// The metafile takes the panel's device context as reference, so its units and
			// resolution match the screen. The HDC must be released before the window Graphics is
			// disposed.
			IntPtr dc = g.GetHdc();
			Metafile m = new Metafile(dc, EmfType.EmfOnly);
			g.ReleaseHdc(dc);
			g.Dispose();

			// Drawing on a Graphics made from the metafile records the commands as vector data.
			g = System.Drawing.Graphics.FromImage(m);

			this.panelDrawing_Paint(g);
			// The recording is completed only when this Graphics is disposed, so this must happen
			// before the handle is taken.
			g.Dispose();

			System.Windows.Forms.Clipboard.SetDataObject(new Object());

		
			// If the clipboard is held elsewhere, the metafile is released and nothing is copied.
			if(!Win32.OpenClipboard(this.panelDrawing.Handle))
			{
				m.Dispose();
				return;
			}

			Win32.EmptyClipboard();

			// on utilise CF_ENHMETAFILE avec le rendu qui nous convient le mieux (vectoriel)
			Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE, m.GetHenhmetafile());

			// Closing releases the clipboard for other applications.
			Win32.CloseClipboard();
			// After GetHenhmetafile the Metafile no longer owns the handle, so disposing it leaves
			// the copy placed on the clipboard untouched.
			m.Dispose();
		}
				            
		#region "partie de l'export Word GDI+..."

		/// <summary>
		/// Fonction qui envoi le Graphe dans Word après l'avoir fractionner a son envoi en morceaux
		/// </summary>
		/// <param name="wordEditor"></param>
		/// <param name="src"></param>
		/// <param name="size"></param>
		private void CutGDI(DocumentEditor wordEditor, Bitmap src, Size size, bool landscape)
		{
			// i is the next line of _lineHeightList not yet placed; it carries over from the first
			// slice into the loop.
			int i = 0;

			Graphics g = Graphics.FromHwnd(this.panelDrawing.Handle);
			// On modifie la qualité de l'image
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = SmoothingMode.AntiAlias;


			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			Size sizeCaption = g.MeasureString(this._GDITitle, this._adaptatorScenariosGDIArray.GDICaptionFont, this._widthArray, stringformat).ToSize();

			// On calcule le rectangle position/size principal
			Rectangle rcMain = new Rectangle(20, sizeCaption.Height + 10, this._widthArray, this._heightArray);

			//on calcule et on enregistre les offsets principaux des ensembles des lignes et colonnes sizeArray est suffisant pour connaitre le schma
			Rectangle rcTemp = new Rectangle(0, 0, src.Width, 0);

			// on definit le height de la fiche a sa taille originale(cad sizeCaption)
			rcTemp.Height = rcMain.Height;

			// One reference DC serves the metafile of every slice and is released only at the end.
			IntPtr dc = g.GetHdc();
			Metafile m = new Metafile(dc, EmfType.EmfOnly);
			Graphics g2 = Graphics.FromImage(m); 			
			// On modifie la qualité de l'image
			g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g2.SmoothingMode = SmoothingMode.AntiAlias;

			// on commence par le début (positionnement du reste des lignes sans captions titres)
			rcTemp.Height = 20 + sizeCaption.Height;

			// The first slice holds the top margin and caption, then lines until it reaches the
			// zone height size.Height.
			for (i = 0; i < this._lineHeightList.Count && rcTemp.Height < size.Height ; i++)
			{
				rcTemp.Height += (int)((Pair)this._lineHeightList[i]).First + 1;
			}

			// A 20 px bottom margin is added only when it still fits in the zone.
			if(size.Height > (rcTemp.Height + 20))
				rcTemp.Height += 20;

			// on calcule offsets en x pour la largeur du Metafile au cas ou il ne serait pas aux dimensions "constructivement définies"
			rcTemp.Width = 20;
			for(int j = 0; j < this._columnWidthList.Count; j++)
				rcTemp.Width += (int)this._columnWidthList[j] + 1;
			rcTemp.Width += 1;
            
			// This copies the top rcTemp.Height pixels of the bitmap at full width.
			g2.DrawImage(src, new Rectangle(new Point(0, 0), new Size(src.Width, rcTemp.Height)), new Rectangle(new Point(0, 0), new Size(src.Width, rcTemp.Height)), GraphicsUnit.Pixel);
			// Disposing finishes the recording before the handle is taken.
			g2.Dispose();			

			// on envoi au clipboard (CF_ENHMETAFILE)
			this.SendToClipboard(m.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
			m.Dispose();

			// on fabrique un nouveau Graph + handl apres avoir deleter l'autre Graph
			m = new Metafile(dc, EmfType.EmfOnly);
			// Each slice is pasted into Word right after being placed on the clipboard, so the
			// clipboard holds one slice at a time.
			g2 = Graphics.FromImage(m);

			// on envoi dans Word le clipboard
			if(landscape)
			{
				wordEditor.PasteLandscape();
			}
			else
				wordEditor.Paste();

			int offsety = 0;

			// on gere / scan colonne par colonne puis lignes par lignes le reste des lignes d'array
			while (i < this._lineHeightList.Count)
			{
				// offsety is the bitmap row where the next slice starts, the sum of the previous
				// slice heights.
				offsety += rcTemp.Height;

				rcTemp.Height = 0;

				for (; i < this._lineHeightList.Count && rcTemp.Height < size.Height; i++)
				{
					rcTemp.Height += (int)((Pair)this._lineHeightList[i]).First + 1;
				}

				if(size.Height > (rcTemp.Height + 20))
					rcTemp.Height += 20;

				// Copies the next band of rcTemp.Height rows, from offsety down, to the top of the
				// new metafile.
				g2.DrawImage(src, new Rectangle(new Point(0, 0), new Size(src.Width, rcTemp.Height)), new Rectangle(new Point(0, offsety), new Size(src.Width, rcTemp.Height)), GraphicsUnit.Pixel);
				g2.Dispose();
			
				this.SendToClipboard(m.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
				m.Dispose();
				m = new Metafile(dc, EmfType.EmfOnly);
				g2 = Graphics.FromImage(m);

				if(landscape)
				{
					wordEditor.PasteLandscape();
				}
				else
					wordEditor.Paste();
			}

			g2.Dispose();
			m.Dispose();


			// dc came from g, so it is released before g is disposed.
			g.ReleaseHdc(dc);
			g.Dispose();
		}

		/// <summary>
		/// Fonction qui envoi le graphe dans Word en utilisant le d´écoupeur de fractions de Graphe.
		/// ---------------------------------------------------------------
		/// Parameter¨: 
		/// @DocumentEditor wordEditor // l'editeur Word ou l'on veut envoyer le graph
		/// ---------------------------------------------------------------
		/// </summary>
		private void ExportToWord(DocumentEditor wordEditor)
		{
			StringFormat stringformat = new StringFormat();
			stringformat.Alignment = StringAlignment.Center;
			Graphics gWindow = Graphics.FromHwnd(panelDrawing.Handle);
			Size sizeCaption = gWindow.MeasureString(_GDITitle, _adaptatorScenariosGDIArray.GDICaptionFont, _widthArray, stringformat).ToSize();
			gWindow.Dispose();

			// On determine une image temporaire de la taille du client pour dessiner
			Bitmap dst = new Bitmap(this._locationMaxX, this._locationMaxY, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			// Puis on instancie un objet graphique contenant l'image dst
			Graphics g = Graphics.FromImage(dst);
			// On modifie la qualité de l'image
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = SmoothingMode.AntiAlias;

            System.Drawing.Size drawingZoneSize;

			// Portrait comes first. A bitmap wider than the portrait zone switches to landscape,
			// and the zone is read again for that orientation.
			bool landscape = false;
			panelDrawing_Paint(g);
			drawingZoneSize = wordEditor.GetDrawingZoneInPixels(landscape);
			if(drawingZoneSize.Width < dst.Width)
			{
				landscape = true;
				drawingZoneSize = wordEditor.GetDrawingZoneInPixels(landscape);
			}

			wordEditor.SetTextStyle("Morphol block text centered");

			// The bitmap holds the full drawing in screen pixels, and CutGDI slices it by height
			// only.
			this.CutGDI(wordEditor, dst, drawingZoneSize, landscape);

			dst.Dispose();
			g.Dispose();
		}

		#endregion
		#endregion

		/// <summary>
		/// Fonction de suppression des structures vides de type Domain | Variable.
		/// </summary>
		private void deleteWrongElements()
		{
			// on prepare une liste qui va conserver les indexs de domaines de vars a delete
			ArrayList indexDomainList = new ArrayList();
			// pour tous les domaines de la structure
			int indexDom = 0;
			// Indexes are collected during enumeration and removed afterwards, since removing
			// inside foreach would break the enumerators.
			foreach(Domain domTemp in _domainList)
			{
				ArrayList indexVarList = new ArrayList();
				// pour toutes variables de la structure
				int indexVar = 0;

				// pour chaque variables de la structure
				foreach(Variable varTemp in domTemp.VariableList)
				{
					// on en conserve le superflu
					if ( varTemp.HypothesisList.Count == 0)
						indexVarList.Add(indexVar);

					indexVar++;
				}
				//on delete tous les indexs de variables trouvés dans la structure
				domTemp.VariableList.RemoveElementsByIndex(indexVarList);

				// et apres seulement on passe au traitement des domaines vides
				if (domTemp.VariableList.Count == 0)
					indexDomainList.Add(indexDom);

				indexDom ++;
			}
            
			// Variables are pruned before each domain's emptiness test, so a domain whose
			// variables all lacked hypotheses is removed too.
			_domainList.RemoveElementsByIndex(indexDomainList);
		}


		private void listBoxScenarioSelectFill()
		{
			// Item i is scenario i, shown as its 1-based number, a tab and the first element of
			// ToArray(). drawHypothesisArray relies on this order.
			this.listBoxScenarioSelect.Items.Clear();
			int index = 1;
			foreach(Scenario scenario in this._scenarioList)
			{
				this.listBoxScenarioSelect.Items.Add(index + "\t: " + scenario.ToArray()[0]);
				index++;
			}
		}
		#endregion

		#region "Events du constructeur"

		/// <summary>
		/// Methode de dessin appellée par le form.
		/// </summary>
		private void panelDrawing_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// On modifie la qualité de l'image
			g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			SolidBrush brush2 = new System.Drawing.SolidBrush(Color.White);

			// On prépare la configuration pour la valeur par défaut pour le dessin de SendToClipboard
			int defaultScreenXValue = 10;
			int defaultScreenYValue = 10;

			// On créé et initialise une liste qui enregistre les offsets X et Y de chaque cellule du GDI+
			int refX = 0;
			int refY = 0;

			// brush2 is disposed on both exits.
			if (_domainList.Count == 0)
            {
                noItems_Paint();
                brush2.Dispose();
                return;
            }
			// On associe les dimensions des rectangles associées a chaque champs du GDI+ (X * Y). Cette méthode a pour but de calculer les tailles des colonnes X par colonne puis les tailles des lignes Y par ligne.
			// Cette méthode stockera dans deux listes l'ensemble des tailles des colonnes en X puis des lignes en Y. Ceci permettra par la suite de manière optimisée de dessiner en fonction des
			// offsets des X et Y de chaque nouvelle colonne. Grace a cette méthode, la taille de l'array est auto-adaptable a ses contenus. Inutile donc de donner une taille par défaut aux tableaux.

            
			// On calcule la taille de l'array a partir de _lineHeightList et _columnWidthList du FormGraph 
			getArraySize();

			// Dessin du background :
			#region "dessin du background"
			StringFormat stringformat2 = new StringFormat();
			stringformat2.Alignment = StringAlignment.Center;
			Size sizeCaption = g.MeasureString(this._GDITitle, this._adaptatorScenariosGDIArray.GDICaptionFont, this._widthArray, stringformat2).ToSize();
			drawRectangle(g, brush2, defaultScreenXValue, defaultScreenYValue , this._widthArray + 20, sizeCaption.Height + this._heightArray + 20, "");
			drawCaption(g, defaultScreenXValue + 1, defaultScreenYValue + 1, this._widthArray + 20 - 2, sizeCaption.Height, this._GDITitle);
			defaultScreenYValue += sizeCaption.Height;

			// Add Offsets between the Borders of the Background and the Title of the array  
			defaultScreenXValue += 10;
			defaultScreenYValue += 10;
			#endregion

			
			// on stock en vue d'une eventuelle sauvegaerde des locations du drawing 
			refX = defaultScreenXValue;
			refY = defaultScreenYValue;

			// Console diagnostics run on every repaint.
			this.ConsoleDisplayCoordLists();

			// On dessine les colonnes domaines et variables
			this.drawDomainsCell(g, defaultScreenXValue, defaultScreenYValue);
			this.drawDomainColumn(g, defaultScreenXValue, defaultScreenYValue);
			defaultScreenXValue += (int)this._columnWidthList[0] + 1;
			this.drawVariablesCell(g, defaultScreenXValue, defaultScreenYValue);
			this.drawHypothesisHeaderLine(g, defaultScreenXValue + (int)this._columnWidthList[1] + 1, defaultScreenYValue);
			defaultScreenYValue += (int)((Pair)this._lineHeightList[0]).First + 1;
			this.drawHypothesisLabelHeadersLine(g, defaultScreenXValue + (int)this._columnWidthList[1] + 1, defaultScreenYValue);
			defaultScreenYValue += (int)((Pair)this._lineHeightList[1]).First + 1;
			this.drawVariableColumn(g, defaultScreenXValue, defaultScreenYValue);
			defaultScreenXValue += (int)this._columnWidthList[1] + 1;


			// on dessine le coeur du graphe
			this._scenarioIndex = getScenarioIndex();
			this.drawHypothesisArray(g, brush2, defaultScreenXValue, defaultScreenYValue, _scenarioIndex);

            // Clearing and refilling on each repaint would drop the user's selection, which
            // drawHypothesisArray reads. The flag forces the first fill; after it, only a change
            // in scenario count triggers another.
            if (_scenarioListCount != _scenarioList.Count || _listBoxScenarioSelectFirstFill)
            {
                // on remplit la ListBox des scenarii seulement si la liste a change
                this.listBoxScenarioSelectFill();
                _scenarioListCount = _scenarioList.Count;
                _listBoxScenarioSelectFirstFill = false;

            }
			this.drawCopyright();

			// The scroll size is set from the grid corner (refX, refY).
			this.setAutoScroll(refX, refY);
			brush2.Dispose();
		}

		/// <summary>
		/// Redimensionnement du formulaire.
		/// </summary>
		private void FormGraphScenariosGDIArray_Resize(object sender, System.EventArgs e)
		{		
		}

		/// <summary>
		/// Redessine l'array lors du changement de scenario selectionne.
		/// </summary>
		private void listBoxScenarioSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Refresh repaints at once, so the new selection's hypotheses are highlighted.
			this.panelDrawing.Refresh();
		}

		/// <summary>
		/// Permettant de déterminer si on doit ouvrir les dialogues.
		/// </summary>
		private void panelDrawing_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.panelDrawingClick(e);
		}

		/// <summary>
		/// Permettant de tester l'appel des boutons de l'array (export, print, dialog de paramétrage des tailles de police tout confondu.
		/// </summary>
		private void toolBarScenariosGDIArray_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// recuperation de son button tag système
			string tag = e.Button.Tag.ToString();

			// Tags are set in InitializeComponent and must match these cases; an unknown tag does
			// nothing.
			switch (tag)
			{
				case "toolBarButtonView":
					//Dialog pour définir la police des cellules du GDI+ :
					DialogGDIView dialogGDIView = new DialogGDIView(this._adaptatorScenariosGDIArray, this._project);
					if (DialogResult.OK == dialogGDIView.ShowDialog())
					{
						if (dialogGDIView.modifiedFont != null)
						{
							this._adaptatorScenariosGDIArray.GDIFont = dialogGDIView.modifiedFont;
							// The caption font follows the cell font, as in the constructor.
							this._adaptatorScenariosGDIArray.GDICaptionFont = new Font(this._adaptatorScenariosGDIArray.GDIFont.FontFamily, this._adaptatorScenariosGDIArray.GDIFont.Size + 2, FontStyle.Bold);
						}
						// Re-measures with the new font, even when only other settings changed.
						UpdateData();
					}
					break;
				case "toolBarButtonExport":
					// On ecrit dans le clipboard dans la fonction exportToClipboard
					SendToClipboard();
					break;
					// impression
				case "toolBarButtonPrint":
					// on créé un document
					DocumentEditor wordDocEditor = new DocumentEditor();
					// on charge un document en tant que template
					wordDocEditor.LoadTemplate(this._project.Template, false);
					// on se sert du document pour construire le graphe dedans
					ExportToWord(wordDocEditor);
					// on imprime
					wordDocEditor.Print();
					break;
				case "toolBarButtonExportWord":
					// On envoi a word !
					SendToWord();
					break;
					// envoi des données dans Excel
				case "toolBarButtonExportExcel":
					// On envoi a Excel ! dans la fonction SendToExcel	
					SendToExcel();
					break;
			}
		}

		/// <summary>
		/// Fermeture du formulaire.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion

		#region "Accessors"

		/// <summary>
		/// DomainList
		/// </summary>
		public DomainList DomainList
		{ 
			set 
			{ 
				// UpdateData does nothing until all three lists are set.
				this._domainList = value;
			}
		}

		/// <summary>
		/// VariableList
		/// </summary>
		public VariableList VariableList
		{ 
			set 
			{ 
				this._variableList = value;
			}
		}
		/// <summary>
		/// ScenarioList
		/// </summary>
		public ScenarioList ScenarioList
		{ 
			set 
			{ 
				this._scenarioList = value;
			}
		}
		/// <summary>
		/// Selection (read/write)
		/// </summary>
		public int Selection
		{ 
			set 
			{ 
				// Setting this fires SelectedIndexChanged, which repaints with the new highlight;
				// -1 clears the selection.
				this.listBoxScenarioSelect.SelectedIndex = value;
			}

			get
			{
				return this.listBoxScenarioSelect.SelectedIndex;
			}
		}
		#endregion


		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphScenariosGDIArray));
            this.panelDrawing = new System.Windows.Forms.Panel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.listBoxScenarioSelect = new System.Windows.Forms.ListBox();
            this.toolBarScenariosGDIArray = new System.Windows.Forms.ToolBar();
            this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 382);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(792, 16);
            // 
            // panelDrawing
            // 
            this.panelDrawing.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.panelDrawing.AutoScroll = true;
            this.panelDrawing.BackColor = System.Drawing.SystemColors.Window;
            this.panelDrawing.Location = new System.Drawing.Point(0, 0);
            this.panelDrawing.Name = "panelDrawing";
            this.panelDrawing.Size = new System.Drawing.Size(616, 328);
            this.panelDrawing.TabIndex = 11;
            this.panelDrawing.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawing_Paint);
            this.panelDrawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawing_MouseDown);
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContainer.Controls.Add(this.panelDrawing);
            this.panelContainer.Location = new System.Drawing.Point(176, 32);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(616, 328);
            this.panelContainer.TabIndex = 0;
            // 
            // listBoxScenarioSelect
            // 
            this.listBoxScenarioSelect.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left);
            this.listBoxScenarioSelect.HorizontalScrollbar = true;
            this.listBoxScenarioSelect.Location = new System.Drawing.Point(0, 32);
            this.listBoxScenarioSelect.Name = "listBoxScenarioSelect";
            this.listBoxScenarioSelect.Size = new System.Drawing.Size(176, 329);
            this.listBoxScenarioSelect.TabIndex = 11;
            this.listBoxScenarioSelect.SelectedIndexChanged += new System.EventHandler(this.listBoxScenarioSelect_SelectedIndexChanged);
            // 
            // toolBarScenariosGDIArray
            // 
            this.toolBarScenariosGDIArray.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                        this.toolBarButtonView,
                        this.toolBarButtonExport,
                        this.toolBarButtonExportWord,
                        this.toolBarButtonExportExcel,
                        this.toolBarButtonPrint});
            this.toolBarScenariosGDIArray.ButtonSize = new System.Drawing.Size(33, 25);
            this.toolBarScenariosGDIArray.DropDownArrows = true;
            this.toolBarScenariosGDIArray.ImageList = this.imageListToolbar;
            this.toolBarScenariosGDIArray.Location = new System.Drawing.Point(0, 0);
            this.toolBarScenariosGDIArray.Name = "toolBarScenariosGDIArray";
            this.toolBarScenariosGDIArray.ShowToolTips = true;
            this.toolBarScenariosGDIArray.Size = new System.Drawing.Size(792, 31);
            this.toolBarScenariosGDIArray.TabIndex = 12;
            this.toolBarScenariosGDIArray.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarScenariosGDIArray_ButtonClick);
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
            // 
            // toolBarButtonExportExcel
            // 
            this.toolBarButtonExportExcel.ImageIndex = 2;
            this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
            // 
            // toolBarButtonExportWord
            // 
            this.toolBarButtonExportWord.ImageIndex = 3;
            this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.ImageIndex = 4;
            this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.buttonClose.Location = new System.Drawing.Point(704, 368);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "Fermer";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormGraphScenariosGDIArray
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 398);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.toolBarScenariosGDIArray);
            this.Controls.Add(this.listBoxScenarioSelect);
            this.Controls.Add(this.panelContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "FormGraphScenariosGDIArray";
            this.Resize += new System.EventHandler(this.FormGraphScenariosGDIArray_Resize);
            this.Controls.SetChildIndex(this.panelContainer, 0);
            this.Controls.SetChildIndex(this.listBoxScenarioSelect, 0);
            this.Controls.SetChildIndex(this.toolBarScenariosGDIArray, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.Button buttonClose;
		
	}
}
