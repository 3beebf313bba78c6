using System;
using System.Collections;

using Morphol.Elements;

namespace Morphol.ElementLists
{
	/// <summary>
	/// List of scenarios: the built scenarios, and the kept, preferred and excluded ones
	/// (a constraint is a partial scenario).
	/// Scenarios are compared by the short labels of their hypotheses.
	/// </summary>
	public class ScenarioList: System.Collections.CollectionBase, System.ICloneable
	{
		public ScenarioList()
		{}

		/// <summary>
		/// Performs a deep copy of the list
		/// </summary>
		public object Clone()
		{
			ScenarioList lis = new ScenarioList();
			foreach (Scenario s in this)
				lis.Add(s.Clone());
			return lis;
		}

		#region    Collection handling

		/// <summary>
		/// Unlike ElementList, there is no duplicate check; use DoesExist first where duplicates
		/// matter.
		/// </summary>
		public void Add(Scenario scenario)
		{
			this.List.Add(scenario);
		}

		public void Add(ScenarioList scenarioList)
		{
			foreach (Scenario s in scenarioList)
				this.List.Add(s);
		}

		/// <summary>
		/// Adds the scenarios that are not kept (kept ones are added from the kept list)
		/// </summary>
		public void AddUnKept(ScenarioList scenarioList)
		{
			// Only scenarios whose IsKept is false are added.
			foreach (Scenario s in scenarioList)
				if (!s.IsKept)
					this.List.Add(s);
		}

		public void Remove(Scenario scenario)
		{
			this.List.Remove(scenario);
		}

		public Scenario Get(int idx)
		{
			return (Scenario) List[idx];
		}

		public Scenario this[int idx]
		{
			get { return (Scenario) List[idx]; }
			set { List[idx] = value; }
		}
		#endregion

		#region    Queries

		/// <summary>
		/// True if the list holds a scenario with the same hypotheses
		/// </summary>
		public bool DoesExist(Scenario scenario)
		{
			return GetScenarioFromHypothesisList(scenario.HypothesisList) != null;
		}

		/// <summary>
		/// The scenario made of the same hypotheses (compared by short label, in any order), or null
		/// </summary>
		public Scenario GetScenarioFromHypothesisList(HypothesisList hypothesisList)
		{
			foreach (Scenario s in this)
			{
				// Lists of different sizes never match, so {A,B} does not match {A,B,C}.
				if (s.HypothesisList.Count != hypothesisList.Count)
					continue;
				bool same = true;
				// Order is ignored: {A,B} matches {B,A}.
				foreach (Hypothesis h in hypothesisList)
					same = same && s.HypothesisList.GetByShortLabel(h.ShortLabel) != -1;
				if (same)
					return s;
			}
			return null;
		}

		public ScenarioList GetNonExcluded()
		{
			ScenarioList lis = new ScenarioList();
			foreach (Scenario s in this)
				if (!s.IsExcluded)
					lis.Add(s);
			return lis;
		}

		public ScenarioList GetPreferred()
		{
			ScenarioList lis = new ScenarioList();
			foreach (Scenario s in this)
				if (s.IsPreferred)
					lis.Add(s);
			return lis;
		}

		/// <summary>
		/// Builds a new filtered list on every call.
		/// </summary>
		public int NbNonExcluded()
		{
			return GetNonExcluded().Count;
		}

		public int NbPreferred()
		{
			return GetPreferred().Count;
		}

		/// <summary>
		/// Rows of a list view: the scenario and its probability indicator
		/// </summary>
		public ArrayList ToArrayList(int totalScenarios)
		{
			// totalScenarios is passed to every row so each one can state its probability
			// indicator against the same total.
			ArrayList array = new ArrayList(Count);
			foreach (Scenario s in this)
				array.Add(s.ToArray(totalScenarios));
			return array;
		}
		#endregion
	}
}
