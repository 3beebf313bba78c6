/*
 * Feeds the scenario list window: FormGraphObject creates that window once, caches it and
 * registers both this adaptator and the window with the project as observed objects.
 * ComputeAndDrawGraph gets the window through FormGraphObject, hands it the project's domain,
 * variable and view-scenario lists, asks it to refresh and shows it when display is enabled. The
 * remaining properties expose representation types, fonts and fixed texts used for drawing.
 */
using System;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Description résumée de GraphAdaptatorScenariosGDIList.
	/// </summary>
	public class GraphAdaptatorScenariosGDIList : global::Morphol.GraphAdaptators.GraphAdaptator
	{
		#region Attributs

		// Data
		private global::Morphol.RepresentationType _representationTypeDomain = RepresentationType.shortRepresentation;
		private global::Morphol.RepresentationType _representationTypeVariable = RepresentationType.shortRepresentation;
		private global::Morphol.RepresentationType _representationTypeHypothesis = RepresentationType.shortRepresentation;
		// GDI
		private System.Drawing.Font _GDIFont = new System.Drawing.Font("Arial",8); // Format par défaut
		private System.Drawing.Font _GDICopyrightFont = new System.Drawing.Font("Arial Unicode Ms",6);
		/// <summary>
		/// Null until a value is assigned through GDICaptionFont.
		/// </summary>
		private System.Drawing.Font _GDICaptionFont;
		private string _GDICopyrightText = "© WELVETEC-QUANENIX-MORPHOL";
		private string _GDICaptionText=String.Empty;

		#endregion Attributs

		public GraphAdaptatorScenariosGDIList(Project project):
			base(project)
		{
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList");
			// The caption defaults to the same localized label as the window title and cannot be
			// changed afterwards, since GDICaptionText has no setter.
			_GDICaptionText = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList");
		}

		public override global::Morphol.FormGraphs.FormGraph FormGraphObject()
		{
						
			// Returning the cached form avoids creating a second window and registering this
			// adaptator twice.
			if (_formGraph != null)
				return _formGraph;

			global::Morphol.FormGraphs.FormGraphScenariosGDIList formGraph = new global::Morphol.FormGraphs.FormGraphScenariosGDIList(this,_project);
			formGraph.Text = FormTitle;

			_project.ObservedObjectAdd(this.GetType(),this);

			// The window becomes an MDI child only when the project has a parent form and display
			// is enabled.
			if ((_project.ParentForm != null) && (_showFormGraph == true))
			{
				formGraph.MdiParent = _project.ParentForm;
			}
			
			_formGraph = formGraph;
			_project.ObservedObjectAdd(typeof(global::Morphol.FormGraphs.FormGraphScenariosGDIList),formGraph);

			return formGraph;

		}
		
		protected override void ComputeAndDrawGraph()
		{
			// Appel de la méthode de mise à jour avec le paramètre dans le formulaire
			global::Morphol.FormGraphs.FormGraphScenariosGDIList formGraph = (global::Morphol.FormGraphs.FormGraphScenariosGDIList)FormGraphObject();

			formGraph.DomainList = _project.DomainList;
			formGraph.VariableList = _project.VariableList;
			formGraph.ScenarioList = _project.ViewScenarioList;

			// Runs after all three lists are assigned so the refresh sees consistent data.
			formGraph.UpdateData();

			if (_showFormGraph)
				formGraph.Show();
		}

		public RepresentationType RepresentationTypeDomain
		{
			set 
			{
				_representationTypeDomain = value;
			}
			get 
			{
				return _representationTypeDomain;
			}
		}

		public RepresentationType RepresentationTypeVariable
		{
			set 
			{
				_representationTypeVariable = value;
			}
			get 
			{
				return _representationTypeVariable;
			}
		}

		public RepresentationType RepresentationTypeHypothesis
		{
			set 
			{
				_representationTypeHypothesis = value;
			}
			get 
			{
				return _representationTypeHypothesis;
			}
		}

		public System.Drawing.Font GDIFont
		{
			get
			{
				return _GDIFont;
			}
			set
			{
				_GDIFont = value;
			}
		}

		public System.Drawing.Font GDICaptionFont
		{
			get
			{
				return _GDICaptionFont;
			}
			set
			{
				_GDICaptionFont = value;
			}
		}

		public string GDICaptionText
		{
			get
			{
				return _GDICaptionText;
			}
		}

		public System.Drawing.Font GDICopyrightFont 
		{
			get
			{
				return _GDICopyrightFont;
			}
		}

		public string GDICopyrightText
		{
			get
			{
				return _GDICopyrightText;
			}
		}
	}
}
