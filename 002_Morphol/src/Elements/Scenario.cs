using System;
using System.Collections;
using Morphol.ElementLists;

namespace Morphol.Elements
{
    /// <summary>
    /// Rassemble les hypothèses en un scénario
    /// </summary>
	public class Scenario
	{
        private bool _isSelected, _isKept, _isPreferred, _isExcluded;

        private ArrayList _preferenceList, _exclusionList;
		private HypothesisList _hypothesisList;
		private float _probability = 1;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="hypothesisList">La liste d'hypothèse du scénario</param>
		public Scenario ( HypothesisList hypothesisList )
		{
			_hypothesisList = hypothesisList;
			foreach (Hypothesis h in _hypothesisList)
			{
				// The probability is the product over the hypotheses: 0.5 and 0.4 give 0.2; an
				// empty list gives 1.
				_probability = _probability* h.Probability ;
				
			}

		}

        /// <summary>
        /// Permet d'actualiser la probabilité du scénario
        /// </summary>
		public void RefreshProbability()
		{
			// Reset to 1 before multiplying again; the value is cached, so it goes stale when a
			// hypothesis probability changes until this is called.
			_probability = 1;
			foreach (Hypothesis h in _hypothesisList)
			{
				_probability = _probability* h.Probability ;
				
			}
		}

        /// <summary>
        /// Permet d'ajouter une liste de préférence au scénario
        /// </summary>
        /// <param name="preference">Liste de préférence</param>
		public void PreferenceListAdd(HypothesisList preference)
		{

            // Empty lists are ignored, so the field can stay null.
            if (preference.Count == 0)
                return;

			if (_preferenceList == null)
				_preferenceList = new ArrayList();

			_preferenceList.Add(preference);
		}
        
        /// <summary>
        /// Permet d'enlever tous les éléments de la liste de préférence
        /// </summary>
		public void PreferenceListClear()
		{
			// Set to null, not cleared; the PreferenceList getter then hands out a new empty list.
			_preferenceList =null;
		}

        /// <summary>
        /// Permet d'ajouter une liste d'exclusion au scénario
        /// </summary>
        /// <param name="exclusion">Liste d'exclusion</param>
		public void ExclusionListAdd(HypothesisList exclusion)
		{
            if (exclusion.Count == 0)
                return;

			if (_exclusionList == null)
				_exclusionList = new ArrayList();

			_exclusionList.Add(exclusion);
		}

        /// <summary>
        /// Permet d'enlever tous les éléments de la liste d'exclusion
        /// </summary>
		public void ExclusionListClear()
		{
			_exclusionList = null;
		}

        /// <summary>
        /// Génère une chaine de caractère représentant les types de scénarios.
        /// </summary>
        /// <returns></returns>
		public string TypeString()
		{
			string result="";
			if (_isKept)
				result += XmlLabelHandler.GetMsg("KeptScenarioAbbreviation");
			// A space is added only when an abbreviation is already present, e.g. the kept and
			// excluded abbreviations joined by one space.
			if (IsPreferred)
				result += (result.Length != 0?" ":"") + XmlLabelHandler.GetMsg("PreferedScenarioAbbreviation");
			if (IsExcluded)
				result += (result.Length != 0?" ":"") + XmlLabelHandler.GetMsg("ExcludedScenarioAbbreviation");
			return result;
		}

        /// <summary>
        /// Génère une chaine de caractère représentant le scénario.
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			if (_hypothesisList.Count == 0)
				return "";

			string s="";
			// IndexVar + 1 is added as numbers before the string, so positions are one-based: "1 3
			// 2".
			for (int i = 0 ; i < _hypothesisList.Count - 1 ; i++)
				s += _hypothesisList.Get(i).IndexVar+ 1 + " ";
			// The parentheses are needed, or IndexVar and 1 would be appended as text ("01"
			// instead of "1").
			return s + (_hypothesisList.Get(_hypothesisList.Count - 1).IndexVar + 1);
		}


        /// <summary>
        /// Retourne un la représentation sous la forme d'un pourcentage de la probabilité. 
        /// </summary>
        /// <param name="totalScenario">Nombre total de scénario comprenant la probalilité actuel</param>
        /// <returns></returns>
		public string ProbabilityIndicator(int totalScenario)
		{
			// Probability relative to an even share among totalScenario scenarios: 0.02 with 100
			// scenarios gives 2.
			return (Math.Round(_probability * totalScenario, 2)).ToString();
		}

        /// <summary>
        /// Permet de transformer le scénario en tableau.
        /// </summary>
        /// <returns></returns>
		public string[] ToArray()
		{
			// An empty scenario gives a one-element array, not the usual two.
			if (_hypothesisList.Count == 0)
				return new String[]{""};
			
			string so = ToString();
			string sType = TypeString();

			if(sType.Length != 0)
				so = so + " " + sType;

			string[] resultArray = {
				so,
				(Math.Round(_probability, 2)).ToString()};
			return resultArray;
		}

        /// <summary>
        /// Permet de transformer le scénario en tableau à deux dimensions.
        /// Affiche la probabilité par rapport au nombre de scénario.
        /// </summary>
        /// <param name="totalScenarios">Nombre de scénario</param>
        /// <returns>Tableau informationnel</returns>
		public string[] ToArray(int totalScenarios)
		{
			if (_hypothesisList.Count == 0)
				return new String[]{""};

            string so = ToString();
			string sType = TypeString();

			if(sType.Length != 0)
				so = so + " " + sType;

			string[] resultArray = {
				so,
				ProbabilityIndicator(totalScenarios)
			};
			return resultArray;
		}

        /// <summary>
        /// Permet de vérifier si le scénario actuel comporte toutes les hypothèses
        /// comprises dans la liste en paramètre
        /// </summary>
        /// <param name="hypothesisList">Liste des hypothèses à vérifier</param>
        /// <returns>True si le scénario comporte toutes les hypothèses</returns>
		public bool MatchWith(HypothesisList hypothesisList)
		{
			// An empty list matches every scenario.
			foreach (Hypothesis h in hypothesisList)
			{
				if (!_hypothesisList.Contains(h))
					return false;
			}
			return true;
		}


        /// <summary>
        /// Permet de cloner un scénario.
        /// </summary>
        /// <returns>Un scénario</returns>
		public Scenario Clone()
		{

			// The constructor recomputes the probability from the cloned list; _isSelected is not
			// copied, and the outer lists are shallow copies that share their inner lists.
			Scenario s= new Scenario((HypothesisList) _hypothesisList.Clone());
			s._exclusionList = _exclusionList == null ? null : (ArrayList) _exclusionList.Clone();
			s._preferenceList = _preferenceList == null ? null : (ArrayList) _preferenceList.Clone();
			s._isKept = _isKept;
			s._isPreferred = _isPreferred;
			s._isExcluded = _isExcluded;			
			return s;

		}

        /// <summary>
        /// Retourne la liste de préférence du scénario
        /// </summary>
        public ArrayList PreferenceList
		{
			get
			{
                // While nothing has been added, each call returns a new list, so items added to it
                // are not kept.
                if (_preferenceList == null)
                    return new ArrayList();
				return _preferenceList;
			}
		}

        /// <summary>
        /// Retourne la liste d'exclusion du scénario
        /// </summary>
        public ArrayList ExclusionList
		{
			get
			{
                if (_exclusionList == null)
                    return new ArrayList();
				return _exclusionList;
			}
		}

        /// <summary>
        /// Fixe ou retourne si le scénario est préféré
        /// </summary>
		public bool IsPreferred
		{
			get {return _isPreferred;}
			set {_isPreferred = value ;}
		}

        /// <summary>
        /// Fixe ou retourne si le scénario est exclus
        /// </summary>
		public bool IsExcluded
		{
			get {return _isExcluded;}
			set {_isExcluded = value ;}
		}

        /// <summary>
        /// Fixe ou retourne si le scénario est sélectionné
        /// </summary>
		public bool IsSelected
		{
			get {return _isSelected;}
			set {_isSelected = value ;}
		}

        /// <summary>
        /// Fixe ou retourne si le scénario est retenu ou non
        /// </summary>
		public bool IsKept
		{
			get {return _isKept;}
			set {_isKept = value ;}
		}

        /// <summary>
        /// Retourne le conteneur des hypothèses des scénarios
        /// </summary>
		public HypothesisList HypothesisList
		{
			get {return _hypothesisList;}
		}

        /// <summary>
        /// Retourne la probabilité du scénario
        /// </summary>
        public float Probability
		{
			get {return _probability;}
		}

	}
}
