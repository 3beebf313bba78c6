using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing ;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WordDocumentEditor;
using ProbabilityBar;
using Morphol.Elements;
using Morphol.ElementLists;
using Morphol.GraphAdaptators;
using Morphol.Miscellaneous;

namespace Morphol
{
	public class FormGraphPlan : global::Morphol.FormGraphs.FormGraph
	{
		public delegate void GraphPlanClicDelegate(int idx);
		public delegate void GraphPlanClicStringDelegate(string name);
		public delegate void PlanPropertyDelegate(global::Morphol.GraphAdaptators.GraphAdaptator adaptator);
        public delegate void PlanVPDelegate();
		private int _titleSpace;
		private int _nbPlan;


		// last key pressed in the percent combo box
		private int _lastKey;
		private Font _fontCopyright=new Font("Arial Unicode Ms",6);
		private int _shadow=3;
		private bool _showGrid=true;
		private bool _showLinks=true;
		private bool _showRect=true;
		private bool _planTypeIsMove=false;
		private bool _showLabelBorder=true;
		private bool _showMovedLabel=true;
		private bool _highQualityRendering=true;
		private bool _needLabelCalculation=true;
		private bool _showShadows=true;
		private bool _readyToPaint=false;
		private bool _needRepaint=true;
		private bool _labelListUpdate=false;
		private float _percent=1.0F;

		// to entitle the graph
		private string _xAxisCaption;
		private string _yAxisCaption;
		private string _copyright;

		// DisplayTypes
		private string _labelDisplayType="";
		private string _description="";
		private string[] _name=new string[4];
		private ArrayList _lineLength=new ArrayList();
		private ArrayList _sumLength=new ArrayList();
		private Graphic2DTextList _bestLabelDisposition=new Graphic2DTextList();
		private Font _font;
		private Font _exportFont;
		global::Morphol.ElementLists.Graphic2DTextList[] _graphic2DList=new Graphic2DTextList[4];

		private GraphPlanClicDelegate _clicDelegate;
		private GraphPlanClicStringDelegate _clicStringDelegate;
		private PlanPropertyDelegate _propertyDelegate;
		private PlanVPDelegate _vpDelegate;

		private System.Drawing.Size _dialogSize;
        private System.Drawing.Bitmap _backBufferImage;
		private System.Windows.Forms.Panel graphPanel;
		private System.Windows.Forms.FontDialog fontDialog;

		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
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
		private System.Windows.Forms.ComboBox comboBoxPercent;
		private GraphAdaptatorPlan _planAdaptator;
		private System.Windows.Forms.ToolBarButton toolBarButtonExportWord;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonVP;
		private System.Windows.Forms.PrintDialog printDialog;

		public FormGraphPlan(Project project,GraphAdaptator adaptator,string title,string xAxisCaption,string yAxisCaption,string copyright):base(project, adaptator,title)
		{
			InitializeComponent();
			
			toolBarButtonView.ToolTipText=XmlLabelHandler.GetMsg("ToolTip.Property");
			toolBarButtonExport.ToolTipText=XmlLabelHandler.GetMsg("ToolTip.ToClipboard");
			toolBarButtonExportWord.ToolTipText=XmlLabelHandler.GetMsg("ToolTip.ToWord");
			toolBarButtonPrint.ToolTipText=XmlLabelHandler.GetMsg("ToolTip.Print");

			toolTip.SetToolTip(buttonClose,XmlLabelHandler.GetMsg("ToolTip.Close"));
			toolTip.SetToolTip(ButtonZoomMinus,XmlLabelHandler.GetMsg("ToolTip.ZoomMinus"));
			toolTip.SetToolTip(ButtonZoomPlus,XmlLabelHandler.GetMsg("ToolTip.ZoomPlus"));

			buttonClose.Text=XmlLabelHandler.GetMsg("Close");
			labelPercent.Text=XmlLabelHandler.GetMsg("Percentage");
			this.Text=title;
			buttonVP.Text=XmlLabelHandler.GetMsg("EigenValues");

			_font=GraphAdaptatorPlan.Font;
			_exportFont=_font;
			_planTypeIsMove=false;
			_xAxisCaption=xAxisCaption;
			_yAxisCaption=yAxisCaption;
			_copyright=copyright;
			// Captured after InitializeComponent so FormGraphPlan_Resize can work with size
			// deltas.
			_dialogSize=new Size(this.Width,this.Height);

			// The cast requires the generic adaptator to be a GraphAdaptatorPlan.
			_planAdaptator=(GraphAdaptatorPlan) _genericAdaptator;

			BackBufferInitialize(graphPanel.Width,graphPanel.Height);
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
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

		#region Public method

		/// <summary>
		/// add a label to set the element to display on the plan
		/// the first element of the plan is the constant element
		/// up to 4 labelList are accepted
		/// </summary>
		/// <param name="labelList">the list of label which correspond of projected points</param>
		/// <param name="name">name of projected axis</param>
		public void LabelsAdd(Graphic2DTextList labelList,string name)
		{
			// At most 4 lists, matching the size of _name and _graphic2DList.
			if(_nbPlan==4)
				throw new IndexOutOfRangeException();
			// An empty list is ignored and not counted.
			if(labelList.Count==0)
				return;
			_name[_nbPlan]=name;
			_graphic2DList[_nbPlan]=labelList;
			// Shift so the minimum is 0, then scale so the maximum is 1. Y is negated and shifted
			// by 1 so larger values end up at the top. Y from -1 to 3: the shift gives 0..4, times
			// -1/4 gives -1..0, and plus 1 gives 0..1 with Y=3 at 0.
			_graphic2DList[_nbPlan].Translate(-_graphic2DList[_nbPlan].MinX,-_graphic2DList[_nbPlan].MinY);
			float maxX=_graphic2DList[_nbPlan].MaxX;
			float maxY=_graphic2DList[_nbPlan].MaxY;
			// When all points share one X, maxX is 0 and 1/maxX would be infinite. Shifting by 0.5
			// with a scale of 1 centres them.
			if(maxX==0)
			{
				_graphic2DList[_nbPlan].Translate(0.5F,0);
				maxX=1;
			}
			if(maxY==0)
			{
				_graphic2DList[_nbPlan].Translate(0,0.5F);
				maxY=1;
			}

			//the plan keep the good ratio is you multiply X coordinate and Y coordinate by 1/max(x) 1/max(Y) see below
			maxX=1/maxX;
			maxY=1/maxY;
			_graphic2DList[_nbPlan].Transform(maxX,-maxY);
			_graphic2DList[_nbPlan].Translate(0,1);

			//if we have more than one labelList we have a move plan
			if(++_nbPlan>1)
			{
				_planTypeIsMove=true;
				this.comboBoxPercent.Visible=true;
				this.labelPercent.Visible=true;
			}
			_labelListUpdate=true;
		}

		/// <summary>
		/// add a label to set the element to display on the plan
		/// the first element of the plan is the constant element
		/// up to 4 labelList are accepted
		/// </summary>
		/// <param name="labelList">the list of label which correspond of projected points</param>
		public void LabelsAdd(Graphic2DTextList labelList)
		{
			LabelsAdd(labelList,"");
		}

		public void LabelsClear()
		{
			// Only the counter is reset; the next LabelsAdd overwrites the stored lists.
			_nbPlan=0;
			_planTypeIsMove=false;
		}
		#endregion
		#region Show interface public method (xp paramlist, export,...)
		//to export the plan to clipboard
		public override void SendToClipboard()
		{
			this.ExportToClipBoard();
		}

		/// <summary>
		/// Send the plan to word with a default landscape page setting
		/// </summary>
		public override void SendToWord()
		{
			DocumentEditor wordEditor=new DocumentEditor();
			wordEditor.LoadTemplate(_project.Template,true);
			this.SendToWord(wordEditor,false);
		}

		/// <summary>
		/// Send the graph to a word editor dedicated
		/// </summary>
		/// <param name="wordEditor">the editor use</param>
		public override void SendToWord(DocumentEditor wordEditor)
		{
			this.SendToWord(wordEditor,true);
		}

		/// <summary>
		/// Read the display options and draw the plan
		/// </summary>
		public override void UpdateData()
		{
			// Panel paints are skipped until this is set.
			_readyToPaint=true;
			this.SetOptions();
			graphPanel.Refresh();
			InterfaceHelp.DynamicHelp(this,XmlLabelHandler.GetMsg("Morphol.Menu.Results.ProxPlan"));
		}
		#endregion
		#region Plan processing
		/// <summary>
		/// Set the factorial plan display to show the grid or not
		/// </summary>
		public bool ShowGrid
		{
			get
			{
				return _showGrid;
			}
			set
			{
				_showGrid=value;
				// Mirrored to the adaptator setting, which SetOptions reads back in UpdateData.
				// Without this, the next UpdateData would restore the old value.
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.ShowGrid=value;
				}
			}
		}

		/// <summary>
		/// Set the factorial plan display to show label border or not
		/// </summary>
		public bool ShowLabelBorder
		{
			get
			{
				return _showLabelBorder;
			}
			set
			{
				_showLabelBorder=value;
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.ShowLabelBorder=value;
				}
			}
		}

		/// <summary>
		/// Set the factorial plan display to use high quality rendering or not
		/// </summary>
		public bool HighQuality
		{
			get
			{
				return _highQualityRendering;
			}
			set
			{
				_highQualityRendering=value;
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.HighQuality=value;
				}
			}
		}
		
		/// <summary>
		/// Set the factorial plan display to show links between moved labels or not
		/// </summary>
		public bool ShowLinks
		{
			get
			{
				return _showLinks;
			}
			set
			{
				_showLinks=value;
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.ShowLinks=value;
				}
			}
		}
		
		/// <summary>
		/// Set the factorial plan display to show the plan bounds or not
		/// </summary>
		public bool ShowPlanBounds
		{
			get
			{
				return _showRect;
			}
			set
			{
				_showRect=value;
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.ShowPlanBounds=value;
				}
			}
		}
		
		/// <summary>
		/// True if the plan display move label from base point to new calculated position, else false
		/// </summary>
		public bool IsMove
		{
			get
			{
				return _planTypeIsMove;
			}
		}

		/// <summary>
		/// Set the factorial plan display to show label shadow or not
		/// </summary>
		public bool ShowShadows
		{
			get{
				return _showShadows;
			}
			set
			{
				_showShadows=value;
				if(_genericAdaptator!=null)
				{
					GraphAdaptatorPlan.ShowShadows=value;
				}
			}
		}

		/// <summary>
		/// Set the factorial plan display to show moved label or
		/// to show only ends of paths
		/// </summary>
		public bool ShowMovedLabel
		{
			get{
				return _showMovedLabel;
			}
			set
			{
				_showMovedLabel=value;
			}
		}

		/// <summary>
		/// Get the names of the projected axis
		/// </summary>
		public string[] LabelsTitles
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Get or set the display type of the labels
		/// </summary>
		public string LabelsDisplayType
		{
			get
			{
				return _labelDisplayType;
			}
			set
			{
				_labelDisplayType=value;
			}
		}
		
		/// <summary>
		/// Set the factorial plan display's explanation that will show
		/// when name of factorial plan will show
		/// </summary>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description=value;
			}
		}

		/// <summary>
		/// Selection delegate called when I clic in the plan display
		/// int -> id of clicked item
		/// </summary>
		public GraphPlanClicDelegate ClicDelegate
		{
			set
			{
				_clicDelegate=value;
			}
		}

		/// <summary>
		/// Selection delegate called when I clic in the plan display
		/// return name of clicked label
		/// </summary>
		public GraphPlanClicStringDelegate ClicStringDelegate
		{
			set
			{
				_clicStringDelegate=value;
			}
		}
		
		/// <summary>
		/// Get or set the factorial plan display's font
		/// </summary>
		public Font GDIFont
		{
			get
			{
				return _font;
			}
			set
			{
				_font=value;
				GraphAdaptatorPlan.Font=value;
			}
		}

		/// <summary>
		/// Set the plan's X axis explanation
		/// </summary>
		public string XAxisCaption
		{
			set
			{
				_xAxisCaption=value;
			}
		}

		/// <summary>
		/// Set the plan's Y axis explanation
		/// </summary>
		public string YAxisCaption
		{
			set
			{
				_yAxisCaption=value;
			}
		}

		/// <summary>
		/// Set the property delegate used to edit the adaptator
		/// associate to plan display
		/// usefull to complete my properties with additional lines
		/// </summary>
		public PlanPropertyDelegate PropertyDelegate
		{
			set
			{
				_propertyDelegate=value;
			}
		}

		public PlanVPDelegate VPDelegate
		{
			set
			{
				_vpDelegate=value;
			}
		}
		#endregion
		#region Export functions
		private void SendToWord(DocumentEditor wordEditor, bool newLine)
		{
			int nbImage=0;

			// we only want the entire size
			Size drawingZoneSize=wordEditor.GetDrawingZoneInPixels(false);
			SizeF size=new SizeF((float) drawingZoneSize.Width,(float) drawingZoneSize.Height);

			wordEditor.SetTextStyle("Morphol Block Text Centered");

			// Forces layout and placement with the export font before the bitmap is taken.
			this._labelListUpdate=true;
			using(Graphics g=System.Drawing.Graphics.FromHwnd(graphPanel.Handle))
			{
				this.PaintPanel(g,this._exportFont,0,0);
			}
			if(GraphAdaptatorPlan.UseCut)
			{
				nbImage=this.AutoWndSize();
				this._labelListUpdate=true;
				using(Graphics g=System.Drawing.Graphics.FromHwnd(graphPanel.Handle))
				{
					this.PaintPanel(g,this._exportFont,0,0);
				}
			}
			// The next paint rebuilds the layout for the screen.
			this._labelListUpdate=true;
			Rectangle bound=new Rectangle(new Point(0,0),new Size(_backBufferImage.Width,_backBufferImage.Height));
			if(GraphAdaptatorPlan.UseCut)
			{
				// With cut enabled, the page size becomes the bitmap's own size. CutGDI's fit test
				// then passes and the bitmap goes as one image.
				size=new Size(_backBufferImage.Width,_backBufferImage.Height);
			}
			CutGDI(wordEditor,_backBufferImage,bound,size);
			if(newLine)
			{
				wordEditor.NewLine();
			}

			if(GraphAdaptatorPlan.UseCut)
			{
				// One zoom-out per zoom-in restores panel size, font and shadow.
				for(int i=0;i<nbImage;i++)
				{
					this.ButtonZoomMinus_Click(null,null);
				}
			}
		}


		private int SendToClipboard(DocumentEditor wordEditor,ref Graphics g,ref Metafile metafile,Bitmap src,Rectangle bound)
		{
			g.DrawImage(src,new Rectangle(new Point(0,0),bound.Size),bound,GraphicsUnit.Pixel);
			// The Graphics must be disposed before the metafile handle is taken, because recording
			// ends only then.
			g.Dispose();

			this.SendToClipboard(metafile.GetHenhmetafile(),(int)ClipboardFormat.CF_ENHMETAFILE);
			wordEditor.Paste();
			metafile.Dispose();
			// A fresh metafile and Graphics go back through the ref parameters for the next piece.
			// Returns 1 so callers can count pasted images.
			g=Graphics.FromHwnd(this.panelContainer.Handle);
			IntPtr ptr=g.GetHdc();
			metafile=new Metafile(ptr,EmfType.EmfOnly);
			g.ReleaseHdc(ptr);
			g.Dispose();
			g=Graphics.FromImage(metafile);
			return 1;
		}


		/// <summary>
		/// Auto resize the plan display to show big points
		/// </summary>
		public int AutoWndSize()
		{
			const float coef=200.0F;
			int nb=0;
			// Zooms in while labels cover more than 200 square pixels in total, at most 3 times.
			// Returns the count so SendToWord can zoom out the same number of times.
			while(this.SurfaceCoveredBy(this._bestLabelDisposition)>coef && nb <3)
			{
				this.ButtonZoomPlus_Click(null,null);
				nb++;
			}
			return nb;
		}

		//cut a big GDI picture into a list of smaller picture and sent them to Word
		private void CutGDI(DocumentEditor wordEditor,Bitmap src,Rectangle bound,SizeF size)
		{
			int nbImage=0;
			bool landscape=false;

			// dimensionally of half size
			Size S2=new Size(bound.Width/2,bound.Height/2);
			Size A2=new Size(bound.Width-S2.Width,S2.Height);
			Size C2=new Size(S2.Width,bound.Height-S2.Height);
			Size B2=new Size(A2.Width,C2.Height);
			

			Point Spt=bound.Location;
			Point Apt=new Point(Spt.X+S2.Width,Spt.Y);
			Point Cpt=new Point(Spt.X,Spt.Y+S2.Height);
			Point Bpt=new Point(Apt.X,Cpt.Y);

			Rectangle SRec=new Rectangle(Spt,S2);
			Rectangle ARec=new Rectangle(Apt,A2);
			Rectangle CRec=new Rectangle(Cpt,C2);
			Rectangle BRec=new Rectangle(Bpt,B2);
			// The metafile is created against panelContainer's screen DC and drawn through a
			// Graphics opened on it. SendToClipboard replaces both after each piece; the last pair
			// is disposed at the end.
			Graphics g=Graphics.FromHwnd(panelContainer.Handle);
			IntPtr ptr=g.GetHdc();
			Metafile metafile=new Metafile(ptr,EmfType.EmfOnly);
			g.ReleaseHdc(ptr);
			g.Dispose();
			g=Graphics.FromImage(metafile);
			// don't fit in the word page so must be splited
			if(B2.Width >size.Height && B2.Height >size.Height ||B2.Width >size.Width && B2.Height >size.Width) 
			{
				if(bound.Width >bound.Height)
				{
					landscape=true;
				}
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,SRec);
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,ARec);
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,CRec);
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,BRec);
			}
			// fit so keep a single image
			else if(bound.Width<=size.Width && bound.Height<=size.Height)
			{
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,bound);
			}
			else if(bound.Width<=size.Height && bound.Height<=size.Width)
			{
				landscape=true;
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,bound);
			}
			// must be cut in two parts...
			else if( C2.Height <=size.Height && bound.Width <=size.Width)
			{
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Spt,new Size(bound.Width,S2.Height)));
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Cpt,new Size(bound.Width,C2.Height)));
			}
			else if( (A2.Width <=size.Width && bound.Height <=size.Height) || (A2.Width <=size.Height && bound.Height <=size.Width))
			{
				landscape=A2.Width >size.Width || bound.Height >size.Height;
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Spt,new Size(S2.Width,bound.Height)));
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Apt,new Size(A2.Width,bound.Height)));
			}
			else if( C2.Height <=size.Width && bound.Width <=size.Height)
			{
				landscape=true;
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Spt,new Size(bound.Width,S2.Height)));
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,new Rectangle(Cpt,new Size(bound.Width,C2.Height)));
			}
			// fit not the best dimension
			else
			{
				if(bound.Width >bound.Height)
				{
					landscape=true;
				}
				nbImage+=this.SendToClipboard(wordEditor,ref g,ref metafile,src,bound);
			}
			// Landscape is applied to the nbImage pictures just pasted.
			if(landscape && nbImage !=0)
			{
				wordEditor.SetImageSelectionLandscape(nbImage);
			}
			g.Dispose();
			metafile.Dispose();
		}

		//export graph to Printer
		private void ExportToPrinter()
		{
			if(printDialog.ShowDialog()==DialogResult.OK)
			{
				try
				{
					printDocument.Print();
				}
				catch
				{
					MessageBox.Show(XmlLabelHandler.GetMsg("Error.Print"),XmlLabelHandler.GetMsg("Error"),MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				}
			}
		}

		//export graph to EMF and the EMF to Clipboard
		private void ExportToClipBoard()
		{
			Clipboard.SetDataObject(new object());
			Graphics g=this.CreateGraphics();

			IntPtr ptr=g.GetHdc();
			Metafile metafile=new Metafile(ptr,EmfType.EmfOnly);
			g.ReleaseHdc(ptr);
			g.Dispose();
			g=Graphics.FromImage(metafile);
			
			// Painting with _labelListUpdate rebuilds _bestLabelDisposition for the export font.
			// The clone restores the on-screen layout afterwards without a new random placement.
			Graphic2DTextList labelSave=(Graphic2DTextList) this._bestLabelDisposition.Clone();

			this._labelListUpdate=true;
			this.PaintPanel(g,_exportFont,0,0);
			// Forces PaintPanel to redraw the buffer from the restored layout.
			this._needRepaint=true;
			
			this._bestLabelDisposition=labelSave;
			if(this._bestLabelDisposition.Count !=0)
			{
				this.PaintPanel(Graphics.FromHwnd(graphPanel.Handle),GraphAdaptatorPlan.Font,0,0);
			}
			g.Dispose();

			if(!Win32.OpenClipboard(this.Handle))
			{
				return;
			}
			Win32.EmptyClipboard();
			// GetHenhmetafile detaches the handle from the Metafile object. After SetClipboardData
			// the system owns the handle.
			IntPtr hEMF=metafile.GetHenhmetafile();
			Win32.SetClipboardData((int)ClipboardFormat.CF_ENHMETAFILE,hEMF);
			Win32.CloseClipboard();
		}

		//Set the clipboard and empty clipboard
		private void SendToClipboard(IntPtr data,int type)
		{
			Clipboard.SetDataObject(new object());
			if(!Win32.OpenClipboard(panelContainer.Handle))
			{
				return;
			}
			Win32.EmptyClipboard();
			Win32.SetClipboardData(type,data);
			Win32.CloseClipboard();
		}
		#endregion
		#region General method

		//set a flags to true if it false and the reverse
		private void ToggleFlagAndUpdate(ref bool flag,MenuItem menuItem)
		{
			flag=!flag;
			menuItem.Checked=flag;
			this._needRepaint=true;
			graphPanel.Refresh();
		}

		// Obtain the selected graphic options from the public attribute name
		// Show, LabelBorder, HighQuality, Links, Rect
		private void SetOptions()
		{
			this._highQualityRendering=GraphAdaptatorPlan.HighQuality;
			this._showGrid=GraphAdaptatorPlan.ShowGrid;
			this._showLabelBorder=GraphAdaptatorPlan.ShowLabelBorder;
			this._showLinks=GraphAdaptatorPlan.ShowLinks;
			this._showShadows=GraphAdaptatorPlan.ShowShadows;
			this._showRect=GraphAdaptatorPlan.ShowPlanBounds;
			this._font=GraphAdaptatorPlan.Font;
			this._exportFont=_font;
		}

		//ComparisonDelegate usefull to sort item in a list
		private int ComparisonMethod(object first,object second)
		{
			// Both items must be Pair holding a boxed double in Second, or the casts throw.
			// Returns 1 when the first value is smaller, the reverse of an ascending comparison.
			double firstCast=(double) ((Pair) first).Second;
			double secondCast=(double) ((Pair) second).Second;
			if(firstCast<secondCast)
			{
				return 1;
			}
			if(firstCast>secondCast)
			{
				return -1;
			}
			return 0;
		}

		// surface of a label covered by the other labels of the list
		// nbCollision is set to -1 when a point is hidden behind a label
		private float SurfaceCoveredBy(Graphic2DText label,Graphic2DTextList labelList,int avoid,ref int nbCollision)
		{
			float surface=0.0F;
			float intersectSurface;
			// The point marker is font.Size/2 wide, as drawn by PaintLabel, so sz2 is its half
			// width.
			float sz=this._font.Size/2.0F;
			float sz2=sz/2;
			bool pointCollide=false;
			int count=labelList.Count;
			// The shadow extends every label rectangle to the right and bottom, so shadows count
			// as covered area.
			int shadow=this._showShadows?this._shadow:0;

			System.Drawing.PointF overlap=new PointF(0,0);
			nbCollision=0;
			PointF sptA=label.PointPosition;
			PointF slabelA=label.LabelPosition;
			for(int i=0;i<count;i++)
			{
				if(avoid!=i)
				{
					int ptCollideH=0,ptCollideV=0;
					overlap.X=0;
					overlap.Y=0;
					Graphic2DText curLab=labelList.Get(i);
					PointF sptB=curLab.PointPosition;
					PointF slabelB=curLab.LabelPosition;
					//Ax1<Bx1<Ax2
					if(slabelB.X >=slabelA.X && slabelB.X <=slabelA.X+label.Width+shadow)
					{
						overlap.X=Math.Min(slabelA.X+label.Width+shadow-slabelB.X,curLab.Width+shadow);
					}
					//Bx1<Ax1<Bx2
					else if(slabelA.X >=slabelB.X && slabelA.X <=slabelB.X+curLab.Width+shadow)
					{
						overlap.X=Math.Min(slabelB.X+curLab.Width+shadow-slabelA.X,label.Width+shadow);
					}
					//Ay1<By1<Ay2
					if(slabelB.Y >=slabelA.Y && slabelB.Y <=slabelA.Y+label.Height+shadow)
					{
						overlap.Y=Math.Min(slabelA.Y+label.Height+shadow-slabelB.Y,curLab.Height+shadow);
					}
					//By1<Ay1<By2
					else if(slabelA.Y >=slabelB.Y && slabelA.Y <=slabelB.Y+curLab.Height+shadow)
					{
						overlap.Y=Math.Min(slabelB.Y+curLab.Height+shadow-slabelA.Y,label.Height+shadow);
					}
					// A point collide with other point
					if(sptA.X-sz2 >=slabelB.X && sptA.X-sz2 <=slabelB.X+curLab.Width+shadow)
					{
						ptCollideH++;
					}
					else if(sptB.X-sz2 >=slabelA.X && sptB.X-sz2 <=slabelA.X+label.Width+shadow)
					{
						ptCollideH++;
					}

					if(sptA.Y-sz2 >=slabelB.Y && sptA.Y-sz2 <=slabelB.Y+curLab.Height+shadow)
					{
						ptCollideV++;
					}
					else if(sptB.Y-sz2 >=slabelA.Y && sptB.Y-sz2 <=slabelA.Y+label.Height+shadow)
					{
						ptCollideV++;
					}

					if(sptA.X+sz2 >=slabelB.X && sptA.X+sz2 <=slabelB.X+curLab.Width+shadow)
					{
						ptCollideH++;
					}
					else if(sptB.X+sz2 >=slabelA.X && sptB.X+sz2 <=slabelA.X+label.Width+shadow)
					{
						ptCollideH++;
					}

					if(sptA.Y+sz2 >=slabelB.Y && sptA.Y+sz2 <=slabelB.Y+curLab.Height+shadow)
					{
						ptCollideV++;
					}
					else if(sptB.Y+sz2 >=slabelA.Y && sptB.Y+sz2 <=slabelA.Y+label.Height+shadow)
					{
						ptCollideV++;
					}

					// Nonzero only when the labels overlap on both axes.
					intersectSurface=overlap.X*overlap.Y;
					// the labels overlap
					if(intersectSurface !=0)
					{
						nbCollision++;
					}
					if(ptCollideH !=0 && ptCollideV !=0)
					{
						pointCollide=true;
					}
					surface+=intersectSurface;
				}
			}
			if(pointCollide)
			{
				// Any point hit overrides the overlap count with -1; PlaceLabel retries on -1.
				nbCollision=-1;
			}
			return surface;
		}

		private float SurfaceCoveredBy(Graphic2DTextList lst)
		{
			float surface=0;
			int i=-1;
			int nbCol=0;
			foreach(Graphic2DText label in lst)
			{
				// The pre-increment gives 0 for the first label, so each label skips itself.
				// Overlapping pairs are counted from both sides, so the total is twice the
				// pairwise area.
				surface+=this.SurfaceCoveredBy(label,lst,++i,ref nbCol);
			}

			return surface;
		}

		//create the bitmap to be displayed
		private void BackBufferInitialize(int width,int height)
		{
			// Bitmap rejects a zero width or height, for example for a collapsed panel, so the old
			// buffer is kept.
			if(width!=0 && height!=0)
			{
				if(_backBufferImage!=null)
				{
					_backBufferImage.Dispose();
				}
				_backBufferImage = new Bitmap(width,height,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				this.BackBufferClear();
			}
		}

		private void BackBufferClear()
		{
			Graphics g=Graphics.FromImage(_backBufferImage);
			for(int i=0;i<_backBufferImage.Height;i++)
			{
				g.DrawLine(Pens.White,0,i,_backBufferImage.Width-1,i);
			}
			g.Dispose();
		}

		//for two points A et B li 
		//equation of line paramater by parameter u is:
		//xi=xA+(xB-xA)u
		//yi=yA+(yB-yA)u
		//where u is between 0 and 1
		//example: i search the intersection for a certain y value so i have:
		//yi=yA+(yB-yA)u -> u=(yi-yA)/(yB-yA) then i report to replace u
		//xi=xA+(xB-xA)u -> xi=xA+((xB-xA)*((yi-yA)/(yB-yA)))
		private float CalcMu(float a,float b,float c)
		{
			// Parameter u where the coordinate reaches c: a=0, b=10, c=5 gives 0.5. b equal to a
			// divides by zero, so callers test that first.
			return (c-a)/(b-a);
		}

		// test if a line if going to cut a label
		// used because there are points on the plan !
		private bool DoesIntersect(Graphic2DText label,PointF p1,PointF p2)
		{
			float mu;
			PointF lbottomleft=new PointF(label.PointPosition.X,label.PointPosition.Y+label.Height);
			PointF ltopright=new PointF(label.PointPosition.X+label.Width,label.PointPosition.Y);
			// Returns true only when both label edges fall within the segment's range on every
			// axis that varies; a constant axis is skipped.
			if(p1.Y!=p2.Y)
			{
				mu=CalcMu(p1.Y,p2.Y,lbottomleft.Y);
				if(mu<0 || mu>1.0)
				{
					return false;
				}
				mu=CalcMu(p1.Y,p2.Y,ltopright.Y);
				if(mu<0.0 || mu>1.0)
				{
					return false;
				}
			}
			if(p1.X!=p2.X)
			{
				mu=CalcMu(p1.X,p2.X,lbottomleft.X);
				if(mu<0.0 || mu>1.0)
				{
					return false;
				}
				mu=CalcMu(p1.X,p2.X,ltopright.X);
				if(mu<0.0 || mu>1.0)
				{
					return false;
				}
			}
			return true;
		}
		
		// when it needed, LabelListUpdate modifies position and value of label on the plan
		// and calcul the best angle to display them without overlaping between them and the point
		private void LabelListUpdate(Graphics g,Rectangle bounds,Font font)
		{
			this._bestLabelDisposition.Clear();
			Graphic2DTextList curList;
			Graphic2DTextList bestList;

			// Plan 0 is the reference. Lists were normalised to the unit square in LabelsAdd, so
			// scaling by the bounds size maps them to pixels: (0.5, 0.25) in a 400x300 area
			// becomes (200, 75) before the translate below.
			bestList=new Graphic2DTextList(_graphic2DList[0]);
			bestList.Transform(bounds.Width,bounds.Height);
			
			// bestList and _bestLabelDisposition are the same object here, so AddRange below
			// appends each plan to it. The result is _nbPlan consecutive blocks of equal size,
			// with point i of plan k at index i + k*N. Every list must therefore have the same
			// count and point order as plan 0.
			_bestLabelDisposition=bestList;
			if(_planTypeIsMove)
			{
					this._sumLength.Clear();
				// create a sorted ArrayList that contains sum of every line length contained in lineLength
					for(int i=0;i<bestList.Count;i++)
					{
						this._sumLength.Add(new Pair(i,0.0));
					}

					double length;
					for(int k=1;k<this._nbPlan;k++)
					{
						curList=new Graphic2DTextList(_graphic2DList[k]);
						curList.Transform(bounds.Width,bounds.Height);
						ArrayList curLine=new ArrayList();
						for(int i=0;i<bestList.Count;i++)
						{
							// The distance is kept squared, so a step from (0,0) to (3,4) adds 25
							// to the point's total.
							PointF p1=bestList.Get(i).PointPosition;
							PointF p2=curList.Get(i).PointPosition;

							// calc the depth between the two points
							length=Math.Pow(p1.X-p2.X,2)+Math.Pow(p1.Y-p2.Y,2);
							
							// update info of sum of depth for a point
							curLine.Add(new Pair(i,length));
							// _sumLength[i] still belongs to point i here because it is only
							// sorted after all plans are processed.
							Pair tmpLength=((Pair) _sumLength[i]);
							tmpLength.Second=(double) tmpLength.Second + (double) ((Pair) curLine[i]).Second;
						}
						Sort.BubbleSort(curLine,new Sort.ComparisonDelegate(this.ComparisonMethod));
						// add to the better disposition, this plan positions
						this._lineLength.Add(curLine);
						this._bestLabelDisposition.AddRange(curList);
						bestList=curList;
					}
					// sort item with smallest depth
					Sort.BubbleSort(this._sumLength,new Sort.ComparisonDelegate(this.ComparisonMethod));
				}
				this._bestLabelDisposition.Translate(bounds.Left,bounds.Top);
				// some precalc
				foreach(Graphic2DText label in this._bestLabelDisposition)
				{
					// Label size depends on the font and Graphics used, so the layout must be
					// rebuilt whenever either changes. This is why exports set _labelListUpdate
					// before painting.
					label.Size=g.MeasureString(label.Text,font);
					label.MoveAway(12);

					label.CalcGoodAngles(bounds);
				}
				// A new layout makes the previous placement meaningless, so placement always runs
				// next.
				this._needLabelCalculation=true;
		}

		// LabelNotIn return true if the label is not entirely inside the zone
		private bool LabelNotIn(Graphic2DText label,RectangleF zone)
		{
			PointF topLeft=label.LabelPosition;
			PointF bottomRight=new PointF(topLeft.X+label.Width,topLeft.Y+label.Height);

			// Edges are inclusive, so a label touching the zone border counts as inside.
			if(topLeft.X >=zone.Left && topLeft.X <=zone.Right && bottomRight.X >=zone.Left && bottomRight.X <=zone.Right && topLeft.Y >=zone.Top && topLeft.Y <=zone.Bottom && bottomRight.Y >=zone.Top && bottomRight.Y <=zone.Bottom)
				return false;
			else
				return true;
		}
		
		// PlaceLabel forces it to be moved away if there are too close of a point or another label
		
		// if the plan is move, the graph display label with a path between to move to the good coordinate
		// move away each label to avoid collisions with point of plan and other labels.
		// the more labels are collides with more they forcibly move away
		// when it fails to succeed
		// the first time it succeeds by moving it a little away
		// the second time it rotated randomly the label 0, 90, 180 or 270 degree (if displaytype is simple )
		// the third time it rotate the label 45 or -45 degree and move it a little away
		// return the count label covered for an item
		private float PlaceLabel(Graphic2DText label,Graphic2DTextList labelList,int index,RectangleF zone,System.Random rnd,bool move,int moveAway)
		{
			// rotate counts in-zone tries across every pass of the do-loop, so all passes together
			// get at most 10. restart allows up to 10 retries after a point collision before the
			// label is kept anyway.
			int rotate=-1,nbCollision=-1;
			int restart=-1;
			float surfaceSaved;

			do
			{
				// place in the graph the label with the info from bestLabelDisposition
				if(move || moveAway!=0)
				{
					// RotateRandom for a move and MoveAway at most LABELSCALE pixels away from item
					if(move)
						label.MoveAway(12+rnd.Next(moveAway));
					label.Random(rnd);
				}
				while(this.LabelNotIn(label,zone) && ++rotate<10)
				{
					if(move)
						label.MoveAway(12+rnd.Next(moveAway));
					label.Random(rnd);
				}

				surfaceSaved=this.SurfaceCoveredBy(label,labelList,index,ref nbCollision);
				// test if labelX doesn't overlap other labels and point
				if(nbCollision ==-1)
				{
					// 10 iterations forces it to be moved away
					if(++restart>=10)
					{
						break;
					}
					// In static mode nothing would change between passes with move false and
					// moveAway 0. The first point collision therefore switches on random
					// repositioning for the retries.
					if(!move)
					{
						moveAway=1;
					}
				}
			}while(nbCollision ==-1);
			// When the 10 in-zone tries ran out, up to 20 more are made. The surface returned is
			// still the one measured before this extra pass.
			if(rotate>=10)
			{
				rotate=-1;
				while(this.LabelNotIn(label,zone) && ++rotate<20)
				{
					if(move)
						label.MoveAway(12+rnd.Next(moveAway));
					label.Random(rnd);
				}
			}
			return surfaceSaved;
		}

		private void LabelCalculation(RectangleF zone)
		{
			int i,k;
			float[] surfaceSaved=new float[this._bestLabelDisposition.Count];
			
			// Seeded from the clock, so two runs on the same data give different layouts.
			Random rnd=new Random((int) DateTime.Now.Ticks);

			// Simulating annealong algorythm 
			this.Cursor=Cursors.WaitCursor;
			// trial and wrong result when move and when static
			int nbItem;
			if(this._showMovedLabel)
			{
				nbItem=this._bestLabelDisposition.Count;
			}
			else
			{
				// With moved labels hidden, only the first block, the plan-0 labels, is placed.
				// The list holds _nbPlan blocks of equal length: 30 labels over 3 plans gives 10.
				nbItem=this._bestLabelDisposition.Count/this._nbPlan;
			}

			foreach(Graphic2DText curLabel in this._bestLabelDisposition)
			{
				curLabel.Random(45);
			}
			for(i=0;i<nbItem;i++)
			{
				surfaceSaved[i]=this.PlaceLabel(this._bestLabelDisposition.Get(i),this._bestLabelDisposition,i,zone,rnd,false,0);
			}

			int index;
			bool dest;
			Graphic2DText label;
			float temperature=2000;
			float dE;
			float surface;
			const double const1=1000.0;
			const double const2=1000.0;
			const double minTemperature=1.0;
			const double temperatureDecrease=0.9;
			
			// Max temperature
			double tempMax=Math.Ceiling(-Math.Log(temperature-minTemperature)/Math.Log(temperatureDecrease));
			int unmoveAway=(int) tempMax/12;
			tempMax++;

			Graphic2DText tmpLabel=new Graphic2DText("Virtual label");
			tmpLabel=tmpLabel.Clone();
			// Temperature runs 2000, 1800, 1620 and so on, down to about 1.01 after 72
			// multiplications. The next one drops below 1 and ends the loop. Only the last five
			// passes, where tempMax is 6 or less, call MoveAway. Earlier passes only re-randomise
			// the label through Random.
			for(;temperature >=minTemperature;temperature*=(float) temperatureDecrease,tempMax--)
			{
				// for each label
				for(k=0;k<nbItem;k++)
				{
					// get a label to move
					index=rnd.Next(nbItem);
					label=this._bestLabelDisposition.Get(index);
					tmpLabel=label.Clone();

					// move to somewhere else and store the new labelPos and surface
					surface=this.PlaceLabel(tmpLabel,this._bestLabelDisposition,index,zone,rnd,(tempMax <=unmoveAway),(int) (zone.Width/tempMax));

					// verify if the surface is under the lima
					dE=surface-surfaceSaved[index];

					// A trial with exactly the same covered surface is neither kept nor stored, so
					// the label keeps its position.
					if(dE !=0)
					{
						// test if we should accept this iteration
						dest=(rnd.Next((int) const1) <=(Math.Exp(-dE/temperature)*const2));

						if(dE<0 || dest)
						{
							// copy the new label position and surface in the good list
							label.Copy(tmpLabel);
							surfaceSaved[index]=surface;
						}
					}
				}
			}
			this._needLabelCalculation=false;
			this.Cursor=Cursors.Default;
		}

		#endregion
		#region Draw function

		//draw the image bitmap to be displayed
		private void PaintPanel(Graphics g,Font font,int marginLeft,int marginTop)
		{
            Graphics backBufferGraphics = Graphics.FromImage(this._backBufferImage);

			// define the rendering quality and font to display plan
			if(this._highQualityRendering)
			{
				g.InterpolationMode=InterpolationMode.HighQualityBicubic;
				g.SmoothingMode=SmoothingMode.AntiAlias;
				
				backBufferGraphics.InterpolationMode=InterpolationMode.HighQualityBicubic;
				backBufferGraphics.SmoothingMode=SmoothingMode.AntiAlias;
			}

			Size ySizeInt=backBufferGraphics.MeasureString("X",font).ToSize();
			if(this._nbPlan !=0)
			{
				// When no flag is set, the last rendered back buffer is blitted as it is. Any
				// state that changes the picture must set one of these flags.
				if(this._needRepaint || this._labelListUpdate || this._needLabelCalculation)
				{
					this.BackBufferClear();

					Rectangle bound=new Rectangle(ySizeInt.Width+marginLeft,backBufferGraphics.MeasureString("Y",font).ToSize().Height+backBufferGraphics.MeasureString(this.Text,font).ToSize().Height+this._titleSpace+marginTop,graphPanel.ClientSize.Width-backBufferGraphics.MeasureString("Y",font).ToSize().Width*2-marginLeft,graphPanel.ClientSize.Height-backBufferGraphics.MeasureString("X",font).ToSize().Height*2-backBufferGraphics.MeasureString(this.Text,font).ToSize().Height-this._titleSpace-marginTop);

					// Update bestLabelDisposition's coordination to estimate an avoidance calculation
					if(_labelListUpdate)
					{
						// Must run before placement: it rebuilds _bestLabelDisposition and sets
						// _needLabelCalculation, which the next step consumes.
						LabelListUpdate(backBufferGraphics,bound,font);
					}

					// If need, launch an avoidance algorythm to don't overlap label and other point or label
					if(this._needLabelCalculation)
					{
						LabelCalculation(bound);
					}
					
					if(_labelListUpdate)
					{
						this._labelListUpdate=false;
					}
					
					// The grid centre comes from the extent of _bestLabelDisposition, not from the
					// frame. The dashed axes therefore cross at the middle of the items.
					PointF p1=new PointF(this._bestLabelDisposition.MinX,this._bestLabelDisposition.MinY);
					PointF p2=new PointF(this._bestLabelDisposition.MaxX,this._bestLabelDisposition.MaxY);
					Rectangle ptBounds=new Rectangle((int) p1.X,(int) p1.Y,(int) (p2.X-p1.X),(int) (p2.Y-p1.Y));
					// Draws the plan limits
					this.PaintGrid(backBufferGraphics,bound,ptBounds,font);
					this.PaintTitle(backBufferGraphics,font,this.Text,marginLeft,marginTop);

					// draw the points to be displayed
					if(this._nbPlan !=0)
					{
						this.PaintLabels(this._bestLabelDisposition,backBufferGraphics,font);
					}
					StringFormat copyrightStringFormat=new StringFormat(StringFormatFlags.DirectionVertical);
					copyrightStringFormat.Alignment=StringAlignment.Far;
					backBufferGraphics.DrawString(this._copyright,this._fontCopyright,Brushes.Black,graphPanel.ClientSize.Width-bound.Left,bound.Bottom,copyrightStringFormat);
				}
			}
			// Blits even when _nbPlan is 0, which shows the white buffer.
			g.DrawImageUnscaled(this._backBufferImage,0,0);
			backBufferGraphics.Dispose();
			// Cleared after every paint; FormGraphPlan_Paint sets it again.
			this._needRepaint=false;
		}

		//PaintLabels draw the graph with labels, zoom ratio isn't applyed to font
		private void PaintLabels(Graphic2DTextList labels,Graphics g,Font font)
		{
			int cnt=labels.Count;
			float[] array=new float[]{1.0F,1.5F};
			Pen blackThin=new Pen(Color.Black, 1.0F);
			blackThin.DashStyle=DashStyle.Custom;
			blackThin.DashPattern=array;
			// draw lines before labels so labels will overlap lines
			if(this._planTypeIsMove)
			{
				for(int k=0;k<this._nbPlan-1;++k)
				{
					// _percent keeps a leading share of _sumLength in its sorted order, truncated:
					// 25% of 40 points draws 10 paths.
					int len=(int) (this._percent*this._sumLength.Count);
					for(int i=0;i<len;++i)
					{
						int iLab=(int) ((Pair) this._sumLength[i]).First;
						// (k*cnt)/_nbPlan is the start of block k. With 30 labels over 3 plans,
						// point 4 of plan 2 is index 24.
						Graphic2DText current=labels.Get(iLab+k*cnt/this._nbPlan);
						Graphic2DText next = labels.Get(iLab+(k+1)*cnt/this._nbPlan);
						if(this._showLinks)
						{
							this.DrawLinkLine(g,current.PointPositionInt,next.PointPositionInt);
						}
						// Leader lines of plan 0 are always drawn; later positions only when moved
						// labels are shown.
						if(k==0 || this._showMovedLabel)
						{
							blackThin.Color=Color.Black;
							g.DrawLine(blackThin,current.PointPosition,current.LinkPoint);
							blackThin.Color=Color.Gray;
							if(this._showShadows)
							{
								g.DrawLine(blackThin,current.PointPosition.X+this._shadow,current.PointPosition.Y+this._shadow,current.LinkPoint.X+this._shadow,current.LinkPoint.Y+this._shadow);
							}
						}
						if(this._showMovedLabel)
						{
							blackThin.Color=Color.Black;
							g.DrawLine(blackThin,next.PointPosition,next.LinkPoint);
							blackThin.Color=Color.Gray;
							if(this._showShadows)
							{
								g.DrawLine(blackThin,next.PointPosition.X+this._shadow,next.PointPosition.Y+this._shadow,next.LinkPoint.X+this._shadow,next.LinkPoint.Y+this._shadow);
							}
						}
					}
					// Second pass, so labels are painted over every link and leader line.
					for(int i=0;i<len;++i)
					{
						int iLab=(int) ((Pair) this._sumLength[i]).First;
						Graphic2DText current=labels.Get(iLab+k*cnt/this._nbPlan);
						Graphic2DText next = labels.Get(iLab+(k+1)*cnt/this._nbPlan);
						if(k==0 || this._showMovedLabel)
						{
							this.PaintLabel(g,current,font,current.BackColor,Color.Black);
						}
						if(this._showMovedLabel)
						{
							this.PaintLabel(g,next,font,next.BackColor,Color.Black);
						}
					}
				}
			}
			else
			{
				Graphic2DText label;
				for(int i=0;i<cnt;i++)
				{
					label=labels.Get(i);
					blackThin.Color=Color.Black;
					g.DrawLine(blackThin,label.PointPosition,label.LinkPoint);
					blackThin.Color=Color.Gray;
					if(this._showShadows)
					{
						g.DrawLine(blackThin,label.PointPosition.X+this._shadow,label.PointPosition.Y+this._shadow,label.LinkPoint.X+this._shadow,label.LinkPoint.Y+this._shadow);
					}
				}
				for(int i=0;i<cnt;i++)
				{
					label=labels.Get(i);
					this.PaintLabel(g,label,font,label.BackColor,Color.Black);
				}
			}
		}

		//to paint a label (point + rect + text) especialy the label to be displayed with the two others functions
		private void PaintLabel(Graphics g,Graphic2DText label,Font font,Color backColor,Color labelBorder)
		{
			SolidBrush back=new SolidBrush(backColor);
			Pen border=new Pen(labelBorder);
			Rectangle rectInt;
			rectInt=new Rectangle(label.LabelPositionInt.X,label.LabelPositionInt.Y,(int) label.Width,(int) label.Height);
			float size,hsize;
			size=font.Size/2.0F;
			hsize=size/2.0F;
			if(this._showShadows)
			{
				g.FillEllipse(Brushes.Gray,label.PointPosition.X-hsize+this._shadow ,label.PointPosition.Y-hsize+this._shadow,size,size);
			}
			g.FillEllipse(back,label.PointPosition.X-hsize ,label.PointPosition.Y-hsize ,size,size);
			g.DrawEllipse(border,label.PointPosition.X-hsize,label.PointPosition.Y-hsize,size,size);
			if(this._showLabelBorder)
			{
				if(this._showShadows)
				{
					// The label shadow is two gray strips along the bottom and right, offset by
					// _shadow.
					g.FillRectangle(Brushes.Gray,rectInt.X+this._shadow,rectInt.Y+rectInt.Height,rectInt.Width,this._shadow);
					g.FillRectangle(Brushes.Gray,rectInt.X+rectInt.Width,rectInt.Y+this._shadow,this._shadow,rectInt.Height-this._shadow+1);
				}
				g.FillRectangle(back,rectInt);
				g.DrawRectangle(border,rectInt);
			}
			g.DrawString(label.Text,font,Brushes.Black,rectInt.Location);
		}

		// to paint grid of plan (plan limits, horizontal and vertical lines,
		// x and y axes and their explanation)
		private void PaintGrid(Graphics g,Rectangle labelBounds,Rectangle ptBounds,Font font)
		{
			if(this._showRect)
			{
				g.DrawRectangle(Pens.Black,labelBounds);
			}
			// to draw or not quadrillage on the plan
			if(this._showGrid)
			{
				Pen pGray=new Pen(Color.Gray);
				pGray.DashStyle=DashStyle.Dash;
				// to draw or not origine lines of plan
				g.DrawLine(pGray,new Point(ptBounds.Left+ptBounds.Width/2,labelBounds.Top),new Point(ptBounds.Left+ptBounds.Width/2,labelBounds.Bottom));
				g.DrawLine(pGray,new Point(labelBounds.Left,ptBounds.Top+ptBounds.Height/2),new Point(labelBounds.Right,ptBounds.Top+ptBounds.Height/2));
			}
			// to show or not the axes name of plan
			g.TranslateTransform(labelBounds.Left-g.MeasureString(this._yAxisCaption,font).Height,labelBounds.Top+labelBounds.Height/2);
			g.RotateTransform(270.0F);
			g.DrawString(this._yAxisCaption,font,Brushes.Black,0,0);
			g.ResetTransform();
			g.DrawString(this._xAxisCaption,font,Brushes.Black,labelBounds.Left+labelBounds.Width/2-g.MeasureString(this._xAxisCaption,font).Width/2,labelBounds.Bottom);
		}

		// DrawLinkLine draw a line between two moved labels
		private void DrawLinkLine(Graphics g,Point p1,Point p2)
		{
			Pen blue=new Pen(Brushes.DarkBlue,1);
			float[] array=new float[]{1.0F,2.0F};
			blue.DashStyle=DashStyle.Custom;
			blue.DashPattern=array;
			g.FillEllipse(Brushes.Blue,p1.X-1.5F,p1.Y-1.5F,3,3);
			g.DrawLine(blue,p1,p2);
			g.FillEllipse(Brushes.Blue,p2.X-1.5F,p2.Y-1.5F,3,3);
		}

		// paint the basicly big title in the plan display
		private void PaintTitle(Graphics g,Font font,string title,int xAdd,int yAdd)
		{
			Rectangle rectangle=new Rectangle(new Point(xAdd,yAdd),graphPanel.ClientSize);
			Font titleFont=font;
			StringFormat format=new StringFormat();
			try
			{
				// Falls back to the base font when the family cannot be built in bold at this
				// size.
				titleFont=new Font(font.FontFamily,font.Size+2,FontStyle.Bold);
			}
			catch
			{
			}
			format.Alignment=StringAlignment.Center;
			g.DrawString(title,titleFont,Brushes.Black,rectangle,format);
		}
		#endregion
		#region Control event
		private void graphPanel_SizeChanged(object sender, System.EventArgs e)
		{
			this._labelListUpdate=true;
			this.BackBufferInitialize(graphPanel.Width,graphPanel.Height);
			graphPanel.Refresh();
		}

		// to refresh the panel and draw it
		private void OnPanelPaint(object sender,System.Windows.Forms.PaintEventArgs e)
		{
			if(_readyToPaint)
				PaintPanel(e.Graphics,GraphAdaptatorPlan.Font,0,0);
		}

		private void ButtonZoomPlus_Click(object sender, System.EventArgs e)
		{
			float width=graphPanel.Width,height=graphPanel.Height;
			
			this.ButtonZoomMinus.Enabled=true;
			// 1.5 and 2/3 are inverses, so a zoom-in followed by a zoom-out returns to about the
			// same size, within integer truncation.
			width*=1.5F;
			height*=1.5F;
			try
			{
					_font=new Font(_font.FontFamily,_font.Size+1);
			}
			catch{}
			this._shadow++;

			// Resizing raises graphPanel_SizeChanged, which rebuilds the back buffer and the
			// layout.
			graphPanel.Size=new Size((int) width,(int) height);
		}

		private void ButtonZoomMinus_Click(object sender, System.EventArgs e)
		{
			float width=graphPanel.Width,height=graphPanel.Height;
			
			width*=2/3F;
			height*=2/3F;
			
			try
			{
				// The Font constructor rejects sizes of 0 or less; the catch keeps the old font.
				_font=new Font(_font.FontFamily,_font.Size-1);
			}
			catch{}
			if(_font.Size <=1)
			{
				ButtonZoomMinus.Enabled=false;
			}
			this._shadow--;
			graphPanel.Size=new Size((int) width,(int) height);
		}

		#endregion 

		#region Menu and Contextual Menu Event
		private void menuItemCopier_Click(object sender, System.EventArgs e)
		{
			ExportToClipBoard();
		}

		private void menuItemChooseFont_Click(object sender, System.EventArgs e)
		{
			fontDialog.Font=GraphAdaptatorPlan.Font;
			if(fontDialog.ShowDialog(this)==DialogResult.OK)
			{
				_font=fontDialog.Font;
				GraphAdaptatorPlan.Font=fontDialog.Font;
			}
			this.ButtonZoomMinus.Enabled=_font.Size>1.0F?true:false;
			_labelListUpdate=true;
			graphPanel.Refresh();
		}
		#endregion

		#region toolbar action

		// to manage toolbar event
		private void toolBarPlan_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatch is on the Tag strings set in InitializeComponent.
			string command=e.Button.Tag.ToString();
			switch(command)
			{
				case "toolBarButtonView":
					if(_propertyDelegate!=null)
					{
						_propertyDelegate(_genericAdaptator);
					}
					break;
				case "toolBarButtonExport":
					_exportFont=_font;
					this.ExportToClipBoard();
					break;
				case "toolBarButtonExportWord":
					_exportFont=_font;
					this.SendToWord();
					break;
				case "toolBarButtonPrint":
					// Printing goes through a temporary word document, not through printDocument.
					DocumentEditor wordEditor=_project.CreateWordDocument(false);
					SendToWord(wordEditor);
					wordEditor.Print();

					// do not save
					wordEditor.CloseWithoutSaving();
					break;
			}
		}
		#endregion
		private void FormGraphPlan_Resize(object sender, System.EventArgs e)
		{
			// The panel grows or shrinks by the same amount as the form.
			int deltaWidth=this.Width-_dialogSize.Width;
			int deltaHeigth=this.Height-_dialogSize.Height;
			this.SuspendLayout();
			_dialogSize.Width=this.Width;
			_dialogSize.Height=this.Height;
			graphPanel.Size=new Size(graphPanel.Width+deltaWidth,graphPanel.Height+deltaHeigth);
			this.ResumeLayout();
		}

		private void comboBoxPercent_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			//get percent from the selected item (the text still holds the previous one)
			string percent=((string) comboBoxPercent.SelectedItem).Replace("%","");
			try
			{
				// "75%" becomes 0.75. Text that is not a whole number leaves _percent unchanged.
				this._percent=int.Parse(percent)/100F;
				// Only placement is redone, since the point set is the same.
				_needLabelCalculation=true;
				graphPanel.Refresh();
			}
			catch(Exception)
			{
			}
		}

		private void comboBoxPercent_TextChanged(object sender, System.EventArgs e)
		{
			// when we detect a return key 
			// read the text and try to adjust to a correct percentage
			if(_lastKey==(int)Keys.Enter)
			{
				string percent=comboBoxPercent.Text;
				if(percent.EndsWith("%"))
				{
					percent=percent.Substring(0,percent.Length-1);
				}
				try
				{
					this._percent=int.Parse(percent)/100F;

					_needLabelCalculation=true;
					graphPanel.Refresh();
				}
				catch(Exception)
				{
				}
			}

		}

		private void comboBoxPercent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// memorize key
			_lastKey=e.KeyValue;
			// Enter does not change the text, so KeyDown calls the handler itself.
			comboBoxPercent_TextChanged(sender,e);
		}

		private void FormGraphPlan_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this._needRepaint=true;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormGraphPlan));
			this.graphPanel = new System.Windows.Forms.Panel();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.toolBarPlan = new System.Windows.Forms.ToolBar();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExport = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonExportWord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonPrint = new System.Windows.Forms.ToolBarButton();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.ButtonZoomMinus = new System.Windows.Forms.Button();
			this.ButtonZoomPlus = new System.Windows.Forms.Button();
			this.panelContainer = new System.Windows.Forms.Panel();
			this.comboBoxPercent = new System.Windows.Forms.ComboBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonVP = new System.Windows.Forms.Button();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(0, 551);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(562, 16);
			// 
			// graphPanel
			// 
			this.graphPanel.AutoScroll = true;
			this.graphPanel.BackColor = System.Drawing.Color.White;
			this.graphPanel.Location = new System.Drawing.Point(0, 0);
			this.graphPanel.Name = "graphPanel";
			this.graphPanel.Size = new System.Drawing.Size(558, 494);
			this.graphPanel.TabIndex = 0;
			this.graphPanel.SizeChanged += new System.EventHandler(this.graphPanel_SizeChanged);
			this.graphPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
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
																						   this.toolBarButtonExport,
																						   this.toolBarButtonExportWord,
																						   this.toolBarButtonPrint});
			this.toolBarPlan.ButtonSize = new System.Drawing.Size(33, 25);
			this.toolBarPlan.DropDownArrows = true;
			this.toolBarPlan.ImageList = this.imageListToolBar;
			this.toolBarPlan.Location = new System.Drawing.Point(0, 0);
			this.toolBarPlan.Name = "toolBarPlan";
			this.toolBarPlan.ShowToolTips = true;
			this.toolBarPlan.Size = new System.Drawing.Size(562, 31);
			this.toolBarPlan.TabIndex = 0;
			this.toolBarPlan.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarPlan_ButtonClick);
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.ImageIndex = 0;
			this.toolBarButtonView.Tag = "toolBarButtonView";
			this.toolBarButtonView.ToolTipText = "Paramètres d\'affichage...";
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
			this.toolBarButtonPrint.ImageIndex = 2;
			this.toolBarButtonPrint.Tag = "toolBarButtonPrint";
			this.toolBarButtonPrint.ToolTipText = "Imprimer";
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
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// ButtonZoomMinus
			// 
			this.ButtonZoomMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonZoomMinus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomMinus.Image")));
			this.ButtonZoomMinus.Location = new System.Drawing.Point(486, 4);
			this.ButtonZoomMinus.Name = "ButtonZoomMinus";
			this.ButtonZoomMinus.TabIndex = 2;
			this.toolTip.SetToolTip(this.ButtonZoomMinus, "Réduire le zoom");
			this.ButtonZoomMinus.Click += new System.EventHandler(this.ButtonZoomMinus_Click);
			// 
			// ButtonZoomPlus
			// 
			this.ButtonZoomPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonZoomPlus.Image = ((System.Drawing.Image)(resources.GetObject("ButtonZoomPlus.Image")));
			this.ButtonZoomPlus.Location = new System.Drawing.Point(408, 4);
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
			this.panelContainer.Size = new System.Drawing.Size(562, 498);
			this.panelContainer.TabIndex = 5;
			// 
			// comboBoxPercent
			// 
			this.comboBoxPercent.Items.AddRange(new object[] {
																 "100%",
																 "75%",
																 "50%",
																 "25%",
																 "5%"});
			this.comboBoxPercent.Location = new System.Drawing.Point(294, 6);
			this.comboBoxPercent.Name = "comboBoxPercent";
			this.comboBoxPercent.Size = new System.Drawing.Size(56, 21);
			this.comboBoxPercent.TabIndex = 3;
			this.comboBoxPercent.Text = "100%";
			this.comboBoxPercent.Visible = false;
			this.comboBoxPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxPercent_KeyDown);
			this.comboBoxPercent.TextChanged += new System.EventHandler(this.comboBoxPercent_TextChanged);
			this.comboBoxPercent.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPercent_SelectionChangeCommitted);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(482, 538);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Fermer";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(8, 554);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 16);
			this.label10.TabIndex = 24;
			this.label10.Text = "© WELVETEC-QUANENIX-MACTOR";
			// 
			// labelPercent
			// 
			this.labelPercent.Location = new System.Drawing.Point(216, 6);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(78, 18);
			this.labelPercent.TabIndex = 25;
			this.labelPercent.Text = "Pourcentage :";
			this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelPercent.Visible = false;
			// 
			// buttonVP
			// 
			this.buttonVP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonVP.Location = new System.Drawing.Point(186, 538);
			this.buttonVP.Name = "buttonVP";
			this.buttonVP.Size = new System.Drawing.Size(204, 23);
			this.buttonVP.TabIndex = 26;
			this.buttonVP.Text = "Valeurs propres et inerties";
			this.buttonVP.Click += new System.EventHandler(this.buttonVP_Click);
			// 
			// FormGraphPlan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(562, 567);
			this.Controls.Add(this.buttonVP);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboBoxPercent);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.ButtonZoomPlus);
			this.Controls.Add(this.ButtonZoomMinus);
			this.Controls.Add(this.labelPercent);
			this.Controls.Add(this.toolBarPlan);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(504, 528);
			this.Name = "FormGraphPlan";
			this.Text = "PlanForm";
			this.Resize += new System.EventHandler(this.FormGraphPlan_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormGraphPlan_Paint);
			this.Controls.SetChildIndex(this.toolBarPlan, 0);
			this.Controls.SetChildIndex(this.labelPercent, 0);
			this.Controls.SetChildIndex(this.ButtonZoomMinus, 0);
			this.Controls.SetChildIndex(this.ButtonZoomPlus, 0);
			this.Controls.SetChildIndex(this.panelContainer, 0);
			this.Controls.SetChildIndex(this.comboBoxPercent, 0);
			this.Controls.SetChildIndex(this.label10, 0);
			this.Controls.SetChildIndex(this.labelCopyright, 0);
			this.Controls.SetChildIndex(this.buttonClose, 0);
			this.Controls.SetChildIndex(this.buttonVP, 0);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonVP_Click(object sender, System.EventArgs e)
		{
			// VPDelegate must be set before this button is clicked.
			this._vpDelegate();
		}

	}
}
