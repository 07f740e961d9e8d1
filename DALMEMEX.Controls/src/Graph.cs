/*
 * Implements a Windows Forms control that paints bar, line or pie graphs from a collection of
 * items, either on screen or into an image file. Every public setter stores its value and repaints
 * at once unless an update cycle opened by BeginUpdate is active, in which case EndUpdate does a
 * single refresh. OnPaint and SaveBitmap both go through Redraw, which fills the background, draws
 * a border and then lays out one graph type from Width, Height and ClientRectangle in pixels. Bar
 * and pie graphs read each item's Value, colors and label, while the line graph reads X and Y and
 * maps them through the min and max axis properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// A graph control to show graphs of data, basically. Implements Bar, Line and Pie Graphs.
	/// </summary>
	[ToolboxBitmap(typeof(DALMEMEX.Controls.Graph),"Graph.bmp")]
	public class Graph : System.Windows.Forms.Control
	{
		#region Instance Variables
		private System.ComponentModel.Container components = null;
		private Color c1 = System.Drawing.SystemColors.ActiveCaption;
		private Font f1 = new Font("Arial",16,GraphicsUnit.Point);
		private Font f2 = new Font(System.Windows.Forms.Control.DefaultFont,System.Drawing.FontStyle.Bold);
		/// <summary>
		/// Items drawn by every graph type; its Changed event is wired in the constructor so edits
		/// to the collection itself also repaint the control.
		/// </summary>
		private DALMEMEX.Controls.GraphItemCollection bgic = new GraphItemCollection();
		/// <summary>
		/// Upper axis bounds used only by the line graph; together with minX and minY they give the
		/// value ranges maxX-minX and maxY-minY, which the point mapping divides by.
		/// </summary>
		private double maxX=1;
		private double maxY=1;
		private bool is3d=false;
		private int lineThickness=1;
		/// <summary>
		/// Number of grid intervals on each line graph axis; each is used as 1.0/steps for
		/// gridlines and tick labels.
		/// </summary>
		private int stepsX=10;
		private int stepsY=10;
		private Color c2;
		private Color c3;
		private string s1;
		private string s2;
		private bool lobf=false;
		private double minX=0;
		private double minY=0;
		private Color c4;
		private Color c5;
		/// <summary>
		/// Set by BeginUpdate and cleared by EndUpdate; while true, setters, PlotPoint, Clear and
		/// collection changes skip Refresh. It is a plain flag, so one EndUpdate ends the cycle
		/// however many BeginUpdate calls came before.
		/// </summary>
		private bool update=false;
		#endregion

		#region Public Properties
		/// <summary>
		/// The type of graph (bar, line or pie).
		/// </summary>
		[Description("The type of graph.")]
		[Category("Behavior")]
		[DefaultValue(GraphType.Bar)]
		public GraphType Type
		{
			get
			{
				return type;
			}
			set
			{
				type=value;
				// Every setter follows this pattern: store the value, then repaint immediately
				// unless an update cycle is open.
				if(!update)
				{
					Refresh();
				}
			}
		}

		private GraphType type;

		/// <summary>
		/// The text of the graph (title).
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// A collection of bars/pieces of pie to graph.
		/// </summary>
		[Description("A collection of bars, points, or pie slices.")]
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DALMEMEX.Controls.GraphItemCollection GraphItems
		{
			// There is no setter; callers change the graph by editing the returned collection.
			get
			{
				return bgic;
			}
		}

		/// <summary>
		/// The thickness of the line (in a line graph) in pixels.
		/// </summary>
		[Description("The thickness of the line, in pixels, on a line graph.")]
		[Category("Appearance")]
		[DefaultValue(1)]
		public int LineThickness
		{
			get
			{
				return lineThickness;
			}
			set
			{
				// Values outside 1 to 127 throw before the field is touched, so the previous
				// thickness stays in effect.
				if(value<1 || value>127)
				{
					throw new ArgumentOutOfRangeException("LineThickness",value,"Invalid thickness specified. Should be between 1 and 127 pixels.");
				}
				lineThickness=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The color of the header (text).
		/// </summary>
		[Description("The color of header texts (for axes).")]
		[Category("Appearance")]
		public System.Drawing.Color HeaderColor
		{
			get
			{
				return c1;
			}
			set
			{
				c1 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The font of the title.
		/// </summary>
		[Description("The graph title font.")]
		[Category("Appearance")]
		public System.Drawing.Font HeaderFont
		{
			get
			{
				return f1;
			}
			set
			{
				// Null restores the 16 point Arial title font rather than storing null, so drawing
				// always has a font.
				if(value==null)
				{
					f1 = new Font("Arial",16,GraphicsUnit.Point);
				}
				else
				{
					f1 = value;
				}
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The color of the X axis.
		/// </summary>
		[Description("The color of the actual X axis line.")]
		[Category("Appearance")]
		public System.Drawing.Color XAxisColor
		{
			get
			{
				return c2;
			}
			set
			{
				c2 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The color of the Y axis.
		/// </summary>
		[Description("The color of the actual Y axis line.")]
		[Category("Appearance")]
		public System.Drawing.Color YAxisColor
		{
			get
			{
				return c3;
			}
			set
			{
				c3 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The X axis label.
		/// </summary>
		[Description("The label of the X axis.")]
		[Category("Appearance")]
		public string XAxisLabel
		{
			get
			{
				return s1;
			}
			set
			{
				s1 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The Y axis label.
		/// </summary>
		[Description("The label of the Y axis.")]
		[Category("Appearance")]
		public string YAxisLabel
		{
			get
			{
				return s2;
			}
			set
			{
				s2 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The font of the X and Y labels.
		/// </summary>
		[Description("The font of the labels for the axes.")]
		[Category("Appearance")]
		public System.Drawing.Font AxisLabelFont
		{
			get
			{
				return f2;
			}
			set
			{
				if(value==null)
				{
					// Null falls back to a bold copy of the control's current Font, which may
					// differ from the DefaultFont used by the field initializer.
					f2 = new Font(this.Font,System.Drawing.FontStyle.Bold);
				}
				else
				{
					f2 = value;
				}
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// Should the graph be drawn in 3D?
		/// </summary>
		[Description("Is the chart drawn in 3D?")]
		[Category("Appearance")]
		public bool Is3D
		{
			get
			{
				return is3d;
			}
			set
			{
				is3d=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// Should the graph show a line of best fit?
		/// </summary>
		[Description("Should this line graph show a line of best fit?")]
		[Category("Appearance")]
		public bool LOBF
		{
			get
			{
				return lobf;
			}
			set
			{
				lobf=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The maximum value on the X axis.
		/// </summary>
		[Description("The maximum value of the X axis for line graphs.")]
		[Category("Appearance")]
		public double fMaxX
		{
			get
			{
				return maxX;
			}
			set
			{
				maxX=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The maximum value on the Y axis.
		/// </summary>
		[Description("The maximum value of the Y axis for line graphs.")]
		[Category("Appearance")]
		public double fMaxY
		{
			get
			{
				return maxY;
			}
			set
			{
				maxY=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The minimum value on the X axis.
		/// </summary>
		[Description("The minimum value of the X axis for line graphs.")]
		[Category("Appearance")]
		public double fMinX
		{
			get
			{
				return minX;
			}
			set
			{
				minX=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The minimum value on the Y axis.
		/// </summary>
		[Description("The minimum value of the Y axis for line graphs.")]
		[Category("Appearance")]
		public double fMinY
		{
			get
			{
				return minY;
			}
			set
			{
				minY=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The number of steps on the X axis.
		/// </summary>
		[Description("The number of steps on the X axis for line graphs.")]
		[Category("Appearance")]
		public int StepsX
		{
			get
			{
				return stepsX;
			}
			set
			{
				stepsX=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The number of steps on the Y axis.
		/// </summary>
		[Description("The number of steps on the Y axis for line graphs.")]
		[Category("Appearance")]
		public int StepsY
		{
			get
			{
				return stepsY;
			}
			set
			{
				stepsY=value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The color of the line in a line graph.
		/// </summary>
		[Description("The color of the line (in a line graph).")]
		[Category("Appearance")]
		public System.Drawing.Color LineColor
		{
			get
			{
				return c4;
			}
			set
			{
				c4 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}

		/// <summary>
		/// The color of the line of best fit in a line graph.
		/// </summary>
		[Description("The color of the line of best fit, in a line graph.")]
		[Category("Appearance")]
		public System.Drawing.Color LOBFColor
		{
			get
			{
				return c5;
			}
			set
			{
				c5 = value;
				if(!update)
				{
					Refresh();
				}
			}
		}
		#endregion

		public Graph()
		{
			// Subscribing first means every later change to the collection reaches bgic_Changed.
			bgic.Changed+=new EventHandler(bgic_Changed);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// These styles make the control paint everything itself, double buffered, and repaint
			// on every resize, since the whole layout is computed from the size.
			this.SetStyle(ControlStyles.ResizeRedraw,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.UserPaint,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			// Axis colors are copied from ForeColor at construction; later ForeColor changes do
			// not update them.
			this.c2=this.ForeColor;
			this.c3=this.ForeColor;
			this.s1="X axis";
			this.s2="Y axis";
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

		#region Component Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Plots a point at a specified location in a line graph.
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		public void PlotPoint(double x,double y)
		{
			GraphItem bgi = new GraphItem();
			bgi.X=x;
			bgi.Y=y;
			this.bgic.Add(bgi);
			if(!update)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Clears the GraphItemCollection.
		/// </summary>
		public void Clear()
		{
			this.bgic.Clear();
			if(!update)
			{
				Refresh();
			}
		}

		/// <summary>
		/// Begins an update cycle.
		/// </summary>
		public void BeginUpdate()
		{
			this.update=true;
		}

		/// <summary>
		/// Ends an update cycle and refreshes contents.
		/// </summary>
		public void EndUpdate()
		{
			// The flag is cleared before Refresh so this repaint runs and later single changes
			// repaint again.
			this.update=false;
			this.Refresh();
		}

		/// <summary>
		/// Save this graph to a bitmap. Width and Height to set the size of the bitmap.
		/// Accepted file types include BMP, GIF, JPG, TIF, and PNG.
		/// </summary>
		/// <param name="filename">The filename to save as (with extension).</param>
		/// <param name="width">The width of the bitmap.</param>
		/// <param name="height">The height of the bitmap.</param>
		public void SaveBitmap(string filename,int width,int height)
		{
			Graphics g;
			System.Drawing.Image i=new Bitmap(width,height);
			int w=this.Width;
			int h=this.Height;
			// Docking would keep the size tied to the parent, so the control is undocked first to
			// let Width and Height take the bitmap size; Redraw lays everything out from these
			// properties and ClientRectangle.
			DockStyle d=this.Dock;
			this.Dock=DockStyle.None;
			this.Width=width;
			this.Height=height;
			g=Graphics.FromImage(i);
			// Renders straight into the bitmap with high quality settings instead of copying the
			// screen.
			Redraw(g,ClientRectangle,true);
			g.Dispose();
			// Size and docking are restored before saving so the on-screen layout is as it was.
			this.Width=w;
			this.Height=h;
			this.Dock=d;
			// The format is picked by a case-sensitive suffix match, so a name ending in .JPG or
			// .jpeg falls through to BMP, as does any unknown extension.
			if(filename.EndsWith(".gif"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Gif);
			}
			else if(filename.EndsWith(".jpg"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Jpeg);
			}
			else if(filename.EndsWith(".png"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Png);
			}
			else if(filename.EndsWith(".bmp"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Bmp);
			}
			else if(filename.EndsWith(".emf"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Emf);
			}
			else if(filename.EndsWith(".ico"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Icon);
			}
			else if(filename.EndsWith(".tif"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Tiff);
			}
			else if(filename.EndsWith(".wmf"))
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Wmf);
			}
			else
			{
				i.Save(filename,System.Drawing.Imaging.ImageFormat.Bmp);
			}
			i.Dispose();
		}
		#endregion

		#region Rendering Private Methods
		/// <summary>
		/// Auto round values for bar graphs.
		/// </summary>
		/// <param name="input">The value to auto round.</param>
		/// <returns>Auto rounded value.</returns>
		private double AutoRound(double input)
		{
			// Precision shrinks with magnitude: two decimals below 1, one decimal below 10, then
			// ceiling to the next unit, ten, hundred and so on. For example 0.456 gives 0.46, 5.67
			// gives 5.7, 347 gives Ceiling(34.7)*10 = 350 and 2345678 gives 2400000. Ceiling moves
			// negatives toward zero, so -347 gives -340.
			if(input<1 && input>-1) return System.Math.Round(input,2);
			if(input<10 && input>-10) return System.Math.Round(input,1);
			if(input<100 && input>-100) return System.Math.Ceiling(input/1);
			if(input<1000 && input>-1000) return System.Math.Ceiling(input/10)*10;
			if(input<10000 && input>-10000) return System.Math.Ceiling(input/100)*100;
			if(input<100000 && input>-100000) return System.Math.Ceiling(input/1000)*1000;
			if(input<1000000 && input>-1000000) return System.Math.Ceiling(input/10000)*10000;
			return System.Math.Ceiling(input/100000)*100000;
		}

		/// <summary>
		/// Redraw the control in a Graphics and Rectangle. If realAccurate is true, uses high
		/// quality rendering, as wanted for a bitmap. Otherwise, uses faster rendering to save
		/// time, for example, when rendering onto the screen.
		/// </summary>
		/// <param name="g">Graphics device.</param>
		/// <param name="rect">Clipping rectangle.</param>
		/// <param name="realAccurate">Render at highest quality?</param>
		private void Redraw(Graphics g,Rectangle rect,bool realAccurate)
		{
			// High quality settings are used for SaveBitmap; the else branch trades smoothing for
			// speed when painting on screen.
			if(realAccurate)
			{
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			}
			else
			{
				g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
				g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
			}
			// Only rect is filled, which in OnPaint is the clip rectangle, while the border and
			// all layout below use the full client area.
			SolidBrush b=new SolidBrush(this.BackColor);
			g.FillRectangle(b,rect);
			b.Dispose();
			// Width-1 and Height-1 keep the one pixel border inside the client area.
			g.DrawRectangle(System.Drawing.SystemPens.ControlDark,ClientRectangle.X,ClientRectangle.Y,ClientRectangle.Width-1,ClientRectangle.Height-1);
			if(this.type == GraphType.Bar)
			{
				// Draw the axis.
				SizeF ts = g.MeasureString(Text,HeaderFont,ClientRectangle.Width-2,System.Drawing.StringFormat.GenericDefault);
				float cx = Width/2f - ts.Width/2f;
				float cy = 16f;
				b = new SolidBrush(HeaderColor);
				g.DrawString(Text,HeaderFont,b,new RectangleF(cx,cy,ts.Width,ts.Height),System.Drawing.StringFormat.GenericDefault);
				b.Dispose();
				// mph is the top of the plot area: title top, plus 16, plus title height, plus an
				// 8 pixel gap. The Y axis runs at x=50 from there down to the baseline at
				// Height-70.
				int mph = (int)(cy + 16f) + (int)ts.Height + 8;
				Pen p = new Pen(this.ForeColor);
				g.DrawLine(p,50,mph,50,Height-70);
				g.DrawLine(p,50,Height-70,Width-30,Height-70);
				p.Dispose();
				// The Y label may be as wide as the space left of the title and sits at x=4, just
				// above the top of the Y axis.
				ts = g.MeasureString(YAxisLabel,AxisLabelFont,(int)cx-8,System.Drawing.StringFormat.GenericDefault);
				b = new SolidBrush(this.YAxisColor);
				g.DrawString(YAxisLabel,AxisLabelFont,b,new RectangleF(4,mph-ts.Height,ts.Width,ts.Height),System.Drawing.StringFormat.GenericDefault);
				b.Dispose();
				double max;
				max=0;
				// The inner scan finds the largest Value and the outer loop repeats it once per
				// item, so max ends as the largest value overall, or 0 for an empty collection.
				for(int i=0;i<this.GraphItems.Count;i++)
				{
					max=this.GraphItems[i].Value;
					for(int j=0;j<this.GraphItems.Count;j++)
					{
						if(this.GraphItems[j].Value>max)
						{
							max=this.GraphItems[j].Value;
						}
					}
				}
				// With no items, or a largest value of exactly 0, only the border, title, axes and
				// Y label are drawn.
				if(max==0) return;
				max=this.AutoRound(max);
				// The scale top is rounded up by AutoRound and never below 10, so small or
				// all-negative values still get a 0 to 10 scale.
				if(max<10) max=10;
				string seriously = max.ToString();
				ts = g.MeasureString(seriously,Font,42,System.Drawing.StringFormat.GenericDefault);
				b = new SolidBrush(ForeColor);
				// 0 is drawn at the baseline; the scale top is drawn right-aligned to x=42 just
				// below mph, with a tick and a dashed gridline at its vertical center.
				g.DrawString("0",Font,b,new RectangleF(26,ClientRectangle.Height-72-(ts.Height)/2,ts.Width,ts.Height),StringFormat.GenericDefault);
				p = new Pen(ForeColor);
				g.DrawLine(p,50,ClientRectangle.Height-70,46,ClientRectangle.Height-70);
				ts = g.MeasureString(seriously,Font,42,StringFormat.GenericDefault);
				g.DrawString(seriously,Font,b,new RectangleF(42-ts.Width,mph+4,ts.Width,ts.Height),StringFormat.GenericDefault);
				b.Dispose();
				g.DrawLine(p,50,mph+4+ts.Height/2,46.0f,mph+4+ts.Height/2);
				System.Drawing.Drawing2D.HatchBrush hb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedVertical,this.ForeColor,this.BackColor);
				p.Dispose();
				p = new Pen(hb);
				g.DrawLine(p,52,mph+4+ts.Height/2,Width-30,mph+4+ts.Height/2);
				hb.Dispose();
				p.Dispose();
				// endY is the y of the top gridline, which bars of value max reach.
				float endY = (float)mph+4+ts.Height/2;
				// Inner ticks run with i from 9 down to 1: tick i sits at
				// mph+4+((ClientRectangle.Height-76-mph)/10)*i using integer division and is
				// labelled Round(max/10*(10-i)). For max 350 and a span of 255 the step is 25
				// pixels, so i=9 is labelled 35 and placed at mph+229.
				for(int i=9;i>0;i--)
				{
					double ni = System.Math.Round(max/10*(10-i),0);
					seriously = ni.ToString();
					ts = g.MeasureString(seriously,Font,42,StringFormat.GenericDefault);
					b = new SolidBrush(ForeColor);
					g.DrawString(seriously,Font,b,new RectangleF(42-ts.Width,mph+4+(ClientRectangle.Height-76-mph)/10*i,ts.Width,ts.Height),StringFormat.GenericDefault);
					p = new Pen(ForeColor);
					g.DrawLine(p,50,mph+4+(ClientRectangle.Height-76-mph)/10*i+ts.Height/2,46.0f,mph+4+(ClientRectangle.Height-76-mph)/10*i+ts.Height/2);
					p.Dispose();
					hb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedVertical,this.ForeColor,this.BackColor);
					p = new Pen(hb);
					g.DrawLine(p,52,mph+4+(ClientRectangle.Height-76-mph)/10*i+ts.Height/2,Width-30,mph+4+(ClientRectangle.Height-76-mph)/10*i+ts.Height/2);
					p.Dispose();
					hb.Dispose();
				}
				float index=0;
				// barWidth is the gap between bars and newWidth the bar width: with 4 items and
				// Width 320, barWidth = 40/(4/2)*(320/320) = 20, free width is 320-80-5*20 = 140,
				// and each bar is 140/4 = 35 wide. The gap never drops below 4 pixels.
				float barWidth=40f/((float)this.GraphItems.Count/2.0f);
				barWidth=barWidth*((float)Width/320.0f);
				if(barWidth<4) barWidth=4;
				float width=(Width-80);
				width=width-((this.GraphItems.Count+1)*barWidth);
				float newWidth = (float)width/this.GraphItems.Count;
				// Bar i starts at x = 50 + barWidth + (newWidth+barWidth)*i; this expression
				// recurs for every part of the bar below.
				foreach(DALMEMEX.Controls.GraphItem bgi in GraphItems)
				{
					// height is a negative pixel offset from the baseline: Value/max times
					// (endY-(Height-70)). With baseline 230 and endY 60, a bar at half of max gets
					// 0.5*-170 = -85, reaching 85 pixels up.
					double height=bgi.Value/max;
					height*=(endY-(float)ClientRectangle.Height+70);
					bool draw3d=this.is3d;
					p = new Pen(bgi.BarColor);
					// Short ticks below the axis mark the bar's left and right edges in the bar
					// color.
					g.DrawLine(p,(int)(50+barWidth+(newWidth+barWidth)*index),Height-66,(int)(50+barWidth+(newWidth+barWidth)*index),Height-70);
					g.DrawLine(p,(int)(50+barWidth+(newWidth+barWidth)*index)+(int)newWidth,Height-66,(int)(50+barWidth+(newWidth+barWidth)*index)+(int)newWidth,Height-70);
					// Bars with less than a pixel of height, including zero values, get no body; a
					// negative value gives a positive height, which the clamps below turn into a 1
					// pixel rectangle under the baseline.
					if(System.Math.Abs((decimal)height)>(decimal)1)
					{
						// In 3D the front face is 12 pixels narrower to leave room for the side
						// face.
						double nw = newWidth-(draw3d?12:0);
						double nh = -height;
						if(nw<=1) nw=1;
						if(nh<=1) nh=1;
						Rectangle barRect = new Rectangle((int)(50+barWidth+(newWidth+barWidth)*index),Height-70+(int)height,(int)nw,(int)nh);
						// The gradient is built from the whole bar rectangle before it is clipped
						// to rect, so a partly repainted bar keeps the same gradient.
						System.Drawing.Drawing2D.LinearGradientBrush lgb=new LinearGradientBrush(barRect,bgi.GradientTop,bgi.GradientBottom,90,false);
						barRect.Intersect(rect);
						g.FillRectangle(lgb,barRect);
						lgb.Dispose();
						nw = newWidth-(draw3d?12:0);
						nh = -(height+(draw3d?1:0));
						if(nw<=1) nw=1;
						if(nh<=1) nh=1;
						// The outline is recomputed so that in 3D it starts one pixel lower and is
						// one pixel shorter than the fill.
						barRect = new Rectangle((int)(50+barWidth+(newWidth+barWidth)*index),Height-70+(int)height+(draw3d?1:0),(int)nw,(int)nh);
						g.DrawRectangle(p,barRect);
					}
					if(draw3d)
					{
						double nw = newWidth-12;
						double nh = -height;
						if(nw<=1) nw=1;
						if(nh<=1) nh=1;
						// rCoffin repeats the front face; rPullOutCoffin, an 8 pixel strip above
						// it, sets the gradient band for the top face, and rLid, raised 8 pixels,
						// sets the gradient for the side face.
						Rectangle rCoffin=new Rectangle((int)(50+barWidth+(newWidth+barWidth)*index),Height-70+(int)height,(int)nw,(int)nh);
						nw = newWidth;
						nh = -(height-8);
						if(nw<=1) nw=1;
						if(nh<=1) nh=1;
						Rectangle rLid=new Rectangle((int)(50+barWidth+(newWidth+barWidth)*index),Height-70+(int)height-8,(int)nw,(int)nh);
						nw = newWidth;
						if(nw<=1) nw=1;
						Rectangle rPullOutCoffin=new Rectangle((int)(50+barWidth+(newWidth+barWidth)*index),rCoffin.Y-8,(int)nw,8);
						if(rCoffin.Height!=0 && rCoffin.Width!=0 && rLid.Height!=0 && rLid.Width!=0 && rPullOutCoffin.Height!=0 && rPullOutCoffin.Width!=0)
						{
							// Top face: a parallelogram from the front face's top edge to the same
							// edge shifted 12 right and 8 up, filled opaque white and then with
							// the bar gradient at alpha 100, so it looks lighter.
							Point left=new Point(rCoffin.X,rCoffin.Y);
							Point top=new Point(rCoffin.X+12,rCoffin.Y-8);
							Point right=new Point(rCoffin.X+rCoffin.Width+12,rCoffin.Y-8);
							Point bottom=new Point(rCoffin.X+rCoffin.Width,rCoffin.Y);
							System.Drawing.Drawing2D.LinearGradientBrush lgb=new LinearGradientBrush(rPullOutCoffin,Color.FromArgb(100,bgi.GradientTop),Color.FromArgb(100,bgi.GradientBottom),90,false);
							g.FillPolygon(Brushes.White,new Point[]{left,top,right,bottom},System.Drawing.Drawing2D.FillMode.Winding);
							g.FillPolygon(lgb,new Point[]{left,top,right,bottom},System.Drawing.Drawing2D.FillMode.Alternate);
							// Side face: from the front face's right edge to a vertical edge 12
							// pixels right whose top is raised 8, filled opaque black then with
							// the gradient at alpha 150, so it looks darker.
							left=new Point(rCoffin.X+rCoffin.Width,rCoffin.Y+rCoffin.Height);
							top=new Point(rCoffin.X+rCoffin.Width,rCoffin.Y);
							right=new Point(rCoffin.X+rCoffin.Width+12,rCoffin.Y-8);
							bottom=new Point(rCoffin.X+rCoffin.Width+12,rCoffin.Y+rCoffin.Height);
							lgb.Dispose();
							lgb=new LinearGradientBrush(rLid,Color.FromArgb(150,bgi.GradientTop),Color.FromArgb(150,bgi.GradientBottom),90,false);
							g.FillPolygon(Brushes.Black,new Point[]{left,top,right,bottom},System.Drawing.Drawing2D.FillMode.Winding);
							g.FillPolygon(lgb,new Point[]{left,top,right,bottom},System.Drawing.Drawing2D.FillMode.Alternate);
							// The visible edges of the top and side faces are outlined with the
							// bar's pen.
							g.DrawLine(p,rCoffin.X,rCoffin.Y,rCoffin.X+12,rCoffin.Y-8);
							g.DrawLine(p,rCoffin.X+rCoffin.Width,rCoffin.Y,rCoffin.X+rCoffin.Width+12,rCoffin.Y-8);
							g.DrawLine(p,rCoffin.X+12,rCoffin.Y-8,rCoffin.X+rCoffin.Width+12,rCoffin.Y-8);
							g.DrawLine(p,rCoffin.X+rCoffin.Width+12,rCoffin.Y-8,rCoffin.X+rCoffin.Width+12,rCoffin.Y+rCoffin.Height);
							lgb.Dispose();
						}
					}
					p.Dispose();
					// Lifting by a further 8 pixels in 3D keeps the value text above the top face.
					height-=(draw3d)?8:0;
					float wth=(newWidth+barWidth);
					// Each item label is centered in a slot of width newWidth+barWidth that starts
					// half a gap left of its bar, just below the axis ticks.
					ts = g.MeasureString(bgi.AxisLabel,Font,(int)wth,StringFormat.GenericDefault);
					b = new SolidBrush(bgi.BarColor);
					g.DrawString(bgi.AxisLabel,Font,b,new RectangleF(50+(barWidth/2)+(newWidth+barWidth)*index+(wth/2)-(ts.Width/2),Height-64,ts.Width,ts.Height),StringFormat.GenericDefault);
					b.Dispose();
					// nmph is the vertical middle of the item label row and btmps the space from
					// there to the bottom edge, used to center the X axis label.
					int nmph = Height-64+(int)ts.Height/2;
					int btmps = Height-nmph;
					if(bgi.ShowValueOnTop)
					{
						double dvalue = bgi.Value;
						seriously=dvalue.ToString();
						ts = g.MeasureString(seriously,Font,(int)wth,StringFormat.GenericDefault);
						b = new SolidBrush(bgi.BarColor);
						// Value text goes 22 pixels above the bar top, since Height-64-28 is
						// Height-70 minus 22.
						g.DrawString(seriously,Font,b,new RectangleF(50+(barWidth/2)+(newWidth+barWidth)*index+(wth/2)-(ts.Width/2),(float)(Height-64-28+height),ts.Width,ts.Height),StringFormat.GenericDefault);
						b.Dispose();
					}
					// Count/2 uses integer division, so the X axis label is drawn once, during the
					// middle item (index 2 of 5 or of 4), centered on the control between the item
					// labels and the bottom.
					if(((int)index)==this.GraphItems.Count/2)
					{
						ts = g.MeasureString(XAxisLabel,AxisLabelFont,ClientRectangle.Width-2,StringFormat.GenericDefault);
						float nbar=Width/2f-ts.Width/2f;
						b = new SolidBrush(XAxisColor);
						g.DrawString(XAxisLabel,AxisLabelFont,b,new RectangleF(nbar,nmph+(btmps)/2-(ts.Height)/2,ts.Width,ts.Height),StringFormat.GenericDefault);
						b.Dispose();
					}
					index++;
				}
			}
			else if(this.type==GraphType.Line)
			{
				b = new SolidBrush(HeaderColor);
				SizeF ts = g.MeasureString(Text,HeaderFont,ClientRectangle.Width-2,StringFormat.GenericDefault);
				float cx = Width/2f - ts.Width/2f;
				float cy = 16f;
				g.DrawString(Text,HeaderFont,b,new RectangleF(cx,cy,ts.Width,ts.Height),StringFormat.GenericDefault);
				b.Dispose();
				// Unlike the bar graph, mph here has no extra 16 pixels, so the plot starts closer
				// to the title.
				int mph = (int)cy + (int)ts.Height + 8;
				// The X label is centered at Height-15 without wrapping; the Y label is drawn
				// vertically at x=0, centered between mph and the bottom.
				ts = g.MeasureString(XAxisLabel,AxisLabelFont,Width-28,new StringFormat(StringFormatFlags.NoWrap));
				b = new SolidBrush(XAxisColor);
				g.DrawString(XAxisLabel,AxisLabelFont,b,new RectangleF(((Width/2))-ts.Width/2,Height-15,ts.Width,ts.Height),new StringFormat(StringFormatFlags.NoWrap));
				b.Dispose();
				ts = g.MeasureString(YAxisLabel,AxisLabelFont,16,new StringFormat(StringFormatFlags.DirectionVertical));
				b = new SolidBrush(YAxisColor);
				g.DrawString(YAxisLabel,AxisLabelFont,b,new RectangleF(0,(Height+mph)/2-ts.Height/2,ts.Width,ts.Height),new StringFormat(StringFormatFlags.DirectionVertical));
				b.Dispose();
				// Alpha is forced to 255 so a translucent axis color still gives opaque dashed
				// gridlines.
				HatchBrush hbYAxis = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedVertical,System.Drawing.Color.FromArgb(255,this.YAxisColor.R,this.YAxisColor.G,this.YAxisColor.B),this.BackColor);
				HatchBrush hbXAxis = new HatchBrush(System.Drawing.Drawing2D.HatchStyle.DashedHorizontal,System.Drawing.Color.FromArgb(255,this.XAxisColor.R,this.XAxisColor.G,this.XAxisColor.B),this.BackColor);
				Pen pYAxis = new Pen(hbYAxis,1f);
				Pen pXAxis = new Pen(hbXAxis,1f);
				hbYAxis.Dispose();
				hbXAxis.Dispose();
				double dStepsY = this.stepsY;
				double dStepsX = this.stepsX;
				// Horizontal gridlines sit at fractions 1/steps, 2/steps and on up to 1 of the
				// plot height; fraction 0 is left to the solid axis. Fraction 1 lands at mph+6,
				// since Height-40-(Height-46-mph) = mph+6.
				for(double iStepFloaterY=1.0/dStepsY;iStepFloaterY<=1;iStepFloaterY+=1.0/dStepsY)
				{
					g.DrawLine(pYAxis,45,(int)(Height-40-iStepFloaterY*(Height-46-mph)),Width-8,(int)(Height-40-iStepFloaterY*(Height-46-mph)));
				}
				for(double iStepFloaterX=1.0/dStepsX;iStepFloaterX<=1;iStepFloaterX+=1.0/dStepsX)
				{
					// Vertical gridlines sit at f*(Width-68)+50, so the plot spans x from 50 to
					// Width-18.
					g.DrawLine(pXAxis,(int)(iStepFloaterX*(Width-68)+50),5+mph,(int)(iStepFloaterX*(Width-68)+50),Height-35);
				}
				pXAxis.Dispose();
				pYAxis.Dispose();
				Pen dataPenX=new Pen(ForeColor,1f);
				// The solid X axis at Height-40 starts 4 pixels left of the Y axis at x=50, which
				// extends 4 pixels below it.
				g.DrawLine(dataPenX,46,Height-40,Width-8,Height-40);
				g.DrawLine(dataPenX,50,Height-36,50,5+mph);
				dataPenX.Dispose();
				b = new SolidBrush(ForeColor);
				// Tick labels include fraction 0 and show AutoRound of the interpolated value:
				// with minX 0, maxX 100 and 10 steps they read 0, 10 and on to 100, each 7 pixels
				// left of its gridline.
				for(double incrX=0;incrX<=1;incrX+=1.0/dStepsX)
				{
					double num=AutoRound(incrX*(this.maxX-this.minX)+this.minX);
					g.DrawString(num.ToString(),this.Font,b,(float)((incrX*(Width-68)+50))-7,(float)(Height-35));
				}
				for(double incrY=0;incrY<=1;incrY+=1.0/dStepsY)
				{
					double num=AutoRound(incrY*(this.maxY-this.minY)+this.minY);
					// Y tick labels sit at x=14, 6 pixels above their gridline.
					g.DrawString(num.ToString(),Font,b,14,(float)(Height-46-incrY*(Height-46-mph)));
				}
				b.Dispose();
				// oldCoords starts as (0,0), which Point.IsEmpty reports as empty, meaning no
				// previous point.
				Point oldCoords = new Point();
				Point newCoords = new Point();
				foreach(GraphItem gi in bgic)
				{
					// X maps to 50 + (X-minX)/(maxX-minX)*(Width-68), computed as two separately
					// truncated terms: with minX 0, maxX 100 and Width 468, X=25 maps to 50+100 =
					// 150.
					newCoords.X = (int)(gi.X/(this.maxX-this.minX)*(Width-68));
					newCoords.X-=(int)((this.minX)/(this.maxX-this.minX)*(Width-68));
					newCoords.X+=50;
					// Y is mapped the same way over Height-46-mph pixels and then flipped because
					// screen y grows downward, so minY lands on Height-40.
					newCoords.Y = (int)(gi.Y/(this.maxY-this.minY)*(Height-46-mph));
					newCoords.Y-=(int)((this.minY)/(this.maxY-this.minY)*(Height-46-mph));
					newCoords.Y = Height - 40 - newCoords.Y;
					// Points left of x=40 or below the baseline are not drawn but still become the
					// previous point, so the next segment starts from them.
					if(newCoords.X>=40 && newCoords.Y<=Height-40)
					{
						Pen myPen = new Pen(this.LineColor,this.lineThickness);
						// The first point, or one following a point mapped to exactly (0,0), is
						// shown as a one pixel dash; others are joined to the previous point.
						if(!oldCoords.IsEmpty)
						{						
							g.DrawLine(myPen,newCoords.X,newCoords.Y,oldCoords.X,oldCoords.Y);
						}
						else
						{
							g.DrawLine(myPen,newCoords.X,newCoords.Y,newCoords.X+1,newCoords.Y);
						}
						myPen.Dispose();
					}
					oldCoords = newCoords;
				}
				// With LOBF on and at least three items, a straight line in LOBFColor joins the
				// first and last items, using the same mapping; the visibility test is applied to
				// the first item only.
				if(lobf && bgic.Count>2)
				{
					GraphItem dot1 = bgic[0];
					GraphItem dot2 = bgic[bgic.Count-1];
					oldCoords.X = (int)(dot2.X/(this.maxX-this.minX)*(Width-68));
					oldCoords.X-=(int)((this.minX)/(this.maxX-this.minX)*(Width-68));
					oldCoords.X+=50;
					oldCoords.Y = (int)(dot2.Y/(this.maxY-this.minY)*(Height-46-mph));
					oldCoords.Y-=(int)((this.minY)/(this.maxY-this.minY)*(Height-46-mph));
					oldCoords.Y = Height - 40 - oldCoords.Y;
					newCoords.X = (int)(dot1.X/(this.maxX-this.minX)*(Width-68));
					newCoords.X-=(int)((this.minX)/(this.maxX-this.minX)*(Width-68));
					newCoords.X+=50;
					newCoords.Y = (int)(dot1.Y/(this.maxY-this.minY)*(Height-46-mph));
					newCoords.Y-=(int)((this.minY)/(this.maxY-this.minY)*(Height-46-mph));
					newCoords.Y = Height - 40 - newCoords.Y;
					if(newCoords.X>=40 && newCoords.Y<=Height-40)
					{
						Pen myPen = new Pen(this.LOBFColor,this.lineThickness);
						g.DrawLine(myPen,newCoords.X,newCoords.Y,oldCoords.X,oldCoords.Y);
						myPen.Dispose();
					}
				}
			}
			else
			{
				// Draw a pie graph.
				g.SetClip(rect,System.Drawing.Drawing2D.CombineMode.Replace);
				// Draw the title.
				SizeF ts = g.MeasureString(Text,HeaderFont,ClientRectangle.Width-2,System.Drawing.StringFormat.GenericDefault);
				float cx = Width/2f - ts.Width/2f;
				float cy = 16f;
				b = new SolidBrush(HeaderColor);
				g.DrawString(Text,HeaderFont,b,new RectangleF(cx,cy,ts.Width,ts.Height),System.Drawing.StringFormat.GenericDefault);
				b.Dispose();
				int mph = (int)cy + (int)ts.Height + 8;
				// A translucent black ellipse slightly larger than the pie serves as its shadow.
				b = new SolidBrush(Color.FromArgb(70,Color.Black));
				g.FillEllipse(b,8,mph,ClientRectangle.Width-15,ClientRectangle.Height-7-mph);
				b.Dispose();
				// Each item's Value is a sweep in degrees, truncated to int, starting where the
				// previous slice ended from 0 degrees; values totalling 360 fill the circle.
				int lastgrad=0;
				Pen pm=new Pen(Color.FromArgb(127,0,0,0));
				foreach(DALMEMEX.Controls.GraphItem bgi in GraphItems)
				{
					b=new SolidBrush(bgi.BarColor);
					g.FillPie(b,8,mph,ClientRectangle.Width-17,ClientRectangle.Height-9-mph,lastgrad,(int)bgi.Value);
					b.Dispose();
					g.DrawPie(pm,8,mph,ClientRectangle.Width-17,ClientRectangle.Height-9-mph,lastgrad,(int)bgi.Value);
					lastgrad+=(int)bgi.Value;
				}
				// The second pass redraws every slice 7 pixels shorter with its gradient, leaving
				// a band of the solid first pass visible along the lower rim as an edge.
				lastgrad=0;
				foreach(DALMEMEX.Controls.GraphItem bgi in GraphItems)
				{
					LinearGradientBrush lgb = new LinearGradientBrush(new PointF(8,mph),new PointF(ClientRectangle.Width-16,ClientRectangle.Height-mph-8),bgi.GradientTop,bgi.GradientBottom);
					g.FillPie(lgb,8,mph,ClientRectangle.Width-17,ClientRectangle.Height-16-mph,lastgrad,(int)bgi.Value);
					lgb.Dispose();
					g.DrawPie(pm,8,mph,ClientRectangle.Width-17,ClientRectangle.Height-16-mph,lastgrad,(int)bgi.Value);
					lastgrad+=(int)bgi.Value;
				}
				pm.Dispose();
				lastgrad=0;
				foreach(GraphItem bgi in GraphItems)
				{
					// h and w are the half height and half width of the gradient pie, and (x, y)
					// is its center.
					double h=(Height-16d-mph)/2d;
					double w=(Width-17d)/2d;
					double y=h+mph;
					double x=w+8;
					// ax holds a y coordinate and ay an x coordinate. Their offset simplifies to
					// ((h+w)/2) times the sine or cosine of the slice's middle angle in degrees:
					// with w 200 and h 100 the point is 150 pixels from the center.
					double ax = (double)(y+((h/w+1)/2)*h*Math.Sin(((lastgrad+(bgi.Value/2))*Math.PI/180)) * w / h);
					double ay = (double)(x+((h/w+1)/2)*h*Math.Cos(((lastgrad+(bgi.Value/2))*Math.PI/180)) * w / h);
					b=new SolidBrush(ForeColor);
					// The label's top-left corner is halfway between the center and that point,
					// and the percentage is Value/3.6 rounded, since 360 degrees is 100 percent: a
					// Value of 90 reads 25%.
					g.DrawString(bgi.AxisLabel+": "+Math.Round(bgi.Value/3.6,0).ToString()+"%",Font,b,new RectangleF((float)((ay+x)/2),(float)((ax+y)/2),(float)(Width/2),(float)(Height/2)),StringFormat.GenericDefault);
					b.Dispose();
					lastgrad+=(int)bgi.Value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Redraw on paint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// Any exception from Redraw is caught and discarded, so a failure leaves whatever was
			// already drawn on screen instead of leaving the paint handler.
			try
			{
				// Screen painting uses the faster rendering settings.
				this.Redraw(pe.Graphics,pe.ClipRectangle,false);
			}
			catch(Exception)
			{
			}
		}

		private void bgic_Changed(object sender, EventArgs e)
		{
			// Handles the collection's Changed event the same way as the setters: repaint unless
			// an update cycle is open.
			if(!update)
			{
				this.Refresh();
			}
		}
	}
}
