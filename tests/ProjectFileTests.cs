/*
 * Loads sample projects from the data folder beside the test assembly and checks saving, scenario
 * building and the main window's Save As and close commands. Describe flattens a project's name,
 * domains, variables, hypotheses, users and constraint lists into text, so two projects compare as
 * equal strings. Most counts come from energy.xml. Constraint builds extra exclusions and
 * preferences from hypothesis short labels, and BuildScenarios is called after each change to
 * those lists, before the counts are read.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Morphol;
using Morphol.ElementLists;
using Morphol.Elements;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Morphol.Tests
{
    /// <summary>
    /// Parallel runs are off for the whole assembly, so no two tests use MainWindow or the static
    /// Project.HasChanged at the same time.
    /// </summary>
    public class ProjectFileTests
    {
        // The main window the program gives every project (it loads the labels).
        internal static global::Morphol.Morphol MainWindow = new global::Morphol.Morphol();

        internal static Project Open(string name)
        {
            return new Project(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", name), MainWindow);
        }

        static string Describe(Project p)
        {
            // Each element becomes one line tagged D, V, H, U, E, P or K. Hypotheses also give
            // their probability, variable index and Other flag, so a value lost in the save shows
            // up as a differing line.
            string s = p.ProjectName + "|" + p.UseOther + "|" + p.Abstract + "\n";
            foreach (Domain d in p.DomainList) s += "D " + string.Join(",", d.ToArray()) + "\n";
            foreach (Variable v in p.VariableList) s += "V " + string.Join(",", v.ToArray()) + " #" + v.Index + "\n";
            foreach (Hypothesis h in p.HypothesisList) s += "H " + h.ShortLabel + "," + h.LongLabel + "," + h.VariableShortLabel + "," + h.Probability + "," + h.IndexVar + "," + h.IsOther + "\n";
            foreach (User u in p.UserList) s += "U " + string.Join(",", u.ToArray()) + "\n";
            foreach (Scenario c in p.ExclusionList) s += "E " + c.HypothesisList + "\n";
            foreach (Scenario c in p.PreferenceList) s += "P " + c.HypothesisList + "\n";
            foreach (Scenario c in p.KeptList) s += "K " + c.HypothesisList + "\n";
            return s;
        }

        [Fact]
        public void SavedProjectReopensIdentical()
        {
            Project project = Open("energy.xml");
            string before = Describe(project);
            string file = Path.Combine(Path.GetTempPath(), "morphol_roundtrip.xml");
            project.SaveFile(file);

            // Saving must leave the project in memory as it was, and the reopened copy must match
            // it too.
            Assert.Equal(before, Describe(project));
            Assert.Equal(before, Describe(new Project(file, MainWindow)));
            // The Other hypothesis of NRJ with its probability 0.2, and a user's empty fields,
            // have to survive the round trip.
            Assert.Contains("H Other (NRJ),Other (Energy price),NRJ,0.2", before);
            Assert.Contains("U Jane Dupont,JDU,Facilitator,,Example Lab,,,jane@example.org,", before);
        }

        [Fact]
        public void ScenariosFollowExclusionsPreferencesAndKept()
        {
            // 5 variables of 3, 2, 3, 2, 2 hypotheses and an "Other" each: 4*3*4*3*3 = 432 combinations;
            // the exclusion {GRO1, NRJ1} removes 4*3*3 = 36, the preference {GRO2, DEM2} fixes 2 of them: 3*3*3 = 27
            Project project = Open("energy.xml");
            Assert.Equal(432, project.TotalScenarios);
            Assert.Equal(396, project.ScenarioList.Count);
            Assert.Equal(27, project.ScenarioList.NbPreferred());
            Assert.True(project.ScenarioList[0].IsKept);

            // the very first combination (GRO1 NRJ1 ...) is excluded, with nothing kept or preferred before it
            project.PreferenceList.Clear();
            project.KeptList.Clear();
            project.BuildScenarios();
            Assert.Equal(396, project.ScenarioList.Count);
            Assert.Equal(0, project.ScenarioList.NbPreferred());
            // With no kept or preferred scenarios, the list starts at the first combination not
            // excluded: 1 1 1 1 1 is gone, so 1 2 1 1 1 leads.
            Assert.Equal("1 2 1 1 1", project.ScenarioList[0].ToString());
        }

        [Fact]
        public void FailedSaveAsKeepsTheProjectOpenAndChanged()
        {
            global::Morphol.Morphol main = MainWindow;
            Ui.Call(main, "LoadFile", Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "energy.xml"));
            Project project = (Project)Ui.Field(main, "_project");
            Project.HasChanged = true;
            SaveFileDialog dialog = (SaveFileDialog)Ui.Field(main, "saveFileDialog");
            // A file under /proc cannot be created, so the Save As fails, and the error form that
            // follows is closed.
            Ui.Answer<Form>(form =>
            {
                ((ComboBox)Ui.Field(dialog, "fileNameComboBox")).Text = "/proc/morphol.xml";
                Ui.Answer<Form>(error => error.Close());
                Ui.Click(dialog, "openSaveButton");
            });
            main.FileSaveProjectAs();

            // After the failure, the same project stays loaded, still marked changed and still
            // named after energy.xml.
            Assert.Same(project, Ui.Field(main, "_project"));
            Assert.True(Project.HasChanged);
            Assert.EndsWith("energy.xml", project.FileName);
        }

        [Fact]
        public void CancelledSaveAsOnCloseKeepsTheNewProject()
        {
            global::Morphol.Morphol main = MainWindow;
            // The flag is static, so it is cleared first; the check at the end then reflects only
            // this test.
            Project.HasChanged = false;
            Ui.Answer<DialogProjectName>(d =>
            {
                ((Control)Ui.Field(d, "textBoxName")).Text = "Trial";
                Ui.Click(d, "buttonOk");
            });
            Project project = main.FileNewProject();
            // "save the changes?" Yes, then the Save As dialog is cancelled
            SaveFileDialog dialog = (SaveFileDialog)Ui.Field(main, "saveFileDialog");
            Ui.Answer<DialogConfirmation>(d =>
            {
                d.DialogResult = DialogResult.Yes;
                Ui.Answer<Form>(form => Ui.Click(dialog, "cancelButton"));
            });

            // Closing reports false when the Save As is cancelled, and the unsaved project stays
            // loaded and marked changed.
            Assert.False(main.FileCloseCurrentProject());
            Assert.Same(project, Ui.Field(main, "_project"));
            Assert.True(Project.HasChanged);
        }

        /// <summary>
        /// Builds a constraint scenario from hypotheses looked up by short label, in the order
        /// given.
        /// </summary>
        static Scenario Constraint(Project project, params string[] hypotheses)
        {
            HypothesisList list = new HypothesisList();
            foreach (string h in hypotheses)
                list.Add(project.HypothesisList.Get(project.HypothesisList.GetByShortLabel(h)));
            return new Scenario(list);
        }

        [Fact]
        public void PreferredScenariosHoldNoExclusion()
        {
            // {NRJ2, DEM2} excludes 4*3*3 = 36 more, 9 of them among the 27 of the preference {GRO2, DEM2}
            Project project = Open("energy.xml");
            project.ExclusionList.Add(Constraint(project, "NRJ2", "DEM2"));
            project.BuildScenarios();
            Assert.Equal(432 - 36 - 36, project.ScenarioList.Count);
            Assert.Equal(18, project.ScenarioList.NbPreferred());
            // GRO2 NRJ2 DEM2 is both preferred and excluded, and none of its scenarios remain.
            Assert.DoesNotContain(project.ScenarioList.Cast<Scenario>(), s => s.ToString().StartsWith("2 2 2 "));
        }

        [Fact]
        public void OverlappingExclusionsLeaveEveryOtherScenario()
        {
            // {DEM3, URB1} excludes 4*3*3 = 36, 3 of them (GRO1 NRJ1 DEM3 URB1 *) already excluded by {GRO1, NRJ1}
            Project project = Open("energy.xml");
            project.ExclusionList.Add(Constraint(project, "DEM3", "URB1"));
            project.BuildScenarios();
            // The 3 scenarios counted by both exclusions are added back, leaving 363.
            Assert.Equal(432 - 36 - 36 + 3, project.ScenarioList.Count);
        }

        [Fact]
        public void PreferenceOfEveryVariableIsOnePreferredScenario()
        {
            Project project = Open("energy.xml");
            // Naming one hypothesis of every variable fixes a single combination. With GRO3, it
            // neither overlaps the {GRO2, DEM2} preference nor hits the {GRO1, NRJ1} exclusion, so
            // the preferred count rises by exactly one.
            project.PreferenceList.Add(Constraint(project, "GRO3", "NRJ2", "DEM3", "URB2", "CLI2"));
            project.BuildScenarios();
            Assert.Equal(396, project.ScenarioList.Count);
            Assert.Equal(27 + 1, project.ScenarioList.NbPreferred());
        }

        [Fact]
        public void PreferenceLeavingMoreCombinationsThanAnIntHoldsIsBuilt()
        {
            // 13 variables of 7 hypotheses and an "Other": the preference {V1H1, V2H1} leaves 8^11 = 2^33 combinations
            string xml = "<morphol><name>Big</name><useOther>True</useOther><domains><domain><shortLabel>D1</shortLabel><longLabel>D1</longLabel></domain><domain><shortLabel>D2</shortLabel><longLabel>D2</longLabel></domain></domains><variables>";
            // V1 to V7 go in domain D1 and V8 to V13 in D2; every one of the 13 gets hypotheses H1
            // to H7.
            for (int v = 1; v <= 13; v++)
                xml += "<variable><shortLabel>V" + v + "</shortLabel><longLabel>Variable " + v + "</longLabel><domainShortLabel>D" + (v <= 7 ? 1 : 2) + "</domainShortLabel></variable>";
            xml += "</variables><hypotheses>";
            for (int v = 1; v <= 13; v++)
                for (int h = 1; h <= 7; h++)
                    xml += "<hypothesis><shortLabel>V" + v + "H" + h + "</shortLabel><longLabel>Hypothesis " + v + "." + h + "</longLabel><variableShortLabel>V" + v + "</variableShortLabel></hypothesis>";
            xml += "</hypotheses><preferences><preference><hypothesis>V1H1</hypothesis><hypothesis>V2H1</hypothesis></preference></preferences></morphol>";
            string file = Path.Combine(Path.GetTempPath(), "morphol_big.xml");
            File.WriteAllText(file, xml);
            // The full space is 8^13 = 2^39 combinations; the preferred count checked is 5000.
            Assert.Equal(5000, new Project(file, MainWindow).ScenarioList.NbPreferred());
        }

        [Fact]
        public void UnknownLabelKeyGivesTheKey()
        {
            // Reading the static field runs ProjectFileTests' field initializer, so the window
            // exists before any label is looked up.
            System.GC.KeepAlive(MainWindow); // it loads the labels
            Assert.Equal("&File", XmlLabelHandler.GetMsg("Morphol.Menu.File"));
            // A key with no label comes back unchanged.
            Assert.Equal("No.Such.Key", XmlLabelHandler.GetMsg("No.Such.Key"));
        }
    }
}
