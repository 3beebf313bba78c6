/*
 * Lets the user pick one project variable whose hypotheses will get probabilities. Every variable
 * with at least one hypothesis is listed by short label in a checked list, and checking one item
 * unchecks the rest. OK turns the checked label back into the Variable exposed through Var. The
 * designer's French default texts are replaced by localized ones in SetXmlLabels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Morphol.Dialogs
{
    /// <summary>
    /// Dialog to select variable with bad or missing hypotheses probabilities
    /// </summary>
    public class DialogSelectForProba : CopyrightedForm
    {
        private Project _project;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox checkedListBoxVar;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Variable chosen on OK and read back by the caller through Var; it stays null unless OK
        /// succeeds or Var is set.
        /// </summary>
        Elements.Variable _var;

        private System.ComponentModel.Container components; 

        public DialogSelectForProba()
        {
            InitializeComponent();
        }

        public DialogSelectForProba(Project project)     
        {
            _project = project;
            // InitializeComponent must run first, because it creates checkedListBoxVar, which
            // InitCheckListBox fills, and the controls whose texts SetXmlLabels overwrites.
            InitializeComponent();
            this.InitCheckListBox();

            SetXmlLabels();
        }

        private void InitCheckListBox()
        {
            foreach (Elements.Variable v in _project.VariableList)
            {
                // Variables without hypotheses are left out, so every item is the label of a
                // variable that has at least one hypothesis.
                if (v.HypothesisList.Count > 0)
                    checkedListBoxVar.Items.Add( v.ShortLabel );
            }
        }
        private void SetXmlLabels()
        {
            Text = XmlLabelHandler.GetMsg("Morphol.DialogSelectForProba.Title");
            label1.Text = XmlLabelHandler.GetMsg("Morphol.DialogSelectForProba.Label");
            buttonCancel.Text = XmlLabelHandler.GetMsg("Cancel");
            buttonOk.Text = XmlLabelHandler.GetMsg("OK");
        }
        protected override void Dispose(bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogSelectForProba));
            this.label1 = new System.Windows.Forms.Label();
            this.checkedListBoxVar = new System.Windows.Forms.CheckedListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();

            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 348);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(355, 18);


            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(336, 93);
            this.label1.TabIndex = 0;
            this.label1.Text = "La somme des probabilités des hypothèses d\'une même variable doit être égale à 1" +
                ". Ainsi ces probabilités doivent être saisies ensemble. Veuiilez sélectionner un" +
                "e variable pour définir ou modifier la probabilité des hypothèses qu\'elle contie" +
                "nt :";

            this.checkedListBoxVar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxVar.CheckOnClick = true;
            this.checkedListBoxVar.Location = new System.Drawing.Point(10, 88);
            this.checkedListBoxVar.MultiColumn = true;
            this.checkedListBoxVar.Name = "checkedListBoxVar";
            this.checkedListBoxVar.Size = new System.Drawing.Size(336, 229);
            this.checkedListBoxVar.TabIndex = 1;
            this.checkedListBoxVar.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxVar_SelectedIndexChanged);

            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(275, 322);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(192, 322);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(72, 24);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(355, 366);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkedListBoxVar);
            this.Controls.Add(this.label1);

            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DialogSelectForProba";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sélection de la variable";

            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.checkedListBoxVar, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.ResumeLayout(false);

        }
   
        #endregion

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Exactly one variable must be checked; with none or several, an error is shown and
            // DialogResult stays unset, so the modal dialog stays open.
            if (checkedListBoxVar.CheckedItems.Count != 1)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("ErrorSelectVarForProba"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The VariableList indexer used here takes a short label and returns that variable's
            // position in the list.
            int idx = _project.VariableList[checkedListBoxVar.CheckedItems[0].ToString()]; 

            _var = _project.VariableList[idx]; //on ne sait jamais comment le short label peut evoluer
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void checkedListBoxVar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With CheckOnClick a click both selects and checks an item; unchecking every other
            // item keeps at most that one checked, as buttonOk_Click requires.
            int idx = checkedListBoxVar.SelectedIndices[0];
                         
            for (int i = 0; i < checkedListBoxVar.Items.Count; i++ )
            {
                if(i == idx) continue;
                checkedListBoxVar.SetItemChecked(i, false);
            }

        }

        public Elements.Variable Var
        {
            get { return _var; }
            set { _var = value; }
        }
    }
}
