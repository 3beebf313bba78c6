using System;
using Morphol.ElementLists;
using Morphol.Elements;

namespace Morphol.Matrix

{
	/// <summary>
	/// Cette classe a pour fonction de définir les proximités des scénarios et de 
	/// générer la matrice de proximité des scénarios
	/// </summary>
	public class MatrixProximities : MatrixComputed , IObserver 
	{
		ScenarioList _viewScenarioList;

		/// <summary>
		/// compute writes one row and column per scenario in the list, so nbScenarios must be at
		/// least the list count. compute runs before the instance is stored in MatrixP, and MatrixI
		/// is rebuilt with the same size.
		/// </summary>
		public MatrixProximities ( Project project , int nbScenarios ) : base ( project , nbScenarios , nbScenarios , MatrixType.MatrixProximities )
		{
			_parent = project;
			_viewScenarioList = project.ViewScenarioList;
			compute ( );
			project.MatrixP = this;
			project.MatrixI = new MatrixIndicators ( project , nbScenarios );
		}
		
		/// <summary>
		/// Same as the first constructor, but over the given list instead of the project's
		/// ViewScenarioList.
		/// </summary>
		public MatrixProximities ( Project project , int nbScenarios, ScenarioList scenarioList ) : base ( project , nbScenarios , nbScenarios , MatrixType.MatrixProximities )
		{
			_parent = project;
			_viewScenarioList = scenarioList;
			compute ( );
			project.MatrixP = this;
			project.MatrixI = new MatrixIndicators ( project , nbScenarios );
		}
		
		/// <summary>
		/// Calcul les composantes de la matrice de proximité.
		/// </summary>
		override public void compute ( )
		{
			HypothesisList currentHypothesisList , hypothesisList;
			for ( int i = 0 ; i < _viewScenarioList.Count ; i++ )
			{
				currentHypothesisList = _viewScenarioList [ i ].HypothesisList;
				for ( int j = 0 ; j < _viewScenarioList.Count ; j++ )
				{
					hypothesisList = _viewScenarioList [ j ].HypothesisList;                
					if ( i == j ) 
					{
						// -1 marks a scenario against itself. Counts are never negative, so it
						// cannot be mistaken for one.
						this [ i , j ] = -1;
					} 
					else
					{
						this [ i , j ] = CompareHypothesis ( currentHypothesisList , hypothesisList );
					}
				}                      
			}
		}

		/// <summary>
		/// Compare les 2 listes d'hypothèses et compte le nbre d'hypothèses égales.
		/// </summary>
		/// <param name="hypothesisList1"></param>
		/// <param name="hypothesisList2"></param>
		/// <returns></returns>
		private int CompareHypothesis ( HypothesisList hypothesisList1 , HypothesisList hypothesisList2 )
		{
			// Counts every pair with equal LongLabel, so duplicates within one list count more
			// than once: labels {a, a} against {a} give 2.
			int nb = 0;
			for ( int i = 0 ; i < hypothesisList1.Count ; i++ )
			{
				for ( int j = 0 ; j < hypothesisList2.Count ; j++ )
				{
					if ( hypothesisList1 [ i ].LongLabel == hypothesisList2 [ j ].LongLabel ) 
					{
						nb = nb + 1;
					}
				}
			}
			return nb;
		}

		/// <summary>
		/// Update the composition of the matrix if an observed type changes
		/// </summary>
		public override void UpdateData()
		{
			compute ( );
			inspectObservers ( );
		}
	}//class
}//ns Morphol.Matrix
