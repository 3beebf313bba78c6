// Stand-in for Microsoft.Office.Interop.Word (Word cannot run on this platform).
// Only the members that 001_part/src/WordDocumentEditor.cs calls, with the Word PIA's names and argument shapes.
// A document holds in memory its paragraphs (text + style, bullets), tables, pictures, page and section breaks,
// page header and table of contents; SaveAs writes it to the named file as HTML, whatever the extension;
// a document shown to the user (Application.Visible = true) is written likewise to a file in the temp folder and
// rewritten shortly after each change, and PrintOut writes it to another file there; those paths go to standard output.
// Documents.Add reads its template as text: a first line starting "Word stand-in template", then one style name a
// line, optionally followed by a tab and the style's outline level (its heading level for the table of contents).
// Every document also has the built-in styles the stand-in uses itself, under their English names: Normal, Header,
// TOC 1 to TOC 9. Style names match case-insensitively; an unknown style raises a COMException, as in Word.
// Paste inserts a placeholder picture: the clipboard's metafiles are blank on this platform. Positions count one per
// character and one per picture, paragraph mark, break, table and table of contents. Pages are A4 with 2 cm margins
// (the screen is taken as 96 dots per inch); nothing is paginated, so the table of contents has no page numbers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Microsoft.Office.Interop.Word
{
    public enum WdBreakType { wdSectionBreakNextPage = 2, wdPageBreak = 7 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekPrimaryHeader = 1, wdSeekCurrentPageHeader = 9 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdUnits { wdStory = 6 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }
    public enum WdSaveFormat { wdFormatDocument = 0 }

    internal static class Errors
    {
        // Word's error 5941
        internal static COMException NoMember(string what)
        {
            return new COMException("The requested member of the collection does not exist. (" + what + ")", unchecked((int)0x800A1735));
        }
    }

    public class Application
    {
        private bool _visible;
        private Documents _documents;
        internal Document _active;

        public Application() { _documents = new Documents(this); }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; foreach (Document doc in _documents.List) doc.Show(); }
        }
        public Documents Documents { get { return _documents; } }
        public Selection Selection { get { return Active().Selection; } }
        public Window ActiveWindow { get { return Active().Window; } }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // Only the documents are closed, and none is saved whatever SaveChanges says. Word
            // saves or prompts for wdSaveChanges or wdPromptToSaveChanges. The Application object
            // also stays usable here, whereas Word exits.
            foreach (Document doc in _documents.List.ToArray())
                doc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
        }
        public float CentimetersToPoints(float Centimeters) { return Centimeters * 72f / 2.54f; }
        /// <summary>
        /// fVertical is ignored here. Word picks the horizontal or vertical screen resolution by
        /// it.
        /// </summary>
        public float PointsToPixels(float Points, ref object fVertical) { return Points * 96f / 72f; }

        internal Document Active()
        {
            if (_active == null)
                throw new COMException("This command is not available because no document is open.", unchecked((int)0x800A1098));
            return _active;
        }
    }

    public class Documents
    {
        private static int _created;
        private Application _app;
        internal List<Document> List = new List<Document>();
        internal Documents(Application app) { _app = app; }
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            Document doc = new Document(_app, "Document" + Interlocked.Increment(ref _created), Template as string, !(Visible is bool) || (bool)Visible);
            List.Add(doc);
            _app._active = doc;
            doc.Show();
            return doc;
        }
    }

    public class Document
    {
        internal readonly object Sync = new object();
        internal Application App;
        internal string Name;
        internal Styles StyleList;
        internal Story Main, Header;
        internal SectionFormat LastSection = SectionFormat.A4();
        internal List<TableOfContents> Tocs = new List<TableOfContents>();
        internal Selection Selection;
        internal Window Window;
        internal string ShownPath;
        private bool _windowVisible, _closed, _flushPending;
        private Timer _timer;

        internal Document(Application app, string name, string template, bool visible)
        {
            App = app;
            Name = name;
            _windowVisible = visible;
            StyleList = new Styles(this, template);
            Main = new Story(this, StyleList.Find("Normal"));
            Header = new Story(this, StyleList.Find("Header"));
            Selection = new Selection(this);
            Window = new Window(this);
        }

        public Styles Styles { get { return StyleList; } }
        public Tables Tables { get { return new Tables(this); } }
        public TablesOfContents TablesOfContents { get { return new TablesOfContents(this); } }
        public InlineShapes InlineShapes { get { return new InlineShapes(this); } }
        public PageSetup PageSetup { get { return new PageSetup(this, Main.SectionsIn(0, Main.Length)); } }
        public void Activate() { App._active = this; }
        public Range Range(ref object Start, ref object End)
        {
            int start = Start is int ? (int)Start : 0;
            int end = End is int ? (int)End : Main.Length;
            if (start < 0 || end < start || end > Main.Length)
                throw new COMException("The value is out of range.", unchecked((int)0x800A16A4));
            return new Range(this, Main, start, end);
        }
        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            // FileFormat and every other argument are ignored here, whereas Word saves in the
            // format FileFormat names.
            string path = (string)FileName;
            Name = Path.GetFileName(path);
            Write(path);
        }
        public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName,
            ref object From, ref object To, ref object Item, ref object Copies, ref object Pages, ref object PageType,
            ref object PrintToFile, ref object Collate, ref object ActivePrinterMacGX, ref object ManualDuplexPrint,
            ref object PrintZoomColumn, ref object PrintZoomRow, ref object PrintZoomPaperWidth, ref object PrintZoomPaperHeight)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "word_print_" + Guid.NewGuid().ToString("N") + ".html");
            Write(path);
            Console.WriteLine("Word document printed: " + path);
        }
        // The document is discarded (the stand-in never saves on Close); a shown document's file keeps its last state.
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Flush();
            _closed = true;
            App.Documents.List.Remove(this);
            if (App._active == this)
                App._active = App.Documents.List.Count > 0 ? App.Documents.List[App.Documents.List.Count - 1] : null;
        }

        internal void Show()
        {
            if (!App.Visible || !_windowVisible || _closed) return;
            if (ShownPath == null)
            {
                ShownPath = Path.Combine(Path.GetTempPath(), "word_" + Guid.NewGuid().ToString("N") + ".html");
                Console.WriteLine("Word document shown: " + ShownPath);
                AppDomain.CurrentDomain.ProcessExit += delegate { Flush(); };
            }
            Flush();
        }
        // A shown document is rewritten 200 ms after a change (one write for a burst of changes).
        internal void Changed()
        {
            if (ShownPath == null || !App.Visible || _closed) return;
            lock (Sync)
            {
                if (_flushPending) return;
                _flushPending = true;
                _timer = new Timer(delegate { Flush(); }, null, 200, Timeout.Infinite);
            }
        }
        internal void Flush()
        {
            if (ShownPath == null) return;
            try
            {
                lock (Sync)
                {
                    _flushPending = false;
                    Write(ShownPath);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Word stand-in: cannot write " + ShownPath + ": " + e.Message);
            }
        }
        internal void Write(string path)
        {
            string html;
            lock (Sync)
                html = Html.Render(this);
            File.WriteAllText(path, html, new UTF8Encoding(false));
        }
    }

    public class Window
    {
        private Document _doc;
        internal Window(Document doc) { _doc = doc; }
        public Pane ActivePane { get { return new Pane(_doc); } }
    }

    public class Pane
    {
        private Document _doc;
        internal Pane(Document doc) { _doc = doc; }
        public View View { get { return new View(_doc); } }
    }

    public class View
    {
        private Document _doc;
        internal View(Document doc) { _doc = doc; }
        // The header is one for the whole document; the main text keeps its insertion point meanwhile.
        public WdSeekView SeekView
        {
            get { return _doc.Selection.InHeader ? WdSeekView.wdSeekCurrentPageHeader : WdSeekView.wdSeekMainDocument; }
            set
            {
                if (value == WdSeekView.wdSeekMainDocument)
                    _doc.Selection.InHeader = false;
                else if (value == WdSeekView.wdSeekCurrentPageHeader || value == WdSeekView.wdSeekPrimaryHeader)
                {
                    _doc.Selection.InHeader = true;
                    _doc.Header.SelectionPos = _doc.Header.End;
                }
                else
                    throw new NotSupportedException("Word stand-in: SeekView " + value);
            }
        }
    }

    public class Selection
    {
        private Document _doc;
        internal bool InHeader;
        internal Selection(Document doc) { _doc = doc; }
        internal Story Story { get { return InHeader ? _doc.Header : _doc.Main; } }

        public Range Range { get { int pos = Story.SelectionPos; return new Range(_doc, Story, pos, pos); } }
        public PageSetup PageSetup
        {
            get { int pos = InHeader ? 0 : Story.SelectionPos; return new PageSetup(_doc, _doc.Main.SectionsIn(pos, pos)); }
        }
        public void set_Style(ref object prop) { Range.set_Style(ref prop); }
        // "\r", "\n" or "\r\n" in the text end a paragraph, as in Word
        public void TypeText(string Text)
        {
            string[] lines = (Text ?? "").Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
            lock (_doc.Sync)
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0) TypeParagraph();
                    if (lines[i] != "") Story.Insert(Story.SelectionPos, new TextItem(lines[i]));
                }
        }
        // The new paragraph keeps the style and bullet of the one it splits.
        public void TypeParagraph()
        {
            lock (_doc.Sync)
                Story.Insert(Story.SelectionPos, Story.MarkAt(Story.SelectionPos).Copy());
        }
        public void InsertBreak(ref object Type) { Range.InsertBreak(ref Type); }
        public void Paste()
        {
            lock (_doc.Sync)
                Story.Insert(Story.SelectionPos, new PictureItem());
        }
        public int EndKey(ref object Unit, ref object Extend)
        {
            // Only wdStory is accepted, and Extend is ignored: the insertion point always moves to
            // the end. Word extends the selection instead when Extend is wdExtend.
            if (Unit is System.Reflection.Missing || Convert.ToInt32(Unit) != (int)WdUnits.wdStory)
                throw new NotSupportedException("Word stand-in: EndKey moves to the end of the story only");
            lock (_doc.Sync)
            {
                int moved = Story.End - Story.SelectionPos;
                Story.SelectionPos = Story.End;
                return moved;
            }
        }
    }

    // A span of a story, or the text of a table cell.
    public class Range
    {
        private Document _doc;
        internal Story Story;
        private int _start, _end;
        private Cell _cell;
        internal Range(Document doc, Story story, int start, int end) { _doc = doc; Story = story; _start = start; _end = end; }
        internal Range(Cell cell) { _doc = cell.Doc; _cell = cell; }

        public int Start { get { return _start; } }
        public int End { get { return _end; } }
        // A table cell's text only
        public string Text
        {
            // The getter gives the cell's text alone. In Word, a cell range's text ends with the
            // end-of-cell characters \r and \a.
            get { return TheCell().Text; }
            set
            {
                lock (_doc.Sync)
                    TheCell().Text = value ?? "";
                _doc.Changed();
            }
        }
        public void set_Style(ref object prop)
        {
            Style style = _doc.StyleList.Get(prop);
            lock (_doc.Sync)
            {
                if (_cell != null)
                    _cell.Style = style;
                else
                    foreach (ParagraphMark mark in Story.MarksIn(_start, _end))
                        mark.Style = style;
            }
            _doc.Changed();
        }
        public ListFormat ListFormat { get { return new ListFormat(this); } }
        public PageSetup PageSetup { get { return new PageSetup(_doc, _doc.Main.SectionsIn(_start, _end)); } }
        public void InsertBreak(ref object Type)
        {
            if (_cell != null || _start != _end)
                throw new NotSupportedException("Word stand-in: a break is inserted at an insertion point only");
            WdBreakType type = Type is System.Reflection.Missing ? WdBreakType.wdPageBreak : (WdBreakType)Convert.ToInt32(Type);
            lock (_doc.Sync)
            {
                if (type == WdBreakType.wdPageBreak)
                    Story.InsertBlock(_start, new PageBreak());
                else if (type == WdBreakType.wdSectionBreakNextPage && Story == _doc.Main)
                    Story.InsertBlock(_start, new SectionBreak(Story.SectionsIn(_start, _start)[0].Copy()));
                else
                    throw new NotSupportedException("Word stand-in: break " + type);
            }
        }

        private Cell TheCell()
        {
            if (_cell == null) throw new NotSupportedException("Word stand-in: the text of a table cell only");
            return _cell;
        }
        internal Style ParagraphStyle { get { return _cell != null ? _cell.Style : Story.MarkAt(_start).Style; } }
        internal void SetBullet(bool bullet)
        {
            if (_cell != null) return;
            lock (_doc.Sync)
                foreach (ParagraphMark mark in Story.MarksIn(_start, _end))
                    mark.Bullet = bullet;
            _doc.Changed();
        }
    }

    public class ListFormat
    {
        private Range _range;
        internal ListFormat(Range range) { _range = range; }
        /// <summary>
        /// Always turns bullets on. Word's ApplyBulletDefault removes the bullets from paragraphs
        /// that already have them. On a table cell's range this does nothing here.
        /// </summary>
        public void ApplyBulletDefault(ref object DefaultListBehavior) { _range.SetBullet(true); }
        public void RemoveNumbers(ref object NumberType) { _range.SetBullet(false); }
    }

    public class Styles
    {
        private const string Marker = "Word stand-in template";
        private Document _doc;
        private Dictionary<string, Style> _byName = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);
        internal List<Style> List = new List<Style>();

        internal Styles(Document doc, string template)
        {
            _doc = doc;
            Add("Normal", 0);
            Add("Header", 0);
            for (int i = 1; i <= 9; i++)
                Add("TOC " + i, 0);
            if (template != null)
                Read(template);
        }
        /// <summary>
        /// Only a style name or a Style is accepted. A number, such as one of Word's WdBuiltinStyle
        /// values or an index, raises the missing-member error here.
        /// </summary>
        public Style Item(ref object Index) { return Get(Index); }

        internal Style Find(string name)
        {
            Style style;
            return name != null && _byName.TryGetValue(name, out style) ? style : null;
        }
        internal Style Get(object nameOrStyle)
        {
            Style style = nameOrStyle as Style ?? Find(nameOrStyle as string);
            if (style == null) throw Errors.NoMember("style \"" + nameOrStyle + "\"");
            return style;
        }
        private void Add(string name, int level)
        {
            Style style = new Style(_doc, name, level);
            _byName[name] = style;
            List.Add(style);
        }
        private void Read(string path)
        {
            string[] lines;
            try { lines = File.ReadAllLines(path); }
            catch (Exception e) { throw new COMException("This file could not be found: " + path + " (" + e.Message + ")", unchecked((int)0x800A1436)); }
            if (lines.Length == 0 || !lines[0].StartsWith(Marker, StringComparison.Ordinal))
                throw new COMException(path + " is not a template the Word stand-in reads (its first line must start with \"" + Marker + "\")", unchecked((int)0x800A1436));
            for (int i = 1; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('\t');
                string name = parts[0].Trim();
                if (name == "") continue;
                int level = parts.Length > 1 ? int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture) : 0;
                Style style = Find(name);
                if (style == null) Add(name, level);
                else style.OutlineLevel = level;
            }
        }
    }

    public class Style
    {
        internal Document Doc;
        internal int OutlineLevel;
        internal Style Base;
        private string _name;
        private Font _font;
        private ParagraphFormat _format;
        internal Style(Document doc, string name, int level)
        {
            Doc = doc; _name = name; OutlineLevel = level;
            _font = new Font(doc);
            _format = new ParagraphFormat(doc);
        }
        public string NameLocal { get { return _name; } }
        public Font Font { get { return _font; } }
        public ParagraphFormat ParagraphFormat { get { return _format; } }
        public void set_BaseStyle(ref object prop)
        {
            Style style = Doc.StyleList.Get(prop);
            lock (Doc.Sync)
                Base = style;
            Doc.Changed();
        }
    }

    // Values the program set (null: as the template has it)
    public class Font
    {
        private Document _doc;
        internal string _name;
        internal float? _size;
        internal int? _bold, _allCaps;
        internal Font(Document doc) { _doc = doc; }
        /// <summary>
        /// A value the program never set reads as an empty name or 0 here, where Word gives the
        /// style's actual formatting.
        /// </summary>
        public string Name { get { return _name ?? ""; } set { lock (_doc.Sync) _name = value; _doc.Changed(); } }
        public float Size { get { return _size ?? 0; } set { lock (_doc.Sync) _size = value; _doc.Changed(); } }
        public int Bold { get { return _bold ?? 0; } set { lock (_doc.Sync) _bold = value; _doc.Changed(); } }
        public int AllCaps { get { return _allCaps ?? 0; } set { lock (_doc.Sync) _allCaps = value; _doc.Changed(); } }
    }

    public class ParagraphFormat
    {
        private Document _doc;
        internal float? _spaceBefore, _leftIndent;
        internal ParagraphFormat(Document doc) { _doc = doc; }
        public float SpaceBefore { get { return _spaceBefore ?? 0; } set { lock (_doc.Sync) _spaceBefore = value; _doc.Changed(); } }
        public float LeftIndent { get { return _leftIndent ?? 0; } set { lock (_doc.Sync) _leftIndent = value; _doc.Changed(); } }
    }

    public class Tables
    {
        private Document _doc;
        internal Tables(Document doc) { _doc = doc; }
        // The table takes the place of the range's paragraph start; its cells take the paragraph's style.
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior)
        {
            if (NumRows < 1 || NumColumns < 1)
                throw new COMException("The value is out of range.", unchecked((int)0x800A16A4));
            lock (_doc.Sync)
            {
                Table table = new Table(_doc, NumRows, NumColumns, Range.ParagraphStyle);
                Range.Story.InsertBlock(Range.Start, new TableItem(table));
                return table;
            }
        }
    }

    public class Table
    {
        internal Cell[,] Cells;
        private Borders _borders;
        internal Table(Document doc, int rows, int columns, Style style)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored, so borders stay off until
            // Borders.Enable is set.
            _borders = new Borders(doc);
            Cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    Cells[r, c] = new Cell(doc, style);
        }
        public Cell Cell(int Row, int Column)
        {
            if (Row < 1 || Column < 1 || Row > Cells.GetLength(0) || Column > Cells.GetLength(1))
                throw Errors.NoMember("cell " + Row + ", " + Column);
            return Cells[Row - 1, Column - 1];
        }
        public Borders Borders { get { return _borders; } }
    }

    public class Borders
    {
        private Document _doc;
        private int _enable;
        internal Borders(Document doc) { _doc = doc; }
        public int Enable { get { return _enable; } set { lock (_doc.Sync) _enable = value; _doc.Changed(); } }
    }

    public class Cell
    {
        internal Document Doc;
        internal string Text = "";
        internal Style Style;
        internal Cell(Document doc, Style style) { Doc = doc; Style = style; }
        public Range Range { get { return new Range(this); } }
    }

    public class TablesOfContents
    {
        private Document _doc;
        internal TablesOfContents(Document doc) { _doc = doc; }
        public int Count { get { return _doc.Tocs.Count; } }
        public TableOfContents Item(int Index)
        {
            if (Index < 1 || Index > _doc.Tocs.Count) throw Errors.NoMember("table of contents " + Index);
            return _doc.Tocs[Index - 1];
        }
        // Entries: the paragraphs whose style has an outline level from UpperHeadingLevel to LowerHeadingLevel.
        public TableOfContents Add(Range Range, ref object UseHeadingStyles, ref object UpperHeadingLevel, ref object LowerHeadingLevel,
            ref object UseFields, ref object TableID, ref object RightAlignPageNumbers, ref object IncludePageNumbers,
            ref object AddedStyles, ref object UseHyperlinks, ref object HidePageNumbersInWeb, ref object UseOutlineLevels)
        {
            // Only the heading levels are read. UseHeadingStyles, AddedStyles, UseHyperlinks, the
            // page-number options and the rest have no effect here.
            int upper = UpperHeadingLevel is int ? (int)UpperHeadingLevel : 1;
            int lower = LowerHeadingLevel is int ? (int)LowerHeadingLevel : 9;
            lock (_doc.Sync)
            {
                TableOfContents toc = new TableOfContents(_doc, upper, lower);
                Range.Story.InsertBlock(Range.Start, new TocItem(toc));
                _doc.Tocs.Add(toc);
                toc.Update();
                return toc;
            }
        }
    }

    public class TableOfContents
    {
        private Document _doc;
        private int _upper, _lower;
        internal List<KeyValuePair<int, string>> Entries = new List<KeyValuePair<int, string>>();
        internal TableOfContents(Document doc, int upper, int lower) { _doc = doc; _upper = upper; _lower = lower; }
        public void Update()
        {
            lock (_doc.Sync)
                Entries = _doc.Main.Headings(_upper, _lower);
            _doc.Changed();
        }
    }

    public class InlineShapes
    {
        private Document _doc;
        internal InlineShapes(Document doc) { _doc = doc; }
        public int Count { get { return _doc.Main.PicturePositions().Count; } }
        public InlineShape Item(int Index)
        {
            List<int> positions = _doc.Main.PicturePositions();
            if (Index < 1 || Index > positions.Count) throw Errors.NoMember("picture " + Index);
            return new InlineShape(new Range(_doc, _doc.Main, positions[Index - 1], positions[Index - 1] + 1));
        }
    }

    public class InlineShape
    {
        private Range _range;
        internal InlineShape(Range range) { _range = range; }
        public Range Range { get { return _range; } }
    }

    // Page setup of one or more sections: read from the first, set on all.
    public class PageSetup
    {
        private Document _doc;
        private List<SectionFormat> _sections;
        internal PageSetup(Document doc, List<SectionFormat> sections) { _doc = doc; _sections = sections; }
        /// <summary>
        /// Where the sections differ, each getter gives the first one's value, whereas Word gives
        /// wdUndefined (9999999). Only Orientation can be set here; Word also lets the page size
        /// and margins be set.
        /// </summary>
        public float PageWidth { get { return _sections[0].Width; } }
        public float PageHeight { get { return _sections[0].Height; } }
        public float LeftMargin { get { return _sections[0].Left; } }
        public float RightMargin { get { return _sections[0].Right; } }
        public float TopMargin { get { return _sections[0].Top; } }
        public float BottomMargin { get { return _sections[0].Bottom; } }
        public WdOrientation Orientation
        {
            get { return _sections[0].Orientation; }
            set
            {
                lock (_doc.Sync)
                    foreach (SectionFormat section in _sections)
                        section.Turn(value);
                _doc.Changed();
            }
        }
    }

    internal class SectionFormat
    {
        internal float Width, Height, Left, Right, Top, Bottom;
        internal WdOrientation Orientation = WdOrientation.wdOrientPortrait;
        internal static SectionFormat A4()
        {
            float cm = 72f / 2.54f;
            return new SectionFormat { Width = 21f * cm, Height = 29.7f * cm, Left = 2f * cm, Right = 2f * cm, Top = 2f * cm, Bottom = 2f * cm };
        }
        internal SectionFormat Copy() { return (SectionFormat)MemberwiseClone(); }
        // As Word does, a change of orientation swaps the page's sides and turns the margins with it.
        internal void Turn(WdOrientation orientation)
        {
            if (orientation == Orientation) return;
            Orientation = orientation;
            float w = Width; Width = Height; Height = w;
            float l = Left, r = Right; Left = Top; Right = Bottom; Top = r; Bottom = l;
        }
    }

    // What a story holds, in order; every item but a text run counts one position.
    internal abstract class Item { internal virtual int Length { get { return 1; } } }
    internal class TextItem : Item
    {
        internal string Text;
        internal TextItem(string text) { Text = text; }
        internal override int Length { get { return Text.Length; } }
    }
    internal class PictureItem : Item { }
    internal class ParagraphMark : Item
    {
        internal Style Style;
        internal bool Bullet;
        internal ParagraphMark Copy() { return new ParagraphMark { Style = Style, Bullet = Bullet }; }
    }
    // Blocks stand between paragraphs.
    internal class PageBreak : Item { }
    internal class SectionBreak : Item
    {
        internal SectionFormat Format;   // of the section it ends
        internal SectionBreak(SectionFormat format) { Format = format; }
    }
    internal class TableItem : Item { internal Table Table; internal TableItem(Table table) { Table = table; } }
    internal class TocItem : Item { internal TableOfContents Toc; internal TocItem(TableOfContents toc) { Toc = toc; } }

    // The main text or the header: items ending with the final paragraph mark, and the selection's place in it.
    internal class Story
    {
        internal Document Doc;
        internal List<Item> Items = new List<Item>();
        internal int Length;
        internal int SelectionPos;
        internal Story(Document doc, Style style)
        {
            Doc = doc;
            Items.Add(new ParagraphMark { Style = style });
            Length = 1;
        }
        internal int End { get { return Length - 1; } }

        // Index of the item starting at pos (a text run is cut in two there if needed); searched from the end,
        // where the program writes.
        internal int Split(int pos)
        {
            lock (Doc.Sync)
            {
                if (pos < 0 || pos > End) throw new COMException("The value is out of range.", unchecked((int)0x800A16A4));
                int start = Length;
                for (int i = Items.Count - 1; i >= 0; i--)
                {
                    start -= Items[i].Length;
                    if (start == pos) return i;
                    if (start < pos)
                    {
                        TextItem text = (TextItem)Items[i];
                        Items.Insert(i + 1, new TextItem(text.Text.Substring(pos - start)));
                        text.Text = text.Text.Substring(0, pos - start);
                        return i + 1;
                    }
                }
                return 0;
            }
        }
        internal void Insert(int pos, Item item)
        {
            lock (Doc.Sync)
            {
                int i = Split(pos);
                TextItem text = item as TextItem;
                if (text != null && i > 0 && Items[i - 1] is TextItem)
                    ((TextItem)Items[i - 1]).Text += text.Text;
                else
                    Items.Insert(i, item);
                Length += item.Length;
                if (SelectionPos >= pos) SelectionPos += item.Length;
            }
            Doc.Changed();
        }
        // A block inserted inside a paragraph first ends that paragraph there.
        internal void InsertBlock(int pos, Item block)
        {
            lock (Doc.Sync)
            {
                int i = Split(pos);
                if (i > 0 && (Items[i - 1] is TextItem || Items[i - 1] is PictureItem))
                {
                    Insert(pos, MarkAt(pos).Copy());
                    pos++;
                }
                Insert(pos, block);
            }
        }
        // Mark ending the paragraph at pos
        internal ParagraphMark MarkAt(int pos)
        {
            lock (Doc.Sync)
            {
                for (int i = Split(pos); i < Items.Count; i++)
                    if (Items[i] is ParagraphMark) return (ParagraphMark)Items[i];
                return (ParagraphMark)Items[Items.Count - 1];
            }
        }
        internal List<ParagraphMark> MarksIn(int start, int end)
        {
            lock (Doc.Sync)
            {
                List<ParagraphMark> marks = new List<ParagraphMark>();
                int i = Split(start);
                ParagraphMark last = MarkAt(Math.Max(start, end));
                for (; i < Items.Count; i++)
                {
                    ParagraphMark mark = Items[i] as ParagraphMark;
                    if (mark == null) continue;
                    marks.Add(mark);
                    if (mark == last) break;
                }
                return marks;
            }
        }
        // Formats of the sections that hold positions start to end (at least the one holding start)
        internal List<SectionFormat> SectionsIn(int start, int end)
        {
            lock (Doc.Sync)
            {
                List<SectionFormat> sections = new List<SectionFormat>();
                int last = Math.Max(start, end - 1), pos = 0, sectionStart = 0;
                foreach (Item item in Items)
                {
                    SectionBreak sectionBreak = item as SectionBreak;
                    if (sectionBreak != null)
                    {
                        if (sectionStart <= last && pos >= start) sections.Add(sectionBreak.Format);
                        sectionStart = pos + 1;
                    }
                    pos += item.Length;
                }
                if (sectionStart <= last || sections.Count == 0) sections.Add(Doc.LastSection);
                return sections;
            }
        }
        internal List<int> PicturePositions()
        {
            lock (Doc.Sync)
            {
                List<int> positions = new List<int>();
                int pos = 0;
                foreach (Item item in Items)
                {
                    if (item is PictureItem) positions.Add(pos);
                    pos += item.Length;
                }
                return positions;
            }
        }
        internal List<KeyValuePair<int, string>> Headings(int upper, int lower)
        {
            lock (Doc.Sync)
            {
                List<KeyValuePair<int, string>> headings = new List<KeyValuePair<int, string>>();
                StringBuilder text = new StringBuilder();
                foreach (Item item in Items)
                {
                    if (item is TextItem) text.Append(((TextItem)item).Text);
                    ParagraphMark mark = item as ParagraphMark;
                    if (mark == null) continue;
                    int level = mark.Style.OutlineLevel;
                    if (level >= upper && level <= lower && level > 0 && text.ToString().Trim() != "")
                        headings.Add(new KeyValuePair<int, string>(level, text.ToString()));
                    text.Length = 0;
                }
                return headings;
            }
        }
    }

    // The document as HTML: paragraphs as <p class="style"> (<h1>..<h6> for styles with an outline level, <li> in
    // <ul> for bulleted ones), tables as <table>, pictures as <img> placeholders, a header written in <header>, each section in
    // <div class="section portrait|landscape">, page breaks as <hr class="page-break">, and the styles the program
    // changed (font, size, bold, capitals, spacing, indent, base style) as CSS.
    internal static class Html
    {
        internal static string Render(Document doc)
        {
            StringBuilder h = new StringBuilder();
            h.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>").Append(Escape(doc.Name)).Append("</title>\n");
            h.Append("<!-- Written by the Word stand-in (stubs/Word/Word.cs): pictures are placeholders, pages are not laid out. -->\n");
            Css(h, doc);
            h.Append("</head>\n<body>\n");
            if (doc.Header.Length > 1)
            {
                h.Append("<header>\n");
                Story(h, doc.Header, null);
                h.Append("</header>\n");
            }
            Story(h, doc.Main, doc.Main.SectionsIn(0, doc.Main.Length));
            h.Append("</body>\n</html>\n");
            return h.ToString();
        }

        private static void Css(StringBuilder h, Document doc)
        {
            StringBuilder css = new StringBuilder();
            foreach (Style style in doc.StyleList.List)
            {
                StringBuilder rule = new StringBuilder();
                Font font = style.Font;
                ParagraphFormat format = style.ParagraphFormat;
                if (font._name != null) rule.Append(" font-family: \"").Append(font._name).Append("\";");
                if (font._size != null) rule.Append(" font-size: ").Append(Number(font._size.Value)).Append("pt;");
                if (font._bold != null) rule.Append(" font-weight: ").Append(font._bold.Value != 0 ? "bold" : "normal").Append(";");
                if (font._allCaps != null) rule.Append(" text-transform: ").Append(font._allCaps.Value != 0 ? "uppercase" : "none").Append(";");
                if (format._spaceBefore != null) rule.Append(" margin-top: ").Append(Number(format._spaceBefore.Value)).Append("pt;");
                if (format._leftIndent != null) rule.Append(" margin-left: ").Append(Number(format._leftIndent.Value)).Append("pt;");
                if (rule.Length == 0 && style.Base == null) continue;
                css.Append("[class=\"").Append(style.NameLocal).Append("\"] {").Append(rule).Append(" }");
                if (style.Base != null) css.Append(" /* based on \"").Append(style.Base.NameLocal).Append("\" */");
                css.Append('\n');
            }
            if (css.Length > 0) h.Append("<style>\n").Append(css).Append("</style>\n");
        }

        private static void Story(StringBuilder h, Story story, List<SectionFormat> sections)
        {
            int section = 0;
            if (sections != null) OpenSection(h, sections[0]);
            StringBuilder paragraph = new StringBuilder();
            bool inList = false;
            foreach (Item item in story.Items)
            {
                if (item is TextItem) { paragraph.Append(Escape(((TextItem)item).Text)); continue; }
                if (item is PictureItem) { paragraph.Append("<img class=\"picture\" alt=\"picture pasted from the clipboard\">"); continue; }
                ParagraphMark mark = item as ParagraphMark;
                if (mark != null && mark.Bullet != inList)
                {
                    h.Append(mark.Bullet ? "<ul>\n" : "</ul>\n");
                    inList = mark.Bullet;
                }
                if (mark != null)
                {
                    int level = mark.Style.OutlineLevel;
                    string tag = mark.Bullet ? "li" : level >= 1 && level <= 6 ? "h" + level : "p";
                    h.Append('<').Append(tag).Append(" class=\"").Append(Escape(mark.Style.NameLocal)).Append("\">")
                        .Append(paragraph).Append("</").Append(tag).Append(">\n");
                    paragraph.Length = 0;
                    continue;
                }
                if (inList) { h.Append("</ul>\n"); inList = false; }
                if (item is PageBreak) h.Append("<hr class=\"page-break\">\n");
                else if (item is SectionBreak) { h.Append("</div>\n"); OpenSection(h, sections[++section]); }
                else if (item is TableItem) WriteTable(h, ((TableItem)item).Table);
                else if (item is TocItem) WriteToc(h, ((TocItem)item).Toc);
            }
            if (inList) h.Append("</ul>\n");
            if (sections != null) h.Append("</div>\n");
        }

        private static void OpenSection(StringBuilder h, SectionFormat format)
        {
            h.Append("<div class=\"section ").Append(format.Orientation == WdOrientation.wdOrientLandscape ? "landscape" : "portrait").Append("\">\n");
        }

        private static void WriteTable(StringBuilder h, Table table)
        {
            h.Append(table.Borders.Enable != 0 ? "<table border=\"1\">\n" : "<table>\n");
            for (int r = 0; r < table.Cells.GetLength(0); r++)
            {
                h.Append("<tr>");
                for (int c = 0; c < table.Cells.GetLength(1); c++)
                {
                    Cell cell = table.Cells[r, c];
                    h.Append("<td class=\"").Append(Escape(cell.Style.NameLocal)).Append("\">").Append(Escape(cell.Text)).Append("</td>");
                }
                h.Append("</tr>\n");
            }
            h.Append("</table>\n");
        }

        private static void WriteToc(StringBuilder h, TableOfContents toc)
        {
            h.Append("<div class=\"toc\">\n");
            if (toc.Entries.Count == 0)
                h.Append("<p>No table of contents entries found.</p>\n");
            foreach (KeyValuePair<int, string> entry in toc.Entries)
                h.Append("<p class=\"TOC ").Append(entry.Key).Append("\">").Append(Escape(entry.Value)).Append("</p>\n");
            h.Append("</div>\n");
        }

        private static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

        private static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;")
                .Replace("\r\n", "<br>").Replace("\r", "<br>").Replace("\n", "<br>");
        }
    }
}
