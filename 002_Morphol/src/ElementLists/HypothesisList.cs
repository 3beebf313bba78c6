using System;
using System.Xml;
using Morphol.Elements;

namespace Morphol.ElementLists
{
    /// <summary>
    /// Contiens une liste d'hypothèses et des méthodes pour gérer la liste.
    /// </summary>
	public class HypothesisList : ElementList
	{
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
		public HypothesisList()
		{
		}

        /// <summary>
        /// Constructeur en spécifiant une hypothèse de tête
        /// </summary>
        /// <param name="head">Hypothèse de tête</param>
        /// <param name="tail">Les hypothèses suivantes</param>
		public HypothesisList(Hypothesis head, HypothesisList tail)
		{
			// The head is added directly and so skips the duplicate check; the tail goes through
			// Add.
			List.Add(head);
			foreach(Hypothesis h in tail)
				Add(h);
		}

        /// <summary>
        /// Permet de formater une liste d'hypothèse en chaine de caractère.
        /// </summary>
        /// <returns>La représentation en chaine de caractères</returns>
		public override string ToString()
		{
			// Short labels joined by ';', for example "H1;H2;H3". An empty list gives an empty
			// string.
			if (Count == 0)
				return "";
			
			string s="";
			for (int i = 0 ; i < Count - 1 ; i++)
				s+=Get(i).ShortLabel+";";
			return s+Get(Count - 1).ShortLabel;
		}

        /// <summary>
        /// Permet de cloner un HypothesisList.
        /// </summary>
        /// <returns>Un HypothesisList</returns>
		public override object Clone()
		{
			HypothesisList n = new HypothesisList();
			// Each hypothesis is cloned and re-added through Add, so labels are checked for
			// duplicates again.
			foreach(Hypothesis h in this)
				n.Add((Hypothesis)h.Clone());
			return n;
		}

        /// <summary>
        /// Permet de savoir s'il existe une hypothèse à l'index spécifié
        /// </summary>
        /// <param name="idx">L'index spécifié</param>
        /// <returns>Une hypothèse.</returns>
		public Hypothesis Get(int idx)
		{
			object o = GetAtIndex(idx, typeof(Hypothesis));
			if (o == null)
				return null;

			return (Hypothesis)o;
		}

		public new Hypothesis this[int idx]
		{
			get { return (Hypothesis)base[idx]; }
			set { base[idx] = value; }
		}

        /// <summary>
        /// Permet d'insérer une hypothèse.
        /// </summary>
        /// <param name="hypothesis">Une hypothèse</param>
        /// <param name="index">Un index où l'hypothèse doit être placé</param> 

		public void Insert(Hypothesis hypothesis, int index)
		{
			// Inserts without any duplicate check. An index equal to Count appends.
			List.Insert(index,hypothesis);
		}

        /// <summary>
        /// Permet d'encapsuler les éléments de la liste d'hypothèses en XML
        /// </summary>
        /// <returns>Un dossier XML contenant les éléments de la liste d'hypothèses.</returns>
		public override XmlNode ToXML()
		{
			XmlNode n = XMLData.Instance.MarkupCreate("hypotheses");
			
			foreach(Hypothesis h in this)
			{
				n.AppendChild(h.ToXML());
			}
			return n;
		}

        /// <summary>
        /// Permet de récupérer des hypothèses dans un dossier XML.
        /// </summary>
        /// <param name="nodeList">Le dossier XML</param>
		public override void FromXML(XmlNodeList nodeList)
		{
			if (nodeList == null ||nodeList.Count == 0)
				return;

			// Only the children of the first node are read; each one goes through Add.
			nodeList = nodeList[0].ChildNodes;

			Hypothesis h;
			foreach(XmlNode node in nodeList)
			{
				h = new Hypothesis();
				h.FromXML(node);
				Add(h);
			}
		}

        /// <summary>
        /// Permet de récupérer une liste de variable pour assigner chaque hypothèse à une variable.
        /// </summary>
        /// <param name="variableList">Liste de variable</param>
		public void ComputeGraph(VariableList variableList)
		{
			// Links each hypothesis to the variable with its VariableShortLabel. A hypothesis with
			// no matching variable keeps its current Variable.
			int iVar;
			foreach(Hypothesis h in this)
			{
				iVar = variableList.GetByShortLabel(h.VariableShortLabel);
				if (iVar != -1)
					h.Variable = variableList.Get(iVar);
			}
		}


        /// <summary>
        /// Permet de vérifier si la somme des probabilités des hypothèses de la liste= 1.
        /// </summary>
        /// <returns>True  si la somme des probabilités des hypothèses de la liste= 1</returns>
		public bool CheckProbabilities()
		{
			// Float sums are checked with a 0.0001 tolerance: 0.3 + 0.3 + 0.4 may come out as
			// 1.0000001 and still passes. An empty list sums to 0 and fails.
			float sum = 0;
			foreach (Hypothesis h in this)
				sum += h.Probability;
			return Math.Abs(sum - 1) < 0.0001f;
		}

		public void RemoveHypothesis(Hypothesis hypothesis)
		{
			// The hypothesis must be in this list: an unknown label gives -1 here, and RemoveAt
			// throws. It is also removed from its variable's list at IndexVar.
			RemoveAt(this[hypothesis.ShortLabel]);
			hypothesis.Variable.HypothesisList.RemoveAt(hypothesis.IndexVar);
		}

	}
}
