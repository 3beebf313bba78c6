/*
 * Round-trips cells through ExcelDocumentEditor.DocumentEditor. Values exported at a column and
 * row offset are saved, reopened, located with GetPossibleRectangle and read back with
 * ImportFromExcel. The column-letter conversion is checked on its own. In the rectangle, X and Y
 * are the first filled column and row, zero-based, so a single filled cell gives width and height
 * zero.
 */
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Morphol.Tests
{
    public class ExcelDocumentEditorTests
    {
        [Fact]
        public void ExportedCellsComeBackAfterSaveAndReopen()
        {
            string file = Path.Combine(Path.GetTempPath(), "morphol_excel_test.xls");
            ExcelDocumentEditor.DocumentEditor editor = new ExcelDocumentEditor.DocumentEditor();
            editor.New(false);
            editor.ExportToExcel(new object[,] { { "ECO", "Economy" }, { "SOC", "Society" } }, 1, 2);
            editor.SaveAs(file);
            editor.Close();

            ExcelDocumentEditor.DocumentEditor reader = new ExcelDocumentEditor.DocumentEditor();
            reader.Open(false, file);
            System.Drawing.Rectangle rect = reader.GetPossibleRectangle();
            // the rectangle's Right and Bottom are the last filled column and row
            Assert.Equal(new System.Drawing.Rectangle(1, 2, 1, 1), rect);
            // The end arguments are one past the last filled column and row: for the rectangle (1,
            // 2, 1, 1) they are 3 and 4, which covers the 2 by 2 block.
            object[,] cells = reader.ImportFromExcel(rect.X, rect.Y, rect.Right + 1, rect.Bottom + 1);
            reader.Close();
            // The imported array is indexed the other way round from the exported one: the
            // export's [0, 1], Economy, comes back as [1, 0].
            Assert.Equal("ECO", cells[0, 0]);
            Assert.Equal("Economy", cells[1, 0]);
            Assert.Equal("SOC", cells[0, 1]);
            Assert.Equal("Society", cells[1, 1]);
        }

        [Fact]
        public void BothScansEndAtTheSheetsCapacity()
        {
            ExcelDocumentEditor.DocumentEditor editor = new ExcelDocumentEditor.DocumentEditor();
            editor.New(false);
            // Each scan runs on a task with a 20 second limit, so a scan that never reaches its
            // end fails the test instead of hanging it.
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;
            // an empty sheet: nothing to import
            Assert.True(Task.Run(() => rect = editor.GetPossibleRectangle()).Wait(20000));
            Assert.Null(editor.ImportFromExcel(rect.X, rect.Y, rect.Right + 1, rect.Bottom + 1));
            // C1 lies right of the diagonal, which the second scan looks at
            editor.ExportToExcel(new object[,] { { "C1" } }, 2, 0);
            Assert.True(Task.Run(() => rect = editor.GetPossibleRectangle()).Wait(20000));
            editor.Close();
            // Column 2, row 0 is C1 when counted from zero.
            Assert.Equal(new System.Drawing.Rectangle(2, 0, 0, 0), rect);
        }

        [Fact]
        public void AListViewItemWithoutItsLastSubitemsIsExported()
        {
            System.Windows.Forms.ListView listView = new System.Windows.Forms.ListView();
            listView.Columns.Add("Short label");
            listView.Columns.Add("Description");
            listView.Items.Add("ECO");
            ExcelDocumentEditor.DocumentEditor editor = new ExcelDocumentEditor.DocumentEditor();
            editor.New(false);
            // The column headers are written before the item, and the item has no Description
            // subitem, so the Description cell of its line stays null.
            editor.ExportToExcel(listView, 0, 0);
            object[,] cells = editor.ImportFromExcel(0, 0, 2, 2);
            editor.Close();
            Assert.Equal("Description", cells[1, 0]);
            Assert.Equal("ECO", cells[0, 1]);
            Assert.Null(cells[1, 1]);
        }

        [Fact]
        public void ColumnLettersPastYZAreZAToZZ()
        {
            // Counting from zero, 26 is AA, so 676 = 26 + 25 × 26 starts the Z run, and 701, the
            // last two-letter column, is ZZ.
            Assert.Equal("ZA", ExcelDocumentEditor.DocumentEditor.IntToExcelColumn(676));
            Assert.Equal("ZZ", ExcelDocumentEditor.DocumentEditor.IntToExcelColumn(701));
        }
    }
}
