/*
 * The controls are built off screen and drawn into a bitmap through their own drawing methods, and
 * pixel colours are checked at positions worked out from the range and the value. The panel tests
 * instead build a Form1, refill one ChoiceBar of its left panel, and send it a simulated click or
 * visibility change. They then read Form1.bLeftBar or the bar's height. RedPlot gives a plot whose
 * only drawn mark is a red line, so any red pixel found belongs to the plotted values.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// The graph and panel controls the screens draw with: what they draw from the values they
	// are given, and where a click in the left panel goes.
	public class ControlsTests
	{
		public ControlsTests()
		{
			TestEnv.Init();
		}

		/// <summary>
		/// The bitmap has the control's own size, so a pixel position is a plot position. The white
		/// fill means only the pen can leave a red pixel.
		/// </summary>
		static Bitmap Draw(GraphSingle plot)
		{
			Bitmap bm = new Bitmap(plot.Width, plot.Height);
			using (Graphics g = Graphics.FromImage(bm))
			{
				g.Clear(Color.White);
				plot.DrawPlot(g);
			}
			return bm;
		}

		/// <summary>
		/// A threshold rather than an exact match, so shades of red near pure red also count as the
		/// line.
		/// </summary>
		static bool IsRed(Color c)
		{
			return c.R > 200 && c.G < 80 && c.B < 80;
		}

		static GraphSingle RedPlot()
		{
			GraphSingle plot = new GraphSingle(2);
			plot.Size = new Size(120, 100);
			// Grid, edge and smoothing are off so that nothing but the line can be red.
			plot.bGrid = false;
			plot.bEdge = false;
			plot.bSmoothing = false;
			plot.SetGraphPen(Color.Red, 1);
			return plot;
		}

		static void Click(Control c)
		{
			// A single left press at (2, 2), inside the element's bounds.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
			// The protected handlers are invoked directly, so the control reacts to a down and an
			// up as it would to a real click.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
		}

		[Fact]
		public void AutoScaleFitsTheRangeToTheValues()
		{
			using (GraphSingle plot = RedPlot())
			{
				// A range of 0..20 does not hold the values 60 and 80, so a rescale must move Beg.
				plot.Beg = 0;
				plot.Gain = 20;
				// Off, the range stays as set.
				for (int i = 0; i < plot.GraphTrend.ASize; i++)
					plot.GraphTrend.Add(i % 2 == 0 ? 60 : 80);
				// AutoScale reports false while GraphTrend.bAutoScale is off.
				Assert.False(plot.AutoScale());
				Assert.Equal(0, plot.Beg);

				plot.GraphTrend.bAutoScale = true;
				Assert.True(plot.AutoScale());
				Assert.True(plot.Beg <= 60 && plot.Beg + plot.Gain >= 80);
			}
		}

		[Fact]
		public void TheLineIsDrawnAtTheHeightOfItsValue()
		{
			using (GraphSingle plot = RedPlot())
			{
				plot.Beg = 0;
				plot.Gain = 100;
				for (int i = 0; i < plot.GraphTrend.ASize; i++)
					plot.GraphTrend.Add(25);
				using (Bitmap bm = Draw(plot))
				{
					// 25 of 0..100 is a quarter up a 100 pixel plot.
					Assert.True(IsRed(bm.GetPixel(60, 75)));
					// Halfway up would be the value 50, where no line is drawn.
					Assert.False(IsRed(bm.GetPixel(60, 50)));
				}
			}
		}

		[Fact]
		public void FirstValuesBelowZeroValAreLeftOutOnlyWhenAsked()
		{
			using (GraphSingle plot = RedPlot())
			{
				// The range is -50..50, so on the 100 pixel plot -1 falls at 100 - 49 = 51 and 50
				// at the top row 0.
				plot.Beg = -50;
				plot.Gain = 100;
				// The score is -1 until the engine has one, then 50.
				for (int i = 0; i < plot.GraphTrend.ASize; i++)
					plot.GraphTrend.Add(i < plot.GraphTrend.ASize / 2 ? -1 : 50);

				// With no flag set, the leading -1 values are drawn on the left half.
				using (Bitmap bm = Draw(plot))
					Assert.True(IsRed(bm.GetPixel(20, 51)));

				// With the flag set, the leading run of -1 is not drawn, while the later 50s still
				// are, on the right half at the top.
				plot.bIgnoreFirstZero = true;
				using (Bitmap bm = Draw(plot))
				{
					Assert.False(IsRed(bm.GetPixel(20, 51)));
					Assert.True(IsRed(bm.GetPixel(100, 0)));
				}
			}
		}

		[Fact]
		public void ScoreZonesComeFromTheBandScale()
		{
			using (GraphSingle plot = new GraphSingle(2))
			{
				float l = 0, m = 0, h = 0;
				// No zones are reported before a band scale is set.
				Assert.False(plot.GetCurrentZones(ref l, ref m, ref h));
				plot.SetBandScale(30, 50, 70);
				Assert.True(plot.GetCurrentZones(ref l, ref m, ref h));
				Assert.Equal(new float[] { 30, 50, 70 }, new float[] { l, m, h });
			}
		}

		[Fact]
		public void TrendPointsAreTheMeansOfTheirBlock()
		{
			// Two inputs per point: the point is their mean, written when the block is full.
			Trend t = new Trend(10, 2, 1, 4, 0, 100, false);
			t.Add(70);
			// After one input the block of two is not full, so no point is written yet.
			Assert.Equal(0, t.Fill);
			t.Add(80);
			Assert.Equal(1, t.Fill);
			Assert.Equal(75f, t.Last());
		}

		[Fact]
		public void PacerBarIsFilledUpToItsValueInThePhaseColour()
		{
			using (BarGraph bar = new BarGraph())
			{
				// On a 200 pixel bar a value of 0.25 fills the bottom quarter, rows 150 to 199.
				// Row 175 lies inside the fill and row 60 lies outside it.
				bar.Size = new Size(60, 200);
				bar.bGrid = false;
				bar.Val = 0.25f;
				using (Bitmap bm = new Bitmap(60, 200))
				{
					using (Graphics g = Graphics.FromImage(bm))
						bar.DrawScale(g);
					Assert.Equal(GraphProperties.Pacer_Color.ToArgb(), bm.GetPixel(30, 175).ToArgb());
					Assert.NotEqual(GraphProperties.Pacer_Color.ToArgb(), bm.GetPixel(30, 60).ToArgb());

					// Phase 3 changes the fill to SuperbRSAColor, compared at full alpha.
					bar.Phase = 3;
					using (Graphics g = Graphics.FromImage(bm))
						bar.DrawScale(g);
					Assert.Equal(Color.FromArgb(255, GraphSingle.SuperbRSAColor).ToArgb(), bm.GetPixel(30, 175).ToArgb());
				}
			}
		}

		[Fact]
		public void LeftPanelClickSendsItsCommandUnlessDisabled()
		{
			using (Form1 f = new Form1())
			{
				ChoiceBar bar = f.LeftPanel.ChBar1;
				// Clear leaves the bar with only the elements added here.
				bar.Clear();
				ChoiceElem elem = bar.AddElement(null, "Panel", tCommands.ID_LEFTPANEL_OPENCLOSE);
				// An element with empty text acts as a spacer even though it carries the same
				// command.
				ChoiceElem spacer = bar.AddElement(null, "", tCommands.ID_LEFTPANEL_OPENCLOSE);
				bar.RecalcLayout();

				// The starting state is taken as found, and each assert is relative to it.
				bool open = f.bLeftBar;
				Click(elem);
				Assert.Equal(!open, f.bLeftBar);

				// A spacer sends nothing.
				Click(spacer);
				Assert.Equal(!open, f.bLeftBar);

				// Going by the asserts, passing true here stops the element's command, and passing
				// false lets it through again.
				f.LeftPanel.SetEnable(tCommands.ID_LEFTPANEL_OPENCLOSE, true);
				Click(elem);
				Assert.Equal(!open, f.bLeftBar);

				f.LeftPanel.SetEnable(tCommands.ID_LEFTPANEL_OPENCLOSE, false);
				Click(elem);
				Assert.Equal(open, f.bLeftBar);
			}
		}

		[Fact]
		public void HidingThePacerControlShortensTheGroup()
		{
			using (Form1 f = new Form1())
			{
				ChoiceBar bar = f.LeftPanel.ChBar2;
				bar.Clear();
				bar.AddElement(null, "Pacer", tCommands.ID_PACER);
				bar.AddPacerCtrl(tCommands.ID_CLEAR);
				bar.RecalcLayout();
				// This is the baseline height with the pacer control shown.
				int withPacer = bar.Height;

				f.LeftPanel.PacerControl(false);
				Assert.True(bar.Height < withPacer);
				f.LeftPanel.PacerControl(true);
				// Showing the control again restores the exact height.
				Assert.Equal(withPacer, bar.Height);

				// A group cleared for another screen has no pacer control left.
				bar.Clear();
				bar.AddElement(null, "Pacer", tCommands.ID_PACER);
				bar.RecalcLayout();
				Assert.True(bar.Height < withPacer);
			}
		}
	}
}
