using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.Elements;
using Morphol.GraphAdaptators;
using Xunit;

namespace Morphol.Tests
{
    public class DataTests
    {
        internal static Control Find(Control root, string name)
        {
            if (root.Name == name) return root;
            foreach (Control child in root.Controls)
            {
                Control found = Find(child, name);
                if (found != null) return found;
            }
            return null;
        }

        // What a click on the control does, without a display to click on
        internal static void Click(Control root, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find(root, name), new object[] { EventArgs.Empty });
        }

        // The window the main menu opens for an adaptator, not shown
        internal static Form Window(Project project, Type adaptatorType)
        {
            GraphAdaptator adaptator = project.GraphAdaptatorGetByType(adaptatorType);
            adaptator.ShowFormGraph = false;
            adaptator.UpdateData();
            return adaptator.FormGraph;
        }

        // Answers the question (a confirmation, a message) the action asks
        internal static void Answer(DialogResult answer, Action action)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal)
                    {
                        form.DialogResult = answer;
                        break;
                    }
            };
            timer.Start();
            action();
            timer.Stop();
        }

        static string Rows(Form list)
        {
            string rows = "";
            foreach (ListViewItem item in ((ListView)Find(list, "listView")).Items)
                rows += item.SubItems[1].Text + " ";
            return rows;
        }

        [Fact]
        public void DomainAddedInItsDialogShowsInTheOpenListAndIsSaved()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Window(project, typeof(GraphAdaptatorDomainList));
            Project.HasChanged = false;

            DialogDomain dialog = new DialogDomain(project);
            Find(dialog, "textBoxShortLabel").Text = "TEC";
            Find(dialog, "textBoxLongLabel").Text = "Technology";
            Click(dialog, "buttonOK");

            Assert.True(Project.HasChanged);
            Assert.Equal("ECO SOC ENV TEC ", Rows(list));
            string file = Path.Combine(Path.GetTempPath(), "morphol_domain.xml");
            project.SaveFile(file);
            Assert.Equal("Technology", new Project(file, ProjectFileTests.MainWindow).DomainList[3].LongLabel);
        }

        [Fact]
        public void SortingAListSortsTheProjectSoItsRowsStayTheProjects()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Window(project, typeof(GraphAdaptatorDomainList));
            Click(list, "buttonSort");

            Assert.Equal("ECO ENV SOC ", Rows(list));
            Assert.Equal("ENV", project.DomainList[1].ShortLabel);
            // the variables follow the order of their domains
            Assert.Equal("CLI", project.VariableList[2].ShortLabel);
        }

        [Fact]
        public void PreferenceDefinedInTheGridIsListedAndCounted()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form preferences = Window(project, typeof(GraphAdaptatorPreferenceList));
            Form grid = Window(project, typeof(GraphAdaptatorTabHypothesis));
            ToolBar modes = (ToolBar)Find(grid, "toolBar2");
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(modes, new object[] { new ToolBarButtonClickEventArgs(modes.Buttons[1]) });
            // what clicking the cells "Recession" and "Urban sprawl" selects
            System.Collections.ArrayList selected = (System.Collections.ArrayList)grid.GetType()
                .GetField("_preferenceListTemp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
            System.Collections.ArrayList variables = (System.Collections.ArrayList)grid.GetType()
                .GetField("_varSelectedList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
            selected.Add(project.VariableList[0].HypothesisList[2]);
            variables.Add("Growth");
            selected.Add(project.VariableList[3].HypothesisList[1]);
            variables.Add("Urbanisation");
            Click(grid, "buttonAdd");
            Click(grid, "buttonOk");

            Assert.Equal("GRO2;DEM2 GRO3;URB2 ", Rows(preferences));
            // {GRO3, URB2} leaves NRJ, DEM, CLI free: 3*4*3 = 36 more preferred scenarios
            Assert.Equal(27 + 36, project.ScenarioList.NbPreferred());
        }

        [Fact]
        public void ValidatingTheGridKeepsOtherHypothesesAndConstraints()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form grid = Window(project, typeof(GraphAdaptatorTabHypothesis));
            Click(grid, "buttonOk");

            Assert.Equal(17, project.HypothesisList.Count);
            Assert.True(project.VariableList[0].HypothesisList[3].IsOther);
            Assert.Equal(396, project.ScenarioList.Count);
            Assert.Equal("GRO2;DEM2", project.PreferenceList[0].HypothesisList.ToString());
        }

        [Fact]
        public void ConstraintDeletedFromItsListChangesTheScenarios()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Window(project, typeof(GraphAdaptatorPreferenceList));
            ListView view = (ListView)Find(list, "listView");
            list.Show();
            view.Items[0].Selected = true;
            Answer(DialogResult.Yes, () => Click(list, "buttonDelete"));

            Assert.Empty(project.PreferenceList);
            Assert.Empty(view.Items);
            Assert.Equal(0, project.ScenarioList.NbPreferred());
        }

        [Fact]
        public void ProbabilitiesSetInTheirDialogSumToOne()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Variable demography = project.VariableList[2];
            Click(new DialogProbability(project, demography), "buttonOK");

            float sum = 0;
            foreach (Hypothesis h in demography.HypothesisList)
                sum += h.Probability;
            Assert.Equal(1f, sum, 4);
            Assert.Equal(0.25f, demography.HypothesisList[0].Probability, 2);
        }

        [Fact]
        public void ParticipantsImportInTheListsColumnOrder()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Window(project, typeof(GraphAdaptatorUserList));
            Delegate fromExcel = (Delegate)typeof(global::Morphol.FormGraphs.FormGraphListAdvanced)
                .GetField("_fromExcel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
            fromExcel.DynamicInvoke(new object[] { new string[] { "Anna Schmidt", "ASC", "Economist", "Professor", "University", "1 Main St", "0123", "anna@example.org", "Guest" } });

            User anna = project.UserList.Get(2);
            Assert.Equal(new string[] { "Anna Schmidt", "ASC", "Economist", "Professor", "University", "1 Main St", "0123", "anna@example.org", "Guest" }, anna.ToArray());
            Assert.Equal("anna@example.org", anna.EMail);
        }

        [Fact]
        public void GeneralSummaryIsSavedWithTheProject()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            DialogGeneralSummary dialog = new DialogGeneralSummary(project);
            Find(dialog, "textBoxAbstract").Text = "Two scenarios kept.";
            Click(dialog, "buttonOk");

            string file = Path.Combine(Path.GetTempPath(), "morphol_summary.xml");
            project.SaveFile(file);
            Assert.Equal("Two scenarios kept.", new Project(file, ProjectFileTests.MainWindow).Abstract);
        }
    }
}
