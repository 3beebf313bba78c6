/*
 * Shows the project's preference list of scenarios in a one-column advanced list form and lets the
 * user reorder items.
 */
using System.Windows.Forms;
using ExcelDocumentEditor;
using Morphol.FormGraphs;
using Morphol.GraphAdaptators;
using Morphol.Elements;

namespace Morphol.GraphAdaptators
{
    public class GraphAdaptatorPreferenceList : GraphAdaptatorListAdvancedRO
    {
        public GraphAdaptatorPreferenceList(Project project) : base(project)
        {
          _column = new string[] {XmlLabelHandler.GetMsg("Scenario")};
        }

        protected override void ComputeAndDrawGraph()
        {
            FormGraphListAdvanced graph = (FormGraphListAdvanced) this.FormGraphObject();
            graph.Text = XmlLabelHandler.GetMsg("PreferencesList");
            graph.Columns = _column;
            graph.Data = this.MakeData(this._project.PreferenceList);
            graph.UpdateData();
            // The form is filled every time but shown only when _showFormGraph is set.
            if (this._showFormGraph)
                graph.Show();
        }

        protected override void ItemMove(int from, int to)
        {
            // Both scenarios are read before either is written, so the move is a swap: moving from
            // 0 to 2 turns A, B, C into C, B, A rather than shifting B.
            Scenario tmp1 = this._project.PreferenceList[from];
            Scenario tmp2 = this._project.PreferenceList[to];


            this._project.PreferenceList[to] = tmp1;
            this._project.PreferenceList[from] = tmp2;
        }
    }
}
