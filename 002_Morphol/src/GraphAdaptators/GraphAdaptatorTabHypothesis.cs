/*
 * Shows the hypotheses grid in its own window and exports it through the scenario grid adaptor.
 * For clipboard or Word output, that adaptor gets this grid's title and a Selection of -1, exports
 * its grid, then gets its own title and selection back. If the scenario grid has no window yet, a
 * hidden one is created just for the export and closed afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WordDocumentEditor;
using Morphol.FormGraphs;
using Morphol.Elements;
using Morphol.Dialogs;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorTabHypothesis : GraphAdaptator
    {
        #region Attributes

        /// <summary>
        /// Static, so all instances share one font, read and set through the static Font property.
        /// </summary>
        static Font _font = new Font("Arial", 8);

        #endregion


        #region Constructor

        public GraphAdaptatorTabHypothesis(Project project) : base(project)
        {
            // Ampersands are removed because in a menu text they mark the access key.
            FormTitle = XmlLabelHandler.GetMsg("Morphol.Menu.Data.HypothesesGrid").Replace("&", "") ;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Read the content of the grapic adaptator and send it to the clipboard.
        /// </summary>
        public override void SendToClipboard()
        {
            GraphAdaptatorScenariosGDIArray gaScenarios = (GraphAdaptatorScenariosGDIArray)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorScenariosGDIArray));
            string formTitle = gaScenarios.FormTitle;
            // Set before the grid is built, so a hidden window created below takes this title, and
            // the grid caption, which reads the form title, shows it too.
            gaScenarios.FormTitle = FormTitle;
            
            if (gaScenarios.FormGraph == null)
            {
                // With ShowFormGraph false, FormGraphObject does not attach the form to the MDI
                // parent and ComputeAndDrawGraph does not show it.
                gaScenarios.ShowFormGraph = false;  // create FromGraph but do not show it

                gaScenarios.UpdateData();
                // Selection is set after UpdateData, once the window exists, so the value goes to
                // the window rather than to the stored field.
                gaScenarios.Selection = -1;
                gaScenarios.FormGraph.SendToClipboard();

                gaScenarios.FormGraph.Close();
                // The temporary window is closed and the adaptor told of it, then ShowFormGraph is
                // restored so later displays are shown normally.
                gaScenarios.FormGraphClosed();

                gaScenarios.ShowFormGraph = true;
            }
            else
            {
                // The selection in the open grid is saved, cleared for the export and restored
                // afterwards.
                int sc = gaScenarios.Selection;
                gaScenarios.Selection = -1;
                gaScenarios.SendToClipboard();
                gaScenarios.Selection = sc;
            }
            // Restored in both branches, so the scenario grid keeps its own title afterwards.
            gaScenarios.FormTitle = formTitle;
        }

        /// <summary>
        /// Read the content of the grapic adaptator and send it to Word.
        /// </summary>
        public override void SendToWord( DocumentEditor wordEditor)
        {

             GraphAdaptatorScenariosGDIArray gaScenarios = (GraphAdaptatorScenariosGDIArray)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorScenariosGDIArray));
            string formTitle = gaScenarios.FormTitle;
            gaScenarios.FormTitle = FormTitle;

            // Same steps as SendToClipboard, with the Word document as the target.
            if (gaScenarios.FormGraph == null)
            {
                gaScenarios.ShowFormGraph = false;  // create FromGraph but do not show it

                gaScenarios.UpdateData();
                gaScenarios.Selection = -1;
                gaScenarios.FormGraph.SendToWord(wordEditor);

                gaScenarios.FormGraph.Close();
                gaScenarios.FormGraphClosed();

                gaScenarios.ShowFormGraph = true;
            }
            else
            {
                int sc = gaScenarios.Selection;
                gaScenarios.Selection = -1;
                gaScenarios.SendToWord(wordEditor);
                gaScenarios.Selection = sc;
            }
            gaScenarios.FormTitle = formTitle;
        }

        /// <summary>
        /// Make the form to represent the data, like an observer / observable pattern.
        /// </summary>
        /// <returns></returns>
        public override FormGraph FormGraphObject()
        {
            if (_formGraph != null)
            {
                return _formGraph;
            }
            FormGraphTabHypothesis fg = new FormGraphTabHypothesis(_project, this);
            fg.Text = FormTitle;
            if (_project.ParentForm != null && _showFormGraph)
                fg.MdiParent = _project.ParentForm;

            _formGraph = fg;
            _project.ObservedObjectAdd(this.GetType(), this);

            return fg;
        }

        /// <summary>
        /// Update the data on the form, like an observer / observable pattern.
        /// </summary>
        protected override void ComputeAndDrawGraph()
        {
            FormGraphTabHypothesis fg = (FormGraphTabHypothesis)FormGraphObject();
            fg.UpdateData();

            if( _showFormGraph)
                fg.Show();
        }

        #endregion

        #region Properties


        public static Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
        #endregion

    }
}
