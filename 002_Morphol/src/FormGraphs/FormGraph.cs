#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WordDocumentEditor;

#endregion

namespace Morphol.FormGraphs
{
	/// <summary>
	/// A generic form for all graphs. It listen for refresh.
	/// </summary>
	public class FormGraph : CopyrightedForm, IObserver 
	{
		#region Attributes

		/// <summary>
		/// The adaptator related to current form
		/// </summary>
		protected global::Morphol.GraphAdaptators.GraphAdaptator _genericAdaptator;

        /// <summary>
        /// Left null by the adaptator-only constructor, so SendToWord() must not be called on a
        /// form built that way.
        /// </summary>
        protected Project _project;

		#endregion

		#region Constructors

		/// <summary>
		/// Void constructor for the designer, never use it.
		/// </summary>
		protected FormGraph () : 
			base ()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent ();
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="project">Related project</param>
		/// <param name="adaptator">Related adaptator</param>
		/// <param name="text">Form title</param>
		/// <example>
		/// FormGraph example = new FormGraph(project, adaptatorExample, "Title of my form");
		/// </example>
		public FormGraph (Project project, global::Morphol.GraphAdaptators.GraphAdaptator adaptator, string text) : this ()
		{
            _project = project;
			this._genericAdaptator = adaptator;
			this.Text = text;
		}

		/// <summary>
		/// Default constructor, form title is a property of adaptator
		/// </summary>
		/// <param name="project">Related project</param>
		/// <param name="adaptator">Related adaptator</param>
		/// <example>
		/// FormGraph example = new FormGraph(project, adaptatorExample);
		/// </example>
		public FormGraph (Project project, global::Morphol.GraphAdaptators.GraphAdaptator adaptator) : this ()
		{
            _project = project;
			this._genericAdaptator = adaptator;
			// Reads FormTitle from the adaptator, so it must not be null here. Use the (project,
			// text) overload when there is no adaptator.
			this.Text = adaptator.FormTitle;
		}

		/// <summary>
		/// FormGraph constructor used when adaptator = null
		/// </summary>
		/// <param name="project">Related project</param>
		/// <param name="text">Form title</param>
		/// <example>
		/// FormGraph example = new FormGraph(project, "Title of my form");
		/// </example>
        public FormGraph(Project project, string text)
            : this()
		{
            _project = project; 
			this.Text = text;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="adaptator">Related adaptator</param>
        public FormGraph(global::Morphol.GraphAdaptators.GraphAdaptator adaptator)
            : this()
		{
			this._genericAdaptator = adaptator;
		}

		#endregion

		#region methods

		/// <summary>
		/// Send graph to word editor
		/// </summary>
		public virtual void SendToWord()
		{
            // Asks the project for a new Word document and hands it to the overload that derived
            // forms override. The base overload does nothing with it.
            this.SendToWord(_project.CreateWordDocument(true));
		}

		/// <summary>
		/// Send graph to word editor (to define in derived class)
		/// </summary>
        /// <param name="wordEditor">Word document editor</param>
        public virtual void SendToWord(WordDocumentEditor.DocumentEditor wordEditor)
		{
		}

		/// <summary>
		/// Send graph to clipboard (to define in derived class)
		/// </summary>
		public virtual void SendToClipboard()
		{
		}

        /// <summary>
        /// updates form data (to define in derived class)
        /// </summary>
        public virtual void UpdateData()
        {
        }
        
        /// <summary>
        /// send element to an printer
        /// </summary>
        /// <param name="g">Graphics of the printer</param>
        public virtual void SendToPrinter(System.Drawing.Graphics g)
        {
        }
		#endregion

		#region events

		/// <summary>
		/// Occurs when form is closed (default implementation is to do not listen any more)
		/// </summary>
		private void FormGraph_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			// do not listen it anymore
			if (_genericAdaptator != null) 
			{
				// Only forms built with an adaptator reach this. The (project, text) constructor
				// leaves it null, hence the guard.
				_genericAdaptator.FormGraphClosed ();
			}
		}

		#endregion

		#region accessors

		/// <summary>
		/// Get the adaptator
		/// </summary>
		public global::Morphol.GraphAdaptators.GraphAdaptator GraphAdaptator
		{
			get
			{
				return this._genericAdaptator;
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Also hooks Closing to FormGraph_Closing. Every constructor chains through this(), so
		/// that handler is always wired.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraph));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 271);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGraph";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormGraph_Closing);

		}
		#endregion
	}
}
