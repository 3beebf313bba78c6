using System;
using System.Drawing;

namespace WordDocumentEditor
{
    public class DocumentEditor
    {
        public DocumentEditor() { }
        public void LoadTemplate(string template, bool visible) { }
        public Size GetDrawingZoneInPixels(bool landscape) { return landscape ? new Size(971, 642) : new Size(642, 971); }
        public void SetTextStyle(string style) { }
        public void SetBulleting(bool on) { }
        public void Write(string text) { }
        public void WriteLn(string text) { }
        public void NewLine() { }
        public void NewLine(int count) { }
        public void Pagebreak() { }
        public void Paste() { }
        public void PasteLandscape() { }
        public void SetLandscape() { }
        public void SetImageSelectionLandscape(int nbImage) { }
        public void ExportWordTable(string[] header, string[,] table, string headerStyle, string blockTextStyle) { }
        public void SetStyleBase(string style, string baseStyle) { }
        public void SetStyleName(string style, string fontName) { }
        public void SetStyleSize(string style, int size) { }
        public void SetStyleCaps(string style, bool caps) { }
        public void SetStyleBold(string style, bool bold) { }
        public void SetStyleSpacingBefore(string style, int points) { }
        public void SetStyleSpacingLeft(string style, float value) { }
        public void GoToHeader() { }
        public void ReturnsToDocument() { }
        public void AddTOC() { }
        public void UpdateTOC() { }
        public void Print() { }
        public void SaveAs(string fileName) { }
        public void CloseWithoutSaving() { }
        public void Quit() { }
    }
}
