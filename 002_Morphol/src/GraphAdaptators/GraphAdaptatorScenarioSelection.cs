using System;
using System.Collections;
using System.Drawing;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.Miscellaneous;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Ranking and selection of scenarios: the scenarios chosen in DialogScenarioVisualisation,
	/// from which the user selects the ones that the results show.
	/// </summary>
	public class GraphAdaptatorScenarioSelection : GraphAdaptatorListSimple
	{
		/// <summary>
		/// Empty until ScenarioList is set, so the form can be drawn before any scenario is given.
		/// </summary>
		private ScenarioList _scenarioList = new ScenarioList();

		public GraphAdaptatorScenarioSelection(Project project) : base(project)
		{
			FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioSelection");
			_column = new string[] { XmlLabelHandler.GetMsg("Scenario"), XmlLabelHandler.GetMsg("ProbabilityByAverage") };
		}

		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphSelectScenarios f = new FormGraphSelectScenarios(_project, this);
			f.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
			f.ToWordDelegate = _project.CreateWordDocument;
			f.PropertyDelegate = _project.PropertyFontSelection;
			f.ButonOkDelegate = new FormGraphSelectScenarios.ButtonOKClicked(Select);
			f.Text = FormTitle;
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			_project.ObservedObjectAdd(GetType(), this);
			return _formGraph;
		}

		protected override void ComputeAndDrawGraph()
		{
			FormGraphSelectScenarios f = (FormGraphSelectScenarios)FormGraphObject();
			f.Columns = _column;
			// Rows follow the order of _scenarioList, so a selected row index also indexes
			// _scenarioList in Select.
			f.Data = _scenarioList.ToArrayList(_project.TotalScenarios);
			f.UpdateData();
			if (_showFormGraph)
				f.Show();
		}

		/// <summary>
		/// The selected scenarios become the scenarios the results show
		/// </summary>
		private bool Select(IList selectedIndices)
		{
			ScenarioList selection = new ScenarioList();
			// Indices refer to the sorted list; an empty selection gives an empty viewed list.
			foreach (int i in selectedIndices)
				selection.Add(_scenarioList[i]);
			_project.ViewScenarioList = selection;
			return true;
		}

		/// <summary>
		/// The more probable scenario comes first
		/// </summary>
		private int CompareProbability(object first, object second)
		{
			// The arguments are swapped to sort in descending order: with probabilities 0.7 and
			// 0.2, the 0.7 scenario comes first.
			return ((Scenario)second).Probability.CompareTo(((Scenario)first).Probability);
		}

		/// <summary>
		/// Scenarios to choose from, ranked by probability
		/// </summary>
		public ScenarioList ScenarioList
		{
			set
			{
				_scenarioList = value;
				// Sorted when set, so every draw and Select see the same order.
				Sort.BubbleSort(_scenarioList, new Sort.ComparisonDelegate(CompareProbability));
			}
		}
	}
}
