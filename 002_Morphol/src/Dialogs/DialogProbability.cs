using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Morphol.Elements;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Shares the probability 1 between the hypotheses of a variable, on a ProbabilityBar
	/// whose separators the user drags.
	/// </summary>
	public class DialogProbability : CopyrightedForm
	{
		#region Controls
		private System.Windows.Forms.Label labelInfo;
		private ProbabilityBar.ProbabilityBar probabilityBar;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		#endregion

		#region Attributes
		private System.ComponentModel.Container components = null;
		private Project _project;
		private Variable _variable;
		/// <summary>
		/// The hypotheses shown in the bar, in its order
		/// </summary>
		private ArrayList _hypothesisList = new ArrayList();
		/// <summary>
		/// Colours of the bars, in turn
		/// </summary>
		private static readonly Color[] _colors = {
			Color.LightSkyBlue, Color.PaleGreen, Color.Khaki, Color.LightSalmon,
			Color.Plum, Color.PaleTurquoise, Color.Wheat, Color.Silver };
		#endregion

		#region Constructors
		/// <summary>
		/// The hypotheses of a variable ("Other" takes part if the project uses it).
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="variable">The variable whose hypotheses are shared</param>
		public DialogProbability(Project project, Variable variable)
			: this(project, variable, project.UseOther)
		{
		}

		/// <summary>
		/// The hypotheses of the variable of a hypothesis.
		/// </summary>
		/// <param name="project">The project</param>
		/// <param name="hypothesis">A hypothesis of the variable</param>
		/// <param name="useOther">True if the "Other" hypothesis takes part</param>
		public DialogProbability(Project project, Hypothesis hypothesis, bool useOther)
			: this(project, hypothesis == null ? null : hypothesis.Variable, useOther)
		{
		}

		private DialogProbability(Project project, Variable variable, bool useOther)
		{
			// InitializeComponent must run first, because InitProbabilityBar fills probabilityBar.
			// SetXmlLabels reads _variable, so it comes after _variable is set.
			InitializeComponent();
			_project = project;
			_variable = variable;
			InitProbabilityBar(useOther);
			SetXmlLabels();
		}
		#endregion

		#region Methods
		private void SetXmlLabels()
		{
			Text = XmlLabelHandler.GetMsg("DialogProbability.Title");
			if (_variable != null)
				Text += " - " + _variable.LongLabel;
			labelInfo.Text = XmlLabelHandler.GetMsg("DialogProbability.Label");
			buttonReset.Text = XmlLabelHandler.GetMsg("DialogProbability.Reset");
			buttonOK.Text = XmlLabelHandler.GetMsg("OK");
			buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
		}

		/// <summary>
		/// One bar per hypothesis, sized by its probability; the bar gives the last one what the others
		/// leave (the "Other" hypothesis, last, is not saved in the project file). When none is set yet
		/// the hypotheses share equally, and when they add up to more than 1 they are scaled to 1.
		/// </summary>
		private void InitProbabilityBar(bool useOther)
		{
			// Without a variable the bar stays empty, and OK then writes nothing.
			if (_variable == null)
				return;
			float sum = 0;
			foreach (Hypothesis h in _variable.HypothesisList)
			{
				// When "Other" is left out it keeps its probability, and the rest share 1 among
				// themselves.
				if (h.IsOther && !useOther)
					continue;
				_hypothesisList.Add(h);
				// Negative probabilities count as 0.
				sum += Math.Max(0, h.Probability);
			}

			for (int i = 0; i < _hypothesisList.Count; i++)
			{
				Hypothesis h = (Hypothesis)_hypothesisList[i];
				float probability;
				// Example: with none set, 4 hypotheses get 0.25 each. 0.9 and 0.6 add up to 1.5,
				// so they become 0.6 and 0.4. A sum of 1 or less is kept as it is.
				if (sum <= 0)
					probability = 1f / _hypothesisList.Count;
				else if (sum > 1)
					probability = Math.Max(0, h.Probability) / sum;
				else
					probability = Math.Max(0, h.Probability);
				// Colours cycle every 8 hypotheses, so the ninth takes the first colour again.
				probabilityBar.ElementAdd(h.ShortLabel, h.LongLabel, probability, _colors[i % _colors.Length], Color.Black);
			}
		}

		/// <summary>
		/// Refreshes the scenarios' probabilities and the windows that show them.
		/// </summary>
		private void RefreshScenarios()
		{
			if (_project.ScenarioList != null)
			{
				// Scenario probabilities are refreshed before UpdateAll so that the windows show
				// the new values.
				foreach (Scenario s in _project.ScenarioList)
					s.RefreshProbability();
			}
			_project.UpdateAll();
			Project.HasChanged = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelInfo = new System.Windows.Forms.Label();
			this.probabilityBar = new ProbabilityBar.ProbabilityBar();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 174);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(600, 16);
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelInfo.Location = new System.Drawing.Point(8, 8);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(584, 32);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "Drag the separators to share the probability between the hypotheses of the variable";
			// 
			// probabilityBar
			// 
			this.probabilityBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.probabilityBar.Location = new System.Drawing.Point(8, 44);
			this.probabilityBar.Name = "probabilityBar";
			this.probabilityBar.Size = new System.Drawing.Size(584, 88);
			this.probabilityBar.TabIndex = 1;
			// 
			// buttonReset
			// 
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonReset.Location = new System.Drawing.Point(8, 142);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(72, 24);
			this.buttonReset.TabIndex = 2;
			this.buttonReset.Text = "Reset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(432, 142);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(520, 142);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// DialogProbability
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(600, 190);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.probabilityBar);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "DialogProbability";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hypothesis probabilities";
			this.Controls.SetChildIndex(this.labelInfo, 0);
			this.Controls.SetChildIndex(this.probabilityBar, 0);
			this.Controls.SetChildIndex(this.buttonReset, 0);
			this.Controls.SetChildIndex(this.buttonOK, 0);
			this.Controls.SetChildIndex(this.buttonCancel, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Writes the bar's probabilities into the hypotheses, the last one taking what the others leave
		/// so that they add up to 1, then refreshes the scenarios.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			int n = _hypothesisList.Count;
			if (n > 0)
			{
				float sum = 0;
				// Example: bar values 0.2 and 0.3 before the last one give it 0.5. With a single
				// hypothesis the loop is skipped and it gets 1.
				for (int i = 0; i < n - 1; i++)
				{
					float probability = probabilityBar[i];
					((Hypothesis)_hypothesisList[i]).Probability = probability;
					sum += probability;
				}
				((Hypothesis)_hypothesisList[n - 1]).Probability = 1 - sum;
				RefreshScenarios();
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Sets every probability of the variable to 0 and closes with Retry.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			if (_variable != null)
			{
				// The whole list is reset, "Other" included even when it was not in the bar.
				foreach (Hypothesis h in _variable.HypothesisList)
					h.Probability = 0;
				RefreshScenarios();
			}
			// Retry tells the caller that a reset happened, as distinct from OK and Cancel.
			DialogResult = DialogResult.Retry;
		}

		/// <summary>
		/// Closes without changing anything.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
