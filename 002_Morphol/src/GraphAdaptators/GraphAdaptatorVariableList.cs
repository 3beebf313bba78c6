using System;
using System.Windows.Forms;
using System.Collections;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Permet d'afficher une liste de variables dans un FormGraphList.
	/// </summary>
	public class GraphAdaptatorVariableList : GraphAdaptatorListAdvanced
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="project">Contexte du projet</param>
		public GraphAdaptatorVariableList (Project project) : base(project)
        {
			// Four columns, all visible; FromExcel reads the domain column as data[3].
			_column = new string[4];
			_column[0] = XmlLabelHandler.GetMsg ("Element.ShortLabel");
			_column[1] = XmlLabelHandler.GetMsg ("Element.LongLabel");
			_column[2] = XmlLabelHandler.GetMsg ("Element.Description");
			_column[3] = XmlLabelHandler.GetMsg ("Domain");

			_visibleColumns[_column[0]] = true;
			_visibleColumns[_column[1]] = true;
			_visibleColumns[_column[2]] = true;
			_visibleColumns[_column[3]] = true;
		}

        /// <summary>
        /// Retourne la vue basé sur un FormGraphListAdvanced
        /// contenant le graphique de l'objet observé.
        /// </summary>
        /// <returns></returns>
		public override FormGraph FormGraphObject()
		{
			if (_formGraph != null)
				return _formGraph;

			FormGraphListAdvanced f = new FormGraphListAdvanced(this);
			f.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
			f.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
			f.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
			f.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
			f.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
			f.PropertyDelegate = new Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
			f.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
			f.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);

			f.Text = XmlLabelHandler.GetMsg( "VariableList" );
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
            _project.ObservedObjectAdd(GetType(), this);
			InterfaceHelp.DynamicHelp (_formGraph, XmlLabelHandler.GetMsg( "VariableList" ));
			return _formGraph;
		}

        /// <summary>
        /// Permet d'ajouter un item à la liste des variables
        /// </summary>
        /// <returns>True si l'opération a réussi</returns>
		private bool ItemAdd()
		{
			Dialogs.DialogVariable d = new Dialogs.DialogVariable(_project);
			
			if (d.ShowDialog() == DialogResult.OK)
				return true;

			return false;
		}

        /// <summary>
        /// Permet de modifier un item dans la liste des variables
        /// </summary>
        /// <returns>True si l'opération a réussi</returns>
		private bool ItemModify(int idx)
		{
			Dialogs.DialogVariable d = new Dialogs.DialogVariable(_project, _project.VariableList.Get(idx));

			if (d.ShowDialog() == DialogResult.OK)
			{
				((FormGraphListAdvanced)FormGraphObject()).Data = _project.VariableList.ToArrayList();
				return true;
			}

			return false;
		}

        /// <summary>
        /// Permet de changer l'ordre d'un élément dans la liste des variables à partir de deux index.
        /// </summary>
        /// <param name="from">Index de l'élément de départ</param>
        /// <param name="to">Index de destination</param> 
		private void ItemMove(int from, int to)
		{
			Variable e = _project.VariableList[from];
			Variable temp = _project.VariableList[to];
			_project.VariableList[to] = e;
			_project.VariableList[from] = temp;

			// Run after the swap so both the graph and the scenarios are built from the new order.
			_project.VariableList.ComputeGraph(_project.DomainList);

			_project.BuildScenarios();
		}

		private VariableList ReorganizeDomainVarList(VariableList varList, VariableList varListDomain, Domain domain)
		{
			varListDomain.Clear();
			foreach (Variable v in varList)
			{
				if (v.Domain == domain)
					varListDomain.Add(v);
			}
			return varListDomain;
		}

        /// <summary>
        /// Permet d'enlever des éléments dans la liste des variables à partir d'un ensemble d'index.
        /// </summary>
        /// <param name="indexList">Ensemble d'index à enlever</param>
        /// <returns>Les index enlevés</returns>
		private IList ItemRemove(IList indexList)
		{
			// Loops over a copy, since indexList shrinks inside the loop.
			IList l = new ArrayList(indexList);
			// i tracks the same position as idx in indexList; going from the end keeps earlier
			// positions valid, e.g. with {2, 5} refusing 5 removes position 1 and leaves {2}.
			int i = indexList.Count -1 ;

			// Highest number of hypotheses a removable variable may have: 0, or 1 when UseOther is
			// set.
			int maxHyp = 0;
			if (_project.UseOther)
				maxHyp = 1;

			for(int idx = l.Count -1 ; idx >= 0 ; idx--)
			{
				if (_project.VariableList[Convert.ToInt32(l[idx])].HypothesisList.Count > maxHyp)
				{
					// Each refused variable shows its own message and is dropped from indexList.
					MessageBox.Show (XmlLabelHandler.GetMsg ("GraphAdaptatorVariableList.ErrorDelete"));
					indexList.RemoveAt(i);
				}
				i--;
			}

			// Runs before RemoveElementsByIndex, while the indices still point at the variables to
			// remove.
			foreach (int idx in indexList)
				_project.VariableList[idx].Domain = null;	// leaves its domain's list
			_project.VariableList.RemoveElementsByIndex(indexList);
			// Returns only the indices left after refusals.
			return indexList;
		}

        /// <summary>
        /// Permet d'ajouter des éléments dans la liste des variables à partir d'un tableau
        /// contenant ces éléments.
        /// </summary>
        /// <param name="data">Tableau contenant les données</param>
        /// <returns>True si l'opération a réussi</returns>
		private bool FromExcel(string[] data)
		{
			// The domain cell may hold either label; the short label is tried first.
			int domainIndex = _project.DomainList.GetByShortLabel(data[3]);
			if (domainIndex == -1)
				domainIndex = _project.DomainList.GetByLongLabel(data[3]);
			
			// A row with an unknown domain is skipped but still reported as a success.
			if (domainIndex == -1)
				return true;

			// At most 12 variables per domain: a domain that already holds 12 refuses the row and
			// an error is shown.
			if (_project.DomainList.Get(domainIndex).VariableList.Count < 12)
			{
				Variable variable = new Variable(data[0], data[1], data[2], null);
				// The variable is created without a domain, and the domain is set only when Add
				// returns non-null.
				if (_project.VariableList.Add(variable) != null)
					variable.Domain = _project.DomainList.Get(domainIndex);
				return true;
			}
			else
			{
				MessageBox.Show(XmlLabelHandler.GetMsg("Error.CreateVar"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

        /// <summary>
        /// Permet de calculer et d'afficher le graphique de l'objet à observer.
        /// </summary>
		protected override void ComputeAndDrawGraph()
		{
			FormGraphListAdvanced f = (FormGraphListAdvanced)FormGraphObject();
			f.Columns = _column;
			f.Data = _project.VariableList.ToArrayList();
			f.UpdateData();
			if (_showFormGraph)
				f.Show();
		}
	}
}
