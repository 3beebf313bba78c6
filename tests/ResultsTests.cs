using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.FormGraphs;
using Morphol.GraphAdaptators;
using WordDocumentEditor;
using Xunit;

namespace Morphol.Tests
{
    // The Results menu, File > Simulation and View > Personalize, on mobility.xml: 5 variables of 3, 2, 2, 3, 2
    // hypotheses (72 scenarios), exclusion {VEH3, REG1}, preference {VEH1, OIL1}, kept 1 1 1 1 1 (also preferred).
    public class ResultsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from the project as the
        /// file holds it.
        /// </summary>
        readonly Project _project = ProjectFileTests.Open("mobility.xml");

        public void Dispose()
        {
            // The MDI windows a test opens are closed so that none is left over for the next test.
            foreach (Form f in ProjectFileTests.MainWindow.MdiChildren)
                f.Close();
        }

        // the adaptator the project registers, as the menu launches it
        T Launch<T>() where T : GraphAdaptator
        {
            // This is the project's own adaptator, not a new one, so settings made on it earlier
            // still apply.
            T adaptator = (T)_project.GraphAdaptatorGetByType(typeof(T));
            adaptator.UpdateData();
            return adaptator;
        }

        // the viewed scenarios become those given ("1 1 1 1 2"...)
        void View(params string[] scenarios)
        {
            // Scenarios are viewed in the order given, and a string that matches none adds
            // nothing.
            ScenarioList view = new ScenarioList();
            foreach (string s in scenarios)
                foreach (Scenario c in _project.ScenarioList)
                    if (c.ToString() == s)
                        view.Add(c);
            _project.ViewScenarioList = view;
        }

        static DataTable Table(FormGraph form)
        {
            // The grid shows a DataView, and the table behind it holds the values.
            return ((DataView)((DataGrid)Ui.Field(form, "dataGrid")).DataSource).Table;
        }

        [Fact]
        public void NumberOfScenarios()
        {
            ListView list = ((FormGraphListSimple)Launch<GraphAdaptatorNbScenarios>().FormGraph).ListView;
            // 72 combinations, 12 with VEH3 and REG1 excluded, 12 with VEH1 and OIL1 preferred (2 x 3 x 2), the kept one
            Assert.Equal(new[] { "72", "60", "12", "1" }, new[] { 0, 2, 4, 6 }.Select(i => list.Items[i].SubItems[1].Text));
        }

        [Fact]
        public void RankingAndSelection()
        {
            // the preferred scenarios without the kept ones: the kept scenario is preferred too, and stays
            DialogScenarioVisualisation dialog = new DialogScenarioVisualisation(_project);
            Ui.Answer<DialogScenarioVisualisation>(d =>
            {
                ((CheckBox)Ui.Field(d, "checkBoxExclusion")).Checked = true;
                ((RadioButton)Ui.Field(d, "radioButtonPref")).Checked = true;
                Ui.Click(d, "buttonOK");
            });
            dialog.ShowDialog();
            // The 12 preferred scenarios include the kept one.
            Assert.Equal(12, dialog.SelectedScenarioList.Count);

            GraphAdaptatorScenarioSelection selection = (GraphAdaptatorScenarioSelection)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorScenarioSelection));
            selection.ScenarioList = dialog.SelectedScenarioList;
            selection.UpdateData();
            FormGraphSelectScenarios form = (FormGraphSelectScenarios)selection.FormGraph;
            form.SendToWord(_project.CreateWordDocument(false)); // the list stays the one shown
            // ranked by probability: 0.5 x 0.6 x 0.6 x 0.5 x 0.7 = 0.063, x 72 scenarios = 4.54 times the average
            Assert.Equal("1 2 1 1 1 P", form.ListView.Items[0].SubItems[1].Text);
            Assert.Equal("4.54", form.ListView.Items[0].SubItems[2].Text);
            Assert.Equal("1 1 1 1 1 K P", form.ListView.Items[1].SubItems[1].Text);

            Assert.NotEqual(IntPtr.Zero, form.ListView.Handle); // Mono selects items of a list view that has its window
            form.ListView.Items[0].Selected = form.ListView.Items[1].Selected = true;
            Assert.Equal(2, form.ListView.SelectedIndices.Count);
            // OK makes the two selected scenarios the viewed ones, in the list's order.
            Ui.Call(form, "buttonOK_Click", null, EventArgs.Empty);
            Assert.Equal("1 2 1 1 1|1 1 1 1 1", _project.ViewScenarioList[0] + "|" + _project.ViewScenarioList[1]);
            Assert.Equal(2, _project.ViewScenarioList.Count);
        }

        [Fact]
        public void ScenarioArrayAndList()
        {
            // the array takes the 50 viewed scenarios, the list draws the first 30
            Assert.Same(_project.ViewScenarioList, Ui.Field(Launch<GraphAdaptatorScenariosGDIArray>().FormGraph, "_scenarioList"));
            Assert.Equal(30, ((ArrayList)Ui.Field(Launch<GraphAdaptatorScenariosGDIList>().FormGraph, "_columnWidthList")).Count);
        }

        [Fact]
        public void ScenarioArrayShowsNumbers()
        {
            GraphAdaptatorScenariosGDIArray array = Launch<GraphAdaptatorScenariosGDIArray>();
            // Picking Num in the settings sets the adaptator's representation at once.
            new DialogGDIView(array, _project).ComboBoxHypothesisLabel.SelectedItem = XmlLabelHandler.GetMsg("Num");
            Assert.Equal(RepresentationType.numberRepresentation, array.RepresentationTypeHypothesis);
            // the settings open again on the numbers
            Assert.Equal(XmlLabelHandler.GetMsg("Num"), new DialogGDIView(array, _project).ComboBoxHypothesisLabel.SelectedItem);
        }

        [Fact]
        public void ScenarioListRowsFitTheHighestLabel()
        {
            // long labels: the second scenario's vehicle takes several lines, the first's (Electric) one
            View("1 1 1 1 1", "2 1 1 1 1");
            _project.HypothesisList.Get(_project.HypothesisList.GetByShortLabel("VEH2")).LongLabel = "Hydrogen fuel cells for trucks and buses";
            GraphAdaptatorScenariosGDIList list = (GraphAdaptatorScenariosGDIList)_project.GraphAdaptatorGetByType(typeof(GraphAdaptatorScenariosGDIList));
            list.RepresentationTypeHypothesis = RepresentationType.longRepresentation;
            FormGraph form = Launch<GraphAdaptatorScenariosGDIList>().FormGraph;
            ArrayList rows = (ArrayList)Ui.Field(form, "_lineHeightList");
            // the vehicle row is as high as the window measures that label in a column (100 pixels wide), whatever the fonts
            using (Graphics g = ((Control)Ui.Field(form, "panelDrawing")).CreateGraphics())
                Assert.Equal(g.MeasureString("Hydrogen fuel cells for trucks and buses", list.GDIFont, 100).ToSize().Height, (int)rows[2]);
        }

        [Fact]
        public void ScenariosWithArrows()
        {
            FormGraph form = Launch<GraphAdaptatorScenariosGDI>().FormGraph;
            ArrayList arrows = (ArrayList)Ui.Field(form, "_idScenarioSelectedList");
            // By default the first five viewed scenarios have arrows.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, arrows.Cast<int>());

            // all 50 chosen: one pen each for five of them
            Ui.Answer<DialogChooseItems>(d =>
            {
                CheckedListBox items = (CheckedListBox)Ui.Field(d, "checkedListBoxItems");
                for (int i = 0; i < items.Items.Count; i++)
                    items.SetItemChecked(i, true);
                Ui.Click(d, "buttonOK");
            });
            // The node-select button opens the choice of scenarios answered above.
            Ui.Call(form, "toolBarPlan_ButtonClick", null, new ToolBarButtonClickEventArgs((ToolBarButton)Ui.Field(form, "toolBarButtonNodeSelect")));
            Assert.Equal(5, arrows.Count);

            View("1 1 1 1 1", "1 1 1 1 2"); // redraws the open window
            // The same list is filled again when the view changes: two scenarios give two arrows.
            Assert.Equal(new[] { 0, 1 }, arrows.Cast<int>());
        }

        [Fact]
        public void ScenariosWithArrowsDrawTheVariablesAfterOneWithNoHypothesis()
        {
            // Regulation moves to a new domain after a variable with no hypothesis yet: the chart keeps its five rows
            Label legend = (Label)Ui.Field(Launch<GraphAdaptatorScenariosGDI>().FormGraph, "label1");
            int top = legend.Top;
            DialogDomain domain = new DialogDomain(_project);
            ((Control)Ui.Field(domain, "textBoxShortLabel")).Text = "SOC";
            ((Control)Ui.Field(domain, "textBoxLongLabel")).Text = "Society";
            Ui.Click(domain, "buttonOK");
            DataTests.AddVariable(_project, "Society", "SHA", "Sharing");
            DialogVariable regulation = new DialogVariable(_project, _project.VariableList[4]);
            ((ComboBox)Ui.Field(regulation, "comboBoxDomain")).Text = "Society";
            Ui.Click(regulation, "buttonOK");
            // The new domain lists the variable added to it before the one moved into it.
            Assert.Equal("SHA REG", string.Join(" ", _project.DomainList[3].VariableList.Cast<Variable>().Select(v => v.ShortLabel)));

            Launch<GraphAdaptatorScenariosGDI>();
            Assert.Equal(top, legend.Top);
        }

        [Fact]
        public void ProximityMatrix()
        {
            GraphAdaptatorDataGridProximities adaptator = Launch<GraphAdaptatorDataGridProximities>();
            View("1 1 1 1 1", "1 1 1 1 2", "2 2 2 3 2");
            DataTable table = Table(adaptator.FormGraph);
            // After its name, A's row holds itself (_), B with 4 hypotheses in common, and C with
            // none.
            Assert.Equal("_|4|0", string.Join("|", table.Rows[0].ItemArray.Skip(1)));
            // the table drawn for the clipboard shades every other row, the third and last one too
            using (Bitmap picture = new Bitmap(800, 800))
            using (Graphics g = Graphics.FromImage(picture))
            {
                Ui.Call(adaptator.FormGraph, "DrawTable", g, null, null);
                Size cell = (Size)Ui.Field(adaptator.FormGraph, "_rowNameSize"), header = (Size)Ui.Field(adaptator.FormGraph, "_colNameSize");
                // This point is 2 pixels inside the bottom-right corner of the third row's third
                // cell, clear of the lines.
                Assert.Equal(Color.LightYellow.ToArgb(), picture.GetPixel(cell.Width + 3 * header.Width - 2, header.Height + 3 * cell.Height - 2).ToArgb());
            }
            adaptator.SendToClipboard(); // draws the three columns, not the 50 first shown
            adaptator.FormGraph.SendToPrinter(null);
            FormGraph form = adaptator.FormGraph;
            adaptator.SendToWord(_project.CreateWordDocument(false)); // as the report does: the open window stays
            // SendToWord must not replace the open window.
            Assert.Same(form, adaptator.FormGraph);
        }

        [Fact]
        public void IndicatorsMatrix()
        {
            // proximities: A = 1 1 1 1 1 and B = 1 1 1 1 2 share 4 hypotheses, B and C = 2 2 2 3 2 share REG2, A and C none
            View("1 1 1 1 1", "1 1 1 1 2", "2 2 2 3 2");
            DataTable table = Table(Launch<GraphAdaptatorDataGridIndicators>().FormGraph);
            // CT: sum of the proximities; CM: scenarios differing by one variable at most; CX: scenarios sharing nothing
            Assert.Equal("4 1 1 2|5 1 0 1|1 0 1 ", string.Join("|", table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Skip(1)))));
        }

        [Fact]
        public void ProximityPlanAndEigenvalues()
        {
            // on a line, each one variable further (two, then five): A = 1 1 1 1 1, B = 1 1 1 1 2, E = 1 1 1 2 2, D = 2 2 2 2 2
            View("1 1 1 1 1", "1 1 1 1 2", "1 1 1 2 2", "2 2 2 2 2");
            Launch<GraphAdaptatorPlanProximities>();
            Matrix.MatrixDefault x = new DistanceAnalyse(_project.MatrixP, true).AnalyseDistance();
            // Axis 0 alone carries the line: 1, 1 and 3 between neighbours, and 5 from end to end.
            Assert.Equal(1, Math.Abs(x[0, 0] - x[1, 0]), 3);
            Assert.Equal(1, Math.Abs(x[2, 0] - x[1, 0]), 3);
            Assert.Equal(3, Math.Abs(x[3, 0] - x[2, 0]), 3);
            Assert.Equal(5, Math.Abs(x[3, 0] - x[0, 0]), 3);

            // four scenarios two variables apart two by two, one apart otherwise: eigenvalues 2, 2, 0 and -1,
            // whose inertia is shared among the positive ones
            View("1 1 1 1 1", "1 1 1 1 2", "1 1 1 2 1", "1 1 1 2 2");
            x = new DistanceAnalyse(_project.MatrixP, true).AnalyseDistance();
            // both axes take eigenvalue 2: the four make a square, whose diagonals (the pairs two variables apart) are as long
            Func<int, int, double> distance = (a, b) => Math.Sqrt(Math.Pow(x[a, 0] - x[b, 0], 2) + Math.Pow(x[a, 1] - x[b, 1], 2));
            Assert.Equal(distance(0, 3), distance(1, 2), 3);
            FormGraph plan = _project.GraphAdaptatorGetByType(typeof(GraphAdaptatorPlanProximities)).FormGraph;
            Ui.Call(plan, "buttonVP_Click", null, EventArgs.Empty);
            Ui.Call(plan, "buttonVP_Click", null, EventArgs.Empty); // the values shown again, not those the first window sorted away
            Form eigenValues = Array.Find(ProjectFileTests.MainWindow.MdiChildren, f => f.Text == XmlLabelHandler.GetMsg("EigenValues"));
            // Each row gives an eigenvalue, its share of 2 + 2 = 4 in percent, and the running
            // total.
            Assert.Equal("2 50 50|2 50 100|0 0 100", string.Join("|", Table((FormGraph)eigenValues).Rows.Cast<DataRow>().Take(3).Select(r => string.Join(" ", r.ItemArray.Skip(1)))));
            ((FormGraph)eigenValues).SendToWord(_project.CreateWordDocument(false)); // three columns, not one a scenario
        }

        [Fact]
        public void ProximityPlanSentToWordInHalvesThatFitThePage()
        {
            // 900 x 1200 pixels, on an A4 page of 642 x 971 inside its margins: a top and a bottom half of 900 x 600, on a landscape page
            FormGraph plan = Launch<GraphAdaptatorPlanProximities>().FormGraph;
            ((Panel)Ui.Field(plan, "graphPanel")).Size = new Size(900, 1200);
            DocumentEditor document = _project.CreateWordDocument(false);
            plan.SendToWord(document);
            string file = Path.Combine(Path.GetTempPath(), "morphol_plan.doc");
            document.SaveAs(file);
            // A page 642 pixels wide cannot hold 900, so the halves go on a landscape section.
            Assert.Contains("<div class=\"section landscape\">", File.ReadAllText(file));
        }

        [Fact]
        public void ProximityGraph()
        {
            View("1 1 1 1 1", "1 1 1 1 2", "2 2 2 3 2");
            GraphAdaptatorGraphProximities adaptator = Launch<GraphAdaptatorGraphProximities>();
            // Each viewed scenario gets one label.
            Assert.Equal(3, ((ArrayList)Ui.Field(adaptator.FormGraph, "_graphic2DList")).Count);

            // a percentage over 100 is refused, and the graph keeps its own
            Ui.Answer<Form>(message => message.DialogResult = DialogResult.OK);
            Ui.Call(adaptator.FormGraph, "PercentCalc", "150%");
            Assert.Equal(0.5F, adaptator.Percent);
        }

        [Fact]
        public void ProximityGraphDrawsTheLinkedLabelsTogether()
        {
            // at 50 %, of the arcs C-B (1 hypothesis in common) and A-B (4), A-B is kept: C, first, is not drawn
            View("2 2 2 3 2", "1 1 1 1 1", "1 1 1 1 2");
            FormGraph graph = Launch<GraphAdaptatorGraphProximities>().FormGraph;
            // Only A and B are placed.
            Assert.Equal(2, ((ArrayList)Ui.Field(graph, "_bestLabelDisposition")).Count);
            MethodInfo attraction = graph.GetType().GetMethod("ForceAttraction", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(PointF), typeof(int) }, null);
            // At a point away from B, A is pulled back, so the attraction is not zero.
            Assert.NotEqual(0F, (float)attraction.Invoke(graph, new object[] { new PointF(-100, -100), 0 })); // A, away from B
        }

        [Fact]
        public void ScenarioAnalysis()
        {
            ListView list = ((FormGraphListSimple)Launch<GraphAdaptatorScenarioAnalysis>().FormGraph).ListView;
            // the kept scenario and the viewed ones one variable away: 1 1 1 1 2, 1 1 1 2 1, 1 1 1 3 1, 1 2 1 1 1, 1 1 2 1 1, 2 1 1 1 1
            Assert.Equal("1 1 1 1 1 K P|2 3 5 7 13 25", list.Items[0].SubItems[1].Text + "|" + list.Items[0].SubItems[2].Text);
        }

        [Fact]
        public void SimulationThenExit()
        {
            global::Morphol.Morphol main = ProjectFileTests.MainWindow;
            Ui.Call(main, "LoadFile", _project.FileName);
            Project project = (Project)Ui.Field(main, "_project");
            ScenarioList preferences = project.PreferenceList;

            // simulate without Income: 3 x 2 x 2 x 2 = 24, 4 excluded, 4 preferred (VEH1, OIL1 and each AUT, REG)
            Ui.Answer<DialogSimulation>(d =>
            {
                CheckedListBox variables = (CheckedListBox)Ui.Field(d, "checkedListBoxVars");
                foreach (int i in new[] { 0, 1, 2, 4 })
                    variables.SetItemChecked(i, true);
                Ui.Click(d, "buttonOK");
            });
            Ui.Call(main, "menuItemSimulation_Click", null, EventArgs.Empty);
            // 24 - 4 = 20 scenarios are left.
            Assert.Equal(20, project.ScenarioList.Count);
            // With four variables now, each scenario has four numbers.
            Assert.Equal("1 1 1 1|1 1 1 2|1 2 1 1|1 2 1 2", string.Join("|", project.ScenarioList.GetPreferred().Cast<Scenario>()));
            Assert.False(((ToolBarButton)Ui.Field(main, "toolBarButtonFileSave")).Enabled); // no save of the simulated lists

            Ui.Call(main, "buttonEscapeSimulation_Click", null, EventArgs.Empty);
            // Leaving the simulation puts back the very lists held before it.
            Assert.Same(preferences, project.PreferenceList);
            Assert.Equal("1 1 1", project.ExclusionList.Count + " " + project.PreferenceList.Count + " " + project.KeptList.Count);
            // 72 - 12 = 60 scenarios with 12 preferred, as before the simulation.
            Assert.Equal(60, project.ScenarioList.Count);
            Assert.Equal(12, project.ScenarioList.NbPreferred());
            Assert.True(((ToolBarButton)Ui.Field(main, "toolBarButtonFileSave")).Enabled);
        }

        [Fact]
        public void ClosingInASimulationSavesTheProjectNotTheSimulation()
        {
            global::Morphol.Morphol main = ProjectFileTests.MainWindow;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "morphol_simulation.xml");
            // The project is saved to a temporary file so that the save at close leaves the data
            // file as it is.
            _project.SaveFile(file);
            // The project is renamed next, and the new name reaches the file only if the close
            // saves it.
            Ui.Call(main, "LoadFile", file);
            ((Project)Ui.Field(main, "_project")).ProjectName = "Mobility 2040";

            // simulate on Vehicles and Automation, then close and save the changes
            Ui.Answer<DialogSimulation>(d =>
            {
                CheckedListBox variables = (CheckedListBox)Ui.Field(d, "checkedListBoxVars");
                variables.SetItemChecked(0, true);
                variables.SetItemChecked(1, true);
                Ui.Click(d, "buttonOK");
            });
            Ui.Call(main, "menuItemSimulation_Click", null, EventArgs.Empty);
            Ui.Answer<DialogConfirmation>(d => d.DialogResult = DialogResult.Yes);
            Assert.True(main.FileCloseCurrentProject());

            Project saved = new Project(file, ProjectFileTests.MainWindow);
            // The file holds the new name and all five variables, not the two simulated.
            Assert.Equal("Mobility 2040|5", saved.ProjectName + "|" + saved.VariableList.Count);
        }

        [Fact]
        public void PersonalizeThenPlan()
        {
            Ui.Answer<DialogPersonalize>(p =>
            {
                Ui.Answer<DialogConfiguration>(c =>
                {
                    ((CheckBox)Ui.Field(c, "checkBoxPlanShowGrid")).Checked = false;
                    Ui.Click(c, "buttonOK");
                });
                Ui.Click(p, "buttonPlans");
                Ui.Click(p, "buttonClose");
            });
            new DialogPersonalize(_project).ShowDialog();
            try
            {
                Assert.False(((FormGraphPlan)Launch<GraphAdaptatorPlanProximities>().FormGraph).ShowGrid);
            }
            finally
            {
                // ShowGrid is static, so it is set back for the tests that follow.
                GraphAdaptatorPlan.ShowGrid = true;
            }
        }
    }
}
