using System;
using Morphol.FormGraphs;
using Morphol.Matrix;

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
		}

		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphNonOrientedLayout f = new FormGraphNonOrientedLayout(_project, this, FormTitle, "© Example Lab");
			f.PropertyDelegate = new FormGraphNonOrientedLayout.GraphPropertyDelegate(_project.PropertyConfiguration);
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			_project.ObservedObjectAdd(GetType(), this);
			return _formGraph;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphNonOrientedLayout f = (FormGraphNonOrientedLayout)FormGraphObject();
			MatrixDefault matrix = _project.MatrixP;
			string[] names = new string[_project.ViewScenarioList.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = _project.ViewScenarioList[i].ToArray()[0];

			// one caption line per pen: the values below 25%, 50%, 75%, 95% of the range, and above
			float min = float.MaxValue, max = float.MinValue;
			for (int i = 0; matrix != null && i < matrix.Height; i++)
				for (int j = 0; j < matrix.Width; j++)
					if (i != j)
					{
						min = Math.Min(min, matrix[i, j]);
						max = Math.Max(max, matrix[i, j]);
					}
			float[] bounds = { 0F, 0.25F, 0.5F, 0.75F, 0.95F, 1F };
			_caption = new string[bounds.Length - 1];
			for (int i = 0; i < _caption.Length && min <= max; i++)
				_caption[i] = Math.Round(min + bounds[i] * (max - min), 2) + " - " + Math.Round(min + bounds[i + 1] * (max - min), 2);

			f.drawGraph(names, matrix);
			if (_showFormGraph)
				f.Show();
		}
	}
}
