/*
 * Lets the user pick which kind of result window to configure: each of three buttons opens a modal
 * DialogConfiguration for the project with one adaptator base type. The dialog itself keeps no
 * settings, and closing needs no handler because the Close button carries DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Morphol.GraphAdaptators;

namespace Morphol.Dialogs
{
    /// <summary>
    /// Display settings shared by all the result windows: those of the matrices, of the plans and of the graphs,
    /// each kind edited in DialogConfiguration. The windows opened afterwards show them.
    /// </summary>
    public class DialogPersonalize : CopyrightedForm
    {
        private System.Windows.Forms.Label labelSettings;
        private System.Windows.Forms.Button buttonMatrices;
        private System.Windows.Forms.Button buttonPlans;
        private System.Windows.Forms.Button buttonGraphs;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Project whose font dialog DialogConfiguration uses
        /// </summary>
        private Project _project;

        public DialogPersonalize(Project project)
        {
            // Must run first: the text assignments below need the controls it creates.
            InitializeComponent();
            _project = project;
            Text = XmlLabelHandler.GetMsg("DialogPersonalize.Title");
            labelSettings.Text = XmlLabelHandler.GetMsg("DialogPersonalize.Label");
            buttonMatrices.Text = XmlLabelHandler.GetMsg("DialogPersonalize.Matrices");
            buttonPlans.Text = XmlLabelHandler.GetMsg("DialogPersonalize.Plans");
            buttonGraphs.Text = XmlLabelHandler.GetMsg("DialogPersonalize.Graphs");
            buttonClose.Text = XmlLabelHandler.GetMsg("Close");
        }

        /// <summary>
        /// Edits the settings of one kind of result window, given by the base of its adaptators
        /// </summary>
        private void Configure(Type adaptatorType)
        {
            // ShowDialog blocks until the configuration dialog closes; a form shown modally is
            // hidden, not disposed, on close, so Dispose releases it here.
            DialogConfiguration dialog = new DialogConfiguration(_project, adaptatorType);
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void buttonMatrices_Click(object sender, EventArgs e)
        {
            Configure(typeof(GraphAdaptatorDataGrid));
        }

        private void buttonPlans_Click(object sender, EventArgs e)
        {
            Configure(typeof(GraphAdaptatorPlan));
        }

        private void buttonGraphs_Click(object sender, EventArgs e)
        {
            Configure(typeof(GraphAdaptatorGraph));
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The Close button is both AcceptButton and CancelButton, so Enter and Escape both close
        /// the dialog with OK; the texts stay empty here and the constructor fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSettings = new System.Windows.Forms.Label();
            this.buttonMatrices = new System.Windows.Forms.Button();
            this.buttonPlans = new System.Windows.Forms.Button();
            this.buttonGraphs = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.labelCopyright.Location = new System.Drawing.Point(0, 184);
            this.labelCopyright.Size = new System.Drawing.Size(280, 16);

            this.labelSettings.Location = new System.Drawing.Point(12, 12);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(256, 32);
            this.labelSettings.TabIndex = 0;

            this.buttonMatrices.Location = new System.Drawing.Point(40, 52);
            this.buttonMatrices.Name = "buttonMatrices";
            this.buttonMatrices.Size = new System.Drawing.Size(200, 24);
            this.buttonMatrices.TabIndex = 1;
            this.buttonMatrices.Click += new System.EventHandler(this.buttonMatrices_Click);

            this.buttonPlans.Location = new System.Drawing.Point(40, 84);
            this.buttonPlans.Name = "buttonPlans";
            this.buttonPlans.Size = new System.Drawing.Size(200, 24);
            this.buttonPlans.TabIndex = 2;
            this.buttonPlans.Click += new System.EventHandler(this.buttonPlans_Click);

            this.buttonGraphs.Location = new System.Drawing.Point(40, 116);
            this.buttonGraphs.Name = "buttonGraphs";
            this.buttonGraphs.Size = new System.Drawing.Size(200, 24);
            this.buttonGraphs.TabIndex = 3;
            this.buttonGraphs.Click += new System.EventHandler(this.buttonGraphs_Click);

            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(196, 152);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(72, 24);
            this.buttonClose.TabIndex = 4;

            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(280, 200);
            this.Controls.Add(this.labelSettings);
            this.Controls.Add(this.buttonMatrices);
            this.Controls.Add(this.buttonPlans);
            this.Controls.Add(this.buttonGraphs);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogPersonalize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
