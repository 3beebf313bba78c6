/*
 * Dialog that lets the user choose which of a project's scenario lists to display, and returns
 * them combined in one ScenarioList. The user ticks the kept scenarios, the scenarios after
 * exclusion, or both. Ticking the exclusion box enables two radio buttons that pick between the
 * preferred scenarios and all non-excluded ones. On OK the chosen lists are gathered from the
 * Project given to the public constructor, and the caller reads them through SelectedScenarioList
 * once the dialog returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Morphol.Elements;
using Morphol.ElementLists;


namespace Morphol
{
	/// <summary>
	/// Description résumée de DialogScenarioVisualisation.
	/// </summary>
	public class DialogScenarioVisualisation : CopyrightedForm
	{
		#region Controls
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxKept;
		private System.Windows.Forms.CheckBox checkBoxExclusion;
		#endregion

		#region Attributs
		private Project _project;
		private RadioButton radioButtonPref;
		private RadioButton radioButtonAll;
		/// <summary>
		/// Null until OK is clicked with at least one box ticked; it stays null after Cancel.
		/// </summary>
		private ScenarioList _result;
		#endregion

		#region Constructeurs
		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		private DialogScenarioVisualisation()
		{
			InitializeComponent();

			Text = XmlLabelHandler.GetMsg("DialogScenarioVisualisation");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			checkBoxExclusion.Text = XmlLabelHandler.GetMsg("DialogScenarioVisualisation.Exclusion");
			checkBoxKept.Text = XmlLabelHandler.GetMsg("DialogScenarioVisualisation.Keep");
			radioButtonAll.Text = XmlLabelHandler.GetMsg("AllScenarios");
			radioButtonPref.Text = XmlLabelHandler.GetMsg("DialogScenarioVisualisation.Preference");
			// The scenario-filter radio buttons start disabled and only become usable through
			// checkBoxExclusion_Click.
			radioButtonPref.Enabled = false;
			radioButtonAll.Enabled = false;
		}

		/// <summary>
		/// Constructeur paramétré.
		/// </summary>
		/// <param name="project">Project contenant les informations à convertir.</param>
		public DialogScenarioVisualisation(Project project):this()
		{
			_project = project;
		}
		#endregion

		#region Destructeurs
		/// <summary>
		/// Desctructeur.
		/// </summary>
		/// <param name="disposing">booléen indiquant si le destructeur doit être appelé.</param>
		protected override void Dispose( bool disposing )
		{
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

		#region Evenements Composants
		/// <summary>
		/// Ferme la fenêtre et ne fais rien d'autre.
		/// </summary>
		/// <param name="sender">Objet ayant émit l'évènement.</param>
		/// <param name="e">Paramètres de l'évenement.</param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Ferme la fenêtre et crée la liste des scénarios.
		/// </summary>
		/// <param name="sender">Objet ayant émit l'évènement.</param>
		/// <param name="e">Paramètres de l'évenement.</param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// With neither box ticked the selection would be empty, so the user is warned and the
			// dialog stays open with _result unchanged.
			if (!checkBoxExclusion.Checked && !checkBoxKept.Checked)
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.DialogScenarioVisualisation"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			_result = new ScenarioList();
	
			Close();
			DialogResult = DialogResult.OK;
			// When both boxes are ticked, the kept list goes in first with Add and the filtered
			// scenarios follow through AddUnKept. When only one box is ticked, plain Add is used.
			if (checkBoxKept.Checked)
			{
				_result.Add(_project.KeptList);
			}
			if (checkBoxExclusion.Checked)
			{
				// radioButtonAll selects every non-excluded scenario, and otherwise the preferred
				// ones are used. Preferred is the default because ticking the exclusion box checks
				// radioButtonPref.
				if (radioButtonAll.Checked)
				{
					if ( checkBoxKept.Checked)
					{
						_result.AddUnKept(_project.ScenarioList.GetNonExcluded());
					}
					else
						_result.Add(_project.ScenarioList.GetNonExcluded());
				}
				else
				{
					if ( checkBoxKept.Checked)
					{
						_result.AddUnKept(_project.ScenarioList.GetPreferred());
					}
					else
						_result.Add(_project.ScenarioList.GetPreferred());
				}
			}
		}
		#endregion

		#region Propriétés
		/// <summary>
		/// Accesseur en lecture sur la liste des scénarios à afficher.
		/// </summary>
		public ScenarioList SelectedScenarioList
		{
			get{ return _result; }
		}
		#endregion

		#region Initialisation Composants
		#region Windows Form Designer generated code
		/// <summary>
		/// Méthode requise pour la prise en charge du Concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogScenarioVisualisation));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxKept = new System.Windows.Forms.CheckBox();
			this.checkBoxExclusion = new System.Windows.Forms.CheckBox();
			this.radioButtonPref = new System.Windows.Forms.RadioButton();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 168);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(274, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(104, 137);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(192, 137);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// checkBoxKept
			// 
			this.checkBoxKept.Location = new System.Drawing.Point(16, 16);
			this.checkBoxKept.Name = "checkBoxKept";
			this.checkBoxKept.Size = new System.Drawing.Size(248, 24);
			this.checkBoxKept.TabIndex = 2;
			this.checkBoxKept.Text = "Scénarios retenus";
			// 
			// checkBoxExclusion
			// 
			this.checkBoxExclusion.Location = new System.Drawing.Point(16, 48);
			this.checkBoxExclusion.Name = "checkBoxExclusion";
			this.checkBoxExclusion.Size = new System.Drawing.Size(248, 24);
			this.checkBoxExclusion.TabIndex = 0;
			this.checkBoxExclusion.Text = "Scénarios après exclusion";
			this.checkBoxExclusion.Click += new System.EventHandler(this.checkBoxExclusion_Click);
			// 
			// radioButtonPref
			// 
			this.radioButtonPref.Location = new System.Drawing.Point(56, 72);
			this.radioButtonPref.Name = "radioButtonPref";
			this.radioButtonPref.Size = new System.Drawing.Size(160, 24);
			this.radioButtonPref.TabIndex = 8;
			this.radioButtonPref.Text = "Scénarios préférés";
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.Location = new System.Drawing.Point(56, 96);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(176, 24);
			this.radioButtonAll.TabIndex = 9;
			this.radioButtonAll.Text = "Tous les scénarios";
			// 
			// DialogScenarioVisualisation
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(274, 184);
			this.Controls.Add(this.radioButtonAll);
			this.Controls.Add(this.radioButtonPref);
			this.Controls.Add(this.checkBoxExclusion);
			this.Controls.Add(this.checkBoxKept);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(280, 216);
			this.MinimumSize = new System.Drawing.Size(280, 216);
			this.Name = "DialogScenarioVisualisation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Pré sélection des scénarios";
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.checkBoxKept, 0);
			this.Controls.SetChildIndex(this.checkBoxExclusion, 0);
			this.Controls.SetChildIndex(this.radioButtonPref, 0);
			this.Controls.SetChildIndex(this.radioButtonAll, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		private void checkBoxExclusion_Click(object sender, System.EventArgs e)
		{
			// Keeps the radio buttons in step with the exclusion box: enabled with the preferred
			// option selected when it is ticked, and disabled with radioButtonPref unchecked when
			// it is not.
			if (checkBoxExclusion.Checked)
			{
				radioButtonAll.Enabled = true;
				radioButtonPref.Enabled = true;
				radioButtonPref.Checked = true;
			}
			else
			{
				radioButtonAll.Enabled = false;
				radioButtonPref.Enabled = false;
				radioButtonPref.Checked = false;
			}
		}
	}
}
