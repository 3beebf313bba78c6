using System;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Proximity graph: the viewed scenarios linked by their proximities.
	/// </summary>
	public class GraphAdaptatorGraphProximities : GraphAdaptatorGraph
	{
		public GraphAdaptatorGraphProximities(Project project) : base(project)
		{
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxGraph");

			// one caption line per pen: the arcs shown are drawn by where their proximity falls
			// in the range of the proximities shown (below 25 %, 50 %, 75 %, 95 %, and above)
			int[] bounds = { 0, 25, 50, 75, 95, 100 };
			_caption = new string[bounds.Length - 1];
			for (int i = 0; i < _caption.Length; i++)
				_caption[i] = String.Format(XmlLabelHandler.GetMsg("GraphAdaptatorGraphProximities.Caption"), bounds[i], bounds[i + 1]);
		}

		public override FormGraph FormGraphObject()
		{
			// The form is made once and reused; later calls return the same instance.
			if (_formGraph != null)
				return _formGraph;

			FormGraphNonOrientedLayout f = new FormGraphNonOrientedLayout(_project, this, FormTitle, "© Example Lab");
			f.PropertyDelegate = new FormGraphNonOrientedLayout.GraphPropertyDelegate(_project.PropertyConfiguration);
			// Docked in the main window only when it is meant to be shown.
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			// Registered only when the form is first made, since later calls return early.
			_project.ObservedObjectAdd(GetType(), this);
			return _formGraph;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphNonOrientedLayout f = (FormGraphNonOrientedLayout)FormGraphObject();
			string[] names = new string[_project.ViewScenarioList.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = _project.ViewScenarioList[i].ToArray()[0];

			f.drawGraph(names, _project.MatrixP);
			if (_showFormGraph)
				f.Show();
		}
	}
}
