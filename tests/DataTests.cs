/*
 * xUnit tests that drive the data dialogs, list windows and hypotheses grid by setting their
 * private controls and calling their handlers through Ui, then check the project, the open lists
 * and any saved file. Most tests open a sample project (energy.xml or mobility.xml), fill in a
 * dialog, click its button and compare row texts or short labels. Rows and Labels join those
 * texts, each followed by a space. AddVariable, Mode and Numbers replay a user's steps on
 * DialogVariable and on the grid. The saving tests write to the temp folder and load the file
 * again as a new Project, which shows that the change persists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Takes the second column of each row of the window's listView, each followed by a space,
        /// so every expected string ends with a space.
        /// </summary>
        static string Rows(Form list)
        {
            string rows = "";
            foreach (ListViewItem item in ((ListView)Ui.Field(list, "listView")).Items)
                rows += item.SubItems[1].Text + " ";
            return rows;
        }

        /// <summary>
        /// Each ShortLabel followed by a space; for example, the three domains of energy.xml give
        /// "ECO SOC ENV ".
        /// </summary>
        static string Labels(System.Collections.IEnumerable elements)
        {
            string labels = "";
            foreach (Element e in elements)
                labels += e.ShortLabel + " ";
            return labels;
        }

        // Data > Variables > Add, filled in and validated
        internal static void AddVariable(Project project, string domain, string shortLabel, string longLabel)
        {
            DialogVariable dialog = new DialogVariable(project);
            ((ComboBox)Ui.Field(dialog, "comboBoxDomain")).Text = domain;
            ((Control)Ui.Field(dialog, "textBoxShortLabel")).Text = shortLabel;
            ((Control)Ui.Field(dialog, "textBoxLongLabel")).Text = longLabel;
            Ui.Click(dialog, "buttonOK");
        }

        // a click on a mode button of the hypotheses grid: 0 hypotheses, 1 preferences, 2 exclusions, 3 kept
        static void Mode(Form grid, int button)
        {
            ToolBar modes = (ToolBar)Ui.Field(grid, "toolBar2");
            // ToolBar has no public way to click a button, so its protected OnButtonClick is
            // invoked by reflection with the chosen button.
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(modes, new object[] { new ToolBarButtonClickEventArgs(modes.Buttons[button]) });
        }

        // the grid's display settings, numbers chosen for the labels of the combo boxes named
        static void Numbers(Form grid, params string[] labels)
        {
            // The handler for DialogGDIView is registered before ConfigTab runs. It sets each
            // named combo box to the label of "Num" and then clicks OK.
            Ui.Answer<DialogGDIView>(d =>
            {
                foreach (string label in labels)
                    ((ComboBox)Ui.Field(d, label)).SelectedItem = XmlLabelHandler.GetMsg("Num");
                Ui.Click(d, "buttonOk");
            });
            Ui.Call(grid, "ConfigTab");
        }

        [Fact]
        public void DomainAddedInItsDialogShowsInTheOpenListAndIsSaved()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Ui.Window(project, typeof(GraphAdaptatorDomainList));
            // Reset here so that the assertion below shows the dialog itself marked the project as
            // changed; HasChanged is static, so all projects share it.
            Project.HasChanged = false;

            DialogDomain dialog = new DialogDomain(project);
            ((Control)Ui.Field(dialog, "textBoxShortLabel")).Text = "TEC";
            ((Control)Ui.Field(dialog, "textBoxLongLabel")).Text = "Technology";
            Ui.Click(dialog, "buttonOK");

            Assert.True(Project.HasChanged);
            // The list was opened before the domain was added, yet it shows TEC as its fourth row.
            Assert.Equal("ECO SOC ENV TEC ", Rows(list));
            string file = Path.Combine(Path.GetTempPath(), "morphol_domain.xml");
            project.SaveFile(file);
            // In the reloaded file, index 3 holds the added domain, after ECO, SOC and ENV.
            Assert.Equal("Technology", new Project(file, ProjectFileTests.MainWindow).DomainList[3].LongLabel);
        }

        [Fact]
        public void SortingAListSortsTheProjectSoItsRowsStayTheProjects()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form list = Ui.Window(project, typeof(GraphAdaptatorDomainList));
            Ui.Click(list, "buttonSort");

            // Rows are sorted by short label, and index 1 of the project's own list is ENV as
            // well.
            Assert.Equal("ECO ENV SOC ", Rows(list));
            Assert.Equal("ENV", project.DomainList[1].ShortLabel);
            // the variables follow the order of their domains
            Assert.Equal("CLI", project.VariableList[2].ShortLabel);
        }

        [Fact]
        public void SortingTheDomainsKeepsAVariableWhoseDomainIsNotInTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "morphol_nodomain.xml");
            // Every variable whose domain is written as ENV now names ENX, which no domain of the
            // file has.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "energy.xml")).Replace("<domainShortLabel>ENV<", "<domainShortLabel>ENX<"));
            Project project = new Project(file, ProjectFileTests.MainWindow);
            Ui.Click(Ui.Window(project, typeof(GraphAdaptatorDomainList)), "buttonSort");
            Assert.Equal("GRO NRJ DEM URB CLI ", Labels(project.VariableList));
        }

        [Fact]
        public void PreferenceDefinedInTheGridIsListedAndCounted()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form preferences = Ui.Window(project, typeof(GraphAdaptatorPreferenceList));
            Form grid = Ui.Window(project, typeof(GraphAdaptatorTabHypothesis));
            Mode(grid, 1);
            // what clicking the cells "Recession" and "Urban sprawl" selects
            System.Collections.ArrayList selected = (System.Collections.ArrayList)Ui.Field(grid, "_hypSelectedList");
            System.Collections.ArrayList variables = (System.Collections.ArrayList)Ui.Field(grid, "_varSelectedList");
            // Index 2 of Growth is GRO3 (its labels are GRO1 GRO2 GRO3 Other) and index 1 of
            // variable 3 is URB2, so the added row is GRO3;URB2.
            selected.Add(project.VariableList[0].HypothesisList[2]);
            variables.Add("Growth");
            selected.Add(project.VariableList[3].HypothesisList[1]);
            variables.Add("Urbanisation");
            Ui.Click(grid, "buttonAdd");
            Ui.Click(grid, "buttonOk");

            // GRO2;DEM2 is the preference already in the file, and the new one follows it.
            Assert.Equal("GRO2;DEM2 GRO3;URB2 ", Rows(preferences));
            // {GRO3, URB2} leaves NRJ, DEM, CLI free: 3*4*3 = 36 more preferred scenarios
            Assert.Equal(27 + 36, project.ScenarioList.NbPreferred());
        }

        [Fact]
        public void PreferencePickedAmongNumbersIsListed()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form grid = Ui.Window(project, typeof(GraphAdaptatorTabHypothesis));
            grid.Show();
            Mode(grid, 1);
            Numbers(grid, "comboBoxVariableLabel", "comboBoxHypothesisLabel");
            // clicks on "3" of Growth (Recession) and on "2" of Demography (Stable population)
            DataGrid cells = (DataGrid)Ui.Field(grid, "dataGrid");
            Assert.Equal("3", cells[0, 4]);
            foreach (Rectangle cell in new[] { cells.GetCellBounds(0, 4), cells.GetCellBounds(2, 3) })
            {
                // The event below carries the point 0,0, so the cursor is placed 5 pixels inside
                // each cell before the handler runs.
                Cursor.Position = cells.PointToScreen(new Point(cell.X + 5, cell.Y + 5));
                Ui.Call(grid, "dataGrid_MouseDown", cells, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
            Ui.Click(grid, "buttonAdd");

            // " 1:3 3:2" reads variable 1, hypothesis 3 and variable 3, hypothesis 2, which are
            // GRO3 and DEM2; index 1 is used because index 0 holds the file's GRO2;DEM2.
            Assert.Contains(" 1:3 3:2", ((ComboBox)Ui.Field(grid, "comboBoxListConstraints")).Items.Cast<string>());
            Assert.Equal("GRO3;DEM2", project.PreferenceList[1].HypothesisList.ToString());
            grid.Close();
        }

        [Fact]
        public void NumbersShownInTheGridLeaveTheHypothesesAsTheyAre()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form grid = Ui.Window(project, typeof(GraphAdaptatorTabHypothesis));
            Mode(grid, 1);
            Numbers(grid, "comboBoxHypothesisLabel");
            // With numbers shown, this cell holds 3 instead of a label, the cell that
            // PreferencePickedAmongNumbersIsListed reads through the grid.
            Assert.Equal("3", ((System.Data.DataTable)Ui.Field(grid, "_dataTable")).Rows[0][4]);
            Assert.Equal(0, Ui.Boxes(() => Ui.Click(grid, "buttonOk")));

            // The labels and the 396 scenarios match those of a plain validation in the next test,
            // so the numbers changed only the display.
            Assert.Equal("GRO1 GRO2 GRO3 Other (GRO) ", Labels(project.VariableList[0].HypothesisList));
            Assert.Equal(396, project.ScenarioList.Count);
        }

        [Fact]
        public void ValidatingTheGridKeepsOtherHypothesesAndConstraints()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Form grid = Ui.Window(project, typeof(GraphAdaptatorTabHypothesis));
            // Clicking OK with nothing changed must keep the hypotheses, the Other flag, the
            // scenarios and the first preference.
            Ui.Click(grid, "buttonOk");

            Assert.Equal(17, project.HypothesisList.Count);
            Assert.True(project.VariableList[0].HypothesisList[3].IsOther);
            Assert.Equal(396, project.ScenarioList.Count);
            Assert.Equal("GRO2;DEM2", project.PreferenceList[0].HypothesisList.ToString());
        }

        [Fact]
        public void VariableWithNoHypothesisYetLeavesNoScenarioAndReopens()
        {
            // mobility.xml uses no "Other": a new variable has no hypothesis until the grid gives it some
            Project project = ProjectFileTests.Open("mobility.xml");
            AddVariable(project, "Technology", "SHA", "Sharing");
            DialogDomain domain = new DialogDomain(project);
            ((Control)Ui.Field(domain, "textBoxShortLabel")).Text = "SOC";
            ((Control)Ui.Field(domain, "textBoxLongLabel")).Text = "Society";
            Ui.Click(domain, "buttonOK");

            // SHA has no hypothesis, so no scenario can give it one and the list is empty.
            Assert.Empty(project.ScenarioList);
            string file = Path.Combine(Path.GetTempPath(), "morphol_nohypothesis.xml");
            project.SaveFile(file);
            // The five variables of mobility.xml plus SHA, which shows that a variable without
            // hypotheses is saved and read back.
            Assert.Equal(6, new Project(file, ProjectFileTests.MainWindow).VariableList.Count);
        }

        [Fact]
        public void DeletedOrRefusedVariableLeavesItsDomain()
        {
            Project project = ProjectFileTests.Open("mobility.xml");
            Domain policy = project.DomainList[2];
            // VEH already exists: refused, with one error box
            Ui.Answer<Form>(box => box.Close());
            AddVariable(project, "Policy", "VEH", "Vehicle rules");
            Assert.Equal("REG ", Labels(policy.VariableList));

            // TAX, added with no hypothesis yet, then deleted from the list of variables
            AddVariable(project, "Policy", "TAX", "Fuel tax");
            Assert.Equal("REG TAX ", Labels(policy.VariableList));
            Form list = Ui.Window(project, typeof(GraphAdaptatorVariableList));
            list.Show();
            ((ListView)Ui.Field(list, "listView")).Items[5].Selected = true;
            Ui.Answer<DialogConfirmation>(d => d.DialogResult = DialogResult.Yes);
            Ui.Click(list, "buttonDelete");
            list.Close();
            Assert.Equal(5, project.VariableList.Count);
            Assert.Equal("REG ", Labels(policy.VariableList));
        }

        [Fact]
        public void VariableOfAFullDomainIsEditedButNoThirteenthJoinsIt()
        {
            // Policy holds REG and eleven more: twelve, the most a domain takes
            Project project = ProjectFileTests.Open("mobility.xml");
            for (int i = 1; i <= 11; i++)
                AddVariable(project, "Policy", "P" + i, "Policy " + i);
            Variable regulation = project.VariableList.Get(project.VariableList.GetByShortLabel("REG"));
            Ui.Answer<Form>(box => box.Close());
            DialogVariable dialog = new DialogVariable(project, regulation);
            ((Control)Ui.Field(dialog, "textBoxLongLabel")).Text = "Rules";
            Ui.Click(dialog, "buttonOK");
            Assert.Equal("Rules", regulation.LongLabel);

            // a thirteenth is refused, with one box
            AddVariable(project, "Policy", "P12", "Policy 12");
            // The count is still twelve, so P12 did not join the domain.
            Assert.Equal(12, regulation.Domain.VariableList.Count);
        }

        [Fact]
        public void AutomaticNamesPastNineHaveTwoDigits()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            DialogAutoCreate dialog = new DialogAutoCreate(project, project.DomainList, typeof(Domain),
                XmlLabelHandler.GetMsg("Domain"), XmlLabelHandler.GetMsg("DomAbbreviation"), XmlLabelHandler.GetMsg("Domain"));
            ((NumericUpDown)Ui.Field(dialog, "numericUpDown")).Value = 9;
            Ui.Click(dialog, "buttonOK");
            // Nine new domains follow the three of the file, so they are numbered 4 to 12, from
            // DOM04 to DOM12.
            Assert.Equal("ECO SOC ENV DOM04 DOM05 DOM06 DOM07 DOM08 DOM09 DOM10 DOM11 DOM12 ", Labels(project.DomainList));
        }

        [Fact]
        public void ProbabilitiesSetInTheirDialogSumToOne()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            Variable demography = project.VariableList[2];
            // OK is clicked with the dialog's values as they come; the probabilities must then add
            // to 1 within 4 decimals, and the first must be 0.25 within 2.
            Ui.Click(new DialogProbability(project, demography), "buttonOK");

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
            Form list = Ui.Window(project, typeof(GraphAdaptatorUserList));
            Delegate fromExcel = (Delegate)Ui.Field(list, "_fromExcel");
            // The row is wrapped in an object array, so DynamicInvoke passes the nine strings as
            // one string[] argument rather than as nine arguments.
            fromExcel.DynamicInvoke(new object[] { new string[] { "Anna Schmidt", "ASC", "Economist", "Professor", "University", "1 Main St", "0123", "anna@example.org", "Guest" } });

            // The participant is read back at index 2 with the same nine fields in the same order,
            // and its EMail is the eighth field.
            User anna = project.UserList.Get(2);
            Assert.Equal(new string[] { "Anna Schmidt", "ASC", "Economist", "Professor", "University", "1 Main St", "0123", "anna@example.org", "Guest" }, anna.ToArray());
            Assert.Equal("anna@example.org", anna.EMail);
        }

        [Fact]
        public void GeneralSummaryIsSavedWithTheProject()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            DialogGeneralSummary dialog = new DialogGeneralSummary(project);
            ((Control)Ui.Field(dialog, "textBoxAbstract")).Text = "Two scenarios kept.";
            Ui.Click(dialog, "buttonOk");

            string file = Path.Combine(Path.GetTempPath(), "morphol_summary.xml");
            project.SaveFile(file);
            Assert.Equal("Two scenarios kept.", new Project(file, ProjectFileTests.MainWindow).Abstract);
        }
    }
}
