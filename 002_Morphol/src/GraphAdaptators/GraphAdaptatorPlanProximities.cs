/*
 * Places the viewed scenarios on a plane from a distance analysis of the proximity matrix and lets
 * the user open the eigenvalues of that analysis. FormGraphObject builds the plan window once and
 * reuses it; ComputeAndDrawGraph reruns the analysis and redraws the labels; ShowEigenValues reads
 * the analysis kept by the last draw.
 */
using System;
using Morphol.ElementLists;
using Morphol.FormGraphs;
using Morphol.Matrix;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Proximity plan: the viewed scenarios placed on the plane of the two main axes
	/// of the distance analysis of the proximity matrix.
	/// </summary>
	public class GraphAdaptatorPlanProximities : GraphAdaptatorPlan
	{
		/// <summary>
		/// Kept from the last draw so ShowEigenValues can read its eigenvalues; null until a draw
		/// runs with a proximity matrix and at least two scenarios.
		/// </summary>
		private DistanceAnalyse _distanceAnalyse;
		private GraphAdaptatorDataGridVP _eigenValuesAdaptator;

		public GraphAdaptatorPlanProximities(Project project) : base(project)
		{
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan");
		}

		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphPlan f = new FormGraphPlan(_project, this, FormTitle,
				XmlLabelHandler.GetMsg("EV") + " 1", XmlLabelHandler.GetMsg("EV") + " 2", "© Example Lab");
			f.PropertyDelegate = new FormGraphPlan.PlanPropertyDelegate(_project.PropertyConfiguration);
			f.VPDelegate = new FormGraphPlan.PlanVPDelegate(ShowEigenValues);
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			_project.ObservedObjectAdd(GetType(), this);
			InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan"));
			return _formGraph;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphPlan f = (FormGraphPlan)FormGraphObject();
			// Old labels are cleared first, so a draw with too few scenarios leaves an empty plan
			// rather than the previous points.
			f.LabelsClear();
			if (_project.MatrixP != null && _project.ViewScenarioList.Count > 1)
			{
				_distanceAnalyse = new DistanceAnalyse(_project.MatrixP, true);
				MatrixDefault coordinates = _distanceAnalyse.AnalyseDistance();
				Graphic2DTextList labels = new Graphic2DTextList();
				for (int i = 0; i < _project.ViewScenarioList.Count; i++)
					labels.Add(_project.ViewScenarioList[i].ToArray()[0], coordinates[i, 0], coordinates[i, 1]);
				f.LabelsAdd(labels, FormTitle);
			}
			f.UpdateData();
			if (_showFormGraph)
				f.Show();
		}

		/// <summary>
		/// Shows the eigenvalues of the distance analysis
		/// </summary>
		private void ShowEigenValues()
		{
			if (_distanceAnalyse == null)
				return;
			// the eigenvalues window gets a copy of the values
			VectorDefault eigenValues = new VectorDefault(_distanceAnalyse.EigenValues.Height);
			for (int i = 0; i < eigenValues.Height; i++)
				eigenValues[i] = _distanceAnalyse.EigenValues[i];
			// The eigenvalues adaptator is created once and reused, so repeated requests update
			// the same window.
			if (_eigenValuesAdaptator == null)
				_eigenValuesAdaptator = new GraphAdaptatorDataGridVP(_project);
			_eigenValuesAdaptator.EigenValues = eigenValues;
			if (_eigenValuesAdaptator.FormGraph != null)
				_eigenValuesAdaptator.FormGraph.Focus();
			_eigenValuesAdaptator.UpdateData();
		}
	}
}
