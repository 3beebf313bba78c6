/*
 * Provides the form for adding or editing a project hypothesis. One constructor prepares an empty
 * form and hides the export, print and probability buttons. The other fills the header labels from
 * the existing hypothesis's variable and probability. On confirmation, ApplyChanges either writes
 * the text boxes back into the edited hypothesis or appends a new one to the project and rebuilds
 * its scenarios.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Morphol.Elements;

namespace Morphol.Dialogs
{
	/// <summary>
	/// Dialog to edit a hypothesis.
	/// </summary>
	public class DialogHypothesis : DialogElement
	{
            GroupBox groupBoxHypothesis;
            private Label labelVariable;
        private Label labelProbability;
        private ToolTip toolTip1;
        private Button buttonProbability;
        /// <summary>
        /// Owns toolTip1, so disposing it in Dispose also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DialogHypothesis()
        {
            InitializeComponent();
        }

        public DialogHypothesis(Project project)
            : base(project, XmlLabelHandler.GetMsg("Hypothesis"))
        {
            InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Data.Hypothesis.Add"));
            // A new hypothesis has no element to set probabilities on, so the probability button
            // is hidden along with export and print.
            this.buttonExportWord.Visible = false;
            this.buttonPrint.Visible = false;
            this.buttonProbability.Visible = false;
        }

        public DialogHypothesis(Project project, Hypothesis hypothesis)
            : base(project, XmlLabelHandler.GetMsg("Hypothesis"), hypothesis)
        {
            this.labelVariable.Text = XmlLabelHandler.GetMsg("DialogHypothesis.Variable")+" : "+hypothesis.Variable.LongLabel +" ("+hypothesis.Variable.ShortLabel+")";
            // The stored probability is a fraction: 0.456 becomes Math.Round(45.6, 0) = 46 and is
            // shown as 46%.
            this.labelProbability.Text = XmlLabelHandler.GetMsg("DialogHypothesis.Probability")+" : "+(Math.Round(hypothesis.Probability*100,0))+"%";
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Hypothesis.Add"));
        }
        #region CommonTasks

        /// <summary>
		/// All task common to the Constructors
		/// </summary>
        protected override void CommonTasks()
        {
            this.InitializeComponent();
            
            this.groupBoxHypothesis.Text = XmlLabelHandler.GetMsg("DialogHypothesis.Data");
            this.labelShortLabel.Text = XmlLabelHandler.GetMsg("Element.ShortLabel");
            this.labelLongLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");

            //Aide contextuelle dynamique
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Data.Hypothesis.Add"));
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ApplyChanges

        /// <summary>
        /// Apply changes of the object
        /// </summary>
        protected override bool ApplyChanges()
        {
            // Without an edited element, a hypothesis is created with probability 0 and attached
            // to the project's first variable via VariableList.Get(0), which yields null when that
            // lookup finds nothing.
            if(_element != null)
            {
                // Edit mode copies only the labels and description; the variable and probability
                // stay as they were.
                Hypothesis hypothesis = (Hypothesis)_element;

                //name
                hypothesis.ShortLabel = this.textBoxShortLabel.Text;
                hypothesis.LongLabel = this.textBoxLongLabel.Text;
                hypothesis.Description = this.textBoxDescription.Text;
            }
            else
            {
                //Create new Hypothesis
                _project.HypothesisList.Add(new Hypothesis(this.textBoxShortLabel.Text, this.textBoxLongLabel.Text, 
                    this.textBoxDescription.Text, 0, _project.VariableList.Get(0)));
                // Scenarios are rebuilt only when the hypothesis list grows, not after an edit.
                this._project.BuildScenarios();
            }
            return true;
        } 
        #endregion

        private void buttonProbability_Click(object sender, EventArgs e)
        {
            DialogProbability dp = new DialogProbability(_project, ((Hypothesis)_element), _project.UseOther);


            // OK reads the probability back with the constructor's rounding; Retry shows 0%
            // without reading it; any other result leaves the label unchanged.
            if (dp.ShowDialog() == DialogResult.OK)
            {
                this.labelProbability.Text = XmlLabelHandler.GetMsg("DialogHypothesis.Probability") + " : " + (Math.Round(((Hypothesis)_element).Probability * 100, 0)) + "%";
            }
            else if(dp.DialogResult==DialogResult.Retry)
            {
                this.labelProbability.Text = XmlLabelHandler.GetMsg("DialogHypothesis.Probability") + " : 0%";
            }
        }

        /// <summary>
        /// Sets only position, size and name on controls inherited from DialogElement and caps
        /// textBoxShortLabel at 20 characters; each SetChildIndex to 0 moves a control to the
        /// front, so groupBoxHypothesis, set last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogHypothesis));
            this.buttonProbability = new System.Windows.Forms.Button();
            this.groupBoxHypothesis = new System.Windows.Forms.GroupBox();
            this.labelVariable = new System.Windows.Forms.Label();
            this.labelProbability = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxHypothesis.SuspendLayout();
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
            this.buttonExportWord.Location = new System.Drawing.Point(8, 296);
            this.buttonExportWord.Name = "buttonExportWord";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(232, 296);
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(144, 296);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(72, 24);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(40, 296);
            this.buttonPrint.Name = "buttonPrint";
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Location = new System.Drawing.Point(8, 192);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(296, 96);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(280, 72);
            // 
            // groupBoxName
            // 
            this.groupBoxName.Location = new System.Drawing.Point(8, 96);
            this.groupBoxName.Name = "groupBoxName";
            // 
            // textBoxLongLabel
            // 
            this.textBoxLongLabel.Name = "textBoxLongLabel";
            // 
            // textBoxShortLabel
            // 
            this.textBoxShortLabel.MaxLength = 20;
            this.textBoxShortLabel.Name = "textBoxShortLabel";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 325);
            this.labelCopyright.Name = "labelCopyright";
            // 
            // buttonProbability
            // 
            this.buttonProbability.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonProbability.Image = ((System.Drawing.Image)(resources.GetObject("buttonProbability.Image")));
            this.buttonProbability.Location = new System.Drawing.Point(72, 296);
            this.buttonProbability.Name = "buttonProbability";
            this.buttonProbability.Size = new System.Drawing.Size(32, 24);
            this.buttonProbability.TabIndex = 10;
            this.toolTip1.SetToolTip(this.buttonProbability, "Définir les probabilités");
            this.buttonProbability.Click += new System.EventHandler(this.buttonProbability_Click);
            // 
            // groupBoxHypothesis
            // 
            this.groupBoxHypothesis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxHypothesis.Controls.Add(this.labelVariable);
            this.groupBoxHypothesis.Controls.Add(this.labelProbability);
            this.groupBoxHypothesis.Location = new System.Drawing.Point(8, 8);
            this.groupBoxHypothesis.Name = "groupBoxHypothesis";
            this.groupBoxHypothesis.Size = new System.Drawing.Size(296, 80);
            this.groupBoxHypothesis.TabIndex = 11;
            this.groupBoxHypothesis.TabStop = false;
            this.groupBoxHypothesis.Text = "Données";
            // 
            // labelVariable
            // 
            this.labelVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVariable.Location = new System.Drawing.Point(8, 16);
            this.labelVariable.Name = "labelVariable";
            this.labelVariable.Size = new System.Drawing.Size(280, 40);
            this.labelVariable.TabIndex = 0;
            this.labelVariable.Text = "label1";
            // 
            // labelProbability
            // 
            this.labelProbability.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProbability.Location = new System.Drawing.Point(8, 56);
            this.labelProbability.Name = "labelProbability";
            this.labelProbability.Size = new System.Drawing.Size(280, 16);
            this.labelProbability.TabIndex = 1;
            this.labelProbability.Text = "label2";
            // 
            // DialogHypothesis
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 341);
            this.Controls.Add(this.groupBoxHypothesis);
            this.Controls.Add(this.buttonProbability);
            this.MinimumSize = new System.Drawing.Size(320, 368);
            this.Name = "DialogHypothesis";
            this.Controls.SetChildIndex(this.buttonProbability, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.groupBoxName, 0);
            this.Controls.SetChildIndex(this.groupBoxDescription, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonExportWord, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.groupBoxHypothesis, 0);
            this.groupBoxHypothesis.ResumeLayout(false);
            this.ResumeLayout(false);

        }       
	}    
}
