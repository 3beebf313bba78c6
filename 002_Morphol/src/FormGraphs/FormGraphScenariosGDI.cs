/*
 * Draws a table of domains, variables and hypotheses with GDI+ on a panel, overlays each selected
 * scenario as a polyline joining its hypotheses across successive variable rows, and can copy the
 * picture to the clipboard, paste it into a document editor in page-sized slices, or print it.
 * UpdateData resets the scenario selection, then cleanUp resets the layout state and
 * calculatesCoord fills the per-row heights and per-column widths. Every paint replays the same
 * draw sequence from those two lists. The same lists drive mouse hit testing and page slicing, so
 * they must be rebuilt after any label, font or data change and before the next paint.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WordDocumentEditor;
using Morphol.GraphAdaptators;
using Morphol.ElementLists;
using Morphol.Elements;
using Morphol.Dialogs;
using Morphol.Miscellaneous;
using System.Resources;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace Morphol.FormGraphs
{
	/// <summary>
	/// A form whose layout lives in mutable fields that cleanUp and calculatesCoord recompute;
	/// drawing, hit testing and export read those fields and never recompute them.
	/// </summary>
	public class FormGraphScenariosGDI : FormGraph
	{	
		/// <summary>
		/// Passed as the layout width to MeasureString, so a longer label wraps at 100 pixels and
		/// its cell grows taller instead of wider.
		/// </summary>
		private const int COLUMN_MAX_WIDTH_PIXEL = 100;
		/// <summary>
		/// Horizontal gap between columns; it is also reused as the left and top margin of the
		/// working area and as the gap between the table and the legend labels.
		/// </summary>
		private const int SPACE_BETWEEN_COLUMNS = 10;
		/// <summary>
		/// Vertical gap between data rows, and the step between the five legend labels.
		/// </summary>
		private const int SPACE_BETWEEN_LINES = 20;
		/// <summary>
		/// Smaller gap that separates the column-caption row from the H header row beneath it.
		/// </summary>
		private const int SPACE_BETWEEN_LINES_CAPTION = 5;
		/// <summary>
		/// Caps how many scenarios are drawn at once; drawAllScenariosPath has exactly five pens
		/// and five legend labels, indexed by selection order.
		/// </summary>
		private const int NB_MAX_SCENARIOS = 5;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelDrawing;
		private System.Windows.Forms.Panel panelContainer;

		/// <summary>
		/// The three data lists are set only through the write-only properties at the end;
		/// UpdateData does nothing while any of them is null.
		/// </summary>
		private DomainList _domainList;
		private VariableList _variableList;
		private ScenarioList _scenarioList;
		/// <summary>
		/// The base adaptator cast to its concrete type; it supplies FontText for all measuring and
		/// drawing, and FormTitle for mouse hit testing.
		/// </summary>
		private GraphAdaptatorScenariosGDI _adaptatorScenariosGDI;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.ToolBar toolBarPlan;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonNodeSelect;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;

		// Size of the content
		private int _locationMaxX = 0;
		/// <summary>
		/// Total content size, set only by updateAutoSize during a paint; it is used as the scroll
		/// size, the export bitmap size and the outer bound for mouse hit testing.
		/// </summary>
		private int _locationMaxY = 0;

		// the caption of the chart
		private int _GDICaptionHeight = 0; 
		/// <summary>
		/// Size of the chart title, measured in cleanUp with a bold font two points larger than
		/// FontText.
		/// </summary>
		private int _GDICaptionWidth = 0;		
		// works like a page, the whole origin is in the upper left corner of it. 
		// the first aim is to keep a good display and after we can set a predefined zone to export to word or excel.  
		// workingArea is bigger than drawing area
		private int _coordXWorkingArea = SPACE_BETWEEN_COLUMNS;
		/// <summary>
		/// The working area is the framed region holding the title and the table; its origin starts
		/// one column gap in from the panel corner.
		/// </summary>
		private int _coordYWorkingArea = SPACE_BETWEEN_COLUMNS;
		/// <summary>
		/// The width and height start at zero and are set by updateCoord; drawHypothesisCells later
		/// overwrites the height from where its drawing actually ended.
		/// </summary>
		private int _widthWorkingArea = 0;
		private int _heightWorkingArea = 0;
		
		/// <summary>
		/// The drawing area is the table inside the working area, offset right by one gap and down
		/// by the title height (set in cleanUp).
		/// </summary>
		private int _coordXDrawingArea = 0;
		private int _coordYDrawingArea = 0;
		private int _widthDrawingArea = 0;
		private int _heightDrawingArea = 0;

		/// <summary>
		/// One int per column: 0 is the domain column, 1 is the variable column, and 2 + k holds
		/// the widest k-th hypothesis found across all variables.
		/// </summary>
		private ArrayList _columnWidthList = new ArrayList();
		/// <summary>
		/// One Pair(height, visible) per row: row 0 is the column captions, row 1 is the H header
		/// row, then one row per variable. A domain without variables or a variable without
		/// hypotheses gets a placeholder row with visible set to false, so row indexes stay in step
		/// with the loops that walk domains and variables.
		/// </summary>
		private ArrayList _lineHeightList = new ArrayList();
		
		private string _domCaption = string.Empty;
		private string _varCaption = string.Empty;
		private string _hypCaption = string.Empty;
		/// <summary>
		/// Prefix for the hypothesis header cells; drawHypothesisCells appends a 1-based position,
		/// giving the prefix followed by 1, 2, 3 and so on.
		/// </summary>
		private string _H = string.Empty; // Hypothesis Tag : H
		private string _GDICaption = string.Empty;
		private int _shadow = 3;
		/// <summary>
		/// Indexes into _scenarioList; the position of an index in this list selects its pen and
		/// its legend label.
		/// </summary>
		private ArrayList _idScenarioSelectedList = new ArrayList();
		/// <summary>
		/// Pair(start PointF, end PointF) segments for one scenario; fillPointsList clears and
		/// refills it for each scenario it draws.
		/// </summary>
		private ArrayList _pointsToDrawLinesList = new ArrayList();
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// The three representation types are set only by ConfigTab and pick long labels, short
		/// labels or numbers in the Get*Label helpers.
		/// </summary>
		private RepresentationType _representationTypeD; //domain
		private RepresentationType _representationTypeV; //variable
		private System.Windows.Forms.Button buttonCose;
		private RepresentationType _representationTypeH; // hypothesis 

		// some useful stuff
		private StringFormat _strFormatCenter = new StringFormat();  // useful stuf to draw string
		 // Drawing Stuffs
		private SolidBrush _brushFillHeader = new SolidBrush(Color.DarkCyan);
		private SolidBrush _brushFillBGColor1 = new SolidBrush(Color.LightYellow);
		private SolidBrush _brushFillBGColor2 = new SolidBrush(Color.LightGray);

		/// <summary>
		/// The parameterless constructor only builds the controls and registers help; it does not
		/// set the captions or the adaptator.
		/// </summary>
		private FormGraphScenariosGDI() 
		{
			InitializeComponent();
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows"));

		}
		/// <summary>
		/// Captures the project and looks up every caption and tooltip by key before any drawing,
		/// because cleanUp and fillLineHeightList measure these strings.
		/// </summary>
		public FormGraphScenariosGDI(GraphAdaptator adaptator, Project project) : base(adaptator)
		{
			InitializeComponent();
			_project = project;
			
			_GDICaption  = XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows");
			_hypCaption  = XmlLabelHandler.GetMsg("Hypothesiss");
			_varCaption  = XmlLabelHandler.GetMsg("Variables");
			_domCaption  = XmlLabelHandler.GetMsg("Domains");
			_H = XmlLabelHandler.GetMsg("HypothesisTag");
			buttonCose.Text = XmlLabelHandler.GetMsg("Close");
			// The cast throws InvalidCastException if the adaptator passed to the base constructor
			// is not a GraphAdaptatorScenariosGDI.
			_adaptatorScenariosGDI = (GraphAdaptatorScenariosGDI)_genericAdaptator;
			this.toolBarButtonView.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Property");
			this.toolBarButtonExport.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			this.toolBarButtonExportWord.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.ToWord");
			this.toolBarButtonPrint.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.Print");
			this.toolBarButtonNodeSelect.ToolTipText = XmlLabelHandler.GetMsg("ToolTip.SelectNode");

			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioWithArrows"));

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Delegates to ExportToWord, so the form must have painted at least once for the content
		/// size to be known.
		/// </summary>
		public override void SendToWord(DocumentEditor wordEditor)
		{
			ExportToWord(wordEditor);
		}
		/// <summary>
		/// Records an enhanced metafile tied to the panel's device context, replays the whole paint
		/// sequence into it, and hands the native metafile handle to the clipboard through Win32
		/// calls, because the managed clipboard takes no GDI+ metafile in this format.
		/// </summary>
		public override void SendToClipboard()
		{
			Graphics gfx = Graphics.FromHwnd(panelDrawing.Handle);

			IntPtr hdc = gfx.GetHdc();
			// The metafile is created from the panel's HDC so it takes on the screen resolution;
			// the HDC is released straight after, before any drawing goes into the metafile.
			Metafile mf = new Metafile(hdc, EmfType.EmfOnly);
			gfx.ReleaseHdc(hdc);

			gfx.Dispose(); // Clean up resources for 'real' Graphics object

			gfx = Graphics.FromImage(mf);
			gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// The table, paths and captions are drawn in the same order as on screen, so the
			// clipboard copy matches what the user sees.
			panelDrawing_Paint(gfx);// sends paint event to the Metafile. This is what hooks it all up!

			// Done. Just clean up the resources and we can have a go at reading it back out of the 
			// windows clipboard...

			gfx.Dispose(); // Clean up resources

			// A little hack to make sure any previous clipboard data is cleared.
			System.Windows.Forms.Clipboard.SetDataObject(new Object());

			// then Set the clipboard info;
			if (!Win32.OpenClipboard(panelDrawing.Handle))
			{
				mf.Dispose();
				return;
			}
			Win32.EmptyClipboard();
			
			// mf is a GDI+ object...
			IntPtr handle = mf.GetHenhmetafile(); // Then get a compatable GDI object instead. Cool hey?
			
			// And set the clip data
			Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE, handle); // Need to use the Win32 object here.

			// Release the 'lock' on the metafile... Important!
			Win32.CloseClipboard();

			mf.Dispose(); // Clean up - we can now use this code on the same metafile object again!
			
			return;			
		}

		/// <summary>
		/// Order matters: the selection is reset to the first scenarios, cleanUp zeroes the sums
		/// and clears the lists, and only then does calculatesCoord append to the lists and add
		/// into the widths and heights. Calling calculatesCoord without cleanUp first would double
		/// every row and column.
		/// </summary>
		public override void UpdateData()
		{
			if(_domainList == null || _variableList == null || _scenarioList == null)
				return;

			// This replaces any selection made through the toolbar dialog with the first five
			// scenarios, or fewer if the list is shorter.
			this.firstFill_idScenarioSelectedList();

			cleanUp();
			calculatesCoord();
			// Paints right away through a Graphics built from the panel handle, instead of waiting
			// for a Paint event.
			using(Graphics g = Graphics.FromHwnd(panelDrawing.Handle))
				panelDrawing_Paint(g);
		
		}
		/// <summary>
		/// Puts one native handle on the clipboard in the given format, with panelContainer as the
		/// owner window; if OpenClipboard fails it returns without doing anything.
		/// </summary>
		private void SendToClipboard(IntPtr data,int type)
		{
			// A little hack to make sure any previous clipboard data is cleared.
			System.Windows.Forms.Clipboard.SetDataObject(new Object());

			// then Set the clipboard info;
			if (!Win32.OpenClipboard(this.panelContainer.Handle))
				return;
			Win32.EmptyClipboard();
			
			// And set the clip data
			Win32.SetClipboardData(type, data); // Need to use the Win32 object here.

			// Release the 'lock' on the metafile... Important!
			Win32.CloseClipboard();

			return;			
		}
		/// <summary>
		/// Renders the whole content into a white 24-bit bitmap, chooses the page orientation, and
		/// hands the bitmap to CutGDI, which pastes it into the editor one page-sized band at a
		/// time.
		/// </summary>
		private void ExportToWord(DocumentEditor wordEditor)
		{
			StringFormat strFormatCenter = new StringFormat();  // useful stuf to draw string
			strFormatCenter.Alignment = StringAlignment.Center;
		
			// be sure to create a bitmap that will contain the size of the whole content.
			Bitmap bmp = new Bitmap(_locationMaxX ,_locationMaxY , System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			Graphics gBitmap = Graphics.FromImage(bmp);
			gBitmap.Clear(Color.White);
			gBitmap.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gBitmap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			bool landscape = false;
			Size szPctDrawingZoneInPixels;
			panelDrawing_Paint(gBitmap);
			// Portrait is tried first, and landscape is used only when the bitmap is wider than
			// the portrait zone; for example, a 750-pixel bitmap against a 600-pixel portrait
			// width switches to landscape.
			szPctDrawingZoneInPixels = wordEditor.GetDrawingZoneInPixels(false); // try without landscape
			if(szPctDrawingZoneInPixels.Width < bmp.Width)
			{
				landscape = true;
				szPctDrawingZoneInPixels = wordEditor.GetDrawingZoneInPixels(landscape);
			}

			// Sets the paragraph style that the pasted bands will use.
			wordEditor.SetTextStyle("Morphol block text centered");
			this.CutGDI(wordEditor,bmp,szPctDrawingZoneInPixels,landscape);	

			// free memory 
			bmp.Dispose();			
			gBitmap.Dispose();
		}
		// return the end indice of line and the height of the space between startH and the ending line
		// works closed with CutGDI. 
		private Pair getRightHeight(int startPos,int startH, int limit)
		{
			int offset = startH;
			int offset1 = offset;
			int l = 0;
			int prevHeight=0;
			int firstPass=0;//put false the first time.
			foreach(Pair p in _lineHeightList)
			{
				if(l < startPos)
				{
					++l;
					continue;
				}
				// Hidden placeholder rows add no height but still advance l, so the returned
				// indexes stay aligned with _lineHeightList.
				if((bool)p.Second)
				{
					if(offset1 - offset >= limit)
					{
						if(firstPass!=0)
							return new Pair(l-1,prevHeight - SPACE_BETWEEN_COLUMNS);
						else
							return new Pair(l-1,prevHeight);
					}
					else
					{
						prevHeight = offset1 - offset;
					}

					// Only the very first slice, starting at row 0 and offset 0, adds the title
					// height and the top margin on top of the row; firstPass then removes one
					// column gap from the returned height to match.
					if(l == 0 && offset==0 && startPos == 0)// l==0 for the domain column , offset==0 for the first horizontal slice
					{
						offset1 += _GDICaptionHeight + _coordYWorkingArea; // first one is a bit more bigger than the others
						// because it is preceeded by a Caption
						offset1 += (int)p.First + SPACE_BETWEEN_LINES_CAPTION; // blank between hyp and other hyp
						firstPass++;
					}
					else
						offset1 += (int)p.First + SPACE_BETWEEN_LINES;
				}
				++l;
			}
			// Null means the remaining rows fit within limit, and the caller then takes the rest
			// of the bitmap.
			return null;
		}
		// cutting helps to print onto multiple pages.
		// cutting is needed to work around memory exhaust.
		private void CutGDI(DocumentEditor wordEditor, Bitmap src, Size size, bool landscape)
		{
			int startLine = 0; // startline of the Bitmap 
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			StringFormat strFormatCenter = new StringFormat();  // useful stuf to draw string
			strFormatCenter.Alignment = StringAlignment.Center;
			Rectangle workingRect = new Rectangle(_coordXWorkingArea,_coordYWorkingArea,
				_widthWorkingArea,_heightWorkingArea);

			Rectangle rect =  new Rectangle(0,0,src.Width,0);
			// add a temporary cut for precalculating
			Pair newStartLine;
			// First band: the whole bitmap if the page is taller than it, otherwise a row-aligned
			// height. When getRightHeight returns null, rect.Height is still 0, so the remainder
			// is the full bitmap height.
			if(size.Height > src.Height)
			{
				rect.Height = src.Height;
			}
			else if((newStartLine=getRightHeight(0,0,size.Height))!=null)
			{
				startLine += (int)newStartLine.First;
				rect.Height = (int)newStartLine.Second;
			}
			else 
				// modulo value
				rect.Height = src.Height - rect.Height;
			// first cut and paste
			IntPtr hdc = stolenGraph.GetHdc();
			Metafile src2 = new Metafile(hdc, EmfType.EmfOnly);
			Graphics gFirst = Graphics.FromImage(src2);
			gFirst.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gFirst.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			gFirst.DrawImage(src,
				new Rectangle(new Point(0,0),
				new Size(src.Width,rect.Height)),
				rect,GraphicsUnit.Pixel);
			gFirst.Dispose();
			
			// The band goes onto the clipboard; the Paste below inserts whatever the clipboard
			// holds at that moment, which is this band.
			SendToClipboard(src2.GetHenhmetafile(),(int)ClipboardFormat.CF_ENHMETAFILE);
			src2.Dispose();
			
			// The next band's metafile is prepared before pasting, so the loop body can draw into
			// it straight away.
			src2 = new Metafile(hdc, EmfType.EmfOnly);
			gFirst = Graphics.FromImage(src2);
			gFirst.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			gFirst.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if(landscape)
				wordEditor.PasteLandscape();
			else
				wordEditor.Paste();

			// loop
			int i = rect.Height;
			while(i < src.Height)
			{
				// an exception might occured for newLineNo + size.Height > src.Height
				if(size.Height > src.Height)
				{
					rect.Height = src.Height;
				}
				else if((newStartLine=getRightHeight(startLine,i,size.Height))!=null)
				{
					startLine = (int)newStartLine.First;
					rect.Height = (int)newStartLine.Second;
				}
				else 
					// modulo value
					rect.Height = src.Height - i;

				// Copies the source strip starting at row i to the top of the new metafile.
				gFirst.DrawImage(src,
					new Rectangle(new Point(0,0),
					new Size(src.Width,rect.Height)),
					new Rectangle(new Point(0,i),
					new Size(src.Width,rect.Height)),GraphicsUnit.Pixel);
				i += rect.Height;
				gFirst.Dispose();
				
				SendToClipboard(src2.GetHenhmetafile(),(int)ClipboardFormat.CF_ENHMETAFILE);
				src2.Dispose();
				
				src2 = new Metafile(hdc, EmfType.EmfOnly);
				gFirst = Graphics.FromImage(src2);
				gFirst.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				gFirst.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				if(landscape)
					wordEditor.PasteLandscape();
				else
					wordEditor.Paste();

				
			}// end loop
			gFirst.Dispose();
			src2.Dispose();
			stolenGraph.ReleaseHdc(hdc);

			stolenGraph.Dispose();
		}

		/// <summary>
		/// Clears both selection and points, then selects indexes 0 up to min(NB_MAX_SCENARIOS,
		/// count) minus 1; for example, 3 scenarios give [0, 1, 2] and 8 give [0, 1, 2, 3, 4].
		/// </summary>
		private void firstFill_idScenarioSelectedList()
		{
			this._idScenarioSelectedList.Clear();
			this._pointsToDrawLinesList.Clear();

			for(int i = 0;i < NB_MAX_SCENARIOS && i < this._scenarioList.Count; i++)
			{
				this._idScenarioSelectedList.Add(i);
			}
		}
		/// <summary>
		/// Resets every layout field to its starting value, empties the row and column lists,
		/// measures the chart title, sets the drawing-area origin and hides the legend labels. It
		/// must run before calculatesCoord, because that method only appends and adds.
		/// </summary>
		private void cleanUp()
		{
			_lineHeightList.Clear();
			_columnWidthList.Clear();

			// Size of the content
			_locationMaxX = 0;
			_locationMaxY = 0;

			// the caption of the chart
			_GDICaptionHeight = 0; 
			_GDICaptionWidth = 0;		
			// works like a page, the whole origin is in the upper left corner of it. 
			// the first aim is to keep a good display and after we can set a predefined zone to export to word or excel.  
			_coordXWorkingArea = SPACE_BETWEEN_COLUMNS;
			_coordYWorkingArea = SPACE_BETWEEN_COLUMNS;
			_widthWorkingArea = 0;
			_heightWorkingArea = 0;
		
			
			_coordXDrawingArea = 0;
			_coordYDrawingArea = 0;
			_widthDrawingArea = 0;
			_heightDrawingArea = 0;


			

			// Measuring through the panel's own Graphics keeps text sizes at the same resolution
			// that painting uses.
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			Size szText;
			using(Font font = new Font(_adaptatorScenariosGDI.FontText.FontFamily,_adaptatorScenariosGDI.FontText.Size + 2,FontStyle.Bold))
				szText = stolenGraph.MeasureString(_GDICaption,font).ToSize();
			stolenGraph.Dispose();
			// The title height feeds the drawing-area origin set just below: with a margin of 10
			// and a title 20 pixels high, the table starts at x = 20 and y = 30.
			_GDICaptionHeight = szText.Height;
			_GDICaptionWidth = szText.Width;

		
			//
			// Number of element : string caption (it is stored in -> _GDICaption variable)
			//					   Tab caption
			//					   Column caption (hypothesis var domain ...) 
			//					   Cells 
			
			// _coordYWorkingArea:  represents the top of the Element : string caption	
			
			// _coordXWorkingArea;  represents the left of all content 


			_coordXDrawingArea = _coordXWorkingArea + SPACE_BETWEEN_COLUMNS;

			// column drawing coordinates
			_coordYDrawingArea = _coordYWorkingArea + _GDICaptionHeight;

			// note : width and height will be computed in the updateCoord method


			

			_strFormatCenter.Alignment = StringAlignment.Center;

			// The labels stay hidden; drawAllScenariosPath still uses their Location to place the
			// legend and sets their Text, and it draws the legend with DrawString.
			label1.Visible = false;
			label2.Visible = false;
			label3.Visible = false;
			label4.Visible = false;
			label5.Visible = false;

		}
		/// <summary>
		/// indexDomain is the 1-based position the callers pass; when the representation type
		/// matches none of the three cases, the result is null.
		/// </summary>
		private string GetDomainLabel(Domain domain, int indexDomain)
		{
			string res = null;
			if(_representationTypeD == RepresentationType.longRepresentation)
			{
				res = domain.LongLabel;
			}
			else if(_representationTypeD == RepresentationType.shortRepresentation)
			{
				res = domain.ShortLabel;
			}
			else if(_representationTypeD == RepresentationType.numberRepresentation)
			{
				res = indexDomain.ToString();
			}
			return res;
		}
		/// <summary>
		/// Mirrors GetDomainLabel for variables; callers pass the 1-based position of the variable.
		/// </summary>
		private string GetVariableLabel(Variable variable, int indexVar)
		{
			string res = null;
			if(_representationTypeV == RepresentationType.longRepresentation)
			{
				res = variable.LongLabel;
			}
			else if(_representationTypeV == RepresentationType.shortRepresentation)
			{
				res = variable.ShortLabel;
			}
			else if(_representationTypeV == RepresentationType.numberRepresentation)
			{
				res = indexVar.ToString();
			}
			return res;
		}
		/// <summary>
		/// Has no number case, so numberRepresentation yields null; GetRepresentationType only ever
		/// returns long or short.
		/// </summary>
		private string GetHypothesisLabel(Hypothesis hypothesis)
		{
			string res = null;
			if(_representationTypeH == RepresentationType.longRepresentation)
			{
				res = hypothesis.LongLabel;
			}
			else if(_representationTypeH == RepresentationType.shortRepresentation)
			{
				res = hypothesis.ShortLabel;
			}
			return res;
		}
		/// <summary>
		/// Writes the layout fields and the column widths to the console; the row list is only
		/// counted here.
		/// </summary>
		private void showDebugInfo()
		{
			Console.WriteLine("LocationMaxX = " + _locationMaxX + "\tLocationMaxY = " + _locationMaxY);

			Console.WriteLine("Working Area : X = " + this._coordXWorkingArea + " Y = " + this._coordYWorkingArea + " Width = " + this._widthWorkingArea + " Height =" + this._heightWorkingArea);
			Console.WriteLine("Drawing Area : X = " + this._coordXDrawingArea + " Y = " + this._coordYDrawingArea + " Width = " + this._widthDrawingArea + " Height =" + this._heightDrawingArea);
			Console.WriteLine("GDICaption Width = " + this._GDICaptionWidth + " Height = " + this._GDICaptionHeight);
			Console.WriteLine("lineHeightList : "+ this._lineHeightList.Count +" lines");
			Console.WriteLine("columnWidthList : "+ this._columnWidthList.Count +" columns");

			int i = 0;			
			Console.WriteLine("_columnWidthList");
			foreach(int j in this._columnWidthList)
			{
				Console.WriteLine(i + " : " + j);
				i++;
			}
			i = 0;
			foreach(Pair p in this._lineHeightList)
			{
				i++;
			}
		}
		/// <summary>
		/// Example: with a margin of 10 and a working width of 500, the width is 2 × 10 + 500 + 10
		/// = 530. The height ends one row gap below label5, so the label positions must already be
		/// set by updateCoord or drawHypothesisCells.
		/// </summary>
		private void updateAutoSize()
		{
			_locationMaxX = 2 * _coordXWorkingArea  + _widthWorkingArea + SPACE_BETWEEN_COLUMNS;
			_locationMaxY = label5.Location.Y + SPACE_BETWEEN_LINES;
			panelContainer.AutoScrollMinSize = new Size(_locationMaxX,_locationMaxY);
		}
		/// <summary>
		/// The widths add each column plus a gap and then drop the trailing gap: columns of 60, 80
		/// and 40 give 200. The heights do the same over the visible rows, including header rows 0
		/// and 1. Both add onto the current values, which relies on cleanUp having zeroed them.
		/// </summary>
		private void updateCoord()
		{
			foreach(int w in this._columnWidthList)
				this._widthDrawingArea += w + SPACE_BETWEEN_COLUMNS;
			this._widthDrawingArea -= SPACE_BETWEEN_COLUMNS;

			foreach(Pair p in this._lineHeightList)
			{
				if((bool)p.Second == true)
				this._heightDrawingArea += (int)(p.First) + SPACE_BETWEEN_LINES;
			}
			this._heightDrawingArea -= SPACE_BETWEEN_LINES;

			// The working area is one row gap wider than the table and taller by the title height.
			this._widthWorkingArea = this._widthDrawingArea + SPACE_BETWEEN_LINES;
			this._heightWorkingArea = this._heightDrawingArea + _GDICaptionHeight;

			
			// The legend labels stack below the working area, 20 pixels apart, sharing label1's X.
			label1.Location = new Point(label1.Location.X,this._coordYWorkingArea + this._heightWorkingArea + SPACE_BETWEEN_COLUMNS );
			label2.Location = new Point(label1.Location.X,label1.Location.Y + SPACE_BETWEEN_LINES );
			label3.Location = new Point(label1.Location.X,label2.Location.Y + SPACE_BETWEEN_LINES );
			label4.Location = new Point(label1.Location.X,label3.Location.Y + SPACE_BETWEEN_LINES );
			label5.Location = new Point(label1.Location.X,label4.Location.Y + SPACE_BETWEEN_LINES );
					
		
		}

		/// <summary>
		/// Rows must be filled before widths only by convention; updateCoord needs both lists
		/// complete.
		/// </summary>
		private void calculatesCoord()
		{
			this.fillLineHeightList(); 
			this.fillColumnWidthList();
			this.updateCoord();
		}
		// compute height for each line
		private void fillLineHeightList()
		{
			int c_domain = 0;
			int c_var = 0;
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// It represents the height of each line of the table
			int firstColumnHeight; // height of a caption for the first column
			int secondColumnHeight; // height of a caption for the second column
			int otherColumnHeight; // and finally for the other columns
			// 1st line is the height of caption of column 1 and 2
			// 2nd line is "H" height
			// then all the hypothesis
			int h = 0; // temporary var
			int gHeight = 0; // addition of probability heights

			SizeF textSize = stolenGraph.MeasureString(_domCaption,_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
			Size sz = textSize.ToSize();
			firstColumnHeight = sz.Height;

			textSize = stolenGraph.MeasureString(_hypCaption,_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
			sz = textSize.ToSize();
			secondColumnHeight = sz.Height;

			h = firstColumnHeight > secondColumnHeight ? firstColumnHeight  : secondColumnHeight;
			// Row 0 takes the taller of the domain caption and the hypothesis caption; these are
			// the captions drawn in row 0.
			this._lineHeightList.Add(new Pair(h,true));
			
			// second line : height of "h1"
			textSize = stolenGraph.MeasureString(_H,_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
			sz = textSize.ToSize();
			otherColumnHeight = sz.Height;
			this._lineHeightList.Add(new Pair(otherColumnHeight,true));


			foreach(Domain d in this._domainList)
			{
				textSize = stolenGraph.MeasureString(this.GetDomainLabel(d,c_domain + 1),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
				sz = textSize.ToSize();
				firstColumnHeight = sz.Height;
				
				// h starts from the domain label and is not reset between the variables of that
				// domain, so each variable row is at least as tall as the rows before it in the
				// same domain.
				h = firstColumnHeight;
				if(d.VariableList.Count == 0)
				{
					// The placeholder keeps the row count aligned with the drawing loops, which
					// also advance i_line for an empty domain.
					this._lineHeightList.Add(new Pair(h,false)); // add a row to match _columnSizeList content 
					continue;
				}
				foreach(Variable v in d.VariableList)
				{
					textSize = stolenGraph.MeasureString(this.GetVariableLabel(v,c_var + 1),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
					sz = textSize.ToSize();
					secondColumnHeight = sz.Height;
				
					h = secondColumnHeight > h ? secondColumnHeight  : h;
					if(v.HypothesisList.Count == 0)
					{
						this._lineHeightList.Add(new Pair(h,false)); // add a row to match _columnSizeList content 
						// c_var is advanced for hidden variables too, so numbered labels keep the
						// same positions as in drawVariableCells.
						c_var++;
						continue;
					}
					foreach(Hypothesis hyp in v.HypothesisList)
					{
						textSize = stolenGraph.MeasureString(this.GetHypothesisLabel(hyp),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
						sz = textSize.ToSize();
						otherColumnHeight = sz.Height;
						h = otherColumnHeight > h ? otherColumnHeight  : h;
						// The row height is the running maximum plus one text line for the
						// probability. Example: labels 13 high and a hypothesis label that wraps
						// to 26 give 26 + 13 = 39.
						gHeight =  h +
							stolenGraph.MeasureString("%",_adaptatorScenariosGDI.FontText).ToSize().Height;
					}
					this._lineHeightList.Add(new Pair(gHeight,true));
					c_var++;
				}
				c_domain++;

			}
			stolenGraph.Dispose();
		}
		// compute width for each column
		private void fillColumnWidthList()
		{
			this._columnWidthList.Add(  1 + this.calcMaxWidthDomainColumn());
			this._columnWidthList.Add(  1 + this.calcMaxWidthVariableColumn());


			this.fillHypColumns();
		}
		/// <summary>
		/// Returns the widest of the domain caption and every domain label, each measured wrapped
		/// at 100 pixels.
		/// </summary>
		private int calcMaxWidthDomainColumn()
		{
			int i = 0;
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			int w;
			int wt;
			SizeF textSize = stolenGraph.MeasureString(this._domCaption,_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
			Size sz = textSize.ToSize();
			w = sz.Width;

			foreach(Domain d in this._domainList) 
			{
				wt = stolenGraph.MeasureString(this.GetDomainLabel(d,i+1),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL).ToSize().Width;
				w = w > wt ? w : wt;
				i++;
			}
			stolenGraph.Dispose();
			return w;
		}
		/// <summary>
		/// Walks the flat _variableList, not each domain's list, and numbers labels by position in
		/// it.
		/// </summary>
		private int calcMaxWidthVariableColumn()
		{
			int i = 0;
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			int w;
			int wt;

			SizeF textSize = stolenGraph.MeasureString(this._varCaption,_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL);
			Size sz = textSize.ToSize();
			w = sz.Width;
			foreach(Variable v in this._variableList) 
			{
				wt = stolenGraph.MeasureString(this.GetVariableLabel(v,i+1),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL).ToSize().Width;
				w = w > wt ? w : wt;
				i++;
			}
			stolenGraph.Dispose();
			return w;
		}
		/// <summary>
		/// Column 2 + k receives the widest k-th hypothesis label across all variables, and the
		/// list grows when a variable has more hypotheses than any seen before. Example: variable A
		/// with widths 30 and 50, and variable B with 40, 20 and 60, give hypothesis columns 40, 50
		/// and 60 before the 1-pixel margin.
		/// </summary>
		private void fillHypColumns()
		{
			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			int w;
			int hypPos;

			foreach(Domain d in this._domainList)
			{
				foreach(Variable v in d.VariableList)
				{
					hypPos = 0;
					foreach(Hypothesis h in v.HypothesisList)
					{
						w = stolenGraph.MeasureString(this.GetHypothesisLabel(h),_adaptatorScenariosGDI.FontText,COLUMN_MAX_WIDTH_PIXEL).ToSize().Width;
						// A new slot is appended first, so the max comparison below can index it
						// directly.
						if(2 + hypPos  >= this._columnWidthList.Count)
							this._columnWidthList.Add(w);

						this._columnWidthList[2 + hypPos] = (int)this._columnWidthList[2 + hypPos]  > w ? (int)this._columnWidthList[2 + hypPos]  : w; 
						hypPos++;
					}
				}
			}
			// add a margin
			for(int i = 0; i< this._columnWidthList.Count;i++)
				this._columnWidthList[i] = (int)this._columnWidthList[i]  + 1; 
			stolenGraph.Dispose();
		}


		/// <summary>
		/// Draws only the outline of the working area; the cells are drawn inside it later.
		/// </summary>
		private void drawWorkingRectangle(Graphics g)
		{
			g.DrawRectangle(Pens.Black,this._coordXWorkingArea, this._coordYWorkingArea,this._widthWorkingArea,this._heightWorkingArea);
		}
		/// <summary>
		/// Draws the domain caption cell spanning rows 0 and 1, then one merged cell per domain
		/// covering the rows of its visible variables. Fill colours alternate by domain count, and
		/// empty domains count too.
		/// </summary>
		private void drawDomainCells(Graphics g)
		{
			int c_domain = 0;
			
			int x = _coordXDrawingArea;
			int y = _coordYDrawingArea;
			int h = 0;
			// The header spans both header rows plus the caption gap, so it lines up with the H
			// row of the hypothesis columns.
			h = (int)(this._lineHeightList[0] as Pair).First + SPACE_BETWEEN_LINES_CAPTION + (int)(this._lineHeightList[1] as Pair).First; // height;// generate 
			Rectangle rectFill = new Rectangle(x,y,(int)this._columnWidthList[0],h);
			g.DrawRectangle(Pens.Black,rectFill); // no shadow
			g.FillRectangle(this._brushFillHeader,rectFill);
			g.DrawString(this._domCaption,_adaptatorScenariosGDI.FontText,Brushes.White,
				new RectangleF(new PointF(x,y),new SizeF((int)this._columnWidthList[0],h)),this._strFormatCenter); // no shadow
			y += SPACE_BETWEEN_LINES + h; // new coordY for next domain 

			int i_line = 0;
			int hMerge = 0;
			int w = (int)this._columnWidthList[0];
			SolidBrush currBrush;
			foreach(Domain d in this._domainList)
			{
				hMerge = 0;
				if((c_domain % 2) == 0)
					currBrush = this._brushFillBGColor1;
				else
					currBrush = this._brushFillBGColor2;
				// An empty domain draws nothing but still uses up its placeholder row and its
				// colour turn.
				if(d.VariableList.Count == 0)
				{
					i_line++;
					c_domain++;
					continue;
				}
				foreach(Variable v in d.VariableList)
				{
					// The offset of 2 skips the two header rows in _lineHeightList.
					if((bool)(this._lineHeightList[i_line + 2] as Pair).Second==true)
						hMerge += (int)(this._lineHeightList[i_line + 2] as Pair).First + SPACE_BETWEEN_LINES;

					i_line++;
				}
				// Drops the trailing gap: variable rows of 39 and 52 give 39 + 20 + 52 + 20 − 20 =
				// 111.
				hMerge -= SPACE_BETWEEN_LINES;
			
				rectFill = new Rectangle(x,y,w,hMerge);
				
				g.DrawRectangle(Pens.Black,rectFill); // no shadow
				g.FillRectangle(currBrush,rectFill);
				g.DrawString(this.GetDomainLabel(d,c_domain + 1),_adaptatorScenariosGDI.FontText,Brushes.Black,
					new RectangleF(x,y,w,hMerge),this._strFormatCenter); // no shadow
				y += SPACE_BETWEEN_LINES + hMerge; // new coordY for next domain 
				
				
				c_domain++;
			}
		}
		/// <summary>
		/// Draws the variable caption cell, then one cell per visible variable in the second
		/// column, taking each cell's fill from its domain's alternating colour.
		/// </summary>
		private void drawVariableCells(Graphics g)
		{
			int c_domain = 0;
			int c_var = 0; 
			
			// The column starts after the domain column and one gap.
			int x = _coordXDrawingArea + (int)this._columnWidthList[0] + SPACE_BETWEEN_COLUMNS;
			int y = _coordYDrawingArea;
			int h = 0;
			SolidBrush currBrush;
						
			StringFormat strFormatCenter = new StringFormat(); 
			strFormatCenter.Alignment = StringAlignment.Center;

			h = (int)(this._lineHeightList[0] as Pair).First + SPACE_BETWEEN_LINES_CAPTION + (int)(this._lineHeightList[1] as Pair).First; // height;// generate 
			Rectangle rectFill = new Rectangle(x,y,(int)this._columnWidthList[1],h);
			g.DrawRectangle(Pens.Black,rectFill); // no shadow
			g.FillRectangle(this._brushFillHeader,rectFill);
			g.DrawString(this._varCaption,_adaptatorScenariosGDI.FontText,Brushes.White,
				new RectangleF(new PointF(x,y),new SizeF((int)this._columnWidthList[1],h)),strFormatCenter); // no shadow
			y += SPACE_BETWEEN_LINES + h; // new coordY for next column 
			int i_line = 0;
			foreach(Domain d in this._domainList)
			{
				if((c_domain % 2) == 0)
					currBrush = this._brushFillBGColor1;
				else
					currBrush = this._brushFillBGColor2;
				c_domain++;
				if(d.VariableList.Count == 0)
				{
					i_line++;
					continue;
				}
				foreach(Variable v in d.VariableList)
				{
					if((bool)(this._lineHeightList[i_line + 2] as Pair).Second == true)
					{
						h = (int)(this._lineHeightList[i_line + 2] as Pair).First;
						int w = (int)this._columnWidthList[1];
						rectFill = new Rectangle(x,y,w,h);
						g.DrawRectangle(Pens.Black,rectFill); // no shadow
						g.FillRectangle(currBrush,rectFill); // no shadow
						g.DrawString(this.GetVariableLabel(v,c_var+1),_adaptatorScenariosGDI.FontText,Brushes.Black,
							new RectangleF(x,y,w,h),this._strFormatCenter); // no shadow
						y += SPACE_BETWEEN_LINES + h;
						i_line++;
					}
					else
						i_line++;
					// Counts hidden variables as well, matching the numbering in
					// fillLineHeightList.
					c_var++;
				}
			}
		}
		/// <summary>
		/// Centres the title across the full working width, in the same bold, larger font that
		/// cleanUp measured.
		/// </summary>
		private void drawGDICaption(Graphics g)
		{
			using(Font font = new Font(_adaptatorScenariosGDI.FontText.FontFamily,_adaptatorScenariosGDI.FontText.Size + 2,FontStyle.Bold))
				g.DrawString(this._GDICaption,font,Brushes.Black,
					new RectangleF(this._coordXWorkingArea,this._coordYWorkingArea,this._widthWorkingArea,this._GDICaptionHeight),this._strFormatCenter); // no shadow
		}
		/// <summary>
		/// The largest hypothesis count over the flat variable list; it sets how many H header
		/// cells are drawn and how many columns isValidCell scans.
		/// </summary>
		private int getMaxNbHypothesisPerVariable()
		{
			int nbHyp = 0;
			foreach(Variable v in this._variableList)
					nbHyp =  nbHyp > v.HypothesisList.Count ? nbHyp : v.HypothesisList.Count;
			return nbHyp;
		}
		/// <summary>
		/// Running maximum over the first i + 1 variables of the flat list; when i is past the end,
		/// it is the overall maximum.
		/// </summary>
		private int getMaxNbHypothesisPerVariable(int i)
		{
			int nbHyp = 0;
			int pos = 0;
			foreach(Variable v in this._variableList)
			{
				nbHyp =  nbHyp > v.HypothesisList.Count ? nbHyp : v.HypothesisList.Count;
				if(pos == i)
					return nbHyp;
				pos++;
			}
			return nbHyp;
		}
		/// <summary>
		/// Draws the hypothesis caption from the first hypothesis column to the right edge of the
		/// working area, then H1..Hn header cells, then one outlined cell per hypothesis on each
		/// visible variable row, showing the label and its percentage. It ends by resetting the
		/// working height and the legend positions from where the drawing stopped.
		/// </summary>
		private void drawHypothesisCells(Graphics g)
		{
			
			// Equals the left edge of column 2: two column widths plus two gaps of 10.
			int x0 = _coordXDrawingArea + SPACE_BETWEEN_LINES + (int)this._columnWidthList[0] + (int)this._columnWidthList[1];
			int x = x0; // represents the left of the H rectangle
			int y = _coordYDrawingArea; 
			int w = this._widthWorkingArea - x0;
			// hypothesis 

			int h = (int)(this._lineHeightList[0] as Pair).First;
			int h2 = (int)(this._lineHeightList[1] as Pair).First;
			
			Rectangle rectFill = new Rectangle(x,y,w,h);
			g.DrawRectangle(Pens.Black,rectFill); // no shadow
			g.FillRectangle(this._brushFillHeader,rectFill); // no shadow

			g.DrawString(this._hypCaption,_adaptatorScenariosGDI.FontText,Brushes.White, 
				 new RectangleF(x,y,this._widthWorkingArea - x0,h),this._strFormatCenter);
			
			y += h + SPACE_BETWEEN_LINES_CAPTION;

			// Each header index i takes the width of column i + 2, matching the hypothesis cells
			// below.
			for(int i = 0; i<this.getMaxNbHypothesisPerVariable(); i++)
			{
				int w2 = (int)this._columnWidthList[i+2];
				
				rectFill = new Rectangle(x,y,w2,h2);
				g.DrawRectangle(Pens.Black,rectFill); // no shadow
				g.FillRectangle(this._brushFillHeader,rectFill); // no shadow
				
				g.DrawString(_H + (i+1),_adaptatorScenariosGDI.FontText,Brushes.White, 
					new RectangleF(x,y,w2,h2),this._strFormatCenter);
				x += w2 + SPACE_BETWEEN_COLUMNS;
			}
			x = x0;
			y += h2  + SPACE_BETWEEN_LINES;
			int i_line = 0;

			foreach(Domain d in this._domainList)
			{
				if(d.VariableList.Count == 0)
				{
					i_line++;
					continue;
				}
				foreach(Variable v in d.VariableList)
				{
					// Hidden rows consume their index but take no vertical space.
					if((bool)(this._lineHeightList[i_line+2] as Pair).Second == false)
					{
						i_line++;
						continue;
					}
					int variableHeight = (int)(this._lineHeightList[i_line+2] as Pair).First;
					int hypPos = 0;
					int w2 = 0;
					foreach(Hypothesis hyp in v.HypothesisList)
					{
						w2 = (int)this._columnWidthList[hypPos+2];
						g.DrawRectangle(Pens.Black,x,y,w2,variableHeight);
						// The percentage is formatted in the current culture and cut at the last
						// comma, so a comma-decimal value such as 33,33 shows as 33, while a
						// string without a comma is kept whole.
						string prob = (hyp.Probability * 100).ToString();
						int pos = prob.LastIndexOf(",");
						if(pos > 0)
							prob = prob.Substring(0,pos);
						g.DrawString(this.GetHypothesisLabel(hyp) + "\n" + prob + " %",_adaptatorScenariosGDI.FontText,Brushes.Black,
							new RectangleF(x,y,(int)this._columnWidthList[hypPos+2],variableHeight),this._strFormatCenter);
						hypPos++;
						x += SPACE_BETWEEN_COLUMNS + w2;
					}

					i_line++;
					x = x0;
					y += SPACE_BETWEEN_LINES + variableHeight;
				}
			}
			// Overwrites the height from updateCoord with the height actually drawn, then moves
			// the legend labels; the next updateAutoSize reads label5 from here.
			this._heightWorkingArea = y + _GDICaptionHeight - this._coordYDrawingArea;

			label1.Location = new Point(label1.Location.X,this._coordYWorkingArea + this._heightWorkingArea + SPACE_BETWEEN_COLUMNS );
			label2.Location = new Point(label1.Location.X,label1.Location.Y + SPACE_BETWEEN_LINES );
			label3.Location = new Point(label1.Location.X,label2.Location.Y + SPACE_BETWEEN_LINES );
			label4.Location = new Point(label1.Location.X,label3.Location.Y + SPACE_BETWEEN_LINES );
			label5.Location = new Point(label1.Location.X,label4.Location.Y + SPACE_BETWEEN_LINES );

		}
		/// <summary>
		/// Draws a small vertical text string, far-aligned, anchored at the bottom-right corner of
		/// the working area.
		/// </summary>
		private void drawCopyright(Graphics g)
		{
			StringFormat strFormatCenter = new StringFormat();  // useful stuf to draw string
			strFormatCenter.Alignment = StringAlignment.Far;
			strFormatCenter.FormatFlags = StringFormatFlags.DirectionVertical;
			using(Font font = new Font("Arial Unicode Ms",6))
				g.DrawString("© WELVETEC-QUANENIX-MORPHOL",font,Brushes.Black,
					this._coordXWorkingArea + this._widthWorkingArea,this._coordYWorkingArea + this._heightWorkingArea,strFormatCenter);
		}

		/// <summary>
		/// Finds the hypothesis by comparing its fields one by one and returns its position within
		/// its own variable plus 2, which is its column index. For example, the third hypothesis of
		/// any variable gives 4. It returns -1 when nothing matches.
		/// </summary>
		private int getPosHypScenar(Hypothesis hypToMatch)
		{
			int i = 0;
			foreach(Domain d in this._domainList)
			{
				foreach(Variable v in d.VariableList)
				{
					i = 0;
					foreach(Hypothesis h in v.HypothesisList)
					{
						if(	h.Index == hypToMatch.Index &&
							h.Description == hypToMatch.Description && 
							h.IndexVar == hypToMatch.IndexVar && 
							h.LongLabel == hypToMatch.LongLabel && // also long label
							h.Probability == hypToMatch.Probability && 
							h.ShortLabel == hypToMatch.ShortLabel &&
							h.Variable == hypToMatch.Variable &&
							h.VariableShortLabel == hypToMatch.VariableShortLabel)
							return i + 2;
						i++;
					}
				}
			}
			return -1;
		}
		/// <summary>
		/// Returns the x of a column's centre: the drawing-area left edge, plus every earlier width
		/// and gap, plus half its own width. With a left edge of 20 and widths 60 and 80, column 1
		/// gives 20 + 70 + 40 = 130. column_no must be a valid index into _columnWidthList.
		/// </summary>
		private int getX1(int column_no)
		{
			int x_pos = this._coordXDrawingArea ;
			for(int i = 0; i<column_no; i++)
			{
				x_pos += (int)this._columnWidthList[i] + SPACE_BETWEEN_COLUMNS;
			}
			x_pos += (int)this._columnWidthList[column_no] / 2 ;

			return x_pos;
		}
		// line_no >= 2
		// 
		private PointF getStartPoint(int column_no, int line_no)
		{
			int x = this.getX1(column_no);
			// get y axis
			int y = this._coordYDrawingArea + 
				 (int)(this._lineHeightList[0] as Pair).First + 
				SPACE_BETWEEN_LINES_CAPTION +
				 (int)(this._lineHeightList[1] as Pair).First ;
			// Hidden rows between 2 and line_no add nothing, so the point stays on the visible
			// grid.
			for(int i = 2; i<=line_no; i++)
			{
				if((bool)(this._lineHeightList[i] as Pair).Second == true)
					y += SPACE_BETWEEN_LINES  + (int)(this._lineHeightList[i] as Pair).First ;
			}
			return new PointF(x,y); 
		}
		// line_no >= 3
		// 
		private PointF getEndPoint(int column_no, int line_no)
		{
			int x = this.getX1(column_no);
			// get y axis
			int y = this._coordYDrawingArea + 
				(int)(this._lineHeightList[0] as Pair).First + 
				SPACE_BETWEEN_LINES_CAPTION +
				(int)(this._lineHeightList[1] as Pair).First + SPACE_BETWEEN_LINES;
			for(int i = 2; i<=line_no; i++)
			{
				if((bool)(this._lineHeightList[i] as Pair).Second == true)
					y += SPACE_BETWEEN_LINES + (int)(this._lineHeightList[i] as Pair).First;
			}
			
			return new PointF(x,y);; 
		}
		/// <summary>
		/// Builds one segment for each pair of consecutive hypotheses in the scenario, from the
		/// bottom of row k + 2 under hypothesis k to the top of the following row above hypothesis
		/// k + 1. The scenario's k-th hypothesis is placed on row k + 2, so the row follows its
		/// order in the scenario and only the column comes from the table.
		/// </summary>
		private void fillPointsList(int id)
		{
			// we suppose that id < this._scenarioList.Count
			int firstPos = -1;
			int secondPos = -1;
			
			// we have to reset it, no other solution ....
			this._pointsToDrawLinesList.Clear();

			for(int i = 0; i<this._scenarioList[id].HypothesisList.Count-1;i++)
			{
				firstPos = this.getPosHypScenar(this._scenarioList[id].HypothesisList.Get(i));
				secondPos = this.getPosHypScenar(this._scenarioList[id].HypothesisList.Get(i + 1));
				PointF pointF1 = this.getStartPoint(firstPos,i+2);
				PointF pointF2 = this.getEndPoint(secondPos,i+2);
				
				this._pointsToDrawLinesList.Add(new Pair(pointF1,pointF2));
			}

		}
		// Show the selected scenario
		private void drawScenarioPath(int id,Pen pen,Graphics g)  
		{
			// The segments are rebuilt for every scenario because the shared list is cleared each
			// time.
			this.fillPointsList(id);
			foreach(Pair pair in this._pointsToDrawLinesList)
			{
				g.DrawLine(pen,(PointF)pair.First,(PointF)pair.Second);
			}
		}
		/// <summary>
		/// Gives the l-th selected scenario pen l and legend label l + 1. The legend is a 30-pixel
		/// sample line left of the label's position plus the scenario name, and then the path
		/// itself is drawn. Pens 1 to 3 use custom dash patterns so that overlapping paths stay
		/// distinguishable.
		/// </summary>
		private void drawAllScenariosPath(Graphics g)
		{
			Pen[] penList ={new Pen(Color.BlueViolet,1.9f),
						   new Pen(Color.Blue,1.7f), // dash Dot
						   new Pen(Color.Red,1.5f),new Pen(Color.Green,2),new Pen(Color.Black,1)};  // dash Dot

			
			// Dash pattern entries are lengths in multiples of the pen width: 3 on, 1 off.
			float[] dashValues1 ={3,1}; 
			
			penList[1].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			penList[1].DashPattern = dashValues1; 

			float[] dashValues2 ={4,2}; 
			
			penList[2].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			penList[2].DashPattern = dashValues2; 

			float[] dashValues3 ={5,3}; 
			
			penList[3].DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			penList[3].DashPattern = dashValues3; 

			
			int l = 0;
			foreach(int i in this._idScenarioSelectedList) //index
			{
				// The first string of the scenario's array is its display name; the selection
				// dialog and getRightIndexFromScenarioList use the same string as the key.
				string idScenar = this._scenarioList[i].ToArray()[0];

				switch(l)
				{
					case 0 :
						this.label1.Text = idScenar;
						g.DrawLine(penList[0],label1.Location.X - 35, label1.Location.Y + 5, 
							label1.Location.X - 5, label1.Location.Y + 5);	
						g.DrawString(idScenar,_adaptatorScenariosGDI.FontText,Brushes.Black,this.label1.Location.X, this.label1.Location.Y);
						break;
					case 1 : 
						this.label2.Text = idScenar;
						g.DrawLine(penList[1],label2.Location.X - 35, label2.Location.Y + 5, 
							label2.Location.X - 5, label2.Location.Y + 5);	
						g.DrawString(idScenar,_adaptatorScenariosGDI.FontText,Brushes.Black,this.label2.Location.X, this.label2.Location.Y);
						break;
					case 2 : 
						this.label3.Text = idScenar;
						g.DrawLine(penList[l],label3.Location.X - 35, label3.Location.Y + 5, 
							label3.Location.X - 5, label3.Location.Y + 5);	
						g.DrawString(idScenar,_adaptatorScenariosGDI.FontText,Brushes.Black,this.label3.Location.X, this.label3.Location.Y);
						break;
					case 3 : 
						this.label4.Text = idScenar;
						g.DrawLine(penList[l],label4.Location.X - 35, label4.Location.Y + 5, 
							label4.Location.X - 5, label4.Location.Y + 5);	
						g.DrawString(idScenar,_adaptatorScenariosGDI.FontText,Brushes.Black,this.label4.Location.X, this.label4.Location.Y);
						break;
					case 4 : 
						this.label5.Text = idScenar;
						g.DrawLine(penList[l],label5.Location.X - 35, label5.Location.Y + 5, 
							label5.Location.X - 5, label5.Location.Y + 5);	
						g.DrawString(idScenar,_adaptatorScenariosGDI.FontText,Brushes.Black,this.label5.Location.X, this.label5.Location.Y);
						break;
				}

				// The path uses the same pen as its legend sample, which is how the two are
				// matched on screen.
				this.drawScenarioPath(i,penList[l],g);
				
				l++;
			}
			// The pens are created and disposed on every paint.
			foreach(Pen pen in penList)
				pen.Dispose();

		}
		
		/// <summary>
		/// Linear search by display name; it returns the first match, or -1 when none matches.
		/// </summary>
		private int getRightIndexFromScenarioList(string key)
		{
			for(int i = 0; i < this._scenarioList.Count; i++)
			{
				string curr = this._scenarioList[i].ToArray()[0];
				if(curr == key)
				{
					return i;
				}
			}
			return -1;
				
		}

		/// <summary>
		/// Uses strict bounds, so a point on the edge of the table counts as outside.
		/// </summary>
		private bool isInDataArea(int X,int Y)
		{

			if(Y > _coordYDrawingArea &&
				Y < _coordYDrawingArea + _heightDrawingArea &&
				X > _coordXDrawingArea &&
				X < _coordXDrawingArea + _widthDrawingArea )
				return true;
			return false;
		}
		/// <summary>
		/// Counts the visible rows, including the two header rows.
		/// </summary>
		int getNbLines()
		{
			int i = 0;
			foreach(Pair p in this._lineHeightList)
			{
				if((bool)p.Second)
				{
					i++;
				}
			}
			return i;
		}
		/// <summary>
		/// Rejects points that fall in a gap between columns or between rows, or above the first
		/// data row. The column pass counts how many of the scanned columns end at or to the right
		/// of X; the row pass counts that number down for each visible row that ends above Y.
		/// </summary>
		private bool isValidCell(int X,int Y)
		{
			

			// CHECK FIRST INVALID COLUMN
			int nbColumnToCheck = 0;
			
			int x_tmp = _coordXDrawingArea;
			int y_tmp = _coordYDrawingArea;

			int beforeHeight = 0;
			int maxNbHyp = this.getMaxNbHypothesisPerVariable();
			// width
			for(beforeHeight = 0; beforeHeight < maxNbHyp + 2; beforeHeight++)// assert (beforeHeight < this._columnWidthList.Count)
			{
				int val = 0;
				x_tmp += (int)this._columnWidthList[beforeHeight];
				

				if(X > x_tmp)
					val ++;
				x_tmp += SPACE_BETWEEN_COLUMNS;

				if(X < x_tmp)
					val--;
		
				if(val == 0)
					return false; // return and do not check height

				if(val == -1) // X was in x_tmp ... then add a check
					nbColumnToCheck++;
				
			}
			y_tmp += (int)(this._lineHeightList[0] as Pair).First + SPACE_BETWEEN_LINES_CAPTION +
				(int)(this._lineHeightList[1] as Pair).First + SPACE_BETWEEN_LINES;


			if( Y < y_tmp)
			{
				return false;
			}
			
			int count = this.getNbLines();

			
			for(beforeHeight  = 2; beforeHeight < this._lineHeightList.Count; beforeHeight ++)
			{
				int val = 0;
				Pair p = this._lineHeightList[beforeHeight] as Pair;
				
				if((bool)p.Second)
				{
					y_tmp += (int)p.First;
					if(Y > y_tmp)
						val++;

					y_tmp += SPACE_BETWEEN_LINES;
				
					if(Y < y_tmp)
						val --;

					if(val == 0)
						return false;

					if(val == 1) // X was in x_tmp ... then add a check
						nbColumnToCheck--;
					if(nbColumnToCheck == 0)
						return true;

				}
			}
			return true;
		}
		
		/// <summary>
		/// Turns a mouse position into a line and a column, skips the header lines, resolves the
		/// clicked Domain, Variable or Hypothesis, and opens its edit dialog. After OK, the layout
		/// is rebuilt in the cleanUp, calculatesCoord, Refresh order, because the edited labels may
		/// change sizes.
		/// </summary>
		private void click(MouseEventArgs e)
		{
			int line = -1;
			int column = -1;
			
			Element element = null;

			if((line = this.lineHeightListGetIndexFromMouseY(e.Y)) == -1
				|| (column = this.columnWidthListGetIndexFromMouseX(e.X)) == -1)
			{
				return;
			}

			if(this.cellIsDisabled(line,column)) // those Cells ".." must not be modified 
			{
				return;
			}
			
			if((element = this.getObjFromClick(line,column)) == null)
			{
				return;
			}
			string tmp = string.Empty;
			tmp = element.GetType().ToString();
			int i = tmp.LastIndexOf(".");
				
			if(i < 0)
				return;
			// Keeps only the simple type name, so Morphol.Elements.Domain becomes Domain, which
			// the switch matches.
			tmp = tmp.Substring(i+1,tmp.Length - (i+1)); // get last element name
	
			switch(tmp)
			{
				case "Domain" :
				{
					DialogDomain domDial = new DialogDomain(_project,(Domain)element);
					if(domDial.ShowDialog() ==  DialogResult.OK)
					{
						cleanUp();
						
						calculatesCoord();
						
						panelDrawing.Refresh();
					}
					return;
				}
				case "Variable" :
				{
					DialogVariable varDial = new DialogVariable(_project,(Variable)element);
					if(varDial.ShowDialog() ==  DialogResult.OK)
					{
						
						this.cleanUp();
						
						this.calculatesCoord();
						
						panelDrawing.Refresh();
					}
					return;
				}
				case "Hypothesis" :
					// A hypothesis flagged IsOther opens no dialog.
					if(((Hypothesis)element).IsOther == true)
						return;
					DialogHypothesis hypDial = new DialogHypothesis(_project,(Hypothesis)element);
					if(hypDial.ShowDialog() ==  DialogResult.OK)
					{
						
						this.cleanUp();
						
						this.calculatesCoord();
						
						panelDrawing.Refresh();
					}
					return;
				default :
					return;
			}


		}								   

		/// <summary>
		/// Starts below the form title, measured wrapped at the content width, and steps over
		/// visible rows while the y coordinate lies past the running edge and more than 40 pixels
		/// above the content bottom. The result is one past the row that holds the point: with a
		/// title 20 high and row 0 at 13, y = 50 returns 1. It returns -1 when no row was passed.
		/// </summary>
		private int lineHeightListGetIndexFromMouseY(int coord)
		{
			StringFormat strFormatCenter = new StringFormat();  // useful stuf to draw string
			strFormatCenter.Alignment = StringAlignment.Center;

			Graphics stolenGraph = Graphics.FromHwnd(panelDrawing.Handle);  //we need it in order to get the same resolution
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			SizeF textSize = stolenGraph.MeasureString(_adaptatorScenariosGDI.FormTitle,_adaptatorScenariosGDI.FontText,this._locationMaxX,strFormatCenter);
			
			Size sz = textSize.ToSize();
			int offset = sz.Height;
			int tmp_offset = 0;
			
			int i = 0;
			
			for(i=0,tmp_offset = offset; i<this._lineHeightList.Count && (coord < this._locationMaxY - 40 && coord > tmp_offset); i++)
			{
				if((bool)(this._lineHeightList[i] as Pair).Second == true)
					tmp_offset += (int)(this._lineHeightList[i] as Pair).First + SPACE_BETWEEN_LINES;
			}
			if(tmp_offset == offset)
				return -1;
			return i;

		}
		/// <summary>
		/// Same stepping as the row lookup, but starting 20 pixels in and stepping by width plus
		/// gap, so the result is 1-based: 1 is the domain column, 2 the variable column, and 3
		/// onward the hypothesis columns. With a first column of 61, x = 50 returns 1.
		/// </summary>
		private int columnWidthListGetIndexFromMouseX(int coord)
		{
			int beforeWidth = SPACE_BETWEEN_LINES;
			int tmp_beforeWidth = 0;
			
			int i = 0;
			
			for(i=0,tmp_beforeWidth = beforeWidth; i<this._columnWidthList.Count && (coord < this._locationMaxX - 40 && coord > tmp_beforeWidth);
				tmp_beforeWidth += (int)this._columnWidthList[i] + SPACE_BETWEEN_COLUMNS,i++);
			
			if(tmp_beforeWidth == beforeWidth) 
				return -1;
			return i;
		}
		// Those cells must be ignored. No link with a dialog box ...
		// line by line, column by column
		//--------------------------------
		// |   H1    | H2 |  H3  |   HJ
		// _Domain1________________
		// | x ctr1 | hyp1 | hyp2 |..
		// | ctr2   |      |      |
		//  Variable 2_____________
		// | ctr3   |      |      |
		// |  ...   |      |      |
		//
		// _Domain2________________
		// | ctrM   |      |      |
		// |  ...   |      |      |
		// | ctrN   |      |      |
		//---------------------

		// there is some cells/line/column which must not be treated like : 
		private bool cellIsDisabled(int indexLine,int indexColumn)
		{
			
			// this area must be 'disabled' although physically present
			if(indexLine > 0 && indexLine <= 2 )
				return true;
			// Lines arrive one past their row index, so the rejected values 1 and 2 are the
			// caption row and the H header row.
			return false;
		}

		/// <summary>
		/// Column 1 returns the domain, column 2 the variable within that domain, and higher
		/// columns the hypothesis at indexColumn − 3 once cellIsEmpty confirms that it exists. The
		/// index lookups show an error box when they return -1.
		/// </summary>
		private Element getObjFromClick(int indexLine,int indexColumn)
		{
			int domainListIndex = -1; // fetch actual index in the domain list. Useful to fill in right order
			int varListIndex = -1;

			// no need to fetch cause when column > 0 indexLine is necessarily <= domainListIndex ....
			if(indexColumn >= 1 )
			{
				if( -1 == (domainListIndex = this.domainListGetIndex(indexLine)))
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error"),XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// no need to fetch cause when column > 1 indexLine is necessarily <= varListIndex ....
			if(indexColumn >= 2)
			{
				if( -1 == (varListIndex = this.variableListGetIndex(indexLine)))
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error"),XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}


			switch(indexColumn)
			{
				case 1:
					return _domainList.Get(domainListIndex);
				case 2:
					return _domainList.Get(domainListIndex).VariableList.Get(varListIndex);
				default :
					if(cellIsEmpty(indexLine,indexColumn,domainListIndex,varListIndex))
						return null;
					else 
					{
						// take care that _lineHeightList is filled with 'false' for Variables which has no hypothesis
						return _domainList.Get(domainListIndex).VariableList.Get(varListIndex).HypothesisList.Get(indexColumn - 2 - 1);
					}
			}


		}
		/// <summary>
		/// Example: a variable with 3 hypotheses accepts indexColumn up to 5, which maps to
		/// hypothesis 2; indexColumn 6 gives 4 &gt; 3 and counts as empty.
		/// </summary>
		private bool cellIsEmpty(int indexLine,int indexColumn, int domainListIndex, int variableListIndex)
		{
			int nbHypToconsider = _domainList.Get(domainListIndex).VariableList.Get(variableListIndex).HypothesisList.Count;
			
			if(indexColumn - 2 <= nbHypToconsider)
					return false;

			return true; // too great !	
		}
		/// <summary>
		/// indexLine − 2 is the 1-based variable position counted across domains, and the first
		/// domain whose running variable count reaches it is returned. With domains of 2 and 3
		/// variables, indexLine 5 gives position 3 and domain 1.
		/// </summary>
		private int domainListGetIndex(int indexLine)
		{
			int i = 0;
			int indexVar =  indexLine - 2;
			int tmp_indexVar = 0;
			foreach(Domain d in this._domainList)
			{
				tmp_indexVar += d.VariableList.Count;

				if(tmp_indexVar >= indexVar)
				{
					return i;
				}
				i++;
			}
			return -1;
		}
		/// <summary>
		/// Position within the domain = its variable count − (running count − position) − 1. With
		/// the same example, 3 − (5 − 3) − 1 = 0, the first variable of the second domain.
		/// </summary>
		private int variableListGetIndex(int indexLine)
		{
			int listElemIndex = 0;
			int indexVar =  indexLine - 2;
			int tmp_indexVar = 0;
			foreach(Domain d in this._domainList)
			{
				tmp_indexVar += d.VariableList.Count;
				if(tmp_indexVar >= indexVar)
				{
					listElemIndex = d.VariableList.Count - (tmp_indexVar - indexVar) - 1;
					return listElemIndex;
				}
				listElemIndex++;

			}
			return -1;
		}

		private void panelDrawing_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
			click(e);

		}

		/// <summary>
		/// Paints onto any Graphics (panel, metafile or bitmap) without touching the scroll size.
		/// Paths are drawn before the hypothesis cells, so those cells' outlines and text sit on
		/// top of the lines; the cells are not filled, so the lines stay visible.
		/// </summary>
		private void panelDrawing_Paint(Graphics g) 
		{
			g.Clear(Color.White);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			drawWorkingRectangle(g);
			drawCopyright(g);
			drawGDICaption(g);
			drawDomainCells(g);
			drawVariableCells(g);
			drawAllScenariosPath(g);
			drawHypothesisCells(g);

		}
		
		/// <summary>
		/// Ignores e.Graphics and draws through a Graphics created from the panel handle.
		/// updateAutoSize runs first and reads label5 as placed by the previous layout or paint.
		/// </summary>
		private void panelDrawing_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics stolenGraph = Graphics.FromHwnd(this.panelDrawing.Handle); 
			stolenGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			stolenGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			
			stolenGraph.Clear(Color.White);
			

			updateAutoSize();
			drawWorkingRectangle(stolenGraph);
			drawCopyright(stolenGraph);
			drawGDICaption(stolenGraph);
			drawDomainCells(stolenGraph);
			drawVariableCells(stolenGraph);
			drawAllScenariosPath(stolenGraph);
			drawHypothesisCells(stolenGraph);
			stolenGraph.Dispose();
		}

		#region Toolbar Functions
		/// <summary>
		/// Dispatches on the button's Tag string set in InitializeComponent; a button with an
		/// unknown tag does nothing.
		/// </summary>
		private void toolBarPlan_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = e.Button.Tag as string; // assert variable is not null
				
			switch(tag)
			{
				case "toolBarButtonView":
					ConfigTab();
					break;
				case "toolBarButtonExport":
					this.SendToClipboard();
					break;
				case "toolBarButtonPrint" :
					// Printing builds a temporary editor from the project template, runs the same
					// sliced export into it and prints that editor.
					DocumentEditor tmpWordEditor = new DocumentEditor();
					tmpWordEditor.LoadTemplate(_project.Template, false);
					ExportToWord(tmpWordEditor);
					tmpWordEditor.Print();
					break;
				case "toolBarButtonExportWord" :
					this.SendToWord();
					break;
				case "toolBarButtonNodeSelect":
					// Maps every scenario's name to whether it is selected now, so the dialog can
					// show the current choice.
					Hashtable hashSelectFromList = new Hashtable();
					for(int i = 0; i < this._scenarioList.Count; i++)
					{
						string key = this._scenarioList[i].ToArray()[0];
				
						if(this._idScenarioSelectedList.Contains(i) == true)
						{
							
							hashSelectFromList[key] = true;
						}
						else
						{
				
		
							hashSelectFromList[key] = false;
						}
				
					}

					DialogChooseItems d = new DialogChooseItems(hashSelectFromList,
						new DialogChooseItems.Property(this._project.PropertyFontSelection),this._adaptatorScenariosGDI);
					
					// hide the "select all" and font buttons

					d.CheckBoxSelectAll.Visible = false;
					d.ButtonFont.Visible = false;

					// After OK, the same table is read back and the selection is rebuilt up to
					// five entries. Hashtable key order is not insertion order, so pen and legend
					// order follow the table's enumeration.
					if(d.ShowDialog() == DialogResult.OK)
					{
						int scenarioIndex = 0;
						this._idScenarioSelectedList.Clear();
						foreach(string key in hashSelectFromList.Keys)
						{
				
							if((bool)hashSelectFromList[key] == true && this._idScenarioSelectedList.Count < NB_MAX_SCENARIOS)
							{
								scenarioIndex = -1;

								// getRightIndexFromScenarioList returns -1 when the key matches no
								// scenario.
								scenarioIndex = this.getRightIndexFromScenarioList(key); // assert scenarioIndex has a well value

								
								this._idScenarioSelectedList.Add(scenarioIndex);
							}
				
						}

						panelDrawing.Refresh();
					}
					break;
			} //end of switch
		}
		#endregion
		
		/// <summary>
		/// Presets all three label combos to the long-label text and shows the view dialog. On OK
		/// it replaces the font if one was chosen, reads back the three representation types, and
		/// rebuilds the layout before refreshing, because fonts and label choices change every
		/// measured size.
		/// </summary>
		private void ConfigTab()
		{
			DialogGDIView dial = new DialogGDIView(_project,this._adaptatorScenariosGDI, false);
				
			dial.ComboBoxDomainLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
			dial.ComboBoxVariableLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
			dial.ComboBoxHypothesisLabel.Text = XmlLabelHandler.GetMsg("Element.LongLabel");
			if(DialogResult.OK == dial.ShowDialog())
			{
				if(dial.modifiedFont != null)
				{
					// instance copy over 
					this._adaptatorScenariosGDI.FontText = dial.modifiedFont;
				}

				this._representationTypeD = this.GetRepresentationType(dial.ComboBoxDomainLabel.Text);
				this._representationTypeV = this.GetRepresentationType(dial.ComboBoxVariableLabel.Text);
				this._representationTypeH = this.GetRepresentationType(dial.ComboBoxHypothesisLabel.Text);

				cleanUp();
				calculatesCoord();
				
				panelDrawing.Refresh();
			}
		}
		/// <summary>
		/// Only the exact long-label text maps to long; any other text, including the number
		/// option, becomes short.
		/// </summary>
		private RepresentationType GetRepresentationType(string str)
		{
			RepresentationType res = RepresentationType.longRepresentation;
			if(str == XmlLabelHandler.GetMsg("Element.LongLabel"))
				res = RepresentationType.longRepresentation;
			else
				res = RepresentationType.shortRepresentation;
			return res;
		}

		
		#region Properties

		/// <summary>
		/// Write-only setters; UpdateData returns early until all three lists are set.
		/// </summary>
		public DomainList DomainList
		{
			set { this._domainList = value ; }
		}
		public VariableList VariableList
		{
			set { this._variableList = value ; }
		}
		public ScenarioList ScenarioList
		{
			set { this._scenarioList = value ; }
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphScenariosGDI));
			this.panelDrawing = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.toolBarPlan = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonNodeSelect = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.buttonCose = new System.Windows.Forms.Button();
			this.panelDrawing.SuspendLayout();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 430);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(760 , 16);
			// 
			// panelDrawing
			// 
			this.panelDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelDrawing.AutoScroll = true;
			this.panelDrawing.BackColor = System.Drawing.SystemColors.Window;
			this.panelDrawing.Controls.Add(this.label3);
			this.panelDrawing.Controls.Add(this.label2);
			this.panelDrawing.Controls.Add(this.label1);
			this.panelDrawing.Controls.Add(this.label4);
			this.panelDrawing.Controls.Add(this.label5);
			this.panelDrawing.Location = new System.Drawing.Point(0, 0);
			this.panelDrawing.Name = "panelDrawing";
			this.panelDrawing.Size = new System.Drawing.Size(760, 376);
			this.panelDrawing.TabIndex = 11;
			this.panelDrawing.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawing_Paint);
			this.panelDrawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawing_MouseDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(64, 304);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "label3";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 280);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "label2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 256);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "label1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(64, 328);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "label4";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(64, 352);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "label5";
			// 
			// panelContainer
			// 
			this.panelContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelContainer.Controls.Add(this.panelDrawing);
			this.panelContainer.Location = new System.Drawing.Point(0, 32);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(760, 376);
			this.panelContainer.TabIndex = 0;
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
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
			this.toolBarPlan.ImageList = this.imageListToolbar;
			this.toolBarPlan.Location = new System.Drawing.Point(0, 0);
			this.toolBarPlan.Name = "toolBarPlan";
			this.toolBarPlan.ShowToolTips = true;
			this.toolBarPlan.Size = new System.Drawing.Size(760, 31);
			this.toolBarPlan.TabIndex = 8;
			this.toolBarPlan.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarPlan_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage ...";
			// 
			// toolBarButtonNodeSelect
			// 
			this.toolBarButtonNodeSelect.ImageIndex = 2;
			this.toolBarButtonNodeSelect.Tag = "toolBarButtonNodeSelect";
			this.toolBarButtonNodeSelect.ToolTipText = "Sélectionner les scénarios...";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 1;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			this.toolBarButtonExport.ToolTipText = "Exporter vers le presse-papiers";
			// 
			// toolBarButtonExportWord
			// 
			this.toolBarButtonExportWord.ImageIndex = 3;
			this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
			this.toolBarButtonExportWord.ToolTipText = "Exporter vers Word";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
			// 
			// buttonCose
			// 
			this.buttonCose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCose.Location = new System.Drawing.Point(672, 416);
			this.buttonCose.Name = "buttonCose";
			this.buttonCose.TabIndex = 9;
			this.buttonCose.Text = "Fermer";
			this.buttonCose.Click += new System.EventHandler(this.buttonCose_Click);
			// 
			// FormGraphScenariosGDI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(760, 446);
			this.Controls.Add(this.buttonCose);
			this.Controls.Add(this.toolBarPlan);
			this.Controls.Add(this.panelContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormGraphScenariosGDI";
			this.Text = "Scénarios fléchés";
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.toolBarPlan, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonCose, 0);
			this.panelDrawing.ResumeLayout(false);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Button Trigger
		/// <summary>
		/// Closes the form.
		/// </summary>
		private void buttonCose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
