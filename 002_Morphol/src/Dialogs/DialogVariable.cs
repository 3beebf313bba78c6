/*
 * Dialog for creating or editing a variable and assigning it to a domain chosen by long label.
 * CommonTasks builds the controls, fills the domain combo from the project's domain list and
 * registers the graph adaptator types to refresh. The edit constructor then selects the variable's
 * current domain in that combo. ApplyChanges validates the choice, enforces the per-domain limit
 * and either updates the existing variable or adds a new one. For a new variable it also re-sorts
 * the project's lists and recomputes their graphs.
 */
namespace Morphol.Dialogs
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using global::Morphol.ElementLists;
	using global::Morphol.Elements;
	using global::Morphol.GraphAdaptators;

	public class DialogVariable : DialogElement
	{
		private System.Windows.Forms.ComboBox comboBoxDomain;
		private System.Windows.Forms.Label labelDomainSelect;
		private System.Windows.Forms.GroupBox groupBoxDomain;
		private System.ComponentModel.IContainer components = null;

		#region Initialisation Modules

		//Don't Delete
		private DialogVariable()
		{
			InitializeComponent();
		}
		public DialogVariable(Project project):base(project,XmlLabelHandler.GetMsg("Variable"))
		{	
			buttonExportWord.Visible = false;
			buttonPrint.Visible = false;
		}
		public DialogVariable(Project project, Variable var):base(project, XmlLabelHandler.GetMsg("Variable"),var)
		{
			// IndexOf returns -1 when the label is absent, which leaves no domain selected. The
			// combo is sorted, so the index follows label order rather than DomainList order.
			if (var.Domain != null)
				comboBoxDomain.SelectedIndex = comboBoxDomain.Items.IndexOf(var.Domain.LongLabel);
		}
		protected override void CommonTasks()
		{
			InitializeComponent();

			groupBoxName.Text = XmlLabelHandler.GetMsg("Variable");
			labelLongLabel.Text =  XmlLabelHandler.GetMsg("Element.LongLabel");
			labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel");
			groupBoxDomain.Text = XmlLabelHandler.GetMsg("Domain");
			labelDomainSelect.Text = XmlLabelHandler.GetMsg("DialogVariable.DomainSelect") + " : ";

			// Clearing first keeps each domain listed once if this runs again.
			comboBoxDomain.Items.Clear();
			foreach(Domain d in _project.DomainList)
				comboBoxDomain.Items.Add(d.LongLabel);

			//Match graphical refreshing
			_dependance.Add(typeof(GraphAdaptatorScenariosGDIArray));
			//list refreshing
			_dependance.Add(typeof(GraphAdaptatorVariableList));
			//TabHypothesis refreshing
			_dependance.Add(typeof(GraphAdaptatorTabHypothesis));
		
			//interface help
			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables.Add"));
		}
		#endregion

		#region Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{  
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Common Tasks
		
		protected override bool ApplyChanges()
		{			
			Variable theVar;

			// With the DropDownList style the text is empty only when no domain is selected.
			if (this.comboBoxDomain.Text == "")
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogVariable.DomainError"),XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}				

			Domain domain = _project.DomainList.Get(_project.DomainList.GetByLongLabel(this.comboBoxDomain.Text));

			// Max 12 variables per Domains (a variable staying in its domain is already counted)
			if (domain.VariableList.Count >= 12 && (_element == null || ((Variable)_element).Domain != domain))
			{
				// Example: if the domain already holds 12 variables, editing one of those 12
				// passes, but adding a new variable or moving another one in is refused.
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogVariable.DomainFull"));
				return false;
			}

			if (this._element != null)
			{
				theVar = (Variable)_element;
				theVar.ShortLabel = this.textBoxShortLabel.Text;
				theVar.LongLabel = this.textBoxLongLabel.Text;
				theVar.Description = this.textBoxDescription.Text;
				theVar.Domain = domain;
				// Sort VariableList by Domain
				_project.VariableList = _project.VariableList.SortByDomain(_project.DomainList);
			}
			else
			{
				// The domain is assigned only after Add accepts the variable, so a refused
				// duplicate never joins a domain.
				theVar = new Variable(this.textBoxShortLabel.Text, this.textBoxLongLabel.Text,this.textBoxDescription.Text,null);
				// refused if its labels already exist; else it joins its domain
				if (_project.VariableList.Add(theVar) == null)
					return false;
				theVar.Domain = domain;
				//if use Other
				if (_project.UseOther)
				{
					// The "Other" labels take the variable's own labels in parentheses, so each
					// variable gets a distinct entry.
					Hypothesis h = new Hypothesis( XmlLabelHandler.GetMsg("Other.ShortLabel")+" ("+theVar.ShortLabel+")", XmlLabelHandler.GetMsg("Other.LongLabel")+" ("+theVar.LongLabel+")", XmlLabelHandler.GetMsg("Other.Description"),0,theVar);
					h.IsOther = true;
					_project.HypothesisList.Add(h);
				}

				
				// Adding a variable empties the kept list.
				if (_project.KeptList.Count>0)
					_project.KeptList.Clear();

				//Sort VariableList by Domain
				_project.VariableList = _project.VariableList.SortByDomain(_project.DomainList);
				//Since the variables are sorted by Domains, Hypothesis have to been resorted
				_project.HypothesisList.ComputeGraph(_project.VariableList);
				//Update Variable ComputeGraph
				_project.VariableList.ComputeGraph(_project.DomainList);

				// The new "Other" hypothesis only affects scenarios when UseOther is on.
				if (_project.UseOther)
					_project.BuildScenarios();
			}
			return true;
		}
		#endregion

		#region Designer generated code

		/// <summary>
		/// The French texts set here are replaced by localized ones in CommonTasks.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxDomain = new System.Windows.Forms.ComboBox();
            this.labelDomainSelect = new System.Windows.Forms.Label();
            this.groupBoxDomain = new System.Windows.Forms.GroupBox();
            this.groupBoxDomain.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelLongLabel
            // 
            this.labelLongLabel.Name = "labelLongLabel";
            // 
            // labelShortLabel
            // 
            this.labelShortLabel.Name = "labelShortLabel";
            // 
            // buttonExportWord
            // 
            this.buttonExportWord.Location = new System.Drawing.Point(8, 280);
            this.buttonExportWord.Name = "buttonExportWord";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(232, 280);
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(136, 280);
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(40, 280);
            this.buttonPrint.Name = "buttonPrint";
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Location = new System.Drawing.Point(8, 168);
            this.groupBoxDescription.Name = "groupBoxDescription";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // groupBoxName
            // 
            this.groupBoxName.Name = "groupBoxName";
            // 
            // textBoxLongLabel
            // 
            this.textBoxLongLabel.Name = "textBoxLongLabel";
            // 
            // textBoxShortLabel
            // 
            this.textBoxShortLabel.Name = "textBoxShortLabel";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 309);
            this.labelCopyright.Name = "labelCopyright";
            // 
            // comboBoxDomain
            // 
            this.comboBoxDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDomain.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.comboBoxDomain.ItemHeight = 13;
            this.comboBoxDomain.Location = new System.Drawing.Point(136, 24);
            this.comboBoxDomain.MaxDropDownItems = 10;
            this.comboBoxDomain.Name = "comboBoxDomain";
            this.comboBoxDomain.Size = new System.Drawing.Size(152, 21);
            this.comboBoxDomain.Sorted = true;
            this.comboBoxDomain.TabIndex = 0;
            // 
            // labelDomainSelect
            // 
            this.labelDomainSelect.Location = new System.Drawing.Point(8, 24);
            this.labelDomainSelect.Name = "labelDomainSelect";
            this.labelDomainSelect.Size = new System.Drawing.Size(136, 23);
            this.labelDomainSelect.TabIndex = 13;
            this.labelDomainSelect.Text = "Sélectionner un domaine :";
            // 
            // groupBoxDomain
            // 
            this.groupBoxDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDomain.Controls.Add(this.comboBoxDomain);
            this.groupBoxDomain.Controls.Add(this.labelDomainSelect);
            this.groupBoxDomain.Location = new System.Drawing.Point(8, 104);
            this.groupBoxDomain.Name = "groupBoxDomain";
            this.groupBoxDomain.Size = new System.Drawing.Size(296, 56);
            this.groupBoxDomain.TabIndex = 1;
            this.groupBoxDomain.TabStop = false;
            this.groupBoxDomain.Text = "Domaine ";
            // 
            // DialogVariable
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 325);
            this.Controls.Add(this.groupBoxDomain);
            this.MinimumSize = new System.Drawing.Size(320, 352);
            this.Name = "DialogVariable";
            this.Controls.SetChildIndex(this.groupBoxDomain, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.groupBoxName, 0);
            this.Controls.SetChildIndex(this.groupBoxDescription, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonExportWord, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.groupBoxDomain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
