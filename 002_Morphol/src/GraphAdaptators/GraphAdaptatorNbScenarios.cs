/*
 * Shows how many scenarios the project has at each filtering stage in a small two-column list
 * window: all scenarios, those left after exclusion, those preferred and those kept. The window is
 * created once, on first request, and registered with the project as an observed object.
 * ComputeAndDrawGraph rebuilds the rows each time it runs.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Morphol.FormGraphs;
using Morphol.Dialogs;
using WordDocumentEditor;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorNbScenarios : GraphAdaptatorListSimple
    {

        #region Constructor

        public GraphAdaptatorNbScenarios(Project project) : base(project)
        {
            FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Results.NbScenarios");
            _column = new string[2];
            _column[0] = XmlLabelHandler.GetMsg("Description");
            _column[1] = XmlLabelHandler.GetMsg("Nb");
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Make the form to represent the data, like an observer / observable pattern.
        /// </summary>
        /// <returns></returns>
        public override FormGraph FormGraphObject()
        {

            // The cached form is returned so each adaptor has only one window.
            if (_formGraph != null)
            {
                return _formGraph;
            }

            FormGraphListSimple fg = new FormGraphListSimple(this);
            fg.Icon = ((Morphol)_project.ParentForm).ResultListIcon;
            fg.ToWordDelegate = _project.CreateWordDocument;
            fg.PropertyDelegate = _project.PropertyFontSelection;
            fg.Text = FormTitle;
            fg.Size = new Size(300, 230);
            fg.ShowRowNumber = false;
            // When the form is built for export without being shown, it is not attached to the
            // main MDI window.
            if (_project.ParentForm != null && _showFormGraph)
                fg.MdiParent = _project.ParentForm;

            _formGraph = fg;
            _project.ObservedObjectAdd(this.GetType(), this);

            InterfaceHelp.DynamicHelp(_formGraph, XmlLabelHandler.GetMsg("Morphol.Menu.Results.NbScenarios"));

            return _formGraph;
        }


        #endregion


        #region Private methods

        /// <summary>
        /// Update the data on the form, like an observer / observable patern.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            // Rows are pairs of label and count; the empty pairs act as spacer rows between the
            // four figures.
            ArrayList arrayList = new ArrayList();
            FormGraphListSimple fg = (FormGraphListSimple)FormGraphObject();
            fg.Columns = _column;

            arrayList.Add(new string[] { XmlLabelHandler.GetMsg("NbScenario"), _project.TotalScenarios.ToString() });
            arrayList.Add(new string[] { "", ""});
            arrayList.Add(new string[] { XmlLabelHandler.GetMsg("NbScenarioAfterExclusion"), _project.ScenarioList.NbNonExcluded().ToString() });
            arrayList.Add(new string[] { "", "" });
            arrayList.Add(new string[] { XmlLabelHandler.GetMsg("NbScenarioAfterPreference"), _project.ScenarioList.NbPreferred().ToString() });
            arrayList.Add(new string[] { "", "" });
            arrayList.Add(new string[] { XmlLabelHandler.GetMsg("NbScenarioKept"), _project.KeptList.Count.ToString() });

            fg.Data = arrayList;
            fg.UpdateData();

            // With _showFormGraph false the rows are filled but the window is not displayed.
            if (_showFormGraph)
                fg.Show();
        }

        #endregion
    }
}
