/*
 * Drives Word through COM interop to build a document from a template. The constructor starts
 * Word, and LoadTemplate creates and activates the document. The other methods then write at the
 * shared insertion point (_wordApp.Selection), or change the document's styles, sections and
 * tables. Methods that insert a table, a table of contents or a landscape block of pictures move
 * the insertion point to the end of the document afterwards, so later writes follow them. Output
 * ends with Print or SaveAs, then CloseWithoutSaving or Quit shuts Word down; every method that
 * uses _document needs LoadTemplate to have run first.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Word;
namespace WordDocumentEditor
{
    /// <summary>
    /// Word document made from the template and written at the insertion point (sibling of ExcelDocumentEditor.DocumentEditor)
    /// </summary>
    public class DocumentEditor
    {
        /// <summary>
        /// Word instance started by the constructor; only Quit (also reached through
        /// CloseWithoutSaving) shuts it down.
        /// </summary>
        protected Microsoft.Office.Interop.Word.Application _wordApp;
        /// <summary>
        /// Document built from the template; it stays null until LoadTemplate runs.
        /// </summary>
        protected Microsoft.Office.Interop.Word.Document _document;
        public DocumentEditor()
        {
            _wordApp = new Microsoft.Office.Interop.Word.Application();
        }
        public void LoadTemplate(string template, bool visible)
        {
            // Controls whether the Word window is shown while the document is being built.
            _wordApp.Visible = visible;
            object misValue = System.Reflection.Missing.Value;
            object templateName = template;
            object newTemplate = false;
            object documentVisible = true;
            // Adds a plain document (newTemplate is false) based on the template file, with Word's
            // default for the document-type argument. Activating it makes _wordApp.Selection point
            // into this document, which every writing method relies on.
            _document = _wordApp.Documents.Add(ref templateName, ref newTemplate, ref misValue, ref documentVisible);
            _document.Activate();
        }
        /// <summary>
        /// Printable area of a page (page less margins) in screen pixels, portrait or landscape
        /// </summary>
        public System.Drawing.Size GetDrawingZoneInPixels(bool landscape)
        {
            PageSetup pageSetup = _document.PageSetup;
            float width = pageSetup.PageWidth - pageSetup.LeftMargin - pageSetup.RightMargin;
            float height = pageSetup.PageHeight - pageSetup.TopMargin - pageSetup.BottomMargin;
            // The page sizes describe the document's current orientation, so width and height are
            // swapped when the requested one differs. Example: an A4 portrait page of about 595 x
            // 842 points with 72-point margins gives 451 x 698, and asking for landscape gives 698
            // x 451.
            if (landscape != (pageSetup.Orientation == WdOrientation.wdOrientLandscape))
            {
                float side = width;
                width = height;
                height = side;
            }
            // The flag passed to PointsToPixels tells whether the value is vertical, since
            // horizontal and vertical screen resolution may differ; the results are truncated to
            // whole pixels.
            object horizontal = false;
            object vertical = true;
            return new System.Drawing.Size((int)_wordApp.PointsToPixels(width, ref horizontal), (int)_wordApp.PointsToPixels(height, ref vertical));
        }
        public void SetTextStyle(string style)
        {
            object styleName = style;
            // Applies the style at the insertion point, so the text typed next takes it.
            _wordApp.Selection.set_Style(ref styleName);
        }
        public void SetBulleting(bool on)
        {
            object misValue = System.Reflection.Missing.Value;
            if (on)
                _wordApp.Selection.Range.ListFormat.ApplyBulletDefault(ref misValue);
            else
                _wordApp.Selection.Range.ListFormat.RemoveNumbers(ref misValue);
        }
        public void Write(string text)
        {
            _wordApp.Selection.TypeText(text);
        }
        public void WriteLn(string text)
        {
            _wordApp.Selection.TypeText(text);
            _wordApp.Selection.TypeParagraph();
        }
        public void NewLine()
        {
            _wordApp.Selection.TypeParagraph();
        }
        public void NewLine(int count)
        {
            // A count of zero or less writes nothing.
            for (int i = 0; i < count; i++)
                NewLine();
        }
        public void Pagebreak()
        {
            object breakType = WdBreakType.wdPageBreak;
            _wordApp.Selection.InsertBreak(ref breakType);
        }
        /// <summary>
        /// Pastes the clipboard's picture at the insertion point
        /// </summary>
        public void Paste()
        {
            _wordApp.Selection.Paste();
        }
        /// <summary>
        /// Pastes the clipboard's picture on a landscape page: a new landscape section is started unless the insertion
        /// point is in one already (the following parts of a picture go on in it)
        /// </summary>
        public void PasteLandscape()
        {
            Selection selection = _wordApp.Selection;
            // The orientation read is that of the section holding the insertion point. A next-page
            // section break starts a new section, and only that section turns landscape, so
            // earlier pages keep theirs. A later call that finds the section already landscape
            // pastes into it without another break.
            if (selection.PageSetup.Orientation != WdOrientation.wdOrientLandscape)
            {
                object breakType = WdBreakType.wdSectionBreakNextPage;
                selection.InsertBreak(ref breakType);
                selection.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
            }
            selection.Paste();
        }
        public void SetLandscape()
        {
            // Sets the page setup of the document as a whole, not only of the section at the
            // insertion point.
            _document.PageSetup.Orientation = WdOrientation.wdOrientLandscape;
        }
        /// <summary>
        /// Puts the last nbImage pictures in a landscape section of their own
        /// </summary>
        public void SetImageSelectionLandscape(int nbImage)
        {
            InlineShapes pictures = _document.InlineShapes;
            // Nothing changes when nbImage is zero, negative or larger than the number of pictures
            // in the document.
            if (nbImage <= 0 || nbImage > pictures.Count)
                return;
            object breakType = WdBreakType.wdSectionBreakNextPage;
            // The break after the last picture goes in first, so the position of the first
            // enclosed picture, read next, has not shifted yet. Example: with 5 pictures and
            // nbImage 2, pictures 4 and 5 get their own section.
            object end = pictures.Item(pictures.Count).Range.End;
            _document.Range(ref end, ref end).InsertBreak(ref breakType);
            object start = pictures.Item(pictures.Count - nbImage + 1).Range.Start;
            _document.Range(ref start, ref start).InsertBreak(ref breakType);
            // The break inserted before the first picture shifts both pictures, so both bounds are
            // read again before the range spanning the new section is turned landscape.
            start = pictures.Item(pictures.Count - nbImage + 1).Range.Start;
            end = pictures.Item(pictures.Count).Range.End;
            _document.Range(ref start, ref end).PageSetup.Orientation = WdOrientation.wdOrientLandscape;
            object unit = WdUnits.wdStory;
            object misValue = System.Reflection.Missing.Value;
            // Moves the insertion point to the end of the document, so writing continues after the
            // pictures.
            _wordApp.Selection.EndKey(ref unit, ref misValue);
        }
        /// <summary>
        /// Inserts a table: one header row, then table[column, line]
        /// </summary>
        public void ExportWordTable(string[] header, string[,] table, string headerStyle, string blockTextStyle)
        {
            // An empty header inserts nothing.
            if (header.Length == 0)
                return;
            object misValue = System.Reflection.Missing.Value;
            // The table is indexed [column, line], so its second dimension gives the number of
            // lines; its first dimension must cover header.Length columns.
            int lines = table.GetLength(1);
            // Created at the insertion point with one extra row for the header.
            Table wordTable = _document.Tables.Add(_wordApp.Selection.Range, lines + 1, header.Length, ref misValue, ref misValue);
            wordTable.Borders.Enable = 1;
            object headStyle = headerStyle;
            object cellStyle = blockTextStyle;
            for (int c = 0; c < header.Length; c++)
            {
                Range cell = wordTable.Cell(1, c + 1).Range;
                cell.Text = header[c];
                cell.set_Style(ref headStyle);
            }
            for (int l = 0; l < lines; l++)
                for (int c = 0; c < header.Length; c++)
                {
                    // Word cells are numbered from 1 and row 1 holds the header. Example: table[2,
                    // 0] goes to Cell(2, 3).
                    Range cell = wordTable.Cell(l + 2, c + 1).Range;
                    cell.Text = table[c, l];
                    cell.set_Style(ref cellStyle);
                }
            object unit = WdUnits.wdStory;
            // Moves the insertion point past the table, so the next write does not land in its
            // cells.
            _wordApp.Selection.EndKey(ref unit, ref misValue);
        }
        // The style methods throw when the document has no such style (SetFineTOC relies on it).
        private Style GetStyle(string style)
        {
            object styleName = style;
            return _document.Styles.Item(ref styleName);
        }
        public void SetStyleBase(string style, string baseStyle)
        {
            object baseName = baseStyle;
            GetStyle(style).set_BaseStyle(ref baseName);
        }
        public void SetStyleName(string style, string fontName)
        {
            GetStyle(style).Font.Name = fontName;
        }
        public void SetStyleSize(string style, int size)
        {
            GetStyle(style).Font.Size = size;
        }
        public void SetStyleCaps(string style, bool caps)
        {
            // Font.AllCaps and Font.Bold are set through integers here, 1 for on and 0 for off.
            GetStyle(style).Font.AllCaps = caps ? 1 : 0;
        }
        public void SetStyleBold(string style, bool bold)
        {
            GetStyle(style).Font.Bold = bold ? 1 : 0;
        }
        public void SetStyleSpacingBefore(string style, int points)
        {
            GetStyle(style).ParagraphFormat.SpaceBefore = points;
        }
        /// <summary>
        /// Left indent, in centimetres
        /// </summary>
        public void SetStyleSpacingLeft(string style, float value)
        {
            // Converts centimetres to points (1 cm is 72/2.54, about 28.35 points), so 2 cm gives
            // about 56.7 points.
            GetStyle(style).ParagraphFormat.LeftIndent = _wordApp.CentimetersToPoints(value);
        }
        public void GoToHeader()
        {
            // Writes through the selection go into the current page's header until
            // ReturnsToDocument switches the pane back to the main text.
            _wordApp.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
        }
        public void ReturnsToDocument()
        {
            _wordApp.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
        }
        /// <summary>
        /// Table of contents of the heading levels 1 to 3 at the insertion point
        /// </summary>
        public void AddTOC()
        {
            object misValue = System.Reflection.Missing.Value;
            object useHeadingStyles = true;
            object upperHeadingLevel = 1;
            object lowerHeadingLevel = 3;
            _document.TablesOfContents.Add(_wordApp.Selection.Range, ref useHeadingStyles, ref upperHeadingLevel, ref lowerHeadingLevel,
                ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue);
            object unit = WdUnits.wdStory;
            // Moves the insertion point after the inserted table of contents, so later text
            // follows it.
            _wordApp.Selection.EndKey(ref unit, ref misValue);
        }
        public void UpdateTOC()
        {
            // The collection is numbered from 1, hence the loop from 1 to Count.
            for (int i = 1; i <= _document.TablesOfContents.Count; i++)
                _document.TablesOfContents.Item(i).Update();
        }
        public void Print()
        {
            object misValue = System.Reflection.Missing.Value;
            // Background false makes PrintOut finish the print job before returning; the other
            // arguments take Word's defaults.
            object background = false;
            _document.PrintOut(ref background, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue,
                ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue,
                ref misValue, ref misValue, ref misValue, ref misValue, ref misValue);
        }
        public void SaveAs(string fileName)
        {
            try
            {
                object misValue = System.Reflection.Missing.Value;
                object name = fileName;
                object format = WdSaveFormat.wdFormatDocument;
                _document.SaveAs(ref name, ref format, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue,
                    ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue, ref misValue,
                    ref misValue, ref misValue);
            }
            catch (System.Exception ex)
            {
                // The error is shown and not rethrown, so the caller cannot tell that saving
                // failed.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        public void CloseWithoutSaving()
        {
            try
            {
                object doNotSave = WdSaveOptions.wdDoNotSaveChanges;
                object misValue = System.Reflection.Missing.Value;
                _document.Close(ref doNotSave, ref misValue, ref misValue);
            }
            catch {}
            Quit();
        }
        public void Quit()
        {
            try
            {
                object doNotSave = WdSaveOptions.wdDoNotSaveChanges;
                object misValue = System.Reflection.Missing.Value;
                // Quits without saving any changes; errors raised here are ignored.
                _wordApp.Quit(ref doNotSave, ref misValue, ref misValue);
            }
            catch {}
        }
    }
}
