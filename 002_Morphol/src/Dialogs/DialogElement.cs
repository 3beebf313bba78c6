/*
 * Base form for editing one project element: short and long labels plus a description, with OK,
 * Cancel, Word export and print buttons. The constructors chain so that the designer layout and
 * the localized texts exist before CommonTasks runs, the hook where a subclass adds its own
 * controls and registers types in _dependance. On OK the labels are checked, ApplyChanges writes
 * the data, and the project is asked to update the types in _dependance before the form closes.
 * Export and print do nothing unless an existing element was passed in.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ExcelDocumentEditor;
using WordDocumentEditor;

using Morphol.GraphAdaptators;
using Morphol.Elements;

#endregion

namespace Morphol.Dialogs
{
	public class DialogElement : CopyrightedForm
	{

        #region Champs de classe
        protected Project			_project;
		protected Element			_element;
		/// <summary>
		/// Types handed to _project.UpdateData when OK succeeds; subclasses add to this list in
		/// CommonTasks.
		/// </summary>
		protected ArrayList			_dependance	= new ArrayList();
        #endregion

        #region Champs graphiques
        private System.Windows.Forms.ToolTip toolTip;
        #endregion

        #region Champs de classe graphique
        protected System.Windows.Forms.Label			labelLongLabel;							
		protected System.Windows.Forms.Label			labelShortLabel;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Button		buttonExportWord;
		protected System.Windows.Forms.Button		buttonCancel;
		protected System.Windows.Forms.Button		buttonOK;
		protected System.Windows.Forms.Button		buttonPrint;
		protected System.Windows.Forms.GroupBox		groupBoxDescription;
		protected System.Windows.Forms.RichTextBox	textBoxDescription;
		protected System.Windows.Forms.GroupBox		groupBoxName;
		protected System.Windows.Forms.TextBox		textBoxLongLabel;
		protected System.Windows.Forms.TextBox		textBoxShortLabel;
        #endregion

        protected DialogElement()
		{
			// The designer sets default texts, so it must run first; the localized strings below
			// then replace those defaults.
			InitializeComponent();
			this.buttonOK.Text						= XmlLabelHandler.GetMsg("OK");
			this.buttonCancel.Text					= XmlLabelHandler.GetMsg("Cancel");
			this.groupBoxDescription.Text			= XmlLabelHandler.GetMsg("Element.Description");
			this.groupBoxName.Text					= XmlLabelHandler.GetMsg("DialogElement.Name");
			this.labelShortLabel.Text				= XmlLabelHandler.GetMsg("ShortLabel") + " : ";
			this.labelLongLabel.Text				= XmlLabelHandler.GetMsg("LongLabel") + " : ";
            this.toolTip.SetToolTip(this.buttonExportWord, XmlLabelHandler.GetMsg("ToolTip.ToWord"));
            this.toolTip.SetToolTip(this.buttonPrint, XmlLabelHandler.GetMsg("ToolTip.Print"));
		}

		/// <summary>
		/// Used when creating an element: _element stays null, so OK marks the project as changed
		/// and export and print return early.
		/// </summary>
		public DialogElement (Project project, string elementName):this()
		{
			_project			= project;
            this.Text = XmlLabelHandler.GetMsg("Fiche") + " " + elementName.ToLower();
			CommonTasks();
		}
		public DialogElement (Project project, string elementName, Element element):this(project, elementName)
		{
			this._element			= element;
            // With long label "Alpha" and short label "A", the title ends with ` : "Alpha (A)"`
            // after the localized prefix and the lowercased element name.
            this.Text = XmlLabelHandler.GetMsg("Fiche") + " " + elementName.ToLower() + " : \"" + _element.LongLabel +" (" + _element.ShortLabel + ")\"";
			this.textBoxShortLabel.Text	= _element.ShortLabel;
			this.textBoxLongLabel.Text	= _element.LongLabel;
			this.textBoxDescription.Text= _element.Description;
			CommonTasks();
		}

		/// <summary>
		/// Hook called from the constructors after the base controls exist; an override runs before
		/// the derived constructor body.
		/// </summary>
		protected virtual void CommonTasks()
		{
			// les contrôles sont créés par le constructeur : une fiche dérivée y ajoute les siens
		}

		private void SetXmlLabels()
		{
		}

		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip, so disposing it releases that tooltip as well.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Methodes privées

		/// <summary>
		/// Overrides write the form into the element or create a new one; returning false keeps the
		/// dialog open.
		/// </summary>
		protected virtual bool ApplyChanges()
		{
			return true;
		}

		private bool IsValidData()
		{
			// Both labels must be non-empty; for example, an empty short label shows the error box
			// and OK does nothing more.
			bool rep = (textBoxLongLabel.Text != "" && textBoxShortLabel.Text !=  ""); 
			if (!rep)
			{
				MessageBox.Show( XmlLabelHandler.GetMsg("DialogElement.LabelError"),XmlLabelHandler.GetMsg("Error"),
					MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
			return rep;


		}
		#endregion

		#region Gestionnaires d'événements

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!IsValidData()) return;
			if (!ApplyChanges()) return;
			// Project.HasChanged is reached through the type, so it is shared state; creating an
			// element always counts as a change.
			if (_element == null) Project.HasChanged = true;
			// Passes the registered types so that views depending on this element are refreshed.
			if (Project.HasChanged) _project.UpdateData(_dependance);
			this.Close();
			this.DialogResult = DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
            this.Close();
            this.DialogResult = DialogResult.Cancel;
		}

		private void buttonExportWord_Click(object sender, System.EventArgs e)
		{
			if (_element == null) return;
			WordDocumentEditor.DocumentEditor doc = _project.CreateWordDocument(true);
			// Unlike printing, the Word document is not closed here.
			_element.ToWordDetailed(doc,"Morphol Heading 3","Morphol Text Heading 3",false);
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			if (_element == null) return;
			WordDocumentEditor.DocumentEditor doc = _project.CreateWordDocument(false);
			try
			{
				_element.ToWordDetailed(doc,"Morphol Heading 3","Morphol Text Heading 3",false);
				doc.Print();
			}
			finally
			{
				// Runs even if writing or printing throws, so the temporary document is always
				// closed without being saved.
				doc.CloseWithoutSaving();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DialogElement));
            this.groupBoxDescription = new System.Windows.Forms.GroupBox();
            this.textBoxDescription = new System.Windows.Forms.RichTextBox();
            this.groupBoxName = new System.Windows.Forms.GroupBox();
            this.textBoxLongLabel = new System.Windows.Forms.TextBox();
            this.textBoxShortLabel = new System.Windows.Forms.TextBox();
            this.labelLongLabel = new System.Windows.Forms.Label();
            this.labelShortLabel = new System.Windows.Forms.Label();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonExportWord = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDescription.SuspendLayout();
            this.groupBoxName.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 245);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(312, 16);
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDescription.Controls.Add(this.textBoxDescription);
            this.groupBoxDescription.Location = new System.Drawing.Point(8, 104);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(296, 104);
            this.groupBoxDescription.TabIndex = 1;
            this.groupBoxDescription.TabStop = false;
            this.groupBoxDescription.Text = "Description";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(8, 16);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(280, 80);
            this.textBoxDescription.TabIndex = 0;
            this.textBoxDescription.Text = "";
            // 
            // groupBoxName
            // 
            this.groupBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxName.Controls.Add(this.textBoxLongLabel);
            this.groupBoxName.Controls.Add(this.textBoxShortLabel);
            this.groupBoxName.Controls.Add(this.labelLongLabel);
            this.groupBoxName.Controls.Add(this.labelShortLabel);
            this.groupBoxName.Location = new System.Drawing.Point(8, 8);
            this.groupBoxName.Name = "groupBoxName";
            this.groupBoxName.Size = new System.Drawing.Size(296, 88);
            this.groupBoxName.TabIndex = 0;
            this.groupBoxName.TabStop = false;
            this.groupBoxName.Text = "Nom";
            // 
            // textBoxLongLabel
            // 
            this.textBoxLongLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLongLabel.Location = new System.Drawing.Point(80, 24);
            this.textBoxLongLabel.MaxLength = 256;
            this.textBoxLongLabel.Name = "textBoxLongLabel";
            this.textBoxLongLabel.Size = new System.Drawing.Size(200, 20);
            this.textBoxLongLabel.TabIndex = 0;
            this.textBoxLongLabel.Text = "";
            // 
            // textBoxShortLabel
            // 
            this.textBoxShortLabel.Location = new System.Drawing.Point(80, 56);
            this.textBoxShortLabel.MaxLength = 20;
            this.textBoxShortLabel.Name = "textBoxShortLabel";
            this.textBoxShortLabel.Size = new System.Drawing.Size(128, 20);
            this.textBoxShortLabel.TabIndex = 1;
            this.textBoxShortLabel.Text = "";
            // 
            // labelLongLabel
            // 
            this.labelLongLabel.Location = new System.Drawing.Point(8, 24);
            this.labelLongLabel.Name = "labelLongLabel";
            this.labelLongLabel.Size = new System.Drawing.Size(136, 24);
            this.labelLongLabel.TabIndex = 4;
            this.labelLongLabel.Text = "Intitulé long :";
            this.labelLongLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelShortLabel
            // 
            this.labelShortLabel.Location = new System.Drawing.Point(8, 56);
            this.labelShortLabel.Name = "labelShortLabel";
            this.labelShortLabel.Size = new System.Drawing.Size(136, 24);
            this.labelShortLabel.TabIndex = 5;
            this.labelShortLabel.Text = "Intitulé court :";
            this.labelShortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(40, 216);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(32, 24);
            this.buttonPrint.TabIndex = 3;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonExportWord
            // 
            this.buttonExportWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExportWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportWord.Image")));
            this.buttonExportWord.Location = new System.Drawing.Point(8, 216);
            this.buttonExportWord.Name = "buttonExportWord";
            this.buttonExportWord.Size = new System.Drawing.Size(32, 24);
            this.buttonExportWord.TabIndex = 2;
            this.buttonExportWord.Click += new System.EventHandler(this.buttonExportWord_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(232, 216);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Annuler";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(136, 216);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // DialogElement
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 261);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExportWord);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxDescription);
            this.Controls.Add(this.groupBoxName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 288);
            this.Name = "DialogElement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DialogElement";
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.groupBoxName, 0);
            this.Controls.SetChildIndex(this.groupBoxDescription, 0);
            this.Controls.SetChildIndex(this.buttonOK, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonExportWord, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.groupBoxDescription.ResumeLayout(false);
            this.groupBoxName.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
