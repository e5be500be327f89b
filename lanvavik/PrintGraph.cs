/*
 * Renders one chart panel with GDI+: a titled frame, a grid, value and time scales, and one of
 * several plot kinds built from the values collected in Arr and Arr2. The plot kinds are a line
 * trend with optional quality bands and event notes, spectrum bars or curves in 2D or 3D, progress
 * markers, stacked diagrams and horizontal bar rows. The constructor fixes the outer rectangle GR
 * and derives the inner plot rectangle IGR from it, and every drawing method positions itself from
 * these two. Callers fill Arr through Add or Add2, optionally rescale with AutoScale or
 * SetBandScale, then call DrawGraph for the frame, DrawScale and DrawTimeScale for labels, and one
 * plot method. Most plot methods store their geometry in the BX, BY, DX and DY fields, which
 * DrawEvents reads, so events are drawn after a plot method has run. The band brushes, band pens
 * and GridPen are static and shared by all instances.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace lanvavik
{
	public class PrintGraph
	{
        private static StaticLog Log = new StaticLog("PrintGraph 1");

        /// <summary>
        /// When true, DrawPlot draws a perspective grid with GridZ depth planes instead of the flat
        /// grid; none of the plot methods read it.
        /// </summary>
        public bool b3D = false;

        /// <summary>
        /// Four base colours for the quality bands, ordered low, medium, high and superb;
        /// DrawDiagramPlot fills its bars with opaque brushes made from them.
        /// </summary>
        private static Color LowRSAColor = Color.FromArgb(0xFF,0x7F,0x7F);
        private static Color MedRSAColor = Color.FromArgb(0xFF,0x7F,0x00);
        private static Color HighRSAColor = Color.FromArgb(0xFF,0xFF,0x7F);
        private static Color SuperbRSAColor = Color.FromArgb(0x7F,0xFF,0x7F);

        /// <summary>
        /// Alpha 128 makes the screen brushes and pens below translucent, so anything drawn earlier
        /// still shows through their fills.
        /// </summary>
        private static int Alpha = 128;
        private static Color tLowRSAColor = Color.FromArgb(Alpha, LowRSAColor);
        private static Color tMedRSAColor = Color.FromArgb(Alpha, MedRSAColor);
        private static Color tHighRSAColor = Color.FromArgb(Alpha, HighRSAColor);
        private static Color tSuperbRSAColor= Color.FromArgb(Alpha, SuperbRSAColor);

        /// <summary>
        /// Shared band brushes, used by DrawGraphPlot for its band background and by the list-based
        /// DrawProgressDiagram.
        /// </summary>
        public static SolidBrush brLow = new SolidBrush(tLowRSAColor);
        public static SolidBrush brMed = new SolidBrush(tMedRSAColor);
        public static SolidBrush brHigh = new SolidBrush(tHighRSAColor);
        public static SolidBrush brSuper = new SolidBrush(tSuperbRSAColor);

        /// <summary>
        /// Alpha 160 makes the P brushes less transparent; the list-based DrawProgressDiagram fills
        /// with them when bPrint is true.
        /// </summary>
        private static int Alpha2 = 160;
        private static Color tLowRSAColorP = Color.FromArgb(Alpha2, LowRSAColor);
        private static Color tMedRSAColorP = Color.FromArgb(Alpha2, MedRSAColor);
        private static Color tHighRSAColorP = Color.FromArgb(Alpha2, HighRSAColor);
        private static Color tSuperbRSAColorP= Color.FromArgb(Alpha2, SuperbRSAColor);

        public static SolidBrush brLowP = new SolidBrush(tLowRSAColorP);
        public static SolidBrush brMedP = new SolidBrush(tMedRSAColorP);
        public static SolidBrush brHighP = new SolidBrush(tHighRSAColorP);
        public static SolidBrush brSuperP = new SolidBrush(tSuperbRSAColorP);

        /// <summary>
        /// Text brush for the row labels in DrawDiagramPlot.
        /// </summary>
        public static SolidBrush brLegend = new SolidBrush(Color.Black);

        public static Pen pnLow = new Pen(tLowRSAColor);
        public static Pen pnMed = new Pen(tMedRSAColor);
        public static Pen pnHigh = new Pen(tHighRSAColor);
        public static Pen pnSuper = new Pen(tSuperbRSAColor);

		/// <summary>
		/// Set by Add2; it enables the second series in DrawGraphPlot and lets AutoScale2 work on
		/// Arr2.
		/// </summary>
		public bool bDouble;
		/// <summary>
		/// When true, DrawGraphPlot finishes by calling DrawEvents.
		/// </summary>
		public bool bEvents;
		public Font pFont;
		/// <summary>
		/// scFont sizes the numeric scale labels and, through the width of one digit, the margins
		/// between GR and IGR; hFont is used for titles, bar labels and event notes.
		/// </summary>
		public Font scFont;
		public Font hFont;

		//--------------------
		public bool bIgnoreFirstZero;
		/// <summary>
		/// Only the DrawGraph overloads that draw a marker check this before drawing the bottom
		/// divider; the plain overload draws the divider regardless.
		/// </summary>
		public bool bBottomDivider = true;
		/// <summary>
		/// GraphName is the left title of the panel and GraphName2 the right one.
		/// </summary>
		public string GraphName = "";
		public string GraphName2 = "";
        /// <summary>
        /// Holds the data points. Depending on the plot method, the elements must be boxed float,
        /// tProgress2 or tProgressDiagr, and each method casts every element to its own type, so
        /// mixing kinds in one instance makes those casts throw.
        /// </summary>
        public ArrayList Arr = new ArrayList();
		/// <summary>
		/// Second series, scaled by Beg2 and Dim2 and drawn in green by DrawGraphPlot.
		/// </summary>
		public ArrayList Arr2 = new ArrayList();

        /// <summary>
        /// Row labels for DrawDiagramPlot, matched by index; rows past the end of this list get an
        /// empty label.
        /// </summary>
        public ArrayList Legend = new ArrayList();

        // Band trend parameters
        public bool _bTrendBackground = false;
        /// <summary>
        /// Time-varying band background, drawn instead of the fixed bands when both bBandScale and
        /// _bTrendBackground are set.
        /// </summary>
        public BandTrend BandArr = new BandTrend();
        //
		//--------------------

		//--------------------
		// Plot area
		public Rectangle GR;
		//--------------------

		//--------------------
		// Scale area
		public Rectangle IGR;
		//--------------------

		//--------------------
		public float Dim = 100;
		/// <summary>
		/// Value scale: Beg sits on the bottom edge of IGR and Beg + Dim on the top edge, as
		/// YScaling maps them; Beg2 and Dim2 do the same for Arr2.
		/// </summary>
		public float Beg = 0;
		public float Dim2 = 100;
		public float Beg2 = 0;
		//--------------------

		//--------------------
        public float SweepTime = (float)100;
		/// <summary>
		/// Time window of the x axis: labels run from BegTime to BegTime + SweepTime, DrawEvents
		/// places events in the same window, and both values are also passed to BandArr.Draw.
		/// </summary>
		public float BegTime = (float)0;
		//--------------------

		//--------------------
		// Generate an array of points

		public int BX;
		/// <summary>
		/// Geometry of the last plot drawn (left, top, then step and height below). The draw
		/// methods set these values and DrawEvents reads them, so they only describe a plot after
		/// one of those methods has run.
		/// </summary>
		public int BY;

        /// <summary>
        /// With bTimeScale and bUsualScale both set, time labels switch to minutes:seconds once
        /// SweepTime exceeds 60.
        /// </summary>
        public bool bUsualScale = true;
        public bool bTimeScale = true;

        public float IgnoreFirstZeroTime = (float)3600 * 24;

		/// <summary>
		/// DX is reused: after DrawGraphPlot, DrawSpectrPlot or the progress methods it holds the
		/// width of one data step rather than the whole plot width.
		/// </summary>
		public float DX = 100;
		public float DY = 100;

        /// <summary>
        /// When true, AutoScale and AutoScale2 pin the bottom of the scale to zero instead of
        /// padding below the minimum.
        /// </summary>
        public bool bAncor = false;

        /// <summary>
        /// Number of grid cells along y, x and depth. GridY also sets the number of value labels
        /// and the step count in RoundScale; GridX sets the number of time labels.
        /// </summary>
        public int GridY = 4;
        public int GridX = 5;
        public int GridZ = 5;

        /// <summary>
        /// The spectrum methods draw smoothed filled shapes when this is true and separate bars
        /// when it is false.
        /// </summary>
        public bool SpectrCurve = true;

        // --- UNIT SELECTION PARAMETER ---
        private float Low = (float)16;
        /// <summary>
        /// Band thresholds in scale units: above High is the superb band, then High to Medium,
        /// Medium to Low, and below Low. They are only used once SetBandScale has set bBandScale.
        /// </summary>
        private float Medium = (float)32;
        private float High = (float)48;
        //--------------------------------

        private bool bBandScale = false;

        /// <summary>
        /// Shared dashed grid pen; the constructor sets its dash style on every construction, and
        /// the change applies to every instance.
        /// </summary>
        public static Pen GridPen = new Pen(Color.LightGray);
        //--------------------------------
        public PrintGraph(System.Drawing.Graphics g, string Str, Rectangle _GR, float _Beg, float _Dim, Font eFont, Font sFont, Font hrFont, float idx, float idy)
		{
			GridPen.DashStyle = DashStyle.Dash;
            GraphName = Str;
			GR = _GR;
			Beg = _Beg;
			Dim = _Dim;
			pFont = eFont;
			scFont = sFont;
			hFont = hrFont;

			// The size of one digit in the scale font is the margin unit: IGR starts five digits
			// to the right of GR, which leaves room for the value labels that DrawScale
			// right-aligns there.
			Size TSZ = g.MeasureString("9", scFont).ToSize();

			IGR = GR;

			// IGR starts three idy units below the top of GR; DrawGraph draws its two-unit title
			// band in that space when topMargin equals GR.Top.
			IGR.Location = new Point(GR.Left + TSZ.Width*5, (int)(GR.Top + idy*3));

			// Width loses seven digits (five on the left, two on the right) and height loses four
			// idy units (three on top, one below for the time labels). Example: a digit 8 px wide,
			// GR 500x300 and idy 10 give IGR at GR.Left+40, GR.Top+30, with size 444x260.
			IGR.Size = new Size(GR.Size.Width - TSZ.Width*7, (int)(GR.Height - idy*4));

		}
		/// <summary>
		/// Appends the next row label for DrawDiagramPlot; labels pair with the values in Arr by
		/// position.
		/// </summary>
		public void AddLegend(string Str)
		{
			Legend.Add(Str);
		}
        /// <summary>
        /// Turns on the band background in DrawGraphPlot and sets its thresholds. Each band spans
        /// from one threshold's pixel row to the next, so the bands only stack as described when
        /// Low &lt; Medium &lt; High.
        /// </summary>
        public void SetBandScale(float _Low, float _Medium, float _High)
        {
            bBandScale = true;
            Low = _Low;
            Medium = _Medium;
            High = _High;
        }
        /// <summary>
        /// Boxes a float into Arr for the float-based plot methods and for AutoScale.
        /// </summary>
        public void Add(float Val)
		{
			Arr.Add(Val);
		}
		/// <summary>
		/// Adds to the second series and marks the graph as double, which DrawGraphPlot and
		/// AutoScale2 check.
		/// </summary>
		public void Add2(float Val)
		{
			Arr2.Add(Val);
			bDouble = true;
		}
		/// <summary>
		/// tProgressDiagr entries are read by the first DrawProgressDiagram overload; tProgress2
		/// entries are read by DrawProgress2.
		/// </summary>
		public void Add(tProgressDiagr Val)
		{
			Arr.Add(Val);
		}
		public void Add(tProgress2 Val)
		{
			Arr.Add(Val);
		}
		/// <summary>
		/// Rounds Max up to the next multiple of Base. Example: Base 10 turns Max 23 into 30 and
		/// keeps Max 20 at 20. When Max is not positive or is smaller than Base, the else branch
		/// yields Base itself, so 0 and 5 both give 10. A Base of zero divides by zero.
		/// </summary>
		public int RoundXScale(int Base, int Max)
		{
			int Tmp = Max;
			Tmp /= Base;
			if (Max > 0 && Tmp > 0)
			{
				// Only exact multiples skip the increment.
				if (Max != Tmp*Base)
					Tmp++;
			}
			else
				Tmp++;
			Tmp *= Base;
			//------------
			return Tmp;
		}
		/// <summary>
		/// Centres str in R both ways. If the text is too wide at the given font, it retries at
		/// smaller pixel sizes from font.Height-1 down to 5; if no size fits, nothing is drawn.
		/// </summary>
		public static void DrawMedStr(Graphics g, Rectangle R, string str, Font font)
		{
			Size Sz = g.MeasureString(str, font).ToSize();
			int _Y = R.Top + R.Height/2 - Sz.Height/2;
			if (Sz.Width < R.Width)
				g.DrawString(str, font, Brushes.Black, R.Left + R.Width/2 - Sz.Width/2, _Y);
			else
			{
				// Each trial size goes through Form1.GetPX and FontManager.CreateFont; the first
				// font whose measured width is below R.Width is drawn, and every trial font is
				// disposed.
				for (int ii = font.Height-1; ii > 4; ii--)
				{
                    Font Tmp = FontManager.CreateFont(font.FontFamily, Form1.GetPX(ii), GraphicsUnit.Pixel);
					Size Sz2 = g.MeasureString(str, Tmp).ToSize();
					int _Y2 = R.Top + R.Height/2 - Sz2.Height/2;
					if (Sz2.Width < R.Width)
					{
						g.DrawString(str, Tmp, Brushes.Black, R.Left + R.Width/2 - Sz2.Width/2, _Y2);
						Tmp.Dispose();
						return;
					}
					Tmp.Dispose(); Tmp = null;
				}
			}
		}
        /// <summary>
        /// Shortcut for black text.
        /// </summary>
        public static void DrawLeftStr(Graphics g, Rectangle R, string str, Font font)
        {
            DrawLeftStr(g, R, str, font, Brushes.Black);
        }
        /// <summary>
        /// Uses the same shrink-to-fit search as DrawMedStr, but the text is left-aligned at
        /// R.Left, vertically centred in R, and drawn with the caller's brush.
        /// </summary>
        public static void DrawLeftStr(Graphics g, Rectangle R, string str, Font font, Brush Br)
        {
            Size Sz = g.MeasureString(str, font).ToSize();
            int _Y = R.Top + R.Height / 2 - Sz.Height / 2;
            if (Sz.Width < R.Width)
                g.DrawString(str, font, Br, R.Left, _Y);
            else
            {
                // Example: a font 16 px high tries 15, 14, down to 5 and stops at the first size
                // that fits; a string that is still too wide at 5 is left undrawn.
                for (int ii = font.Height - 1; ii > 4; ii--)
                {
                    Font Tmp = FontManager.CreateFont(font.FontFamily, Form1.GetPX(ii), GraphicsUnit.Pixel);
                    Size Sz2 = g.MeasureString(str, Tmp).ToSize();
                    int _Y2 = R.Top + R.Height / 2 - Sz2.Height / 2;
                    if (Sz2.Width < R.Width)
                    {
                        g.DrawString(str, Tmp, Br, R.Left, _Y2);
                        Tmp.Dispose();
                        return;
                    }
                    Tmp.Dispose(); Tmp = null;
                }
            }
        }
        ///////////////////// This function draws a divider /////////////////////
        public void DrawDivider(System.Drawing.Graphics g, ref float topMargin)
		{
			// Spans the full width of GR at topMargin. The ref value is only read, so callers move
			// topMargin themselves.
			g.DrawLine(Pens.Black, GR.Left, topMargin, GR.Right, topMargin);
		}
        /// <summary>
        /// Depth offset for the 3D grid: fraction D of one fifth of the width. Example: width 400
        /// and D 0.5 give 40 px.
        /// </summary>
        int Get3DX(float D, int iDX)
        {
            return (int)((float)iDX*0.2f*D);
        }
        /// <summary>
        /// Vertical depth offset. Multiplying by tan(45°) keeps it equal to the horizontal one up
        /// to rounding, so depth runs diagonally up and to the right.
        /// </summary>
        int Get3DY(float D, int iDX)
        {
            return (int)((double)Get3DX(D, iDX) * System.Math.Tan(Math.PI / 4));
        }
        ///////////////////// This function draws the plot /////////////////////
        public void DrawPlot(System.Drawing.Graphics g)
		{
			// The frame of the plot area is drawn in both modes.
			g.DrawRectangle(Pens.Black,IGR);
            if (b3D)
            {
                // These locals hide the geometry fields, so drawing the 3D grid leaves the state
                // that DrawEvents reads unchanged.
                int BY = IGR.Top;
                int BX = IGR.Left;
                int DY = IGR.Height;
                int DX = IGR.Width;

                // Full depth shift, one fifth of the width in each direction; the back wall is the
                // front rectangle moved by (_DX, -_DY).
                int _DX = Get3DX(1, DX);
                int _DY = Get3DY(1, DX);

                int X = BX;
                int Y = BY + DY;

                int _X = X + _DX;
                int _Y = Y - _DY;

                Rectangle RR = new Rectangle(BX, BY, DX, DY);
                // Clipping to IGR cuts off the parts of the back wall that extend above and to the
                // right of the frame.
                g.SetClip(RR);
                // Diagonal floor edge from the front bottom-left corner to the back corner.
                g.DrawLine(GridPen, X, Y, _X, _Y);
                // Horizontal lines
                for (int ii = 1; ii <= GridZ; ii++)
                {
                    // Plane ii/GridZ of the depth: its left edge rises DY and its bottom edge runs
                    // DX to the right, so each plane draws a receding copy of the frame's left and
                    // bottom sides.
                    int x = X + Get3DX((((float)ii) / (float)GridZ), DX);
                    int y = Y - Get3DY((((float)ii) / (float)GridZ), DX);
                    g.DrawLine(GridPen, x, y, x, y - DY);
                    g.DrawLine(GridPen, x, y, x + DX, y);
                }
                // Vertical lines
                for (int ii = 1; ii < GridX; ii++)
                {
                    // Each x division draws a floor line running back in depth, then the matching
                    // vertical line on the back wall.
                    int x = (int)(BX + ((float)ii) * (float)DX / (float)GridX);
                    g.DrawLine(GridPen, x, Y, x + _DX, _Y);
                    g.DrawLine(GridPen, x + _DX, _Y, x + _DX, _Y - DY);
                }
                for (int ii = 1; ii < GridY; ii++)
                {
                    // Each y division draws a depth line on the left wall, then the matching
                    // horizontal line on the back wall.
                    int y = (int)(BY + ((float)ii) * (float)DY / (float)GridY);
                    g.DrawLine(GridPen, X, y, _X, y - _DY);
                    g.DrawLine(GridPen, _X, y - _DY, _X + DX, y - _DY);
                }
                g.ResetClip();
                // Returning here skips the flat grid.
                return;
            }

            // Vertical lines
			for (int ii = 1; ii < GridX; ii++)
			{
				// GridX-1 inner lines; integer division spreads the leftover pixels. Example:
				// width 403 and GridX 5 put lines at +80, +161, +241 and +322.
				int ix = IGR.Left + ii*IGR.Width/GridX;
				g.DrawLine(GridPen, ix, IGR.Top, ix, IGR.Bottom);
			}
			//
			// Horizontal lines
			for (int ii = 1; ii < GridY; ii++)
			{
				// Horizontal counterpart, with GridY-1 lines.
				int iy = IGR.Top + ii*IGR.Height/GridY;
				g.DrawLine(GridPen, IGR.Left, iy, IGR.Right, iy);
			}

		}
		///////////////////// This function draws a graph /////////////////////
		// idx and idy mean 1/10 of word
		public void DrawGraph(System.Drawing.Graphics g, float idx, float idy, ref float topMargin)
		{
			// Draw text
			Rectangle rr = GR;
			// Title band: two idy units high at topMargin, indented three idx units from GR.Left.
			Size sz = rr.Size;
			rr.Size = new Size(sz.Width, (int)(idy*2));
			rr.Location = new Point((int)(rr.Left + idx*3), (int)topMargin);

            DrawLeftStr(g, rr, GraphName, hFont);


            // The right title box is one and a half times the measured text width and ends at
            // IGR.Right; the right title is drawn in green.
            Size TSZ = g.MeasureString(GraphName2, hFont).ToSize();

            Rectangle rr2 = GR;
            int TW = (int)((float)TSZ.Width*1.5f);
            rr2.Size = new Size(TW, (int)(idy*2));
            rr2.Location = new Point(IGR.Right - TW, (int)topMargin);

            DrawLeftStr(g, rr2, GraphName2, hFont, Brushes.Green);

			// Divider under the title band.
			topMargin += idy*2;
			DrawDivider(g,ref topMargin);


			// Second divider at the bottom of GR. topMargin is left at GR.Bottom so the caller can
			// continue below this graph.
			topMargin = GR.Bottom;
			DrawDivider(g,ref topMargin);

			// Draw plot
			DrawPlot(g);
		}
        /// <summary>
        /// Variant that also draws a series marker of shape Ptr and colour Col in the left margin,
        /// sized like the DrawProgress markers for MaxCount slots.
        /// </summary>
        public void DrawGraph(Graphics g, float idx, float idy, ref float topMargin, int Ptr, Color Col, int MaxCount)
        {
            SolidBrush Br = new SolidBrush(Col);

            // Draw text
            Rectangle rr = GR;
            rr.Size = new Size(rr.Size.Width, (int)(idy * 2));
            rr.Location = new Point((int)(rr.Left + idx * 3), (int)topMargin);

            DrawLeftStr(g, rr, GraphName, hFont);

            // The marker follows the slot width of the progress plot: DDX is a quarter of
            // IGR.Width / MaxCount. Example: IGR.Width 400 and MaxCount 20 give a slot of 20, DDX
            // 5 and a 10 px marker.
            float TBX = IGR.Width * 1f / (float)MaxCount;
            int DDX = (int)TBX / 4;
            int DDY = (int)TBX / 4;
            // The marker is centred horizontally halfway between GR.Left and the start of the
            // title, and vertically in the title band.
            int X1 = (GR.Left + rr.Left) / 2 - DDX;
            int X2 = X1 + DDX * 2;
            int Y1 = rr.Top + rr.Height / 2 - DDY;
            int Y2 = Y1 + DDY*2;

            Rectangle OR = new Rectangle(X1, Y1, X2 - X1 + 1, Y2 - Y1 + 1);

            int x = (X1 + X2) / 2;
            // DrawPtr receives OR, the marker box itself, as its clamping bounds.
            DrawPtr(g, OR, x, (Y1 + Y2) / 2, Col, Ptr, Col, DDX*2);

            topMargin += idy * 2;
            DrawDivider(g, ref topMargin);


            topMargin = GR.Bottom;
            // The bottom divider is optional here, unlike in the plain overload.
            if (bBottomDivider)
            {
                DrawDivider(g, ref topMargin);
            }
            // Draw plot
            DrawPlot(g);
            Br.Dispose();
        }
        /// <summary>
        /// Two-series variant: a second marker (Ptr2, Col2) sits before the right title GraphName2,
        /// and both titles are drawn in black.
        /// </summary>
        public void DrawGraph(Graphics g, float idx, float idy, ref float topMargin, int Ptr, Color Col, int MaxCount, int Ptr2, Color Col2)
        {
            SolidBrush Br = new SolidBrush(Col);
            SolidBrush Br2 = new SolidBrush(Col2);
            // Draw text
            Rectangle rr = GR;
            rr.Size = new Size(rr.Size.Width, (int)(idy * 2));
            rr.Location = new Point((int)(rr.Left + idx * 3), (int)topMargin);


            Size TSZ = g.MeasureString(GraphName2, hFont).ToSize();

            Rectangle rr2 = GR;
            // The right title box is twice the measured text width and is right-aligned on
            // IGR.Right.
            rr2.Size = new Size(TSZ.Width * 2, (int)(idy * 2));
            rr2.Location = new Point(IGR.Right - TSZ.Width * 2, (int)topMargin);

            DrawLeftStr(g, rr, GraphName, hFont);
            DrawLeftStr(g, rr2, GraphName2, hFont);


            float TBX = IGR.Width * 1f / (float)MaxCount;
            int DDX = (int)TBX / 4;
            int DDY = (int)TBX / 4;

            int X1 = (GR.Left + rr.Left) / 2 - DDX;
            int X2 = X1 + DDX * 2;
            int Y1 = rr.Top + rr.Height / 2 - DDY;
            int Y2 = Y1 + DDY * 2;

            Rectangle OR = new Rectangle(X1, Y1, X2 - X1 + 1, Y2 - Y1 + 1);
            int x = (X1 + X2) / 2;
            DrawPtr(g, OR, x, (Y1 + Y2) / 2, Col, Ptr, Col, DDX * 2);


            // The second marker sits to the left of the right title, offset by half the left
            // title's indent, at the same height as the first marker.
            X1 = rr2.Left - (rr.Left - GR.Left) / 2 - DDX;
            X2 = X1 + DDX * 2;

            Rectangle OR2 = new Rectangle(X1, Y1, X2 - X1 + 1, Y2 - Y1 + 1);
            x = (X1 + X2) / 2;
            DrawPtr(g, OR2, x, (Y1 + Y2) / 2, Col2, Ptr2, Col2, DDX * 2);

            topMargin += idy * 2;
            DrawDivider(g, ref topMargin);


            topMargin = GR.Bottom;
            if (bBottomDivider)
            {
                DrawDivider(g, ref topMargin);
            }
            // Draw plot
            DrawPlot(g);
            Br.Dispose();
            Br2.Dispose(); Br2 = null;
        }
        /// <summary>
        /// Writes GridX+1 time labels in the strip between IGR.Bottom and GR.Bottom, one under each
        /// vertical grid line including both edges.
        /// </summary>
        public void DrawTimeScale(System.Drawing.Graphics g)
		{
			Rectangle OR = IGR;
			OR.Size = new Size(IGR.Width, GR.Bottom - IGR.Bottom);
			OR.Location = new Point(IGR.Left, IGR.Bottom);
			//--------------
			int BY = OR.Top;
			int BX = OR.Left;
			int DX = OR.Width;
			//--------------
			// Iterate
            for (int ii = 0; ii <= GridX; ii++)
			{
                // Label value and position. Example: BegTime 0, SweepTime 300 and GridX 5 give
                // labels 0, 60, 120, 180, 240 and 300, one at each fifth of the width.
                float T = BegTime + (SweepTime * ii) / GridX;
                int x = (int)(BX + (ii * DX) / GridX);
				// Keeps x within the strip.
				if (x < BX) x = BX;
				if (x > (BX + DX)) x = BX + DX;

				string Str = "";

				// Convert the string? sec -> mins:sec?
                if (bTimeScale)
                {
                    // Over a minute the label becomes minutes:seconds, with fractions of a second
                    // dropped and seconds padded to two digits. Example: T 125 becomes "2:05".
                    if ((SweepTime > 60) && bUsualScale)
                    {
                        int Min = (int)T / 60;
                        int Sec = (int)T % 60;
                        string sSec = ":";
                        if (Sec < 10)
                        {
                            sSec += "0";
                        }
                        sSec += Sec.ToString();
                        Str = Min.ToString() + sSec;
                    }
                    else
                    {
                        Str = T.ToString();
                    }
                }
                else
                {
                    Str = T.ToString();
                }

				Str.Trim();

				Size SZ = g.MeasureString(Str, scFont).ToSize();
                int _XXX = x - SZ.Width / 2;
                // The first label starts at the left edge and the last one ends at the right edge,
                // so neither overhangs the plot; the others are centred on their line.
                if (ii == 0)
                {
                    _XXX = x;
                }
                if (ii == GridX)
                {
                    _XXX = x - SZ.Width;
                }
                g.DrawString(Str, scFont, Brushes.Black, _XXX, BY);
			}
		}
		///////////////////// This function draws scales /////////////////////
		public void DrawScale(System.Drawing.Graphics g)
		{
			// Value labels go in the left margin strip between GR.Left and IGR.Left, one per
			// horizontal grid line, including the bottom and top edges.
			Rectangle OR = IGR;
			OR.Size = new Size(IGR.Left - GR.Left, IGR.Height);
			OR.Location = new Point(GR.Left + 1, IGR.Top);
			//-------------
			Size MaxSz = g.MeasureString("9", scFont).ToSize();
			//------------------
			int BY = OR.Top;
			int DY = OR.Height;
			//------------------
			if (GridY > 0)
			{
				for (int ii = 0; ii <= GridY; ii++)
				{
					// Example: Beg 0, Dim 120 and GridY 4 give labels 0, 30, 60, 90 and 120;
					// YScaling places them and clamps them inside IGR.
					float Y = Beg + (ii*Dim)/GridY;
					int y = YScaling(Y, BY, DY, Beg, Dim);
					string Str = Y.ToString();
					Str.Trim();
					Size SZ = g.MeasureString(Str, scFont).ToSize();
					int _YY = y - SZ.Height/2;
					// The bottom label sits above its line and the top one below its line, which
					// keeps both within the plot height.
					if (ii == 0) _YY = y - SZ.Height;
					if (ii == GridY) _YY = y;
					// Labels are right-aligned one digit width short of IGR.Left.
					g.DrawString(Str, scFont, Brushes.Black, OR.Right - SZ.Width - MaxSz.Width, _YY);
				}
			}
		}
		///////////////////// This function calculates Y /////////////////////
		int YScaling(float Val, int BY, int DY, float Beg, float Gain)
		{
			// Linear map with Beg on the bottom edge BY+DY and Beg+Gain on the top BY, clamped to
			// the range BY+2 to BY+DY-1 so points stay off the frame. Example: BY 100, DY 200, Beg
			// 0, Gain 50: Val 25 gives 200; Val 60 would give 60 and is clamped to 102.
			int y = (int)(BY + DY - (Val-Beg)*DY/Gain);
			if (y > BY + DY - 1)
				y = BY + DY - 1;
			if (y < BY+2)
				y = BY+2;
			return y;
		}
		float YScalingD(float Val, int DY, float Beg, float Gain)
		{
			// Height in pixels of Val above Beg, with no offset and no clamping; the stacked
			// diagram adds these heights up itself. Example: DY 200, Beg 0, Gain 100 and Val 30
			// give 60.
			return ((Val-Beg)*DY/Gain);
		}
		///////////////////// This function calculates X /////////////////////
		int XScaling(float Val, int BX, int DX, float Beg, float Wnd)
		{
			// Linear map of Val from Beg..Beg+Wnd onto BX..BX+DX, clamped to that range, so values
			// outside the window land on an edge rather than being dropped. Example: BX 50, DX
			// 400, Beg 0, Wnd 200 and Val 50 give 150.
			int x = (int)(BX + (Val-Beg)*DX/Wnd);
			if (x > BX + DX)
				x = BX + DX;
			if (x < BX)
				x = BX;
			return x;
		}

        // Long plot
        public void DrawGraphPlot(Graphics g, int Max, int Max2)
        {
            // Stores the plot geometry in the shared fields; DrawEvents, called at the end, reads
            // BX, BY and DY from them.
            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            // Band background: either the time-varying BandArr or four fixed horizontal bands.
            // Both need SetBandScale to have run.
            if (bBandScale)
            {
                if (_bTrendBackground)
                {
                    // The trend bands are drawn one pixel inside the frame on every side.
                    BandArr.Draw(g, 
                        BegTime, SweepTime, 
                        BX + 1, BY + 1, (int)DX - 2, (int)DY - 2, 
                        Beg, Dim, 
                        brSuper, brHigh, brMed, brLow);
                }
                else
                {
                    // Band edges come from the clamped YScaling, so a threshold outside the scale
                    // sticks to the top or bottom and the band beyond it shrinks to a sliver or
                    // nothing.
                    int YHigh = YScaling(High, BY, (int)DY, Beg, Dim);
                    int YMed = YScaling(Medium, BY, (int)DY, Beg, Dim);
                    int YLow = YScaling(Low, BY, (int)DY, Beg, Dim);
                    // Top to bottom: above High, High to Medium, Medium to Low, and below Low,
                    // which reaches the bottom edge of IGR.
                    g.FillRectangle(brSuper, BX, BY, DX, YHigh - BY);
                    g.FillRectangle(brHigh, BX, YHigh, DX, YMed - YHigh);
                    g.FillRectangle(brMed, BX, YMed, DX, YLow - YMed);
                    g.FillRectangle(brLow, BX, YLow, DX, BY + DY - YLow);
                }
            }
            // Max is the number of x steps across the plot, so DX becomes the spacing between
            // points; with Max 2 or less, DX stays the full width. Example: width 600 and Max 300
            // give 2 px per point.
            if (Max > 2)
            {
                DX *= (1.0f / (float)Max);
            }
            int Count = Arr.Count;

            if (Count >= 1)
            {
                System.Drawing.Point[] P = new System.Drawing.Point[Count];
                int NPoint = 0;
                for (int ii = 0; ii < Count; ii++)
                {
                    // Elements must be boxed floats; any other entry throws here.
                    float Val = (float)Arr[ii];
                    int y = YScaling(Val, BY, (int)DY, Beg, Dim);
                    int x = (int)(BX + ii * DX);

                    // With bIgnoreFirstZero set, negative values are dropped rather than plotted.
                    // Later points keep their index-based x, so the gap is bridged by one straight
                    // segment.
                    if ((!bIgnoreFirstZero) || (Val >= 0))
                    {
                        P[NPoint].X = x;
                        P[NPoint].Y = y;
                        NPoint++;
                    }
                }

                if (NPoint < 2)
                {
                    // DrawLines needs two points at least; one point makes no line.
                }
                else if (NPoint != P.GetLongLength(0))
                {
                    // Some points were dropped, so the filled part is copied into an array of
                    // exact length, because DrawLines draws every element of the array it
                    // receives.
                    System.Drawing.Point[] P2 = new System.Drawing.Point[NPoint];
                    for (int ii = 0; ii < NPoint; ii++)
                    {
                        P2[ii] = P[ii];
                    }
                    g.DrawLines(Pens.Black, P2);
                    // On a band background, a white copy shifted one pixel up and left is drawn
                    // over the black line, which gives a two-tone curve over the coloured bands.
                    if (bBandScale)
                    {
                        for (int ii = 0; ii < NPoint; ii++)
                        {
                            P2[ii].X -= 1;
                            P2[ii].Y -= 1;
                        }
                        g.DrawLines(Pens.White, P2);
                    }
                    P2 = null;
                }
                else
                {
                    g.DrawLines(Pens.Black, P);
                    if (bBandScale)
                    {
                        for (int ii = 0; ii < Count; ii++)
                        {
                            P[ii].X -= 1;
                            P[ii].Y -= 1;
                        }
                        g.DrawLines(Pens.White, P);
                    }
                }
                P = null;
                // The second series is drawn only when Add2 was used and Arr has points. It needs
                // more than two values and a positive step count Max2, is scaled with Beg2 and
                // Dim2 on one pixel less height, and has no points skipped.
                if (bDouble)
                {
                    Count = Arr2.Count;

                    if ((Count > 2) && (Max2 > 0))
                    {
                        // DX is overwritten with the second series' spacing and keeps that value
                        // after the method returns.
                        DX = IGR.Width * (1.0f / (float)Max2);
                        System.Drawing.Point[] P2 = new System.Drawing.Point[Count];
                        int CrossCount = 0;
                        for (int ii = 0; ii < Count; ii++)
                        {
                            float Val = (float)Arr2[ii];
                            int y = YScaling(Val, BY, (int)DY - 1, Beg2, Dim2);
                            int x = (int)(BX + (float)ii * DX);
                            P2[CrossCount].X = x;
                            P2[CrossCount].Y = y;
                            CrossCount++;
                        }
                        g.DrawLines(Pens.Green, P2);
                        P2 = null;
                    }
                }

            }
            // Events are drawn last, over the curves, using the geometry set at the top of this
            // method.
            if (bEvents)
                DrawEvents(g);
		}

        /// <summary>
        /// Draws Arr as a spectrum of equal-width bins across IGR. Bins from LB to HB are green and
        /// the rest coral; the LB and HB bins are split at their centre, so the colour change falls
        /// mid-bin. SpectrCurve chooses between smoothed filled shapes and separate bars.
        /// </summary>
        public void DrawSpectrPlot(Graphics g, int LB, int HB)
        {
            BY = IGR.Top;
            int BY0 = BY;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            // One bin per value, so DX becomes the bin width. Example: width 500 and 50 values
            // give 10 px bins.
            if (Arr.Count > 2)
            {
                DX *= (1.0f / (float)(Arr.Count));
            }

            int Count = Arr.Count;

            if (Count >= 2)
            {
                int LastPointNumber9 = 1;

                // Curve mode takes two passes: the first fills and outlines every bin, and the
                // second repeats the outlines so that none stays covered by a neighbouring fill.
                if (SpectrCurve)
                    LastPointNumber9 = 2;

                for (int Last9 = 0; Last9 < LastPointNumber9; Last9++)
                {
                    for (int ii = 0; ii < Count; ii++)
                    {
                        float Val = (float)Arr[ii];
                        float ValL = 0;
                        float ValR = 0;
                        // Neighbours missing at the two ends count as value 0.
                        if (ii > 0)
                            ValL = (float)Arr[ii - 1];
                        if (ii < Count - 1)
                            ValR = (float)Arr[ii + 1];

                        int y = YScaling(Val, BY, (int)DY, Beg, Dim);
                        int yy = YScaling(ValL, BY, (int)DY, Beg, Dim);
                        int yyy = YScaling(ValR, BY, (int)DY, Beg, Dim);

                        if (SpectrCurve)
                        {
                            int x = (int)(BX + ii * DX);
                            int xx = (int)(BX + ii * DX + DX);
                            int xoo = (int)(BX + ii * DX + DX / 2);
                            // Each bin is a five-point shape: the left edge at the mean of this
                            // bin's and the left neighbour's pixel rows, the peak at the centre,
                            // the right edge at the mean with the right neighbour, closed along
                            // the bottom. Adjacent bins share edge heights, so they meet without
                            // steps. Example: rows 80, 60 and 100 for bins 0 to 2 give bin 1 edges
                            // at 70 and 80 with its peak at 60.
                            System.Drawing.Point[] P = new System.Drawing.Point[5];
                            System.Drawing.Point[] P2 = new System.Drawing.Point[3];
                            P[0].X = x;
                            P[0].Y = (yy + y) / 2;
                            P[1].X = xoo;
                            P[1].Y = y;
                            P[2].X = xx;
                            P[2].Y = (y + yyy) / 2;
                            P[3].X = xx;
                            P[3].Y = (int)(BY0 + DY);
                            P[4].X = x;
                            P[4].Y = (int)(BY0 + DY);
                            if (Last9 == 0)
                            {
                                if ((ii < LB) || (ii > HB))
                                {
                                    g.FillPolygon(Brushes.Coral, P);
                                }
                                else if (ii == LB)
                                {
                                    // The LB bin is filled as two halves split at its centre
                                    // point: coral on the left, green on the right.
                                    System.Drawing.Point[] P11 = new System.Drawing.Point[4];
                                    P11[0].X = x;
                                    P11[0].Y = (yy + y) / 2;
                                    P11[1].X = xoo;
                                    P11[1].Y = y;
                                    P11[2].X = xx;
                                    P11[2].Y = (int)(BY0 + DY);
                                    P11[3].X = x;
                                    P11[3].Y = (int)(BY0 + DY);
                                    g.FillPolygon(Brushes.Coral, P11);
                                    P11[0].X = xoo;
                                    P11[0].Y = y;
                                    P11[1].X = xx;
                                    P11[1].Y = (y + yyy) / 2;
                                    P11[2].X = xx;
                                    P11[2].Y = (int)(BY0 + DY);
                                    P11[3].X = xoo;
                                    P11[3].Y = (int)(BY0 + DY);
                                    g.FillPolygon(Brushes.LightGreen, P11);
                                    P11 = null;
                                }
                                else if (ii == HB)
                                {
                                    // The HB bin mirrors this: green on the left half, coral on
                                    // the right.
                                    System.Drawing.Point[] P22 = new System.Drawing.Point[4];
                                    P22[0].X = x;
                                    P22[0].Y = (yy + y) / 2;
                                    P22[1].X = xoo;
                                    P22[1].Y = y;
                                    P22[2].X = xx;
                                    P22[2].Y = (int)(BY0 + DY);
                                    P22[3].X = x;
                                    P22[3].Y = (int)(BY0 + DY);
                                    g.FillPolygon(Brushes.LightGreen, P22);
                                    P22[0].X = xoo;
                                    P22[0].Y = y;
                                    P22[1].X = xx;
                                    P22[1].Y = (y + yyy) / 2;
                                    P22[2].X = xx;
                                    P22[2].Y = (int)(BY0 + DY);
                                    P22[3].X = xoo;
                                    P22[3].Y = (int)(BY0 + DY);
                                    g.FillPolygon(Brushes.Coral, P22);
                                    P22 = null;
                                }
                                else
                                {
                                    g.FillPolygon(Brushes.LightGreen, P);
                                }
                            }
                            P2[0].X = x;
                            P2[0].Y = (yy + y) / 2;
                            P2[1].X = xoo;
                            P2[1].Y = y;
                            P2[2].X = xx;
                            P2[2].Y = (y + yyy) / 2;
                            // Outline colours follow the same split as the fills: dark red outside
                            // the range, dark green inside, with the LB and HB bins changing
                            // colour at their peak.
                            if ((ii < LB) || (ii > HB))
                            {
                                g.DrawLines(Pens.DarkRed, P2);
                            }
                            else if (ii == LB)
                            {
                                g.DrawLine(Pens.DarkRed, P2[0], P2[1]);
                                g.DrawLine(Pens.DarkGreen, P2[1], P2[2]);
                            }
                            else if (ii == HB)
                            {
                                g.DrawLine(Pens.DarkGreen, P2[0], P2[1]);
                                g.DrawLine(Pens.DarkRed, P2[1], P2[2]);
                            }
                            else
                            {
                                g.DrawLines(Pens.DarkGreen, P2);
                            }
                            P = null;
                            P2 = null;
                        }
                        else
                        {
                            // Bar mode: each bar is inset DX/6 on both sides, but by no more than
                            // 2 px, which leaves a gap between bars. Example: DX 9 gives 1.5 px
                            // insets, and DX 30 gives 2 px.
                            float _DX = DX / 6;
                            if (_DX > 2)
                                _DX = 2;
                            int x = (int)(BX + ii * DX + _DX);
                            int xx = (int)(BX + ii * DX + DX - _DX);
                            if ((ii < LB) || (ii > HB))
                            {
                                // Bars rise from the bottom edge of IGR up to the value row.
                                g.FillRectangle(Brushes.Coral, x, y, xx - x + 1, DY + BY - y);
                            }
                            else
                            {
                                g.FillRectangle(Brushes.LightGreen, x, y, xx - x + 1, DY + BY - y);
                            }
                            g.DrawRectangle(Pens.Black, x, y, xx - x + 1, DY + BY - y);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws a series of spectra from Spectr as slices receding diagonally, clipped to IGR; the
        /// LB and HB colouring matches DrawSpectrPlot.
        /// </summary>
        public void DrawSpectr3D(Graphics g, Object3D Spectr, int LB, int HB)
        {
            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            int IGRWidth = IGR.Width;
            Rectangle RR = new Rectangle(BX, BY, IGRWidth, (int)DY);
            g.SetClip(RR);

            try
            {
                DX = IGRWidth;
                // Here the bin width divides the width by N-1 steps for N values, unlike the N
                // steps of the 2D plot; the test avoids dividing by zero when there is a single
                // value.
                if ((Spectr.Length(0) - 1) >= 1)
                    DX *= (1.0f / (float)(Spectr.Length(0) - 1));

                if (Spectr != null)
                {
                    int N = Spectr.Length(0);
                    int N2 = Spectr.Size;

                    if ((N >= 2) && (N2 > 0))
                    {
                        // Slices are drawn from the deepest (dx = N2) to the front (dx = 0), so
                        // nearer slices are painted over farther ones.
                        for (int dx = N2; dx >= 0; dx--)
                        {
                            int X = BX;
                            int Y = BY;

                            // Slice dx is shifted right and up by its share of the full depth
                            // offset. yy becomes the slice's top, and values are scaled against
                            // yy, so each slice's baseline is yy + DY.
                            int xx = X + Get3DX((float)dx / (float)N2, IGRWidth);
                            int yy = Y - Get3DY((float)dx / (float)N2, IGRWidth);
                            int NN = 1;
                            if (SpectrCurve)
                                NN = 2;

                            // In curve mode the first pass only fills and the second only
                            // outlines, so all outlines of a slice end up over all of its fills.
                            for (int LastNN = 0; LastNN < NN; LastNN++)
                            {
                                for (int ii = 0; ii < N; ii++)
                                {
                                    // Neighbour values for the averaged bin edges, as in
                                    // DrawSpectrPlot.
                                    float ValMM = Spectr.GetVal(dx, ii - 1);
                                    float ValPP = Spectr.GetVal(dx, ii + 1);

                                    float Val = Spectr.GetVal(dx, ii);

                                    int y = YScaling(Val, yy, (int)DY, Beg, Dim);
                                    int yyy = YScaling(ValMM, yy, (int)DY, Beg, Dim);
                                    int yyyy = YScaling(ValPP, yy, (int)DY, Beg, Dim);
                                    if (SpectrCurve)
                                    {
                                        int x3 = (int)(xx + ii * DX);
                                        int x3p = (int)(xx + (ii) * DX + DX);
                                        int x3o = (int)(xx + (ii) * DX + DX / 2);
                                        System.Drawing.Point[] P = new System.Drawing.Point[5];
                                        System.Drawing.Point[] P2 = new System.Drawing.Point[3];
                                        P[0].X = x3;
                                        P[0].Y = (yyy + y) / 2;
                                        P[1].X = x3o;
                                        P[1].Y = y;
                                        P[2].X = x3p;
                                        P[2].Y = (y + yyyy) / 2;
                                        P[3].X = x3p;
                                        P[3].Y = (int)(yy + DY);
                                        P[4].X = x3;
                                        P[4].Y = (int)(yy + DY);
                                        if (LastNN == 0)
                                        {
                                            if ((ii < LB) || (ii > HB))
                                            {
                                                g.FillPolygon(Brushes.Coral, P);
                                            }
                                            else if (ii == LB)
                                            {
                                                System.Drawing.Point[] P11 = new System.Drawing.Point[4];
                                                P11[0].X = x3;
                                                P11[0].Y = (yyy + y) / 2;
                                                P11[1].X = x3o;
                                                P11[1].Y = y;
                                                P11[2].X = x3p;
                                                P11[2].Y = (int)(yy + DY);
                                                P11[3].X = x3;
                                                P11[3].Y = (int)(yy + DY);
                                                g.FillPolygon(Brushes.Coral, P11);
                                                P11[0].X = x3o;
                                                P11[0].Y = y;
                                                P11[1].X = x3p;
                                                P11[1].Y = (y + yyyy) / 2;
                                                P11[2].X = x3p;
                                                P11[2].Y = (int)(yy + DY);
                                                P11[3].X = x3o;
                                                P11[3].Y = (int)(yy + DY);
                                                g.FillPolygon(Brushes.LightGreen, P11);
                                                P11 = null;
                                            }
                                            else if (ii == HB)
                                            {
                                                System.Drawing.Point[] P22 = new System.Drawing.Point[4];
                                                P22[0].X = x3;
                                                P22[0].Y = (yyy + y) / 2;
                                                P22[1].X = x3o;
                                                P22[1].Y = y;
                                                P22[2].X = x3p;
                                                P22[2].Y = (int)(yy + DY);
                                                P22[3].X = x3;
                                                P22[3].Y = (int)(yy + DY);
                                                g.FillPolygon(Brushes.LightGreen, P22);
                                                P22[0].X = x3o;
                                                P22[0].Y = y;
                                                P22[1].X = x3p;
                                                P22[1].Y = (y + yyyy) / 2;
                                                P22[2].X = x3p;
                                                P22[2].Y = (int)(yy + DY);
                                                P22[3].X = x3o;
                                                P22[3].Y = (int)(yy + DY);
                                                g.FillPolygon(Brushes.Coral, P22);
                                                P22 = null;
                                            }
                                            else
                                            {
                                                g.FillPolygon(Brushes.LightGreen, P);
                                            }
                                        }
                                        else
                                        {
                                            P2[0].X = x3;
                                            P2[0].Y = (yyy + y) / 2;
                                            P2[1].X = x3o;
                                            P2[1].Y = y;
                                            P2[2].X = x3p;
                                            P2[2].Y = (y + yyyy) / 2;
                                            if ((ii < LB) || (ii > HB))
                                            {
                                                g.DrawLines(Pens.DarkRed, P2);
                                            }
                                            else if (ii == LB)
                                            {
                                                g.DrawLine(Pens.DarkRed, P2[0], P2[1]);
                                                g.DrawLine(Pens.DarkGreen, P2[1], P2[2]);
                                            }
                                            else if (ii == HB)
                                            {
                                                g.DrawLine(Pens.DarkGreen, P2[0], P2[1]);
                                                g.DrawLine(Pens.DarkRed, P2[1], P2[2]);
                                            }
                                            else
                                            {
                                                g.DrawLines(Pens.DarkGreen, P2);
                                            }
                                        }
                                        P = null;
                                        P2 = null;
                                    }
                                    else
                                    {
                                        // Bar mode uses the same inset rule as the 2D bars, here
                                        // measured from the slice's shifted origin xx.
                                        float _DX = DX / 6;
                                        if (_DX > 2)
                                            _DX = 2;
                                        int x3 = (int)(xx + ii * DX + _DX);
                                        int x3p = (int)(xx + ii * DX + DX - _DX);
                                        if ((ii < LB) || (ii > HB))
                                        {
                                            g.FillRectangle(Brushes.Coral, x3, y, x3p - x3 + 1, yy + DY - y);
                                        }
                                        else
                                        {
                                            g.FillRectangle(Brushes.LightGreen, x3, y, x3p - x3 + 1, yy + DY - y);
                                        }
                                        g.DrawRectangle(Pens.Black, x3, y, x3p - x3 + 1, yy + DY - y);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            // Reached after the try block or after any swallowed exception, so the clip set above
            // is removed in both cases and later drawing on g is not clipped.
            g.ResetClip();
        }
        /// <summary>
        /// Moves the pair Y1 &lt;= Y2 back inside BY+1..BY+DY without changing their order. Past
        /// the bottom, Y2 snaps to BY+DY and Y1 is placed Y2-Y1+1 above it, e.g. BY 0, DY 100: (95,
        /// 105) becomes (89, 100). Past the top, Y1 snaps to BY+1 and the gap is kept: (-3, 7)
        /// becomes (1, 11). It is also used for x ranges.
        /// </summary>
        void NORMY(ref int Y1, ref int Y2, int BY, int DY)
        {
            if ((Y1 > (BY + DY - 1)) || (Y2 > (BY + DY - 1)))
            {
                int D = (Y2 - Y1 + 1);
                Y2 = BY + DY;
                Y1 = Y2 - D;
            }
            else if ((Y1 < (BY + 1)) || (Y2 < (BY + 1)))
            {
                int D = (Y2 - Y1);
                Y1 = (BY + 1);
                Y2 = Y1 + D;
            }
        }
        /// <summary>
        /// Simple marker in the inclusive box X1..X2, Y1..Y2: Ptr 0 fills a rectangle, 1 fills an
        /// ellipse, and any other value draws nothing.
        /// </summary>
        public void DrawPtr(Graphics g, SolidBrush Brush, int Ptr, int X1, int X2, int Y1, int Y2)
        {
            switch (Ptr)
            {
                case 0:
                    g.FillRectangle(Brush, X1, Y1, X2 - X1 + 1, Y2 - Y1 + 1);
                    break;
                case 1:
                    g.FillEllipse(Brush, X1, Y1, X2 - X1 + 1, Y2 - Y1 + 1);
                    break;
            }
        }
        /// <summary>
        /// Plots Arr, which must hold boxed floats, as points centred in MaxCount equal slots,
        /// joined by lines in Col and marked with DrawPtr shape Ptr. An empty list returns at once.
        /// </summary>
        public void DrawProgress(Graphics g, int MaxCount, int Ptr, Color Col)
        {
            if (Arr.Count < 1)
                return;

            SolidBrush Br = new SolidBrush(Col);
            Pen Pn = new Pen(Col, 1);
            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            // Slot width. Example: IGR.Width 300 and MaxCount 10 give DX 30 and DDX 7, so markers
            // are 14 px and point 3 is centred at BX+105.
            DX *= (1.0f / (float)MaxCount);

            int DDX = (int)DX / 4;
            int DDY = (int)DX / 4;
            int Count = Arr.Count;
            if (Count >= 1)
            {
                // Pass 0 draws every connecting line and pass 1 every marker, so the markers end
                // up on top of the lines.
                for (int pass = 0; pass < 2; pass++)
                {
                    int XX = 0;
                    int YY = 0;
                    for (int ii = 0; ii < Count; ii++)
                    {
                        float Val = (float)Arr[ii];

                        int y = YScaling(Val, BY, (int)DY, Beg, Dim);
                        int x1 = (int)(BX + ii * DX + DX / 2 - DDX);
                        // x2 is the slot centre, shared by the line ends and the markers.
                        int x2 = (int)(BX + ii * DX + DX / 2);
                        int x2p = x1 + DDX * 2;
                        NORMY(ref x1, ref x2p, BX, IGR.Width);
                        int y1 = y - DDY;
                        int y2 = y1 + DDY * 2;
                        NORMY(ref y1, ref y2, BY, (int)DY);

                        if (pass == 1)
                        {
                            // Passing IGR as the bounds keeps each marker fully inside the plot,
                            // even at the edges.
                            DrawPtr(g, IGR, x2, y, Col, Ptr, Col, DDX * 2);
                        }
                        else
                        {
                            // A line needs the previous point, so the first point only sets XX and
                            // YY.
                            if (ii > 0)
                            {
                                g.DrawLine(Pn, XX, YY, x2, y);
                            }
                        }
                        XX = x2;
                        YY = y;
                    }
                }
            }
            Pn.Dispose(); Pn = null;
            Br.Dispose(); Br = null;
        }

        /// <summary>
        /// Uses the same slot layout as DrawProgress for two series read from tProgress2 entries:
        /// V1 with Col and Ptr, V2 with Col2 and Ptr2, both on the Beg/Dim scale.
        /// </summary>
        public void DrawProgress2(Graphics g, int MaxCount, int Ptr, Color Col, int Ptr2, Color Col2)
        {
            if (Arr.Count < 1)
                return;

            SolidBrush Br = new SolidBrush(Col);
            SolidBrush Br2 = new SolidBrush(Col2);

            Pen Pn = new Pen(Col, 1);
            Pen Pn2 = new Pen(Col2, 1);

            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            DX *= (1.0f / (float)MaxCount);

            int DDX = (int)DX / 4;
            int DDY = (int)DX / 4;

            int Count = Arr.Count;

            if (Count >= 1)
            {
                for (int pass = 0; pass < 2; pass++)
                {
                    int XX = 0;
                    int YY = 0;
                    // The previous point of each series; the two series share the same x.
                    int YY2 = 0;
                    for (int ii = 0; ii < Count; ii++)
                    {
                        float Val = ((tProgress2)Arr[ii]).V1;
                        float Val2 = ((tProgress2)Arr[ii]).V2;

                        int y = YScaling(Val, BY, (int)DY, Beg, Dim);
                        int yyy2 = YScaling(Val2, BY, (int)DY, Beg, Dim);

                        int x1 = (int)(BX + ii * DX + DX / 2 - DDX);
                        int x2 = (int)(BX + ii * DX + DX / 2);
                        int x2p = x1 + DDX * 2;
                        NORMY(ref x1, ref x2p, BX, IGR.Width);
                        int y1 = y - DDY;
                        int y2 = y1 + DDY * 2;
                        NORMY(ref y1, ref y2, BY, (int)DY);
                        if (pass == 1)
                        {
                            DrawPtr(g, IGR, x2, y, Col, Ptr, Col, DDX * 2);
                        }
                        else
                        {
                            if (ii > 0)
                            {
                                g.DrawLine(Pn, XX, YY, x2, y);
                            }
                        }
                        y1 = yyy2 - DDY;
                        y2 = y1 + DDY * 2;
                        NORMY(ref y1, ref y2, BY, (int)DY);
                        if (pass == 1)
                        {
                            DrawPtr(g, IGR, x2, yyy2, Col2, Ptr2, Col2, DDX * 2);
                        }
                        else
                        {
                            if (ii > 0)
                            {
                                g.DrawLine(Pn2, XX, YY2, x2, yyy2);
                            }
                        }
                        XX = x2;
                        YY = y;
                        YY2 = yyy2;
                    }
                }
            }
            Pn2.Dispose(); Pn2 = null;
            Pn.Dispose(); Pn = null;
            Br.Dispose(); Br = null;
            Br2.Dispose(); Br2 = null;
        }

        /// <summary>
        /// Stacked bars, one per tProgressDiagr in Arr across MaxCount slots. From top to bottom:
        /// the remainder 100 - (V1+V2+V3) in Col4, then V3 in Col3, V2 in Col2, and whatever height
        /// is left down to the bottom edge in Col1.
        /// </summary>
        public void DrawProgressDiagram(Graphics g, int MaxCount, Color Col1, Color Col2, Color Col3, Color Col4)
        {
            if (Arr.Count < 1)
                return;
            SolidBrush Brush1 = new SolidBrush(Col1);
            SolidBrush Brush2 = new SolidBrush(Col2);
            SolidBrush Brush3 = new SolidBrush(Col3);
            SolidBrush Brush4 = new SolidBrush(Col4);

            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            // BYY is the bottom edge of IGR, where the last segment ends.
            int BYY = (int)(BY + DY);

            //--------------
            DX *= (1.0f / (float)MaxCount);
            //--------------

            int Count = Arr.Count;

            for (int ii = 0; ii < Count; ii++)
            {
                tProgressDiagr Val = (tProgressDiagr)Arr[ii];

                // Heights are unclamped pixel lengths over DY-2 usable rows. Example: DY 202, Beg
                // 0, Dim 100, V1 20, V2 30 and V3 10 give y4 80, y2 20 and y1 60, and the Col1
                // segment takes the remaining 41 px.
                int y1 = (int)YScalingD(Val.V2, (int)DY - 2, Beg, Dim);
                int y2 = (int)YScalingD(Val.V3, (int)DY - 2, Beg, Dim);
                int y4 = (int)YScalingD(100f - (Val.V3 + Val.V2 + Val.V1), (int)DY - 2, Beg, Dim);

                int X1 = (int)(BX + ii * DX);
                int X2 = (int)(X1 + DX);

                // Keeps the bar within the plot width.
                NORMY(ref X1, ref X2, BX, IGR.Width);

                // Segments stack downward from one pixel below the top edge, each filled and then
                // outlined in black.
                int cy = BY + 1;

                g.FillRectangle(Brush4, X1, cy, X2 - X1 + 1, y4);
                g.DrawRectangle(Pens.Black, X1, cy, X2 - X1 + 1, y4);

                cy = cy + y4;
                g.FillRectangle(Brush3, X1, cy, X2 - X1 + 1, y2);
                g.DrawRectangle(Pens.Black, X1, cy, X2 - X1 + 1, y2);

                cy = cy + y2;
                g.FillRectangle(Brush2, X1, cy, X2 - X1 + 1, y1);
                g.DrawRectangle(Pens.Black, X1, cy, X2 - X1 + 1, y1);

                cy = cy + y1;
                g.FillRectangle(Brush1, X1, cy, X2 - X1 + 1, BYY - cy);
                g.DrawRectangle(Pens.Black, X1, cy, X2 - X1 + 1, BYY - cy);
            }
            Brush1.Dispose(); Brush1 = null;
            Brush2.Dispose(); Brush2 = null;
            Brush3.Dispose(); Brush3 = null;
            Brush4.Dispose(); Brush4 = null;
        }
        /// <summary>
        /// Stacked bars from the tProgressDiagr entries of the list passed in, which hides the Arr
        /// field. Here V1, V2 and V3 are levels on the Beg/Dim scale rather than heights: the top
        /// band runs from the top edge down to V3, then to V2, then to V1, and the rest reaches the
        /// bottom. The bands only stack when V3 &gt;= V2 &gt;= V1.
        /// </summary>
        public void DrawProgressDiagram(Graphics g, int MaxCount, System.Collections.ArrayList Arr, bool bPrint)
        {
            if (Arr.Count < 1)
                return;
            bPrint = true;

            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            int BYY = BY;

            //--------------
            DX *= (1.0f / (float)MaxCount);
            //--------------

            int Count = Arr.Count;

            int PrevX2 = 0;

            for (int ii = 0; ii < Count; ii++)
            {
                tProgressDiagr Val = (tProgressDiagr)Arr[ii];

                int y1 = YScaling(Val.V1, BYY, (int)DY, Beg, Dim);
                int y2 = YScaling(Val.V2, BYY, (int)DY, Beg, Dim);
                int y3 = YScaling(Val.V3, BYY, (int)DY, Beg, Dim);

                // Bars touch without gaps: each one starts where the previous top band ended, and
                // the last is stretched to IGR.Right-1 so that rounding of DX leaves no strip on
                // the right.
                int X1 = (int)(BX + ii * DX);
                int X2 = (int)(X1 + DX);
                if (ii == (Count - 1))
                    X2 = IGR.Right - 1;

                if (ii > 0)
                {
                    X1 = PrevX2;
                }

                NORMY(ref X1, ref X2, BX, IGR.Width);

                // The top band runs from one pixel below the top edge down to the V3 row.
                Rectangle OR1 = new Rectangle(X1, BYY + 1, X2 - X1 + 1, System.Math.Abs(y3 - BYY + 1));

                if (!bPrint)
                    g.FillRectangle(Brushes.White, OR1);
                if (!bPrint)
                    g.FillRectangle(brSuper, OR1);
                else
                    g.FillRectangle(brSuperP, OR1);
                if (!bPrint)
                    g.DrawRectangle(pnSuper, OR1);

                // Each band starts one pixel below the previous band's bottom, and its height
                // reaches just past its own level row.
                Rectangle OR2 = new Rectangle(X1, OR1.Bottom + 1, X2 - X1 + 1, y2 - OR1.Bottom + 1 + 1);
                if (!bPrint)
                    g.FillRectangle(Brushes.White, OR2);
                if (!bPrint)
                    g.FillRectangle(brHigh, OR2);
                else
                    g.FillRectangle(brHighP, OR2);
                if (!bPrint)
                    g.DrawRectangle(pnHigh, OR2);

                Rectangle OR3 = new Rectangle(X1, OR2.Bottom + 1, X2 - X1 + 1, y1 - OR2.Bottom + 1 + 1);
                if (!bPrint)
                    g.FillRectangle(Brushes.White, OR3);
                if (!bPrint)
                    g.FillRectangle(brMed, OR3);
                else
                    g.FillRectangle(brMedP, OR3);
                if (!bPrint)
                    g.DrawRectangle(pnMed, OR3);

                // The low band fills the rest, down to the bottom edge of IGR.
                Rectangle OR5 = new Rectangle(X1, OR3.Bottom + 1, X2 - X1 + 1, (int)(BYY + DY - OR3.Bottom - 1));
                if (!bPrint)
                    g.FillRectangle(Brushes.White, OR5);
                if (!bPrint)
                    g.FillRectangle(brLow, OR5);
                else
                    g.FillRectangle(brLowP, OR5);
                if (!bPrint)
                    g.DrawRectangle(pnLow, OR5);

                // OR1.Right equals X2 + 1, which becomes the next bar's start.
                PrevX2 = OR1.Right;

            }
        }
        /// <summary>
        /// Horizontal bar chart: one row per float in Arr, stacked from the bottom up. Each bar
        /// runs from the left edge to the value's x on the Beg/Dim scale and carries its Legend
        /// label. Colours cycle through the four opaque band colours, and at least two values are
        /// needed.
        /// </summary>
        public void DrawDiagramPlot(System.Drawing.Graphics g, bool bPrint)
        {
            if (Arr.Count < 1)
                return;

            BY = IGR.Top;
            BX = IGR.Left;
            DY = IGR.Height;
            DX = IGR.Width;

            SolidBrush Brush1 = new SolidBrush(LowRSAColor);
            SolidBrush Brush2 = new SolidBrush(MedRSAColor);
            SolidBrush Brush3 = new SolidBrush(HighRSAColor);
            SolidBrush Brush4 = new SolidBrush(SuperbRSAColor);

            //--------------
            DY *= (1.0f / (float)Arr.Count);
            //--------------
            int Count = Arr.Count;

            if (Count>=2)
            {
                for (int ii = 0; ii < Count; ii++)
                {

                    float Val = (float)Arr[ii];

                    // Bar length uses the width less one pixel on each side, and out-of-range
                    // values clamp to an edge.
                    int x = XScaling(Val, BX + 1, (int)DX - 2, Beg, Dim);

                    // DY is now the row height, and each bar is inset DY/6 at top and bottom.
                    // Example: IGR height 120 and 3 values give 40 px rows; row 0 spans BY+86 to
                    // BY+113 and row 2 sits at the top.
                    float DDD = DY/6;
                    int BYYY1 = (int)(BY +  IGR.Height - (ii + 1) * DY + DDD);
                    int BYYY2 = (int)(BY +  IGR.Height - (ii + 1) * DY + DY - DDD);
                    // The label rectangle is inset 8 px from both sides of the plot.
                    Rectangle _LR = new Rectangle(BX + 8, BYYY1, (int)DX - 16, (BYYY2 - BYYY1));


                    string Str = "";
                    if (ii < Legend.Count)
                        Str = (string)Legend[ii];

                    // Row 0 uses the low colour, row 1 medium, row 2 high and row 3 superb, then
                    // the cycle repeats.
                    switch (ii % 4)
                    {
                        case 0:
                            g.FillRectangle(Brush1, BX, BYYY1, x-BX+1, (BYYY2-BYYY1)+1);
                            g.DrawRectangle(Pens.Black, BX, BYYY1, x-BX+1, (BYYY2-BYYY1)+1);
                            DrawLeftStr(g, _LR, Str, hFont, brLegend);
                            break;

                        case 1:
                            g.FillRectangle(Brush2, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            g.DrawRectangle(Pens.Black, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            DrawLeftStr(g, _LR, Str, hFont, brLegend);
                            break;

                        case 2:
                            g.FillRectangle(Brush3, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            g.DrawRectangle(Pens.Black, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            DrawLeftStr(g, _LR, Str, hFont, brLegend);
                            break;

                        case 3:
                            g.FillRectangle(Brush4, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            g.DrawRectangle(Pens.Black, BX, BYYY1, x - BX + 1, (BYYY2 - BYYY1) + 1);
                            DrawLeftStr(g, _LR, Str, hFont, brLegend);
                            break;
                    }


                }

            }
            Brush1.Dispose(); Brush1 = null;
            Brush2.Dispose(); Brush2 = null;
            Brush3.Dispose(); Brush3 = null;
            Brush4.Dispose(); Brush4 = null;
        }

        /// <summary>
        /// Rounds Dim so each of the GridY steps becomes a multiple of Base, stepping up once more
        /// even when the step is already aligned. Example: Dim 100, GridY 4, Base 10: step 25
        /// becomes 30 and Dim 120; Dim 37 gives step 9, then 10, and Dim 40. Beg is unchanged, and
        /// a GridY or Base of zero divides by zero.
        /// </summary>
        public void RoundScale(int Base)
		{
			int Tmp = (int)Dim;
			Tmp /= GridY;
			Tmp /= Base;
			Tmp++;
			Tmp *= Base;
			Tmp *= GridY;
			Dim = Tmp;
			//------------
		}
        /// <summary>
        /// Scans a list of boxed floats for its extremes, starting from Max -10000 and Min 10000;
        /// an empty list returns those seeds unchanged, with Max below Min.
        /// </summary>
        public void MinMaxArr(ArrayList ArrL, 
            ref float Min, ref float Max)
        {
            Max = -10000;
            Min = 10000;
            for (int ii = 0; ii < ArrL.Count; ii++)
            {
                float FI = (float)(ArrL[ii]);
                if (FI > Max)
                    Max = FI;
                if (FI < Min)
                    Min = FI;
            }
        }
        /// <summary>
        /// AutoScale for the second series on Beg2 and Dim2, without rounding; it returns false at
        /// once when no Add2 data exists.
        /// </summary>
        public bool AutoScale2()
        {
            if (!bDouble)
                return false;
            float O_D = Dim2;
            float O_B = Beg2;

            float Max = -10000;
            float Min = 10000;
            MinMaxArr(Arr2, ref Min, ref Max);

            if (Max > Min)
            {
                Dim2 = (Max - Min) * 1.2f;
            }
            else
            {
                Dim2 = 10.0f;
            }
            if (bAncor)
                Beg2 = 0;
            else
                Beg2 = Min - Dim2 * 0.1f;

            if ((Dim2 != O_D) || (Beg2 != O_B))
                return true;
            return false;
        }
        /// <summary>
        /// Fits Beg and Dim to Arr: Dim is 1.2 times the range, and Beg lies a tenth of Dim below
        /// the minimum, or at 0 with bAncor. Example: Min 50 and Max 100 give Dim 60 and Beg 44, so
        /// the scale runs to 104. A flat or empty list gets Dim 10; on an empty list Min stays
        /// 10000, so Beg becomes 9999 without bAncor.
        /// </summary>
        public bool AutoScale()
        {
            float O_D = Dim;
            float O_B = Beg;

            float Max = -10000;
            float Min = 10000;
            MinMaxArr(Arr, ref Min, ref Max);

            if (Max > Min)
            {
                Dim = (Max-Min)*1.2f;
            }
            else
            {
                Dim = 10.0f;
            }
            if (bAncor)
                Beg = 0;
            else
                Beg = Min - Dim*0.1f;

            // Returns true when either value differs from the stored one, and only then rounds
            // with RoundScale(10), which widens Dim but not Beg. Example: Dim 60 with GridY 4
            // becomes 80.
            if ((Dim != O_D) || (Beg != O_B))
            {
                RoundScale(10);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Draws marker Type as a ddx-pixel square around (x, y), moved to stay inside OR. 0 is a
        /// filled circle; 1 a filled triangle over the upper half pointing up; 4 the same pointing
        /// down over the lower half; 5 a filled diamond; 2 and 6 outlined triangles pointing up and
        /// down; 3 an outlined square. Types 2 and 3 get shaded inner rings, and other values draw
        /// nothing.
        /// </summary>
        public void DrawPtr(Graphics g, Rectangle OR, int x, int y, Color Col, int Type, Color ColLine, int ddx)
        {
            // Converts the centre into the top-left corner.
            x -= ddx / 2;
            y -= ddx / 2;
            // DY is zero, so the offsets added in types 1, 4 and 5 have no effect.
            int DY = 0;

            int BX = OR.Left;
            int BY = OR.Top;
            int DX = OR.Right - OR.Left;
            int _DY = OR.Bottom - OR.Top;

            // Clamps the square inside OR, with a one-pixel margin at the left and top.
            if ((x + ddx) > (BX + DX))
                x = (BX + DX - ddx);
            if (x < (BX + 1))
                x = BX + 1;
            if ((y + ddx) > (BY + _DY))
                y = (BY + _DY - ddx);
            if (y < (BY + 1))
                y = BY + 1;

            SolidBrush Br = new SolidBrush(Col);

            Pen Pn2 = new Pen(ColLine);

            int x_ = x;
            int xx_ = x + ddx;
            int y_ = y;
            int yy_ = y + ddx;

            switch (Type)
            {
                case 0:
                    g.FillEllipse(Br, x_, y_, ddx, ddx);
                    break;
                case 1:
                    {
                        System.Drawing.Point[] P = new System.Drawing.Point[4];
                        P[0].X = x_;
                        P[0].Y = (yy_ + y_) / 2 + DY;
                        P[1].X = (xx_ + x_) / 2;
                        P[1].Y = y_ + DY;
                        P[2].X = xx_;
                        P[2].Y = (yy_ + y_) / 2 + DY;
                        P[3].X = P[0].X;
                        P[3].Y = P[0].Y;
                        g.FillPolygon(Br, P);
                        g.DrawPolygon(Pn2, P);
                        break;
                    }
                case 2:
                case 6:
                    {
                        // The ring count is a quarter of the marker size; type 6 sets it to zero,
                        // so only its outline is drawn.
                        int z = ddx / 4;

                        System.Drawing.Point[] P = new System.Drawing.Point[3];
                        if (Type == 6)
                        {
                            z = 0;
                            P[0].X = x_;
                            P[0].Y = y_;
                            P[1].X = xx_;
                            P[1].Y = y_;
                            P[2].X = (x_ + xx_) / 2;
                            P[2].Y = (yy_);
                        }
                        else
                        {
                            P[0].X = x_;
                            P[0].Y = yy_;
                            P[1].X = xx_;
                            P[1].Y = yy_;
                            P[2].X = (x_ + xx_) / 2;
                            P[2].Y = y_;
                        }
                        g.DrawPolygon(Pn2, P);


                        float max = 10;
                        for (int jj = 0; jj < 3; jj++)
                        {
                            int dx = ddx;
                            int x3 = x;
                            int y3 = y;

                            Color C1 = Color.FromArgb(64, 64, 64);
                            Color C1_ = Col;
                            Color C3_ = Color.FromArgb(255, 255, 255);
                            Color C2_ = Col;

                            // Each ring is inset one pixel and is two pixels smaller than the ring
                            // outside it.
                            dx-= 2;
                            x3++;
                            y3++;
                            for (int ii = 0; ii < z; ii++)
                            {
                                int _xx = x3;
                                int xx = x3 + dx;
                                int _yy = y3;
                                int yy = y3 + dx;

                                int R = 0;
                                int G = 0;
                                int B = 0;

                                float ind = (float)System.Math.Sqrt(ii * ii);
                                float outer = (float)System.Math.Sqrt(z * z * max);
                                ColorSet2((int)outer, (int)ind, ref B, ref R, ref G);

                                int _R = C1.B * R / 255;
                                int _G = C1.G * R / 255;
                                int _B = C1.R * R / 255;

                                // Grey shades taken from the blue channel of Col: the dark ramp
                                // runs from 64 toward Col.B and the light ramp from 255 down
                                // toward Col.B as ii grows. Example: Col.B 200, z 4, ring 2 gives
                                // dark 132 and light 228.
                                _R = C1.B + (C1_.B - C1.B) * ii / z;
                                _G = _R;
                                _B = _R;

                                if (_R < 0)
                                    _R = 0;
                                if (_G < 0)
                                    _G = 0;
                                if (_B < 0)
                                    _B = 0;
                                if (_R > 255)
                                    _R = 255;
                                if (_G > 255)
                                    _G = 255;
                                if (_B > 255)
                                    _B = 255;
                                Color _Col1 = Color.FromArgb(_B, _G, _R);

                                _R = C3_.B - (C3_.B - C2_.B) * ii / z;
                                _G = _R;
                                _B = _R;
                                if (_R < 0)
                                    _R = 0;
                                if (_G < 0)
                                    _G = 0;
                                if (_B < 0)
                                    _B = 0;
                                if (_R > 255)
                                    _R = 255;
                                if (_G > 255)
                                    _G = 255;
                                if (_B > 255)
                                    _B = 255;
                                Color _Col2 = Color.FromArgb(_B, _G, _R);

                                Pen Pn = new Pen(_Col1);
                                Pen Pn2_ = new Pen(_Col2);

                                System.Drawing.Point[] _P = new System.Drawing.Point[3];
                                if (Type == 6)
                                {
                                    _P[0].X = _xx;
                                    _P[0].Y = _yy;
                                    _P[1].X = xx;
                                    _P[1].Y = _yy;
                                    _P[2].X = (_xx + xx) / 2;
                                    _P[2].Y = (yy);
                                    g.DrawLine(Pn2_, _P[1].X, _P[1].Y, _P[0].X, _P[0].Y);
                                    g.DrawLine(Pn2_, _P[0].X, _P[0].Y, _P[2].X, _P[2].Y);
                                    g.DrawLine(Pn, _P[2].X, _P[2].Y, _P[1].X, _P[1].Y);
                                }
                                else
                                {
                                    // Up-triangle ring: base and right side in the dark shade,
                                    // left side in the light one, giving a bevelled look.
                                    _P[0].X = _xx;
                                    _P[0].Y = yy;
                                    _P[1].X = xx;
                                    _P[1].Y = yy;
                                    _P[2].X = (_xx + xx) / 2;
                                    _P[2].Y = _yy;
                                    g.DrawLine(Pn, _P[0].X, _P[0].Y, _P[1].X, _P[1].Y);
                                    g.DrawLine(Pn, _P[1].X, _P[1].Y, _P[2].X, _P[2].Y);
                                    g.DrawLine(Pn2_, _P[2].X, _P[2].Y, _P[0].X, _P[0].Y);
                                }
                                Pn.Dispose(); Pn = null;
                                Pn2_.Dispose(); Pn2_ = null;
                                dx -= 2;
                                x3++;
                                y3++;
                            }
                        }
                    }
                    break;
                case 3:
                    {
                        System.Drawing.Point[] P = new System.Drawing.Point[4];
                        // The square draws one ring per eighth of its size. Example: ddx 16 gives
                        // 2 rings.
                        int z = ddx / 8;
                        P[0].X = x_;
                        P[0].Y = yy_;
                        P[1].X = xx_;
                        P[1].Y = yy_;
                        P[2].X = xx_;
                        P[2].Y = y_;
                        P[3].X = x_;
                        P[3].Y = y_;
                        g.DrawPolygon(Pn2, P);

                        float max = 10;

                        for (int jj = 0; jj < 3; jj++)
                        {
                            int dx = ddx;
                            int x3 = x;
                            int y3 = y;

                            Color C1 = Color.FromArgb(64, 64, 64);
                            Color C1_ = Col;
                            Color C3_ = Color.FromArgb(255, 255, 255);
                            Color C2_ = Col;

                            dx -= 2;
                            x3++;
                            y3++;
                            for (int ii = 0; ii < z; ii++)
                            {
                                int _xx = x3;
                                int xx = x3 + dx;
                                int _yy = y3;
                                int yy = y3 + dx;

                                int R = 0;
                                int G = 0;
                                int B = 0;

                                float ind = (float)System.Math.Sqrt(ii * ii);
                                float outer = (float)System.Math.Sqrt(z * z * max);
                                ColorSet2((int)outer, (int)ind, ref B, ref R, ref G);

                                int _R = C1.B * R / 255;
                                int _G = C1.G * R / 255;
                                int _B = C1.R * R / 255;

                                _R = C1.B + (C1_.B - C1.B) * ii / z;
                                _G = _R;
                                _B = _R;

                                if (_R < 0)
                                    _R = 0;
                                if (_G < 0)
                                    _G = 0;
                                if (_B < 0)
                                    _B = 0;
                                if (_R > 255)
                                    _R = 255;
                                if (_G > 255)
                                    _G = 255;
                                if (_B > 255)
                                    _B = 255;
                                Color _Col1 = Color.FromArgb(_B, _G, _R);

                                _R = C3_.B - (C3_.B - C2_.B) * ii / z;
                                _G = _R;
                                _B = _R;
                                if (_R < 0)
                                    _R = 0;
                                if (_G < 0)
                                    _G = 0;
                                if (_B < 0)
                                    _B = 0;
                                if (_R > 255)
                                    _R = 255;
                                if (_G > 255)
                                    _G = 255;
                                if (_B > 255)
                                    _B = 255;
                                Color _Col2 = Color.FromArgb(_B, _G, _R);

                                Pen Pn = new Pen(_Col1);
                                Pen Pn2_ = new Pen(_Col2);

                                System.Drawing.Point[] _P = new System.Drawing.Point[4];
                                _P[0].X = _xx;
                                _P[0].Y = yy;
                                _P[1].X = xx;
                                _P[1].Y = yy;
                                _P[2].X = xx;
                                _P[2].Y = (_yy);
                                _P[3].X = (_xx);
                                _P[3].Y = (_yy);
                                // Bottom and right edges are dark, and the top and left edges
                                // light.
                                g.DrawLine(Pn, _P[0].X, _P[0].Y, _P[1].X, _P[1].Y);
                                g.DrawLine(Pn, _P[1].X, _P[1].Y, _P[2].X, _P[2].Y);
                                g.DrawLine(Pn2_, _P[2].X, _P[2].Y, _P[3].X, _P[3].Y);
                                g.DrawLine(Pn2_, _P[3].X, _P[3].Y, _P[0].X, _P[0].Y);

                                Pn.Dispose(); Pn = null;
                                Pn2_.Dispose(); Pn2_ = null;
                                dx -= 2;
                                x3++;
                                y3++;
                            }
                        }

                    }
                    break;
                case 4:
                    {
                        System.Drawing.Point[] P = new System.Drawing.Point[4];
                        P[0].X = x_;
                        P[0].Y = (yy_ + y_) / 2 - DY;
                        P[1].X = (xx_ + x_) / 2;
                        P[1].Y = yy_ - DY;
                        P[2].X = xx_;
                        P[2].Y = (yy_ + y_) / 2 - DY;
                        P[3].X = P[0].X;
                        P[3].Y = P[0].Y;
                        g.FillPolygon(Br, P);
                        g.DrawPolygon(Pn2, P);
                        break;
                    }
                case 5:
                    {
                        System.Drawing.Point[] P = new System.Drawing.Point[5];
                        P[0].X = x_;
                        P[0].Y = (yy_ + y_) / 2 + DY;
                        P[1].X = (xx_ + x_) / 2;
                        P[1].Y = y_ + DY;
                        P[2].X = xx_;
                        P[2].Y = (yy_ + y_) / 2 + DY;
                        P[3].X = (xx_ + x_) / 2;
                        P[3].Y = yy_ + DY;
                        P[4].X = P[0].X;
                        P[4].Y = P[0].Y;
                        g.FillPolygon(Br, P);
                        g.DrawPolygon(Pn2, P);
                        break;
                    }
            }
            Br.Dispose(); Br = null;
            Pn2.Dispose(); Pn2 = null;

        }
        /// <summary>
        /// Maps position Ind in 0..Out onto a red-yellow-green ramp, written to the ref parameters
        /// in red, green, blue order. Ind 0 gives pure red, Out-1 and above pure green, and
        /// anything strictly between Out/3 and 2*Out/3 pure yellow. Below Out/2 green rises with
        /// red at 255; above it red falls with green at 255.
        /// </summary>
        public void ColorSet2(int Out, int Ind, ref int RedY, ref int GrnY, ref int BluY)
        {
            int Tr1 = Out / 2;
            int Tr2 = Out / 3;
            int Tr3 = Out * 2 / 3;
            int x = Ind;
            int i = Out;
            if (x == 0)
            {
                RedY = 255; BluY = 0; GrnY = 0;
                return;
            }
            if (x >= (i - 1))
            {
                RedY = 0; BluY = 0; GrnY = 255;
                return;
            }
            if ((x > Tr2) && (x < Tr3))
            {
                RedY = GrnY = 255; BluY = 0;
                return;
            }
            // Example: Out 30 gives Tr1 15, Tr2 10 and Tr3 20. Ind 5 gives k = 256/14 = 18 and
            // green 90, so the colour is (255, 90, 0); Ind 12 is yellow. Small ranges use a fixed
            // step of 128.
            if (x < Tr1)
            {
                int k = 256;
                if (Tr1 - 1 > 2)
                {
                    k /= (Tr1 - 1);
                }
                else
                {
                    k = 128;
                }
                GrnY = k * x;
                if (GrnY > 255)
                    GrnY = 255;
                RedY = 255; BluY = 0;
                return;
            }
            // Upper side: red = k2 * (Out - Ind), capped at 255. Example: Out 30, Ind 25 gives 18
            // * 5 = 90, so the colour is (90, 255, 0).
            int k2 = 256;
            if ((i - Tr1 - 1) > 2)
            {
                k2 /= (i - Tr1 - 1);
            }
            else
            {
                k2 = 128;
            }
            k2 *= (i - x);
            if (k2 >= 256)
                k2 = 255;
            RedY = k2;
            GrnY = 255;
            BluY = 0;

        }
        /// <summary>
        /// Same ramp as ColorSet2, but without the flat yellow middle: below Out/2 green rises, and
        /// from Out/2 on red falls.
        /// </summary>
        public void ColorSet22(int Out, int Ind, ref int RedY, ref int GrnY, ref int BluY)
        {
            int Tr1 = Out / 2;
            int x = Ind;
            int k = 0;

            int i = Out;
            if (x == 0)
            {
                RedY = 255; BluY = 0; GrnY = 0;
                return;
            }
            if (x >= (i - 1))
            {
                RedY = 0; BluY = 0; GrnY = 255;
                return;
            }
            if (x < Tr1)
            {
                k = 256;
                if (Tr1 - 1 > 2)
                {
                    k /= (Tr1 - 1);
                }
                else
                {
                    k = 128;
                }
                GrnY = k * x;
                if (GrnY > 255)
                    GrnY = 255;
                RedY = 255; BluY = 0;
                return;
            }
            else
            {
                int k2 = 256;
                if ((i - Tr1 - 1) > 2)
                {
                    k2 /= (i - Tr1 - 1);
                }
                else
                {
                    k2 = 128;
                }
                k2 *= (i - x);
                if (k2 >= 256)
                    k2 = 255;
                RedY = k2;
                GrnY = 255;
                BluY = 0;
            }
        }
        public void SetTrendBackground()
        {
            // Copies the global flag; it only takes effect in DrawGraphPlot when bBandScale is
            // also set.
            _bTrendBackground = Form1.bAccumulatedScore;
        }
        /// <summary>
        /// When the HRTFiltr setting is on, runs Arr through the session's AvrFilter with HalfWidth
        /// and replaces Arr's contents with the result; otherwise Arr is untouched.
        /// </summary>
        public void Avr(int HalfWidth)
        {
            if (CSH.MainConfig.stSettings.HRTFiltr)
            {
                // ArrayList.ToArray with typeof(float) needs every element to be a boxed float;
                // any other entry makes it throw InvalidCastException.
                float[] FArr = (float[])Arr.ToArray(typeof(float));
                Form1.Current_Session.AvrFilter(ref FArr, HalfWidth);
                Arr.Clear();
                // Uses the returned array's own length, because the filter receives the array by
                // ref and may replace it.
                for (int ii = 0; ii < FArr.GetLongLength(0); ii++)
                {
                    Arr.Add(FArr[ii]);
                }
                FArr = null;
            }
        }
        /// <summary>
        /// Marks each session event inside the sweep window with a dashed vertical line and a boxed
        /// note joined to it by a dashed leader. It relies on BX, BY and DY from the last plot
        /// method, so it runs after one, as in DrawGraphPlot.
        /// </summary>
        public void DrawEvents(Graphics g)
        {
            // Right edge of the rightmost label drawn so far; -1 means none yet.
            int PrevRightX = -1;

            // Bottom of the previous label box, used to stack the next overlapping label beneath
            // it.
            int TYY = BY;
            int TWW = IGR.Width;

            Color EventColor = Color.Black;
            using (Pen PN = new Pen(EventColor, 1))
            {
                using (Brush BR = new SolidBrush(EventColor))
                {
                    // Each event supplies a Time in the same units as BegTime and SweepTime, and a
                    // Note to print.
                    foreach (EventDB.stEvent E in Form1.Current_Session.EventArr)
                    {
                        int x = XScaling(E.Time, BX, TWW, BegTime, SweepTime);
                        // Events outside the sweep window are clamped by XScaling to an edge, so
                        // the start time test and these bounds skip them. The right edge pixel is
                        // excluded, so an event exactly at the end is also skipped.
                        if ((E.Time >= BegTime) && (x >= BX) && (x < (BX + TWW - 1)))
                        {
                            int Y = BY;
                            int dY = 4;
                            int MaxLevel = 0;
                            // Dashes are 4 px long with 4 px gaps, drawn from the top of the plot
                            // while a full dash still fits above the bottom. Example: DY 40 gives
                            // dashes at BY, BY+8, BY+16, BY+24 and BY+32.
                            while (true)
                            {
                                g.DrawLine(PN, x, Y, x, Y + dY);
                                Y += (dY + dY);
                                if ((Y + dY) > (BY + DY))
                                {
                                    break;
                                }
                                MaxLevel++;
                            }

                            string Str = E.Note;
                            int XScaleStart = BX;
                            int XScaleW = TWW;
                            int TSZ3 = 40;
                            int TSZ4 = 10;
                            Size TSZ = g.MeasureString(Str, hFont).ToSize();
                            TSZ3 = TSZ.Width;
                            TSZ4 = TSZ.Height;
                            // Padding below the text is a quarter of the text height, at least 2
                            // px.
                            int TSZ5 = TSZ4 / 4;
                            if (TSZ5 < 2)
                                TSZ5 = 2;

                            // Default label row, 10 px below the top of the plot.
                            int Y22 = BY + 10;

                            // When the box would cross the right edge, the note is shortened with
                            // "..." from its full length downward, keeping the first version that
                            // leaves 24 px spare. If none fits, the note stays whole and the test
                            // below skips the label.
                            if ((x + TSZ3 + 20) >= (XScaleStart + XScaleW))
                            {
                                for (int iii = Str.Length; iii > 1; iii--)
                                {
                                    string Str2 = Str.Substring(0, iii) + "...";
                                    TSZ = g.MeasureString(Str2, hFont).ToSize();
                                    TSZ3 = TSZ.Width;
                                    TSZ4 = TSZ.Height;
                                    if ((x + TSZ3 + 24) < (XScaleStart + XScaleW))
                                    {
                                        Str = Str2;
                                        break;
                                    }
                                }
                            }

                            if ((x + TSZ3 + 24) < (XScaleStart + XScaleW))
                            {
                                //---
                                if (x <= PrevRightX)
                                {
                                    // A label whose event line lies left of an earlier label's
                                    // right edge goes 10 px below the previous box; if that passes
                                    // the plot bottom, it moves to y = 10.
                                    Y22 = TYY + 10;
                                    if ((Y22 + TSZ4 + TSZ5) > (BY + DY))
                                    {
                                        Y22 = 10;
                                    }
                                }
                                //---
                                Rectangle OR2 = new Rectangle(x + 12, Y22, (int)(TSZ3 + 10), (TSZ4 + TSZ5));
                                // The box starts 12 px right of the event line and is 10 px wider
                                // than the text; FShape._GetShape supplies its outline path, which
                                // is disposed after drawing.
                                GraphicsPath GP2 = FShape._GetShape(OR2, true, true, true, true, 2, 2);
                                g.DrawPath(PN, GP2);
                                if (OR2.Right > PrevRightX)
                                    PrevRightX = OR2.Right;

                                // The next overlapping label stacks under this box.
                                TYY = OR2.Bottom;
                                int yy = OR2.Top + OR2.Height / 4;
                                GP2.Dispose(); GP2 = null;
                                yy -= TSZ4 / 2;
                                // The text is nudged up by an eighth of its height for drawing,
                                // and the box is moved back afterwards.
                                OR2.Offset(0, -TSZ4 / 8);

                                DrawLeftStr(g, OR2, Str, hFont, BR);
                                OR2.Offset(0, TSZ4 / 8);

                                yy += TSZ4 / 2;
                                // The leader runs at the box's mid-height from the event line to
                                // the box's left edge in 4 px dashes and ends in a small dot on
                                // the event line.
                                yy = OR2.Top + OR2.Height / 2;
                                int x2 = x;
                                int c = 0;
                                while (true)
                                {
                                    g.DrawLine(PN, x2, yy, x2 + dY, yy);
                                    x2 += (dY + dY);
                                    if ((x2 + dY) > OR2.Left)
                                    {
                                        break;
                                    }
                                    c++;
                                }
                                int hhh = 2;
                                g.FillEllipse(BR, x - hhh, yy - hhh, hhh * 2, hhh * 2);
                                g.DrawEllipse(PN, x - hhh, yy - hhh, hhh * 2, hhh * 2);

                            }
                        }
                    }
                }
            }
        }

	}

}
