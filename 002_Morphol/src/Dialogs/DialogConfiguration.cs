/*
 * Edits the display settings of one kind of view (plan, graph or data grid), picked from the name
 * of a type in the GraphAdaptators namespace. CommonTasks builds the controls, then the matching
 * Init method copies the current settings into the check boxes, shows that one group box at the
 * top and shrinks the form to fit it. Font changes are kept in _font until OK. OK writes every
 * setting back into static properties of the adaptator class, so all views of that kind share
 * them; Cancel writes nothing. A percentage is edited only when a single graph adaptator was
 * passed in; it is stored on that instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Morphol.FormGraphs;
using Morphol.GraphAdaptators;
using Morphol;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Description résumée de DialogConfiguration.
	/// </summary>
	public class DialogConfiguration : CopyrightedForm
	{
		#region Attributs 

		/// <summary>
		/// Fraction (0 to 1) parsed from the percent combo on OK and then passed to UpdateGraph; -1
		/// means the text was rejected.
		/// </summary>
		private float _percent;
		/// <summary>
		/// Font chosen in the dialog; it starts from the view kind's current font and is written
		/// back only on OK.
		/// </summary>
		private Font _font;
		private Project _project;
		private global::Morphol.GraphAdaptators.GraphAdaptator _adaptator;

		private enum TypeConfiguration
		{
			None = 0,
			Plan,
			Graph,
			DataGrid
		}
		/// <summary>
		/// Selects which Update method OK runs; None leaves OK closing the dialog without writing
		/// anything.
		/// </summary>
		private TypeConfiguration _type;

		#endregion Attributs
		
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBoxPlan;
		private System.Windows.Forms.Button buttonFontSelection;
		private System.Windows.Forms.CheckBox checkBoxPlanShowBorders;
		private System.Windows.Forms.CheckBox checkBoxPlanShowGrid;
		private System.Windows.Forms.CheckBox checkBoxPlanUseCut;
		private System.Windows.Forms.CheckBox checkBoxPlanShowShadows;
		private System.Windows.Forms.CheckBox checkBoxPlanHighQuality;
		private System.Windows.Forms.CheckBox checkBoxPlanShowLabelBorders;
		private System.Windows.Forms.GroupBox groupBoxGraph;
		private System.Windows.Forms.CheckBox checkBoxGraphShowShawdows;
		private System.Windows.Forms.CheckBox checkBoxGraphHighQuality;
		private System.Windows.Forms.ComboBox comboBoxGraphPercent;
		private System.Windows.Forms.CheckBox checkBoxGraphShowArcValues;
		private System.Windows.Forms.CheckBox checkBoxGraphShowLabelBorders;
		private System.Windows.Forms.GroupBox groupBoxMatrix;
		private System.Windows.Forms.CheckBox checkBoxMatrixAlternating;
		private System.Windows.Forms.CheckBox checkBoxMatrixShowCaption;
		private System.Windows.Forms.Label labelGraphPercent;

		private System.ComponentModel.IContainer components = null;

		#region Constructeurs

		/// <summary>
		/// Only builds the controls: no group box is made visible and _type keeps its default None.
		/// </summary>
		private DialogConfiguration()
		{
			InitializeComponent();
		}

		/// <summary>
		/// No adaptator is kept, so for graphs the percent label and combo are disabled and no
		/// percentage is written.
		/// </summary>
		public DialogConfiguration(Project project, Type type)
		{
			CommonTasks(project,type);
		}

		public DialogConfiguration(Project project ,GraphAdaptator adaptator)
		{
			_adaptator = adaptator;
			CommonTasks(project,adaptator.GetType());
		}

		#endregion Constructeurs

		private void CommonTasks(Project project, Type type)
		{
			
			string chaine = type.ToString();
			_project = project;

			// ".GraphAdaptator" is 15 characters long and LastIndexOf finds the match in the type
			// name, not the namespace: "Morphol.GraphAdaptators.GraphAdaptatorPlan" gives "Plan",
			// and "…GraphAdaptatorGraphCascade" gives "GraphCascade", which the StartsWith tests
			// below treat as Graph.
			chaine = chaine.Substring(chaine.LastIndexOf(".GraphAdaptator")+15);

			// Controls must exist before the Init methods below read and move them.
			InitializeComponent();

			if (chaine.StartsWith("Plan"))
			{
				InitPlan();
			}
			else if (chaine.StartsWith("Graph"))
			{
				InitGraph();		
			}
			else if (chaine.StartsWith("DataGrid"))
			{
				InitMatrix();
			}
			else
			{
				_type = TypeConfiguration.None;
			}
		}
			
		#region Méthodes standard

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

		#endregion Méthodes standard

		/// <summary>
		/// Accepts "75%" or "75" and returns 0.75. Anything that fails float.Parse, or falls
		/// outside 0–100 % (e.g. "150%" gives 1.5), shows an error box and returns -1 so the caller
		/// can keep the dialog open.
		/// </summary>
		private float GetPercentage(string text)
		{
			text = text.Replace("%","");
			
			try
			{
				float f = float.Parse(text);
				f*= 0.01F;

				if (f < 0 || f> 1)
					throw new InvalidOperationException();

				return f;
			}
			catch 
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.Percent"),XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return -1;
			}			
		}

		private void InitPlan()
		{
			_type = TypeConfiguration.Plan;
			_font = GraphAdaptatorPlan.Font;


			this.ClientSize = new Size(
				ClientSize.Width,
				8 + groupBoxPlan.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxPlan.Top = 8;
			groupBoxPlan.Visible = true;

			checkBoxPlanHighQuality.Checked = GraphAdaptatorPlan.HighQuality;
			checkBoxPlanShowBorders.Checked = GraphAdaptatorPlan.ShowPlanBounds;
			checkBoxPlanShowGrid.Checked = GraphAdaptatorPlan.ShowGrid;
			checkBoxPlanShowLabelBorders.Checked = GraphAdaptatorPlan.ShowLabelBorder;
			checkBoxPlanShowShadows.Checked = GraphAdaptatorPlan.ShowShadows;
			checkBoxPlanUseCut.Checked = GraphAdaptatorPlan.UseCut;

		}

		private void UpdatePlan(GraphAdaptatorPlan adaptator)
		{
			// The parameter is not used; every setting goes to static members, so a null adaptator
			// passed from buttonOK_Click is harmless here.
			GraphAdaptatorPlan.Font = _font;

			GraphAdaptatorPlan.HighQuality = checkBoxPlanHighQuality.Checked;
			GraphAdaptatorPlan.ShowLabelBorder = checkBoxPlanShowLabelBorders.Checked;
			GraphAdaptatorPlan.ShowShadows = checkBoxPlanShowShadows.Checked;
			GraphAdaptatorPlan.ShowPlanBounds = checkBoxPlanShowBorders.Checked;
			GraphAdaptatorPlan.ShowGrid = checkBoxPlanShowGrid.Checked;
			GraphAdaptatorPlan.UseCut = checkBoxPlanUseCut.Checked;		
		}

		private void InitGraph()
		{
			_type = TypeConfiguration.Graph;
			_font = GraphAdaptatorGraph.Font;


			this.ClientSize = new Size(
				ClientSize.Width,
				8 + groupBoxGraph.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxGraph.Top = 8;
			groupBoxGraph.Visible = true;

			checkBoxGraphHighQuality.Checked = GraphAdaptatorGraph.HighQuality;
			checkBoxGraphShowArcValues.Checked = GraphAdaptatorGraph.ShowArcValue;
			checkBoxGraphShowLabelBorders.Checked = GraphAdaptatorGraph.ShowLabelBorder;
			checkBoxGraphShowShawdows.Checked = GraphAdaptatorGraph.ShowShadows;

			// Si l'adaptator n'est pas null on est en train de représenter un seul graph et non
			// la cascade complète
			if (_adaptator != null)
			{
				// A stored 0.755 is shown as "75.5%", the form GetPercentage reads back.
				comboBoxGraphPercent.Text = Math.Round(((GraphAdaptatorGraph)_adaptator).Percent*100,2).ToString() + "%";
			}
			else
			{
				labelGraphPercent.Enabled = false;
				comboBoxGraphPercent.Enabled = false;
			}
		}

		private void UpdateGraph(GraphAdaptatorGraph adaptator)
		{
			GraphAdaptatorGraph.Font = _font;		
            
			GraphAdaptatorGraph.HighQuality = checkBoxGraphHighQuality.Checked;
			GraphAdaptatorGraph.ShowArcValue = checkBoxGraphShowArcValues.Checked;
			GraphAdaptatorGraph.ShowLabelBorder = checkBoxGraphShowLabelBorders.Checked;
			GraphAdaptatorGraph.ShowShadows = checkBoxGraphShowShawdows.Checked;

			if (_adaptator != null)
			{
				// Only a single-graph dialog has an instance to update; _percent has already been
				// validated by buttonOK_Click.
				adaptator.Percent = _percent;
			}
		}

		private void InitMatrix()
		{
			_type = TypeConfiguration.DataGrid;
			_font = GraphAdaptatorDataGrid.Font;

			// Same sizing as InitPlan with the shorter matrix box: 8 + 88 + 71 = 167.
			this.ClientSize = new Size(
				ClientSize.Width,
				8 + groupBoxMatrix.Height + ClientSize.Height - groupBoxGraph.Bottom);

			groupBoxMatrix.Top = 8;
			groupBoxMatrix.Visible = true;

			checkBoxMatrixAlternating.Checked = GraphAdaptatorDataGrid.Alternating;
			checkBoxMatrixShowCaption.Checked = GraphAdaptatorDataGrid.LegendVisible;
		}

		private void UpdateMatrix(GraphAdaptatorDataGrid adaptator)
		{
			GraphAdaptatorDataGrid.Font = _font;     

			GraphAdaptatorDataGrid.Alternating = checkBoxMatrixAlternating.Checked;
			GraphAdaptatorDataGrid.LegendVisible = checkBoxMatrixShowCaption.Checked;
		}

		#region Events

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (_type == TypeConfiguration.Plan)
			{
				UpdatePlan((GraphAdaptatorPlan)_adaptator);
			}
			else if (_type == TypeConfiguration.Graph)
			{
				if (_adaptator != null) // on est dans le cas d'un graph seulement
				{
					// Validation happens before any setting is written, so a rejected percentage
					// leaves every setting unchanged.
					_percent = GetPercentage(comboBoxGraphPercent.Text);
					
					// Returning here skips DialogResult and Close, leaving the dialog open for
					// correction after the error box.
					if (_percent == -1) // le combo est erroné
						return;
				}

				UpdateGraph((GraphAdaptatorGraph)_adaptator);
			}
			else if (_type == TypeConfiguration.DataGrid)
			{
				UpdateMatrix((GraphAdaptatorDataGrid)_adaptator);
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonFontSelection_Click(object sender, System.EventArgs e)
		{
			// A null result leaves the current pending font as it is.
			Font fd = _project.FontSelection(_font);
			if (fd != null)
			{
				_font = fd;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogConfiguration));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxPlan = new System.Windows.Forms.GroupBox();
			this.checkBoxPlanShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowGrid = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanUseCut = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanShowShadows = new System.Windows.Forms.CheckBox();
			this.checkBoxPlanHighQuality = new System.Windows.Forms.CheckBox();
			this.buttonFontSelection = new System.Windows.Forms.Button();
			this.labelGraphPercent = new System.Windows.Forms.Label();
			this.comboBoxGraphPercent = new System.Windows.Forms.ComboBox();
			this.groupBoxGraph = new System.Windows.Forms.GroupBox();
			this.checkBoxGraphShowArcValues = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowLabelBorders = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphShowShawdows = new System.Windows.Forms.CheckBox();
			this.checkBoxGraphHighQuality = new System.Windows.Forms.CheckBox();
			this.groupBoxMatrix = new System.Windows.Forms.GroupBox();
			this.checkBoxMatrixShowCaption = new System.Windows.Forms.CheckBox();
			this.checkBoxMatrixAlternating = new System.Windows.Forms.CheckBox();
			this.groupBoxPlan.SuspendLayout();
			this.groupBoxGraph.SuspendLayout();
			this.groupBoxMatrix.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 407);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(322, 16);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(152, 392);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.Location = new System.Drawing.Point(240, 392);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Annuler";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// groupBoxPlan
			// 
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowLabelBorders);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowBorders);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowGrid);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanUseCut);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanShowShadows);
			this.groupBoxPlan.Controls.Add(this.checkBoxPlanHighQuality);
			this.groupBoxPlan.Location = new System.Drawing.Point(8, 8);
			this.groupBoxPlan.Name = "groupBoxPlan";
			this.groupBoxPlan.Size = new System.Drawing.Size(304, 120);
			this.groupBoxPlan.TabIndex = 10;
			this.groupBoxPlan.TabStop = false;
			this.groupBoxPlan.Text = "Configuration des plans";
			this.groupBoxPlan.Visible = false;
			// 
			// checkBoxPlanShowLabelBorders
			// 
			this.checkBoxPlanShowLabelBorders.Location = new System.Drawing.Point(160, 88);
			this.checkBoxPlanShowLabelBorders.Name = "checkBoxPlanShowLabelBorders";
			this.checkBoxPlanShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowLabelBorders.TabIndex = 5;
			this.checkBoxPlanShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxPlanShowBorders
			// 
			this.checkBoxPlanShowBorders.Location = new System.Drawing.Point(160, 56);
			this.checkBoxPlanShowBorders.Name = "checkBoxPlanShowBorders";
			this.checkBoxPlanShowBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowBorders.TabIndex = 4;
			this.checkBoxPlanShowBorders.Text = "Bords";
			// 
			// checkBoxPlanShowGrid
			// 
			this.checkBoxPlanShowGrid.Location = new System.Drawing.Point(160, 24);
			this.checkBoxPlanShowGrid.Name = "checkBoxPlanShowGrid";
			this.checkBoxPlanShowGrid.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowGrid.TabIndex = 3;
			this.checkBoxPlanShowGrid.Text = "Grille";
			// 
			// checkBoxPlanUseCut
			// 
			this.checkBoxPlanUseCut.Location = new System.Drawing.Point(16, 88);
			this.checkBoxPlanUseCut.Name = "checkBoxPlanUseCut";
			this.checkBoxPlanUseCut.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanUseCut.TabIndex = 2;
			this.checkBoxPlanUseCut.Text = "Découpage";
			// 
			// checkBoxPlanShowShadows
			// 
			this.checkBoxPlanShowShadows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxPlanShowShadows.Name = "checkBoxPlanShowShadows";
			this.checkBoxPlanShowShadows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanShowShadows.TabIndex = 1;
			this.checkBoxPlanShowShadows.Text = "Ombres";
			// 
			// checkBoxPlanHighQuality
			// 
			this.checkBoxPlanHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxPlanHighQuality.Name = "checkBoxPlanHighQuality";
			this.checkBoxPlanHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxPlanHighQuality.TabIndex = 0;
			this.checkBoxPlanHighQuality.Text = "Haute qualité";
			// 
			// buttonFontSelection
			// 
			this.buttonFontSelection.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.buttonFontSelection.Location = new System.Drawing.Point(8, 360);
			this.buttonFontSelection.Name = "buttonFontSelection";
			this.buttonFontSelection.Size = new System.Drawing.Size(304, 24);
			this.buttonFontSelection.TabIndex = 6;
			this.buttonFontSelection.Text = "Choix de la police";
			this.buttonFontSelection.Click += new System.EventHandler(this.buttonFontSelection_Click);
			// 
			// labelGraphPercent
			// 
			this.labelGraphPercent.Location = new System.Drawing.Point(16, 88);
			this.labelGraphPercent.Name = "labelGraphPercent";
			this.labelGraphPercent.Size = new System.Drawing.Size(144, 23);
			this.labelGraphPercent.TabIndex = 14;
			this.labelGraphPercent.Text = "Pourcentage :";
			this.labelGraphPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxGraphPercent
			// 
			this.comboBoxGraphPercent.Items.AddRange(new object[] {
			                                                       	"100%",
			                                                       	"90%",
			                                                       	"80%",
			                                                       	"70%",
			                                                       	"60%",
			                                                       	"50%",
			                                                       	"40%",
			                                                       	"30%",
			                                                       	"20%",
			                                                       	"10%",
			                                                       	"0%"});
			this.comboBoxGraphPercent.Location = new System.Drawing.Point(160, 88);
			this.comboBoxGraphPercent.Name = "comboBoxGraphPercent";
			this.comboBoxGraphPercent.Size = new System.Drawing.Size(128, 21);
			this.comboBoxGraphPercent.TabIndex = 13;
			// 
			// groupBoxGraph
			// 
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowArcValues);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowLabelBorders);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphShowShawdows);
			this.groupBoxGraph.Controls.Add(this.checkBoxGraphHighQuality);
			this.groupBoxGraph.Controls.Add(this.labelGraphPercent);
			this.groupBoxGraph.Controls.Add(this.comboBoxGraphPercent);
			this.groupBoxGraph.Location = new System.Drawing.Point(8, 232);
			this.groupBoxGraph.Name = "groupBoxGraph";
			this.groupBoxGraph.Size = new System.Drawing.Size(304, 120);
			this.groupBoxGraph.TabIndex = 11;
			this.groupBoxGraph.TabStop = false;
			this.groupBoxGraph.Text = "Configuration des graphes";
			this.groupBoxGraph.Visible = false;
			// 
			// checkBoxGraphShowArcValues
			// 
			this.checkBoxGraphShowArcValues.Location = new System.Drawing.Point(160, 56);
			this.checkBoxGraphShowArcValues.Name = "checkBoxGraphShowArcValues";
			this.checkBoxGraphShowArcValues.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowArcValues.TabIndex = 5;
			this.checkBoxGraphShowArcValues.Text = "Valeur des arcs";
			// 
			// checkBoxGraphShowLabelBorders
			// 
			this.checkBoxGraphShowLabelBorders.Location = new System.Drawing.Point(160, 24);
			this.checkBoxGraphShowLabelBorders.Name = "checkBoxGraphShowLabelBorders";
			this.checkBoxGraphShowLabelBorders.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowLabelBorders.TabIndex = 4;
			this.checkBoxGraphShowLabelBorders.Text = "Intitulés encadrés";
			// 
			// checkBoxGraphShowShawdows
			// 
			this.checkBoxGraphShowShawdows.Location = new System.Drawing.Point(16, 56);
			this.checkBoxGraphShowShawdows.Name = "checkBoxGraphShowShawdows";
			this.checkBoxGraphShowShawdows.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphShowShawdows.TabIndex = 1;
			this.checkBoxGraphShowShawdows.Text = "Ombres";
			// 
			// checkBoxGraphHighQuality
			// 
			this.checkBoxGraphHighQuality.Location = new System.Drawing.Point(16, 24);
			this.checkBoxGraphHighQuality.Name = "checkBoxGraphHighQuality";
			this.checkBoxGraphHighQuality.Size = new System.Drawing.Size(136, 24);
			this.checkBoxGraphHighQuality.TabIndex = 0;
			this.checkBoxGraphHighQuality.Text = "Haute qualité";
			// 
			// groupBoxMatrix
			// 
			this.groupBoxMatrix.Controls.Add(this.checkBoxMatrixShowCaption);
			this.groupBoxMatrix.Controls.Add(this.checkBoxMatrixAlternating);
			this.groupBoxMatrix.Location = new System.Drawing.Point(8, 136);
			this.groupBoxMatrix.Name = "groupBoxMatrix";
			this.groupBoxMatrix.Size = new System.Drawing.Size(304, 88);
			this.groupBoxMatrix.TabIndex = 11;
			this.groupBoxMatrix.TabStop = false;
			this.groupBoxMatrix.Text = "Configuration des matrices";
			this.groupBoxMatrix.Visible = false;
			// 
			// checkBoxMatrixShowCaption
			// 
			this.checkBoxMatrixShowCaption.Location = new System.Drawing.Point(16, 56);
			this.checkBoxMatrixShowCaption.Name = "checkBoxMatrixShowCaption";
			this.checkBoxMatrixShowCaption.Size = new System.Drawing.Size(272, 24);
			this.checkBoxMatrixShowCaption.TabIndex = 1;
			this.checkBoxMatrixShowCaption.Text = "Afficher la légende";
			// 
			// checkBoxMatrixAlternating
			// 
			this.checkBoxMatrixAlternating.Location = new System.Drawing.Point(16, 24);
			this.checkBoxMatrixAlternating.Name = "checkBoxMatrixAlternating";
			this.checkBoxMatrixAlternating.Size = new System.Drawing.Size(272, 24);
			this.checkBoxMatrixAlternating.TabIndex = 0;
			this.checkBoxMatrixAlternating.Text = "Contraster les lignes";
			// 
			// DialogConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(322, 423);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxPlan);
			this.Controls.Add(this.buttonFontSelection);
			this.Controls.Add(this.groupBoxGraph);
			this.Controls.Add(this.groupBoxMatrix);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DialogConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Paramètres d'affichage";
			this.Controls.SetChildIndex(this.groupBoxMatrix, 0);
			this.Controls.SetChildIndex(this.groupBoxGraph, 0);
			this.Controls.SetChildIndex(this.buttonFontSelection, 0);
			this.Controls.SetChildIndex(this.groupBoxPlan, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.groupBoxPlan.ResumeLayout(false);
			this.groupBoxGraph.ResumeLayout(false);
			this.groupBoxMatrix.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
