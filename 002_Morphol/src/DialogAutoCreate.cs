/*
 * Dialog that creates a chosen number of new elements in a Project in one step: domains, or
 * variables attached to a selected domain. The constructor adapts the form to the element type,
 * hiding the domain picker and Apply button for non-variable types and capping the count at 12
 * minus what exists. Apply builds each element by reflection from the two prefixes, appends a
 * zero-padded sequence number, adds it to the target list, then refreshes project graphs and
 * rebuilds scenarios. OK runs Apply once and closes; Apply runs it and leaves the dialog open for
 * more.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;


using Morphol.Elements;
using Morphol.Dialogs;

namespace Morphol
{
	public class DialogAutoCreate : CopyrightedForm
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.NumericUpDown numericUpDown;
		private System.Windows.Forms.ComboBox comboBoxDomains;
		private System.Windows.Forms.Label labelDomain;
		private System.Windows.Forms.Button buttonApply;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// _type decides every branch below; _list is the list new elements are added to and is
		/// rebound after each variable Apply.
		/// </summary>
		private string _shortPrefix, _longPrefix;
		private Type _type;
		private Project _project;
		private ElementList _list;

		private DialogAutoCreate()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// name is only inserted into the prompt label; type must expose a constructor taking three
		/// strings, which Apply invokes.
		/// </summary>
		public DialogAutoCreate(Project project, ElementList list, Type type, string name, string shortPrefix, string longPrefix)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			// Message
			this.Text = XmlLabelHandler.GetMsg("DialogAutoCreate");
			label.Text = XmlLabelHandler.GetMsg("DialogAutoCreate.Label") + " " + name + " :";
			buttonCancel.Text = XmlLabelHandler.GetMsg( "Cancel" );
			buttonOK.Text = XmlLabelHandler.GetMsg( "OK" );
			buttonApply.Text = XmlLabelHandler.GetMsg( "Apply" );
			labelDomain.Text = XmlLabelHandler.GetMsg("DialogVariable.DomainSelect") + " :";

			_list = list;
			_type = type;
			_shortPrefix = shortPrefix;
			_longPrefix = longPrefix;
			_project = project;
			comboBoxDomains.Items.Clear();
			if (_type != typeof(Variable))
			{
				// Caps the spinner so the total stays at 12, e.g. 9 existing domains allow at most
				// 3 more.
				numericUpDown.Maximum = 12 - _list.Count;
				labelDomain.Visible = false;
				comboBoxDomains.Visible = false;
				buttonApply.Visible = false;
				// Removes the hidden domain row: with the designer sizes the height drops by 69 -
				// 36 = 33, from 135 to 102.
				this.ClientSize = new Size(ClientSize.Width, ClientSize.Height - comboBoxDomains.Bottom + numericUpDown.Bottom);
			
				// Aide dynamique
				InterfaceHelp.DynamicHelp( this, XmlLabelHandler.GetMsg( "Morphol.Menu.Data.Domains.Generate" ) );
			}
			else
			{
				// Aide dynamique
				InterfaceHelp.DynamicHelp( this, XmlLabelHandler.GetMsg( "Morphol.Menu.Data.Variables.Generate" ) );

				// Items follow DomainList order, which the selection handler relies on when it
				// maps SelectedIndex back to a domain.
				foreach (Domain dom in _project.DomainList)
					comboBoxDomains.Items.Add(dom.ShortLabel);
			}
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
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

		/// <summary>
		/// Returns false, adding nothing, when no domain is chosen or the domain already holds 12
		/// variables; otherwise returns true, even when the domain loop stops early.
		/// </summary>
		private bool Apply()
		{
			Domain dom = null;
			Element elt;
			string num = "";
			if (_type == typeof(Variable))
			{
				// Domaine ?
				if ( comboBoxDomains.Text == "" )
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("DialogVariable.DomainError"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
				// Resolves the domain from its short label as shown in the combo box.
				dom = _project.DomainList.Get(_project.DomainList[comboBoxDomains.Text]);
				if (dom.VariableList.Count >= 12)
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.CreateVar"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}
			}
			for (int i = 1; i <= numericUpDown.Value ; i++)
			{
				elt = (Element)Activator.CreateInstance(_type, new object[] {_shortPrefix, _longPrefix, ""});
				// The count is read before Add, so the suffix tracks growth: 8 existing gives
				// "09", 9 existing gives "10".
				if ((dom == null ? _list.Count : dom.VariableList.Count) + 1 < 10)	// the number appended
					num = "0";
				else
					num = "";
				if (_type == typeof(Variable))
				{
					Variable var = (Variable)elt;
					// Variable labels take the form prefix, number, then the domain label in
					// parentheses.
					var.ShortLabel = var.ShortLabel + num + (dom.VariableList.Count + 1).ToString() + " (" + dom.ShortLabel + ")";
					var.LongLabel = var.LongLabel + num + (dom.VariableList.Count + 1).ToString() + " (" + dom.LongLabel + ")";
					var.Domain = dom;
					// With UseOther on, each new variable also gets a zero-valued hypothesis
					// flagged IsOther and named after the variable.
					if (_project.UseOther)
					{
						Hypothesis hypoOther;
						hypoOther = new Hypothesis(
							XmlLabelHandler.GetMsg("Other.ShortLabel") + " (" + var.ShortLabel + ")",
							XmlLabelHandler.GetMsg("Other.LongLabel") + " (" + var.LongLabel + ")",
							XmlLabelHandler.GetMsg("Other.Description"), 0.00f, var);
						hypoOther.IsOther = true;
						_project.HypothesisList.Add(hypoOther);
					}
				}
				else if (_type == typeof(Domain))
				{
					// Checked on every pass; breaking keeps the domains already added and still
					// runs the updates below.
					if (_list.Count == 12)
					{
						MessageBox.Show(XmlLabelHandler.GetMsg("Error.CreateDom"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					elt.ShortLabel = elt.ShortLabel + num + (_list.Count + 1).ToString();
					elt.LongLabel = elt.LongLabel + num + (_list.Count + 1).ToString();
				}
				_list.Add(elt);
			}
			// Collects the graph adaptor types whose views UpdateData should refresh.
			ArrayList tabToUpdate = new ArrayList();
			if (_type == typeof(Variable))
			{
				tabToUpdate.Add(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorVariableList));
				// The graph is computed before sorting, and _list is rebound to the sorted list so
				// a later Apply adds to it.
				_project.VariableList.ComputeGraph(_project.DomainList);
				_project.VariableList = _project.VariableList.SortByDomain(_project.DomainList);
				_list = _project.VariableList;
			}                       
			else if (_type == typeof(Domain))
				tabToUpdate.Add(typeof(global::Morphol.GraphAdaptators.GraphAdaptatorDomainList));

			_project.UpdateData(tabToUpdate);
			_project.BuildScenarios();
			return true;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			this.DialogResult = DialogResult.Cancel;
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Disabled while Apply runs to block a second click, then re-enabled whatever the
			// outcome.
			buttonApply.Enabled = false;
			if (Apply())
				MessageBox.Show(XmlLabelHandler.GetMsg("DialogAutoCreate.AddVar"), XmlLabelHandler.GetMsg("Morphol.Menu.Data.Variables.Generate"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			buttonApply.Enabled = true;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// On failure the dialog stays open so the user can correct the input.
			if (numericUpDown.Value <= 12)
			{
				if (!Apply()) return;
		
				Close();
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("ErrorMaxElement")); 	
			}

		}

		private void numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		private void comboBoxDomains_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Recomputes the cap for the selected domain, e.g. 5 variables allow 7 more.
			numericUpDown.Maximum = 12 - _project.DomainList.Get(comboBoxDomains.SelectedIndex).VariableList.Count;
			buttonApply.Enabled = true;
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogAutoCreate));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.comboBoxDomains = new System.Windows.Forms.ComboBox();
			this.labelDomain = new System.Windows.Forms.Label();
			this.buttonApply = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 119);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(274, 16);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(104, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// label
			// 
			this.label.Location = new System.Drawing.Point(16, 8);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(192, 40);
			this.label.TabIndex = 4;
			this.label.Text = "label";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUpDown
			// 
			this.numericUpDown.Location = new System.Drawing.Point(208, 16);
			this.numericUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDown.Name = "numericUpDown";
			this.numericUpDown.Size = new System.Drawing.Size(56, 20);
			this.numericUpDown.TabIndex = 5;
			this.numericUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
			// 
			// comboBoxDomains
			// 
			this.comboBoxDomains.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDomains.Location = new System.Drawing.Point(144, 48);
			this.comboBoxDomains.Name = "comboBoxDomains";
			this.comboBoxDomains.Size = new System.Drawing.Size(121, 21);
			this.comboBoxDomains.TabIndex = 8;
			this.comboBoxDomains.SelectedIndexChanged += new System.EventHandler(this.comboBoxDomains_SelectedIndexChanged);
			// 
			// labelDomain
			// 
			this.labelDomain.Location = new System.Drawing.Point(16, 48);
			this.labelDomain.Name = "labelDomain";
			this.labelDomain.Size = new System.Drawing.Size(120, 23);
			this.labelDomain.TabIndex = 9;
			this.labelDomain.Text = "labelDomain";
			this.labelDomain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApply.Location = new System.Drawing.Point(16, 88);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(72, 24);
			this.buttonApply.TabIndex = 10;
			this.buttonApply.Text = "Appliquer";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// DialogAutoCreate
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(274, 135);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.labelDomain);
			this.Controls.Add(this.comboBoxDomains);
			this.Controls.Add(this.numericUpDown);
			this.Controls.Add(this.label);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DialogAutoCreate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DialogAutoCreate";
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.label, 0);
			this.Controls.SetChildIndex(this.numericUpDown, 0);
			this.Controls.SetChildIndex(this.comboBoxDomains, 0);
			this.Controls.SetChildIndex(this.labelDomain, 0);
			this.Controls.SetChildIndex(this.buttonApply, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
