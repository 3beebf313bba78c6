/*
 * Adds a bottom button bar to the graph form for closing, copying to the clipboard, exporting to
 * Word, printing and opening properties, and localizes its captions and tooltips. Word export and
 * printing do not build a document themselves: they ask the ToWordDelegate for a DocumentEditor,
 * then let the derived class fill it through its SendToWord override. The Property button hands
 * the adaptator to PropertyDelegate and, on a true result, calls the overridable UpdateData to
 * redraw. Both delegates must be set through their write-only properties after construction, or
 * those buttons do nothing.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Morphol.Dialogs;
using WordDocumentEditor;

#endregion

namespace Morphol.FormGraphs
{
	/// <summary>
	/// FormGraphList is a FormGraph that provides common buttons and operations on ColumnList.
	/// Graphs in List View, Graphs likes ListSimple, ColumnList are displayed using it.
	/// </summary>
	public class FormGraphList : global::Morphol.FormGraphs.FormGraph
	{
        /// <summary>
        /// Supplies the Word document to fill; the flag is passed as true when exporting, so the
        /// document is shown, and false when printing.
        /// </summary>
        public delegate WordDocumentEditor.DocumentEditor ToWord(bool visible);
		#region graphical components
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ToolTip toolTip;
		protected System.Windows.Forms.Button buttonClose;
		protected System.Windows.Forms.Button buttonExportToClipboard;
		protected System.Windows.Forms.Button buttonExportToWord;
		protected System.Windows.Forms.Button buttonPrint;
        protected ToWord _toWordDelegate;
        protected System.Windows.Forms.Button buttonProperty;
        /// <summary>
        /// Called with the adaptator when Property is clicked; a true result means settings changed
        /// and the data must be redrawn.
        /// </summary>
        private DialogChooseItems.Property _propertyDelegate;
		#endregion

		#region constructors

		/// <summary>
		/// Void constructor is protected as it us only for the designer
		/// </summary>
        protected FormGraphList()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="adaptator">Related adaptator</param>
        public FormGraphList(global::Morphol.GraphAdaptators.GraphAdaptator adaptator)
            : base(adaptator)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            // Runs after InitializeComponent so the localized caption and tooltips replace the
            // French designer defaults; the designer-only constructor keeps those defaults.
            this.buttonClose.Text = XmlLabelHandler.GetMsg("Close");
            this.toolTip.SetToolTip(this.buttonClose, XmlLabelHandler.GetMsg("ToolTip.Close"));
            this.toolTip.SetToolTip(this.buttonExportToClipboard, XmlLabelHandler.GetMsg("ToolTip.ToClipboard"));
            this.toolTip.SetToolTip(this.buttonExportToWord, XmlLabelHandler.GetMsg("ToolTip.ToWord"));
            this.toolTip.SetToolTip(this.buttonPrint, XmlLabelHandler.GetMsg("ToolTip.Print"));
            this.toolTip.SetToolTip(this.buttonProperty, XmlLabelHandler.GetMsg("ToolTip.Property"));

        }

		/// <summary>
		/// FormGraphList constructor with its project
		/// </summary>
		/// <param name="project">Related project</param>
		/// <param name="adaptator">Related adaptator</param>
        public FormGraphList(Project project, global::Morphol.GraphAdaptators.GraphAdaptator adaptator)
            : base(project, adaptator)
        {
            // This call is required by the Windows.Forms Form Designer.
            InitializeComponent();

            this.buttonClose.Text = XmlLabelHandler.GetMsg("Close");
            this.toolTip.SetToolTip(this.buttonClose, XmlLabelHandler.GetMsg("ToolTip.Close"));
            this.toolTip.SetToolTip(this.buttonExportToClipboard, XmlLabelHandler.GetMsg("ToolTip.ToClipboard"));
            this.toolTip.SetToolTip(this.buttonExportToWord, XmlLabelHandler.GetMsg("ToolTip.ToWord"));
            this.toolTip.SetToolTip(this.buttonPrint, XmlLabelHandler.GetMsg("ToolTip.Print"));
            this.toolTip.SetToolTip(this.buttonProperty, XmlLabelHandler.GetMsg("ToolTip.Property"));
        }

		#endregion

		#region methods

		/// <summary>
		/// Clean code.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Disposing the container also disposes the tooltip, which was created inside it.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Occurs when form is closed (default implementation is to do not listen any more)
		/// </summary>
		private void FormGraph_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// we do not listen it anymore
			if (_genericAdaptator != null) 
			{
				_genericAdaptator.FormGraphClosed ();
			}
		}

		/// <summary>
		/// Close form
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close ();
		}

        /// <summary>
        /// Send the listview to a Word document and show it
        /// </summary>
        private void buttonExportToWord_Click(object sender, System.EventArgs e)
        {
            if (this._toWordDelegate != null)
            {
                // Export: the delegate creates a visible document and the SendToWord override
                // writes the graph into it.
                this.SendToWord(this._toWordDelegate(true));
            }
        }

        /// <summary>
        /// Send the LisView to Word and Print the Word document
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            if (this._toWordDelegate != null)
            {
                // Printing builds a hidden document, fills it the same way as export, then prints
                // it from Word.
                DocumentEditor wordEditor = this._toWordDelegate(false);
                this.SendToWord(wordEditor);
                wordEditor.Print ();
            }
        }

        /// <summary>
        /// Display properties
        /// </summary>
        private void buttonProperty_Click(object sender, System.EventArgs e)
        {
            // The null check comes first so a missing delegate is never called; UpdateData runs
            // only when the dialog reports a change.
            if (this._propertyDelegate != null && this._propertyDelegate(this._genericAdaptator))
            {
                this.UpdateData();
            }
        }

		#endregion

        #region accessors
        
        /// <summary>
        /// sets the WriteToWord delegate
        /// </summary>
        public ToWord ToWordDelegate
        {
            // Write-only; the buttons read the field at click time, so it can be set or replaced
            // at any moment before use.
            set
            {
                this._toWordDelegate = value;

            }
        }

        public DialogChooseItems.Property PropertyDelegate
        {
            set
            {
                this._propertyDelegate = value;
            }
        }
        #endregion

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Designer layout: all buttons sit on one row at y 168 anchored to the bottom, Close
		/// anchored right, and each SetChildIndex(..., 0) moves a control to the front, so the last
		/// one set ends on top.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphList));
            this.buttonClose = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonExportToClipboard = new System.Windows.Forms.Button();
            this.buttonExportToWord = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.buttonProperty = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(0, 197);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(240, 16);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(171, 168);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(64, 24);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "Fermer";
            this.toolTip.SetToolTip(this.buttonClose, "Fermer la fenêtre");
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonExportToClipboard
            // 
            this.buttonExportToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExportToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToClipboard.Image")));
            this.buttonExportToClipboard.Location = new System.Drawing.Point(40, 168);
            this.buttonExportToClipboard.Name = "buttonExportToClipboard";
            this.buttonExportToClipboard.Size = new System.Drawing.Size(32, 24);
            this.buttonExportToClipboard.TabIndex = 10;
            this.toolTip.SetToolTip(this.buttonExportToClipboard, "Exporter vers le presse-papiers");
            // 
            // buttonExportToWord
            // 
            this.buttonExportToWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExportToWord.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportToWord.Image")));
            this.buttonExportToWord.Location = new System.Drawing.Point(72, 168);
            this.buttonExportToWord.Name = "buttonExportToWord";
            this.buttonExportToWord.Size = new System.Drawing.Size(32, 24);
            this.buttonExportToWord.TabIndex = 8;
            this.toolTip.SetToolTip(this.buttonExportToWord, "Exporter vers Word");
            this.buttonExportToWord.Click += new System.EventHandler(this.buttonExportToWord_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(104, 168);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(32, 24);
            this.buttonPrint.TabIndex = 9;
            this.toolTip.SetToolTip(this.buttonPrint, "Imprimer");
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonProperty
            // 
            this.buttonProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonProperty.Image")));
            this.buttonProperty.Location = new System.Drawing.Point(8, 168);
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.Size = new System.Drawing.Size(32, 24);
            this.buttonProperty.TabIndex = 11;
            this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
            this.toolTip.SetToolTip(this.buttonProperty, "Ouvrir la fenêtre de propriétés...");
            // 
            // FormGraphList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(240, 213);
            this.Controls.Add(this.buttonProperty);
            this.Controls.Add(this.buttonExportToWord);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonExportToClipboard);
            this.Controls.Add(this.buttonClose);
            this.Name = "FormGraphList";
            this.Text = "FormGraph";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGraph_Closing);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.buttonExportToClipboard, 0);
            this.Controls.SetChildIndex(this.buttonPrint, 0);
            this.Controls.SetChildIndex(this.buttonExportToWord, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonProperty, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
