using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using lanvavik;
using Xunit;

namespace Tests
{
	// The resource sets the forms and controls load in their constructors (the .resx files next
	// to them, the placeholder images and image lists), and Form1's embedded icons.
	public class ResourcesTests : IDisposable
	{
		readonly string cwd = Directory.GetCurrentDirectory();
		readonly string dbName = CSH.MainConfig.stSettings.DB_Name;

		public ResourcesTests()
		{
			TestEnv.Init();
			string dir = TestEnv.NewDir("resources");
			Directory.SetCurrentDirectory(dir);
			CSH.MainConfig.stSettings.DB_Name = dir + "\\ssp.sdf";
		}

		public void Dispose()
		{
			CSH.MainConfig.stSettings.DB_Name = dbName;
			Directory.SetCurrentDirectory(cwd);
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}

		[Fact]
		public void EachFormAndControlLoadsItsResourceSet()
		{
			using (Form1 f = new Form1())
			{
				// Form1 names four images in each of its image lists, and the toolbar buttons take
				// indices 3, 0 and 2 from them.
				Assert.NotNull(f.Icon);
				Assert.NotNull(Form1.GetIcon());
				Assert.Equal(4, Field<ImageList>(f, "HelpIms").Images.Count);

				var make = new List<Func<Control>> {
					() => new ConfigScreen(), () => new DataBaseList(), () => new Export(),
					() => new GraphCaption(0, 0), () => new LeadPanel(), () => new ModifySettings(),
					() => new MyStatusBar(0, 0), () => new MyToolBar(0, 0), () => new NoteDlg(),
					() => new PacerHeader(), () => new Progress(), () => new PWHint("Q", "A"),
					() => new ResForm(), () => new ScoreAudio(), () => new SelectSession(),
					() => new SessionSummary(), () => new SessionSummary2(), () => new SessionSummarySSH(),
					() => new StartMenu(), () => new StartTraining(), () => new SwitchClient(),
					() => new Trainee(), () => new TraineeCompact(), () => new TraineeCompactOV(),
					() => new TraineeInfo(), () => new Training(), () => new UpdateKey(),
					() => new UserCompact(), () => new ViewHistory2(), () => new ViewHistorySSH(),
					() => new ViewReport(), () => new ViewReportSSH(),
				};
				var failed = new List<string>();
				foreach (Func<Control> m in make)
				{
					try
					{
						using (Control c = m())
						{
							// LeadPanel places its buttons by the size of their first image.
							if (c is LeadPanel)
								Assert.NotNull(Field<ImageRes>(c, "M_Edit").Image1);
						}
					}
					catch (Exception e)
					{
						failed.Add(e.ToString());
					}
				}
				Assert.Empty(failed);
			}
		}
	}
}
