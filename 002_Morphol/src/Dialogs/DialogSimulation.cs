/*
 * Dialog that builds a reduced copy of a project for a simulation. The user ticks either variables
 * or domains, and on OK new Domain, Variable and Hypothesis objects are created for that
 * selection, along with preference and exclusion scenarios trimmed to the copied hypotheses. The
 * two radio buttons switch the single CheckedListBox between the project's variables and its
 * domains, rebuilding its items each time. The select-all box follows whether every item is
 * ticked. The results are exposed through read-only list properties, which stay empty until OK
 * fills them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Morphol.Elements;
using Morphol.ElementLists;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Dialogue de sélection des variables ou domaines d'une simulation.
	/// </summary>
	public class DialogSimulation : CopyrightedForm
	{
		#region Controls
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelChoseVar;
		private System.Windows.Forms.CheckedListBox checkedListBoxVars;
		private System.Windows.Forms.CheckBox checkBoxSelectAll;
		#endregion

		#region Attributs
		private System.ComponentModel.Container components = null;
		private Project _project;
		private VariableList _variableListSimul;
		/// <summary>
		/// Clone of the project's variable list, taken at construction. In variable mode the list
		/// box's checked indices index into it, which relies on it holding the variables in the
		/// same order as _project.VariableList, from which the items were built.
		/// </summary>
		private VariableList _variableListClone;
		private HypothesisList _hypothesisListSimul;
		private DomainList _domainListSimul;
		private ScenarioList _keptListSimul;
		private ScenarioList _preferenceListSimul;
		private RadioButton radioButtonByVariable;
		private RadioButton radioButtonByDomain;
		private ScenarioList _exclusionListSimul;
		#endregion

		#region Constructeurs
		/// <summary>
		/// Constructeur Par défaut.
		/// </summary>
		private DialogSimulation()
		{
			InitializeComponent();
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.File.Simulate"));
			SetXmlText();
		}

		/// <summary>
		///  Constructeur complet.
		/// </summary>
		/// <param name="project">Projet concerné</param>
		public DialogSimulation(Project project)
		{
			InitializeComponent();
			_project = project;

			//Initialisations des Listes
			_variableListSimul = new VariableList();
			_domainListSimul = new DomainList();
			_hypothesisListSimul = new HypothesisList();
			_keptListSimul = new ScenarioList();
			_preferenceListSimul = new ScenarioList();
			_exclusionListSimul = new ScenarioList();
			_variableListClone = (VariableList) _project.VariableList.Clone();

			// Setting this fires radioButtonByVariable_CheckedChanged, which reads
			// _project.VariableList to fill the list box, so _project must already be assigned.
			radioButtonByVariable.Checked = true;
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.File.Simulate"));
			SetXmlText();
		}
		#endregion

		#region Méthodes
		#region Formatage du texte
		/// <summary>
		/// Replaces the designer's built-in French texts with labels looked up through
		/// XmlLabelHandler.
		/// </summary>
		private void SetXmlText()
		{
			Text = XmlLabelHandler.GetMsg("Morphol.Menu.File.Simulate");
			labelChoseVar.Text = XmlLabelHandler.GetMsg("DialogSimulation.Label");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			checkBoxSelectAll.Text = XmlLabelHandler.GetMsg("SelectAll");
			radioButtonByVariable.Text = XmlLabelHandler.GetMsg("DialogSimulation.SelectVar");
			radioButtonByDomain.Text = XmlLabelHandler.GetMsg("DialogSimulation.SelectDom");
		}
		#endregion

		#region Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Initialisation liste des éléments
		/// <summary>
		/// Liste des domaines à choisir.
		/// </summary>
		private void InitDomainsCheckedList()
		{
			// Clearing the items also drops every check mark, so switching mode starts from an
			// empty selection.
			checkedListBoxVars.Items.Clear();
			foreach(Domain d in _project.DomainList)
			{
				checkedListBoxVars.Items.Add(d.LongLabel);
			}
		}

		/// <summary>
		/// Liste des variables à choisir.
		/// </summary>
		private void InitVarsCheckedList()
		{
			checkedListBoxVars.Items.Clear();
			foreach (Variable v in _project.VariableList)
			{
				checkedListBoxVars.Items.Add(v.LongLabel);
			}
		}
		#endregion

		/// <summary>
		/// remplit les éléments de simulations.
		/// </summary>
		private void FillSimul()
		{
			// In variable mode each ticked variable is copied, and its domain is copied only once
			// per short label, so variables of the same domain share one new Domain.
			if (radioButtonByVariable.Checked)
			{
				keptListSimul.Clear();
				for (int i = 0; i < checkedListBoxVars.CheckedIndices.Count; i++)
				{
					Variable var = _variableListClone[checkedListBoxVars.CheckedIndices[i]];
					//Recherche du domaine contenant la variable dans domainListSimul
					int dP;
					Domain d;
					// The DomainList indexer gives the position of the domain with that short
					// label, or -1 if there is none. For example, with two ticked variables of
					// domain D, the first creates the copy of D and the second reuses it through
					// Get.
					if ((dP = _domainListSimul[var.Domain.ShortLabel]) == -1)
					{
						d = new Domain(var.Domain.ShortLabel, var.Domain.LongLabel, var.Domain.Description);
						_domainListSimul.Add(d);
					}
					else
						d = _domainListSimul.Get(dP);
					Variable v = new Variable(var.ShortLabel, var.LongLabel, var.Description, d);

					//Ajout des hypothèses à hypothesisListSimul
					foreach (Hypothesis h in var.HypothesisList)
					{
						// Each hypothesis is recreated pointing at the new variable v rather than
						// the original, so the simulation objects link only to one another.
						_hypothesisListSimul.Add(new Hypothesis(h.ShortLabel,
							h.LongLabel, h.Description, h.Probability, v));
					}
					//Ajout de la variable à variableListSimul
					_variableListSimul.Add(v);
				}
			}
			else
			{
				// In domain mode the checked index i addresses _project.DomainList directly,
				// because the items were built from it in the same order. Every variable and
				// hypothesis of a ticked domain is copied.
				keptListSimul.Clear();
				foreach (int i in checkedListBoxVars.CheckedIndices)
				{
					Domain oldDomain = _project.DomainList.Get(i);
					Domain domain = new Domain(oldDomain.ShortLabel, oldDomain.LongLabel, oldDomain.Description);
					foreach (Variable oldVar in oldDomain.VariableList)
					{
						Variable variable = new Variable(oldVar.ShortLabel, oldVar.LongLabel, oldVar.Description, domain);
						foreach (Hypothesis h in oldVar.HypothesisList)
						{
							_hypothesisListSimul.Add(new Hypothesis(h.ShortLabel,
								h.LongLabel, h.Description, h.Probability, variable));
						}
						_variableListSimul.Add(variable);
					}
					_domainListSimul.Add(domain);
				}
			}

			//Création de preferenceListSimul
			foreach(Scenario sc in _project.PreferenceList)
			{
				// Each preference scenario keeps only the hypotheses that ContainsData finds among
				// the copies, and each one is replaced by the copy found under the same short
				// label.
				HypothesisList preferences = new HypothesisList();
				foreach(Hypothesis hyp in sc.HypothesisList)
				{
					if (_hypothesisListSimul.ContainsData(hyp))
					{
						preferences.Add(_hypothesisListSimul.Get(_hypothesisListSimul[hyp.ShortLabel]));
					}
				}
				// A scenario left with no hypotheses is dropped. DoesExist is consulted before
				// adding because different project scenarios can shrink to the same hypotheses
				// once the unselected ones are removed.
				if (preferences.Count != 0)
				{
					Scenario scenario = new Scenario(preferences);
					if (!_preferenceListSimul.DoesExist(scenario))
						_preferenceListSimul.Add(scenario);
				}
			}

			//Création de exclusionListSimul
			foreach (Scenario sc in _project.ExclusionList)
			{
				// Same trimming as for preferences, applied to the exclusion scenarios so that
				// they refer only to the copied hypotheses.
				HypothesisList exclu = new HypothesisList();
				foreach (Hypothesis hyp in sc.HypothesisList)
				{
					if (_hypothesisListSimul.ContainsData(hyp))
					{
						exclu.Add(_hypothesisListSimul.Get(_hypothesisListSimul[hyp.ShortLabel]));
					}
				}
				if (exclu.Count != 0)
				{
					Scenario scenario = new Scenario(exclu);
					if (!_exclusionListSimul.DoesExist(scenario))
						_exclusionListSimul.Add(scenario);
				}
			}
		}
		#endregion

		#region Propriétés
		#region Accesseurs en lecture
		/// <summary>
		/// variableListSimul: VariableList
		/// Liste des variables choisies pour la simulation.
		/// </summary>
		public VariableList variableListSimul
		{
			get{ return _variableListSimul; }
		}

		/// <summary>
		/// domainListSimul: DomainList
		/// Liste des domaines choisis pour la simulation.
		/// </summary>
		public DomainList domainListSimul
		{
			get{ return _domainListSimul; }
		}

		/// <summary>
		/// hypothesisListSimul: HypothesisList
		/// Liste des hypothèses pour les simulations
		/// </summary>
		public HypothesisList hypothesisListSimul
		{
			get{ return _hypothesisListSimul; }
		}

		/// <summary>
		/// keptListSimul: ScenarioList
		/// Liste des scénarios retenus de la simulation
		/// </summary>
		public ScenarioList keptListSimul
		{
			get{ return _keptListSimul; }
		}

		/// <summary>
		/// preferenceListSimul: ScenarioList
		/// Liste des scénarios préférés de la simulation
		/// </summary>
		public ScenarioList preferenceListSimul
		{
			get{ return _preferenceListSimul; }
		}

		/// <summary>
		/// exclusionListSimul: ScenarioList
		/// Liste des scénarios exclus de la simulation
		/// </summary>
		public ScenarioList exclusionListSimul
		{
			get { return _exclusionListSimul; }
		}
		#endregion
		#endregion

		#region Initialisation Composants
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogSimulation));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelChoseVar = new System.Windows.Forms.Label();
			this.checkedListBoxVars = new System.Windows.Forms.CheckedListBox();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.radioButtonByVariable = new System.Windows.Forms.RadioButton();
			this.radioButtonByDomain = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 389);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(360, 16);

			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(184, 360);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(272, 360);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelChoseVar
			// 
			this.labelChoseVar.Location = new System.Drawing.Point(8, 8);
			this.labelChoseVar.Name = "labelChoseVar";
			this.labelChoseVar.Size = new System.Drawing.Size(344, 32);
			this.labelChoseVar.TabIndex = 10;
			this.labelChoseVar.Text = "Vous devez sélectionner les variables avec lesquelles vous souhaiter effectuer une simulation.";
			// 
			// checkedListBoxVars
			// 
			this.checkedListBoxVars.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkedListBoxVars.CheckOnClick = true;
			this.checkedListBoxVars.Location = new System.Drawing.Point(8, 72);
			this.checkedListBoxVars.Name = "checkedListBoxVars";
			this.checkedListBoxVars.Size = new System.Drawing.Size(344, 274);
			this.checkedListBoxVars.TabIndex = 8;
			this.checkedListBoxVars.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxVars_MouseUp);
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBoxSelectAll.Location = new System.Drawing.Point(8, 352);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.Size = new System.Drawing.Size(112, 24);
			this.checkBoxSelectAll.TabIndex = 9;
			this.checkBoxSelectAll.Text = "Tout sélectionner";
			this.checkBoxSelectAll.Click += new System.EventHandler(this.checkBoxSelectAll_Click);
			//
			// radioButtonByVariable
			//
			this.radioButtonByVariable.Location = new System.Drawing.Point(8, 40);
			this.radioButtonByVariable.Name = "radioButtonByVariable";
			this.radioButtonByVariable.Size = new System.Drawing.Size(152, 24);
			this.radioButtonByVariable.TabIndex = 13;
			this.radioButtonByVariable.Text = "Sélection par variables";
			this.radioButtonByVariable.CheckedChanged += new System.EventHandler(this.radioButtonByVariable_CheckedChanged);
			// 
			// radioButtonByDomain
			// 
			this.radioButtonByDomain.Location = new System.Drawing.Point(168, 40);
			this.radioButtonByDomain.Name = "radioButtonByDomain";
			this.radioButtonByDomain.Size = new System.Drawing.Size(168, 24);
			this.radioButtonByDomain.TabIndex = 14;
			this.radioButtonByDomain.Text = "Sélection par domaines";
			this.radioButtonByDomain.CheckedChanged += new System.EventHandler(this.radioButtonByDomain_CheckedChanged);
			// 
			// DialogSimulation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(360, 405);
			this.Controls.Add(this.radioButtonByDomain);
			this.Controls.Add(this.radioButtonByVariable);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelChoseVar);
			this.Controls.Add(this.checkBoxSelectAll);
			this.Controls.Add(this.checkedListBoxVars);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(352, 432);
			this.Name = "DialogSimulation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Faire une simulation";
			this.Controls.SetChildIndex(this.checkedListBoxVars, 0);
			this.Controls.SetChildIndex(this.checkBoxSelectAll, 0);
			this.Controls.SetChildIndex(this.labelChoseVar, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.radioButtonByVariable, 0);
			this.Controls.SetChildIndex(this.radioButtonByDomain, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region implements methods to event

		/// <summary>
		/// Nombre de variables sélectionnées
		/// </summary>
		/// <param name="checkedListBox">Liste de variable ou domaine</param>
		/// <returns></returns>
		int numItemChecked(CheckedListBox checkedListBox)
		{
			// Counts ticked items by scanning every index, so it returns 0 on an empty list.
			int n = 0;
			//test les variables
			for (int i = 0; i < checkedListBox.Items.Count; i++)
			{
				if (checkedListBox.GetItemChecked(i))
					n++; //on incrémente
			}
			return n; //on retourne le résultat
		}

		/// <summary>
		/// Permet de gérer la désactivation du CheckBoxSelecAll
		/// </summary>
		/// <param name="sender">Objet ayant émis l'évènement</param>
		/// <param name="e">Paramètres</param>
		private void checkedListBoxVars_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Select-all is ticked only when every item is ticked. With no items, 0 equals 0, so
			// it ends up ticked.
			checkBoxSelectAll.Checked = (numItemChecked(checkedListBoxVars) == checkedListBoxVars.Items.Count);
		}

		/// <summary>
		/// Actualise le liste des éléments
		/// </summary>
		/// <param name="sender">Objet ayant émis l'évenement</param>
		/// <param name="e">Paramètres</param>
		private void radioButtonByVariable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs whenever this button's checked state changes, in either direction: it rebuilds
			// the list with variables and resyncs select-all.
			InitVarsCheckedList();
			checkBoxSelectAll.Checked = (numItemChecked(checkedListBoxVars) == checkedListBoxVars.Items.Count);
		}

		/// <summary>
		/// Actualise le liste des éléments
		/// </summary>
		/// <param name="sender">Objet ayant émis l'évenement</param>
		/// <param name="e">Paramètres</param>
		private void radioButtonByDomain_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same as the variable handler, but fills the list with the project's domains.
			InitDomainsCheckedList();
			checkBoxSelectAll.Checked = (numItemChecked(checkedListBoxVars) == checkedListBoxVars.Items.Count);
		}

		#region Buttons
		/// <summary>
		/// Remplit de la liste des variables et ferme la fenêtre.
		/// </summary>
		/// <param name="sender">Objet ayant émit l'évènement</param>
		/// <param name="e">Paramètres</param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{            
			// At least one item must be ticked, or a message is shown and the dialog stays open
			// without filling the lists.
			if(checkedListBoxVars.CheckedItems.Count == 0)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogSimulation.ErrorSelection"));
				return;
			}
			
			//Remplisage des listes
			FillSimul();

			// Setting DialogResult on a modally shown form closes it. It is set after FillSimul so
			// that the properties are already filled when ShowDialog returns.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Fermeture de la fenêtre.
		/// </summary>
		/// <param name="sender">Objet ayant émit l'évènement</param>
		/// <param name="e">Paramètres</param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the modal dialog without calling FillSimul.
			DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region checkbox
		/// <summary>
		/// Sélectionne ou déselectionne toutes les variables.
		/// </summary>
		/// <param name="sender">Objet ayant émit l'évènement</param>
		/// <param name="e">Paramètres</param>
		private void checkBoxSelectAll_Click(object sender, System.EventArgs e)
		{
			// Applies the select-all box's new state to every item, ticking or unticking all of
			// them.
			for(int i = 0;i < checkedListBoxVars.Items.Count ;i++)
			{ 
				checkedListBoxVars.SetItemChecked(i, checkBoxSelectAll.Checked);
			} 
		}
		#endregion

		#endregion
	}
}
