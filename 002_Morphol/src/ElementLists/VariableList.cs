/*
 * Holds a project's variables as a typed ElementList with cloning, an XML round trip and
 * domain-based queries. FromXML rebuilds the list from the first node's children and numbers them
 * in reading order, while ToXML writes them under a variables element. ComputeGraph links each
 * variable to its domain by short label and must run before SortByDomain, which groups variables
 * by the Domain it sets.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;


using Morphol.ElementLists;
using Morphol.Elements;

namespace Morphol.ElementLists
{
	/// <summary>
	/// List of variables.
	/// </summary>
	public class VariableList : ElementList
	{
        #region Constructors

        public VariableList() { }

        #endregion

        #region Clone

        /// <summary>
        /// Each variable is added as its own Clone() result, so the copy does not share Variable
        /// objects with this list.
        /// </summary>
        public override Object Clone()
        {
            VariableList cloneList = new VariableList();
            foreach (Variable variable in this)
            {
                cloneList.Add((Element)variable.Clone());
            }
            return cloneList;
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns null instead of throwing when GetAtIndex finds no Variable at idx.
        /// </summary>
        public Variable Get(int idx)
        {
            Object element = this.GetAtIndex(idx, typeof(Variable));
            if (element == null) return null;
            return (Variable)element;
        }


        /// <summary>
        /// Hides the base indexer to return Variable; reading a slot that holds another type fails
        /// on the cast.
        /// </summary>
        public new Variable this[int idx]
        {
            get { return (Variable)base[idx]; }
            set { base[idx] = value; }
        }

        #endregion

        #region Converts

        #region ToXML

        public override XmlNode ToXML()
        {
            XmlNode noeudListe = XMLData.Instance.MarkupCreate("variables");
            foreach (Variable variable in this)
            {
                noeudListe.AppendChild(variable.ToXML());
            }
            return noeudListe;
        }

        
        #endregion

        #region FromXML

        public override void FromXML(XmlNodeList nodeList)
        {
            Variable variable;
            int idx = 0;
            // A null or empty node list leaves the list unchanged.
            if (nodeList == null || nodeList.Count == 0) return;

            // Expects the first node to be the container; each child becomes one Variable, with
            // Index set to 0, 1, 2 in document order.
            nodeList = nodeList.Item(0).ChildNodes;

            foreach (XmlNode node in nodeList)
            {
                variable = new Variable();
                variable.FromXML(node);
                variable.Index = idx;
                Add(variable);
                idx++;
            }
        }
        #endregion
        #endregion

        #region Méthodes métier

        #region Calcul du graph professionnel

        /// <summary>
        /// Calcul of Graph
        /// </summary>
        public void ComputeGraph(DomainList domainList)
        {
            int idx;
            int computeIdx = 0;

            //Rattacher chaque variable à son domaine
            foreach(Variable variable in this)
            {
                // Index is reset only for variables whose domain is found, while computeIdx
                // advances for every variable: with A, B, C and B's domain missing, A gets 0, C
                // gets 2, and B keeps its former Index and Domain.
                idx = domainList.GetByShortLabel(variable.DomainShortLabel);
                if (idx != -1)
                {
                    variable.Domain = domainList.Get(idx);
                    variable.Index = computeIdx;
                }
                computeIdx++;
            }
        }
        #endregion

		/// <summary>
		/// Return the maximal number of hypothesis in the variables
		/// </summary>
		/// <returns></returns>
        public int GetNbMaxHypothesis()
		{
			// An empty list gives 0; hypothesis counts 2, 5, 3 give 5.
			int max = 0;
			int tmpMax = 0;
			foreach(Variable variable in this)
			{
				tmpMax = variable.HypothesisList.Count;
				if(max < tmpMax)
					max = tmpMax;
			}
			return max;

		}

		/// <summary>
		/// Return the number of variables defined that is that contain at least
		/// one hypothesis
		/// </summary>
		/// <returns></returns>
        public int GetNbVarDefined()
		{
			int tmpNb = 0;
			foreach(Variable variable in this)
			{
				if(variable.HypothesisList.Count!=0)
					tmpNb++;
			}
			return tmpNb;
		}

        /// <summary>
        /// Sort the variables list regarding the domain 
        /// list order
        /// </summary>
        /// <param name="domainList">list with the right order</param>
        public VariableList SortByDomain(DomainList domainList)
        {
            // Builds a new list of the same Variable objects; this list keeps its order.
            VariableList sortedVarList = new VariableList();
            foreach(Domain domain in domainList)
            {
                foreach(Variable variable in this)
                {
                    // Variables come out domain by domain in domainList order, keeping their
                    // relative order within a domain.
                    if(variable.Domain != null && variable.Domain.ShortLabel==domain.ShortLabel)
                    {
                        sortedVarList.Add(variable);
                    }
                }
            }
            // a variable whose domain was not found stays, after the others
            foreach(Variable variable in this)
            {
                if(variable.Domain == null)
                    sortedVarList.Add(variable);
            }
            return sortedVarList;
        }

		#endregion
	}
}
