/*
 * Main window of the application, an MDI container that holds at most one open Project in
 * _project. Main shows a language-specific splash screen and then runs this form; the constructor
 * resolves the language file paths, loads the label XML into XmlLabelHandler, builds the controls,
 * translates menus, tree nodes and tool tips, and disables everything that needs a project.
 * Opening, creating, saving and closing go through ConfirmationAsk and the static
 * Project.HasChanged flag, and LoadFile, FileNewProject and FileCloseCurrentProject switch the
 * menus with MenusEnable and MenusDisable. Menu items, toolbar buttons and tree double-clicks all
 * lead to the same click handlers, and most of those call LaunchGraph to focus and refresh a graph
 * adaptator that the project looks up by type. Simulation mode swaps the project's lists for
 * simulated ones and keeps the previous references in the *Bak fields until
 * buttonEscapeSimulation_Click puts them back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using HandleThreadScreen;
using WordDocumentEditor;

namespace Morphol
{
	/// <summary>
	/// Class Morphol est la class principale de l'application. C'est la fenêtre principal.
	/// </summary>
	public class Morphol : System.Windows.Forms.Form
	{
		#region déclarations

		/// <summary>
		/// InitializeComponent creates these controls and wires their events; the constructor then
		/// replaces their designer texts with translated labels.
		/// </summary>
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileNew;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileOpen;
		private System.Windows.Forms.ToolBarButton toolBarButtonFilePrint;
		private System.Windows.Forms.ToolBarButton toolBarButtonFileSave;
		private System.Windows.Forms.ToolBarButton toolBarButtonSeparator1;
		private System.Windows.Forms.ToolBarButton toolBarButtonHelp;
		private System.Windows.Forms.ToolBarButton toolBarButtonSeparator3;
		private System.Windows.Forms.ToolBarButton toolBarButtonDataVariables;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItemFileOpen;
		private System.Windows.Forms.MenuItem menuItemFileClose;
		private System.Windows.Forms.MenuItem menuItemFileSave;
		private System.Windows.Forms.MenuItem menuItemFileSaveAs;
		private System.Windows.Forms.MenuItem menuItemFilePrint;
		private System.Windows.Forms.MenuItem menuItemFileQuit;
		private System.Windows.Forms.MenuItem menuItemEdition;
		private System.Windows.Forms.MenuItem menuItemEditCut;
		private System.Windows.Forms.MenuItem menuItemEditCopy;
		private System.Windows.Forms.MenuItem menuItemEditPaste;
		private System.Windows.Forms.MenuItem menuItemEditSelectAll;
		private System.Windows.Forms.MenuItem menuItemData;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemFileNew;
		private System.Windows.Forms.MenuItem menuItemWindows;
		private System.Windows.Forms.MenuItem menuItemWindowsCascade;
		private System.Windows.Forms.MenuItem menuItemWindowsReduce;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemAboutAbout;
		private System.Windows.Forms.MenuItem menuItemWindowsCourant1;
		private System.Windows.Forms.MenuItem menuItemEditDelete;
		private System.Windows.Forms.MenuItem menuItemView;
		private System.Windows.Forms.MenuItem menuItemViewTools;
		private System.Windows.Forms.MenuItem menuItemViewState;
		private System.Windows.Forms.MenuItem menuItemViewTree;
		private System.Windows.Forms.MenuItem menuItemDataProjectName;
		private System.Windows.Forms.MenuItem menuItemFileSeparator2;
		private System.Windows.Forms.MenuItem menuItemEditionSeparator1;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;
		private System.Windows.Forms.MenuItem menuItemHelpHelp;
		private System.Windows.Forms.MenuItem menuItemFollow;
		private System.Windows.Forms.MenuItem menuItemMosaiqueHorizontale;
		private System.Windows.Forms.MenuItem menuItemMosaiqueVerticale;
		private System.Windows.Forms.MenuItem menuItemAffichage;
		private System.Windows.Forms.MenuItem menuItemSuivi;
		private System.Windows.Forms.MenuItem menuItemNewAtelier;
		private System.Windows.Forms.MenuItem menuItemUsersList;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemGenerateReport;
		private System.Windows.Forms.MenuItem menuItemSynthese;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemSimulation;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItemResult;
		private System.Windows.Forms.MenuItem menuItemDataVariables;
		private System.Windows.Forms.MenuItem menuItemVariableAdd;
		private System.Windows.Forms.MenuItem menuItemVariableList;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.Button buttonEscapeSimulation;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.TreeView treeViewNavigation;
		private System.Windows.Forms.HelpProvider helpProvider;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Trailing slashes and backslashes are trimmed so that appending "/data/..." gives exactly
		/// one separator: a base directory ending in "\" loses that character before the data paths
		/// are built from it.
		/// </summary>
		private static string _startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
		/// <summary>
		/// Picks both the file set in SetLanguageProperties and the splash texts in Main. Any value
		/// other than the four handled names leaves the four file paths unset.
		/// </summary>
		private static string _language = "English";

		// Permet de récuperer l'aide, en fonction du choix de la langue.
		private string _helpFile;

		// Permet de récuperer les libelles XML, en fonction du choix de la langue.
		private string _msgFile;

		// Permet de récuperer les centre d'intérêts de rapports par défaut, en fonction du choix de la langue.
		private string _reportFile;

		// Permet de choisir que template pour Word utilisé, en fonction du choix de la langue.
		private string _templateFile;

		/// <summary>
		/// String, photo de départ du logiciel Morphol. 
		/// Doit se situer depuis le même repertoire que le fichier éxécutable.
		/// </summary>
		private static string _startBitmap;

		/// <summary>
		/// Keyed by "UserList" and "ResultList" and filled at the end of the constructor; a key
		/// that is absent reads back as null through the icon getters.
		/// </summary>
		private Hashtable _iconList = new Hashtable();

		/// <summary>
		/// Exposes the form's HelpProvider; the constructor also hands the same instance to
		/// InterfaceHelp.HelpP.
		/// </summary>
		public HelpProvider Hprovider
		{
			get
			{
				return helpProvider;
			}
			set
			{
				helpProvider = value;
			}
		}

		/// <summary>
		/// Returns the shared trimmed base directory, the same value LoadFile and FileNewProject
		/// copy into each project.
		/// </summary>
		public string StartupPath
		{
			get
			{
				return _startupPath;
			}
		}

		/// <summary>
		/// Set by SetLanguageProperties from the chosen language; callers may replace it
		/// afterwards.
		/// </summary>
		public string ReportFile
		{
			get
			{
				return _reportFile;
			}
			set
			{
				_reportFile = value;
			}
		}

		/// <summary>
		/// Set by SetLanguageProperties from the chosen language; callers may replace it
		/// afterwards.
		/// </summary>
		public string TemplateFile
		{
			get
			{
				return _templateFile;
			}
			set
			{
				_templateFile = value;
			}
		}

		/// <summary>
		/// Returns the icon built from image 0 of iconList in the constructor.
		/// </summary>
		public System.Drawing.Icon UserListIcon
		{
			get
			{
				return (System.Drawing.Icon)_iconList["UserList"];
			}
		}

		/// <summary>
		/// Returns the icon built from image 1 of iconList in the constructor.
		/// </summary>
		public System.Drawing.Icon ResultListIcon
		{
			get
			{
				return (System.Drawing.Icon)_iconList["ResultList"];
			}
		}

		/// <summary>
		/// Affiche le nom du projet dans le titre de la fenêtre.
		/// </summary>
		public string ProjectName
		{
			set
			{
				// Only a setter; LoadFile uses it after loading. FileNewProject and
				// menuItemDataProjectName_Click write the title themselves.
				this.Text = "Morphol   -   " + value;
			}
		}

		/// <summary>
		/// Null while no project is open; FileCloseCurrentProject resets it. Handlers that read it
		/// are only reachable once MenusEnable has turned their menus on.
		/// </summary>
		private Project _project;
		/// <summary>
		/// menuItemSimulation_Click fills these seven fields with the references the project held
		/// before simulating, and buttonEscapeSimulation_Click assigns them back to the project.
		/// </summary>
		private global::Morphol.ElementLists.DomainList		_DomainListBak;
		private global::Morphol.ElementLists.VariableList	_variableListBak;
		private global::Morphol.ElementLists.HypothesisList	_hypothesisListBak;
		private global::Morphol.ElementLists.UserList		_userListBak;
		private global::Morphol.ElementLists.ScenarioList	_KeptListBak;
		private global::Morphol.ElementLists.ScenarioList	_PreferenceListBak;
		private global::Morphol.ElementLists.ScenarioList	_ExclusionListBak;

		/// <summary>
		/// Splash-screen texts, chosen in Main according to _language before the form exists.
		/// </summary>
		private static string _textScreen;
		private static string _textLink;
		private static string _linkPdf;

		/// <summary>
		/// Image liste contenant les icones utilisées pour l'arbre de navigation
		/// </summary>
		private System.Windows.Forms.ImageList iconList;

		//variables des différents menuItems et menus a faire apparaitre ou disparaitre selon le type de fichier ouvert
		private System.Windows.Forms.MenuItem menuItemDomainAdd;
		private System.Windows.Forms.MenuItem menuItemDomainList;
		private System.Windows.Forms.MenuItem menuItemDomainAutoCreate;
		private System.Windows.Forms.MenuItem menuItemVariableAutoCreate;
		private System.Windows.Forms.MenuItem menuItemNbScenarios;
		private System.Windows.Forms.MenuItem menuItemScenarioSelection;
		private System.Windows.Forms.MenuItem menuItemScenariosGDI;
		private System.Windows.Forms.MenuItem menuItemCancel;
		private System.Windows.Forms.MenuItem menuItemDomain;
		private System.Windows.Forms.MenuItem menuItemTabHypothesis;
		private System.Windows.Forms.MenuItem menuItemMatrixInd;
		private System.Windows.Forms.MenuItem menuItemMatrixProx;
		private System.Windows.Forms.MenuItem menuItemPlanProx;
		private System.Windows.Forms.MenuItem menuItemGraphProx;
		private System.Windows.Forms.MenuItem menuItemScenariosGDIList;
		private System.Windows.Forms.MenuItem menuItemScenarioAnalysis;
		private System.Windows.Forms.ToolBarButton toolBarButtonDataHypothesis;
		private System.Windows.Forms.ToolBarButton toolBarButtonDataDomains;
		private System.Windows.Forms.MenuItem menuItemPersonalize;
		private System.Windows.Forms.MenuItem menuItemScenarioWithArrow;
		private System.Windows.Forms.MenuItem menuItemDefinedConstraints;
		private System.Windows.Forms.MenuItem menuItemExclusions;
		private System.Windows.Forms.MenuItem menuItemPreferences;
		
		private System.Windows.Forms.MenuItem menuItemProbaHyp;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;

		#endregion

		#region methodes

		/// <summary>
		/// Constructeur de Morphol. Il crée la fenetre, branche tous les traitements sur les boutons et menus, initialise des variables.
		/// </summary>
		public Morphol()
		{
			//On récupère les libellés depuis le fichier xml
			XmlDocument doc = new XmlDocument();
			// Must run before doc.Load, because it is what fills _msgFile with the path of the
			// language's message file.
			this.SetLanguageProperties();
			doc.Load(_msgFile);
			// Labels are loaded before any GetMsg call below. A message file with no MorpholMsg
			// element makes this line throw, because the list lookup then gives null.
			XmlLabelHandler.InitHashByNodes(doc.GetElementsByTagName("MorpholMsg")[0].ChildNodes);

			// Requis pour la prise en charge du Concepteur Windows Forms
			InitializeComponent();

			//Initialisation de l'aide 
			helpProvider.HelpNamespace = _helpFile;
			
			// Traduction des menus
			menuItemFile.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.File"); 
			// Items that open a dialog get "..." appended after the translated label.
			menuItemFileNew.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.New") + "...";
			menuItemFileOpen.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Open") + "...";
			menuItemFileClose.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Close");
			menuItemFileSave.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Save");
			menuItemFileSaveAs.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.SaveAs") + "...";
			menuItemGenerateReport.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.File.ReportEdition") + "...";
			menuItemFilePrint.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Print") + "...";
			menuItemSimulation.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Simulate") + "...";
			menuItemFileQuit.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.File.Quit");

			menuItemEdition.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Edit");
			menuItemCancel.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.Cancel");
			menuItemEditCut.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.Cut");
			menuItemEditCopy.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.Copy");
			menuItemEditPaste.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.Paste");
			menuItemEditDelete.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.Delete");
			menuItemEditSelectAll.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Edit.SelectAll");
			
			menuItemView.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.View");
			menuItemViewTools.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.View.ToolBar");
			menuItemViewState.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.View.StatusBar");
			menuItemViewTree.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.View.TreeView");
			// Reuses the title key of the personalize dialog rather than a menu key.
			menuItemPersonalize.Text			= XmlLabelHandler.GetMsg("DialogPersonalize.Title");
			
			menuItemData.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Data");
			menuItemDataProjectName.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Data.ProjectName");
			menuItemDomain.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains");
			menuItemDomainAdd.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.Add");
			menuItemDomainList.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.List");
			menuItemDomainAutoCreate.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains.Generate");
			
			menuItemDataVariables.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables");
			menuItemVariableAdd.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables.Add");
			menuItemVariableList.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables.List");
			menuItemVariableAutoCreate.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables.Generate");
			
			menuItemDefinedConstraints.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Data.DefinedConstraints");
			menuItemPreferences.Text			= XmlLabelHandler.GetMsg("PreferencesList");
			menuItemExclusions.Text				= XmlLabelHandler.GetMsg("ExclusionsList");

			menuItemTabHypothesis.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid");
			
			// The key has no "Morphol.Menu" prefix, unlike its neighbours.
			menuItemProbaHyp.Text				= XmlLabelHandler.GetMsg("ProbaHypothesis");
			
			menuItemResult.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Results");
			menuItemNbScenarios.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Results.NbScenarios");
			menuItemScenarioSelection.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection");
			menuItemScenariosGDI.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray");
			menuItemScenariosGDIList.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList");
			menuItemScenarioWithArrow.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows");

			menuItemMatrixProx.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxMatrix");
			menuItemMatrixInd.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Results.IndicMatrix");
			menuItemPlanProx.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan");
			menuItemGraphProx.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxGraph");
			menuItemScenarioAnalysis.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioAnalysis");

			menuItemFollow.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup");
			menuItemNewAtelier.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Add");
			menuItemUsersList.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.List");
			menuItemSynthese.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract");
			
			menuItemWindows.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Window");
			menuItemWindowsCascade.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Window.Cascade");
			menuItemMosaiqueHorizontale.Text	= XmlLabelHandler.GetMsg("Morphol.Menu.Window.TileH");
			menuItemMosaiqueVerticale.Text		= XmlLabelHandler.GetMsg("Morphol.Menu.Window.TileV");
			menuItemWindowsReduce.Text			= XmlLabelHandler.GetMsg("Morphol.Menu.Window.MinimizeAll");
			
			menuItemHelp.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.Help");
			menuItemHelpHelp.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Help.Help");
			menuItemHelpAbout.Text				= XmlLabelHandler.GetMsg("Morphol.Menu.Help.About");

			// The escape button stays hidden until a simulation is accepted.
			buttonEscapeSimulation.Text			= XmlLabelHandler.GetMsg("Morphol.Button.EscapeSimulation");

			//les infos bulles de la barre des tâches
			toolBarButtonFileNew.ToolTipText			= XmlLabelHandler.GetMsg("Morphol.ToolTip.New");
			toolBarButtonFileOpen.ToolTipText			= XmlLabelHandler.GetMsg("Morphol.ToolTip.Open");
			toolBarButtonFilePrint.ToolTipText			= XmlLabelHandler.GetMsg("Morphol.ToolTip.Print");
			toolBarButtonFileSave.ToolTipText			= XmlLabelHandler.GetMsg("Morphol.ToolTip.Save");
			toolBarButtonDataDomains.ToolTipText		= XmlLabelHandler.GetMsg("Morphol.ToolTip.DomainList");
			toolBarButtonDataVariables.ToolTipText		= XmlLabelHandler.GetMsg("Morphol.ToolTip.VariableList");
			toolBarButtonDataHypothesis.ToolTipText		= XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid");
			toolBarButtonHelp.ToolTipText				= XmlLabelHandler.GetMsg("Morphol.ToolTip.Help");

			//chargement de l'univers de navigation
			InitTreeView(treeViewNavigation.Nodes);

			//initialisation de tous les menus a false, on affiche un menu lorsque l'on ouvre un projet
			MenusDisable();

			//Initialise le fichier d'aide
			helpProvider.HelpNamespace = _helpFile;
			// Turns on F1 help for the form itself, using the help namespace just set from the
			// language.
			helpProvider.SetShowHelp(this, true);

			//Rajout du pointeur sur Helpprovider
			InterfaceHelp.HelpP = helpProvider;
			
			// Resets the title; once a project is opened it gets the project name.
			this.Text = "Morphol";
			
			statusBar.Text = "© WELVETEC-QUANENIX-MORPHOL";
			// Index 1 is the node labelled by the UnderstandingMorphol key; index 0 is an empty
			// spacer node. The tree stays disabled until a project is opened.
			treeViewNavigation.SelectedNode = treeViewNavigation.Nodes[1]; 

			// GetHicon produces a native icon handle from the bitmap, and Icon.FromHandle wraps
			// it. Image 0 backs UserListIcon and image 1 backs ResultListIcon.
			_iconList["UserList"] = Icon.FromHandle(GetIconAtIndex(0).GetHicon());
			_iconList["ResultList"] = Icon.FromHandle(GetIconAtIndex(1).GetHicon());
		}

		/// <summary>
		/// Fonction permettant de définir le chemin d'accès à l'aide, les libelles de menu et le template 
		/// word en fonction du choix de la langue.
		/// </summary>
		private void SetLanguageProperties()
		{
			// Each case points the help, label, report and Word template paths at one language's
			// files. Portuguese reads from a data_pt folder and the others from data; default sets
			// nothing.
			switch (_language)
			{
				case "French":
					// With a base directory of /app this gives /app/data/morphol-help.chm.
					_helpFile = _startupPath + "/data/morphol-help.chm";
					_msgFile = _startupPath + "/data/morphol_msg.xml";
					_reportFile = _startupPath + "/data/morphol_report.xml";
					_templateFile = _startupPath + "/data/morphol.dot";
					break;
				case "English":
					_helpFile = _startupPath + "/data/morphol-help_en.chm";
					_msgFile = _startupPath + "/data/morphol_msg_en.xml";
					_reportFile = _startupPath + "/data/morphol_report_en.xml";
					_templateFile = _startupPath + "/data/morphol_en.dot";
					break;
				case "Spanish":
					_helpFile = _startupPath + "/data/morphol-help_es.chm";
					_msgFile = _startupPath + "/data/morphol_msg_es.xml";
					_reportFile = _startupPath + "/data/morphol_report_es.xml";
					_templateFile = _startupPath + "/data/morphol_es.dot";
					break;
				case "Portuguese":
					_helpFile = _startupPath + "/data_pt/morphol-help_pt.chm";
					_msgFile = _startupPath + "/data_pt/morphol_msg_pt.xml";
					_reportFile = _startupPath + "/data_pt/morphol_report_pt.xml";
					_templateFile = _startupPath + "/data_pt/morphol_pt.dot";
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Each node's Text starts as a label key and is replaced by its translation, so the tree
		/// must be built before this runs. Children are walked recursively, depth first.
		/// </summary>
		private void InitTreeView(System.Windows.Forms.TreeNodeCollection nodeList)
		{
			foreach (TreeNode node in nodeList) 
			{
				// The & markers used as menu accelerators are stripped. This is why the tree
				// handlers compare against GetMsg(...).Replace("&", "").
				node.Text = XmlLabelHandler.GetMsg(node.Text).Replace("&", "");
				if(node.Nodes.Count != 0)
				{
					InitTreeView(node.Nodes);
				}
			}
		}

		/// <summary>
		/// Libère les ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components owned by the container are released when disposing is true;
			// the base class always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Le programme démarre.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The splash screen is optional: any exception while building or showing it only shows
			// an error box, and Application.Run still starts the main form.
			try
			{
				// Début de l'affichage du bitmap au démarrage.
				if (_language == "French")
				{
					_textScreen = "Accès au logiciel Morphol";
					_textLink = "Pour en savoir plus sur la méthode";
					_linkPdf = _startupPath + "/data/manuelDunod.pdf";
					_startBitmap = _startupPath + "/data/start_morphol.jpg";
				}			
				else if (_language == "English")
				{
					_textScreen = "Access to the software Morphol";
					_textLink = "To learn more about the method";
					_linkPdf = _startupPath + "/data/belridex.pdf";
					_startBitmap = _startupPath + "/data/start_morphol_en.jpg";
				}			
				else if (_language == "Spanish")
				{
					_textScreen = "Executar el programa Morphol";
					_textLink = "Màs informaciones sobre el método";
					_linkPdf = _startupPath + "/data/belridex.pdf";
					_startBitmap = _startupPath + "/data/start_morphol_es.jpg";
				}
				else if (_language == "Portuguese")
				{
					_textScreen = "Executar el programa Morphol";
					_textLink = "Màs informaciones sobre el método";
					_linkPdf = _startupPath + "/data_pt/belridex.pdf";
					_startBitmap = _startupPath + "/data_pt/start_morphol_pt.jpg";
				}				
				// An unknown language leaves _startBitmap unset, so this line throws and the catch
				// below handles it.
				Bitmap b = new Bitmap(_startBitmap);
				SplashFormNextButton ss = new SplashFormNextButton(b);
				ss.TextButton = _textScreen;
				ss.LinkPdf = _linkPdf;
				ss.SetTextLink(_textLink);
				ss.SetTextButton();
				// Blocks until the splash closes; only then is the main form constructed and run.
				ss.ShowDialog();
			}
			catch
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// Fin du démarrage...
			Application.Run(new Morphol());
		}

		/// <summary>
		/// Désactive les menus inutilisables lorsqu'aucun projet ou fichier n'est chargé.
		/// </summary>
		private void MenusDisable()
		{
			// State with no project: only New and Open stay usable, on the menu and on the
			// toolbar, and the escape-simulation button is hidden.
			menuItemEdition.Enabled = false;
			menuItemAffichage.Enabled = false;
			menuItemData.Enabled = false;
			menuItemResult.Enabled = false;
			menuItemSuivi.Enabled = false;
			menuItemWindows.Enabled = false;
			menuItemFileSave.Enabled = false;
			menuItemFileSaveAs.Enabled = false;
			menuItemGenerateReport.Enabled = false;
			menuItemFilePrint.Enabled = false;
			menuItemFollow.Enabled = false;
			menuItemSimulation.Enabled = false;
			menuItemPersonalize.Enabled = false;
			treeViewNavigation.Enabled = false;
			menuItemFileClose.Enabled = false;
			buttonEscapeSimulation.Visible = false;

			toolBarButtonFilePrint.Enabled = false;
			toolBarButtonFileNew.Enabled = true;
			toolBarButtonFileOpen.Enabled = true;
			menuItemFileNew.Enabled = true;
			menuItemFileOpen.Enabled = true;
			toolBarButtonFileSave.Enabled = false;
			toolBarButtonDataVariables.Enabled = false;
			toolBarButtonDataDomains.Enabled = false;
			toolBarButtonDataHypothesis.Enabled = false;
		}

		/// <summary>
		/// Active les menus utilisables lorsqu'un projet ou fichier est ouvert.
		/// </summary>
		private void MenusEnable()
		{
			// State with an open project: New and Open are turned off, so a second project can
			// only come after closing. The Results menu is not enabled here; ActivateMenuResult
			// and DisableMenuResult control it.
			menuItemEdition.Enabled = true;
			menuItemAffichage.Enabled = true;
			menuItemData.Enabled = true;
			menuItemSuivi.Enabled = true;
			menuItemWindows.Enabled = true;
			menuItemFileSave.Enabled = true;
			menuItemFileSaveAs.Enabled = true;
			menuItemGenerateReport.Enabled = true;
			menuItemFilePrint.Enabled = true;
			menuItemFollow.Enabled = true;
			menuItemSimulation.Enabled = true;
			menuItemPersonalize.Enabled = true;
			treeViewNavigation.Enabled = true;
			menuItemFileClose.Enabled = true;

			toolBarButtonFileNew.Enabled = false;
			toolBarButtonFileOpen.Enabled = false;
			menuItemFileNew.Enabled = false;
			menuItemFileOpen.Enabled = false;
			toolBarButtonFilePrint.Enabled = true;
			toolBarButtonFileSave.Enabled = true;
			toolBarButtonDataVariables.Enabled = true;
			toolBarButtonDataDomains.Enabled = true;
			toolBarButtonDataHypothesis.Enabled = true;
		}

		/// <summary>
		/// The ImageList returns Image, which is cast to Bitmap so that GetHicon can be called on
		/// it.
		/// </summary>
		private System.Drawing.Bitmap GetIconAtIndex(int idx)
		{
			return (Bitmap)iconList.Images[idx];
		}

		/// <summary>
		/// Vérifie si la fenêtre en cours a été modifié, si oui demande si on enregistre les modifications.
		/// </summary>
		/// <returns></returns>
		private bool AskForQuit()
		{
			// Returns true when the project may be dropped. With no project or no change, the
			// answer is true with no prompt. Yes saves and is true only if the save cleared
			// HasChanged. No gives true without saving. Cancel gives false.
			if (_project != null && Project.HasChanged)
			{
				// Reached only when there are unsaved changes.
				DialogResult result = ConfirmationAsk();
				if( result == DialogResult.Yes)
				{
					// en simulation (menu Simulation désactivé), on enregistre le projet et non les listes simulées
					if (!menuItemSimulation.Enabled)
						buttonEscapeSimulation_Click(this, EventArgs.Empty);
					// Saving may fall back to Save As, which the user can cancel.
					this.FileSaveProject();
					// non enregistré (Enregistrer sous annulé ou en échec) : le projet reste ouvert
					if (Project.HasChanged)
						return false;
				}
				else if(result == DialogResult.Cancel)
				{
					// Cancel keeps the current project open.
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Affiche la boite de dialogue pour confirmer l'enregistrement de la fenêtre en cours.
		/// </summary>
		/// <returns></returns>
		private System.Windows.Forms.DialogResult ConfirmationAsk()
		{
			// Modal confirmation; the caller reads Yes, No or Cancel from its DialogResult after
			// it closes.
			DialogConfirmation DialogConf = new DialogConfirmation(XmlLabelHandler.GetMsg("Recording"), XmlLabelHandler.GetMsg("Morphol.AskSave"));	
			DialogConf.ShowDialog(this);
			return DialogConf.DialogResult;
		}

		/// <summary>
		/// charge un fichier
		/// </summary>
		/// <param name="fileName">nom du fichier</param>
		private void LoadFile(string fileName) 
		{
			//Après avoir ouvert un fichier, on fait apparaitre le sablier
			this.Cursor = Cursors.WaitCursor;
			
			//On récupère le projet depuis le fichier xml
			Project project = new Project(fileName, this);
			
			// On a failed load the current project and its windows stay untouched.
			if (project.LoadFailed) 
			{
				//Si l'ouverture a échoué on retire le sablier, on quitte la méthode
				this.Cursor = Cursors.Default;
				return;
			}
			
			//Close open windows - On recompte chaque tour de boucle (avec i) dans le cas où MdiChildren est null après la première fermeture.
			for(int i = MdiChildren.Length - 1 ; i >= 0 ; i--) 
			{
				// Children are closed from last to first. MdiChildren is read again on each pass,
				// so the index always refers to the current array.
				MdiChildren[i].Close();
			}
			
			//On initialise le projet final
			_project = project;
			// Done before anything else uses the project, so the project sees the same base
			// directory as the form.
			_project.StartupPath = _startupPath;
			
			//Activer les Menus
			MenusEnable();
			
			//Mise à jour de la bare d'état en bas de la fenêtre
			statusBar.Text = fileName + "  - © WELVETEC-QUANENIX-MORPHOL";

			// Goes through the ProjectName setter, which rewrites the window title.
			ProjectName = _project.ProjectName;
			//On retire le sablier
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Fonction permettant de gérer les différents évènements lors de l'appui sur les
		/// images de la bare de tâche.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) 
		{
			// Every Tag starts with "toolBarButton", which is 13 characters, so Substring(13)
			// keeps the action name: "toolBarButtonFileSave" gives "FileSave".
			string s = e.Button.Tag.ToString();
			s = s.Substring(13);

			// Each action returns at once so that only one branch runs.
			if (s == "FileNew") 
			{
				this.FileNewProject();
				return;
			}
			if (s == "FileOpen") 
			{
				this.FileOpenProject();
				return;
			}
			if (s == "FilePrint") 
			{
				this.FilePrintCurrentWindow();
				return;
			}
			if (s == "FileSave") 
			{
				
				this.FileSaveProject();
				return;
			}
			if (s == "DataVariables") 
			{
				// These handlers ignore their EventArgs, so null is passed.
				menuItemVariableList_Click(sender, null);
				return;
			}
			if (s == "DataDomains") 
			{
				menuItemDomainList_Click(sender, null);
				return;
			}
			if (s == "DataHypothesis") 
			{
				menuItemTabHypothesis_Click(sender, null);
				return;
			}
			if (s == "Help") 
			{
				// Opens the language's help file chosen in SetLanguageProperties.
				Help.ShowHelp(this, _helpFile);
				return;
			}
		}

		/// <summary>
		/// Fonction qui permettant de gérer les évènements lorsque l’utilisateur double-clique sur l’arbre des graphes 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeViewNavigation_DoubleClick(object sender, System.EventArgs e) 
		{	
			// Each handler returns true when it recognised the selected node's path, and that
			// stops the chain. ReportHandle is tried last and its result is ignored. FullPath
			// joins labels with the tree's path separator, for example the data label, the
			// separator and then "Variables".
			if (!treeViewNavigation_HelpHandle(sender,e,treeViewNavigation.SelectedNode.FullPath))
			if (!treeViewNavigation_UsersHandle(sender,e,treeViewNavigation.SelectedNode.FullPath))
			if (!treeViewNavigation_DataInputHandle(sender,e,treeViewNavigation.SelectedNode.FullPath))
			if (!treeViewNavigation_ResultsHandle(sender,e,treeViewNavigation.SelectedNode.FullPath))
			if (!treeViewNavigation_SynthesisHandle(sender,e,treeViewNavigation.SelectedNode.FullPath))
			treeViewNavigation_ReportHandle(sender,e,treeViewNavigation.SelectedNode.FullPath);

		}

		private bool treeViewNavigation_HelpHandle(object sender,System.EventArgs e,string selected)
		{
			// StartsWith means the help node and any child under it open the help file.
			string helpstr = XmlLabelHandler.GetMsg("Morphol.TreeView.UnderstandingMorphol");

			if (selected.StartsWith(helpstr))
			{
				Help.ShowHelp(this, _helpFile);
				return true;
			}	
			return false;
		}

		private bool treeViewNavigation_UsersHandle(object sender,System.EventArgs e,string selected)
		{
			
			// Exact match: only the workgroup node itself opens the participant list.
			if (selected == XmlLabelHandler.GetMsg("Morphol.TreeView.Workgroup"))
			{
				menuItemUsersList_Click(sender, e);
				return true;
			}
			return false;
		}

		private bool treeViewNavigation_DataInputHandle(object sender,System.EventArgs e,string selected)
		{
			// Translated label of the data parent node, as InitTreeView stored it.
			string datastr = XmlLabelHandler.GetMsg("Morphol.TreeView.Data");
			// The length check leaves out the parent node itself, so only child nodes open a
			// window.
			if (selected.StartsWith(datastr) && selected.Length != datastr.Length)
			{
				// Skips the parent label plus one separator character. If the parent label is
				// "Data" (4 characters) and the path is "Data\Variables" (14), Substring(5, 9)
				// gives "Variables".
				string label = selected.Substring(datastr.Length + 1, selected.Length - datastr.Length - 1);

				// Compared with & removed, the same way InitTreeView stripped the node texts.
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables").Replace("&", ""))
				{
					menuItemVariableList_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Data.Domains").Replace("&", ""))
				{
					menuItemDomainList_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid").Replace("&", ""))
				{
					menuItemTabHypothesis_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Data.Proba").Replace("&", ""))
				{
					// The probability node goes through the same two-dialog flow as the menu item.
					menuItemProbaHyp_Click(sender, e);
					return true;
				}
			}
			return false;
		}

		private bool treeViewNavigation_ResultsHandle(object sender,System.EventArgs e,string selected)
		{
			// Translated label of the results parent node.
			string resultstr = XmlLabelHandler.GetMsg("Morphol.TreeView.Results");

			// Same rule as the data branch: the parent node alone is not handled here.
			if (selected.StartsWith(resultstr) && selected.Length != resultstr.Length)
			{
				// Same arithmetic as the data branch: parent length plus one separator is skipped.
				string label = selected.Substring(resultstr.Length + 1, selected.Length - resultstr.Length - 1);

				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.NbScenarios").Replace("&", ""))
				{
					menuItemNbScenarios_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection").Replace("&", ""))
				{
					menuItemScenarioSelection_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioArray").Replace("&", ""))
				{
					menuItemScenariosGDI_Click(sender, e);
					return true;
				}				
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.IndicMatrix").Replace("&", ""))
				{
					menuItemMatrixInd_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxMatrix").Replace("&", ""))
				{
					menuItemMatrixProx_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan").Replace("&", ""))
				{
					menuItemPlanProx_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxGraph").Replace("&", ""))
				{
					menuItemGraphProx_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList").Replace("&", ""))
				{
					menuItemScenariosGDIList_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioAnalysis").Replace("&", ""))
				{
					menuItemScenarioAnalysis_Click(sender, e);
					return true;
				}
				if(label == XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows").Replace("&", ""))
				{
					menuItemScenarioWithArrow_Click(sender, e);
					return true;
				}
				
			}
			return false;
		}

		/// <summary>
		/// Exact match against the report node's text with &amp; removed.
		/// </summary>
		private bool treeViewNavigation_ReportHandle(object sender,System.EventArgs e,string selected)
		{
			if(selected == XmlLabelHandler.GetMsg("Morphol.Menu.File.ReportEdition").Replace("&", ""))
			{
					// The generate-report dialog opens in its non-print form.
					menuItemGenerateReport_Click(sender, e);
					return true;
			}
			
			return false;
		}

		private bool treeViewNavigation_SynthesisHandle(object sender,System.EventArgs e,string selected)
		{
			// Exact match against the summary node's text with & removed.
			if(selected == XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract").Replace("&", ""))
			{
					menuItemSynthese_Click(sender, e);
					return true;
			}	
			return false;
		}


		/// <summary>
		/// Public switch for the Results menu, which MenusEnable leaves alone.
		/// </summary>
		public void ActivateMenuResult()
		{	
			menuItemResult.Enabled = true;
		}
		public void DisableMenuResult()
		{	
			menuItemResult.Enabled = false;
		}
	
		/// <summary>
		/// Always returns the project that should stay current. menuItemFileNew_Click assigns the
		/// result to _project, so returning the old _project on any cancel leaves it unchanged.
		/// </summary>
		public Project FileNewProject()
		{
			//On vérifie si une fenêtre est en cours et non enregistrè
			if (_project != null && Project.HasChanged)
			{
				// Asked only when the open project has unsaved changes.
				DialogResult result = ConfirmationAsk();
				if(result == DialogResult.Yes)
				{
					this.FileSaveProject();
				}
				else if(result == DialogResult.Cancel)
				{
					return _project;
				}
			}
			// Any exception while creating the project is swallowed and the previous _project is
			// returned.
			try
			{
				//On définie un nouveau projet sera créé 
				//(par la suite la boîte de dialogue permettra de choisir le nom du projet)
				Project project = new Project(this);
			
				//On provoque l'ouverture d'une boîte de dialogue pour saisir le nom du projet
				int i;
				// The name dialog works on the fresh project before it replaces the current one.
				DialogProjectName dialogProjectName = new DialogProjectName(project);
			
				//Fermeture de toutes les fenêtres puis test de si l'utilisateur annule l'instanciation
				if(dialogProjectName.ShowDialog() == DialogResult.Cancel)
				{
					return _project;
				}
			
				// Close open windows - On recompte chaque tour de boucle 
				// (avec i ) dans le cas où MdiChildren est null après la première fermeture.
				for(i=MdiChildren.Length-1 ; i>=0 ; i--) 
				{
					// Windows of the previous project are closed from last to first before the
					// switch.
					MdiChildren[i].Close();
				}
				this.Cursor = Cursors.WaitCursor;
			
				// Also done inside MenusEnable, which turns New and Open off.
				menuItemFileNew.Enabled = false;
				menuItemFileOpen.Enabled = false;
			
				MenusEnable();
			
				// Only from here on does the new project become the form's project.
				_project = project;
				_project.StartupPath = _startupPath;
				// The name typed in the dialog becomes the project name.
				_project.ProjectName = dialogProjectName.InputText;
			
				this.Cursor = Cursors.Default;
				// Written directly with two spaces around the dash, not through the ProjectName
				// setter.
				this.Text = "Morphol  -  " + _project.ProjectName;
			}
			catch (Exception)
			{
			}
			return _project;
		}

		/// <summary>
		/// The file is chosen first; the unsaved-changes question comes only after OK in the file
		/// dialog.
		/// </summary>
		public void FileOpenProject()
		{

			// Only .xml files are listed, starting in the executable's folder.
			openFileDialog.Filter = "Fichiers xml (*.xml)|*.xml";
			openFileDialog.InitialDirectory = Application.StartupPath;
			
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
			{
				try
				{
					//On vérifie si une fenêtre est en cours et non enregistrè
					if (_project != null && Project.HasChanged)
					{
						DialogResult result = ConfirmationAsk();
						if( result == DialogResult.Yes)
						{
							this.FileSaveProject();
						}
						else if(result == DialogResult.Cancel)
						{
							// Cancel leaves the current project open and loads nothing.
							return;
						}
					}
					// LoadFile replaces _project only when loading succeeds.
					LoadFile(openFileDialog.FileName);
				}
				catch (Exception ex)
				{
					// Shows the invalid-XML label followed by the full exception text.
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + " : " + ex.ToString(), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}	
		}

		/// <summary>
		/// Needs a non-null _project. A project whose FileName is empty has never been saved, so it
		/// goes to Save As.
		/// </summary>
		public void FileSaveProject()
		{
			//Si aucun nom de fichier n'est noté on fait un enregistrer sous
			if (_project.FileName == "")
			{
				this.FileSaveProjectAs();
				return;
			}
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Saves to the project's own file name.
				_project.SaveFile(_project.FileName);				
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				// Shows the recording-error label followed by the full exception text.
				MessageBox.Show(XmlLabelHandler.GetMsg("ErrorRecording") + "\r\n\r\n" + ex.ToString(), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// When SaveFile returns true, the file is reloaded through LoadFile. That rebuilds the
		/// project, status bar and title from the new file and closes all child windows.
		/// </summary>
		public void FileSaveProjectAs()
		{
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (_project.SaveFile(saveFileDialog.FileName))
					LoadFile(saveFileDialog.FileName);
			}
		}

		/// <summary>
		/// Same path as the print menu item.
		/// </summary>
		public void FilePrintCurrentWindow()
		{
			this.menuItemFilePrint_Click(this, null);
		}

		/// <summary>
		/// Returns false, keeping the project and its windows, when AskForQuit refuses.
		/// </summary>
		public bool FileCloseCurrentProject()
		{
			if (AskForQuit())
			{
				//Fermer chaque fenêtre fille ouverte
				int i;
				for (i=MdiChildren.Length-1; i>=0;i--)
				{
					// Children are closed from last to first.
					MdiChildren[i].Close();
				}
				// Dropping the project before MenusDisable leaves no menu that reads it enabled.
				_project = null;
				// Désactiver les Menus
				MenusDisable();
				return true;
			}

			return false;
		}

		private void menuItemFileNew_Click(object sender, System.EventArgs e)
		{
			// FileNewProject returns the old project on cancel, so this assignment keeps it.
			_project = FileNewProject();
		}

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			this.FileOpenProject();
		}

		private void menuItemFileClose_Click(object sender, System.EventArgs e)
		{
			// Also restores the idle title and status text and collapses the tree after a
			// successful close.
			if (this.FileCloseCurrentProject() == true)
			{
				// On a enlevé les projets, on sait donc qu'ils étaient supprimés
				menuItemFileNew.Enabled = true;
				menuItemFileOpen.Enabled = true;
				// Collapse tous les noeuds du treeview
				treeViewNavigation.CollapseAll();
				// Modifier l'affichage
				this.Text = "Morphol";
				statusBar.Text = "© WELVETEC-QUANENIX-MORPHOL";
			}
		}

		private void menuItemFileSave_Click(object sender, System.EventArgs e)
		{
			this.FileSaveProject();
		}

		private void menuItemFileSaveAs_Click(object sender, System.EventArgs e)
		{
			this.FileSaveProjectAs();
		}

		// Fusion des méthodes Draw et Print, seul la variable BtnValiderIsVisible change.
		private void menuItemGenerateReport_Click(object sender, System.EventArgs e)
		{
			// The second argument is false here and true in menuItemFilePrint_Click.
			Dialogs.DialogGenerateReport diagGenerateReport = new Dialogs.DialogGenerateReport(_project, false);
			diagGenerateReport.ShowDialog();
		}

		private void menuItemFilePrint_Click(object sender, System.EventArgs e)
		{
			Dialogs.DialogGenerateReport diagGenerateReport = new Dialogs.DialogGenerateReport(_project, true);
			diagGenerateReport.ShowDialog();
		}


		#region Simulation

		/// <summary>
		/// Gere tout le passage en mode simulation.
		/// </summary>
		private void menuItemSimulation_Click(object sender, System.EventArgs e)
		{
			// On sauvegarde les listes actuelles avant la simulation:

			_DomainListBak		= _project.DomainList;
			// The references are kept before the dialog runs, so even a cancelled simulation
			// leaves these fields filled.
			_variableListBak	= _project.VariableList;
			_hypothesisListBak	= _project.HypothesisList;
			_userListBak		= _project.UserList;
			
			_PreferenceListBak	= _project.PreferenceList;
			_KeptListBak		= _project.KeptList;
			_ExclusionListBak	= _project.ExclusionList;

			// Extraction des réponses saisies pendant le simulation.
			Dialogs.DialogSimulation diagSimulation = new Dialogs.DialogSimulation(_project);
			
			// Only OK applies the simulated lists; any other result leaves the project as it was.
			if(diagSimulation.ShowDialog(this) == DialogResult.OK)
			{
				_project.DomainList		= diagSimulation.domainListSimul;
				_project.VariableList	= diagSimulation.variableListSimul;
				_project.HypothesisList	= diagSimulation.hypothesisListSimul;
				// Called after DomainList is replaced, so the graph is computed against the
				// simulated domains.
				_project.VariableList.ComputeGraph(_project.DomainList);	// numbers the new variables

				_project.KeptList		= diagSimulation.keptListSimul;
				_project.PreferenceList	= diagSimulation.preferenceListSimul;
				_project.ExclusionList	= diagSimulation.exclusionListSimul;
								
				// The user list is replaced by its Clone result, while _userListBak keeps the
				// reference held before.
				_project.UserList = (ElementLists.UserList)(_project.UserList.Clone());

				// Scenarios are rebuilt only once all seven lists have been swapped.
				_project.BuildScenarios();


				buttonEscapeSimulation.Visible = true;
				// A disabled Simulation item is how AskForQuit recognises simulation mode. Save is
				// turned off on both the menu and the toolbar.
				menuItemSimulation.Enabled = false;
				menuItemFileSave.Enabled = false;
				toolBarButtonFileSave.Enabled = false;
			}
		}

		#endregion

		private void menuItemFileQuit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, which runs Morphol_Closing and so AskForQuit.
			Close();
		}

		private void menuItemEditCut_Click(object sender, System.EventArgs e)
		{
			// The key stroke goes to whichever control has focus.
			SendKeys.Send("^x");
		}

		private void menuItemEditCopy_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^c");
		}

		private void menuItemEditPaste_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^v");
		}

		private void menuItemEditDelete_Click(object sender, System.EventArgs e)
		{
			// in a text box, deleted here: Mono's SendKeys also types a "." for {DEL}
			TextBoxBase textBox = ActiveMdiChild == null ? null : ActiveMdiChild.ActiveControl as TextBoxBase;
			// With no active child or no focused text box, the key stroke is still sent.
			if (textBox == null)
				SendKeys.Send("{DEL}");
			else
			{
				// With nothing selected, the character after the caret is selected so that it gets
				// deleted, like the Delete key: caret at 3 in "abcd" leaves "abc".
				if (textBox.SelectionLength == 0)
					textBox.SelectionLength = 1;
				textBox.SelectedText = "";
			}
		}

		private void menuItemCancel_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^z");
		}

		private void menuItemEditSelectAll_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send("^a");
		}

		private void menuItemViewTools_Click(object sender, System.EventArgs e)
		{
			// The check mark and the visibility of the bar flip together.
			menuItemViewTools.Checked = !menuItemViewTools.Checked;
			toolBar.Visible = menuItemViewTools.Checked;
		}

		private void menuItemViewState_Click(object sender, System.EventArgs e)
		{
			menuItemViewState.Checked = !menuItemViewState.Checked;
			statusBar.Visible = menuItemViewState.Checked;
		}

		private void menuItemViewTree_Click(object sender, System.EventArgs e)
		{
			menuItemViewTree.Checked = !menuItemViewTree.Checked;
			treeViewNavigation.Visible = menuItemViewTree.Checked;
		}

		private void menuItemDataProjectName_Click(object sender, System.EventArgs e)
		{
		
			// The dialog edits the name of the current project.
			DialogProjectName diagProjectName = new DialogProjectName(_project);
			diagProjectName.ShowDialog(); // non necessaire en mode modal
			// Name and title change only on OK.
			if (diagProjectName.DialogResult == DialogResult.OK)
			{
				// Sauvegarde des changements
				_project.ProjectName = diagProjectName.InputText; 	
				//affichage du nouveau titre
				this.Text = "Morphol   -   " + _project.ProjectName ;
			}
		}

		private void menuItemVariableAdd_Click(object sender, System.EventArgs e)
		{
			// Opened as a non-modal MDI child, so the user can keep using the main window.
			Dialogs.DialogVariable diagVariable = new Dialogs.DialogVariable(_project);
			diagVariable.MdiParent = this;
			diagVariable.Show();
		}

		private void menuItemVariableList_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the variable list view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorVariableList));			
		}

		private void menuItemNewAtelier_Click(object sender, System.EventArgs e)
		{
			// Opened as a non-modal MDI child, so the user can keep using the main window.
			Dialogs.DialogUser diagUser = new Dialogs.DialogUser(_project);
			diagUser.MdiParent = this;
			diagUser.Show();
		}

		private void menuItemUsersList_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the participant list view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorUserList));
		}

		private void menuItemSynthese_Click(object sender, System.EventArgs e)
		{
			// Opened as a non-modal MDI child, so the user can keep using the main window.
			DialogGeneralSummary dialog = new DialogGeneralSummary(_project);
			dialog.MdiParent = this;
			dialog.Show();
		}

		private void menuItemWindowsReduce_Click(object sender, System.EventArgs e)
		{
			foreach (System.Windows.Forms.Form openForm in this.MdiChildren)
			{
				// Minimises every child window, not only the active one.
				openForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			}
		}

		private void menuItemWindowsCascade_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
		}

		private void menuItemMosaiqueVerticale_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
		}

		private void menuItemMosaiqueHorizontale_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
		}

		private void menuItemHelpHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, _helpFile);
		}

		private void menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			Dialogs.DialogAbout diagAbout = new Dialogs.DialogAbout();
			diagAbout.ShowDialog();
		}

		private void Morphol_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Setting Cancel stops the window from closing, so the project stays open.
			if (AskForQuit() == false)
			{
				// Remet la fenêtre en position active.
				e.Cancel = true;
			}
		}

		private void buttonEscapeSimulation_Click(object sender, System.EventArgs e)
		{
    
			// Each list is cleared before the saved references are assigned back, then scenarios
			// are rebuilt from the restored lists.
			_project.DomainList		= null;
			_project.VariableList	= null;
			_project.HypothesisList	= null;
			_project.UserList		= null;
			_project.KeptList		= null;
			_project.ExclusionList	= null;
			_project.PreferenceList	= null;

			_project.DomainList		= _DomainListBak;
			_project.VariableList	= _variableListBak;
			_project.HypothesisList	= _hypothesisListBak;
			_project.UserList		= _userListBak;
			_project.KeptList		= _KeptListBak;
			_project.ExclusionList	= _ExclusionListBak;
			_project.PreferenceList	= _PreferenceListBak;
			_project.BuildScenarios();
				
			buttonEscapeSimulation.Visible = false;
			// Fermer chaque fenêtre fille ouverte
			for (int i=MdiChildren.Length-1; i>=0;i--)
			{
				// Child windows were showing simulated data, so all of them are closed, from last
				// to first.
				MdiChildren[i].Close();
			}

			// Reverses what menuItemSimulation_Click turned off on accepting a simulation.
			menuItemSimulation.Enabled = true;
			menuItemFileSave.Enabled = true;
			toolBarButtonFileSave.Enabled = true;
		}

		private void Morphol_Load(object sender, System.EventArgs e)
		{
			// Brings the main window forward before the modal tip dialog opens over it.
			Activate();
			
			// Affichage de la boite de dialogue Astuce
			Dialogs.DialogTip diagTip = new Dialogs.DialogTip();
			diagTip.ShowDialog();
		}

		/// <summary>
		///  Lance un graphe en fonction du type d'adaptateur demandé
		/// </summary>
		private void LaunchGraph(System.Type type)
		{
			// The project looks up the adaptator by type. A null result does nothing; otherwise an
			// already open window gets focus and UpdateData runs every time.
			global::Morphol.GraphAdaptators.GraphAdaptator ga = _project.GraphAdaptatorGetByType(type);
			if (ga != null)
			{
				if (ga.FormGraph != null)
					ga.FormGraph.Focus();
				ga.UpdateData();    
			}
		}
		#endregion 

		#region Code généré par le Concepteur Windows Forms
		// REMARQUE : la procédure suivante est requise par le Concepteur Windows Forms
		// Elle peut être modifiée en utilisant le Concepteur Windows Forms. 
		// Ne la modifiez pas en utilisant l'éditeur de code.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Morphol));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileNew = new System.Windows.Forms.MenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuItemFileClose = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemFileSave = new System.Windows.Forms.MenuItem();
			this.menuItemFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.menuItemGenerateReport = new System.Windows.Forms.MenuItem();
			this.menuItemFilePrint = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemSimulation = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemFileQuit = new System.Windows.Forms.MenuItem();
			this.menuItemEdition = new System.Windows.Forms.MenuItem();
			this.menuItemCancel = new System.Windows.Forms.MenuItem();
			this.menuItemEditCut = new System.Windows.Forms.MenuItem();
			this.menuItemEditCopy = new System.Windows.Forms.MenuItem();
			this.menuItemEditPaste = new System.Windows.Forms.MenuItem();
			this.menuItemEditDelete = new System.Windows.Forms.MenuItem();
			this.menuItemEditionSeparator1 = new System.Windows.Forms.MenuItem();
			this.menuItemEditSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemView = new System.Windows.Forms.MenuItem();
			this.menuItemViewTools = new System.Windows.Forms.MenuItem();
			this.menuItemViewState = new System.Windows.Forms.MenuItem();
			this.menuItemViewTree = new System.Windows.Forms.MenuItem();
			this.menuItemPersonalize = new System.Windows.Forms.MenuItem();
			this.menuItemData = new System.Windows.Forms.MenuItem();
			this.menuItemDataProjectName = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItemDomain = new System.Windows.Forms.MenuItem();
			this.menuItemDomainAdd = new System.Windows.Forms.MenuItem();
			this.menuItemDomainList = new System.Windows.Forms.MenuItem();
			this.menuItemDomainAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemDataVariables = new System.Windows.Forms.MenuItem();
			this.menuItemVariableAdd = new System.Windows.Forms.MenuItem();
			this.menuItemVariableList = new System.Windows.Forms.MenuItem();
			this.menuItemVariableAutoCreate = new System.Windows.Forms.MenuItem();
			this.menuItemTabHypothesis = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemProbaHyp = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemDefinedConstraints = new System.Windows.Forms.MenuItem();
			this.menuItemExclusions = new System.Windows.Forms.MenuItem();
			this.menuItemPreferences = new System.Windows.Forms.MenuItem();
			this.menuItemResult = new System.Windows.Forms.MenuItem();
			this.menuItemNbScenarios = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioSelection = new System.Windows.Forms.MenuItem();
			this.menuItemScenariosGDI = new System.Windows.Forms.MenuItem();
			this.menuItemScenariosGDIList = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioWithArrow = new System.Windows.Forms.MenuItem();
			this.menuItemScenarioAnalysis = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixProx = new System.Windows.Forms.MenuItem();
			this.menuItemMatrixInd = new System.Windows.Forms.MenuItem();
			this.menuItemPlanProx = new System.Windows.Forms.MenuItem();
			this.menuItemGraphProx = new System.Windows.Forms.MenuItem();
			this.menuItemFollow = new System.Windows.Forms.MenuItem();
			this.menuItemNewAtelier = new System.Windows.Forms.MenuItem();
			this.menuItemUsersList = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemSynthese = new System.Windows.Forms.MenuItem();
			this.menuItemWindows = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCascade = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueHorizontale = new System.Windows.Forms.MenuItem();
			this.menuItemMosaiqueVerticale = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsReduce = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.menuItemAffichage = new System.Windows.Forms.MenuItem();
			this.menuItemSuivi = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemAboutAbout = new System.Windows.Forms.MenuItem();
			this.menuItemWindowsCourant1 = new System.Windows.Forms.MenuItem();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonFileNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFilePrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFileSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataDomains = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataVariables = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDataHypothesis = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonSeparator3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.treeViewNavigation = new System.Windows.Forms.TreeView();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.splitter = new System.Windows.Forms.Splitter();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.buttonEscapeSimulation = new System.Windows.Forms.Button();
			this.iconList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItemFile,
																					 this.menuItemEdition,
																					 this.menuItemView,
																					 this.menuItemData,
																					 this.menuItemResult,
																					 this.menuItemFollow,
																					 this.menuItemWindows,
																					 this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemFileNew,
																						 this.menuItemFileOpen,
																						 this.menuItemFileClose,
																						 this.menuItem4,
																						 this.menuItemFileSave,
																						 this.menuItemFileSaveAs,
																						 this.menuItemFileSeparator2,
																						 this.menuItemGenerateReport,
																						 this.menuItemFilePrint,
																						 this.menuItem1,
																						 this.menuItemSimulation,
																						 this.menuItem6,
																						 this.menuItemFileQuit});
			this.menuItemFile.Text = "&Fichier";
			// 
			// menuItemFileNew
			// 
			this.menuItemFileNew.Index = 0;
			this.menuItemFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemFileNew.Text = "&Nouveau ...";
			this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Index = 1;
			this.menuItemFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItemFileOpen.Text = "&Ouvrir ...";
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuItemFileClose
			// 
			this.menuItemFileClose.Index = 2;
			this.menuItemFileClose.Text = "&Fermer";
			this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// menuItemFileSave
			// 
			this.menuItemFileSave.Index = 4;
			this.menuItemFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItemFileSave.Text = "&Enregistrer";
			this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
			// 
			// menuItemFileSaveAs
			// 
			this.menuItemFileSaveAs.Index = 5;
			this.menuItemFileSaveAs.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftS;
			this.menuItemFileSaveAs.Text = "Enregistrer &sous ...";
			this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
			// 
			// menuItemFileSeparator2
			// 
			this.menuItemFileSeparator2.Index = 6;
			this.menuItemFileSeparator2.Text = "-";
			// 
			// menuItemGenerateReport
			// 
			this.menuItemGenerateReport.Index = 7;
			this.menuItemGenerateReport.Text = "Editer un rapport...";
			this.menuItemGenerateReport.Click += new System.EventHandler(this.menuItemGenerateReport_Click);
			// 
			// menuItemFilePrint
			// 
			this.menuItemFilePrint.Index = 8;
			this.menuItemFilePrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItemFilePrint.Text = "&Imprimer...";
			this.menuItemFilePrint.Click += new System.EventHandler(this.menuItemFilePrint_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 9;
			this.menuItem1.Text = "-";
			// 
			// menuItemSimulation
			// 
			this.menuItemSimulation.Index = 10;
			this.menuItemSimulation.Text = "Faire une simulation...";
			this.menuItemSimulation.Click += new System.EventHandler(this.menuItemSimulation_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 11;
			this.menuItem6.Text = "-";
			// 
			// menuItemFileQuit
			// 
			this.menuItemFileQuit.Index = 12;
			this.menuItemFileQuit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItemFileQuit.Text = "&Quitter";
			this.menuItemFileQuit.Click += new System.EventHandler(this.menuItemFileQuit_Click);
			// 
			// menuItemEdition
			// 
			this.menuItemEdition.Index = 1;
			this.menuItemEdition.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemCancel,
																							 this.menuItemEditCut,
																							 this.menuItemEditCopy,
																							 this.menuItemEditPaste,
																							 this.menuItemEditDelete,
																							 this.menuItemEditionSeparator1,
																							 this.menuItemEditSelectAll});
			this.menuItemEdition.Text = "&Edition";
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Index = 0;
			this.menuItemCancel.Text = "&Annuler";
			this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
			// 
			// menuItemEditCut
			// 
			this.menuItemEditCut.Index = 1;
			this.menuItemEditCut.Text = "Co&uper";
			this.menuItemEditCut.Click += new System.EventHandler(this.menuItemEditCut_Click);
			// 
			// menuItemEditCopy
			// 
			this.menuItemEditCopy.Index = 2;
			this.menuItemEditCopy.Text = "&Copier";
			this.menuItemEditCopy.Click += new System.EventHandler(this.menuItemEditCopy_Click);
			// 
			// menuItemEditPaste
			// 
			this.menuItemEditPaste.Index = 3;
			this.menuItemEditPaste.Text = "Co&ller";
			this.menuItemEditPaste.Click += new System.EventHandler(this.menuItemEditPaste_Click);
			// 
			// menuItemEditDelete
			// 
			this.menuItemEditDelete.Index = 4;
			this.menuItemEditDelete.Text = "&Supprimer";
			this.menuItemEditDelete.Click += new System.EventHandler(this.menuItemEditDelete_Click);
			// 
			// menuItemEditionSeparator1
			// 
			this.menuItemEditionSeparator1.Index = 5;
			this.menuItemEditionSeparator1.Text = "-";
			// 
			// menuItemEditSelectAll
			// 
			this.menuItemEditSelectAll.Index = 6;
			this.menuItemEditSelectAll.Text = "Sélectionner &tout";
			this.menuItemEditSelectAll.Click += new System.EventHandler(this.menuItemEditSelectAll_Click);
			// 
			// menuItemView
			// 
			this.menuItemView.Index = 2;
			this.menuItemView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemViewTools,
																						 this.menuItemViewState,
																						 this.menuItemViewTree,
																						 this.menuItemPersonalize});
			this.menuItemView.Text = "Affichage";
			// 
			// menuItemViewTools
			// 
			this.menuItemViewTools.Checked = true;
			this.menuItemViewTools.Index = 0;
			this.menuItemViewTools.Text = "Barre d\'outils";
			this.menuItemViewTools.Click += new System.EventHandler(this.menuItemViewTools_Click);
			// 
			// menuItemViewState
			// 
			this.menuItemViewState.Checked = true;
			this.menuItemViewState.Index = 1;
			this.menuItemViewState.Text = "Barre d\'état";
			this.menuItemViewState.Click += new System.EventHandler(this.menuItemViewState_Click);
			// 
			// menuItemViewTree
			// 
			this.menuItemViewTree.Checked = true;
			this.menuItemViewTree.Index = 2;
			this.menuItemViewTree.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.menuItemViewTree.Text = "Arborescence de navigation";
			this.menuItemViewTree.Click += new System.EventHandler(this.menuItemViewTree_Click);
			// 
			// menuItemPersonalize
			// 
			this.menuItemPersonalize.Index = 3;
			this.menuItemPersonalize.Text = "Personnaliser...";
			this.menuItemPersonalize.Click += new System.EventHandler(this.menuItemPersonalize_Click);
			// 
			// menuItemData
			// 
			this.menuItemData.Index = 3;
			this.menuItemData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemDataProjectName,
																						 this.menuItem16,
																						 this.menuItemDomain,
																						 this.menuItemDataVariables,
																						 this.menuItemTabHypothesis,
																						 this.menuItem7,
																						 this.menuItemProbaHyp,
																						 this.menuItem5,
																						 this.menuItemDefinedConstraints});
			this.menuItemData.Text = "&Données";
			// 
			// menuItemDataProjectName
			// 
			this.menuItemDataProjectName.Index = 0;
			this.menuItemDataProjectName.Text = "&Nom du projet";
			this.menuItemDataProjectName.Click += new System.EventHandler(this.menuItemDataProjectName_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// menuItemDomain
			// 
			this.menuItemDomain.Index = 2;
			this.menuItemDomain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemDomainAdd,
																						   this.menuItemDomainList,
																						   this.menuItemDomainAutoCreate});
			this.menuItemDomain.Text = "Domaines";
			// 
			// menuItemDomainAdd
			// 
			this.menuItemDomainAdd.Index = 0;
			this.menuItemDomainAdd.Text = "Ajouter un domaine";
			this.menuItemDomainAdd.Click += new System.EventHandler(this.menuItemDomainAdd_Click);
			// 
			// menuItemDomainList
			// 
			this.menuItemDomainList.Index = 1;
			this.menuItemDomainList.Text = "Liste des domaines";
			this.menuItemDomainList.Click += new System.EventHandler(this.menuItemDomainList_Click);
			// 
			// menuItemDomainAutoCreate
			// 
			this.menuItemDomainAutoCreate.Index = 2;
			this.menuItemDomainAutoCreate.Text = "Création automatique";
			this.menuItemDomainAutoCreate.Click += new System.EventHandler(this.menuItemDomainAutoCreate_Click);
			// 
			// menuItemDataVariables
			// 
			this.menuItemDataVariables.Index = 3;
			this.menuItemDataVariables.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.menuItemVariableAdd,
																								  this.menuItemVariableList,
																								  this.menuItemVariableAutoCreate});
			this.menuItemDataVariables.Text = "&Variables";
			// 
			// menuItemVariableAdd
			// 
			this.menuItemVariableAdd.Index = 0;
			this.menuItemVariableAdd.Text = "Ajouter une variable";
			this.menuItemVariableAdd.Click += new System.EventHandler(this.menuItemVariableAdd_Click);
			// 
			// menuItemVariableList
			// 
			this.menuItemVariableList.Index = 1;
			this.menuItemVariableList.Text = "Liste des variables";
			this.menuItemVariableList.Click += new System.EventHandler(this.menuItemVariableList_Click);
			// 
			// menuItemVariableAutoCreate
			// 
			this.menuItemVariableAutoCreate.Index = 2;
			this.menuItemVariableAutoCreate.Text = "Création automatique";
			this.menuItemVariableAutoCreate.Click += new System.EventHandler(this.menuItemVariableAutoCreate_Click);
			// 
			// menuItemTabHypothesis
			// 
			this.menuItemTabHypothesis.Index = 4;
			this.menuItemTabHypothesis.Text = "Tableau des hypothèses";
			this.menuItemTabHypothesis.Click += new System.EventHandler(this.menuItemTabHypothesis_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "-";
			// 
			// menuItemProbaHyp
			// 
			this.menuItemProbaHyp.Index = 6;
			this.menuItemProbaHyp.Text = "Probabilités d\'hypothèses";
			this.menuItemProbaHyp.Click += new System.EventHandler(this.menuItemProbaHyp_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 7;
			this.menuItem5.Text = "-";
			// 
			// menuItemDefinedConstraints
			// 
			this.menuItemDefinedConstraints.Index = 8;
			this.menuItemDefinedConstraints.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																										this.menuItemPreferences,
																										this.menuItemExclusions});
			this.menuItemDefinedConstraints.Text = "Contraintes définies";
			// 
			// menuItemExclusions
			// 
			this.menuItemExclusions.Index = 1;
			this.menuItemExclusions.Text = "Exclusions";
			this.menuItemExclusions.Click += new System.EventHandler(this.menuItemExclusions_Click);
			// 
			// menuItemPreferences
			// 
			this.menuItemPreferences.Index = 0;
			this.menuItemPreferences.Text = "Préférences";
			this.menuItemPreferences.Click += new System.EventHandler(this.menuItemPreferences_Click);
			// 
			// menuItemResult
			// 
			this.menuItemResult.Index = 4;
			this.menuItemResult.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemNbScenarios,
																						   this.menuItemScenarioSelection,
																						   this.menuItemScenariosGDI,
																						   this.menuItemScenariosGDIList,
																						   this.menuItemScenarioWithArrow,
																						   this.menuItemScenarioAnalysis,
																						   this.menuItem18,
																						   this.menuItemMatrixProx,
																						   this.menuItemMatrixInd,
																						   this.menuItemPlanProx,
																						   this.menuItemGraphProx});
			this.menuItemResult.Text = "&Résultats";
			// 
			// menuItemNbScenarios
			// 
			this.menuItemNbScenarios.Index = 0;
			this.menuItemNbScenarios.Text = "Nombre de scénarios";
			this.menuItemNbScenarios.Click += new System.EventHandler(this.menuItemNbScenarios_Click);
			// 
			// menuItemScenarioSelection
			// 
			this.menuItemScenarioSelection.Index = 1;
			this.menuItemScenarioSelection.Text = "Classement et sélection de scénarios";
			this.menuItemScenarioSelection.Click += new System.EventHandler(this.menuItemScenarioSelection_Click);
			// 
			// menuItemScenariosGDI
			// 
			this.menuItemScenariosGDI.Index = 2;
			this.menuItemScenariosGDI.Text = "Tableau des scénarios";
			this.menuItemScenariosGDI.Click += new System.EventHandler(this.menuItemScenariosGDI_Click);
			// 
			// menuItemScenariosGDIList
			// 
			this.menuItemScenariosGDIList.Index = 3;
			this.menuItemScenariosGDIList.Text = "Liste des scénarios";
			this.menuItemScenariosGDIList.Click += new System.EventHandler(this.menuItemScenariosGDIList_Click);
			// 
			// menuItemScenarioWithArrow
			// 
			this.menuItemScenarioWithArrow.Index = 4;
			this.menuItemScenarioWithArrow.Text = "Scénarios fléchés";
			this.menuItemScenarioWithArrow.Click += new System.EventHandler(this.menuItemScenarioWithArrow_Click);
			// 
			// menuItemScenarioAnalysis
			// 
			this.menuItemScenarioAnalysis.Index = 5;
			this.menuItemScenarioAnalysis.Text = "Analyse des scénarios";
			this.menuItemScenarioAnalysis.Click += new System.EventHandler(this.menuItemScenarioAnalysis_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 6;
			this.menuItem18.Text = "-";
			// 
			// menuItemMatrixProx
			// 
			this.menuItemMatrixProx.Index = 7;
			this.menuItemMatrixProx.Text = "Matrice des proximités";
			this.menuItemMatrixProx.Click += new System.EventHandler(this.menuItemMatrixProx_Click);
			// 
			// menuItemMatrixInd
			// 
			this.menuItemMatrixInd.Index = 8;
			this.menuItemMatrixInd.Text = "Matrice des indicateurs";
			this.menuItemMatrixInd.Click += new System.EventHandler(this.menuItemMatrixInd_Click);
			// 
			// menuItemPlanProx
			// 
			this.menuItemPlanProx.Index = 9;
			this.menuItemPlanProx.Text = "Plan des proximités";
			this.menuItemPlanProx.Click += new System.EventHandler(this.menuItemPlanProx_Click);
			// 
			// menuItemGraphProx
			// 
			this.menuItemGraphProx.Index = 10;
			this.menuItemGraphProx.Text = "Graphe des proximités";
			this.menuItemGraphProx.Click += new System.EventHandler(this.menuItemGraphProx_Click);
			// 
			// menuItemFollow
			// 
			this.menuItemFollow.Index = 5;
			this.menuItemFollow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemNewAtelier,
																						   this.menuItemUsersList,
																						   this.menuItem2,
																						   this.menuItemSynthese});
			this.menuItemFollow.Text = "&Suivi Atelier";
			// 
			// menuItemNewAtelier
			// 
			this.menuItemNewAtelier.Index = 0;
			this.menuItemNewAtelier.Text = "Ajouter un participant";
			this.menuItemNewAtelier.Click += new System.EventHandler(this.menuItemNewAtelier_Click);
			// 
			// menuItemUsersList
			// 
			this.menuItemUsersList.Index = 1;
			this.menuItemUsersList.Text = "Liste des participants";
			this.menuItemUsersList.Click += new System.EventHandler(this.menuItemUsersList_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// menuItemSynthese
			// 
			this.menuItemSynthese.Index = 3;
			this.menuItemSynthese.Text = "Synthèse générale";
			this.menuItemSynthese.Click += new System.EventHandler(this.menuItemSynthese_Click);
			// 
			// menuItemWindows
			// 
			this.menuItemWindows.Index = 6;
			this.menuItemWindows.MdiList = true;
			this.menuItemWindows.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemWindowsCascade,
																							 this.menuItemMosaiqueHorizontale,
																							 this.menuItemMosaiqueVerticale,
																							 this.menuItemWindowsReduce});
			this.menuItemWindows.Text = "&Fenêtre";
			// 
			// menuItemWindowsCascade
			// 
			this.menuItemWindowsCascade.Index = 0;
			this.menuItemWindowsCascade.Text = "&Cascade";
			this.menuItemWindowsCascade.Click += new System.EventHandler(this.menuItemWindowsCascade_Click);
			// 
			// menuItemMosaiqueHorizontale
			// 
			this.menuItemMosaiqueHorizontale.Index = 1;
			this.menuItemMosaiqueHorizontale.Text = "Mosaique &horizontale";
			this.menuItemMosaiqueHorizontale.Click += new System.EventHandler(this.menuItemMosaiqueHorizontale_Click);
			// 
			// menuItemMosaiqueVerticale
			// 
			this.menuItemMosaiqueVerticale.Index = 2;
			this.menuItemMosaiqueVerticale.Text = "Mosaïques &verticale";
			this.menuItemMosaiqueVerticale.Click += new System.EventHandler(this.menuItemMosaiqueVerticale_Click);
			// 
			// menuItemWindowsReduce
			// 
			this.menuItemWindowsReduce.Index = 3;
			this.menuItemWindowsReduce.Text = "&Tout réduire";
			this.menuItemWindowsReduce.Click += new System.EventHandler(this.menuItemWindowsReduce_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 7;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemHelpHelp,
																						 this.menuItemHelpAbout});
			this.menuItemHelp.Text = "?";
			// 
			// menuItemHelpHelp
			// 
			this.menuItemHelpHelp.Index = 0;
			this.menuItemHelpHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItemHelpHelp.Text = "Aide sur Morphol";
			this.menuItemHelpHelp.Click += new System.EventHandler(this.menuItemHelpHelp_Click);
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Index = 1;
			this.menuItemHelpAbout.Text = "A propos de Morphol";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// menuItemAffichage
			// 
			this.menuItemAffichage.Index = -1;
			this.menuItemAffichage.Text = "";
			// 
			// menuItemSuivi
			// 
			this.menuItemSuivi.Index = -1;
			this.menuItemSuivi.Text = "";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = -1;
			this.menuItemAbout.Text = "";
			// 
			// menuItemAboutAbout
			// 
			this.menuItemAboutAbout.Index = -1;
			this.menuItemAboutAbout.Text = "";
			// 
			// menuItemWindowsCourant1
			// 
			this.menuItemWindowsCourant1.Index = -1;
			this.menuItemWindowsCourant1.Text = "";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 485);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(632, 22);
			this.statusBar.TabIndex = 0;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.toolBarButtonFileNew,
																					   this.toolBarButtonFileOpen,
																					   this.toolBarButtonFilePrint,
																					   this.toolBarButtonFileSave,
																					   this.toolBarButtonSeparator1,
																					   this.toolBarButtonDataDomains,
																					   this.toolBarButtonDataVariables,
																					   this.toolBarButtonDataHypothesis,
																					   this.toolBarButtonSeparator3,
																					   this.toolBarButtonHelp});
			this.toolBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.toolBar.DropDownArrows = true;
			this.helpProvider.SetHelpNavigator(this.toolBar, System.Windows.Forms.HelpNavigator.Topic);
			this.toolBar.ImageList = this.imageListToolBar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.helpProvider.SetShowHelp(this.toolBar, true);
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(632, 25);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// toolBarButtonFileNew
			// 
			this.toolBarButtonFileNew.ImageIndex = 0;
			this.toolBarButtonFileNew.Tag = "toolBarButtonFileNew";
			// 
			// toolBarButtonFileOpen
			// 
			this.toolBarButtonFileOpen.ImageIndex = 1;
			this.toolBarButtonFileOpen.Tag = "toolBarButtonFileOpen";
			this.toolBarButtonFileOpen.ToolTipText = "Ouvrir ...";
			// 
			// toolBarButtonFilePrint
			// 
			this.toolBarButtonFilePrint.ImageIndex = 4;
			this.toolBarButtonFilePrint.Tag = "toolBarButtonFilePrint";
			this.toolBarButtonFilePrint.ToolTipText = "Imprimer";
			// 
			// toolBarButtonFileSave
			// 
			this.toolBarButtonFileSave.ImageIndex = 2;
			this.toolBarButtonFileSave.Tag = "toolBarButtonFileSave";
			this.toolBarButtonFileSave.ToolTipText = "Enregistrer";
			// 
			// toolBarButtonSeparator1
			// 
			this.toolBarButtonSeparator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator1.Tag = "toolBarButtonSeparator1";
			// 
			// toolBarButtonDataDomains
			// 
			this.toolBarButtonDataDomains.ImageIndex = 5;
			this.toolBarButtonDataDomains.Tag = "toolBarButtonDataDomains";
			// 
			// toolBarButtonDataVariables
			// 
			this.toolBarButtonDataVariables.ImageIndex = 5;
			this.toolBarButtonDataVariables.Tag = "toolBarButtonDataVariables";
			this.toolBarButtonDataVariables.ToolTipText = "Liste des variables";
			// 
			// toolBarButtonDataHypothesis
			// 
			this.toolBarButtonDataHypothesis.ImageIndex = 5;
			this.toolBarButtonDataHypothesis.Tag = "toolBarButtonDataHypothesis";
			this.toolBarButtonDataHypothesis.ToolTipText = "Liste des hypothèses";
			// 
			// toolBarButtonSeparator3
			// 
			this.toolBarButtonSeparator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButtonSeparator3.Tag = "toolBarButtonSeparator3";
			// 
			// toolBarButtonHelp
			// 
			this.toolBarButtonHelp.ImageIndex = 12;
			this.toolBarButtonHelp.Tag = "toolBarButtonHelp";
			this.toolBarButtonHelp.ToolTipText = "Aide";
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// treeViewNavigation
			// 
			this.treeViewNavigation.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewNavigation.Enabled = false;
			this.treeViewNavigation.FullRowSelect = true;
			this.helpProvider.SetHelpKeyword(this.treeViewNavigation, "");
			this.helpProvider.SetHelpNavigator(this.treeViewNavigation, System.Windows.Forms.HelpNavigator.TableOfContents);
			this.helpProvider.SetHelpString(this.treeViewNavigation, "");
			this.treeViewNavigation.HideSelection = false;
			this.treeViewNavigation.ImageIndex = 11;
			this.treeViewNavigation.ImageList = this.imageListToolBar;
			this.treeViewNavigation.Location = new System.Drawing.Point(0, 25);
			this.treeViewNavigation.Name = "treeViewNavigation";
			this.treeViewNavigation.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.TreeView.UnderstandingMorphol", 12, 12),
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.TreeView.Workgroup", 13, 13),
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.TreeView.Data", 5, 5, new System.Windows.Forms.TreeNode[] {
																																																	  new System.Windows.Forms.TreeNode("Morphol.Menu.Data.Domains", 5, 5),
																																																	  new System.Windows.Forms.TreeNode("Morphol.Menu.Data.Variables", 5, 5),
																																																	  new System.Windows.Forms.TreeNode("Morphol.Menu.Data.HypothesesGrid", 5, 5),
																																																	  new System.Windows.Forms.TreeNode("Morphol.Menu.Data.Proba", 5, 5)}),
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.TreeView.Results", 23, 23, new System.Windows.Forms.TreeNode[] {
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.NbScenarios", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ScenarioSelection", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ScenarioArray", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ScenarioList", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ScenarioWithArrows", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ScenarioAnalysis", 20, 20),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ProxMatrix", 18, 18),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.IndicMatrix", 18, 18),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ProxPlan", 15, 15),
																																																		  new System.Windows.Forms.TreeNode("Morphol.Menu.Results.ProxGraph", 19, 19)}),
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.Menu.Workgroup.Abstract", 5, 5),
																							new System.Windows.Forms.TreeNode("", 25, 25),
																							new System.Windows.Forms.TreeNode("Morphol.Menu.File.ReportEdition", 22, 22)});
			this.treeViewNavigation.SelectedImageIndex = 11;
			this.helpProvider.SetShowHelp(this.treeViewNavigation, true);
			this.treeViewNavigation.Size = new System.Drawing.Size(272, 460);
			this.treeViewNavigation.TabIndex = 3;
			this.treeViewNavigation.DoubleClick += new System.EventHandler(this.treeViewNavigation_DoubleClick);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "C:\\Documents and Settings\\Administrator\\My Documents\\Visual Studio Projects\\Demo" +
				"_Morphol\\bin\\Debug\\Morphol-help.chm";
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(272, 25);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 460);
			this.splitter.TabIndex = 5;
			this.splitter.TabStop = false;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "xml";
			this.saveFileDialog.Filter = "Fichiers Morphol|*.xml";
			// 
			// buttonEscapeSimulation
			// 
			this.buttonEscapeSimulation.Location = new System.Drawing.Point(209, 3);
			this.buttonEscapeSimulation.Name = "buttonEscapeSimulation";
			this.buttonEscapeSimulation.Size = new System.Drawing.Size(184, 22);	// Mono draws no text on a button 21 pixels high
			this.buttonEscapeSimulation.TabIndex = 7;
			this.buttonEscapeSimulation.Text = "Sortir de la simulation";
			this.buttonEscapeSimulation.Visible = false;
			this.buttonEscapeSimulation.Click += new System.EventHandler(this.buttonEscapeSimulation_Click);
			// 
			// iconList
			// 
			this.iconList.ImageSize = new System.Drawing.Size(16, 16);
			this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
			this.iconList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Morphol
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 507);
			this.Controls.Add(this.buttonEscapeSimulation);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.treeViewNavigation);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.statusBar);
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Find);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "Morphol";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Morphol";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Morphol_Closing);
			this.Load += new System.EventHandler(this.Morphol_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Opens or refreshes the domain list view.
		/// </summary>
		private void menuItemDomainList_Click(object sender, System.EventArgs e)
		{
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorDomainList));		
		}

		private void menuItemVariableAutoCreate_Click(object sender, System.EventArgs e)
		{
			// The dialog receives the project, the list to fill, the element type and the
			// translated labels for the generated variables.
			DialogAutoCreate diagAutoCreate = new DialogAutoCreate(_project,
				_project.VariableList,
				typeof(global::Morphol.Elements.Variable),
				XmlLabelHandler.GetMsg("Variable"),
				XmlLabelHandler.GetMsg("VarAbbreviation"),
				XmlLabelHandler.GetMsg("Variable")
				);
			if (diagAutoCreate.ShowDialog() == DialogResult.OK)
			{			
				// The project is marked changed only on OK.
				Project.HasChanged = true;
			}
			
		}

		private void menuItemNbScenarios_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the scenario count view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorNbScenarios));			
		}

		private void menuItemScenarioSelection_Click(object sender, System.EventArgs e)
		{
			// The selection dialog comes first; cancelling it opens nothing.
			DialogScenarioVisualisation diag = new DialogScenarioVisualisation(_project);
			if(diag.ShowDialog() == DialogResult.Cancel)
				return;

			global::Morphol.GraphAdaptators.GraphAdaptatorScenarioSelection gas;
			// The adaptator fetched here is cast to the selection type, so the lookup must find
			// one.
			gas = (global::Morphol.GraphAdaptators.GraphAdaptatorScenarioSelection)_project.GraphAdaptatorGetByType(
				typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenarioSelection));

			// The selection is stored before LaunchGraph so that UpdateData works on it.
			gas.ScenarioList = diag.SelectedScenarioList;

			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenarioSelection));			
		}

		private void menuItemScenariosGDI_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the scenario array view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenariosGDIArray));			
		}

		private void menuItemDomainAdd_Click(object sender, System.EventArgs e)
		{
			// Opened as a non-modal MDI child, so the user can keep using the main window.
			Dialogs.DialogDomain diagDomain = new Dialogs.DialogDomain(_project);
			diagDomain.MdiParent = this;
			diagDomain.Show();
		}

		private void menuItemDomainAutoCreate_Click(object sender, System.EventArgs e)
		{
			// Same dialog as variable auto-creation, filling the domain list with domain elements
			// and labels.
			DialogAutoCreate diagAutoCreate = new DialogAutoCreate(_project,
				_project.DomainList,
				typeof(global::Morphol.Elements.Domain),
				XmlLabelHandler.GetMsg("Domain"),
				XmlLabelHandler.GetMsg("DomAbbreviation"),
				XmlLabelHandler.GetMsg("Domain")
				);
			if (diagAutoCreate.ShowDialog() == DialogResult.OK)
			{
				// The project is marked changed only on OK.
				Project.HasChanged = true;
			}
		}

		private void menuItemMatrixInd_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the indicator matrix view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorDataGridIndicators));			
		}

		private void menuItemMatrixProx_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the proximity matrix view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorDataGridProximities));		
		}

		private void menuItemTabHypothesis_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the hypotheses grid.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorTabHypothesis));			
		}

		private void menuItemPlanProx_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the proximity plan view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorPlanProximities));			
		}

		private void menuItemGraphProx_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the proximity graph view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorGraphProximities));	
	
		}

		private void menuItemScenariosGDIList_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the scenario list view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenariosGDIList));
			
		}

		private void menuItemScenarioAnalysis_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the scenario analysis view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenarioAnalysis));
			
		}

		private void menuItemPersonalize_Click(object sender, System.EventArgs e)
		{
			// A modal dialog on the current project.
			Dialogs.DialogPersonalize diagPersonalize = new Dialogs.DialogPersonalize(_project);
			diagPersonalize.ShowDialog();		
		}

		private void menuItemTabScenario_Click(object sender, System.EventArgs e)
		{
			// Uses the same adaptator type as menuItemScenariosGDI_Click.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenariosGDIArray));
		}

		private void menuItemScenarioWithArrow_Click(object sender, System.EventArgs e)
		{
			// The arrow view uses the GraphAdaptatorScenariosGDI type.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorScenariosGDI));
		}

		private void menuItemExclusions_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the exclusion list view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorExclusionList));
		}

		private void menuItemPreferences_Click(object sender, System.EventArgs e)
		{
			// Opens or refreshes the preference list view.
			LaunchGraph(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorPreferenceList));
		}

		private void menuItemProbaHyp_Click(object sender, System.EventArgs e)
		{
			// Two steps: a selection dialog first, then, only on OK, the probability dialog for
			// the chosen Var.
			Dialogs.DialogSelectForProba diagSelect = new Dialogs.DialogSelectForProba(_project);

			if(diagSelect.ShowDialog() == DialogResult.OK)
			{	
				Dialogs.DialogProbability diagProba = new Dialogs.DialogProbability(_project, diagSelect.Var);	
				diagProba.ShowDialog();
			}

		}
	}
}
