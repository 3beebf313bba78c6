/*
 * Lists each kept scenario with its close neighbours in a simple two-column window that
 * FormGraphObject builds once and ComputeAndDrawGraph refills.
 */
using System;
using System.Collections;
using System.Drawing;
using Morphol.ElementLists;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Scenario analysis: the kept scenarios of the viewed list with their close neighbours
	/// (the viewed scenarios that differ from them by one variable at most).
	/// </summary>
	public class GraphAdaptatorScenarioAnalysis : GraphAdaptatorListSimple
	{
		public GraphAdaptatorScenarioAnalysis(Project project) : base(project)
		{
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioAnalysis");
			_column = new string[] { XmlLabelHandler.GetMsg("Scenario"), XmlLabelHandler.GetMsg("CompatibilitiesList") };
		}

		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphListSimple f = new FormGraphListSimple(this);
			f.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
			f.ToWordDelegate = _project.CreateWordDocument;
			f.PropertyDelegate = _project.PropertyFontSelection;
			f.Text = FormTitle;
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			_project.ObservedObjectAdd(GetType(), this);
			InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioAnalysis"));
			return _formGraph;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphListSimple f = (FormGraphListSimple)FormGraphObject();
			ArrayList data = new ArrayList();
			ScenarioList keptList = _project.GetKeptList();
			// Without an indicator matrix the neighbour list is empty, so no row is shown.
			ArrayList neighbours = _project.MatrixI == null ? new ArrayList() : _project.MatrixI.GetCMListForKeptScenario();
			// Kept scenarios and neighbour entries are paired by index, and the loop stops at the
			// shorter list: 3 kept scenarios and 2 entries give 2 rows.
			for (int i = 0; i < keptList.Count && i < neighbours.Count; i++)
				data.Add(new string[] { keptList[i].ToArray()[0], neighbours[i].ToString().Trim() });
			f.Columns = _column;
			f.Data = data;
			f.UpdateData();
			if (_showFormGraph)
				f.Show();
		}
	}
}
