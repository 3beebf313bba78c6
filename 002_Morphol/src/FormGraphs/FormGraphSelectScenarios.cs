/*
 * Turns the simple list form into a scenario picker: an extra OK button sends the rows selected in
 * the inherited list view to a ButtonOKClicked delegate. At least two rows must be selected; fewer
 * shows an error and stops. The delegate, set through the write-only ButonOkDelegate property,
 * decides: true closes the form, false shows the same error and leaves the form open for another
 * try.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Morphol.FormGraphs
{
	/// <summary>
	/// List form used to select scenarios.
	/// </summary>
	public class FormGraphSelectScenarios : global::Morphol.FormGraphs.FormGraphListSimple
	{
        private System.Windows.Forms.Button buttonOK;
        private System.ComponentModel.Container components;
		/// <summary>
		/// Receives the selected row indices of the list view; returning true accepts the
		/// selection.
		/// </summary>
		public delegate bool ButtonOKClicked (System.Collections.IList selectedIndices);
		private ButtonOKClicked _buttonOkClicked;

		#region constructor
		/// <summary>
		/// FormGraphSelectScenarios
		/// </summary>
        private FormGraphSelectScenarios()
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();
            // Registers dynamic help for the form under the scenario selection menu label.
            InterfaceHelp.DynamicHelp (this, global::Morphol.XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection"));
        }

        /// <summary>
        /// FormGraphSelectScenarios constructor with its project
        /// </summary>
        /// <param name="project">Related project</param>
        /// <param name="adaptator">Related adaptator</param>
        public FormGraphSelectScenarios(Project project, global::Morphol.GraphAdaptators.GraphAdaptator adaptator) : base(project, adaptator)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // Re-applies localized tooltips and captions after this class's InitializeComponent,
            // which sets French texts such as Annuler on the close button.
            this.toolTip.SetToolTip(this.buttonClose, XmlLabelHandler.GetMsg("ToolTip.Close"));
            this.toolTip.SetToolTip(this.buttonExportToClipboard, XmlLabelHandler.GetMsg("ToolTip.ToClipboard"));
            this.toolTip.SetToolTip(this.buttonExportToWord, XmlLabelHandler.GetMsg("ToolTip.ToWord"));
            this.toolTip.SetToolTip(this.buttonPrint, XmlLabelHandler.GetMsg("ToolTip.Print"));
            this.toolTip.SetToolTip(this.buttonProperty, XmlLabelHandler.GetMsg("ToolTip.Property"));

            this.buttonClose.Text = XmlLabelHandler.GetMsg("Close");
            this.buttonOK.Text = XmlLabelHandler.GetMsg("OK");

			InterfaceHelp.DynamicHelp (this, global::Morphol.XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection"));

		}

        #endregion

		#region methods

		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// This container stays null because this InitializeComponent never creates it, so
				// only the base dispose does real work.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Send selection to the registered OK delegate
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Selection into ListView
			if (this.listView.SelectedIndices.Count < 2)
			{
				// One row or none: rejected before the delegate is consulted.
				MessageBox.Show (XmlLabelHandler.GetMsg("MsgSelectionError"));
				return;
			}

			// Without a delegate a valid selection does nothing and the form stays open.
			if (this._buttonOkClicked != null)
			{
				if (this._buttonOkClicked (this.listView.SelectedIndices))
				{
					this.Close ();
				}
				else
				{
					MessageBox.Show (XmlLabelHandler.GetMsg("MsgSelectionError"));
				}
			}
		}

        #endregion

		#region accessors
        /// <summary>
        /// Write-only; must be set before the user clicks OK.
        /// </summary>
        public ButtonOKClicked ButonOkDelegate
        {
            set
            {
                this._buttonOkClicked = value;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphSelectScenarios));
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(336, 280);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(264, 288);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "Annuler";
            // 
            // buttonExportToClipboard
            // 
            this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 288);
            this.buttonExportToClipboard.Name = "buttonExportToClipboard";
            // 
            // buttonExportToWord
            // 
            this.buttonExportToWord.Location = new System.Drawing.Point(72, 288);
            this.buttonExportToWord.Name = "buttonExportToWord";
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(104, 288);
            this.buttonPrint.Name = "buttonPrint";
            // 
            // buttonProperty
            // 
            this.buttonProperty.Location = new System.Drawing.Point(8, 288);
            this.buttonProperty.Name = "buttonProperty";
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 317);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(336, 16);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(184, 288);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(64, 24);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.toolTip.SetToolTip(this.buttonOK, "Valider la sélection");
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormGraphSelectScenarios
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(336, 333);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(344, 360);
            this.Name = "FormGraphSelectScenarios";
            this.Text = "FormGraphSelectScenarios";
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.buttonExportToWord, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.listView, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonProperty, 0);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
