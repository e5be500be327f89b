/*
 * Draws one plot panel from a Trend. On each paint, DrawPlot picks a routine by GraphType after an
 * optional texture background. The default kind fills score bands, grid lines and then one or two
 * trend lines, which break where the first-zero rule drops points. The spectrum, diagram and
 * progress kinds instead build a PrintGraph over the client area through GetPrintGraph and hand
 * the drawing to it. The setters (SetTick, SetBandScale, SetScale, AddSecondSignal) only store
 * state for the next paint, while Shift and Tick repaint at once; the edge frame, notice and
 * battery marker go on top of every kind.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace lanvavik
{
    /// <summary>
    /// Plot area of a graph: draws the values of GraphTrend (and GraphTrend2) in the range Beg to
    /// Beg + Gain, as a line, spectrum, band diagram or progress diagram by GraphType. The
    /// spectrum, diagram and progress kinds are drawn with the same routines as the printed
    /// graphs (PrintGraph).
    /// </summary>
    public class GraphSingle : Panel
    {
        /// <summary>
        /// Alpha 128 of 255 gives every band colour about half opacity, so a texture drawn before
        /// the bands stays visible through them.
        /// </summary>
        private static int Alpha = 128;
        public static Color LowRSAColor = Color.FromArgb(Alpha, Color.FromArgb(0xFF, 0x7F, 0x7F));
        public static Color MedRSAColor = Color.FromArgb(Alpha, Color.FromArgb(0xFF, 0x7F, 0x00));
        public static Color HighRSAColor = Color.FromArgb(Alpha, Color.FromArgb(0xFF, 0xFF, 0x7F));
        public static Color SuperbRSAColor = Color.FromArgb(Alpha, Color.FromArgb(0x7F, 0xFF, 0x7F));

        /// <summary>
        /// Static brushes, shared by every GraphSingle; DrawBands fills from the top down with
        /// brSuper, brHigh, brMed and then brLow.
        /// </summary>
        private static SolidBrush brLow = new SolidBrush(LowRSAColor);
        private static SolidBrush brMed = new SolidBrush(MedRSAColor);
        private static SolidBrush brHigh = new SolidBrush(HighRSAColor);
        private static SolidBrush brSuper = new SolidBrush(SuperbRSAColor);

        System.ComponentModel.Container components = null;

        public Trend GraphTrend;
        /// <summary>
        /// Set only by AddSecondSignal, which also turns on bDouble; DrawPlot and Shift touch
        /// GraphTrend2 only while bDouble is true.
        /// </summary>
        public Trend GraphTrend2;
        public bool bDouble;

        /// <summary>
        /// Shown value range: Beg to Beg + Gain; MaxGain and MinGain limit the zoom.
        /// </summary>
        public float Beg = 40;
        /// <summary>
        /// Gain is the span of values, not the top value: Beg 40 and Gain 100 show values from 40
        /// at the bottom to 140 at the top. DrawTrend draws nothing while Gain is 0.
        /// </summary>
        public float Gain = 100;
        public float MaxGain = 100;
        public float MinGain = 10;
        public float MaxTime = 300;
        public float MinTime = 5;

        /// <summary>
        /// TREND_GRAPH has no case of its own in DrawPlot, so it falls to the default branch that
        /// draws bands, grid and lines.
        /// </summary>
        public tGraphType GraphType = tGraphType.TREND_GRAPH;
        public int GridX = 4;
        public int GridY = 4;
        public bool bGrid = true;
        public bool b3dGrid;
        public bool bEdge = true;
        public bool bGetParentBkg = true;
        public bool bMovingScale;
        /// <summary>
        /// With bNodeGraph, DrawPart puts a dot on every point of the line, not only on lone
        /// points.
        /// </summary>
        public bool bNodeGraph;
        public bool bExternalHRT;
        public bool bDrawEvents;
        public bool bSmoothing = true;
        /// <summary>
        /// Pixels kept free above and below the line.
        /// </summary>
        public int SDY = 0;
        public Image Texture;
        public bool bTextureFone;
        public Color Col1 = Color.Blue;
        public bool bLowBattery;

        // Score bands
        public bool bBandScale;
        /// <summary>
        /// Fixed band limits, used whenever the band trend is not the background; SetBandScale
        /// replaces these defaults.
        /// </summary>
        private float Low = 16;
        private float Medium = 32;
        private float High = 48;
        /// <summary>
        /// Set only by SetTrendBackground. When true, DrawBands and GetCurrentZones take the
        /// time-varying levels of BandArr instead of the fixed ones.
        /// </summary>
        private bool _bTrendBackground;
        public BandTrend BandArr = new BandTrend();

        // Spectrum
        public int LB;
        public int HB;
        public Object3D Spectr;

        /// <summary>
        /// With bIgnoreFirstZero, values under ZeroVal in the first IgnoreFirstZeroTime seconds
        /// are not drawn (the score before the engine has one).
        /// </summary>
        public bool bIgnoreFirstZero;
        public float ZeroVal = 0;
        /// <summary>
        /// 3600 * 24 is 86400 seconds, so by default the first-zero rule applies to any point whose
        /// time is under that.
        /// </summary>
        public float IgnoreFirstZeroTime = 3600 * 24;

        public bool bInfo;
        public bool bUpdateInfo;
        private string InfoText = "";

        private ArrayList Legend = new ArrayList();
        private Pen GraphPen = new Pen(Color.Black, 1);
        private Pen GraphPen2 = new Pen(Color.Green, 1);

        // Progress diagrams given by SetTick
        private ArrayList TickArr = new ArrayList();
        /// <summary>
        /// The Tick fields are set only by the SetTick overloads and read only by the two progress
        /// kinds in DrawPlot.
        /// </summary>
        private int TickMax = 50;
        private int TickPtr, TickPtr2;
        private Color TickCol1, TickCol2, TickCol3, TickCol4;

        /// <summary>
        /// Freq is the number of values given per second; the trend first holds 60 seconds.
        /// </summary>
        public GraphSingle(int Freq)
        {
            InitializeComponent();
            // Field initializers run before this body, so the trend starts with Beg 40 and Gain
            // 100 and holds Freq * 60 points, one minute of values.
            GraphTrend = new Trend(Freq * 60, 1, 1, Freq, Beg, Gain, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Name = "GraphSingle";
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        #endregion

        public void AddSecondSignal(int Freq)
        {
            // The second trend starts with the panel's current Beg and Gain. It is drawn with its
            // own Beg and Gain afterwards, so AutoScale on the panel does not rescale it.
            GraphTrend2 = new Trend(Freq * 60, 1, 1, Freq, Beg, Gain, false);
            bDouble = true;
        }

        public void AddLegend(string Str)
        {
            Legend.Add(Str);
        }

        public void SetGraphPen(Color Col, int Width)
        {
            GraphPen = new Pen(Col, Width);
        }

        public void SetGraphPen2(Color Col, int Width)
        {
            GraphPen2 = new Pen(Col, Width);
        }

        /// <summary>
        /// Limits of the value span for the auto scale and zoom.
        /// </summary>
        public void SetScale(float _MaxGain, float _MinGain)
        {
            // The limits go to both the panel and GraphTrend, because AutoScale lets the trend
            // choose the range within them.
            MaxGain = _MaxGain;
            MinGain = _MinGain;
            GraphTrend.MaxGain = _MaxGain;
            GraphTrend.MinGain = _MinGain;
        }

        /// <summary>
        /// Fits the range to the trend's values when its bAutoScale is on; returns true when the
        /// range changed.
        /// </summary>
        public bool AutoScale()
        {
            // Only the primary trend is scaled; Beg and Gain are copied back only when the trend
            // reports a change.
            bool bRet = GraphTrend.AutoScale();
            if (bRet)
            {
                Beg = GraphTrend.Beg;
                Gain = GraphTrend.Gain;
            }
            return bRet;
        }

        public void SetBandScale(float _Low, float _Medium, float _High)
        {
            bBandScale = true;
            Low = _Low;
            Medium = _Medium;
            High = _High;
            bGetParentBkg = true;
        }

        public void SetTrendBackground()
        {
            // Reads the global setting at the time of the call; a later change of
            // Form1.bAccumulatedScore takes effect only after another call.
            _bTrendBackground = Form1.bAccumulatedScore;
        }

        /// <summary>
        /// Band levels at the trend's current time: from the band trend when it is the background,
        /// else the fixed ones. False without band scale.
        /// </summary>
        public bool GetCurrentZones(ref float _Low, ref float _Medium, ref float _High)
        {
            if (!bBandScale)
                return false;
            // When BandArr has no bands for the current time, GetBands returns false and the fixed
            // levels are used instead.
            if (_bTrendBackground && BandArr.GetBands(GraphTrend.TotalTime, ref _Low, ref _Medium, ref _High))
                return true;
            _Low = Low;
            _Medium = Medium;
            _High = High;
            return true;
        }

        /// <summary>
        /// Shows (or hides) a notice over the plot. An empty notice with bUpdateInfo shows the
        /// seconds left until the engine starts its calculation.
        /// </summary>
        public void SetInfo(bool _bInfo, string Str)
        {
            bInfo = _bInfo;
            InfoText = Str;
            // Invalidate only schedules a repaint, unlike Tick, which also forces it at once.
            Invalidate();
        }

        /// <summary>
        /// PROGRESS2_GRAPH: two series of tProgress2 values with markers Ptr and Ptr2.
        /// </summary>
        public void SetTick(tGraphType Type, int Max, int Ptr, Color Col, int Ptr2, Color Col2, ArrayList Arr)
        {
            GraphType = Type;
            TickMax = Max;
            TickPtr = Ptr;
            TickCol1 = Col;
            TickPtr2 = Ptr2;
            TickCol2 = Col2;
            // The list is copied, so adding to or removing from the caller's list later does not
            // change what is drawn; the elements themselves are shared.
            TickArr = new ArrayList(Arr);
        }

        /// <summary>
        /// PROGRESSDIAGR_GRAPH: one stacked column of tProgressDiagr values per session.
        /// </summary>
        public void SetTick(tGraphType Type, int Max, Color C1, Color C2, Color C3, Color C4, ArrayList Arr)
        {
            GraphType = Type;
            TickMax = Max;
            TickCol1 = C1;
            TickCol2 = C2;
            TickCol3 = C3;
            TickCol4 = C4;
            TickArr = new ArrayList(Arr);
        }

        /// <summary>
        /// Moves the shown window of a saved trend to Pos percent of the session and redraws.
        /// </summary>
        public void Shift(int Pos)
        {
            // After moving the window, Tick repaints synchronously, so the new window shows before
            // Shift returns.
            GraphTrend.Shift(Pos);
            if (bDouble)
                GraphTrend2.Shift(Pos);
            Tick();
        }

        /// <summary>
        /// Rounds Max up to a multiple of Base; 100 with base 30 gives 120.
        /// </summary>
        public int RoundXScale(int Base, int Max)
        {
            // Example with Base 30: 100 gives Tmp 3; 3 * 30 is 90, not 100, so Tmp becomes 4 and
            // the result is 120. An exact multiple such as 90 stays 90. A Max of 0, or a positive
            // Max below Base, leaves Tmp at 0 and takes the else branch, giving Base itself.
            int Tmp = Max;
            Tmp /= Base;
            if (Max > 0 && Tmp > 0)
            {
                if (Max != Tmp * Base)
                    Tmp++;
            }
            else
                Tmp++;
            Tmp *= Base;
            return Tmp;
        }

        public void Tick()
        {
            // Invalidate marks the panel dirty and Update paints it before returning, so a caller
            // ticking in a loop sees each frame.
            Invalidate();
            Update();
        }

        int YScaling(float Val, int by, int dy, float _Beg, float _Gain)
        {
            // The value is mapped from the bottom of the area upward and clamped to its edges.
            // With by 0, dy 100, Beg 40 and Gain 100, value 90 gives 100 - 50 * 100 / 100 = 50,
            // value 40 gives 100 (bottom) and value 200 is clamped to 0 (top).
            int y = (int)(by + dy - (Val - _Beg) * dy / _Gain);
            if (y > by + dy) y = by + dy;
            if (y < by) y = by;
            return y;
        }

        /// <summary>
        /// A PrintGraph over the plot area, holding the trend values and legends, for the kinds
        /// drawn with its routines.
        /// </summary>
        PrintGraph GetPrintGraph(Graphics g, Rectangle R)
        {
            // The same rectangle also goes into IGR, BX, BY and DY, so the print routines lay out
            // everything inside the client area.
            PrintGraph PG = new PrintGraph(g, "", R, Beg, Gain, GraphProperties.font, GraphProperties.font, GraphProperties.fontInfo, 1, 1);
            PG.IGR = R;
            PG.GridX = GridX;
            PG.GridY = GridY;
            PG.b3D = b3dGrid;
            PG.BX = R.Left;
            PG.BY = R.Top;
            PG.DY = R.Height;
            PG.BegTime = GraphTrend.BegTime;
            PG.SweepTime = GraphTrend.SweepTime;
            // Only the first Fill values are copied, so the print routines see just the filled
            // part of the trend.
            for (int i = 0; i < GraphTrend.Fill; i++)
                PG.Arr.Add(GraphTrend.Arr[i]);
            for (int i = 0; i < Legend.Count; i++)
                PG.AddLegend((string)Legend[i]);
            return PG;
        }

        void DrawGrid(Graphics g, Rectangle R)
        {
            if (GridX > 0)
            {
                // The moving-scale grid needs SweepTime of at least GridX so that the step sx is
                // at least 1 second.
                if (bMovingScale && GraphTrend.SweepTime >= GridX)
                {
                    // The lines stay on the round times the moving time scale labels.
                    int sx = ((int)GraphTrend.SweepTime) / GridX;
                    // Example: SweepTime 60 and GridX 4 give sx 15; BegTime 37 gives bs 2 with
                    // remainder 7, so bs becomes 3 and the lines fall at 45, 60, 75 and 90
                    // seconds, that is 8, 23, 38 and 53 seconds into the window. The last
                    // candidate, at 68 seconds, lies past the right edge and is skipped.
                    int bt = (int)GraphTrend.BegTime;
                    int bs = bt / sx;
                    if (bt % sx > 0) bs++;
                    for (int i = 0; i <= GridX; i++)
                    {
                        float T = bs * sx + i * sx - GraphTrend.BegTime;
                        int x = R.Left + (int)(T * R.Width / GraphTrend.SweepTime);
                        // Lines on or outside the edges are skipped; the edge frame covers those.
                        if (x > R.Left && x < R.Right)
                            g.DrawLine(GraphProperties.GridPen, x, R.Top, x, R.Bottom);
                    }
                }
                else
                {
                    // The fixed grid draws GridX - 1 inner lines at equal steps; GridX 4 puts them
                    // at a quarter, half and three quarters of the width.
                    for (int i = 1; i < GridX; i++)
                    {
                        int x = R.Left + i * R.Width / GridX;
                        g.DrawLine(GraphProperties.GridPen, x, R.Top, x, R.Bottom);
                    }
                }
            }
            // The horizontal lines ignore the moving scale; GridY 4 gives three lines at quarter
            // heights.
            for (int i = 1; i < GridY; i++)
            {
                int y = R.Top + i * R.Height / GridY;
                g.DrawLine(GraphProperties.GridPen, R.Left, y, R.Right, y);
            }
        }

        void DrawBands(Graphics g, Rectangle R)
        {
            if (_bTrendBackground)
            {
                BandArr.Draw(g, GraphTrend.BegTime, GraphTrend.SweepTime, R.Left, R.Top, R.Width, R.Height,
                    Beg, Gain, brSuper, brHigh, brMed, brLow);
            }
            else
            {
                // Each limit is clamped by YScaling, so a limit outside the shown range gives a
                // band of zero height. With Beg 40, Gain 100 and a height of 100, High 48 maps to
                // y 92, while Medium 32 and Low 16 both clamp to 100; the top band then fills 0 to
                // 92, the next band 92 to 100, and the last two bands are empty.
                int YHigh = YScaling(High, R.Top, R.Height, Beg, Gain);
                int YMed = YScaling(Medium, R.Top, R.Height, Beg, Gain);
                int YLow = YScaling(Low, R.Top, R.Height, Beg, Gain);
                g.FillRectangle(brSuper, R.Left, R.Top, R.Width, YHigh - R.Top);
                g.FillRectangle(brHigh, R.Left, YHigh, R.Width, YMed - YHigh);
                g.FillRectangle(brMed, R.Left, YMed, R.Width, YLow - YMed);
                g.FillRectangle(brLow, R.Left, YLow, R.Width, R.Bottom - YLow);
            }
        }

        /// <summary>
        /// Draws Tr as a line over the whole width, one step per trend point; points left out by
        /// the first-zero rule break the line.
        /// </summary>
        void DrawTrend(Graphics g, Rectangle R, Trend Tr, float _Beg, float _Gain, Pen Pn)
        {
            if (Tr == null || Tr.Fill < 1 || _Gain == 0)
                return;
            // The step spreads ASize points over the whole width, whatever Fill is, so a partly
            // filled trend covers only the left part. Example: width 300 and ASize 61 give 5
            // pixels per point.
            float DX = R.Width;
            if (Tr.ASize > 1)
                DX = (float)R.Width / (Tr.ASize - 1);

            ArrayList Part = new ArrayList();
            for (int i = 0; i < Tr.Fill; i++)
            {
                float Val = Tr.Arr[i];
                // A point's time is counted from the trend's BegTime in steps of PointUpdate.
                float Time = Tr.BegTime + i * Tr.PointUpdate;
                if (bIgnoreFirstZero && Val < ZeroVal && Time < IgnoreFirstZeroTime)
                {
                    // A dropped point ends the current piece: the piece is drawn and a new one
                    // starts, leaving a gap in the line.
                    DrawPart(g, Part, Pn);
                    Part.Clear();
                    continue;
                }
                Point P = new Point((int)(R.Left + i * DX), YScaling(Val, R.Top, R.Height, _Beg, _Gain));
                Part.Add(P);
            }
            DrawPart(g, Part, Pn);
        }

        void DrawPart(Graphics g, ArrayList Part, Pen Pn)
        {
            // DrawLines needs at least two points. A piece of one point gets a dot instead, so
            // isolated values still show.
            if (Part.Count > 1)
                g.DrawLines(Pn, (Point[])Part.ToArray(typeof(Point)));
            if (bNodeGraph || Part.Count == 1)
            {
                SolidBrush Br = new SolidBrush(Pn.Color);
                // The dot diameter is the pen width plus 2; a 1-pixel pen gives 3-pixel dots
                // centred on the point.
                int d = (int)Pn.Width + 2;
                foreach (Point P in Part)
                    g.FillEllipse(Br, P.X - d / 2, P.Y - d / 2, d, d);
                Br.Dispose();
            }
        }

        void DrawInfo(Graphics g, Rectangle R)
        {
            string Str = InfoText;
            // With no notice text, the countdown from Draws.StartCalculationTime is shown only
            // while it is above zero; otherwise nothing is drawn.
            if ((Str == null || Str.Length == 0) && bUpdateInfo)
            {
                int T = Draws.StartCalculationTime();
                if (T > 0)
                    Str = T.ToString();
            }
            if (Str == null || Str.Length == 0)
                return;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            RectangleF RF = new RectangleF(R.Left, R.Top, R.Width, R.Height);
            RectangleF RS = RF;
            // The shadow is drawn 1 pixel down and right first, so the main text lands on top of
            // it.
            RS.Offset(1, 1);
            g.DrawString(Str, GraphProperties.fontInfo, GraphProperties.InfoBrushShadow, RS, sf);
            g.DrawString(Str, GraphProperties.fontInfo, GraphProperties.InfoBrush2, RF, sf);
        }

        void DrawBattery(Graphics g, Rectangle R)
        {
            string Str = Draws.GetBatteryRate().ToString() + "%";
            Size Sz = g.MeasureString(Str, GraphProperties.BatteryFont).ToSize();
            // The battery outline is twice the text height wide. Its inner fill is always a fifth
            // of that width; only the text carries the rate.
            int w = Sz.Height * 2;
            int h = Sz.Height - 2;
            // The outline, its 3-pixel tip, a 5-pixel gap and the text are laid out from the right
            // edge, with 6 pixels left over.
            int x = R.Right - w - Sz.Width - 6;
            int y = R.Top + (R.Height - h) / 2;
            g.DrawRectangle(Pens.Red, x, y, w, h);
            g.FillRectangle(Brushes.Red, x + w, y + h / 4, 3, h / 2);
            g.FillRectangle(Brushes.Red, x + 2, y + 2, w / 5, h - 3);
            g.DrawString(Str, GraphProperties.BatteryFont, Brushes.Red, x + w + 5, R.Top + (R.Height - Sz.Height) / 2);
        }

        public void DrawPlot(Graphics g)
        {
            Rectangle R = ClientRectangle;
            // A panel under 2 pixels in either direction draws nothing at all, not even the
            // texture or the frame.
            if (R.Width < 2 || R.Height < 2)
                return;
            bGetParentBkg = false;

            if (bSmoothing)
                g.SmoothingMode = SmoothingMode.AntiAlias;
            if (bTextureFone && Texture != null)
                g.DrawImage(Texture, R);

            // PR is R shrunk by SDY at the top and at the bottom, for the trend lines only. With
            // SDY 5 and a height of 100, lines use rows 5 to 95 while the bands and grid still
            // cover the full area.
            Rectangle PR = R;
            PR.Inflate(0, -SDY);

            switch (GraphType)
            {
                case tGraphType.SPECTR_GRAPH:
                    if (bGrid) DrawGrid(g, R);
                    GetPrintGraph(g, R).DrawSpectrPlot(g, LB, HB);
                    break;
                case tGraphType.SPECTR3D_GRAPH:
                    {
                        PrintGraph PG = GetPrintGraph(g, R);
                        // In 3D mode PG.DrawPlot draws the 3D grid in place of DrawGrid.
                        if (b3dGrid) PG.DrawPlot(g);
                        else if (bGrid) DrawGrid(g, R);
                        if (Spectr != null)
                            PG.DrawSpectr3D(g, Spectr, LB, HB);
                    }
                    break;
                case tGraphType.DIAGRAM_GRAPH:
                    GetPrintGraph(g, R).DrawDiagramPlot(g, false);
                    break;
                case tGraphType.PROGRESS_GRAPH:
                    if (bGrid) DrawGrid(g, R);
                    GetPrintGraph(g, R).DrawProgress(g, GraphTrend.ASize, 1, Col1);
                    break;
                case tGraphType.PROGRESS2_GRAPH:
                    {
                        if (bGrid) DrawGrid(g, R);
                        PrintGraph PG = GetPrintGraph(g, R);
                        // The trend values copied by GetPrintGraph are replaced by the list given
                        // to SetTick.
                        PG.Arr = TickArr;
                        PG.DrawProgress2(g, TickMax, TickPtr, TickCol1, TickPtr2, TickCol2);
                    }
                    break;
                case tGraphType.PROGRESSDIAGR_GRAPH:
                    {
                        PrintGraph PG = GetPrintGraph(g, R);
                        PG.Arr = TickArr;
                        PG.DrawProgressDiagram(g, TickMax, TickCol1, TickCol2, TickCol3, TickCol4);
                        // Here the grid comes after the columns, so its lines lie over them; the
                        // other progress kinds draw the grid first.
                        if (bGrid) DrawGrid(g, R);
                    }
                    break;
                default:
                    // Bands, then grid, then lines: each later layer is painted over the earlier
                    // ones.
                    if (bBandScale) DrawBands(g, R);
                    if (bGrid) DrawGrid(g, R);
                    DrawTrend(g, PR, GraphTrend, Beg, Gain, GraphPen);
                    if (bDouble)
                        DrawTrend(g, PR, GraphTrend2, GraphTrend2.Beg, GraphTrend2.Gain, GraphPen2);
                    if (bDrawEvents)
                        GetPrintGraph(g, R).DrawEvents(g);
                    break;
            }

            // The frame, notice and battery marker are drawn after any kind, so they always lie on
            // top.
            if (bEdge)
                g.DrawRectangle(GraphProperties.GridPen, R.Left, R.Top, R.Width - 1, R.Height - 1);
            if (bInfo)
                DrawInfo(g, R);
            if (bLowBattery)
                DrawBattery(g, R);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawPlot(e.Graphics);
        }
    }
}
