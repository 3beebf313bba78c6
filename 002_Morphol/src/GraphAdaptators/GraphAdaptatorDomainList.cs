using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Morphol.FormGraphs;
using System.Collections;
using Morphol.Dialogs;
using Morphol.Elements;
using WordDocumentEditor;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorDomainList : GraphAdaptatorListAdvanced
    {
        public GraphAdaptatorDomainList(Project project) : base(project)
        {
            _column = new string[3];
            _column[0] = XmlLabelHandler.GetMsg("Element.ShortLabel");
            _column[1] = XmlLabelHandler.GetMsg("Element.LongLabel");
            _column[2] = XmlLabelHandler.GetMsg("Element.Description");

            // Keys are the localized header texts, so all three domain columns start visible.
            _visibleColumns[_column[0]] =  true;
            _visibleColumns[_column[1]] = true;
            _visibleColumns[_column[2]] = true;
        }

        #region Public methods

        /// <summary>
        /// Make the form to represent the data, like an observer / observable patern.
        /// </summary>
        /// <returns></returns>
        public override FormGraph FormGraphObject()
        {
            if (_formGraph != null)
            {
                return _formGraph;
            }

            FormGraphListAdvanced fg = new FormGraphListAdvanced(this);
            
            // ParentForm must be the Morphol main form, or this cast throws.
            fg.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
            fg.ItemMoveDelegate = new FormGraphListAdvanced.ItemMove(ItemMove);
            fg.ItemRemoveDelegate = new FormGraphListAdvanced.ItemRemove(ItemRemove);
            fg.ItemModifyDelegate = new FormGraphListAdvanced.ItemModify(ItemModify);
            fg.ItemAddDelegate = new FormGraphListAdvanced.ItemAdd(ItemAdd);
            fg.PropertyDelegate = _project.PropertyAdvanced;
            fg.ToWordDelegate = _project.CreateWordDocument;
            fg.FromExcelDelegate = new FormGraphListAdvanced.FromExcel(FromExcel);

            fg.Text = XmlLabelHandler.GetMsg("DomainList");
            _project.ObservedObjectAdd(this.GetType(), this);
            // A hidden form built for export is not attached to the MDI parent.
            if (_project.ParentForm != null && _showFormGraph)
                fg.MdiParent = _project.ParentForm;

            _formGraph = fg;
            InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("DomainList"));
            return _formGraph;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Append an item at the end of the list.
        /// </summary>
        private bool ItemAdd()
        {
            // Redraws only when the dialog is confirmed. Cancel leaves the list untouched and
            // returns false.
            DialogDomain d = new DialogDomain(_project);
            if (d.ShowDialog() == DialogResult.OK)
            {
                ComputeAndDrawGraph();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Modify an element and return true.
        /// Return false if no changes were made.
        /// </summary>
        /// <param name="idx">The index of the element to modify.</param>
        /// <returns></returns>
        private bool ItemModify(int idx)
        {
            // Returns true only when the dialog is confirmed; no redraw happens here.
            DialogDomain d = new DialogDomain(_project, _project.DomainList.Get(idx));
            if (d.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Move an element of the list from an index to an other.
        /// </summary>
        /// <param name="from">The index of the element to move.</param>
        /// <param name="to">The index of the new position of the element that is moved.</param>
        private void ItemMove(int from, int to)
        {
            Domain e = _project.DomainList[from];
            Domain t = _project.DomainList[to];


            _project.DomainList[to] = e;
            _project.DomainList[from] = t;

            // After the swap the variables are re-sorted so their order follows the new domain
            // order.
            _project.VariableList = _project.VariableList.SortByDomain(_project.DomainList);
        }

        /// <summary>
        /// Remove the element from the list, and return the index of 
        /// elements removed.
        /// </summary>
        /// <param name="indexList">List of index to remove.</param>
        /// <returns>The index of elements really removed.</returns>
        private IList ItemRemove(IList indexList)
        {

            // Iterates over a copy because indexList is shrunk inside the loop. Every index refers
            // to DomainList before any removal.
            IList indexExcludedList = new ArrayList(indexList);

            // Position in indexList, advanced only when an entry is kept, because RemoveAt shifts
            // later entries down. For example, [1,4,6] with domain 4 still used becomes [1,6], and
            // 6 is then checked at position 1.
            int pos = 0;
            foreach (int idx in indexExcludedList)
            {
                Domain d = _project.DomainList[idx];

                // A domain that still holds variables is kept, and its index is dropped from the
                // result.
                if (d.VariableList.Count > 0)
                {
                    MessageBox.Show(XmlLabelHandler.GetMsg("GraphAdaptatorDomainList.ErrorDelete"));
                    indexList.RemoveAt(pos);
                }
                else
                    pos++;
            }

            _project.DomainList.RemoveElementsByIndex(indexList);
            // The caller receives only the indexes actually removed.
            return indexList;
        }

        /// <summary>
        /// Import a element from Excel.
        /// </summary>
        /// <param name="data">The array to import.</param>
        /// <returns>TRUE if success, FALSE if error.</returns>
        private bool FromExcel(string[] data)
        {
            // Excel import stops at 12 domains. Each data row needs at least three entries: short
            // label, long label and description.
            if (_project.DomainList.Count < 12)
            {
                _project.DomainList.Add(new Domain(data[0], data[1], data[2]));
                return true;
            }
            else
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error.CreateDom"), 
                    XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
        /// <summary>
        /// Update the data on the form, like an observer / observable patern.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            // Goes through FormGraphObject so the form is built and registered when missing.
            FormGraphListAdvanced fg = (FormGraphListAdvanced)FormGraphObject();
            fg.Columns = _column;
            // The form gets the bare _column without the "Numero" prefix.
            fg.Data = _project.DomainList.ToArrayList();
            fg.UpdateData();
            if (_showFormGraph)
                fg.Show();
        }
        #endregion
    }
}
