/*
 * Tests BaseForm's save prompt through a small Screen subclass, and checks FontManager.CreateFont.
 * Screen counts calls to SaveAfterCheck and returns a chosen SaveResult. Each prompt test sets
 * bCheckChanges and calls ChangedData in some order, then runs CheckSave. While CheckSave waits on
 * its modal question, a WinForms timer keeps ticking inside that dialog's message loop and
 * supplies the answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// BaseForm's save prompt (CheckSave, as the screens' CloseForm calls it) and FontManager.
	public class TypesTests
	{
		class Screen : BaseForm
		{
			public int Saves;
			public bool SaveResult = true;
			public override bool SaveAfterCheck()
			{
				Saves++;
				// Clears the unsaved-changes flag; SaveResult alone then decides what CheckSave
				// returns, as the Yes test shows.
				bNeedToSave = false;
				return SaveResult;
			}
		}

		public TypesTests()
		{
			TestEnv.Init();
		}

		// Runs CheckSave and gives the answer to the question it asks; Asked tells whether it asked.
		static bool CheckSave(Screen screen, DialogResult answer, out bool asked)
		{
			bool bAsked = false;
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) => {
					// Copied first because setting DialogResult on a modal form closes it, which
					// changes OpenForms while it is being enumerated.
					foreach (Form f in new System.Collections.ArrayList(Application.OpenForms)) {
						if (f != screen && f.Modal) {
							bAsked = true;
							f.DialogResult = answer;
						}
					}
				};
				timer.Start();
				bool result = screen.CheckSave();
				// Stopped before returning so the timer cannot answer a dialog that opens later.
				timer.Stop();
				asked = bAsked;
				return result;
			}
		}

		[Fact]
		public void ChangesMadeBeforeTrackingStartsAreNotAskedAbout()
		{
			using (var screen = new Screen())
			{
				screen.ChangedData();     // controls being filled
				screen.bCheckChanges = true;
				bool asked;
				// ChangedData ran while tracking was off, so nothing is pending and CheckSave
				// returns true without showing the question.
				Assert.True(CheckSave(screen, DialogResult.Cancel, out asked));
				Assert.False(asked);
				Assert.Equal(0, screen.Saves);
			}
		}

		[Fact]
		public void YesSavesAndTheSaveDecidesWhetherTheScreenCloses()
		{
			using (var screen = new Screen { SaveResult = false })
			{
				screen.bCheckChanges = true;
				screen.ChangedData();
				bool asked;
				Assert.False(CheckSave(screen, DialogResult.Yes, out asked));
				Assert.True(asked);
				Assert.Equal(1, screen.Saves);
			}
		}

		[Fact]
		public void NoDropsTheChangesAndCloses()
		{
			using (var screen = new Screen())
			{
				screen.bCheckChanges = true;
				screen.ChangedData();
				bool asked;
				Assert.True(CheckSave(screen, DialogResult.No, out asked));
				Assert.Equal(0, screen.Saves);
				// No discarded the pending change, so this call finds nothing to ask about.
				Assert.True(CheckSave(screen, DialogResult.Yes, out asked));
				Assert.False(asked);
			}
		}

		[Fact]
		public void CancelKeepsTheScreenOpenWithItsChanges()
		{
			using (var screen = new Screen())
			{
				screen.bCheckChanges = true;
				screen.ChangedData();
				bool asked;
				Assert.False(CheckSave(screen, DialogResult.Cancel, out asked));
				Assert.Equal(0, screen.Saves);
				// Cancel kept the change pending, so the question is shown again.
				Assert.False(CheckSave(screen, DialogResult.Cancel, out asked));
				Assert.True(asked);
			}
		}

		[Fact]
		public void FontManagerGivesEachCallerItsOwnFontAsAsked()
		{
			Font a = FontManager.CreateFont("Verdana", 14, FontStyle.Bold, GraphicsUnit.Pixel, 0xcc);
			Font b = FontManager.CreateFont("Verdana", 14, FontStyle.Bold, GraphicsUnit.Pixel, 0xcc);
			Assert.Equal(14f, a.Size);
			Assert.Equal(FontStyle.Bold, a.Style);
			Assert.Equal(GraphicsUnit.Pixel, a.Unit);
			Assert.Equal(204, a.GdiCharSet);
			// b must stay usable after a is disposed, which requires each call to return its own
			// Font.
			a.Dispose();                 // a caller's using block
			Assert.Equal(14f, b.Size);
			Assert.NotNull(b.FontFamily.Name);
			b.Dispose();
		}
	}
}
