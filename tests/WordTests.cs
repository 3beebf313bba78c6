/*
 * Checks the Word output from the energy.xml project by going through the app's own windows. One
 * test drives the report dialog's private methods, one sends a variable list window to a document,
 * and one checks how style calls behave. Each test saves or reads the result as text and searches
 * its markup.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.GraphAdaptators;
using WordDocumentEditor;
using Xunit;

namespace Morphol.Tests
{
    public class WordTests
    {
        static string Saved(DocumentEditor document)
        {
            // A fresh name per call keeps runs from reading each other's files; the saved document
            // is then searched as plain text.
            string file = Path.Combine(Path.GetTempPath(), "morphol_word_" + Guid.NewGuid().ToString("N") + ".doc");
            document.SaveAs(file);
            return File.ReadAllText(file);
        }

        [Fact]
        public void ReportHoldsTheProjectsDomainsVariablesAndHypotheses()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            DialogGenerateReport dialog = new DialogGenerateReport(project, false);
            string file = Path.Combine(Path.GetTempPath(), "morphol_report.doc");
            // Deleting any earlier report ensures that the text read below comes from this run
            // only.
            File.Delete(file);
            // The report is written to this path, set straight into the dialog's private field.
            typeof(DialogGenerateReport).GetField("_filename", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dialog, file);
            Ui.Call(dialog, "GetCheckedData", Ui.Field(dialog, "checkedListBoxData"));
            // the data chapters only; the report ends with a message, answered
            Ui.Answer<Form>(message => message.DialogResult = DialogResult.OK);
            Ui.Call(dialog, "GenerateWordReport");

            string report = File.ReadAllText(file);
            foreach (string name in new string[] { "Economy", "Society", "Environment", "Energy price", "Climate", "Recession", "Strong warming", "Urban sprawl" })
                Assert.Contains(name, report);
        }

        [Fact]
        public void ListSentToWordHoldsItsRows()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            // The list window comes back unshown, with its data already updated by Ui.Window.
            global::Morphol.FormGraphs.FormGraph list = (global::Morphol.FormGraphs.FormGraph)Ui.Window(project, typeof(GraphAdaptatorVariableList));
            DocumentEditor document = project.CreateWordDocument(false);
            list.SendToWord(document);

            string text = Saved(document);
            Assert.Contains("<td class=\"Morphol Table Block Text\">Energy price</td>", text);
            // The header text comes from the label handler, so the assertion matches whichever
            // labels are loaded.
            Assert.Contains("<td class=\"Morphol Table Header\">" + XmlLabelHandler.GetMsg("Domain") + "</td>", text);
        }

        [Fact]
        public void StyleCallsFailOnAMissingStyleAndTheReportFallsBack()
        {
            Project project = ProjectFileTests.Open("energy.xml");
            DocumentEditor document = project.CreateWordDocument(false);
            // A new document has no "TM 1" style, so setting its size throws.
            Assert.ThrowsAny<Exception>(() => document.SetStyleSize("TM 1", 10));

            // After SetFineTOC, the table of contents added next carries the "TOC 2" style in the
            // saved text.
            new DialogGenerateReport(project, false).SetFineTOC(document);
            document.AddTOC();
            Assert.Contains("TOC 2", Saved(document));
        }
    }
}
