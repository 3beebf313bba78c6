/*
 * Draws a scenario grid with GDI+ on a scrollable panel and exports it to the clipboard, Word,
 * Excel or a printed document. Each of up to NB_SCENARIOS scenarios is a column whose rows are a
 * numbered header, a probability row and one row per hypothesis, labelled in the adaptator's
 * chosen representation. UpdateData clears the column-width and row-height lists, calculateCoord
 * measures every label to refill them, and updateCoord turns them into the caption, data-area and
 * working-area rectangles. Every drawing, export and hit-test method then reads that shared
 * layout. Nothing is drawn until all three lists are set through the write-only properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Morphol.Dialogs;
using Morphol.Elements;
using Morphol.ElementLists;
using WordDocumentEditor;
using Morphol.Miscellaneous;
using Morphol.GraphAdaptators;

using System.Collections;



namespace Morphol.FormGraphs
{
	/// <summary>
	/// Affiche la liste des scénarios sous forme de grille.
	/// </summary>
	public class FormGraphScenariosGDIList : global::Morphol.FormGraphs.FormGraph
	{
		#region Constantes

		private const int	FORM_HEIGHT			= 50;
		private const int	FORM_WIDTH			= 900;
		/// <summary>
		/// Horizontal gap in pixels between two scenario columns, applied only when calculateCoord
		/// is asked to include it.
		/// </summary>
		private const int	SPACE_BETWEEN_LISTS	= 10;
		/// <summary>
		/// Vertical gap in pixels between two rows of the grid, applied only when calculateCoord is
		/// asked to include it.
		/// </summary>
		private const int	SPACE_BETWEEN_LINES	= 5;
		/// <summary>
		/// Cap on the number of scenario columns measured and drawn; updateCoord also adds it as
		/// extra horizontal room to _locationMaxX.
		/// </summary>
		private const int	NB_SCENARIOS		= 30;
		/// <summary>
		/// Wrap width passed to MeasureString, so a label longer than this wraps onto more lines
		/// and raises its row height instead of widening its column past about this many pixels.
		/// </summary>
		private const int	COLUMN_MAX_WIDTH_PIXEL	= 100;

		#endregion
		#region Variables

		#region Forms variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelContainer;
		private System.Windows.Forms.Panel panelDrawing;
		private System.Windows.Forms.ToolBar toolBarScenariosGDIList;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		private System.Windows.Forms.ToolBarButton toolBarButtonExport;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportExcel;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.ToolBarButton toolBarButtonPrint;

		#endregion

		#region Lists

		/// <summary>
		/// Set through the write-only properties at the end of the class; UpdateData does nothing
		/// while any of the three is null.
		/// </summary>
		DomainList						_domainList					= null;
		VariableList					_variableList				= null;
		ScenarioList					_scenarioList				= null;
		#endregion

		#region Adaptator

		GraphAdaptatorScenariosGDIList	_adaptatorScenariosGDIList	= null;

		#endregion

		#region Export in word

		/// <summary>
		/// True only while SendToWord runs; both paint paths then skip the caption, and
		/// ExportToWord draws the caption on the bitmap itself after painting.
		/// </summary>
		bool							_inExportWord				= false;

		#endregion

		#region Area variable

		/// <summary>
		/// Localized prefix for each column header, followed by the 1-based scenario number.
		/// </summary>
		string							_scenarioTag							= String.Empty;
		/// <summary>
		/// Top-left corner and size of the cell grid alone, all set by updateCoord from the
		/// measured lists.
		/// </summary>
		int								_dataAreaCoordX				= 0;
		int								_dataAreaCoordY				= 0;
		int								_dataAreaWidth				= 0;
		int								_dataAreaHeight				= 0;
		/// <summary>
		/// Size of the framed rectangle holding the caption and the grid, with 5-pixel margins on
		/// each side.
		/// </summary>
		int								_workingAreaWidth			= 0;
		int								_workingAreaHeight			= 0;
		/// <summary>
		/// Full extent of the drawing, used as the scroll size of panelContainer and as the size of
		/// the Word export bitmap.
		/// </summary>
		int								_locationMaxX				= 0;
		int								_locationMaxY				= 0;
		/// <summary>
		/// Fixed top-left corner of the working area; every other coordinate is derived from it.
		/// </summary>
		int								_workingAreaCoordX			= 10;
		int								_workingAreaCoordY			= 10;

		#endregion

		#region Drawing variables

		Brush							_brushHeaderLine			= Brushes.DarkBlue;
		/// <summary>
		/// Padding in pixels added to each measured text width before it is compared into a column
		/// width.
		/// </summary>
		int								_spaceInCell				= 2;

		/// <summary>
		/// Boxed ints: one width per scenario column, and one height per row, where row 0 is the
		/// header, row 1 the probability and row i+2 hypothesis i. Rows are shared by all columns.
		/// </summary>
		ArrayList						_columnWidthList			= new ArrayList();
		ArrayList						_lineHeightList				= new ArrayList();

		/// <summary>
		/// Stay at -1 until calculateCoord sets them to the spacing constants or to 0.
		/// </summary>
		int								_spaceBetweenLists			= -1;
		int								_spaceBetweenLines			= -1;

		#endregion

		private System.Windows.Forms.Button buttonClose;

		#endregion

		#region Constructors

		/// <summary>
		/// Builds only the designer controls; the adaptator field stays null here.
		/// </summary>
		public FormGraphScenariosGDIList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The base's _genericAdaptator must be a GraphAdaptatorScenariosGDIList, since the cast
		/// below throws InvalidCastException otherwise.
		/// </summary>
		public FormGraphScenariosGDIList(GraphAdaptator adaptator, Project project) : base(adaptator)
		{
			_project				= project;

			InitializeComponent();

			_adaptatorScenariosGDIList	 = (GraphAdaptatorScenariosGDIList)_genericAdaptator;
			// Caption font is the body font enlarged by 2 points and bold; the toolbar view
			// handler rebuilds it the same way after a font change.
			_adaptatorScenariosGDIList.GDICaptionFont	= new Font(_adaptatorScenariosGDIList.GDIFont.FontFamily, _adaptatorScenariosGDIList.GDIFont.Size+2, FontStyle.Bold);

			#region Initialisations des textes contenus dans les controles

			_scenarioTag							= XmlLabelHandler.GetMsg("ScenarioTag");

			buttonClose.Text			= XmlLabelHandler.GetMsg("Close");
			toolBarButtonView.ToolTipText		= XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText		= XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarButtonExportWord.ToolTipText	= XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText		= XmlLabelHandler.GetMsg("ToolTip.Print");
			toolBarButtonExportExcel.ToolTipText	= XmlLabelHandler.GetMsg("ToolTip.ExcelEx");			

			#endregion
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Met à jour les valeurs du graphe
		/// </summary>
		public override void UpdateData()
		{
			// All three lists must have been assigned first; otherwise the call returns without
			// measuring or drawing.
			if( _domainList == null || _variableList == null || _scenarioList == null ) return;

			// Paints at once on the panel's window rather than waiting for a Paint event; later
			// repaints go through the Paint event handler.
			Graphics g = Graphics.FromHwnd(panelDrawing.Handle);
			g.Clear(Color.White);
			g.InterpolationMode	= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Both lists are cleared first because calculateCoord only appends and widens entries;
			// without this, a second call would stack new columns and rows after the old ones.
			_lineHeightList.Clear();
			_columnWidthList.Clear();
			calculateCoord(true, true);
			// The Graphics overload draws the grid but leaves the scroll size alone; the Paint
			// event handler updates it.
			panelDrawing_Paint(g);
			g.Dispose();

			InterfaceHelp.DynamicHelp(this, XmlLabelHandler.GetMsg("Morphol.Menu.Results.ScenarioList"));
		}

		/// <summary>
		/// Raises _inExportWord around the export so the paint step leaves the caption to
		/// ExportToWord.
		/// </summary>
		public override void SendToWord(DocumentEditor wordEditor)
		{
			_inExportWord = true;
			ExportToWord(wordEditor);
			_inExportWord = false;
		}

		/// <summary>
		/// Envoie l'image du graphe au clip-board
		/// </summary>
		public override void SendToClipboard()
		{
			#region Displaying for emf

			// The panel's device context serves only as the reference for the new EMF; the grid is
			// then recorded through a Graphics opened on the metafile.
			Graphics dst		= Graphics.FromHwnd(panelDrawing.Handle); 

			System.IntPtr thdc	= dst.GetHdc();    
			System.Drawing.Imaging.Metafile metafile	= new System.Drawing.Imaging.Metafile(
				thdc, 
				System.Drawing.Imaging.EmfType.EmfOnly);

			dst.ReleaseHdc(thdc);
			dst.Dispose();
			dst	= Graphics.FromImage(metafile);
		
			panelDrawing_Paint(dst);

			// The recording Graphics is disposed before GetHenhmetafile is used, so the recorded
			// drawing is complete when the handle is taken.
			dst.Dispose();
			
			#endregion 
			
			// Places a placeholder object through the managed clipboard API before the Win32 calls
			// open the clipboard on the panel's window.
			System.Windows.Forms.Clipboard.SetDataObject(new object());
			IntPtr hwnd	= panelDrawing.Handle;
			// When the clipboard cannot be opened, the metafile is released and nothing is copied.
			if(!Win32.OpenClipboard(hwnd))
			{
				metafile.Dispose();
				return;
			}
			Win32.EmptyClipboard();                                
			// After SetClipboardData succeeds, the system owns the enhanced metafile handle, so
			// only the managed Metafile wrapper is disposed afterwards.
			IntPtr hEMetafile	= metafile.GetHenhmetafile();
			Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE, hEMetafile);
			Win32.CloseClipboard();  
			metafile.Dispose();	
		}

		/// <summary>
		/// Ajoute l'image de l'image à envoyer au clip-board
		/// </summary>
		/// <param name="data">Image à envoyer</param>
		/// <param name="type">Type d'image</param>
		private void SendToClipboard(IntPtr data, int type)
		{
			// Same clipboard sequence as SendToClipboard, but for any handle and format; it opens
			// the clipboard on panelContainer and returns quietly if that fails.
			System.Windows.Forms.Clipboard.SetDataObject(new object());
			if(!Win32.OpenClipboard(panelContainer.Handle))
				return;
			Win32.EmptyClipboard();                                
			Win32.SetClipboardData(type, data);
			Win32.CloseClipboard();  
		}

		/// <summary>
		/// Effectue le transfert des données contenues dans le graphe vers Word
		/// </summary>
		private void ExportToWord(DocumentEditor wordEditor)
		{
			// The caption height is measured with the 100-pixel wrap width and sets the height of
			// the caption rectangle drawn below.
			StringFormat	stringFormat = new StringFormat();
			stringFormat.Alignment =  StringAlignment.Center;
			Graphics graph = Graphics.FromHwnd(panelDrawing.Handle);

			int					captionHeight = graph.MeasureString(_adaptatorScenariosGDIList.GDICaptionText, _adaptatorScenariosGDIList.GDICaptionFont, COLUMN_MAX_WIDTH_PIXEL, stringFormat).ToSize().Height;
			graph.Dispose();
			// Sized from the last updateCoord, so UpdateData must have run; a zero width or height
			// makes the Bitmap constructor throw ArgumentException.
			Bitmap				bmp				= new Bitmap(_locationMaxX, _locationMaxY, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

			Graphics	g	= Graphics.FromImage(bmp);
			g.Clear(Color.White);
			g.InterpolationMode	= System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			Size				size;

			bool landscape	= false;

			#region Composition de l'image

			// Paints the grid, then draws the caption left-aligned across the data-area width,
			// since no StringFormat is passed here.
			panelDrawing_Paint(g);
			g.DrawString(
				_adaptatorScenariosGDIList.GDICaptionText, 
				_adaptatorScenariosGDIList.GDICaptionFont, 
				Brushes.Black, 
				new RectangleF(
					_workingAreaCoordX+5, 
					_workingAreaCoordY+5, 
					_dataAreaWidth, 
					captionHeight));

			#endregion 

			#region Cadrage de la taille

			// The page's drawing zone in pixels decides how wide each pasted block can be;
			// landscape stays false, so the portrait zone is requested.
			size		= wordEditor.GetDrawingZoneInPixels(landscape);

			#endregion 

			wordEditor.SetTextStyle("Morphol block text centered");
			// CutGDI pastes the bitmap as one or more blocks at the current position using the
			// style set just before.
			CutGDI(wordEditor, bmp, size, landscape);

			bmp.Dispose();
			g.Dispose();
		}

		/// <summary>
		/// Calcule le nombre de colonnes et la largeur qui tiennent dans un bloc.
		/// </summary>
		/// <param name="startIndex">index de la première colonne</param>
		/// <param name="maxWidth">largeur maximale d'un bloc</param>
		private Pair getRightWidth(int startIndex, int maxWidth)
		{
			// Returns a Pair of how many columns from startIndex fit in maxWidth and the pixel
			// width they take. The first block also counts the left margin _dataAreaCoordX, and a
			// gap is added before every column. Example: margin 15, gap 10, columns 100, 120, 80,
			// maxWidth 250: 15+10+100 = 125 fits, 125+10+120 = 255 does not, so it returns (1,
			// 125). If every remaining column fits, it returns the remaining count with maxWidth
			// itself as the width.
			int width		= (startIndex==0)
				? _dataAreaCoordX 
				: 0;
			int lastWidth	= width;
			int cpt			= 0;

			foreach (int column in _columnWidthList)
			{
				if (cpt >= startIndex)
				{
					int tmp	= 0;

					// Returns the width before the last column was added once the running width
					// already exceeds maxWidth.
					if (width > maxWidth)
						return new Pair(cpt-startIndex, lastWidth);
					else if ((tmp = width + _spaceBetweenLists + column) > maxWidth)
						return new Pair(cpt-startIndex, width);

					lastWidth	= width;
					width		= tmp;
				}

				cpt++;
			}

			// Every remaining column fit, so the block is given the full maxWidth.
			return new Pair(cpt-startIndex, maxWidth);
		}

		/// <summary>
		/// Envoi les résultat à Excel
		/// </summary>
		private void SendToExcel()
		{
			string[,]				data;	// Container

			// Opens a new Excel document and fills a string grid sized to the measured rows and
			// columns.
			ExcelDocumentEditor.DocumentEditor	excelEditor	= new ExcelDocumentEditor.DocumentEditor();
			excelEditor.New(true);

			#region Remplissage du container

			int columnCount			= _columnWidthList.Count;
			int lineCount			= _lineHeightList.Count;

			// Rows follow _lineHeightList (header, probability, hypotheses) and columns follow the
			// measured scenarios, so at most NB_SCENARIOS scenarios are exported.
			data	= new string[lineCount, columnCount];

			//--- Scenarios n°
			for (int j=0; j<_columnWidthList.Count; ++j)
			{
				// Row 0 holds the same scenario tags as the on-screen header row.
				data[0, j]	= _scenarioTag + (j+1);
			}
			
			for (int j=0; j<columnCount; ++j)
			{
				// Hypothesis i goes to row 1+i, directly under the tag row; the probability text
				// drawn on screen is not written.
				HypothesisList	hypothesisList	= this._scenarioList.Get(j).HypothesisList;

				for (int i=0; i<hypothesisList.Count; ++i)
				{
					// Any representation type other than these three leaves the cell null.
					switch (_adaptatorScenariosGDIList.RepresentationTypeHypothesis)
					{
						case RepresentationType.longRepresentation :
							data[1+i, j]		= hypothesisList.Get(i).LongLabel;
							break;
						case RepresentationType.shortRepresentation :
							data[1+i, j]		= hypothesisList.Get(i).ShortLabel;
							break;
						case RepresentationType.numberRepresentation:
							data[1+i, j]		= (hypothesisList.Get(i).IndexVar+1).ToString();
							break;
					}
				}
			}

			#endregion 

			excelEditor.ExportToExcel(data, 1, 1);
		}

		/// <summary>
		/// Cut a bitmap to send it to Word by block.
		/// </summary>
		/// <param name="src">the bitmap</param>
		/// <param name="size">the size of a block</param>
		/// <param name="landscape"></param>
		private void CutGDI(DocumentEditor wordEditor, Bitmap src, Size size, bool landscape)
		{
			// Slices the bitmap into blocks no wider than the page zone and pastes each block into
			// Word as an enhanced metafile through the clipboard. startIndex is the first column
			// of the next block, and getRightWidth keeps block edges on column boundaries.
			int					startIndex		= 0;

			Graphics dst		= Graphics.FromHwnd(panelDrawing.Handle); 
			StringFormat		stringFormat	= new StringFormat();
			stringFormat.Alignment				= StringAlignment.Center;
			int					captionHeight	= dst.MeasureString(_adaptatorScenariosGDIList.GDICaptionText, _adaptatorScenariosGDIList.GDICaptionFont, COLUMN_MAX_WIDTH_PIXEL, stringFormat).ToSize().Height;

			Rectangle			srcRect			= new Rectangle(_workingAreaCoordX, _workingAreaCoordY, _workingAreaWidth, _workingAreaHeight);
			Rectangle			dstRect			= new Rectangle(0, 0, 0, src.Height);

			// A page wider than the bitmap takes the first block at full page width; otherwise the
			// first block holds as many columns as fit.
			if (size.Width > src.Width)
				dstRect.Width	= size.Width;
			else
			{
				Pair temp	= getRightWidth(startIndex, size.Width);
				dstRect.Width	= (int)temp.Second;
				// The first call assigns startIndex, while the loop below adds to it, because each
				// later count is relative to the previous block.
				startIndex		= (int)temp.First;
			}

			#region Displaying for emf

			// Every metafile in this method uses this same device context as reference, so it is
			// released only at the end, after the last metafile is created.
			System.IntPtr thdc	= dst.GetHdc();    

			System.Drawing.Imaging.Metafile metafile	= new System.Drawing.Imaging.Metafile(
				thdc, 
				System.Drawing.Imaging.EmfType.EmfOnly);

			Graphics g	= Graphics.FromImage(metafile);

			// Copies the block from the bitmap's left edge into a metafile of the same pixel size.
			g.DrawImage(
				src, 
				new Rectangle(new Point(0, 0), new Size(dstRect.Width, src.Height)), 
				dstRect,
				GraphicsUnit.Pixel);

			g.Dispose();
			// The recording Graphics is disposed first so the metafile is complete before it is
			// placed on the clipboard.
			SendToClipboard(metafile.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
			metafile.Dispose();

			// A fresh metafile and Graphics are opened before pasting, ready to record the next
			// block.
			metafile	= new System.Drawing.Imaging.Metafile(thdc, System.Drawing.Imaging.EmfType.EmfOnly);
			g			= Graphics.FromImage(metafile);
			if (landscape) wordEditor.SetLandscape();
			// Word pastes what SendToClipboard placed on the clipboard, then starts a new line for
			// the next block.
			wordEditor.Paste();
			wordEditor.NewLine();

			#endregion 

			int cpt	= 0;

			// cpt is the x offset in the bitmap where the next block starts; it moves past the
			// previous block before the new width is computed.
			while (cpt < src.Width)
			{
				cpt	+= dstRect.Width;
				if (size.Width > src.Width)
					dstRect.Width	= size.Width;
				else
				{
					Pair temp	= getRightWidth(startIndex, size.Width);
					dstRect.Width	= (int)temp.Second;
					startIndex		+= (int)temp.First;
				}

				g.DrawImage(
					src, 
					new Rectangle(new Point(0, 0), new Size(dstRect.Width, src.Height)), 
					new Rectangle(new Point(cpt, 0), new Size(dstRect.Width, src.Height)), 
					GraphicsUnit.Pixel);

				g.Dispose();
				SendToClipboard(metafile.GetHenhmetafile(), (int)ClipboardFormat.CF_ENHMETAFILE);
				metafile.Dispose();

				metafile	= new System.Drawing.Imaging.Metafile(thdc, System.Drawing.Imaging.EmfType.EmfOnly);
				g			= Graphics.FromImage(metafile);
				if (landscape) wordEditor.SetLandscape();
				wordEditor.Paste();
				wordEditor.NewLine();
			}

			// Releases the last metafile opened in the loop, which was never filled.
			g.Dispose();
			metafile.Dispose();

			dst.ReleaseHdc(thdc);
			dst.Dispose();
		}

		/// <summary>
		/// Writes each measured column width and row height to the console with its index.
		/// </summary>
		private void showCoordLists()
		{
			int cpt	= 0;
			foreach (int width in _columnWidthList)
			{
				Console.WriteLine("_columnWidthList["+cpt+"] :\t["+width+"]");
				cpt++;
			}
			cpt		= 0;
			foreach (int height in _lineHeightList)
			{
				Console.WriteLine("_lineHeightList["+cpt+"] :\t["+height+"]");
				cpt++;
			}
		}
		#region Drawing

		/// <summary>
		/// Frames the working area straight on the panel; the overload below takes the target
		/// Graphics so the same frame can go into a bitmap or metafile.
		/// </summary>
		private void drawWorkingArea()
		{
			Graphics g = Graphics.FromHwnd(panelDrawing.Handle);
			g.DrawRectangle(
				Pens.Black, 
				_workingAreaCoordX,
				_workingAreaCoordY,
				_workingAreaWidth,
				_workingAreaHeight);
			g.Dispose();
		}
		private void drawWorkingArea(Graphics g)
		{
			g.DrawRectangle(
				Pens.Black, 
				_workingAreaCoordX,
				_workingAreaCoordY,
				_workingAreaWidth,
				_workingAreaHeight);
		}

		private void drawCopyright()
		{
			Graphics g			= Graphics.FromHwnd(panelDrawing.Handle);
			StringFormat		stringFormat	= new StringFormat();
			stringFormat.Alignment				= StringAlignment.Far;
			stringFormat.FormatFlags			= StringFormatFlags.DirectionVertical;

			g.DrawString(_adaptatorScenariosGDIList.GDICopyrightText, _adaptatorScenariosGDIList.GDICopyrightFont, Brushes.Black, _workingAreaWidth+_workingAreaCoordX, _workingAreaHeight+_workingAreaCoordY, stringFormat);
			g.Dispose();
			
		}
		private void drawCopyright(Graphics g)
		{
			StringFormat		stringFormat	= new StringFormat();
			stringFormat.Alignment				= StringAlignment.Far;
			stringFormat.FormatFlags			= StringFormatFlags.DirectionVertical;

			g.DrawString(_adaptatorScenariosGDIList.GDICopyrightText, _adaptatorScenariosGDIList.GDICopyrightFont, Brushes.Black, _workingAreaWidth+_workingAreaCoordX, _workingAreaHeight+_workingAreaCoordY, stringFormat);
			
		}


		/// <summary>
		/// Centres the caption over the data-area width at the top of the working area; its height
		/// is measured with the 100-pixel wrap width.
		/// </summary>
		private void drawCaption()
		{
			Graphics g = Graphics.FromHwnd(panelDrawing.Handle);

			StringFormat		stringFormat = new StringFormat();
			stringFormat.Alignment			= StringAlignment.Center;

			int					captionHeight	= g.MeasureString(_adaptatorScenariosGDIList.GDICaptionText, _adaptatorScenariosGDIList.GDICaptionFont, COLUMN_MAX_WIDTH_PIXEL, stringFormat).ToSize().Height;

			g.DrawString(
				_adaptatorScenariosGDIList.GDICaptionText, 
				_adaptatorScenariosGDIList.GDICaptionFont, 
				Brushes.Black, 
				new RectangleF(
				_workingAreaCoordX+5, 
				_workingAreaCoordY+5, 
				_dataAreaWidth, 
				captionHeight), 

				stringFormat);
			g.Dispose();
		}
		private void drawCaption(Graphics g)
		{
			StringFormat		stringFormat	= new StringFormat();
			stringFormat.Alignment				= StringAlignment.Center;

			int					captionHeight	= g.MeasureString(_adaptatorScenariosGDIList.GDICaptionText, _adaptatorScenariosGDIList.GDICaptionFont, COLUMN_MAX_WIDTH_PIXEL, stringFormat).ToSize().Height;

			g.DrawString(
				_adaptatorScenariosGDIList.GDICaptionText, 
				_adaptatorScenariosGDIList.GDICaptionFont, 
				Brushes.Black, 
				new RectangleF(
				_workingAreaCoordX+5, 
				_workingAreaCoordY+5, 
				_dataAreaWidth, 
				captionHeight), 

				stringFormat);
		}

		/// <summary>
		/// Draws every column row by row on the panel: outline each cell, fill the header in dark
		/// blue and the probability row in gray one pixel inside the outline, then centre its text,
		/// white on the two filled rows and black below. Row count comes from _lineHeightList, so
		/// every column gets the same rows, and row r shows hypothesis r-2.
		/// </summary>
		private void drawScenariosLists()
		{
			int		startX			= _dataAreaCoordX;
			int		startY			= _dataAreaCoordY;
			int		lineHeight		= 0;
			int		lineIndex		= 0;
			int		columnIndex		= 0;
			Graphics g				= Graphics.FromHwnd(panelDrawing.Handle);

			StringFormat			stringFormat = new StringFormat();
			stringFormat.Alignment	= StringAlignment.Center;

			foreach (int width in _columnWidthList)
			{
				HypothesisList hypothesisList = _scenarioList[columnIndex].HypothesisList;

				lineHeight	= 0;
				lineIndex	= 0;
				foreach(int height in _lineHeightList)
				{
					g.DrawRectangle(
						Pens.Black,
						startX,
						startY+lineHeight,
						width,
						height);

					if (lineIndex == 0)
					{
						g.FillRectangle(
							_brushHeaderLine,
							new RectangleF(
							startX+1,
							startY+lineHeight+1,
							width-1,
							height-1));
					}
					else if (lineIndex==1)
					{
						g.FillRectangle(
							Brushes.Gray,
							new RectangleF(
							startX+1,
							startY+lineHeight+1,
							width-1,
							height-1));
					}

					// The on-screen probability row prefixes the indicator with the localized
					// label, as calculateCoord measures it; the Graphics overload below draws the
					// indicator alone.
					g.DrawString(
						(lineIndex == 0) 
							? _scenarioTag + (columnIndex+1)
							: (lineIndex == 1)
							? XmlLabelHandler.GetMsg("ProbabilityByAverage")+" : " + _scenarioList[columnIndex].ProbabilityIndicator(_project.TotalScenarios)
							: (_adaptatorScenariosGDIList.RepresentationTypeHypothesis == RepresentationType.longRepresentation) 
								? hypothesisList.Get(lineIndex-2).LongLabel
									: (_adaptatorScenariosGDIList.RepresentationTypeHypothesis == RepresentationType.shortRepresentation) 
								? hypothesisList.Get(lineIndex-2).ShortLabel
								: (hypothesisList.Get(lineIndex-2).IndexVar+1).ToString(),

							_adaptatorScenariosGDIList.GDIFont,
							(lineIndex <= 1) 
							? Brushes.White
							: Brushes.Black,
							new RectangleF(
							startX,
							startY+lineHeight,
							width,
							height),
							stringFormat);
	
					// lineHeight is the running y offset inside the column, advanced by the row
					// height plus the row gap.
					lineHeight	+= height+_spaceBetweenLines;
					lineIndex++;
				}

				startX		+= width+_spaceBetweenLists;
				columnIndex++;
			}
			// Outlines the first header cell again after all fills and texts.
			if (_columnWidthList.Count != 0)
				g.DrawRectangle(Pens.Black, _dataAreaCoordX, _dataAreaCoordY, (int)_columnWidthList[0], (int)_lineHeightList[0]);
			g.Dispose();
		}
		/// <summary>
		/// Same grid drawing on a given surface, used for clipboard, Word and print output; the
		/// probability row here shows only the indicator, without its label.
		/// </summary>
		private void drawScenariosLists(Graphics g)
		{
			int		startX			= _dataAreaCoordX;
			int		startY			= _dataAreaCoordY;
			int		lineHeight		= 0;
			int		lineIndex		= 0;
			int		columnIndex		= 0;

			StringFormat			stringFormat = new StringFormat();
			stringFormat.Alignment	= StringAlignment.Center;

			foreach (int width in _columnWidthList)
			{
				HypothesisList hypothesisList = _scenarioList[columnIndex].HypothesisList;

				lineHeight	= 0;
				lineIndex	= 0;
				foreach(int height in _lineHeightList)
				{
					g.DrawRectangle(
						Pens.Black,
						startX,
						startY+lineHeight,
						width,
						height);

					if (lineIndex == 0)
					{
						g.FillRectangle(
							_brushHeaderLine,
							new RectangleF(
							startX+1,
							startY+lineHeight+1,
							width-1,
							height-1));
					}
					else if (lineIndex==1)
					{
						g.FillRectangle(
							Brushes.Gray,
							new RectangleF(
							startX+1,
							startY+lineHeight+1,
							width-1,
							height-1));
					}

					g.DrawString(
						(lineIndex == 0) 
						? _scenarioTag + (columnIndex+1)
						: (lineIndex == 1)
						? this._scenarioList[columnIndex].ProbabilityIndicator(_project.TotalScenarios)
						: (_adaptatorScenariosGDIList.RepresentationTypeHypothesis == RepresentationType.longRepresentation) 
						? hypothesisList.Get(lineIndex-2).LongLabel
						: (_adaptatorScenariosGDIList.RepresentationTypeHypothesis == RepresentationType.shortRepresentation) 
						? hypothesisList.Get(lineIndex-2).ShortLabel
						: (hypothesisList.Get(lineIndex-2).IndexVar+1).ToString(),

						_adaptatorScenariosGDIList.GDIFont,
						(lineIndex <= 1) 
						? Brushes.White
						: Brushes.Black,
						new RectangleF(
						startX,
						startY+lineHeight,
						width,
						height),
						stringFormat);
	
					lineHeight	+= height+_spaceBetweenLines;
					lineIndex++;
				}

				startX		+= width+_spaceBetweenLists;
				columnIndex++;
			}
			if (_columnWidthList.Count != 0)
				g.DrawRectangle(Pens.Black, _dataAreaCoordX, _dataAreaCoordY, (int)_columnWidthList[0], (int)_lineHeightList[0]);
		}

		#endregion

		#region Calcul de lage de la grille et de la largeur des colonnes

		/// <summary>
		/// Measures every label of the first NB_SCENARIOS scenarios. A column's width is the
		/// largest of its tag, probability text and hypothesis labels, each padded by _spaceInCell.
		/// A row's height is the tallest matching label across columns. Example with two scenarios
		/// of two hypotheses: heights 14 and 28 are appended, then 30 and 14 turn rows 2 and 3 into
		/// max(14,30) = 30 and max(28,14) = 28.
		/// </summary>
		private void calculateCoord(bool withSpaceBetweenLists, bool withSpaceBetweenLines)
		{
			StringFormat			stringFormat = new StringFormat();
			stringFormat.Alignment				= StringAlignment.Center;
			Graphics g				= Graphics.FromHwnd(panelDrawing.Handle);

			int cpt=0;
			_spaceBetweenLists		= (withSpaceBetweenLists) ? SPACE_BETWEEN_LISTS : 0;
			_spaceBetweenLines		= (withSpaceBetweenLines) ? SPACE_BETWEEN_LINES : 0;

			while (cpt<_scenarioList.Count && cpt<NB_SCENARIOS)
			{
				int lineIndex		= 0;
				int tmpWidth		= _spaceInCell+g.MeasureString(_scenarioTag + (cpt+1), _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize().Width;
				int tmpWidth1		= _spaceInCell+g.MeasureString(XmlLabelHandler.GetMsg("ProbabilityByAverage")+" : "+_scenarioList[cpt].ProbabilityIndicator(_project.TotalScenarios), _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize().Width;
				tmpWidth			= tmpWidth>tmpWidth1 ? tmpWidth : tmpWidth1;

				HypothesisList	hypothesisList = _scenarioList[cpt].HypothesisList;

				foreach (Hypothesis hypothesis in hypothesisList)
				{
					Size size	= new Size (0,0);

					switch (_adaptatorScenariosGDIList.RepresentationTypeHypothesis)
					{
						case RepresentationType.longRepresentation :
							size	= g.MeasureString(hypothesis.LongLabel, _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
							break;
						case RepresentationType.shortRepresentation :
							size	= g.MeasureString(hypothesis.ShortLabel, _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
							break;
						case RepresentationType.numberRepresentation :
							size	= g.MeasureString((hypothesis.IndexVar+1).ToString(), _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize();
							break;
					}

					size.Width	+= _spaceInCell;

					tmpWidth	= (size.Width > tmpWidth) 
						? size.Width
						: tmpWidth;
					// The header and probability heights are recorded from inside the hypothesis
					// loop, so they are added when the first hypothesis is measured.
					if (_lineHeightList.Count==0)
					{
						_lineHeightList.Add(g.MeasureString(_scenarioTag + (cpt+1), _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize().Height);
						_lineHeightList.Add(g.MeasureString(XmlLabelHandler.GetMsg("ProbabilityByAverage")+" : "+_scenarioList[cpt].ProbabilityIndicator(_project.TotalScenarios), _adaptatorScenariosGDIList.GDIFont, COLUMN_MAX_WIDTH_PIXEL).ToSize().Height);
					}

					// Rows are appended while the list is shorter than this scenario's hypotheses
					// plus the two header rows; after that, an existing row only grows to fit a
					// taller label.
					if (_lineHeightList.Count < (hypothesisList.Count+2))
						_lineHeightList.Add(size.Height);
					else
						_lineHeightList[lineIndex+2]	= ((int)_lineHeightList[lineIndex+2] < size.Height) 
							? size.Height 
							: (int)_lineHeightList[lineIndex+2];

					lineIndex++;
				}
				
				_columnWidthList.Add(tmpWidth);

				cpt++;
			}

			// Shows a generic localized error when more columns than NB_SCENARIOS, or more rows
			// than project variables plus the two header rows, were recorded.
			if (_columnWidthList.Count > NB_SCENARIOS) 
				System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error); 

			if (_lineHeightList.Count > (_project.VariableList.Count+2)) 
				System.Windows.Forms.MessageBox.Show(XmlLabelHandler.GetMsg("Error"), XmlLabelHandler.GetMsg("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error); 

			g.Dispose();
			// updateCoord reads the lists just filled, so it must come after measuring.
			updateCoord();
		}

		/// <summary>
		/// Derives the layout from the measured lists. Example: working area at (10,10), caption 16
		/// high, columns 60 and 80, gap 10: data width = 60+10+80 = 150, data origin = (15, 31),
		/// working width = 160, and _locationMaxX = 10+160+30 = 200.
		/// </summary>
		private void updateCoord()
		{
			Graphics			g				= Graphics.FromHwnd(panelDrawing.Handle);
			StringFormat		stringFormat = new StringFormat();
			stringFormat.Alignment				= StringAlignment.Center;

			int					captionHeight	= g.MeasureString(_adaptatorScenariosGDIList.GDICaptionText, _adaptatorScenariosGDIList.GDICaptionFont, COLUMN_MAX_WIDTH_PIXEL, stringFormat).ToSize().Height;

			_dataAreaHeight		= getDataAreaHeight();
			_dataAreaWidth		= getDataAreaWidth();

			_dataAreaCoordX		= _workingAreaCoordX+5;
			_dataAreaCoordY		= _workingAreaCoordY+5+captionHeight;

			// Working height adds a 5-pixel margin above and below plus the caption height.
			_workingAreaHeight	= _dataAreaHeight +5 +5 +captionHeight;
			_workingAreaWidth	= _dataAreaWidth +5 +5;

			_locationMaxX		= _workingAreaCoordX + _workingAreaWidth + NB_SCENARIOS;
			_locationMaxY		= _workingAreaCoordY + _workingAreaHeight + 20;
			g.Dispose();
		}

		/// <summary>
		/// Sums the column widths with one gap between neighbours: the loop adds a gap after each
		/// column and the trailing one is removed. An empty list gives minus one gap.
		/// </summary>
		private int getDataAreaWidth()
		{
			int width	= 0;
			foreach (int column in _columnWidthList)
			{
				width	+= column + _spaceBetweenLists;
			}
			width	-= _spaceBetweenLists;
			return width;
		}

		/// <summary>
		/// Sums the row heights with one row gap between neighbours, the same way as
		/// getDataAreaWidth.
		/// </summary>
		private int getDataAreaHeight()
		{
			int height	= 0;
			foreach (int line in _lineHeightList)
			{
				height	+= line + _spaceBetweenLines;
			}
			height	-= _spaceBetweenLines;
			return height;
		}

		#endregion 

		// Détermine si les coordonnées concernent la zone de données
		private bool isInDataArea(int X, int Y)
		{
			// Strict comparisons leave the grid's border pixels outside the data area.
			if (Y>_dataAreaCoordY && Y<_dataAreaCoordY+_dataAreaHeight && X>_dataAreaCoordX && X<_dataAreaCoordX+_dataAreaWidth)
				return true;
			return false;
		}

		// Retourne le n° de la ligne correspondant à Y
		private int getIndexFromY(int Y)
		{
			// Starts below the header and probability rows, so clicks there give -1.
			int cpt	= _dataAreaCoordY + (int)_lineHeightList[0] + _spaceBetweenLines + (int)_lineHeightList[1] + _spaceBetweenLines;
			if (Y<cpt)
			{
				return -1;
			}

			for (int j=0; j<NB_SCENARIOS; ++j)
			{
				HypothesisList	hypothesisList	= this._scenarioList.Get(j).HypothesisList;
				for (int i=0; i<hypothesisList.Count; ++i)
				{
					int flag	= 0;

					// flag ends at -1 when Y is at or above this row's bottom edge and above the
					// next row's top, so the row index is returned; Y in the gap gives 0 and the
					// walk goes on. Example: row top 57, height 20, gap 5: Y = 70 returns this
					// row, Y = 80 falls in the gap.
					cpt		+= (int)_lineHeightList[i+2];
					if (Y>cpt)
						flag++;
					cpt		+= _spaceBetweenLines;
					if (Y<cpt)
						flag--;
					if (flag == -1)
						return i;
				}
			}
			return -1;
		}

		// Retourne le n° de la colonne correspondant à X
		private int getIndexFromX(int X)
		{
			// Same edge walk as getIndexFromY, over column widths and gaps, returning the column
			// under X.
			int cpt	= _dataAreaCoordX;
			for (int i=0; i<NB_SCENARIOS; ++i)
			{
				int flag	= 0;

				cpt		+= (int)_columnWidthList[i];
				if (X>cpt)
					flag++;
				cpt		+= _spaceBetweenLists;
				if (X<cpt)
					flag--;
				if (flag == -1)
					return i;
			}
			return -1;
		}

		// Détermine si les coordonnées concernent une cellule de données
		private bool isValidCell(int X, int Y)
		{
			// Returns false as soon as X lies in a gap between columns; the later Y walk starts at
			// the grid top and steps over the rows from index 0, header rows included, rejecting Y
			// in a row gap.
			int cpt	= _dataAreaCoordX;
			for (int i=0; i<Math.Min(NB_SCENARIOS, _columnWidthList.Count); ++i)
			{
				int flag	= 0;

				cpt		+= (int)_columnWidthList[i];
				if (X>cpt)
					flag++;
				cpt		+= _spaceBetweenLists;
				if (X<cpt)
					flag--;
				if (flag == 0)
					return false;
			}

			cpt	= _dataAreaCoordY;
			for (int j=0; j<Math.Min(NB_SCENARIOS, _columnWidthList.Count); ++j)
			{
				HypothesisList	hypothesisList	= this._scenarioList.Get(j).HypothesisList;
				for (int i=0; i<hypothesisList.Count; ++i)
				{
					int flag	= 0;

					cpt		+= (int)_lineHeightList[i];
					if (Y>cpt)
						flag++;
					cpt		+= _spaceBetweenLines;
					if (Y<cpt)
						flag--;
					if (flag == 0)
						return false;
				}
			}
			return true;
		}

		// Retourne l'hypothèse correspondant à la cellule
		private Hypothesis getHypothesis(int scenarioIndex, int hypothesisIndex)
		{
			// Columns are scenarios and rows are hypotheses, so the scenario index comes first.
			return _scenarioList.Get(scenarioIndex).HypothesisList.Get(hypothesisIndex);
		}

		// Réponds au clic sur la souris
		private void click(MouseEventArgs e)
		{
			// Only clicks inside a cell of a hypothesis row go further; the header and probability
			// rows give -1 from getIndexFromY and end here.
			if (isInDataArea(e.X, e.Y))
			{
				if (isValidCell(e.X, e.Y))
				{
					int lineCoord	= -1;
					int colCoord	= -1;

					if (-1 == (lineCoord = getIndexFromY(e.Y)))
						return;
					colCoord	= getIndexFromX(e.X);

					Hypothesis		hypothesis			= getHypothesis(colCoord, lineCoord);
					// Hypotheses flagged IsOther open no dialog.
					if (!hypothesis.IsOther)
					{
						DialogHypothesis dlg	= new DialogHypothesis(_project, hypothesis);
						if(DialogResult.OK == dlg.ShowDialog())
						{
							// A confirmed edit can change label sizes, so the whole layout is
							// measured and drawn again.
							UpdateData();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gives panelContainer the full drawing extent as its scroll size; the Paint event handler
		/// calls it.
		/// </summary>
		private void setAutoScroll()
		{
			panelContainer.AutoScrollMinSize	= new Size(_locationMaxX, _locationMaxY);
		}

		#region Redéfinition Accesseurs

		/// <summary>
		/// Write-only setters; UpdateData waits until all three are assigned.
		/// </summary>
		public DomainList DomainList
		{
			set{ _domainList	= value;}
		}
		public VariableList VariableList
		{
			set{ _variableList	= value;}
		}
		public ScenarioList ScenarioList
		{
			set{ _scenarioList	= value;}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout; it wires the panel's Paint and MouseDown, the toolbar click and the
		/// close button. The button Tag strings must match the cases in
		/// toolBarScenariosGDIList_ButtonClick.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphScenariosGDIList));
			this.panelContainer = new System.Windows.Forms.Panel();
			this.panelDrawing = new System.Windows.Forms.Panel();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.toolBarScenariosGDIList = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportExcel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.buttonClose = new System.Windows.Forms.Button();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 270);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(792, 16);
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
			this.panelContainer.Size = new System.Drawing.Size(792, 216);
			this.panelContainer.TabIndex = 8;
			// 
			// panelDrawing
			// 
			this.panelDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelDrawing.AutoScroll = true;
			this.panelDrawing.BackColor = System.Drawing.SystemColors.Window;
			this.panelDrawing.Location = new System.Drawing.Point(0, 0);
			this.panelDrawing.Name = "panelDrawing";
			this.panelDrawing.Size = new System.Drawing.Size(792, 216);
			this.panelDrawing.TabIndex = 11;
			this.panelDrawing.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawing_Paint);
			this.panelDrawing.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawing_MouseDown);
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarScenariosGDIList
			// 
			this.toolBarScenariosGDIList.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																										this.toolBarButtonView,
																										this.toolBarButtonExport,
																										this.toolBarButtonExportWord,
																										this.toolBarButtonExportExcel,
																										this.toolBarButtonPrint});
			this.toolBarScenariosGDIList.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarScenariosGDIList.DropDownArrows = true;
			this.toolBarScenariosGDIList.ImageList = this.imageListToolBar;
			this.toolBarScenariosGDIList.Location = new System.Drawing.Point(0, 0);
			this.toolBarScenariosGDIList.Name = "toolBarScenariosGDIList";
			this.toolBarScenariosGDIList.ShowToolTips = true;
			this.toolBarScenariosGDIList.Size = new System.Drawing.Size(792, 31);
			this.toolBarScenariosGDIList.TabIndex = 13;
			this.toolBarScenariosGDIList.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarScenariosGDIList_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 1;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			// 
			// toolBarButtonExport
			// 
			this.toolBarButtonExport.ImageIndex = 2;
			this.toolBarButtonExport.Tag = "toolBarButtonExport";
			// 
			// toolBarButtonExportExcel
			// 
			this.toolBarButtonExportExcel.ImageIndex = 0;
			this.toolBarButtonExportExcel.Tag = "toolBarButtonExportExcel";
			// 
			// toolBarButtonExportWord
			// 
			this.toolBarButtonExportWord.ImageIndex = 3;
			this.toolBarButtonExportWord.Tag = "toolBarButtonExportWord";
			// 
			// toolBarButtonPrint
			// 
			this.toolBarButtonPrint.ImageIndex = 4;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(704, 256);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 14;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGraphScenariosGDIList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 286);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.toolBarScenariosGDIList);
			this.Controls.Add(this.panelContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "FormGraphScenariosGDIList";
			this.Text = "FormGraphScenariosGDIList";
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.toolBarScenariosGDIList, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Callbacks

		/// <summary>
		/// Ignores e.Graphics: each draw helper opens its own Graphics on the panel handle, then
		/// the scroll size is updated.
		/// </summary>
		private void panelDrawing_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			drawWorkingArea();
			drawCopyright();
			if (!_inExportWord) drawCaption();
			drawScenariosLists();
			setAutoScroll();
		}

		/// <summary>
		/// Shared by UpdateData, the clipboard copy and the Word export so they render the same
		/// grid; it leaves the scroll size alone.
		/// </summary>
		private void panelDrawing_Paint(Graphics g)
		{
			drawWorkingArea(g);
			drawCopyright(g);
			if (!_inExportWord) drawCaption(g);
			drawScenariosLists(g);
		}

		private void panelDrawing_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			click(e);
		}

		private void toolBarScenariosGDIList_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are told apart by the Tag strings set in InitializeComponent.
			switch(e.Button.Tag.ToString())
			{
				case "toolBarButtonView" :
					DialogGDIView dlg= new DialogGDIView(_adaptatorScenariosGDIList, _project);
					if(dlg.ShowDialog() == DialogResult.OK)
					{
						// A new body font also rebuilds the caption font, 2 points larger and
						// bold, before re-measuring.
						if (dlg.modifiedFont != null)
						{
							_adaptatorScenariosGDIList.GDIFont	= dlg.modifiedFont;
							_adaptatorScenariosGDIList.GDICaptionFont	= new Font(_adaptatorScenariosGDIList.GDIFont.FontFamily, _adaptatorScenariosGDIList.GDIFont.Size+2, FontStyle.Bold);
						}
						UpdateData();
					}
					break;
				case "toolBarButtonExport" :
					{
						SendToClipboard();
						break;
					}

				case "toolBarButtonPrint" :
					DocumentEditor documentEditor;

					documentEditor	= new DocumentEditor();
					// Prints through a new document built from the project template; ExportToWord
					// is called directly, so _inExportWord stays false during this export.
					documentEditor.LoadTemplate(_project.Template, false);
					ExportToWord(documentEditor);

					documentEditor.Print();
					break;

				case "toolBarButtonExportWord" :
					SendToWord();
					break;

				case "toolBarButtonExportExcel" :
					SendToExcel();
					break;
			}
		}

		#endregion

		/// <summary>
		/// Closes the form.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	
	}
}
