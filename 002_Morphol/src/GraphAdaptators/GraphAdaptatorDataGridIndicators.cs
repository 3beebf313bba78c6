using System;
using System.Collections;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Indicators matrix: for each viewed scenario, its total proximity (CT), its close
	/// neighbours (CM), the scenarios sharing nothing with it (CX) and the list of its close neighbours.
	/// </summary>
	public class GraphAdaptatorDataGridIndicators : GraphAdaptatorDataGrid
	{
		public GraphAdaptatorDataGridIndicators(Project project) : base(project)
		{
			Legend = XmlLabelHandler.GetMsg("GraphAdaptatorDataGridIndicators.Description");
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.IndicMatrix");
			_readOnly = true;
		}

		protected override void ComputeAndDrawGraph(FormGraph formGraph)
		{
			ArrayList rows = new ArrayList();
			// One row per viewed scenario, labelled by the first element of its array.
			for (int i = 0; i < _project.ViewScenarioList.Count; i++)
				rows.Add(_project.ViewScenarioList[i].ToArray()[0]);
			// The header order CT, CM, CX, list must follow the column order of MatrixI.
			ArrayList cols = new ArrayList(new string[] { XmlLabelHandler.GetMsg("CT"), XmlLabelHandler.GetMsg("CM"),
				XmlLabelHandler.GetMsg("CX"), XmlLabelHandler.GetMsg("CompatibilitiesList") });

			((FormGraphDataGrid)formGraph).DrawGraph(_project.MatrixI, rows, cols);
		}
	}
}
