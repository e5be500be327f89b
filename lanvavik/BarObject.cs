/*
 * Builds a composite graph panel from six child controls and adds them to a form: a top caption, a
 * left scale strip, a central plot, a right bar strip, a time scale below, and a lower caption.
 * Initialize must run first, since it creates the controls and stores the form, and RecalcLayout
 * does nothing until then. Both methods derive each child's position and size from one outer
 * rectangle minus fixed border widths, then record the overall bounding box in Rect. The other
 * methods pass values, scale, caption text and visibility on to the plot and captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
  public class BarObject
  {
    public Rectangle Rect = new Rectangle(0, 0, 10, 10);
    public GraphCaption Caption;
    public GraphCaption CaptionDn;
    private GraphTimeScale TimeScale;
    private GraphBar Scale;
    private GraphBar Bar;
    public BarGraph Plot;

    private Form Parent;

    /// <summary>
    /// The border widths are in pixels, and every child's position and size in both layout methods
    /// is derived from them.
    /// </summary>
    private int CX1 = 10;     // lt, rt border
    private int CX2 = 10;     // lt, rt border
    private int CY1 = 43;     // top border
    private int CY2 = 10;     // bottom border
    private int CY3 = 23;     // dn bar

    public BarObject() { }


    /// <summary>
    /// Example: x=0, y=0, dx=200, dy=150 gives a plot at (10,43) sized 180x74, because
    /// 150-43-23-10=74. Values of dx below 20 or dy below 76 give negative sizes.
    /// </summary>
    public void Initialize(int x, int y, int dx, int dy, Form Form)
    {
      int xp = x + CX1;
      int yp = y + CY1;
      int p1 = dx - CX1 - CX2;
      int p2 = dy - CY1 - CY3 - CY2;
      Caption = new GraphCaption(CX1, CX2);
      // The caption keeps left-side text only when this flag is set.
      if (!CSH.bStressSweeperHomeEdition) 
        Caption.bLeftText = false; 
      CaptionDn = new GraphCaption(CX1, CX2);
      TimeScale = new GraphTimeScale(CX1, CX2);
      Scale = new GraphBar();
      Bar = new GraphBar();
      Plot = new BarGraph();

      Caption.Location = new Point(xp - CX1, yp - CY1 + 2);
      Caption.Name = "Graph1";
      Caption.Size = new Size(p1 + CX1 + CX2, CY1);
      Caption.TabIndex = 0;
      Caption.TabStop = true;
      Caption.Text = "Graph";
      Caption.BackColor = Color.Transparent;

      // Here the time scale starts CY2 above the plot's bottom edge and is 2*CY2 tall.
      // RecalcLayout instead places it at the plot's bottom edge with height CY2.
      TimeScale.Location = new Point(xp - CX1, yp + p2 - CY2);
      TimeScale.Name = "Graph1";
      TimeScale.Size = new Size(p1 + CX1 + CX2, CY2 + CY2);
      TimeScale.TabIndex = 0;
      TimeScale.TabStop = true;
      TimeScale.Text = "Graph";
      TimeScale.bDrawScale = false;
      TimeScale.BackColor = Color.Transparent;

      Scale.Location = new Point(xp - CX1, yp);
      Scale.Name = "Graph1";
      Scale.Size = new Size(CX1, p2);
      Scale.TabIndex = 0;
      Scale.TabStop = true;
      Scale.Text = "Graph";
      Scale.bDrawScale = false;
      Scale.BackColor = Color.Transparent;

      Bar.Location = new Point(xp + p1, yp);
      Bar.Name = "Graph1";
      Bar.Size = new Size(CX2, p2);
      Bar.TabIndex = 0;
      Bar.TabStop = true;
      Bar.Text = "Graph";
      Bar.bDrawScale = false;
      Bar.BackColor = Color.Transparent;

      Plot.Location = new Point(xp, yp);
      Plot.Name = "Graph2";
      Plot.Size = new Size(p1, p2);
      Plot.TabIndex = 0;
      Plot.TabStop = true;
      Plot.Text = "Graph";
      Plot.bGrid = false;
      Plot.BackColor = Color.Transparent;

      // This reads TimeScale.Bottom, so the time scale must already be placed.
      CaptionDn.Location = new Point(xp - CX1, TimeScale.Bottom);
      CaptionDn.Name = "Graph2";
      CaptionDn.bDrawLine = false;
      CaptionDn.bLeftText = false;
      CaptionDn.Size = new Size(p1 + CX1 + CX2, CY3);
      CaptionDn.TabIndex = 0;
      CaptionDn.TabStop = true;
      CaptionDn.Text = "Graph";
      CaptionDn.BackColor = Color.Transparent;

      // In WinForms, controls added earlier sit in front of later ones in z-order.
      Form.Controls.Add(Caption);
      Form.Controls.Add(Scale);
      Form.Controls.Add(TimeScale);
      Form.Controls.Add(Bar);
      Form.Controls.Add(Plot);
      Form.Controls.Add(CaptionDn);

      // Rect spans from the caption's top to the lower caption's bottom. In the example above,
      // Caption.Top=2 and CaptionDn.Bottom=107+20+23=150, so dz=148.
      int dz = CaptionDn.Bottom - Caption.Top;
      Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, dz);
      Parent = Form;
    }

    public void AddButtons(int Types, GraphsID ID)
    {
      if (Caption != null)
        Caption.AddButtons(Types, ID);
    }

    public void RecalcLayout(int x, int y, int dx, int dy)
    {
      // This guard makes calls made before Initialize do nothing, since the child controls don't
      // exist yet.
      if (Parent == null) 
        return;

      int xp = x + CX1;
      int yp = y + CY1;
      int p1 = dx - CX1 - CX2;
      int p2 = dy - CY1 - CY3 - CY2;

      Caption.Location = new Point(xp - CX1, yp - CY1 + 2);
      Caption.Size = new Size(p1 + CX1 + CX2, CY1);

      TimeScale.Location = new Point(xp - CX1, yp + p2);
      TimeScale.Size = new Size(p1 + CX1 + CX2, CY2);

      // This depends on TimeScale having been repositioned on the line above.
      CaptionDn.Location = new Point(xp - CX1, TimeScale.Bottom);
      CaptionDn.Size = new Size(p1 + CX1 + CX2, CY3);

      Scale.Location = new Point(xp - CX1, yp);
      Scale.Size = new Size(CX1, p2);

      Bar.Location = new Point(xp + p1, yp);
      Bar.Size = new Size(CX2, p2);

      Plot.Location = new Point(xp, yp);
      Plot.Size = new Size(p1, p2);
      Plot.bGetParentBkg = true;

      int dz = CaptionDn.Bottom - Caption.Top;
      Rect = new Rectangle(Caption.Left, Caption.Top, Caption.Width, dz);
    }

    public void Add(float _Val)
    {
      // This only stores the value; the plot advances when Draw calls Tick.
      Plot.Val = _Val;
    }

    public void Draw()
    {
      Plot.Tick();
    }

    public void SetCaption(String Name, bool bRedraw)
    {
      Caption.GraphName = Name;
      if (bRedraw)
        Caption.Invalidate();
    }

    public void SetScale(float Beg, float Dim, bool bRedraw)
    {
      Plot.Beg = Beg;
      Plot.Gain = Dim;
    }

    public void SetReadOut()
    {
      Caption.bReadOut = true;
      Caption.bReadOutOnly = true;
      // The cast truncates toward zero, so 12.9 shows as "12" and -3.7 as "-3".
      int XV = (int)(Plot.Val);
      Caption.ReadOut = XV.ToString();
      Caption.DrawCaption();
    }

    public void SetView(bool bView)
    {
      Caption.Visible = bView;
      CaptionDn.Visible = bView;
      TimeScale.Visible = bView;
      Scale.Visible = bView;
      Bar.Visible = bView;
      Plot.Visible = bView;
    }

    public void ResetPacerName()
    {
      // This copies the lower caption's name into the plot's text.
      Plot.TextC = CaptionDn.GraphName;
    }


  } // class
} // namespace
