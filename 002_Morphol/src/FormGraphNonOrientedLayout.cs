namespace Morphol
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using WordDocumentEditor;
    using global::Morphol;
    using global::Morphol.Elements;
    using global::Morphol.ElementLists;
    using global::Morphol.FormGraphs;
    using global::Morphol.GraphAdaptators;
    using global::Morphol.Matrix;
    using global::Morphol.Dialogs;




    /// <summary>
    /// Classe FormGraphNonOrientedLayout
    /// Affiche un graphe sous forme d'un GraphNonOrientedLayout
    /// </summary>
    public class FormGraphNonOrientedLayout : FormGraph
    #region Attributes
    {
        /// <summary>
        /// Called by the View toolbar button with the base adaptator, so the owner can open its
        /// display-settings dialog.
        /// </summary>
        public delegate void GraphPropertyDelegate(GraphAdaptator adaptator);

        /// <summary>
        /// Receives the text of the label under a left click; set through ClicStringDelegate.
        /// </summary>
        public delegate void GraphClicStringDelegate(string name);

        /// <summary>
        /// Set only at the end of drawGraph; until then OnPanelPaint skips painting, so PaintPanel
        /// never runs before a graph and its label lists exist.
        /// </summary>
        private bool _readyToPaint = false;
        /// <summary>
        /// When true, the next full PaintPanel measures every displayed label again with _font
        /// before scaling; LabelListUpdate clears it.
        /// </summary>
        private bool _labelListUpdate = false; // globale list attribute update

        /// <summary>
        /// Distance beyond which ForceRepulsion returns zero; LabelCalculation recomputes it from
        /// the zone and also derives _k from it.
        /// </summary>
        private float _frontier;
        /// <summary>
        /// _valMin and _valMax bound the weights of the arcs currently kept; PaintLabels places
        /// each arc in a colour band of this range, and both become 1 when no arc exists.
        /// </summary>
        private float _valMin;
        private float _valMax;
        /// <summary>
        /// Fraction of arcs kept, from 0 to 1, mirrored in the adaptator so the choice persists.
        /// </summary>
        private float _percent;

        private string _copyright;

        /// <summary>
        /// Its measured height serves as a margin on the left, right and bottom of the drawing
        /// zone.
        /// </summary>
        private Font _fontCopyright = new Font("Arial Unicode Ms", 6);
        private Font _font;
        private Font _fontTitle;
        private Font _fontArcVal;
        private Font _exportFont;

        /// <summary>
        /// Shadow offset in pixels; the zoom buttons add or remove one per click, and LabelsAdjust
        /// reserves _shadow + 4 pixels for it.
        /// </summary>
        private int _shadow = 3;

        /// <summary>
        /// Last known form size; the Resize handler grows or shrinks the panel by the difference
        /// from this value.
        /// </summary>
        private Size _dialogSize;

        private bool _highQualityRendering = true;

        /// <summary>
        /// 24-bit bitmap the size of graphPanel. All drawing happens here and is copied unscaled to
        /// the screen or into an export metafile.
        /// </summary>
        private Bitmap _backBufferImage;

        private bool _showShadows = true;
        private bool _showArcValue = true;
        private bool _showLabelBorder = true;
        /// <summary>
        /// Forces a full redraw of the back buffer on the next PaintPanel; the form's Paint handler
        /// sets it and PaintPanel clears it.
        /// </summary>
        private bool _needRepaint = true;

        /// <summary>
        /// Exponent of distance in the attraction term; _alphaR below is the repulsion exponent.
        /// Their sum sets the exponent of _k, which with the defaults is (2+4)/3 = 2.
        /// </summary>
        private float _alphaA = 2;
        private float _alphaR = 4;
        /// <summary>
        /// Scale factor that LabelCalculation replaces before each layout. It is always negative
        /// there, so attraction and repulsion both come out negative.
        /// </summary>
        private float _k = -20;

        private string _description = "";

        /// <summary>
        /// Holds only the arcs PercentCalc keeps, stored symmetrically; _graphVirgin keeps every
        /// original weight so each new percentage starts again from the full matrix.
        /// </summary>
        private MatrixDefault _graph;
        private MatrixDefault _graphVirgin;

        /// <summary>
        /// Seeded from the clock, so two layouts of the same graph generally differ.
        /// </summary>
        private System.Random _rnd = new System.Random(unchecked((int)DateTime.Now.Ticks));

        /// <summary>
        /// Maps each distinct kept weight to its rank in ascending order, starting at 1, and
        /// attraction is multiplied by that rank. With weights 0.2, 0.5 and 0.9 the ranks are 1, 2
        /// and 3, so the heaviest arc pulls three times as hard as the lightest.
        /// </summary>
        private Hashtable _arcMap = new Hashtable();
        /// <summary>
        /// Kept arcs as Pair(weight, Pair(a, b)). PercentCalc first stores node indexes in a and b,
        /// then replaces them with the Graphic2DText objects that PaintLabels casts back.
        /// </summary>
        private ArrayList _edge = new ArrayList();
        /// <summary>
        /// Labels that are laid out and drawn: a subset of _graphic2DList in the same order,
        /// holding the same objects, so positions set here are shared by both lists.
        /// </summary>
        private Graphic2DTextList _bestLabelDisposition = new Graphic2DTextList();
        /// <summary>
        /// One label per matrix row, in matrix order; its Visible flag comes from the node
        /// selection dialog.
        /// </summary>
        private Graphic2DTextList _graphic2DList = new Graphic2DTextList();
        /// <summary>
        /// Label currently highlighted by the mouse, or null when none is highlighted.
        /// </summary>
        private Graphic2DText _selectedLabel;
        private GraphAdaptatorGraph _graphAdaptator;
        private GraphClicStringDelegate _clicStringDelegate;
        private GraphPropertyDelegate _propertyDelegate;
        #endregion

        #region Constructor
        /// <summary>
        /// Localises the texts, picks fonts and allocates the back buffer; no graph exists until
        /// drawGraph is called.
        /// </summary>
        public FormGraphNonOrientedLayout(Project project, GraphAdaptator adaptator, String title, String copyright) : base(project, adaptator, title)
        {
            InitializeComponent();

            // initialiser les ti
            toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
            toolBarButtonNodeSelect.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ElementSelection");
            toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
            toolBarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
            toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");

            // initialiser les ToolTip
            this.toolTip.SetToolTip(this.buttonClose, XmlLabelHandler.GetMsg("ToolTip.Close"));
            this.toolTip.SetToolTip(this.ButtonZoomMinus, XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
            this.toolTip.SetToolTip(this.ButtonZoomPlus, XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));

            // initialisaer les libellés
            this.buttonClose.Text = XmlLabelHandler.GetMsg("Close");
            this.labelPercent.Text = XmlLabelHandler.GetMsg("Percentage");

            this.Text = title;

            // The Font constructor can throw here, and the form's own font is used in that case.
            try
            {
                _fontArcVal = new Font("Small Fonts", 6);
            }
            catch
            {
                _fontArcVal = Font;
            }

            // The GDIFont setter also builds _fontTitle and flags a label re-measure; it has to
            // run before _exportFont copies _font.
            GDIFont = GraphAdaptatorGraph.Font;

            textBoxAlphaA.Text = _alphaA.ToString();
            textBoxAlphaR.Text = _alphaR.ToString();
            _exportFont = _font;
            _copyright = copyright;
            // Starting point for the deltas computed in FormGraphNonOrientedLayout_Resize.
            _dialogSize = new Size(Width, Height);

            _graphAdaptator = (GraphAdaptatorGraph)adaptator;
            _percent = _graphAdaptator.Percent;

            // Allocation is skipped while either panel dimension is zero.
            BackBufferInitialize(graphPanel.Width, graphPanel.Height);
        }
        #endregion

        /// <summary>
        /// IComponent IDisposable
        /// ménage avant destruction
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// export en mode POCO sMail
        /// </summary>
        public override void SendToClipboard()
        {
            // The public clipboard export goes through ExportToClipBoard, which paints first and
            // then places an enhanced metafile.
            ExportToClipBoard();
        }

        /// <summary>
        /// export en mode Word
        /// </summary>
        public override void SendToWord()
        {
            // Opens the project template in a new document editor and inserts the graph through
            // the overload below.
            DocumentEditor wordEditor = new DocumentEditor();
            wordEditor.LoadTemplate(_project.Template, true);
            SendToWord(wordEditor);
        }

        public override void SendToWord(DocumentEditor wordEditor)
        {
            // Resizes the panel to the editor's full drawing width and half its height, so the
            // copied picture fits the page. A 600 x 800 pixel zone gives a 600 x 400 panel. The
            // size change raises SizeChanged, which reallocates the back buffer at that size
            // before the export paints.
            Size drawingZoneSize = wordEditor.GetDrawingZoneInPixels(false);
            System.Drawing.Size panelSize = new Size(graphPanel.Width, graphPanel.Height);

            graphPanel.Size = new Size(drawingZoneSize.Width, drawingZoneSize.Height / 2);

            // The paragraph style is set before pasting so the picture lands in a centred block.
            wordEditor.SetTextStyle("Morphol Block Text Centered");
            this.SendToClipboard();
            wordEditor.Paste();
            wordEditor.NewLine();

            // Lays the labels out again and puts the panel back to its earlier size, which again
            // reallocates the back buffer and repaints.
            PercentCalc(comboBoxPercent.Text);
            graphPanel.Size = new Size(panelSize.Width, panelSize.Height);
        }

        /// <summary>
        /// inutile pour le moment
        /// </summary>
        public override void UpdateData()
        {
        }

        #region Methods

        /// <summary>
        /// initialisation du graphe
        /// </summary>
        public void drawGraph(String[] nameList, MatrixDefault graph)
        {
            // Updates the dynamic help text for this view before any check, so it changes even
            // when the input is rejected.
            InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxGraph"));

            // Each of the four checks (null matrix, null names, non-square matrix, name count
            // different from the matrix size) shows the same generic error and returns before any
            // field changes, so the previous graph stays on screen.
            if (graph == null)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (nameList == null)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (graph.Width != graph.Height)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (nameList.Length != graph.Width)
            {
                MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Two separate copies: PercentCalc clears and refills _graph, while _graphVirgin keeps
            // the input weights.
            _graph = (MatrixDefault)graph.Clone();
            _graphVirgin = (MatrixDefault)graph.Clone();

            // Every label starts at (0, 0); LabelCalculation assigns real positions.
            _graphic2DList = new Graphic2DTextList();
            for(int i = 0; i < nameList.Length; i++)
            {
                _graphic2DList.Add(nameList[i], 0, 0);
            }

            // A nonzero self-weight in cell [0,0] is the only case that resets _valMin and _valMax
            // to zero here; otherwise they keep their earlier values until the loop below.
            bool first = false;
            if (graph.Width != 0)
            {
                if (graph[0,0] != 0)
                {
                    _valMin = 0;
                    _valMax = _valMin;
                    first = true;
                }
                    
            }

            _arcMap.Clear();

            // ---------------------------------------------
            // calcul du min et du max
            // remplissage de la Hashtable
            // ---------------------------------------------
            for(int i = 0; i < graph.Width; i++)
            {
                for(int j = 0; j < graph.Height; j++)
                {
                    if(graph[i,j] != 0)
                    {
                        _valMin = (_valMin == 0) ? graph[j,i] : Math.Min(_valMin, graph[j,i]); // le premier arc
                        _valMax = Math.Max(_valMax, graph[j,i]);
                        first = true;
                        _arcMap[graph[i, j]] = 0; // valeur inutile seul les clés comptent
                    }
                }
            }

            // With no arc at all, both bounds become 1 so the range is defined.
            if(!first)
            {
                _valMin = _valMax = 1;
            }

            // The Hashtable is used only as a set of distinct weights; its keys are copied into a
            // list because the sort works on an ArrayList.
            ArrayList keys = new ArrayList(); 
            foreach (float fl in _arcMap.Keys)
                keys.Add(fl);         
            
            // ---------------------------------------------
            // tri des clés de la Hashtable (valeurs des arcs)
            // ---------------------------------------------
            global::Morphol.Miscellaneous.Sort.BubbleSort(keys, new global::Morphol.Miscellaneous.Sort.ComparisonDelegate(this.FloatComparisonMethod));

            // ---------------------------------------------
            // remplissage de la Hashtable de tri
            // ---------------------------------------------
            _arcMap.Clear();
            // Rebuilds the map as weight → rank, from 1 up: sorted keys 0.2, 0.5, 0.9 become
            // 0.2→1, 0.5→2, 0.9→3.
            for(int i = 0; i < keys.Count ; i++)
            {
                _arcMap[(float)keys[i]] = i + 1;
            }

            // ---------------------------------------------
            // duplication de la liste d'arguments (non nécessaire)
            // ---------------------------------------------
            _bestLabelDisposition = new Graphic2DTextList(_graphic2DList);
            // Sizes must be known before layout, because positions are top-left corners and
            // centres are derived from width and height.
            foreach (Graphic2DText label in _bestLabelDisposition)
            {
                using (Graphics lg = Graphics.FromHwnd(graphPanel.Handle))
                    label.Size = lg.MeasureString(label.Text, _font);
            }

            // ---------------------------------------------
            // calcul de la position des labels
            // ---------------------------------------------
            Graphics g = Graphics.FromHwnd(graphPanel.Handle);
            PointF titleSize = new PointF(g.MeasureString(_copyright, _fontCopyright).Height, g.MeasureString(this.Text, _font).Height);
            g.Dispose();

            SizeF drawingZoneSize = new SizeF(graphPanel.Width - 2 * titleSize.X - 14, graphPanel.Height - titleSize.Y - titleSize.X - 14);

            RectangleF drawingZone = new RectangleF(titleSize.X + 7, titleSize.Y + 7, drawingZoneSize.Width, drawingZoneSize.Height);
            // First layout over every label; PercentCalc at the end of this method lays out the
            // kept subset again.
            this.LabelCalculation(drawingZone);

            // The flags are set before PercentCalc so the refresh it triggers does a full
            // back-buffer redraw.
            _readyToPaint = true;
            _needRepaint = true;
            _labelListUpdate = true;
            // SetOptions writes the stored percentage into the combo box, and PercentCalc reads it
            // back from there.
            this.SetOptions();
            this.PercentCalc(comboBoxPercent.Text);
        }


        /// <summary>
        /// back buffer init
        /// </summary>
        private void BackBufferInitialize(int width, int height)
        {
            // A zero-sized panel, for example a minimised window, keeps the old bitmap, because a
            // Bitmap cannot be created with a zero dimension.
            if (width != 0 && height != 0)
            {
                // The old bitmap is released before it is replaced, so resizing does not
                // accumulate GDI objects.
                if (_backBufferImage != null)
                    _backBufferImage.Dispose();

                _backBufferImage = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                BackBufferClear();
            }
        }

        /// <summary>
        /// back buffer clear
        /// </summary>
        private void BackBufferClear()
        {
            // Drawing max zone in background
            Graphics backgroundGraphics = Graphics.FromImage(_backBufferImage);
            // The bitmap has no alpha channel, so clearing to white gives the export an opaque
            // background.
            backgroundGraphics.Clear(Color.White);
            backgroundGraphics.Dispose();
        }

        /// <summary>
        /// (private) SendToClipboard copie du contenu du presse papier dans un handle
        /// Le handle doit être converti en meta image avant
        /// </summary>
        /// <param name="g"></param>
        /// <param name="metafile"></param>
        /// <param name="src"></param>
        /// <param name="bound"></param>
        /// <returns></returns>
        private int SendToClipboard(DocumentEditor wordEditor, ref Graphics g, ref Metafile metafile, Bitmap src, Rectangle bound)
        {
            // Draw captured bitmap in visible part of metafile (with GDI+)
            g.DrawImage(src, new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), bound.Size), bound, System.Drawing.GraphicsUnit.Pixel);

            // Disposing the Graphics ends recording into the metafile; only then is its
            // enhanced-metafile handle taken and placed on the clipboard for the paste.
            g.Dispose();

            // Copy metafile to clipboard
            SendToClipboard(metafile.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
            wordEditor.Paste();

            // Create new GDI+ Metafile
            g = Graphics.FromHwnd(panelContainer.Handle);
            IntPtr hdc = g.GetHdc();
            metafile = new Metafile(hdc, EmfType.EmfOnly);
            g.ReleaseHdc(hdc);
            g.Dispose();
            g = Graphics.FromImage(metafile);

            return 1;
        }

        /// <summary>
        /// export vers l'imprimante
        /// </summary>
        private void ExportToPrinter()
        {
            // Printing runs only after the dialog is confirmed; any exception from Print shows the
            // localised print error.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    printDocument.Print();
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("Error.Print"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// recultiver les paramètres de la base de registre
        /// </summary>
        private void SetOptions()
        {
            // Reloads the display settings stored in the adaptator; going through GDIFont also
            // rebuilds the title font and flags a label re-measure.
            _showLabelBorder = GraphAdaptatorGraph.ShowLabelBorder;
            _showShadows = GraphAdaptatorGraph.ShowShadows;
            _showArcValue = GraphAdaptatorGraph.ShowArcValue;
            GDIFont = GraphAdaptatorGraph.Font;
            _highQualityRendering = GraphAdaptatorGraph.HighQuality;
            _percent = _graphAdaptator.Percent;

            // The percentage is shown with at most two decimals, so 0.755 appears as "75.5%".
            comboBoxPercent.Text = Math.Round(_percent * 100, 2).ToString() + "%";
        }

        /// <summary>
        /// export du schéma vers le clipboard in meta file format
        /// </summary>
        private void ExportToClipBoard()
        {
            // Paints the current state into the back buffer, then wraps that bitmap in an enhanced
            // metafile. The clipboard therefore gets a raster picture, not vector shapes.
            _needRepaint = true;

            Graphics g = Graphics.FromHwnd(graphPanel.Handle);
            PaintPanel(g);
            // Scales the label positions into the drawing bound again; the bitmap copied below is
            // the one PaintPanel has just drawn.
            LabelsAdjust(DrawingBound(g));
            // The panel's device context serves only as the metafile's reference device and is
            // released right after the metafile is created.
            IntPtr hdc = g.GetHdc();
            Metafile metafile = new Metafile(hdc, EmfType.EmfOnly);
            g.ReleaseHdc(hdc);
            g.Dispose();

            g = Graphics.FromImage(metafile);

            // Draw captured bitmap in visible part of metafile (with GDI+)
            g.DrawImage(_backBufferImage, 0, 0);
            g.Dispose();

            // The enhanced metafile handle is passed with the CF_ENHMETAFILE format.
            SendToClipboard(metafile.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
        }

        /// <summary>
        /// put object in the clip board
        /// </summary>
        /// <param name="data"></param>
        /// <param name="type"></param>
        private void SendToClipboard(IntPtr data, int type)
        {
            // First replaces the clipboard contents through WinForms, then writes the raw handle
            // with Win32 calls. If OpenClipboard fails the method returns silently and nothing is
            // placed.
            Clipboard.SetDataObject(new object());

            if (!Win32.OpenClipboard(panelContainer.Handle))
            {
                return;
            }

            // EmptyClipboard makes this window the clipboard owner, which SetClipboardData needs;
            // after the call the system owns the data handle.
            Win32.EmptyClipboard();
            Win32.SetClipboardData(type, data);
            Win32.CloseClipboard();
        }

        /// <summary>
        ///  get state on/off and change the flag and the check state
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="menuItem"></param>
        private void ToggleFlagAndUpdate(ref bool flag, MenuItem menuItem)
        {
            // Flips the referenced option, mirrors it on the menu check mark and forces a full
            // repaint.
            _needRepaint = true;
            flag = !flag;
            menuItem.Checked = flag;
            graphPanel.Refresh();
        }

        /// <summary>
        /// Orders Pair objects by their boxed float First value; PercentCalc uses it to sort arcs
        /// by weight in ascending order.
        /// </summary>
        private int ComparisonMethod(object first, object second)
        {
            float firstFirst = (float)((global::Morphol.Miscellaneous.Pair)first).First;
            float secondFirst = (float)((global::Morphol.Miscellaneous.Pair)second).First;

            if (firstFirst < secondFirst)
            {
                return -1;
            }
            if (firstFirst > secondFirst)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Ascending order of boxed floats; the casts throw for any other boxed type.
        /// </summary>
        private int FloatComparisonMethod(object first, object second)
        {
            float firstFirst = (float)first;
            float secondFirst = (float)second;

            if (firstFirst < secondFirst)
            {
                return -1;
            }
            if (firstFirst > secondFirst)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// position relative de c entre a et b
        /// </summary>
        private float CalcMu(float a, float b, float c)
        {
            // Returns how far c lies from a toward b: a = 10, b = 20, c = 15 gives 0.5, and a
            // result outside 0..1 means c is outside the span. Callers only call it when a differs
            // from b.
            return (c - a) / (b - a);
        }

        /// <summary>
        /// Checks the label's bottom-left corner (p4) and top-right corner (p5) against the span of
        /// segment p1–p2 on each axis where the segment has extent. Any corner outside the span
        /// gives false; a segment that is a single point gives true.
        /// </summary>
        private bool DoesIntersect(Graphic2DText label, PointF p1, PointF p2)
        {
            PointF p3 = label.PointPosition;
            PointF p4 = new PointF(p3.X, label.PointPosition.Y + label.Height);
            PointF p5 = new PointF(p3.X + label.Width, label.PointPosition.Y);

            if (p1.Y != p2.Y)
            {
                float mu = CalcMu(p1.Y, p2.Y, p4.Y);
                if (mu < 0 || mu > 1)
                    return false;
                mu = CalcMu(p1.Y, p2.Y, p5.Y);
                if (mu < 0 || mu > 1)
                    return false;
            }

            if (p1.X != p2.X)
            {
                float mu = CalcMu(p1.X, p2.X, p4.X);
                if (mu < 0 || mu > 1)
                    return false;
                mu = CalcMu(p1.X, p2.X, p5.X);
                if (mu < 0 || mu > 1)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// ajustement du pourcentage
        /// </summary>
        /// <param name="str"></param>
        private void PercentCalc(string str)
        {
            // recupérer la chaine
            str = str.Replace("%", "");

            // recalculer les arcs
            try
            {
                // Parsed with the current culture's number format: "75%" becomes "75" and then
                // 0.75. A parse failure or a value outside 0..1 ends in the catch below.
                _percent = (float.Parse(str) / 100);

                if (_percent < 0 || _percent > 1)
                {
                    throw new InvalidOperationException(XmlLabelHandler.GetMsg("Error.Percent"));
                }
                // Stored in the adaptator so the next window and SetOptions start from the same
                // percentage.
                _graphAdaptator.Percent = _percent;

                // ---------------------------------------------
                // il faut plus prendre en compte les noeuds non sélectionnés
                // ---------------------------------------------
                int i, j;
                // Collects only the upper triangle (i < j) of the original matrix between visible
                // nodes, as Pair(weight, Pair(i, j)), so each undirected arc appears once.
                ArrayList arcList = new ArrayList();
                for (i = 0; i < _graph.Height; i++)
                {
                    if (_graphic2DList.Get(i).Visible)
                        for (j = i + 1; j < _graph.Width; j++)
                        {
                            if (_graphic2DList.Get(j).Visible)
                                if (_graphVirgin[i, j] != 0)
                                    arcList.Add(new global::Morphol.Miscellaneous.Pair(_graphVirgin[i, j], new global::Morphol.Miscellaneous.Pair(i, j)));
                        }
                }
                // Ascending sort, so the loop below walks from the end and takes the heaviest arcs
                // first.
                global::Morphol.Miscellaneous.Sort.BubbleSort(arcList, new global::Morphol.Miscellaneous.Sort.ComparisonDelegate(ComparisonMethod));
                _edge = new ArrayList();

                // Clears all of _graph, diagonal included, before the kept arcs are written back.
                for (i = 0; i < _graph.Width; i++)
                {
                    for (j = 0; j < _graph.Height; j++)
                    {
                        _graph[j, i] = 0;
                    }
                }

                // The share is truncated: 7 arcs at 50% keep 3. At 5%, any graph with fewer than
                // 20 arcs keeps none.
                int portion = (int)(arcList.Count * _percent);
                global::Morphol.Miscellaneous.Pair current;
                // Each kept arc is written to both [a,b] and [b,a], which keeps _graph symmetric;
                // the rest of the class relies on this.
                for (i = arcList.Count - 1; i >= 0 && _edge.Count < portion; i--)
                {
                    current = (global::Morphol.Miscellaneous.Pair)arcList[i];
                    global::Morphol.Miscellaneous.Pair coord = (global::Morphol.Miscellaneous.Pair)current.Second;
                    int index0 = (int)coord.First;
                    int index1 = (int)coord.Second;

                    if (_graphic2DList.Get(index0).Visible && _graphic2DList.Get(index1).Visible)
                    {
                        _graph[index0, index1] = (float)current.First;
                        _graph[index1, index0] = (float)current.First;

                        _edge.Add(current);
                    }
                }

                // ---------------------------------------------
                // calcul du min et du max
                // remplissage de la Hashtable
                // ---------------------------------------------
                _valMin = 0;
                _valMax = 0;
                bool first = false;
                _arcMap.Clear();
                for (j = 0; j < _graph.Width; j++)
                {
                    for (i = j + 1; i < _graph.Height; i++)
                    {
                        if (_graph[i, j] != 0)
                        {
                            _valMin = (_valMin == 0) ? _graph[i, j] : Math.Min(_valMin, _graph[i, j]); // le premier arc
                            _valMax = Math.Max(_valMax, _graph[i, j]);
                            first = true;
                            _arcMap[_graph[i, j]] = 0; // valeur inutile seul les clés comptent
                        }
                        if (_graph[j, i] != 0)
                        {
                            _valMin = (_valMin == 0) ? _graph[j, i] : Math.Min(_valMin, _graph[j, i]); // le premier arc
                            _valMax = Math.Max(_valMax, _graph[j, i]);
                            first = true;
                            _arcMap[_graph[j, i]] = 0; // valeur inutile seul les clés comptent
                        }
                    }
                }

                if (!first)
                {
                    _valMin = _valMax = 1;
                }

                ArrayList keys = new ArrayList();
                foreach (Single fl in _arcMap.Keys)
                    keys.Add(fl);

                // ---------------------------------------------
                // tri des clés de la Hashtable (valeurs des arcs)
                // ---------------------------------------------
                global::Morphol.Miscellaneous.Sort.BubbleSort(keys, new global::Morphol.Miscellaneous.Sort.ComparisonDelegate(this.FloatComparisonMethod));

                // ---------------------------------------------
                // remplissage de la Hashtable de tri
                // ---------------------------------------------
                _arcMap.Clear();
                for (i = 0; i < keys.Count; i++)
                {
                    _arcMap[(float)keys[i]] = i + 1;
                }

                // A node is displayed only when both its column sum and its row sum in _graph are
                // nonzero; the row sum is skipped once the column has ruled the node out.
                _bestLabelDisposition.Clear();
                for (i = 0; i < _graphic2DList.Count; i++)
                {
                    bool libelled = true;
                    float sum = 0;
                    for (j = 0; j < _graph.Width; j++)
                        sum += _graph[j, i];

                    libelled = sum != 0 ? libelled : false;

                    sum = 0;
                    for (j = 0; j < _graph.Height && libelled != false; j++)
                        sum += _graph[i, j];

                    libelled = sum != 0 ? libelled : false;

                    // The same label object is added, not a copy, so layout positions written
                    // through this list are seen through _graphic2DList too.
                    if (libelled)
                        _bestLabelDisposition.Add(_graphic2DList.Get(i));
                }

                // This layout uses DrawingBound, which leaves room below for the caption rows.
                using (Graphics g = Graphics.FromHwnd(graphPanel.Handle))
                    LabelCalculation(DrawingBound(g));

                // Replaces the node indexes of each kept arc with the label objects. The Pairs
                // were all created earlier in this call, so none is converted twice.
                for (i = 0; i < _edge.Count; i++)
                {
                    global::Morphol.Miscellaneous.Pair pair = (global::Morphol.Miscellaneous.Pair)_edge[i];
                    global::Morphol.Miscellaneous.Pair p = (global::Morphol.Miscellaneous.Pair)pair.Second;
                    p.First = _graphic2DList.Get((int)p.First);
                    p.Second = _graphic2DList.Get((int)p.Second);
                }

                // UpdateGraphic runs LabelCalculation once more on its own zone and refreshes the
                // panel.
                using (Graphics g = Graphics.FromHwnd(graphPanel.Handle))
                    this.UpdateGraphic(g, _font, false);
            }
            catch
            {
                // Any failure inside the block, not only a bad percentage, ends here with the
                // percentage error message.
                System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("Error.Percent"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// mise à jour du dessin
        /// </summary>
        private void UpdateGraphic(Graphics g, Font font, bool printToGraphic)
        {
            // Uses the same zone formula as drawGraph, but measures the title with the given font.
            PointF titleSize = new PointF(g.MeasureString(_copyright, _fontCopyright).Height, g.MeasureString(this.Text, font).Height);
            SizeF drawingZoneSize = new SizeF(graphPanel.Width - 2 * titleSize.X - 14, graphPanel.Height - titleSize.Y - titleSize.X - 14);

            RectangleF drawingZone = new System.Drawing.RectangleF(titleSize.X + 7, titleSize.Y + 7, drawingZoneSize.Width, drawingZoneSize.Height);
            this.LabelCalculation(drawingZone);
            // Flagging a re-measure makes the refresh below do a full redraw with fresh label
            // sizes; with printToGraphic set, the panel is first painted into g directly.
            _labelListUpdate = true;

            if (printToGraphic)
                this.PaintPanel(g);

            _labelListUpdate = true;
            graphPanel.Refresh();
        }


        /// <summary>
        /// Measures every displayed label with the given font and clears the re-measure flag;
        /// PaintPanel calls it before scaling the layout.
        /// </summary>
        private void LabelListUpdate(Graphics g, Font font)
        {
            foreach (Graphic2DText text in _bestLabelDisposition)
            {
                text.Size = g.MeasureString(text.Text, font);
            }

            _labelListUpdate = false;
        }
        #endregion

        #region Deu

        /// <summary>
        /// detection de collision segment / segment
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        private bool DoesIntersect(PointF p1, PointF p2, PointF p3, PointF p4)
        {
            // p1 x p2
            float denom = (p4.X - p3.X) * (p2.Y - p1.Y) - (p4.Y - p3.Y) * (p2.X - p1.X);

            // Solves the two lines in parametric form. A zero denominator means the segments are
            // parallel or collinear, and that case counts as no crossing.
            if (denom == 0) return false;

            float num1 = (p1.X - p3.X) * (p4.Y - p3.Y) - (p1.Y - p3.Y) * (p4.X - p3.X);
            float num2 = (p3.Y - p1.Y) * (p2.X - p1.X) + (p1.X - p3.X) * (p2.Y - p1.Y);

            float r1 = num1 / denom;
            float r2 = num2 / denom;

            // Both parameters must lie strictly inside 0..1, so segments that only share an
            // endpoint, such as two arcs leaving one label centre, do not count. (0,0)–(2,2)
            // against (0,2)–(2,0) gives denom 8, r1 = 4/8 and r2 = 4/8, so they cross.
            return (r1 > 0 && r1 < 1 && r2 > 0 && r2 < 1);
        }

        /// <summary>
        /// centre du label
        /// </summary>
        /// <param name="upperLeft"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private PointF LabelCenter(PointF upperLeft, SizeF size)
        {
            // A label at (10, 20) sized 40 x 12 has its centre at (30, 26).
            return new PointF(upperLeft.X + size.Width / 2, upperLeft.Y + size.Height / 2);
        }

        /// <summary>
        /// centre du label
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        private PointF LabelCenter(Graphic2DText label)
        {
            // Same computation, using the label's stored size and position.
            SizeF size = label.Size;
            PointF upperLeft = label.PointPosition;

            return new PointF(upperLeft.X + size.Width / 2, upperLeft.Y + size.Height / 2);
        }

        /// <summary>
        /// nombre d'intersection
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="srcIndex"></param>
        /// <returns></returns>
        private int NbIntersections(PointF pt, int srcIndex)
        {
            // Builds one segment between the centres of displayed labels i < j when both matrix
            // cells are nonzero, with the candidate point pt replacing the centre of label
            // srcIndex. Rows of _graph are read by display index here.
            int i, j;
            int cmpt = 0;

            global::Morphol.Miscellaneous.Pair pp, mp;
            ArrayList segments = new ArrayList();
            for (i = 0; i < _bestLabelDisposition.Count; i++)
            {
                for (j = i + 1; j < _bestLabelDisposition.Count; j++)
                {
                    if (_graph[i, j] != 0 && _graph[j, i] != 0)
                    {
                        pp = new global::Morphol.Miscellaneous.Pair(0, 0);

                        if (i == srcIndex)
                            pp.First = pt;
                        else
                            pp.First = LabelCenter(_bestLabelDisposition.Get(i));

                        if (j == srcIndex)
                            pp.Second = pt;
                        else
                            pp.Second = LabelCenter(_bestLabelDisposition.Get(j));

                        segments.Add(pp);
                    }
                }
            }
            // Counts pairs for every i and every j from 1, so a crossing between two segments
            // after the first is counted twice. A segment tested against itself is collinear and
            // adds nothing.
            for (i = 0; i < segments.Count; i++)
            {
                for (j = 1; j < segments.Count; j++)
                {
                    pp = (global::Morphol.Miscellaneous.Pair)segments[i];
                    mp = (global::Morphol.Miscellaneous.Pair)segments[j];
                    if (DoesIntersect((PointF)pp.First, (PointF)pp.Second, (PointF)mp.First, (PointF)mp.Second))
                        cmpt++;
                }
            }

            return cmpt;
        }

        /// <summary>
        /// position initiale aléatoire
        /// </summary>
        /// <param name="label"></param>
        /// <param name="zone"></param>
        /// <param name="relative"></param>
        /// <returns></returns>
        private PointF PositionRandom(Graphic2DText label, RectangleF zone, float relative)
        {
            // With relative 0, the top-left corner is drawn uniformly so the label fits in the
            // zone. A 460-wide zone and a 60-wide label give X offsets 0..399. A label wider than
            // the zone widens the range to its own width, so the random bound never goes negative
            // and the offset is 0.
            if (relative == 0)
            {
                SizeF size = label.Size;
                RectangleF truncZone = new RectangleF(zone.Location, zone.Size);
                truncZone.Width = Math.Max(truncZone.Width, label.Width);
                truncZone.Height = Math.Max(truncZone.Height, label.Height);
                return new PointF(zone.Left + _rnd.Next((int)(truncZone.Width - size.Width)),
                                 zone.Top + _rnd.Next((int)(truncZone.Height - size.Height)));
            }

            // With relative > 0, the label moves around its current position by up to half the
            // spread: relative 0.1 on a 460-wide zone gives spreadX 46 and an X offset of
            // −23..+22.
            int spreadX = (int)(zone.Width * relative);
            int spreadY = (int)(zone.Height * relative);

            return new PointF(label.LabelPosition.X + _rnd.Next(spreadX) - spreadX / 2,
                             label.LabelPosition.Y + _rnd.Next(spreadY) - spreadY / 2);
        }

        /// <summary>
        /// tension de l'arc
        /// </summary>
        /// <param name="firstPt"></param>
        /// <param name="secondPt"></param>
        /// <returns></returns>
        private float ForceAttraction(PointF firstPt, PointF secondPt)
        {
            // Distance raised to _alphaA and divided by the negative _k, so the result is negative
            // and grows in size with distance: distance 10, _alphaA 2 and _k −20 give 100 / −20 =
            // −5.
            return Convert.ToSingle(Math.Pow(Math.Sqrt(Math.Pow(firstPt.X - secondPt.X, 2) +
                                                      Math.Pow(firstPt.Y - secondPt.Y, 2)),
                                             _alphaA)
                                   / _k);
        }

        /// <summary>
        /// tension
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="srcIndex"></param>
        /// <returns></returns>
        private float ForceAttraction(PointF pt, int srcIndex)
        {
            // Finds the matrix row of the displayed label by matching texts through the full list;
            // the first node with that text is used.
            float energy = 0;
            // les labels affichés sont une partie des noeuds, dans leur ordre : _graph suit la liste complète des noeuds
            int src = 0, j = 0;
            while (_graphic2DList.Get(src).Text != _bestLabelDisposition.Get(srcIndex).Text)
                src++;

            // j only moves forward because both lists keep the same order; the diagonal of _graph
            // is zero after PercentCalc, so the label never attracts itself.
            for (int i = 0; i < _bestLabelDisposition.Count; i++, j++)
            {
                while (_graphic2DList.Get(j).Text != _bestLabelDisposition.Get(i).Text)
                    j++;
                if (_graph[src, j] != 0 || _graph[j, src] != 0)
                {
                    // The rank of the arc's weight scales the pull, so heavier arcs draw their
                    // labels closer.
                    energy += (int)(_arcMap[_graph[src, j]])
                              * ForceAttraction(pt, _bestLabelDisposition.Get(i).PointPosition);
                }
            }

            return energy;
        }

        /// <summary>
        /// répulsion
        /// </summary>
        /// <param name="firstPt"></param>
        /// <param name="secondPt"></param>
        /// <returns></returns>
        private float ForceRepulsion(System.Drawing.PointF firstPt, System.Drawing.PointF secondPt)
        {
            // Labels farther apart than _frontier do not repel. Otherwise the result is
            // −k²/d^_alphaR: _k −20, distance 10 and _alphaR 4 give −400 / 10000 = −0.04.
            // Coincident points give negative infinity.
            double distance = Math.Sqrt(Math.Pow(firstPt.X - secondPt.X, 2) + Math.Pow(firstPt.Y - secondPt.Y, 2));
            if (distance > _frontier)
                return 0;
            return Convert.ToSingle(-_k * _k * (1 / Math.Pow(distance, _alphaR)));
        }

        /// <summary>
        /// répulsion
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="avoidIndex"></param>
        /// <returns></returns>
        private float ForceRepulsion(PointF pt, int avoidIndex)
        {
            // Sums the repulsion from every other displayed label, skipping the moving one by its
            // display index.
            float energy = 0;

            for (int i = 0; i < _bestLabelDisposition.Count; i++)
            {
                if (i != avoidIndex)
                {
                    energy += ForceRepulsion(pt, _bestLabelDisposition.Get(i).PointPosition);
                }
            }
            return energy;
        }

        /// <summary>
        /// alignement de tous les sommets
        /// </summary>
        /// <param name="zone"></param>
        private void LabelsAdjust(RectangleF zone)
        {
            // Nothing to scale without labels; the list's minimum and maximum would have no
            // meaning.
            if (_bestLabelDisposition.Count == 0)
                return;

            // Shadow and border room keeps the lowest and rightmost label inside the frame.
            int shadow = _showShadows ? _shadow + 4: 4;
            PointF upperLeft = new PointF(_bestLabelDisposition.MinXLabel, _bestLabelDisposition.MinYLabel);
            PointF bottomRight = new PointF(_bestLabelDisposition.MaxXLabel, _bestLabelDisposition.MaxYLabel);

            RectangleF labelRect = new RectangleF(upperLeft.X, upperLeft.Y,
                                                  bottomRight.X - upperLeft.X + shadow,
                                                  bottomRight.Y - upperLeft.Y + shadow);

            // The two axes are scaled independently to fill the zone less 10 pixels per side.
            // Labels spanning 207 x 107 (shadow included) in a 460 x 486 zone give scaleX =
            // 440/207 ≈ 2.13 and scaleY = 466/107 ≈ 4.36.
            float scaleX = (zone.Width - 20) / labelRect.Width;
            float scaleY = (zone.Height - 20) / labelRect.Height;

            // Shifts to the origin, applies Transform with both factors, then shifts to the zone's
            // top-left corner plus the 10-pixel margin.
            _bestLabelDisposition.Translate(-labelRect.Left, -labelRect.Top);
            _bestLabelDisposition.Transform(scaleX, scaleY);
            _bestLabelDisposition.Translate(zone.Left + 10, zone.Top + 10);
        }

        /// <summary>
        /// énergie d'un sommet placé au point donné
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="srcIndex"></param>
        private float Energy(PointF pt, int srcIndex)
        {
            // The annealing minimises the size of the summed forces, which are both negative, not
            // their signed value.
            return Math.Abs(ForceAttraction(pt, srcIndex) + ForceRepulsion(pt, srcIndex));
        }


        /// <summary>
        /// With two labels or fewer, the frontier is the zone's diagonal, so every pair repels.
        /// </summary>
        private float FrontierCalculation(RectangleF zone)
        {
            if(_bestLabelDisposition.Count <= 2)
                return Convert.ToSingle(Math.Sqrt(Math.Pow(zone.Width, 2) + Math.Pow(zone.Height, 2)));
            // hypotenuse passant par les trois sommets (hypothèse de l'optimalité initiale)

            Size frontier = new Size((int)zone.Width, (int)((zone.Height) * 2.0 / Math.Sqrt(3.0))); // espace de travail de dimentions isométriques
            int nbRect = _bestLabelDisposition.Count;
            int width;
            int height;
            int cmpt = 1;
            int result = 1;

            while (nbRect >= _bestLabelDisposition.Count)
            {
                width = frontier.Width / cmpt;
                height = frontier.Height / cmpt;
                nbRect = (width + 1) * (height / 2 + height % 2) + (height - 1) * width;
                result = cmpt++;
            }
            return result;
        }

        /// <summary>
        /// Calculation de la position des labels par recuit simulé
        /// </summary>
        private void LabelCalculation(RectangleF zone)
        {
            // An empty label list returns before the wait cursor is set.
            if (_bestLabelDisposition.Count == 0)
                return;

            this.Cursor = Cursors.WaitCursor;
            int i;

            int nbRect = _bestLabelDisposition.Count;
            float Ti = 1000;
            float Tf = 1;
            float coolingRate = 0.95f;
            float deltaEnergy;
            float iteration, currentIteration;

            float[] tempEnergy = new float[_bestLabelDisposition.Count];

            // position aléatoire
            for (i = 0; i < nbRect; i++)
            {
                _bestLabelDisposition.Get(i).PointPosition =
                    PositionRandom(_bestLabelDisposition.Get(i), zone, 0);
            }

            _frontier = FrontierCalculation(zone);

            // The exponent is (_alphaA + _alphaR) / 3: a frontier of 58 with exponents 2 and 4
            // gives _k = −58² = −3364.
            _k = -Convert.ToSingle(Math.Pow(_frontier, (_alphaA + _alphaR) / 3));

            // coefficient multiplicateur
            iteration = (int)Math.Ceiling(-Math.Log(Ti - Tf) / Math.Log(coolingRate));
            currentIteration = iteration;

            PointF currentPoint;
            Graphic2DText label;
            // Temperature falls from 1000 by a factor of 0.95 per round while it is at least 1,
            // which gives 135 rounds, since 1000 × 0.95^134 ≈ 1.03 and the next value is below 1.
            for (float temperature = Ti; temperature >= Tf; temperature *= coolingRate)
            {
                // Energies are taken once per round, so each move is compared with the label's
                // energy at the start of the round, even after other labels have moved.
                for (i = 0; i < nbRect; i++)
                {
                    tempEnergy[i] = Energy(_bestLabelDisposition.Get(i).PointPosition, i);
                }

                for (i = 0; i < nbRect; i++)
                {
                    label = _bestLabelDisposition.Get(i);

                    // Each candidate is a fresh random spot anywhere in the zone, not a small step
                    // from the current position.
                    currentPoint = PositionRandom(label, zone, 0);
                    deltaEnergy = Energy(currentPoint, i) - tempEnergy[i];

                    if (deltaEnergy != 0)
                    {
                        // Metropolis rule: lower energy is always accepted, and higher energy with
                        // probability exp(−Δ/T). Δ = 500 is kept about 61% of the time at T = 1000
                        // and almost never near T = 1; equal energy is never accepted.
                        if ((deltaEnergy < 0) || _rnd.NextDouble() <= Math.Exp(-deltaEnergy / temperature))
                        {
                            label.PointPosition = currentPoint;
                        }
                    }
                }

                currentIteration--;
            }

            // Rescales the final layout to fill the zone before the cursor is restored.
            LabelsAdjust(zone);
            this.Cursor = Cursors.Default;
        }

        private Rectangle DrawingBound(Graphics g)
        {
            Size titleSize = g.MeasureString(_copyright, _fontCopyright).ToSize();
            Size origin = new Size(graphPanel.Width - 4 - 2 * titleSize.Height, 0);
            Size textSize = g.MeasureString(this.Text, _fontTitle, origin.Width).ToSize();
            Size labelSize = g.MeasureString("pl", _font).ToSize();
            origin.Height = graphPanel.Height - 6 - textSize.Height - titleSize.Height -
                            _graphAdaptator.Caption.Length * labelSize.Height - 10; // exigue

            return new Rectangle(new Point(titleSize.Height + 2, textSize.Height + 4), origin);
        }

        private Rectangle CaptionBound(Graphics g)
        {
            Size titleSize = g.MeasureString(_copyright, _fontCopyright).ToSize();
            Rectangle drawingBound = DrawingBound(g);

            return new Rectangle(drawingBound.Left, drawingBound.Bottom + 10,
                                 drawingBound.Width, graphPanel.Height - 10 - drawingBound.Bottom - titleSize.Height - 2);
        }

        /// <summary>
        /// Mise à jour de l'état du graph
        /// </summary>
        private void PaintPanel(Graphics g)
        {
            // Quality modes are set on both the screen and back-buffer Graphics, so direct
            // highlights and the buffered picture look alike.
            Graphics backgroundGraphics = Graphics.FromImage(_backBufferImage);

            //Affichage optimal ou non
            if (_highQualityRendering)
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                backgroundGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                backgroundGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }

            {
                // Without a pending flag, the existing bitmap is simply copied again, which keeps
                // ordinary invalidations cheap.
                if (_labelListUpdate || _needRepaint)
                {
                    this.BackBufferClear();

                    // Label sizes are refreshed before LabelsAdjust, so scaling uses the current
                    // font metrics.
                    if (_labelListUpdate)
                        this.LabelListUpdate(backgroundGraphics, _font);

                    Rectangle drawingBound = DrawingBound(g);
                    Rectangle captionBound = CaptionBound(g);

                    // Scaling runs on every full redraw, so a panel resize stretches the existing
                    // layout without another annealing run.
                    LabelsAdjust(drawingBound);

                    // rectangle du cadre interne de dessin
                    backgroundGraphics.DrawRectangle(Pens.Black, drawingBound);

                    //titre
                    PaintTitle(backgroundGraphics, this.Text);

                    // dessin du graphe
                    PaintLabels(_bestLabelDisposition, _graph, backgroundGraphics);

                    // description
                    PaintCaption(backgroundGraphics, captionBound);

                    //copyright vertical
                    StringFormat copyrightFormat = new StringFormat(StringFormatFlags.DirectionVertical);
                    copyrightFormat.Alignment = StringAlignment.Far;
                    backgroundGraphics.DrawString(_copyright, _fontCopyright, Brushes.Black, drawingBound.Right, drawingBound.Bottom + 1, copyrightFormat);
                }
            }

            // *********************
            // drawing back buffer *
            // *********************
            g.DrawImageUnscaled(_backBufferImage, 0, 0);

            // The back-buffer Graphics is released after the copy, and the flag is cleared so
            // later paints only copy the bitmap.
            backgroundGraphics.Dispose();

            _needRepaint = false;
        }

        private void PaintCaption(Graphics g, Rectangle bound)
        {
            // Each caption line is drawn next to a short sample stroke in the pen of the matching
            // arc band; at most five lines are drawn, one per pen.
            int pad = 20;
            int gap = 5;

            Size labelSize = g.MeasureString("pl", _font).ToSize();

            // The row height comes from measuring "pl", a sample with both a rising and a
            // descending letter.
            int height = labelSize.Height;
            int sommetOrdinate = bound.Top + height / 2;
            Pen[] p = {new Pen(Color.FromArgb(128, 128, 128), 1), new Pen(Color.FromArgb(96, 96, 96), 1),
                      new Pen(Color.FromArgb(64, 64, 255), 1), new Pen(Color.FromArgb(64, 64, 255), 2),
                      new Pen(Color.FromArgb(255, 64, 64), 2)};
            float[] dashValues = { 1, 4 };
            Rectangle textBound = new Rectangle(bound.Left + pad + gap, bound.Top, bound.Width - pad - gap, height);
            p[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            p[0].DashPattern = dashValues;
            for (int i = 0; i < Math.Min(p.Length, _graphAdaptator.Caption.Length); i++)
            {
                g.DrawLine(p[i], bound.Left, sommetOrdinate, textBound.Left - gap, sommetOrdinate);
                g.DrawString(_graphAdaptator.Caption[i], _font, Brushes.Black, textBound);
                sommetOrdinate += height;
                textBound.Y += height;
            }
        }

        private void PaintLabels(Graphic2DTextList labelList, MatrixDefault graph, Graphics g)
        {
            int i;
            int colorValue;
            // pValue is the width of the kept weight range and feeds the colour bands below.
            float value, pValue = (_valMax - _valMin);

            float[] dashValues = { 1, 4 };
            StringFormat strFormat = new StringFormat();
            Pen[] p = {new Pen(Color.FromArgb(128, 128, 128), 1), new Pen(Color.FromArgb(96, 96, 96), 1),
                      new Pen(Color.FromArgb(64, 64, 255), 1), new Pen(Color.FromArgb(64, 64, 255), 2),
                      new Pen(Color.FromArgb(255, 64, 64), 2)};

            p[0].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            p[0].DashPattern = dashValues;

            // tracé des arcs
            for (i = _edge.Count - 1; i >= 0; i--)
            {
                global::Morphol.Miscellaneous.Pair pair = (global::Morphol.Miscellaneous.Pair)_edge[i];
                value = (float)pair.First;

                if (value != 0)
                {
                    pair = (global::Morphol.Miscellaneous.Pair)pair.Second;
                    Graphic2DText pt1 = (Graphic2DText)pair.First;
                    Graphic2DText pt2 = (Graphic2DText)pair.Second;

                    Point srcPoint = pt1.PointPositionInt;
                    Point dstPoint = pt2.PointPositionInt;

                    // Arcs join the label centres, computed from the integer top-left corner plus
                    // half the size.
                    srcPoint = new Point(srcPoint.X + (int)(pt1.Width / 2), srcPoint.Y + (int)(pt1.Height / 2));
                    dstPoint = new Point(dstPoint.X + (int)(pt2.Width / 2), dstPoint.Y + (int)(pt2.Height / 2));

                    // Position of the weight within the range picks a band: under 0.25 dotted
                    // grey, under 0.5 dark grey, under 0.75 thin blue, under 0.95 thick blue,
                    // otherwise thick red. With min 1 and max 5, weight 4 gives 0.75, thick blue.
                    // With a zero-width range the quotient is NaN or infinite and every arc lands
                    // in the red band.
                    float temp = Math.Abs((value - _valMin) / pValue);
                    if (temp < 0.25)
                        colorValue = 0;
                    else if (temp < 0.5)
                        colorValue = 1;
                    else if (temp < 0.75)
                        colorValue = 2;
                    else if (temp < 0.95)
                        colorValue = 3;
                    else
                        colorValue = 4;

                    g.DrawLine(p[colorValue], srcPoint.X, srcPoint.Y, dstPoint.X, dstPoint.Y);
                }
            }

            // tracé des valeurs d'arcs
            if (_showArcValue)
            {
                strFormat.Alignment = StringAlignment.Center;
                for (i = _edge.Count - 1; i >= 0; i--)
                {
                    global::Morphol.Miscellaneous.Pair pair = (global::Morphol.Miscellaneous.Pair)_edge[i];
                    // Values are shown to one decimal, and those that round to 0 are skipped.
                    value = Convert.ToSingle(Math.Round((float)pair.First, 1));
                    if (value != 0)
                    {
                        pair = (global::Morphol.Miscellaneous.Pair)pair.Second;
                        Graphic2DText pt1 = (Graphic2DText)pair.First;
                        Graphic2DText pt2 = (Graphic2DText)pair.Second;

                        Point srcPoint = pt1.PointPositionInt;
                        Point dstPoint = pt2.PointPositionInt;

                        srcPoint = new Point(srcPoint.X + (int)(pt1.Width / 2), srcPoint.Y + (int)(pt1.Height / 2));
                        dstPoint = new Point(dstPoint.X + (int)(pt2.Width / 2), dstPoint.Y + (int)(pt2.Height / 2));

                        Point middle = new Point((srcPoint.X + dstPoint.X) / 2, (srcPoint.Y + dstPoint.Y) / 2);

                        // ----------------------------------------------------
                        // dessin des librtés des valeurs de l'arcs
                        // ----------------------------------------------------
                        double dx = (double)(srcPoint.X - dstPoint.X);
                        double dy = (double)(srcPoint.Y - dstPoint.Y);
                        double s = Math.Sqrt(dx * dx + dy * dy);

                        dx /= s;
                        dy /= s;

                        double temp = dx;
                        dx = -dy;
                        dy = temp;

                        Size txtSize = g.MeasureString(value.ToString(), _fontArcVal).ToSize();
                        middle.X -= txtSize.Width / 2;
                        middle.Y -= txtSize.Height / 2;

                        // The perpendicular is scaled by the text size so the value sits beside
                        // the line: an arc whose source lies to the right gives (0, 1) and moves
                        // the text down by its own height.
                        dx *= txtSize.Width;
                        dy *= txtSize.Height;

                        g.DrawString(value.ToString(), _fontArcVal, Brushes.Black, middle.X + (int)dx, middle.Y + (int)dy);
                    }
                }
            }

            // tracé des centres
            for (i = 0; i < labelList.Count; i++)
            {
                PaintLabel(g, labelList.Get(i), _font,
                          labelList.Get(i).BackColor,
                          Color.Black);
            }
        }

        private void PaintLabel(Graphics g, Graphic2DText label, Font font, Color backColor, Color labelBorder)
        {
            // surface du centre
            SolidBrush backBrush = new SolidBrush(backColor);
            // The rectangle uses the integer label position and the measured size truncated to
            // whole pixels.
            Pen borderPen = new Pen(labelBorder);
            System.Drawing.Rectangle labelRect;
            float delta;
            float deltaRound;

            Point labelLocation = label.LabelPositionInt;
            labelRect = new Rectangle(labelLocation.X,
                                      label.LabelPositionInt.Y,
                                      (int)label.Width, (int)label.Height);

            delta = font.Size / 2;
            deltaRound = (int)(delta / 2);

            if (_showLabelBorder)
            {
                // The shadow is a bottom strip and a right strip offset by _shadow pixels, and is
                // drawn only together with the border.
                if (_showShadows)
                {
                    // draw shadow
                    g.FillRectangle(Brushes.Gray, labelRect.X + _shadow, labelRect.Y + labelRect.Height,
                        labelRect.Width, _shadow);
                    g.FillRectangle(Brushes.Gray, labelRect.X + labelRect.Width, labelRect.Y + _shadow,
                        _shadow, labelRect.Height - _shadow + 1);
                }

                // draw filled rectangle
                g.FillRectangle(backBrush, labelRect);
                g.DrawRectangle(borderPen, labelRect);
            }

            // label's text
            g.DrawString(label.Text, font, Brushes.Black, labelRect.Location.X, labelRect.Location.Y);
            // Brush and pen are created for each label and released at the end.
            backBrush.Dispose();
            borderPen.Dispose();
        }

        private void PaintTitle(Graphics g, string title)
        {
            // The title is centred across the whole panel width at the top and wraps inside the
            // panel rectangle.
            Rectangle titleRect = new Rectangle(new Point(0, 0), graphPanel.Size);
            StringFormat format = new StringFormat();

            format.Alignment = StringAlignment.Center;

            g.DrawString(title, _fontTitle, Brushes.Black, titleRect, format);
        }

        /// <summary>
        /// événamant appelé après chaque redimentionnement de la page
        /// </summary>
        private void graphPanel_SizeChanged(object sender, System.EventArgs e)
        {
            // Zoom, form resize and document export all resize the panel, and each lands here: a
            // new back buffer at the new size and a full redraw with re-measured labels.
            BackBufferInitialize(graphPanel.Width, graphPanel.Height);
            _labelListUpdate = true;
            graphPanel.Refresh();
        }

        /// <summary>
        /// événement d'affichage du GraphNonOrientedLayout
        /// </summary>
        private void OnPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_readyToPaint)
            {
                PaintPanel(e.Graphics);
            }
        }

        /// <summary>
        /// événement clic étiquette
        /// </summary>
        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                try
                {
                    // With no label under the cursor, or no delegate set, the null dereference is
                    // caught and the click is ignored.
                    _clicStringDelegate(_bestLabelDisposition.GetDataAt(e.X, e.Y).Text);
                }
                catch { }
            }
        }


        /// <summary>
        /// événement déplacement de la souris
        /// </summary>
        private void graphPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Highlighting draws straight onto the panel, not into the back buffer, so the next
            // buffered paint replaces it.
            Graphic2DText current = _bestLabelDisposition.GetDataAt(e.X, e.Y);

            if (current == null)
            {
                if (_selectedLabel != null)
                {
                    using (Graphics g = Graphics.FromHwnd(graphPanel.Handle))
                        PaintLabel(g, _selectedLabel, _font, Color.LightYellow, Color.Black); // unselect label
                    _selectedLabel = null;
                }
                return;
            }
            else
            {
                if (_selectedLabel != current)
                {
                    if (_selectedLabel != null)
                    {
                        using (Graphics g = Graphics.FromHwnd(graphPanel.Handle))
                            PaintLabel(g, _selectedLabel, _font, Color.LightYellow, Color.Black); // unselect last label
                    }
                    _selectedLabel = current;
                    using (Graphics g = Graphics.FromHwnd(graphPanel.Handle))
                        PaintLabel(g, current, _font, Color.Yellow, Color.Black); // select current label
                }
            }
        }

        #endregion

        #region Windows Form Designer Elements

        private System.Windows.Forms.Panel graphPanel;
        private System.Windows.Forms.FontDialog fontDialog;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListToolBar;
        private System.Windows.Forms.ToolBarButton toolBarButtonView;
        private System.Windows.Forms.ToolBarButton toolBarButtonExport;
        private System.Windows.Forms.ToolBar toolBarPlan;
        private System.Windows.Forms.ToolBarButton toolBarButtonPrint;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.Button ButtonZoomMinus;
        private System.Windows.Forms.Button ButtonZoomPlus;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxPercent;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.TextBox textBoxAlphaA;
        private System.Windows.Forms.TextBox textBoxAlphaR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolBarButton toolBarButtonNodeSelect;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PrintDialog printDialog;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphNonOrientedLayout));
            this.graphPanel = new System.Windows.Forms.Panel();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.toolBarPlan = new System.Windows.Forms.ToolBar();
            this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonNodeSelect = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
            this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.ButtonZoomMinus = new System.Windows.Forms.Button();
            this.ButtonZoomPlus = new System.Windows.Forms.Button();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxPercent = new System.Windows.Forms.ComboBox();
            this.labelPercent = new System.Windows.Forms.Label();
            this.textBoxAlphaA = new System.Windows.Forms.TextBox();
            this.textBoxAlphaR = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // labelCopyright
            //
            this.labelCopyright.Location = new System.Drawing.Point(0, 581);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(496, 16);
            //
            // graphPanel
            //
            this.graphPanel.AutoScroll = true;
            this.graphPanel.BackColor = System.Drawing.Color.White;
            this.graphPanel.Location = new System.Drawing.Point(0, 0);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(492, 524);
            this.graphPanel.TabIndex = 0;
            this.graphPanel.SizeChanged += new System.EventHandler(this.graphPanel_SizeChanged);
            this.graphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
            this.graphPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.graphPanel_MouseMove);
            this.graphPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            //
            // fontDialog
            //
            this.fontDialog.AllowScriptChange = false;
            this.fontDialog.AllowVerticalFonts = false;
            this.fontDialog.FontMustExist = true;
            this.fontDialog.MaxSize = 80;
            this.fontDialog.MinSize = 5;
            this.fontDialog.ScriptsOnly = true;
            //
            // toolBarPlan
            //
            this.toolBarPlan.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonView,
            this.toolBarButtonNodeSelect,
            this.toolBarButtonExport,
            this.toolBarButtonExportWord,
            this.toolBarButtonPrint});
            this.toolBarPlan.ButtonSize = new System.Drawing.Size(33, 25);
            this.toolBarPlan.DropDownArrows = true;
            this.toolBarPlan.ImageList = this.imageListToolBar;
            this.toolBarPlan.Location = new System.Drawing.Point(0, 0);
            this.toolBarPlan.Name = "toolBarPlan";
            this.toolBarPlan.ShowToolTips = true;
            this.toolBarPlan.Size = new System.Drawing.Size(496, 31);
            this.toolBarPlan.TabIndex = 0;
            this.toolBarPlan.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarPlan_ButtonClick);
            //
            // toolBarButtonView
            //
            this.toolBarButtonView.ImageIndex = 3;
            this.toolBarButtonView.Tag = "toolBarButtonView";
            this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage ...";
            //
            // toolBarButtonNodeSelect
            //
            this.toolBarButtonNodeSelect.ImageIndex = 4;
            this.toolBarButtonNodeSelect.Tag = "toolBarButtonNodeSelect";
            this.toolBarButtonNodeSelect.ToolTipText = "Sélectionner les acteurs...";
            //
            // toolBarButtonExport
            //
            this.toolBarButtonExport.ImageIndex = 0;
            this.toolBarButtonExport.Tag = "toolBarButtonExport";
            this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
            //
            // toolBarButtonExportWord
            //
            this.toolBarButtonExportWord.ImageIndex = 1;
            this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
            this.toolBarButtonExportWord.ToolTipText = "Exporter vers Word";
            //
            // toolBarButtonPrint
            //
            this.toolBarButtonPrint.ImageIndex = 2;
            this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
            this.toolBarButtonPrint.ToolTipText = "Imprimer...";
            //
            // imageListToolBar
            //
            this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            //
            // printDocument
            //
            this.printDocument.OriginAtMargins = true;
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            //
            // printDialog
            //
            this.printDialog.Document = this.printDocument;
            //
            // ButtonZoomMinus
            //
            this.ButtonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomMinus.Image")));
            this.ButtonZoomMinus.Location = new System.Drawing.Point(420, 4);
            this.ButtonZoomMinus.Name = "ButtonZoomMinus";
            this.ButtonZoomMinus.TabIndex = 2;
            this.toolTip.SetToolTip(this.ButtonZoomMinus, "Réduire le zoom");
            this.ButtonZoomMinus.Click += new System.EventHandler(this.ButtonZoomMinus_Click);
            //
            // ButtonZoomPlus
            //
            this.ButtonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomPlus.Image")));
            this.ButtonZoomPlus.Location = new System.Drawing.Point(342, 4);
            this.ButtonZoomPlus.Name = "ButtonZoomPlus";
            this.ButtonZoomPlus.TabIndex = 1;
            this.toolTip.SetToolTip(this.ButtonZoomPlus, "Augmenter le zoom");
            this.ButtonZoomPlus.Click += new System.EventHandler(this.ButtonZoomPlus_Click);
            //
            // panelContainer
            //
            this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContainer.AutoScroll = true;
            this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContainer.Controls.Add(this.graphPanel);
            this.panelContainer.Location = new System.Drawing.Point(0, 32);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(496, 528);
            this.panelContainer.TabIndex = 5;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(416, 568);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Fermer";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // label10
            //
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 582);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 16);
            this.label10.TabIndex = 24;
            this.label10.Text = "© Example Lab";
            //
            // comboBoxPercent
            //
            this.comboBoxPercent.Items.AddRange(new object[] {
                "100%",
                "75%",
                "50%",
                "25%",
                "5%"});
            this.comboBoxPercent.Location = new System.Drawing.Point(246, 6);
            this.comboBoxPercent.Name = "comboBoxPercent";
            this.comboBoxPercent.Size = new System.Drawing.Size(56, 21);
            this.comboBoxPercent.TabIndex = 26;
            this.comboBoxPercent.Text = "100%";
            this.comboBoxPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxPercent_KeyDown);
            this.comboBoxPercent.SelectedIndexChanged += new System.EventHandler(this.comboBoxPercent_SelectedIndexChanged);
            //
            // labelPercent
            //
            this.labelPercent.Location = new System.Drawing.Point(168, 6);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(78, 18);
            this.labelPercent.TabIndex = 27;
            this.labelPercent.Text = "Pourcentage :";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            //
            // textBoxAlphaA
            //
            this.textBoxAlphaA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlphaA.Location = new System.Drawing.Point(246, 570);
            this.textBoxAlphaA.MaxLength = 1;
            this.textBoxAlphaA.Name = "textBoxAlphaA";
            this.textBoxAlphaA.Size = new System.Drawing.Size(24, 20);
            this.textBoxAlphaA.TabIndex = 28;
            this.textBoxAlphaA.Text = "";
            this.textBoxAlphaA.Visible = false;
            this.textBoxAlphaA.TextChanged += new System.EventHandler(this.textBoxAlphaA_TextChanged);
            //
            // textBoxAlphaR
            //
            this.textBoxAlphaR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAlphaR.Location = new System.Drawing.Point(372, 570);
            this.textBoxAlphaR.MaxLength = 1;
            this.textBoxAlphaR.Name = "textBoxAlphaR";
            this.textBoxAlphaR.Size = new System.Drawing.Size(24, 20);
            this.textBoxAlphaR.TabIndex = 29;
            this.textBoxAlphaR.Text = "";
            this.textBoxAlphaR.Visible = false;
            this.textBoxAlphaR.TextChanged += new System.EventHandler(this.textBoxAlphaR_TextChanged);
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(180, 570);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 18);
            this.label1.TabIndex = 30;
            this.label1.Text = "Attraction :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Visible = false;
            //
            // label2
            //
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(306, 570);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 18);
            this.label2.TabIndex = 31;
            this.label2.Text = "Répulsion :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            //
            // FormGraphNonOrientedLayout
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(496, 597);
            this.Controls.Add(this.textBoxAlphaR);
            this.Controls.Add(this.textBoxAlphaA);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.comboBoxPercent);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.ButtonZoomPlus);
            this.Controls.Add(this.ButtonZoomMinus);
            this.Controls.Add(this.toolBarPlan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(504, 528);
            this.Name = "FormGraphNonOrientedLayout";
            this.Text = "PlanForm";
            this.Resize += new System.EventHandler(this.FormGraphNonOrientedLayout_Resize);
            this.Load += new System.EventHandler(this.FormGraphNonOrientedLayout_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormGraphNonOrientedLayout_Paint);
            this.Controls.SetChildIndex(this.toolBarPlan, 0);
            this.Controls.SetChildIndex(this.ButtonZoomMinus, 0);
            this.Controls.SetChildIndex(this.ButtonZoomPlus, 0);
            this.Controls.SetChildIndex(this.panelContainer, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.labelPercent, 0);
            this.Controls.SetChildIndex(this.comboBoxPercent, 0);
            this.Controls.SetChildIndex(this.labelCopyright, 0);
            this.Controls.SetChildIndex(this.buttonClose, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.textBoxAlphaA, 0);
            this.Controls.SetChildIndex(this.textBoxAlphaR, 0);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Handler

        /// <summary>
        /// charger les optoins au déhut de chargment du GraphNonOrientedLayout
        /// </summary>
        private void FormGraphNonOrientedLayout_Load(object sender, System.EventArgs e)
        {
            // Shows the percentage held since construction, rounded to two decimals.
            comboBoxPercent.Text = Math.Round(_percent * 100, 2).ToString() + "%";
        }

        #region Properties
        /// <summary>
        /// Each of these four setters stores the value locally and writes it to the adaptator only
        /// when the base class has one.
        /// </summary>
        private bool HighQuality
        {
            get { return _highQualityRendering; }
            set
            {
                _highQualityRendering = value;
                if (_genericAdaptator != null)
                    GraphAdaptatorGraph.HighQuality = value;
            }
        }

        private bool LabelBorder
        {
            get { return _showLabelBorder; }
            set
            {
                _showLabelBorder = value;
                if (_genericAdaptator != null)
                    GraphAdaptatorGraph.ShowLabelBorder = value;
            }
        }

        private bool ShowShadows
        {
            get { return _showShadows; }
            set
            {
                _showShadows = value;
                if (_genericAdaptator != null)
                    GraphAdaptatorGraph.ShowShadows = value;
            }
        }

        private bool ShowArcValue
        {
            get { return _showArcValue; }
            set
            {
                _showArcValue = value;
                if (_genericAdaptator != null)
                    GraphAdaptatorGraph.ShowArcValue = value;
            }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The setter flags a label re-measure, builds a bold title font 2 points larger (8 pt
        /// gives 10 pt) and saves the font in the adaptator. If this fails, for example on a null
        /// font, the form's own font is used for both.
        /// </summary>
        public Font GDIFont
        {
            get { return _font; }
            set
            {
                try
                {
                    // influence direkt sur l'interface
                    _labelListUpdate = true;
                    _font = value;
                    _fontTitle = new Font(_font.FontFamily, _font.SizeInPoints + 2, FontStyle.Bold);

                    // influence sur la base de registre uniquement
                    GraphAdaptatorGraph.Font = this._font;
                }
                catch
                {
                    _font = this.Font;
                    _fontTitle = this.Font;
                }
            }
        }

        /// <summary>
        /// Both delegates are write-only and may stay null; the View button checks for null before
        /// calling, while the click handler relies on its catch.
        /// </summary>
        public GraphClicStringDelegate ClicStringDelegate
        {
            set { _clicStringDelegate = value; }
        }
        public GraphPropertyDelegate PropertyDelegate
        {
            set { _propertyDelegate = value; }
        }
        #endregion

        /// <summary>
        /// Multiplies the panel size by 1.5 (492 x 524 becomes 738 x 786) inside the scrolling
        /// container, adds one point of font size and one pixel of shadow. The resize then redraws
        /// through graphPanel_SizeChanged.
        /// </summary>
        private void ButtonZoomPlus_Click(object sender, System.EventArgs e)
        {
            float width = graphPanel.Width, height = graphPanel.Height;

            ButtonZoomMinus.Enabled = true;

            width *= 1.5f;
            height *= 1.5f;

            try
            {
                // Only _font changes here, not GDIFont, so the title font and the saved setting
                // stay as they were.
                _font = new Font(_font.FontFamily, _font.Size + 1);
            }
            catch { }
            _shadow++;
            graphPanel.Size = new Size((int)width, (int)height);
        }

        private void ButtonZoomMinus_Click(object sender, System.EventArgs e)
        {
            float width = graphPanel.Width, height = graphPanel.Height;

            // Reverse of zoom in: size × 2/3, font − 1 point, shadow − 1. A font size at or below
            // zero makes the Font constructor throw, which leaves the font unchanged.
            width *= 2 / 3.0f;
            height *= 2 / 3.0f;

            try
            {
                _font = new Font(_font.FontFamily, _font.Size - 1);
            }
            catch { }
            // Zoom out is disabled once the font reaches 1 point or less; zoom in enables it
            // again.
            if (_font.Size <= 1)
            {
                ButtonZoomMinus.Enabled = false;
            }
            _shadow--;

            graphPanel.Size = new Size((int)width, (int)height);
        }


        /// <summary>
        /// gérer les différentes fonctions de la toolbar
        /// </summary>
        private void toolBarPlan_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // Strips the "toolBarButton" prefix from the tag, so "toolBarButtonExportWord" becomes
            // "ExportWord".
            String tag = e.Button.Tag.ToString();
            tag = tag.Substring("toolBarButton".Length, tag.Length - "toolBarButton".Length);

            // propriétés d'affichage
            if (tag == "View")
            {
                if (_propertyDelegate != null)
                {
                    _propertyDelegate(_genericAdaptator);
                }
            }
            // POCO sMail + Application de messagerie (pas openOffice) (ou presse papier)
            // Word only et IE only
            else if (tag == "Export" || tag == "ExportWord")
            {
                this._exportFont = _font;
                // The last letter tells the two exports apart: "Export" ends in 't' and goes to
                // the clipboard, "ExportWord" ends in 'd' and goes to the document editor.
                if (tag[tag.Length - 1] == 't') // POCO/sMail (ClipBoard) Word only et IE only
                    this.ExportToClipBoard();
                else
                    this.SendToWord();
            }
            else if (tag == "NodeSelect")
            {
                // Builds a map of label text to visibility. Labels with the same text share one
                // entry, and all of them receive its value afterwards.
                Hashtable h = new Hashtable();

                foreach (Graphic2DText graph in _graphic2DList)
                {
                    h[graph.Text] = graph.Visible;
                }
                
                DialogChooseItems filter = new DialogChooseItems(h, new DialogChooseItems.Property(_project.PropertyFontSelection), _graphAdaptator);
                filter.CheckBoxSelectAll.Checked = true;
                filter.ButtonFont.Visible = false;
                // After confirmation, the edited flags are copied back, and PercentCalc rebuilds
                // the kept arcs and the layout for the new selection.
                if (filter.ShowDialog() == DialogResult.OK)
                {
                    foreach (String key in h.Keys)
                    {
                        _graphic2DList.Get(key).Visible = (bool)h[key];
                    }
                    PercentCalc(comboBoxPercent.Text);
                }
            }
            else if (tag == "Print")
            {
                // Builds a document from the template, inserts the graph, prints it and closes it
                // without saving.
                DocumentEditor wordEditor = new DocumentEditor();
                wordEditor.LoadTemplate(_project.Template, false);

                this.SendToWord(wordEditor);
                wordEditor.Print();
                wordEditor.CloseWithoutSaving();
            }
        }

        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each page event builds and prints a separate document through the editor; the page
            // Graphics passed in is not drawn on.
            DocumentEditor wordEditor = new DocumentEditor();
            wordEditor.LoadTemplate(_project.Template, false);

            this.SendToWord(wordEditor);
            wordEditor.Print();
        }


        /// <summary>
        /// adapter aux changements de taille
        /// </summary>
        private void FormGraphNonOrientedLayout_Resize(object sender, System.EventArgs e)
        {
            // Applies the change in form size to the panel, then records the new size for the next
            // delta.
            int width = this.Width - _dialogSize.Width;
            int height = this.Height - _dialogSize.Height;

            _dialogSize.Width = this.Width;
            _dialogSize.Height = this.Height;

            graphPanel.Size = new Size(graphPanel.Width + width, graphPanel.Height + height);

        }
        #endregion

        /// <summary>
        /// rafneshissement
        /// </summary>
        private void FormGraphNonOrientedLayout_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Any form repaint marks the panel for a full back-buffer redraw.
            this._needRepaint = true;
        }

        /// <summary>
        /// fermer la fenetre
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ajuster le pourcentage quand le comboBox est modifé
        /// </summary>
        private void comboBoxPercent_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected entry's text, such as "25%", is passed to PercentCalc, which removes
            // the '%'.
            PercentCalc((string)comboBoxPercent.Text.Clone());
        }

        /// <summary>
        /// ajuster le pourcentage quand la touche entrée est pressée pour valider
        /// </summary>
        private void comboBoxPercent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Typed percentages take effect only on Enter.
            if (e.KeyValue == (int)Keys.Enter)
                PercentCalc((string)comboBoxPercent.Text.Clone());
        }

        /// <summary>
        /// attraction
        /// </summary>
        private void textBoxAlphaA_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The box accepts one character, so the exponent is a single digit. The layout is
                // recomputed at once; text that is not a number is cleared by the catch.
                _alphaA = Convert.ToInt32(textBoxAlphaA.Text);
                this.UpdateGraphic(Graphics.FromHwnd(graphPanel.Handle), _font, false);
            }
            catch
            {
                textBoxAlphaA.Text = "";
            }
        }

        /// <summary>
        /// répulsion
        /// </summary>
        private void textBoxAlphaR_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same handling as the attraction box, for the repulsion exponent _alphaR.
                _alphaR = Convert.ToInt32(textBoxAlphaR.Text);
                this.UpdateGraphic(Graphics.FromHwnd(graphPanel.Handle), _font, false);
            }
            catch
            {
                textBoxAlphaR.Text = "";
            }
        }
    }
}
