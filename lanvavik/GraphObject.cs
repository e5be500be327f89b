/*
 * Builds and drives one trend graph as a set of child controls inside a MyPanel. The parts are a
 * caption strip on top, a value scale on the left, a time scale below, a narrow bar on the right
 * and the plot in the middle, plus an optional horizontal scroll bar placed on the form under the
 * time scale. Initialize must run first, because it creates every part that later calls such as
 * AddScroll, SetScale and SendCommand dereference. Scale settings flow from here into Plot, its
 * GraphTrend buffers, Scale and TimeScale, which are then invalidated to repaint. Sweep changes in
 * time mode are also published through Form1's static LinkedSweep and a command sent to its
 * MainWindow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
  public class GraphObject
    {
        public GraphCaption Caption;
        public GraphTimeScale TimeScale;
        public GraphScale Scale;
        public GraphBar Bar;
        public GraphSingle Plot;
        public MyPanel Panel;
        /// <summary>
        /// Stays null until AddScroll runs; every method here that touches it checks for null
        /// first.
        /// </summary>
        public  HScrollBar SB= null;

        /// <summary>
        /// Set to Panel at the end of _Initialize, and null before that; RecalcLayout invalidates
        /// it.
        /// </summary>
        MyPanel Parent;
        /// <summary>
        /// Bounding box of the graph in panel coordinates, from the caption top down to the bottom
        /// of the time scale or scroll bar; stays 10x10 until _Initialize or RecalcLayout
        /// recomputes it.
        /// </summary>
        public Rectangle Rect = new Rectangle(0, 0, 10, 10);

        /// <summary>
        /// Sweep steps used by NextSweep and PreviousSweep when TimeScale.bTimeScale is true; both
        /// lookups rely on the ascending order.
        /// </summary>
        Int32[] Sweep = new Int32[] { 20, 40, 60, 60, 120, 240, 480, 1200, 2400, 3600 ,7200};
        /// <summary>
        /// Sweep steps used when TimeScale.bTimeScale is false.
        /// </summary>
        Single[] Sweep2= new Single[] { 0.1f, 0.2f, 0.4f, 0.5f };



        public GraphObject()
        {
        }


        /// <summary>
        /// Forwards to the caption, so before Initialize creates it the call does nothing.
        /// </summary>
        public void AddButtons(Int32 Types, GraphsID ID)
        {
            if(Caption!=null)
                Caption.AddButtons(Types, ID);
        }


        /// <summary>
        /// Needs Panel and TimeScale from Initialize, otherwise it throws NullReferenceException.
        /// The bar is added to Form rather than Panel, so its location adds the panel's offset to
        /// the time scale's position and leaves a one-pixel gap below it.
        /// </summary>
        public void AddScroll(Form Form, Int32 Min, Int32 Max)
        {
            
                  SB = new HScrollBar();

                  SB.Location = new System.Drawing.Point(Panel.Left + TimeScale.Location.X, Panel.Top + TimeScale.Location.Y + TimeScale.Size.Height+1);
                  SB.Name = "Graph1";
                  SB.Size = TimeScale.Size;
                  SB.TabIndex = 0;
                  SB.TabStop = true;
                  SB.Text = "SB";
                  SB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.SB_Scroll);
              
                  SB.Minimum = Min;
                  SB.Maximum = Max;
                  // The page step is a tenth of Maximum and the line step a twentieth, each raised
                  // to at least 1; with Max 15 both become 1.
                  SB.LargeChange = SB.Maximum / 10;
                  if (SB.LargeChange < 1) SB.LargeChange = 1;
                  SB.SmallChange = SB.Maximum / 20;
                  if (SB.SmallChange < 1) SB.SmallChange = 1; 
                  // Starts hidden, and the UpdateSlider overloads decide later whether it shows.
                  SB.Visible = false;
            
            // A null Form leaves the bar created but not placed on any form.
            if (Form != null) Form.Controls.Add(SB);
        }

        /// <summary>
        /// Layout margins in pixels: CX1 is the left strip for Scale, CX2 the right strip for Bar,
        /// CY1 the caption height above the plot and CY2 the time scale height below it.
        /// </summary>
        public static int CX1 = 30;
        public static int CX2 = 15;
        public static int CY1 = 43;
        public static int CY2 = 20;




         /// <summary>
         /// Uses a Freq of 2 for the plot.
         /// </summary>
         public void Initialize(Int32 x, Int32 y, Int32 dx, Int32 dy, Form Form)
        {
            _Initialize(x, y, dx, dy,  Form,2);
        }

        public void Initialize(Int32 x, Int32 y, Int32 dx, Int32 dy, Form Form,Int32 Freq )
        {
            _Initialize(x, y, dx, dy, Form,Freq);
        }

        /// <summary>
        /// Splits the dx by dy area into the five parts. With dx 300 and dy 200, Wid is 255 and Hei
        /// is 137. The caption spans 300x43 at y 2, and Plot sits at (30,43) with size 255x137.
        /// Scale fills the 30-pixel left strip, and Bar starts at x 284, so it overlaps the plot by
        /// one pixel. TimeScale spans 300x20 at y 180.
        /// </summary>
        public void _Initialize(Int32 x, Int32 y, Int32 dx, Int32 dy, Form Form, Int32 Freq)
        {
            Int32 ax = CX1;
            Int32 ay = CY1;

            Int32 Wid = dx - CX1 - CX2;
            Int32 Hei = dy - CY1 - CY2;
            Caption = new GraphCaption(CX1,CX2);
            // Gives the caption a reference back to this object.
            Caption.BParent = this;

            TimeScale = new GraphTimeScale( CX1,CX2);
            Scale = new GraphScale();
            Bar= new GraphBar();
 
            Plot = new GraphSingle(Freq);

            Panel = new MyPanel();
            Panel.Group = false;
            Panel.Header = false;
            Panel.Location = new System.Drawing.Point(x, y);
            Panel.Name = "HeadPanel";
            Panel.Size = new System.Drawing.Size(dx, dy);
            Panel.TabIndex = 0;



            // 
            // Caption
            // 
            Caption.Location = new System.Drawing.Point(ax - CX1, ay - CY1 + 2);
            Caption.Name = "Graph1";
            Caption.Size = new System.Drawing.Size(Wid + CX1 + CX2, CY1);
            Caption.TabIndex = 0;
            Caption.TabStop = true;
            Caption.Text = "Graph";
            Caption.BackColor = Color.Transparent;

            // 
            // TimeScale
            // 
            TimeScale.Location = new System.Drawing.Point(ax - CX1, ay + Hei);
            TimeScale.Name = "Graph1";
            TimeScale.Size = new System.Drawing.Size(Wid + CX1 + CX2, CY2);
            TimeScale.TabIndex = 0;
            TimeScale.TabStop = true;
            TimeScale.Text = "Graph";
            TimeScale.BackColor = Color.Transparent;
            // 
            // Scale
            // 
            Scale.Location = new System.Drawing.Point(ax - CX1, ay);
            Scale.Name = "Graph1";
            Scale.Size = new System.Drawing.Size(CX1, Hei);
            Scale.TabIndex = 0;
            Scale.TabStop = true;
            Scale.Text = "Graph";
            Scale.BackColor = Color.Transparent;
            // 
            // Bar
            // 
            Bar.Location = new System.Drawing.Point(ax + Wid - 1, ay);
            Bar.Name = "Graph1";
            Bar.Size = new System.Drawing.Size(CX2, Hei);
            Bar.TabIndex = 0;
            Bar.TabStop = true;
            Bar.Text = "Graph";
            Bar.BackColor = Color.Transparent;
            // 
            // Plot
            // 
            Plot.Location = new System.Drawing.Point(ax, ay);
            Plot.Name = "Graph2";
            Plot.Size = new System.Drawing.Size(Wid, Hei);
            Plot.TabIndex = 0;
            Plot.TabStop = true;
            Plot.Text = "Graph";
            Plot.BackColor = Color.Transparent;


            // Every part is a child of Panel, so all the locations above are relative to the
            // panel, not the form.
            Panel.Controls.Add(Caption);
            Panel.Controls.Add(Scale);
            Panel.Controls.Add(TimeScale);
            Panel.Controls.Add(Bar);
            Panel.Controls.Add(Plot);
            
            // With a null Form the panel is built but not shown anywhere.
            if (Form != null) Form.Controls.Add(Panel);

            // Height from the caption top to the time scale bottom, which is 198 in the example
            // above. If a scroll bar already exists, its form coordinates are turned into panel
            // coordinates by subtracting Panel.Top.
            Int32 Bottom = TimeScale.Bottom-Caption.Top;
            if (SB != null) Bottom = SB.Bottom - Panel.Top - Caption.Top;
            Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, Bottom);
            Parent = Panel;
        
        }


        /// <summary>
        /// Moves and resizes every part for a new area with the same layout as _Initialize. The
        /// locals shadow the static margins and set CX2 to 10, so for the same size the bar is
        /// narrower and the plot wider than after _Initialize; dx 300 gives Wid 260 here.
        /// </summary>
        public void RecalcLayout(Int32 x, Int32 y, Int32 dx, Int32 dy)
        {
            // Requests a repaint of the panel before its parts move.
            if (Parent != null) Parent.Invalidate();

            Int32 CX1 = 30;
            Int32 CX2 = 10;
            Int32 CY1 = 43;
            Int32 CY2 = 20;


            Int32 ax = CX1;
            Int32 ay = CY1;

            Int32 Wid = dx - CX1 - CX2;
            Int32 Hei = dy - CY1 - CY2;




            Panel.Location = new System.Drawing.Point(x, y);
            Panel.Size = new System.Drawing.Size(dx, dy);

            // 
            // Caption
            // 
            Caption.Location = new System.Drawing.Point(ax - CX1, ay - CY1 + 2);
            Caption.Size = new System.Drawing.Size(Wid + CX1 + CX2, CY1);

            // 
            // TimeScale
            // 
            TimeScale.Location = new System.Drawing.Point(ax - CX1, ay + Hei);
            TimeScale.Size = new System.Drawing.Size(Wid + CX1 + CX2, CY2);

            // 
            // Scale
            // 
            Scale.Location = new System.Drawing.Point(ax - CX1, ay);
            Scale.Size = new System.Drawing.Size(CX1, Hei);
            // 
            // Bar
            // 
            Bar.Location = new System.Drawing.Point(ax + Wid - 1, ay);
            Bar.Size = new System.Drawing.Size(CX2, Hei);

            // Keeps the scroll bar under the time scale in form coordinates, at the full graph
            // width and a fixed height of 16 pixels.
            if (SB != null)
            {
                SB.Location = new System.Drawing.Point(Panel.Left + TimeScale.Location.X, Panel.Top + TimeScale.Location.Y + TimeScale.Size.Height + 1);
                SB.Size = new System.Drawing.Size(Wid + CX1 + CX2, 16);

            }

            // 
            // Plot
            // 
            Plot.bGetParentBkg = true;
            Plot.Location = new System.Drawing.Point(ax, ay);
            Plot.Size = new System.Drawing.Size(Wid, Hei);
            Int32 Bottom = TimeScale.Bottom - Caption.Top;
            if (SB != null) Bottom = SB.Bottom - Panel.Top - Caption.Top;
            Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, Bottom);
        }



        /// <summary>
        /// Appends one sample to the plot's primary trend buffer; Draw is the method that calls
        /// Plot.Tick.
        /// </summary>
        public void Add(Single Val)
        {
            Plot.GraphTrend.Add(Val);
        }

        public void Draw()
        {
            Plot.Tick();
        }

        public void SetCaption2(String Name)
        {
            Caption.GraphName2 = Name;
        }
        /// <summary>
        /// With bRedraw false the name is stored without invalidating the caption.
        /// </summary>
        public void SetCaption(String Name, Boolean bRedraw)
        {
            Caption.GraphName = Name;
            if (bRedraw)
            {
                Caption.Invalidate();
            }
        }


        /// <summary>
        /// Stores the gain limits that SendCommand clamps to, on both Plot and its trend, then
        /// applies the range that starts at Beg and spans Dim.
        /// </summary>
        public void SetScale(Single Beg, Single Dim, Boolean bRedraw, Single MaxGain, Single MinGain)
        {
            Plot.MaxGain = MaxGain;
            Plot.MinGain = MinGain;
            Plot.GraphTrend.MaxGain = MaxGain;
            Plot.GraphTrend.MinGain = MinGain;
            _SetScale(Beg, Dim, bRedraw);
        }

        /// <summary>
        /// Plot and Scale share one Beg and Gain, so the drawn curve and the axis labels stay in
        /// step. For a scatter graph the same range also becomes the horizontal axis, and TimeScale
        /// is switched out of its usual scale.
        /// </summary>
        void _SetScale(Single Beg, Single Dim, Boolean bRedraw)
        {
            Plot.Beg = Beg;
            Plot.Gain = Dim;
            Scale.Beg = Beg;
            Scale.Gain = Dim;

            if (Plot.bBandScale) Plot.bGetParentBkg = true;
            if (Plot.GraphType == tGraphType.SCATTER_GRAPH)
            {
                TimeScale.bUsualScale = false;
                TimeScale.BegTime = Beg;
                TimeScale.SweepTime = Dim;
                if (bRedraw)
                {
                    TimeScale.Invalidate();
                }
            }

            if (bRedraw)
            {
                Scale.Invalidate();
            }

        }

        /// <summary>
        /// Copies the plot's range into the trend; UpdateScale copies in the opposite direction.
        /// </summary>
        public void UpdateTrendScale()
        {
            Plot.GraphTrend.Beg = Plot.Beg;
            Plot.GraphTrend.Gain = Plot.Gain;
        }


        /// <summary>
        /// Takes the range the trend holds, for example after AutoScale and RoundScale in
        /// SendCommand, and applies it to Plot and Scale.
        /// </summary>
        public void UpdateScale(Boolean bRedraw)
        {
            Plot.Beg = Plot.GraphTrend.Beg;
            Plot.Gain = Plot.GraphTrend.Gain;

            Scale.Beg = Plot.Beg;
            Scale.Gain = Plot.Gain;

            if (Plot.bBandScale) Plot.bGetParentBkg = true;

            if (bRedraw)
            {
                Scale.Invalidate();
            }

        }

        /// <summary>
        /// Stores the time limits on Plot, then applies the sweep Dim.
        /// </summary>
        public void SetTimeScale(Single Beg, Single Dim, Boolean bRedraw, Single Min, Single Max)
        {
            Plot.MaxTime = Max;
            Plot.MinTime = Min;
            _SetTimeScale( Beg, Dim, bRedraw);
        }

        /// <summary>
        /// Scatter graphs keep the horizontal axis set by _SetScale, so the sweep reaches TimeScale
        /// only for other graph types. The trend buffers are resized to the new sweep only when
        /// bRedraw is true, and the second buffer only for a double plot.
        /// </summary>
        public void _SetTimeScale(Single Beg, Single Dim, Boolean bRedraw)
        {
            if(Plot.GraphType!=tGraphType.SCATTER_GRAPH)
            TimeScale.SweepTime = Dim;

            if (bRedraw)
            {
                Plot.GraphTrend.ChangeSweep(Dim);
                if(Plot.bDouble)
                Plot.GraphTrend2.ChangeSweep(Dim);
                TimeScale.Invalidate();
            }
        }



        /// <summary>
        /// Changes only the time scale label and repaints it; in non-time mode SendCommand resizes
        /// the trend before calling this.
        /// </summary>
        public void _SetTimeScale( Single Dim)
        {
            TimeScale.SweepTime = Dim;
            TimeScale.Invalidate();
        }

        /// <summary>
        /// The readout flags are set on every call, and the argument only decides whether the text
        /// is refreshed. The last value is truncated to an integer and shown only when positive:
        /// 72.9 gives 72, while 0.6 truncates to 0 and shows ***.
        /// </summary>
        public void SetReadOut(Boolean bSetReadOut)
        {
            Caption.bReadOut = true;
            Caption.bReadOutOnly = true;
            if (bSetReadOut)
            {
                Int32 Val = (Int32)Plot.GraphTrend.LastVal;
                if (Val > 0)
                {
                    Caption.ReadOut = Val.ToString();
                }
                else Caption.ReadOut = "***";
            }
            Caption.DrawCaption();
        }



        /// <summary>
        /// Shows or hides all parts together. The scroll bar then follows UpdateSlider, so it stays
        /// hidden once the trend is complete.
        /// </summary>
        public void SetView(Boolean bView)
        {
            Caption.Visible = bView;
            TimeScale.Visible = bView;
            Scale.Visible = bView;
            Bar.Visible = bView;
            Plot.Visible = bView;
            Panel.Visible = bView;
            if ( SB!= null) UpdateSlider();
        }

        /// <summary>
        /// Returns the first step larger than CurSweep, or the last step when there is none. In
        /// time mode 60 gives 120 and 7200 stays 7200; otherwise 0.2 gives 0.4.
        /// </summary>
        float NextSweep(Single CurSweep)
        {
            if (TimeScale.bTimeScale == true)
            {
                Int64 Size = Sweep.GetLongLength(0);
                for (Int32 i = 0; i < Size - 1; i++)
                {
                    if (CurSweep < Sweep[i])
                    {
                        return Sweep[i];
                    }
                }
                return Sweep[Size - 1];
            }
            else
            {
                Int64 Size = Sweep2.GetLongLength(0);
                for (Int32 i = 0; i < Size - 1; i++)
                {
                    if (CurSweep < Sweep2[i])
                    {
                        return Sweep2[i];
                    }
                }
                return Sweep2[Size - 1];
            }



        }
        /// <summary>
        /// Walks down from the last step and returns the first one smaller than CurSweep, falling
        /// back to the first step. In time mode 120 gives 60 and 20 stays 20; otherwise 0.4 gives
        /// 0.2.
        /// </summary>
        float PreviousSweep(Single CurSweep)
        {
            if (TimeScale.bTimeScale == true)
            {

                for (Int64 i = Sweep.GetLongLength(0) - 1; i > 0; i--)
                {
                    if (CurSweep > Sweep[i])
                    {
                        return Sweep[i];
                    }
                }

                return Sweep[0];
            }
            else
            {
                for (Int64 i = Sweep2.GetLongLength(0) - 1; i > 0; i--)
                {
                    if (CurSweep > Sweep2[i])
                    {
                        return Sweep2[i];
                    }
                }

                return Sweep2[0];

            }

        }


        
        /// <summary>
        /// Applies sweep Sw with a redraw, but only in time mode and only when it differs from the
        /// current sweep, so an unchanged value causes no drawing.
        /// </summary>
        public void CheckSweep(Single Sw)
        {
            if((TimeScale.SweepTime != Sw)
                && TimeScale.bTimeScale)
            {
                    _SetTimeScale(0, Sw, true);
                    Draw();
            }
        }


        /// <summary>
        /// Handles toolbar commands from the plot's current range, the current sweep and the mean
        /// of the trend data.
        /// </summary>
        public void SendCommand(tCommands Command)
        {
            Single Beg = Plot.Beg;
            Single Gain = Plot.Gain;
            Single Sweep = TimeScale.SweepTime;



            Single MidTemp= TimeScale.SweepTime;
            Single MeanBeg = 0; 
            Single MeanGain=0;
            // The returned mean is the centre that the Y zoom commands keep fixed.
            Single MeanVal= Plot.GraphTrend.GetMeanValue(ref MeanBeg, ref MeanGain);
            
            switch (Command)
            {


                case tCommands.ID_AUTOSCALE_BT:
                    {

          // автошкалирование
                        Plot.GraphTrend.bAutoScale=!Plot.GraphTrend.bAutoScale;
                        // Autoscale is toggled. The rounded range is copied to Plot and Scale only
                        // when Plot.AutoScale() reports true, and the graph is drawn either way.
                        if (Plot.AutoScale())
                        {
                            Plot.GraphTrend.RoundScale(10, 4);
                            UpdateScale(true);
                        }

                        Draw();
                        break;
                    }

                case tCommands.ID_YSCALE_INCR_BT:
                    {
             // увеличение диапазона шкалы
                        Plot.GraphTrend.bAutoScale = false;
                        // Autoscale is turned off, and the doubled gain is capped at MaxGain and
                        // recentred on the mean. Gain 100 and mean 50 give a span of 200 starting
                        // at -50 before RoundScale adjusts them.
                        Gain = Gain * 2;
                        if(Gain > Plot.MaxGain)Gain=Plot.MaxGain;
                        Beg=  MeanVal-Gain/2;
                        Plot.GraphTrend.RoundScale(ref Beg, ref Gain, 5, 4);
                        _SetScale(Beg, Gain, true);
                        Draw();
                        break;
                    }

                case tCommands.ID_YSCALE_DECR_BT:
                    {

                        // Autoscale is turned off, and the halved gain is raised to no less than
                        // MinGain and recentred on the mean. Gain 100 and mean 50 give a span of
                        // 50 starting at 25 before rounding.
                        Plot.GraphTrend.bAutoScale = false;
                        Gain = Gain/2;
                        if (Gain < Plot.MinGain) Gain = Plot.MinGain;
                        Beg = MeanVal - Gain / 2;
                        Plot.GraphTrend.RoundScale(ref Beg, ref Gain, 5, 4);
                        _SetScale(Beg, Gain, true);
                        Draw();
                        break;
                    }

                        
                case tCommands.ID_XSCALE_INCR_BT:
                    {
                    

                        // In non-time mode the trend buffer is resized in proportion to the sweep
                        // change, so ASize 100 becomes 200 when the sweep goes from 0.2 to 0.4. In
                        // time mode the new sweep is applied with a redraw and published through
                        // Form1.LinkedSweep and a command to MainWindow.
                        Sweep=NextSweep(Sweep);

                        if (TimeScale.bTimeScale == false)
                        {

                            Int32 NewSize = (Int32)(Plot.GraphTrend.ASize * Sweep / MidTemp);
                            Plot.GraphTrend.ChangeSize(NewSize);
                            _SetTimeScale(Sweep);
                        }
                        else
                        {
                            _SetTimeScale(0, Sweep,true);
                            Form1.LinkedSweep = Sweep;
                            Form1.MainWindow.SendCommand(tCommands.ID_XSCALE_INCR_BT);
                        }
                        UpdateSlider();
                        Draw();
                        break;
                    }

                        
                case tCommands.ID_XSCALE_DECR_BT:
                    {

                        // Mirrors the increase branch with the previous step; in non-time mode a
                        // sweep going from 0.4 to 0.2 with ASize 200 gives 100.
                        Sweep = PreviousSweep(Sweep);

                        if (TimeScale.bTimeScale == false)
                        {

                            Int32 NewSize = (Int32)(Plot.GraphTrend.ASize * Sweep / MidTemp);
                            Plot.GraphTrend.ChangeSize(NewSize);
                            _SetTimeScale(Sweep);
                        }
                        else
                        {
                            _SetTimeScale(0, Sweep, true);
                            Form1.LinkedSweep = Sweep;
                            Form1.MainWindow.SendCommand(tCommands.ID_XSCALE_INCR_BT);

                        }

                        UpdateSlider();
                        Draw();
                        break;
                    }

            }


        }

        /// <summary>
        /// Publishes the new position through the static Form1.Position and asks the main window to
        /// handle ID_SCROLL.
        /// </summary>
        private void SB_Scroll(object sender, ScrollEventArgs e)
        {
            Form1.Position = e.NewValue;
            Form1.MainWindow.SendCommand(tCommands.ID_SCROLL);
        }

        /// <summary>
        /// Hides the bar once the trend reports complete; otherwise its visibility follows the
        /// plot's.
        /// </summary>
        public void UpdateSlider()
        {

            if (SB != null)
            {
                 if (Plot.GraphTrend.IsComplete())
                {
                    SB.Visible = false;
               
                    return;
                } 
                SB.Visible = Plot.Visible;
            }

        }

        /// <summary>
        /// false always hides the bar; true makes it follow the plot's visibility without checking
        /// the trend.
        /// </summary>
        public void UpdateSlider(Boolean bForce)
        {
            if (SB != null)
            {
                if (!bForce)
                {
                    SB.Visible = false;
                    return;
                }
                 SB.Visible = Plot.Visible;
            }
            
        }


    }

}
