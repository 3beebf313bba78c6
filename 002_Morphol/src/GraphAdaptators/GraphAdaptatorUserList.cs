using System;
using System.Windows.Forms;
using System.Collections;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.FormGraphs;

namespace Morphol.GraphAdaptators
{
	/// <summary>
	/// Permet d'afficher une Liste d'utilisateurs dans un GraphAdaptatorListAdvanced.
	/// </summary>
	public class GraphAdaptatorUserList : GraphAdaptatorListAdvanced
	{
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="project">Contexte du projet</param>
		public GraphAdaptatorUserList (Project project) : base(project)
		{
			// _visibleColumns is keyed by the label text, so two columns with the same label would
			// share one visibility setting.
			_column = new string[9];
			_column[0] = XmlLabelHandler.GetMsg ("User.LongLabel");
			_column[1] = XmlLabelHandler.GetMsg ("User.ShortLabel");
			_column[2] = XmlLabelHandler.GetMsg ("User.Role");
			_column[3] = XmlLabelHandler.GetMsg ("User.Profession");
			_column[4] = XmlLabelHandler.GetMsg ("User.Company");
			_column[5] = XmlLabelHandler.GetMsg ("User.Adress");
			_column[6] = XmlLabelHandler.GetMsg ("User.Phone");
			_column[7] = XmlLabelHandler.GetMsg ("User.EMail");
			_column[8] = XmlLabelHandler.GetMsg ("User.Description");
			_visibleColumns[_column[0]] = true;
			_visibleColumns[_column[1]] = true;
			_visibleColumns[_column[2]] = true;
			_visibleColumns[_column[3]] = true;
			_visibleColumns[_column[4]] = true;
			// Address, phone, e-mail and description start hidden; the first five columns start
			// visible.
			_visibleColumns[_column[5]] = false;
			_visibleColumns[_column[6]] = false;
			_visibleColumns[_column[7]] = false;
			_visibleColumns[_column[8]] = false;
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
			f.Icon = ((Morphol)_project.ParentForm).UserListIcon;
			f.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
			f.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
			f.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
			f.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
			f.PropertyDelegate = new Dialogs.DialogChooseItems.Property(_project.PropertyAdvanced);
			f.ToWordDelegate = new FormGraphList.ToWord(_project.CreateWordDocument);
			f.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);

			f.Text = XmlLabelHandler.GetMsg( "UserList" );
			// Registered only when the form is first made, since later calls return early.
			_project.ObservedObjectAdd(GetType(), this);
			if (_project.ParentForm != null && _showFormGraph)
				f.MdiParent = _project.ParentForm;
			_formGraph = f;
			InterfaceHelp.DynamicHelp (_formGraph, XmlLabelHandler.GetMsg( "UserList" ));
			return _formGraph;
		}

        /// <summary>
        /// Permet d'ajouter un item dans la liste des utilisateurs
        /// </summary>
        /// <returns>True si l'opération a réussi</returns>
		private bool ItemAdd()
        {
			Dialogs.DialogUser d = new Dialogs.DialogUser(_project);
			
			if (d.ShowDialog() == DialogResult.OK)
            {
				// Redrawn here so the new user shows at once; a cancelled dialog leaves the list
				// as it was and returns false.
				ComputeAndDrawGraph();
				return true;
			}

			return false;
		}

        /// <summary>
        /// Permet de modifier un item dans la liste des utilisateurs
        /// </summary>
        /// <returns>True si l'opération a réussi</returns>
		private bool ItemModify(int idx)
        {
			Dialogs.DialogUser d = new Dialogs.DialogUser(_project, _project.UserList.Get(idx));

			// Unlike ItemAdd, no redraw is made here after the dialog.
			if (d.ShowDialog() == DialogResult.OK)
				return true;
            
			return false;
		}

        /// <summary>
        /// Permet de changer l'ordre d'un élément dans la liste des utilisateurs à partir de deux index.
        /// </summary>
        /// <param name="from">Index de l'élément de départ</param>
        /// <param name="to">Index de destination</param> 
        private void ItemMove(int from, int to)
        {
			// Swaps the two entries rather than shifting those in between; when from equals to the
			// list is unchanged.
			Element e = _project.UserList[from];
			Element temp = _project.UserList[to];
			_project.UserList[to] = e;
			_project.UserList[from] = temp;				
		}

        /// <summary>
        /// Permet d'enlever des éléments dans la liste des utilisateurs à partir d'un ensemble d'index.
        /// </summary>
        /// <param name="indexList">Ensemble d'index à enlever</param>
        /// <returns>Les index enlevés</returns>
		private IList ItemRemove(IList indexList)
		{
			_project.UserList.RemoveElementsByIndex(indexList);
			// Returns the list it was given, unfiltered, unlike the variable list, which drops the
			// indices it refuses.
			return indexList;
		}

        /// <summary>
        /// Permet d'ajouter des éléments dans la liste des utilisateurs à partir d'un tableau
        /// contenant ces éléments.
        /// </summary>
        /// <param name="data">Tableau contenant les données</param>
        /// <returns>True si l'opération a réussi</returns>
		private bool FromExcel(string[] data)
		{
			// The cells are passed in the sequence data[1], data[0], then data[7] down to data[2],
			// then data[8]; a row with fewer than nine cells throws IndexOutOfRangeException.
			_project.UserList.Add(new User(	data[1],data[0],data[7],data[6],data[5],data[4],data[3],data[2],data[8]));
			return true;
		}

        /// <summary>
        /// Permet de calculer et d'afficher le graphique de l'objet à observer.
        /// </summary>
		protected override void ComputeAndDrawGraph()
		{
			FormGraphListAdvanced f = (FormGraphListAdvanced)FormGraphObject();
			f.Columns = _column;
			f.Data = _project.UserList.ToArrayList();
			f.UpdateData();
			if (_showFormGraph)
				f.Show();
		}
	}
}
