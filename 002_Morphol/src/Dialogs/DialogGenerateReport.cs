/*
 * Collects a report configuration and generates the project's Word report on a background thread.
 * Three checked lists (data, users, results) are filled with localized labels. When OK is clicked,
 * the checked labels are stored in _selectedData and an output file is chosen. The worker then
 * writes, in order, the page header, cover page, table of contents, users, data, chapters taken
 * from an XML report file, and the abstract. It then refreshes the contents, saves, and optionally
 * prints. XML chapters and graph entries are included only when their link text equals one of the
 * stored labels.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using WordDocumentEditor;
using Morphol.GraphAdaptators;

namespace Morphol.Dialogs
{
	/// <summary>
	/// DialogGenerateReport est le formulaire dédié à la configuration et à la génération du rapport Word du projet
	/// </summary>

	public class DialogGenerateReport : CopyrightedForm
	{
		private System.Windows.Forms.TabControl		tabControl;
		private System.Windows.Forms.TabPage		tabPageGeneral;
		private System.Windows.Forms.TabPage		tabData;
		private System.Windows.Forms.TabPage		tabResults;
		private System.Windows.Forms.GroupBox		groupBoxConf;
		private System.Windows.Forms.GroupBox		groupBoxOptions;
		private System.Windows.Forms.CheckBox		checkBoxEverything;
		private System.Windows.Forms.CheckBox		checkBoxXML;
		private System.Windows.Forms.CheckBox		checkBoxUser;
		private System.Windows.Forms.CheckBox		checkBoxData;
		private System.Windows.Forms.CheckBox		checkBoxResult;
		private System.Windows.Forms.CheckBox		checkBoxOpenWord;
		private System.Windows.Forms.CheckBox		checkBoxPrint;
		private System.Windows.Forms.Label			labelPrint;
		private System.Windows.Forms.Label			labelOpenWord;
		private System.Windows.Forms.Label			labelGeneral;
		private System.Windows.Forms.Label			labelUser;
		private System.Windows.Forms.Label			labelData;
		private System.Windows.Forms.Label			labelResult;
		private System.Windows.Forms.Label			labelComplete;
		private System.Windows.Forms.Label			labelDefinitions;
		private System.Windows.Forms.CheckedListBox	checkedListBoxUser;
		private System.Windows.Forms.CheckedListBox	checkedListBoxData;
		private System.Windows.Forms.CheckedListBox	checkedListBoxResult;
		private System.Windows.Forms.Button			buttonConfMatrix;
		private System.Windows.Forms.Button			buttonConfGraph;
		private System.Windows.Forms.Button			buttonConfPlan;
		private System.Windows.Forms.Button			buttonOK;
		private System.Windows.Forms.Button			buttonCancel;

		private System.ComponentModel.IContainer	components;

		/// <summary>
		/// When true, the dialog runs in print mode: the options group is locked, printing is
		/// checked, and Word is never left open.
		/// </summary>
		private bool			_printFlag;
		/// <summary>
		/// Set by buttonOK_Click before the worker thread starts; GenerateWordReport passes it to
		/// SaveAs.
		/// </summary>
		private string			_filename;
		private Project			_project;
		/// <summary>
		/// Starts true; only ValidationHandler changes it, and only to false, so one invalid file
		/// makes every later ValidateXML call on this instance return false.
		/// </summary>
		private bool			_isValidXML = true;

		/// <summary>
		/// Keys are the exact display texts of checked items, with value true. IsSelectedData
		/// compares XML link texts against them, so a link matches only if its text equals the
		/// localized label.
		/// </summary>
		private Hashtable		_selectedData = new Hashtable();
						
		// Nécessaire au concepteur

		/// <summary>
		/// Constructeur de DialogGenerateReport.
		/// </summary>

		private DialogGenerateReport()
		{
			// Parameterless constructor used by the forms designer; it builds the controls but
			// sets no project.
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur affectant le projet à la fenêtre de dialogue
		/// </summary>

		public DialogGenerateReport(Project project, bool printFlag)
		{
			InitializeComponent();

			_printFlag = printFlag;

			buttonOK.Text		= XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text	= XmlLabelHandler.GetMsg("Cancel");
			
			// Indices 0 to 2 follow the order in which InitializeComponent adds the pages:
			// general, data, results.
			tabControl.TabPages[0].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.General");
			tabControl.TabPages[1].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Data");
			tabControl.TabPages[2].Text = XmlLabelHandler.GetMsg("DialogGenerateReport.Tab.Results");
			labelGeneral.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelGeneral");
			labelComplete.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelComplete");
			labelDefinitions.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelDefinitions");
			labelOpenWord.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelOpenWord");
			labelPrint.Text				= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelPrint");
			labelData.Text				= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelData") + " :";
			labelUser.Text				= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelUser") + " :";
			labelResult.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.LabelResults") + " :";
			checkBoxData.Text			= XmlLabelHandler.GetMsg("SelectAll");
			checkBoxResult.Text			= XmlLabelHandler.GetMsg("SelectAll");
			checkBoxUser.Text			= XmlLabelHandler.GetMsg("SelectAll");
			checkBoxEverything.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.CompleteReport") + " (" + XmlLabelHandler.GetMsg("SelectAll") + ")";
			checkBoxOpenWord.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.OpenWord");
			checkBoxXML.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.InsertDefinitions");
			checkBoxPrint.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.Print");
			groupBoxConf.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.Configuration");
			groupBoxOptions.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.Options");
			buttonConfMatrix.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.ConfMatrix");
			buttonConfGraph.Text		= XmlLabelHandler.GetMsg("DialogGenerateReport.ConfGraph");
			buttonConfPlan.Text			= XmlLabelHandler.GetMsg("DialogGenerateReport.ConfMap");

			_project					= project;

			// Must run before checkBoxEverything is checked below. Its CheckedChanged handler
			// checks every existing item, so with empty lists nothing would end up selected.
			InitCheckBoxesList();

			// The checkbox starts unchecked, so this raises CheckedChanged. That checks every item
			// in all three lists and disables the lists and their select-all boxes.
			checkBoxEverything.Checked = true;
			checkBoxXML.Checked = true;
			// In print mode the report is printed after saving, and the options group is disabled
			// so the user cannot turn printing off or ask for Word to stay open.
			if(printFlag) 
			{
				this.Text					= XmlLabelHandler.GetMsg("PrintReport");
				groupBoxOptions.Enabled		= false;
				checkBoxPrint.Checked		= true;
				InterfaceHelp.DynamicHelp(this, this.Text);
			}
			else 
			{
				// Menu labels carry an ampersand mnemonic marker, which is removed before the text
				// is used as a title.
				this.Text					= XmlLabelHandler.GetMsg("Morphol.Menu.File.ReportEdition").Replace("&", "");
				InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"));
			}
		}


		/// <summary>
		/// Libère les ressources système
		/// </summary>

		protected override void Dispose(bool disposing)
		{

			if(disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialise les checkBoxLists des données, des utilisateurs et des résultats à sélectionnables pour l'export.
		/// </summary>

		private void InitCheckBoxesList()
		{
			InitDataListToCheck();
			InitUserListToCheck();
			InitResultListToCheck();
		}

		/// <summary>
		/// Item order is a contract with WriteData, which tests indices 0 to 6 in this same order.
		/// Inserting or reordering items here changes which section each checkbox produces.
		/// </summary>
		private void			InitDataListToCheck()
		{
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Domain") + " : " + XmlLabelHandler.GetMsg("DomainList"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Domain") + " : " + XmlLabelHandler.GetMsg("DomainsData"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Variable") + " : " + XmlLabelHandler.GetMsg("VariableList"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Variable") + " : " + XmlLabelHandler.GetMsg("VariablesData"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Hypothesis") + " : " + XmlLabelHandler.GetMsg("HypothesisList"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Hypothesis") + " : " + XmlLabelHandler.GetMsg("HypothesesData"));
			checkedListBoxData.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid").Replace("&", ""));
		}

		/// <summary>
		/// Index 0 and 1 are read by WriteUsers, and index 2 by WriteSynthese.
		/// </summary>
		private void			InitUserListToCheck()
		{
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UserList"));
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("UsersData"));
			checkedListBoxUser.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract").Replace("&", ""));
		}

		/// <summary>
		/// These items are never tested by index. They reach the report only through their texts in
		/// _selectedData, matched against link elements of the XML report file.
		/// </summary>
		private void			InitResultListToCheck()
		{
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.NbScenarios").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxMatrix").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.IndicMatrix").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan").Replace("&", ""));
			checkedListBoxResult.Items.Add(XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxGraph").Replace("&", ""));
		}

		/// <summary>
		/// Renvoi vrai si la sélection de données pour l'export est valide; faux sinon
		/// </summary>

		private bool			IsValidSelection()
		{
			// The selection is refused only when all three lists have nothing checked; one checked
			// item in any list is enough.
			if(IsClear(checkedListBoxData) && IsClear(checkedListBoxUser) && IsClear(checkedListBoxResult))
				return false;
			return true;
		}

		private bool			IsClear(CheckedListBox checkedListBox)
		{
			return checkedListBox.CheckedItems.Count == 0;
		}

		private bool			IsSelectedData(string data)
		{
			// Hashtable returns null for a missing key, so any label ever added counts as
			// selected.
			return _selectedData[data] != null;
		}

		private void			CheckedListBoxSelection(CheckedListBox checkedListBox, bool selection)
		{
			for(int i = 0; i < checkedListBox.Items.Count; i ++)
				checkedListBox.SetItemChecked(i, selection);
		}

		/// <summary>
		/// With check true, all items are checked and both the list and its select-all box are
		/// disabled; with false, all are unchecked and both are enabled again. Setting
		/// checkBox.Checked fires its own handler, which repeats the same selection.
		/// </summary>
		private void			CheckSelection(CheckedListBox checkedListBox, CheckBox checkBox, bool check)
		{
			CheckedListBoxSelection(checkedListBox, check);
			checkedListBox.Enabled = !check;
			checkBox.Checked = check;
			checkBox.Enabled = !check;
		}

		/// <summary>
		/// Trouve si le chapitre du rapport doit être écrit ou non
		/// </summary>

		private bool			ChapterMustBeEdited(XmlNode node)
		{
			// The search covers all descendants, including nested chapters. A chapter title is
			// therefore written if any sub-chapter or graph entry below it links to a selected
			// label.
			XmlNodeList nodeList = node.SelectNodes("descendant::link");
			
			foreach(XmlNode subNode in nodeList)
				if(IsSelectedData(subNode.InnerText))
					return true;
				
			return false;
		}

		/// <summary>
		/// Met à jour la liste des données à écrire dans le rapport
		/// </summary>

		private void			GetCheckedData(CheckedListBox checkedListBox)
		{
			// Keys are only added here; unchecked items are simply absent, and nothing is removed.
			foreach(string item in checkedListBox.CheckedItems)
				_selectedData[item] = true;
		}

		/// <summary>
		/// Affiche le dialogue de sauvegarde de fichier et renvoit le nom du fichier de sorti
		/// </summary>

		private string			FileSave(string filename)
		{
			// Returns null when the user cancels, which buttonOK_Click treats as abandoning the
			// report.
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.FileName	= filename;
			saveFileDialog.Filter	= XmlLabelHandler.GetMsg("WordFiles") + "|*.doc";

			if(saveFileDialog.ShowDialog() == DialogResult.OK)
				return saveFileDialog.FileName;
			else
				return null;
		}

		/// <summary>
		/// Ecrit dans le rapport
		/// </summary>

		private void		SimpleExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string blockText)
		{
			// The style is set before writing so the title uses the heading style; the list then
			// writes its own entries in the given block style.
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);

			list.ToWordSimple(wordEditor, blockText);
		}

		private void		DetailedExport(DocumentEditor wordEditor, ElementList list, string title, string heading, string subHeading, string blockText)
		{
			wordEditor.SetTextStyle(heading);
			wordEditor.WriteLn(title);

			// Same as SimpleExport, except the list writes one sub-heading per element in
			// subHeading style, followed by its details.
			list.ToWordDetailed(wordEditor, subHeading, blockText, false);
		}

		public void SetFineTOC(DocumentEditor wordEditor)
		{
			// Restyles the three table-of-contents levels using one set of style names. If any
			// call throws, it retries the same settings with a second set of names. A failure
			// there is swallowed, so the report keeps whatever styling was applied. Left indents
			// grow with the level.
			try
			{
				wordEditor.SetStyleBase("TM 1", "Micmac Block Text");
				wordEditor.SetStyleName("TM 1", "Tahoma");
				wordEditor.SetStyleSize("TM 1", 10);
				wordEditor.SetStyleCaps("TM 1", false);
				wordEditor.SetStyleBold("TM 1", false);
				wordEditor.SetStyleSpacingBefore("TM 1", 6);

				wordEditor.SetStyleBase("TM 2", "Micmac Block Text");
				wordEditor.SetStyleName("TM 2", "Tahoma");
				wordEditor.SetStyleSize("TM 2", 10);
				wordEditor.SetStyleCaps("TM 2", false);
				wordEditor.SetStyleBold("TM 2", false);
				wordEditor.SetStyleSpacingBefore("TM 2", 0);
				wordEditor.SetStyleSpacingLeft("TM 2", 0.35F);

				wordEditor.SetStyleBase("TM 3", "Micmac Block Text");
				wordEditor.SetStyleName("TM 3", "Tahoma");
				wordEditor.SetStyleSize("TM 3", 10);
				wordEditor.SetStyleCaps("TM 3", false);
				wordEditor.SetStyleBold("TM 3", false);
				wordEditor.SetStyleSpacingLeft("TM 3", 0.71F);
			}
			catch(Exception)
			{
				try
				{
					wordEditor.SetStyleBase("TOC 1", "Micmac Block Text");
					wordEditor.SetStyleName("TOC 1", "Tahoma");
					wordEditor.SetStyleSize("TOC 1", 10);
					wordEditor.SetStyleCaps("TOC 1", false);
					wordEditor.SetStyleBold("TOC 1", false);
					wordEditor.SetStyleSpacingBefore("TOC 1", 6);

					wordEditor.SetStyleBase("TOC 2", "Micmac Block Text");
					wordEditor.SetStyleName("TOC 2", "Tahoma");
					wordEditor.SetStyleSize("TOC 2", 10);
					wordEditor.SetStyleCaps("TOC 2", false);
					wordEditor.SetStyleBold("TOC 2", false);
					wordEditor.SetStyleSpacingBefore("TOC 2", 0);
					wordEditor.SetStyleSpacingLeft("TOC 2", 0.35F);

					wordEditor.SetStyleBase("TOC 3", "Micmac Block Text");
					wordEditor.SetStyleName("TOC 3", "Tahoma");
					wordEditor.SetStyleSize("TOC 3", 10);
					wordEditor.SetStyleCaps("TOC 3", false);
					wordEditor.SetStyleBold("TOC 3", false);
					wordEditor.SetStyleSpacingLeft("TOC 3", 0.71F);
				}
				catch(Exception)
				{}
			}
		}

		private void		WriteTitle(DocumentEditor wordEditor)
		{
			// Writes the project name into the page header, then returns to the body so that later
			// writes land in the document rather than the header.
			wordEditor.GoToHeader();
			wordEditor.Write("Morphol - " + _project.ProjectName);
			wordEditor.ReturnsToDocument();
		}

		private void		WriteFirstPage(DocumentEditor wordEditor)
		{
			// Eighteen empty lines push the cover title down the page; the page break makes the
			// contents start on a fresh page.
			wordEditor.NewLine(18);
			wordEditor.SetTextStyle("Titre Page de Garde");
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.Title"));
			wordEditor.WriteLn(_project.ProjectName);

			wordEditor.Pagebreak();			
		}

		private void		WriteTOC(DocumentEditor wordEditor)
		{
			wordEditor.SetTextStyle("Titre 0");
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.TOC"));

			// The inserted table of contents is filled only when UpdateTOC runs at the end of
			// GenerateWordReport, after every heading has been written.
			wordEditor.AddTOC();

			SetFineTOC(wordEditor);
		}

		private void		WriteUsers(DocumentEditor wordEditor)
		{
			// The section, heading included, is skipped when no user item is checked or the
			// project has no users.
			if(IsClear(checkedListBoxUser) || _project.UserList.Count == 0)
				return;

			wordEditor.SetTextStyle("Morphol Heading 1");
			
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("DialogGenerateReport.UserPresentation"));

			if(checkedListBoxUser.CheckedIndices.Contains(0))
				SimpleExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("UserList"), "Morphol Heading 2", "Morphol Block Text");

			if(checkedListBoxUser.CheckedIndices.Contains(1))
				DetailedExport(wordEditor, _project.UserList, XmlLabelHandler.GetMsg("DialogGenerateReport.UsersDescription"), "Morphol Heading 2", "Morphol Heading 3", "Morphol Block Text");
		}

		private void		WriteData(DocumentEditor wordEditor)
		{
			// Each checked index writes one sub-section under a single "input data" heading. For
			// example, indices 0 and 3 give the domain list followed by the detailed variable
			// descriptions.
			if(IsClear(checkedListBoxData))
				return;

			wordEditor.SetTextStyle("Morphol Heading 1");
			wordEditor.WriteLn(XmlLabelHandler.GetMsg("InputData"));
			
			if(checkedListBoxData.CheckedIndices.Contains(0))
				SimpleExport(wordEditor, _project.DomainList, XmlLabelHandler.GetMsg("DomainList"), "Morphol Heading 2", "Morphol Block Text");
 
			if(checkedListBoxData.CheckedIndices.Contains(1))
				DetailedExport(wordEditor, _project.DomainList, XmlLabelHandler.GetMsg("DialogGenerateReport.DomainsDescription"), "Morphol Heading 2", "Morphol Heading 3", "Morphol Block Text");

			if(checkedListBoxData.CheckedIndices.Contains(2))
				SimpleExport(wordEditor, _project.VariableList, XmlLabelHandler.GetMsg("VariableList"), "Morphol Heading 2", "Morphol Block Text");

			if(checkedListBoxData.CheckedIndices.Contains(3))
				DetailedExport(wordEditor, _project.VariableList, XmlLabelHandler.GetMsg("DialogGenerateReport.VariablesDescription"), "Morphol Heading 2", "Morphol Heading 3", "Morphol Block Text");

			if(checkedListBoxData.CheckedIndices.Contains(4))
				SimpleExport(wordEditor, _project.HypothesisList, XmlLabelHandler.GetMsg("HypothesisList"), "Morphol Heading 2", "Morphol Block Text");

			if(checkedListBoxData.CheckedIndices.Contains(5))
				DetailedExport(wordEditor, _project.HypothesisList, XmlLabelHandler.GetMsg("DialogGenerateReport.HypothesesDescription"), "Morphol Heading 2", "Morphol Heading 3", "Morphol Block Text");
			
			if(checkedListBoxData.CheckedIndices.Contains(6))
			{
				wordEditor.SetTextStyle("Morphol Heading 2");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid").Replace("&", ""));
				
				// The hypotheses grid comes from the project's graph adaptator of that type, which
				// writes itself into the document.
				_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorTabHypothesis)).SendToWord(wordEditor);
			}
		}

		private void		WriteSynthese(DocumentEditor wordEditor)
		{
			// Index 2 of the user list controls the abstract; a null or empty abstract writes
			// nothing even when it is checked.
			if(checkedListBoxUser.CheckedIndices.Contains(2) && _project.Abstract != null && _project.Abstract != "")
			{
				wordEditor.SetTextStyle("Morphol Heading 1");
				wordEditor.WriteLn(XmlLabelHandler.GetMsg("Morphol.Menu.Workgroup.Abstract").Replace("&", ""));
				wordEditor.SetTextStyle("Morphol Block Text");
				wordEditor.WriteLn(_project.Abstract);
			}
		}

		/// <summary>
		/// Charge le fichier XML passé en paramètre s'il est valide; renvoie null sinon
		/// </summary>

		private XmlDocument LoadXML(string fileName)
		{
			// The file is read twice: once through the validating reader, then again into the DOM,
			// and only if validation passed.
			XmlDocument fileXML = new XmlDocument();

			if(!ValidateXML(fileName))
				return null;
			
			fileXML.Load(fileName);
			return fileXML;
		}

		/// <summary>
		/// Effectue la validation du XML en fonction de son DTD
		/// </summary>

		private bool		ValidateXML(string fileName)
		{
			// DTD validation errors do not throw here; each one goes to ValidationHandler, which
			// shows a message and clears _isValidXML. A missing or malformed file throws instead
			// and is caught below.
			XmlTextReader reader = new XmlTextReader(fileName);
			XmlValidatingReader validator = new XmlValidatingReader(reader);

			try 
			{
				// Set the validation event handler.
				validator.ValidationType = ValidationType.DTD;
				validator.ValidationEventHandler += new ValidationEventHandler(ValidationHandler);

				// Read XML data
				while (validator.Read()){};
				reader.Close();
			}
			catch(System.Exception e)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + e.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				reader.Close();
				return false;
			}
			return _isValidXML;
		}
		private void		ValidationHandler(object sender, ValidationEventArgs args)
		{
			MessageBox.Show(XmlLabelHandler.GetMsg("Error.InvalidXml") + "\r\n" + args.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			_isValidXML = false;
		}

		private void		WriteDataFromXml(DocumentEditor wordEditor)
		{
			// The report template path is read from the project's parent form, which is cast to
			// Morphol.
			string		xmlFileName	= ((Morphol)_project.ParentForm).ReportFile;
			XmlDocument	fileXml		= LoadXML(xmlFileName);
			
			if(fileXml == null)
				return;

			// Pour chaque node chapterList
			XmlNodeList chapterListnodeList = fileXml.GetElementsByTagName("chapterList");
			// Only chapter lists directly under the MorpholReport element are started here. Nested
			// lists are reached by recursion in ReadChapterAndEditReport, so filtering on the
			// parent keeps them from being written twice.
			foreach(XmlNode chapterListNode in chapterListnodeList)
				if(chapterListNode.ParentNode.Name == "MorpholReport")
					ReadChapterListAndEditReport(chapterListNode.ChildNodes, wordEditor); 
		}

		private void		ReadChapterListAndEditReport(XmlNodeList nodeList, DocumentEditor wordEditor)
		{
			foreach(XmlNode node in nodeList)
				ReadChapterAndEditReport(node, wordEditor);
		}

		private void		ReadChapterAndEditReport(XmlNode xmlNode, DocumentEditor wordEditor)
		{
			// These defaults are used when a chapter has no chapterName or chapterStyle child.
			string chapterName		= "Chapter Name";
			string chapterStyle		= "Morphol Block Text";
			XmlNodeList subNodeList	= xmlNode.ChildNodes;

			// Only the title depends on this test. The children are walked in every case, but each
			// graph entry checks its own link, so a chapter without selected links writes nothing.
			if(ChapterMustBeEdited(xmlNode))
			{
				// The if/else chain is the loop body; when a child appears more than once, the
				// last one wins.
				foreach(XmlNode subNode in subNodeList)
				if(subNode.Name == "chapterName")
					chapterName = subNode.InnerText;
				else if(subNode.Name == "chapterStyle")
					chapterStyle = subNode.InnerText;

				wordEditor.NewLine();
				wordEditor.SetTextStyle(chapterStyle);
				wordEditor.WriteLn(chapterName);
			}

			// Chapters nest to any depth: a chapterList child recurses back through
			// ReadChapterListAndEditReport.
			foreach(XmlNode subNode in subNodeList)
				if(subNode.Name == "chapterList")						// Chapitres et sous chapitres
					ReadChapterListAndEditReport(subNode.ChildNodes, wordEditor);
				else if(subNode.Name == "formGraphList")				// Formes ou graphes
					ReadFormGraphList(subNode.ChildNodes, wordEditor);
		}

		private void		ReadFormGraphList(XmlNodeList nodeList, DocumentEditor wordEditor)
		{
			foreach(XmlNode node in nodeList)
				ReadFormGraphAndPaste(node, wordEditor);
		}

		private void		ReadFormGraphAndPaste(XmlNode xmlNode, DocumentEditor wordEditor)
		{
			string link				= "";
			string type				= "";
			string typeForm			= "";
			string definition		= "";
			string styleTitleForm	= "";

			// Unknown child elements are ignored; a missing one leaves its value empty.
			foreach(XmlNode node in xmlNode)
				if(node.Name == "link")
					link = node.InnerText;
				else if(node.Name == "type")
					type = node.InnerText;
				else if(node.Name == "typeForm")
					typeForm = node.InnerText;
				else if(node.Name == "definition")
					definition = node.InnerText;
				else if(node.Name == "styleTitleForm")
					styleTitleForm = node.InnerText;
			
			// Trouver si on doit inclure la forme ou le graphe ou non
			if(IsSelectedData(link))				// S'il est sélectionné
			{
				// The type name is the fixed prefix plus the type element, so "Plan" gives
				// Morphol.GraphAdaptators.GraphAdaptatorPlan. Type.GetType without an assembly
				// name searches only the calling assembly and the core library.
				Type oTypeOfAdaptator = Type.GetType("Morphol.GraphAdaptators.GraphAdaptator" + type);
				
				// An unknown type shows an error and skips this entry only; the rest of the XML
				// continues to be processed.
				if(oTypeOfAdaptator == null)
				{
					MessageBox.Show(type + " : " + XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Link"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				PasteDataInWordReport(_project.GraphAdaptatorGetByType(oTypeOfAdaptator), definition, styleTitleForm, wordEditor);
			}
		}

		private void		PasteDataInWordReport(GraphAdaptator adaptator, string definition, string styleTitle, DocumentEditor wordEditor)
		{
			// The style comes from the styleTitleForm element. The adaptator's title is written
			// only if it has one, but the style is set either way.
			wordEditor.SetTextStyle(styleTitle);

			if(adaptator.FormTitle != null)
				wordEditor.WriteLn(adaptator.FormTitle);

			// Definitions from the XML file are inserted only when the "insert definitions" box is
			// checked.
			if(checkBoxXML.Checked)
			{
				wordEditor.SetTextStyle("Morphol Block Text");
				wordEditor.WriteLn(definition);
				wordEditor.NewLine();
			}

			adaptator.SendToWord(wordEditor);
		}

		private void		GenerateWordReport()
		{
			bool			openWord;

			// Print mode never keeps Word open, whatever checkBoxOpenWord shows.
			if(_printFlag)
				openWord		= false;
			else
				openWord		= checkBoxOpenWord.Checked;

			// With openWord true, the document is created in a visible Word that is left running
			// for the user.
			DocumentEditor oWordEditor = _project.CreateWordDocument(openWord);

			try
			{
				// En-tête de chaque page
				WriteTitle(oWordEditor);

				// Première page
				WriteFirstPage(oWordEditor);

				// Version préliminaire des matières
				WriteTOC(oWordEditor);
			
				// Users
				WriteUsers(oWordEditor);

				// Données
				WriteData(oWordEditor);

				// Résultats / écriture dynamique
				WriteDataFromXml(oWordEditor);

				// Synthèse
				WriteSynthese(oWordEditor);

				// Mise à jour des matières
				oWordEditor.UpdateTOC();

				// Sauvegarde du fichier dans le dossier de résultat
				oWordEditor.SaveAs(_filename);

				// Printing happens only after the file has been saved.
				if(checkBoxPrint.Checked)
					oWordEditor.Print();
			}
			finally
			{
				// Runs even when a step throws, so a hidden Word instance is closed whether or not
				// the report succeeded; a visible one is left open.
				if(!openWord)
					oWordEditor.Quit();
			}

			// Reached only when every step succeeded; otherwise the exception goes up to
			// GenerateWordReportOrReportError.
			MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Label"), XmlLabelHandler.GetMsg("DialogGenerateReport.Success.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// Body of the report's thread: an error is reported, it does not end the program
		private void		GenerateWordReportOrReportError()
		{
			try
			{
				GenerateWordReport();
			}
			catch(System.Exception exception)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + exception.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The order is: check the selection, ask for a file name, record the checked labels,
			// start the worker, close the dialog. The dialog closes without waiting for the
			// worker, which still reads this form's fields and checkboxes.
			if(IsValidSelection())	// Rapport non vide
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					_filename = FileSave(XmlLabelHandler.GetMsg("DialogGenerateReport.FileName") + " - " + _project.ProjectName + ".doc");

					// Cancelling the save dialog leaves this dialog open with its selection
					// unchanged.
					if(_filename == null)	// Pas de nom de fichier
					{
						this.Cursor = Cursors.Default;
						return;
					}

					// The worker reads _selectedData only through IsSelectedData, so these calls
					// must come before the thread starts.
					GetCheckedData(checkedListBoxData);
					GetCheckedData(checkedListBoxUser);
					GetCheckedData(checkedListBoxResult);

					Thread thread = new Thread(new ThreadStart(GenerateWordReportOrReportError));
					thread.Start();
				}
				catch(System.Exception exception)
				{
					// This catch covers only failures before the thread starts; errors raised
					// inside the report are shown by GenerateWordReportOrReportError.
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.Word") + "\r\n" + exception.Message, XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				this.Cursor = Cursors.Default;
			
				// The dialog result is OK even when the catch above ran.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogGenerateReport.Error.Selection"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void buttonConfMatrix_Click(object sender, System.EventArgs e)
		{
			// Each configuration dialog is shown modally and disposed as soon as it closes.
			DialogConfiguration oDialogConfiguration = new DialogConfiguration(_project, typeof(GraphAdaptatorDataGrid));
			oDialogConfiguration.ShowDialog();
			oDialogConfiguration.Dispose();
		}

		private void buttonConfPlan_Click(object sender, System.EventArgs e)
		{
			DialogConfiguration oDialogConfiguration = new DialogConfiguration(_project, typeof(GraphAdaptatorPlan));
			oDialogConfiguration.ShowDialog();
			oDialogConfiguration.Dispose();
		}

		private void buttonConfGraph_Click(object sender, System.EventArgs e)
		{
			// Unlike the other two buttons, this one passes the project's existing adaptator
			// instance rather than a type.
			DialogConfiguration oDialogConfiguration = new DialogConfiguration(_project, _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorGraphProximities)));
			oDialogConfiguration.ShowDialog();
			oDialogConfiguration.Dispose();
		}

		private void checkBoxEverything_CheckedChanged(object sender, System.EventArgs e)
		{
			// The same flag is applied to all three lists, so checking "complete report" selects
			// and locks everything, and unchecking it clears and unlocks everything.
			CheckSelection(checkedListBoxData, checkBoxData, checkBoxEverything.Checked);
			CheckSelection(checkedListBoxUser, checkBoxUser, checkBoxEverything.Checked);
			CheckSelection(checkedListBoxResult, checkBoxResult, checkBoxEverything.Checked);
		}
		private void checkBoxData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checks or unchecks every item of the data list; the user and results boxes below do
			// the same for their own lists.
			CheckedListBoxSelection(checkedListBoxData, checkBoxData.Checked);
		}

		private void checkBoxUser_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxUser, checkBoxUser.Checked);
		}

		private void checkBoxResult_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckedListBoxSelection(checkedListBoxResult, checkBoxResult.Checked);
		}

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogGenerateReport));
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxOptions = new System.Windows.Forms.GroupBox();
			this.labelPrint = new System.Windows.Forms.Label();
			this.labelOpenWord = new System.Windows.Forms.Label();
			this.checkBoxOpenWord = new System.Windows.Forms.CheckBox();
			this.checkBoxPrint = new System.Windows.Forms.CheckBox();
			this.groupBoxConf = new System.Windows.Forms.GroupBox();
			this.buttonConfMatrix = new System.Windows.Forms.Button();
			this.buttonConfGraph = new System.Windows.Forms.Button();
			this.buttonConfPlan = new System.Windows.Forms.Button();
			this.checkBoxEverything = new System.Windows.Forms.CheckBox();
			this.labelComplete = new System.Windows.Forms.Label();
			this.checkBoxXML = new System.Windows.Forms.CheckBox();
			this.labelDefinitions = new System.Windows.Forms.Label();
			this.labelGeneral = new System.Windows.Forms.Label();
			this.tabData = new System.Windows.Forms.TabPage();
			this.checkBoxUser = new System.Windows.Forms.CheckBox();
			this.checkBoxData = new System.Windows.Forms.CheckBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelData = new System.Windows.Forms.Label();
			this.checkedListBoxUser = new System.Windows.Forms.CheckedListBox();
			this.checkedListBoxData = new System.Windows.Forms.CheckedListBox();
			this.tabResults = new System.Windows.Forms.TabPage();
			this.checkBoxResult = new System.Windows.Forms.CheckBox();
			this.checkedListBoxResult = new System.Windows.Forms.CheckedListBox();
			this.labelResult = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.tabPageGeneral.SuspendLayout();
			this.groupBoxOptions.SuspendLayout();
			this.groupBoxConf.SuspendLayout();
			this.tabData.SuspendLayout();
			this.tabResults.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 437);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(464, 16);
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.Controls.Add(this.groupBoxOptions);
			this.tabPageGeneral.Controls.Add(this.groupBoxConf);
			this.tabPageGeneral.Controls.Add(this.labelGeneral);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(456, 390);
			this.tabPageGeneral.TabIndex = 2;
			this.tabPageGeneral.Text = "Général";
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxOptions.Controls.Add(this.labelPrint);
			this.groupBoxOptions.Controls.Add(this.labelOpenWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxOpenWord);
			this.groupBoxOptions.Controls.Add(this.checkBoxPrint);
			this.groupBoxOptions.Location = new System.Drawing.Point(0, 224);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(456, 160);
			this.groupBoxOptions.TabIndex = 17;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// labelPrint
			// 
			this.labelPrint.Location = new System.Drawing.Point(16, 88);
			this.labelPrint.Name = "labelPrint";
			this.labelPrint.Size = new System.Drawing.Size(432, 32);
			this.labelPrint.TabIndex = 15;
			this.labelPrint.Text = "Voulez-vous imprimer le rapport ?";
			this.labelPrint.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelOpenWord
			// 
			this.labelOpenWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelOpenWord.Location = new System.Drawing.Point(16, 24);
			this.labelOpenWord.Name = "labelOpenWord";
			this.labelOpenWord.Size = new System.Drawing.Size(432, 32);
			this.labelOpenWord.TabIndex = 14;
			this.labelOpenWord.Text = "Vous pouvez choisir d\'ouvrir Microsoft Word pour lire le rapport géneré ou alors d" +
				"\'enregistrer le rapport en tache de fond.";
			this.labelOpenWord.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkBoxOpenWord
			// 
			this.checkBoxOpenWord.Checked = true;
			this.checkBoxOpenWord.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxOpenWord.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxOpenWord.Location = new System.Drawing.Point(48, 56);
			this.checkBoxOpenWord.Name = "checkBoxOpenWord";
			this.checkBoxOpenWord.Size = new System.Drawing.Size(400, 24);
			this.checkBoxOpenWord.TabIndex = 12;
			this.checkBoxOpenWord.Text = "Ouvrir Word";
			// 
			// checkBoxPrint
			// 
			this.checkBoxPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPrint.Location = new System.Drawing.Point(48, 120);
			this.checkBoxPrint.Name = "checkBoxPrint";
			this.checkBoxPrint.Size = new System.Drawing.Size(400, 24);
			this.checkBoxPrint.TabIndex = 11;
			this.checkBoxPrint.Text = "Impression";
			// 
			// groupBoxConf
			// 
			this.groupBoxConf.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxConf.Controls.Add(this.buttonConfMatrix);
			this.groupBoxConf.Controls.Add(this.buttonConfGraph);
			this.groupBoxConf.Controls.Add(this.buttonConfPlan);
			this.groupBoxConf.Controls.Add(this.checkBoxEverything);
			this.groupBoxConf.Controls.Add(this.labelComplete);
			this.groupBoxConf.Controls.Add(this.checkBoxXML);
			this.groupBoxConf.Controls.Add(this.labelDefinitions);
			this.groupBoxConf.Location = new System.Drawing.Point(0, 56);
			this.groupBoxConf.Name = "groupBoxConf";
			this.groupBoxConf.Size = new System.Drawing.Size(456, 160);
			this.groupBoxConf.TabIndex = 16;
			this.groupBoxConf.TabStop = false;
			this.groupBoxConf.Text = "Configurer le rapport";
			// 
			// buttonConfMatrix
			// 
			this.buttonConfMatrix.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonConfMatrix.Location = new System.Drawing.Point(264, 32);
			this.buttonConfMatrix.Name = "buttonConfMatrix";
			this.buttonConfMatrix.Size = new System.Drawing.Size(176, 23);
			this.buttonConfMatrix.TabIndex = 24;
			this.buttonConfMatrix.Text = "Configurer les matrices";
			this.buttonConfMatrix.Click += new System.EventHandler(this.buttonConfMatrix_Click);
			// 
			// buttonConfGraph
			// 
			this.buttonConfGraph.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonConfGraph.Location = new System.Drawing.Point(264, 112);
			this.buttonConfGraph.Name = "buttonConfGraph";
			this.buttonConfGraph.Size = new System.Drawing.Size(176, 23);
			this.buttonConfGraph.TabIndex = 22;
			this.buttonConfGraph.Text = "Configurer les graphes";
			this.buttonConfGraph.Click += new System.EventHandler(this.buttonConfGraph_Click);
			// 
			// buttonConfPlan
			// 
			this.buttonConfPlan.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonConfPlan.Location = new System.Drawing.Point(264, 72);
			this.buttonConfPlan.Name = "buttonConfPlan";
			this.buttonConfPlan.Size = new System.Drawing.Size(176, 23);
			this.buttonConfPlan.TabIndex = 21;
			this.buttonConfPlan.Text = "Configurer les plans";
			this.buttonConfPlan.Click += new System.EventHandler(this.buttonConfPlan_Click);
			// 
			// checkBoxEverything
			// 
			this.checkBoxEverything.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxEverything.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxEverything.Location = new System.Drawing.Point(40, 48);
			this.checkBoxEverything.Name = "checkBoxEverything";
			this.checkBoxEverything.Size = new System.Drawing.Size(216, 24);
			this.checkBoxEverything.TabIndex = 19;
			this.checkBoxEverything.Text = "Rapport complet (tout sélectionner)";
			this.checkBoxEverything.CheckedChanged += new System.EventHandler(this.checkBoxEverything_CheckedChanged);
			// 
			// labelComplete
			// 
			this.labelComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelComplete.Location = new System.Drawing.Point(16, 32);
			this.labelComplete.Name = "labelComplete";
			this.labelComplete.Size = new System.Drawing.Size(240, 23);
			this.labelComplete.TabIndex = 18;
			this.labelComplete.Text = "Voulez-vous créer un rapport complet ?";
			// 
			// checkBoxXML
			// 
			this.checkBoxXML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxXML.Checked = true;
			this.checkBoxXML.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxXML.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxXML.Location = new System.Drawing.Point(40, 128);
			this.checkBoxXML.Name = "checkBoxXML";
			this.checkBoxXML.Size = new System.Drawing.Size(216, 24);
			this.checkBoxXML.TabIndex = 13;
			this.checkBoxXML.Text = "Insérer les définitions";
			// 
			// labelDefinitions
			// 
			this.labelDefinitions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelDefinitions.Location = new System.Drawing.Point(16, 96);
			this.labelDefinitions.Name = "labelDefinitions";
			this.labelDefinitions.Size = new System.Drawing.Size(240, 32);
			this.labelDefinitions.TabIndex = 17;
			this.labelDefinitions.Text = "Voulez-vous insérer les définitions des données et des représentations graphiques" +
				" ?";
			// 
			// labelGeneral
			// 
			this.labelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelGeneral.Location = new System.Drawing.Point(16, 16);
			this.labelGeneral.Name = "labelGeneral";
			this.labelGeneral.Size = new System.Drawing.Size(432, 32);
			this.labelGeneral.TabIndex = 14;
			this.labelGeneral.Text = "Cette interface vous permet de configurer votre rapport.  Vous devez sélectionner" +
				" les données à générer dans les onglets Données et Résultats";
			// 
			// tabData
			// 
			this.tabData.Controls.Add(this.checkBoxUser);
			this.tabData.Controls.Add(this.checkBoxData);
			this.tabData.Controls.Add(this.labelUser);
			this.tabData.Controls.Add(this.labelData);
			this.tabData.Controls.Add(this.checkedListBoxUser);
			this.tabData.Controls.Add(this.checkedListBoxData);
			this.tabData.Location = new System.Drawing.Point(4, 22);
			this.tabData.Name = "tabData";
			this.tabData.Size = new System.Drawing.Size(456, 390);
			this.tabData.TabIndex = 3;
			this.tabData.Text = "Données";
			this.tabData.Visible = false;
			// 
			// checkBoxUser
			// 
			this.checkBoxUser.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxUser.Location = new System.Drawing.Point(8, 360);
			this.checkBoxUser.Name = "checkBoxUser";
			this.checkBoxUser.Size = new System.Drawing.Size(440, 24);
			this.checkBoxUser.TabIndex = 6;
			this.checkBoxUser.Text = "Tout sélectionner";
			this.checkBoxUser.CheckedChanged += new System.EventHandler(this.checkBoxUser_CheckedChanged);
			// 
			// checkBoxData
			// 
			this.checkBoxData.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.checkBoxData.Location = new System.Drawing.Point(8, 176);
			this.checkBoxData.Name = "checkBoxData";
			this.checkBoxData.Size = new System.Drawing.Size(440, 24);
			this.checkBoxData.TabIndex = 5;
			this.checkBoxData.Text = "Tout sélectionner";
			this.checkBoxData.CheckedChanged += new System.EventHandler(this.checkBoxData_CheckedChanged);
			// 
			// labelUser
			// 
			this.labelUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelUser.Location = new System.Drawing.Point(8, 200);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(440, 32);
			this.labelUser.TabIndex = 3;
			this.labelUser.Text = "Sélectionnez les informations concernant les participants que vous souhaitez édit" +
				"er dans votre rapport :";
			this.labelUser.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelData
			// 
			this.labelData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelData.Location = new System.Drawing.Point(8, 8);
			this.labelData.Name = "labelData";
			this.labelData.Size = new System.Drawing.Size(440, 24);
			this.labelData.TabIndex = 2;
			this.labelData.Text = "Sélectionnez les données que vous souhaitez éditer dans votre rapport :";
			this.labelData.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// checkedListBoxUser
			// 
			this.checkedListBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxUser.CheckOnClick = true;
			this.checkedListBoxUser.Location = new System.Drawing.Point(8, 232);
			this.checkedListBoxUser.Name = "checkedListBoxUser";
			this.checkedListBoxUser.Size = new System.Drawing.Size(440, 124);
			this.checkedListBoxUser.TabIndex = 1;
			// 
			// checkedListBoxData
			// 
			this.checkedListBoxData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxData.CheckOnClick = true;
			this.checkedListBoxData.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxData.Name = "checkedListBoxData";
			this.checkedListBoxData.Size = new System.Drawing.Size(440, 139);
			this.checkedListBoxData.TabIndex = 0;
			// 
			// tabResults
			// 
			this.tabResults.Controls.Add(this.checkBoxResult);
			this.tabResults.Controls.Add(this.checkedListBoxResult);
			this.tabResults.Controls.Add(this.labelResult);
			this.tabResults.Location = new System.Drawing.Point(4, 22);
			this.tabResults.Name = "tabResults";
			this.tabResults.Size = new System.Drawing.Size(456, 390);
			this.tabResults.TabIndex = 4;
			this.tabResults.Text = "Résultats";
			this.tabResults.Visible = false;
			// 
			// checkBoxResult
			// 
			this.checkBoxResult.Location = new System.Drawing.Point(8, 360);
			this.checkBoxResult.Name = "checkBoxResult";
			this.checkBoxResult.Size = new System.Drawing.Size(440, 24);
			this.checkBoxResult.TabIndex = 5;
			this.checkBoxResult.Text = "Tout sélectionner";
			this.checkBoxResult.CheckedChanged += new System.EventHandler(this.checkBoxResult_CheckedChanged);
			// 
			// checkedListBoxResult
			// 
			this.checkedListBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxResult.CheckOnClick = true;
			this.checkedListBoxResult.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxResult.Name = "checkedListBoxResult";
			this.checkedListBoxResult.Size = new System.Drawing.Size(440, 319);
			this.checkedListBoxResult.TabIndex = 0;
			// 
			// labelResult
			// 
			this.labelResult.Location = new System.Drawing.Point(8, 8);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(440, 23);
			this.labelResult.TabIndex = 1;
			this.labelResult.Text = "Sélectionnez les résultats que vous souhaitez éditer dans votre rapport :";
			this.labelResult.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tabControl.Controls.Add(this.tabPageGeneral);
			this.tabControl.Controls.Add(this.tabData);
			this.tabControl.Controls.Add(this.tabResults);
			this.tabControl.ItemSize = new System.Drawing.Size(49, 18);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(464, 416);
			this.tabControl.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOK.Location = new System.Drawing.Point(296, 424);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.Location = new System.Drawing.Point(384, 424);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogGenerateReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 453);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(472, 480);
			this.Name = "DialogGenerateReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DialogGenerateReport";
			this.Controls.SetChildIndex(this.tabControl, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.tabPageGeneral.ResumeLayout(false);
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxConf.ResumeLayout(false);
			this.tabData.ResumeLayout(false);
			this.tabResults.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
