/*
 * Shows a topmost reminder window on a schedule kept in the registry through RegistrData, and
 * launches a companion program when the user accepts. The form starts minimized and hidden; timer1
 * polls every half second, compares today's schedule slots with the stored last-start stamp and
 * calls ShowMainWindow, which stops polling and starts timer2 as a display timeout. Start (button,
 * form click or Enter) hides the window and runs the companion to completion; Cancel, any other
 * key or the timeout only hide it. Each path calls SetStart to store a fresh stamp, then resumes
 * polling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Timers;

namespace Schedule
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Start;
		private System.Windows.Forms.Button Cancel;

		/// <summary>
		/// Passed to every RegistrData call to choose the registry key: zero selects AWSKeyHome,
		/// any other value AWSKeyPro.
		/// </summary>
		private int Version;

		/// <summary>
		/// Both timers set SynchronizingObject to this form, so their Elapsed handlers run on the
		/// UI thread and may touch controls; timer1 is the 500 ms schedule poll, timer2 the display
		/// timeout.
		/// </summary>
		private System.Timers.Timer timer1;
		private System.Timers.Timer timer2;
		/// <summary>
		/// Placement flags read by GetParameters: 1, 2, 4 pick left, centre, right and 8, 16, 32
		/// pick top, middle, bottom.
		/// </summary>
		private int Pos;


		private System.Drawing.Font MessageFont;
		private System.Drawing.SolidBrush MessageBr;

		private string Message = "";

		private int MessageDuration = 10;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
		
		private System.Drawing.StringFormat SF = new System.Drawing.StringFormat();
		/// <summary>
		/// Window size taken from the background image and clamped to the screen; while zero,
		/// ShowMainWindow leaves the size alone.
		/// </summary>
		private int SW;
		private int SH;


		public Form1()
		{
			InitializeComponent();

			this.Hide();
			this.Paint+=new PaintEventHandler(Form1_Paint);
			this.Click+=new EventHandler( Form1_Click );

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.Start = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.timer1 = new System.Timers.Timer();
			this.timer2 = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).BeginInit();
			this.SuspendLayout();
			// 
			// Start
			// 
			this.Start.Location = new System.Drawing.Point(57, 224);
			this.Start.Name = "Start";
			this.Start.TabIndex = 0;
			this.Start.Text = "Start";
			this.Start.Visible = false;
			this.Start.Click += new System.EventHandler(this.Start_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(161, 224);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "Cancel";
			this.Cancel.Visible = false;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// timer2
			// 
			this.timer2.Interval = 10000;
			this.timer2.SynchronizingObject = this;
			this.timer2.Elapsed += new System.Timers.ElapsedEventHandler(this.timer2_Elapsed);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(320, 272);
			this.ControlBox = false;
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Start);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Resilience Builder Reminder";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		/// 
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Returns null instead of throwing when the file cannot be loaded as a bitmap.
		/// </summary>
		private Bitmap GetImage( string File )
		{
			Bitmap bm;
			
			try
			{
				bm = new Bitmap( File );
				return bm;
			}
			catch( System.Exception ex )
			{
				string Err = "Read File Exception:" + ex.ToString() + "{" + File + "}";
			}
			return null;
		}

		private void GetParameters()
		{
			string BkImageFile = "";
			int MessageFontSize = 10;
			// This 10 survives only if opening the registry key throws; otherwise
			// GetMessagePosition first sets 1, which stays when no integer value can be read.
			Pos = 10;
			string str = "";
			if( RegistrData.GetName( Version, ref str ) )
			{
				this.Text = str;
			}

			RegistrData.GetMessagePosition( Version, ref Pos );
			RegistrData.GetMessageFontSize( Version, ref MessageFontSize );
			// A missing size reads as 0, so it ends up at the 8 pixel minimum.
			if( MessageFontSize < 8 )
			{
				MessageFontSize = 8;
			}
			// The size is in pixels, not points, because of GraphicsUnit.Pixel.
			MessageFont = new Font( "Verdana", (float)MessageFontSize, FontStyle.Bold, GraphicsUnit.Pixel );
			int MessageFontColor = 0;
			RegistrData.GetMessageFontColor( Version, ref MessageFontColor );
			// The stored integer is taken as a packed ARGB value, so its top byte sets the alpha.
			MessageBr = new SolidBrush( Color.FromArgb( MessageFontColor ));

			RegistrData.GetMessage( Version, ref Message );
			RegistrData.GetMessageDuration( Version, ref MessageDuration );

			RegistrData.GetBkImageFile( Version, ref BkImageFile );
			// Images are looked up in an images folder under the current working directory, not
			// the program folder; a file that fails to load leaves the designer background in
			// place.
			if( BkImageFile.Length > 0 )
			{
				string ImageFile = Path.Combine( Directory.GetCurrentDirectory(), "images", BkImageFile );
				try
				{
					Bitmap bm = GetImage( ImageFile );
					if( bm != null )
					{
						this.BackgroundImage = bm;
					}

				}
				catch
				{
				}

			}
			if( this.BackgroundImage != null )
			{
				SW = this.BackgroundImage.Width;
				SH = this.BackgroundImage.Height;
				int ScreenWidth;
				int ScreenHeight;
				Rectangle working = Screen.PrimaryScreen.WorkingArea;
				ScreenWidth = working.Right;
				ScreenHeight = Screen.PrimaryScreen.WorkingArea.Bottom;
				// A 2000-pixel-wide image on a working area whose right edge is 1920 gives SW
				// 1880, keeping a 40-pixel margin.
				if( SW > ScreenWidth - 40 )
				{
					SW = ScreenWidth - 40;
				}
				if( SH > ScreenHeight - 40 )
				{
					SH = ScreenHeight - 40;
				}

				this.Size = new Size( SW, SH );

				int PosY=0;
				int PosX=0;
				// Within each group a later flag wins, so 8|16 lands in the middle. Pos 10 (8|2)
				// gives the top edge, centred horizontally: PosX = (1920 - 800) / 2 = 560 for an
				// 800-pixel window.
				if( ( Pos & 8 ) > 0 )
				{
					PosY = 0;
				}
				if( ( Pos & 16 ) > 0 )
				{
					PosY = ( ScreenHeight - SH ) / 2;
				}
				if( ( Pos & 32 ) > 0 )
				{
					PosY = ( ScreenHeight - SH );
				}
				
				if( ( Pos & 1 ) > 0 )
				{
					PosX = 0;
				}
				if( ( Pos & 2 ) > 0 )
				{
					PosX = ( ScreenWidth - SW ) / 2;
				}
				if( ( Pos & 4 ) > 0 )
				{
					PosX = ( ScreenWidth - SW );
				}
				Location = new Point( PosX, PosY );
				this.Update();
				int CaptionHeight = System.Windows.Forms.SystemInformation.CaptionHeight;
				// Buttons sit 40 pixels in from the right edge and two button heights plus the
				// caption above the bottom, Start 40 pixels left of Cancel.
				Cancel.Location = new Point( SW - Cancel.Width - 40, SH - Cancel.Height * 2 - CaptionHeight );
				Start.Location = new Point( Cancel.Location.X - Start.Width - 40, SH - Cancel.Height * 2 - CaptionHeight );				

			}
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			GetParameters();
		}

		/// <summary>
		/// _Start and _Cancel differ only in StartApplication; both stamp the last start, stop the
		/// timeout, hide and resume polling.
		/// </summary>
		private void _Start()
		{
			SetStart();
			this.timer2.Enabled = false;
			this.Hide();
			// Takes the window off the screen before StartApplication blocks this thread.
			Application.DoEvents();
			StartApplication();
			// Polling resumes only after the companion has exited, since StartApplication waits
			// for it.
			this.timer1.Enabled = true;
		}
		private void _Cancel()
		{
			SetStart();
			this.timer2.Enabled = false;
			this.Hide();
			this.timer1.Enabled = true;
		}
		private void Start_Click(object sender, System.EventArgs e)
		{
			_Start();

		}
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			_Cancel();
		}

		/// <summary>
		/// Stamps now plus one minute as the last start, time and date stored separately, the year
		/// as an offset from 2000. The extra minute puts the stamp after the slot just shown, so
		/// timer1's check that the slot start is at or after the last stamp fails for that slot.
		/// </summary>
		private void SetStart()
		{
			TimeStr CurTime = new TimeStr( true );
			DateTime CT = System.DateTime.Now;
			CT = CT.AddMinutes( 1 );
			CurTime.Hour= CT.Hour;
			CurTime.Min = CT.Minute;
			CurTime.Sec = CT.Second;
			DateStr NewDate = new DateStr( true );

			NewDate.Year = CT.Year - 2000;
			NewDate.Month = CT.Month;
			NewDate.Day = CT.Day;
			RegistrData.SetLastStart( this.Version, CurTime );
			RegistrData.SetLastStart( this.Version, NewDate );

		}

		/// <summary>
		/// Returns early if CheckProgram finds the companion already running; otherwise starts it
		/// from the application folder with no window and blocks this UI thread until it exits.
		/// Launch errors are swallowed.
		/// </summary>
		private void StartApplication()
		{
			SetStart();
			if( CheckProgram() )
			{
				return;
			}

			try
			{
				ProcessStartInfo OSpecified = new ProcessStartInfo();
				OSpecified.Arguments="";
				OSpecified.FileName = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "stresssweeper.exe" );
				OSpecified.UseShellExecute=false;
				OSpecified.CreateNoWindow=true;
				Process myProcess = new Process();
				myProcess.StartInfo = OSpecified;
				myProcess.Start();
				if( myProcess != null )
				{
					myProcess.WaitForExit();
				}
			}
			catch( System.Exception ex )
			{
				string R = ex.ToString();
			}


		}

		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			this.Hide();
			int Update=0;
			RegistrData.GetUpdate( Version, ref Update );
			// A raised Update flag is cleared, settings are reloaded and the window is forced up
			// even while the companion runs; when the value cannot be read, GetUpdate leaves 1,
			// which forces the window too.
			if( Update == 1 )
			{
				Update = 0;
				RegistrData.SetUpdate( Version, Update );
				GetParameters();
				ShowMainWindow(true);
				return;
			}
			if( !this.Visible )
			{
				bool Enable = RegistrData.GetEnableSchedule( Version );
				if( Enable )
				{
					TimeStr FirstStart = RegistrData.GetFirstStart( Version );
					TimeStr LastStart = new TimeStr( true );
					DateStr LastDate = new DateStr( true );
					RegistrData.GetLastStart( Version, ref LastStart );
					RegistrData.GetLastStart( Version, ref LastDate );
					// Out-of-range parts are clamped, but a day that does not exist in its month,
					// such as 31 for month 2, still makes the DateTime constructor throw; the
					// 2000-01-01 fallback lies before every slot, so the next due slot shows.
					if( LastDate.Year < 0 )
					{
						LastDate.Year = 0;
					}
					if( LastDate.Month < 1 )
					{
						LastDate.Month = 1;
					}
					if( LastDate.Month > 12 )
					{
						LastDate.Month = 12;
					}
					if( LastDate.Day < 1 )
					{
						LastDate.Day = 1;
					}
					if( LastDate.Day > 31 )
					{
						LastDate.Day = 31;
					}
					System.DateTime sdtLast;
					try
					{
						sdtLast = new System.DateTime( LastDate.Year + 2000, LastDate.Month, LastDate.Day, LastStart.Hour, LastStart.Min, LastStart.Sec );
					}
					catch
					{
						sdtLast = new System.DateTime( 2000, 1, 1, 0, 0, 0 );
					}
					System.DateTime CurTime = System.DateTime.Now;
					// The repeat value is split into hours and minutes: 90 gives InHour 1 and
					// InMinute 30.
					int Interval = RegistrData.GetRepeat( Version );
					int InMinute = Interval % 60;
					int InHour = Interval / 60;
					System.DateTime FT = new DateTime( CurTime.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, FirstStart.Hour, FirstStart.Min, FirstStart.Sec );
					System.TimeSpan sp2 = System.DateTime.Now - FT;
					// Nothing is due before today's first start time.
					if( sp2.TotalSeconds > 0 )
					{
						// With no repeat there is one slot per day: show once if today's first
						// start is later than the last stamp.
						if( Interval == 0 )
						{
							System.TimeSpan LastSp = FT-sdtLast;
							if( LastSp.TotalSeconds > 0 )
							{
								ShowMainWindow( false );
								return;
							}
						}
						else
						{
							bool bMidnight = false;

							// Slot i runs from first start plus i intervals up to the next slot.
							// With first start 9:00, interval 90 and now 11:00, slot 0 (9:00 to
							// 10:30) is passed over and slot 1 (10:30 to 12:00) matches, shown
							// only if the last stamp is at or before 10:30. At most 60 slots are
							// tried.
							for( int i = 0; i < 60; i++ )
							{
								System.DateTime FT2 = new DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, FirstStart.Hour, FirstStart.Min, FirstStart.Sec );
								FT2 = FT2.AddHours( i * InHour );
								FT2 = FT2.AddMinutes( i * InMinute );

								System.DateTime NextTime = System.DateTime.Now;

								try
								{
									NextTime = new DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, FirstStart.Hour, FirstStart.Min, FirstStart.Sec );
									NextTime = NextTime.AddHours( ( i+1 ) * InHour );
									NextTime = NextTime.AddMinutes( ( i+1 ) * InMinute );
								}
								catch
								{
									NextTime = new DateTime( System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59 );
									bMidnight = true;
								}
								System.TimeSpan InSp = System.DateTime.Now - FT2;
								System.TimeSpan NextSp = System.DateTime.Now - NextTime;
								System.TimeSpan LastSp = FT2-sdtLast;
							
								if( InSp.TotalSeconds >= 0 &&  
									NextSp.TotalSeconds < 0 &&
									LastSp.TotalSeconds >= 0 )
								{
									ShowMainWindow( false );
									return;
								}
								else
								{
									if( InSp.TotalSeconds < 0 )
									{
										// 時刻未満はこれ以上まわんなくてもいいよね
										return;
									}

									// 時計が24時を回った場合はこれ以下もだめだよね
									if( bMidnight )
									{
										return;
									}
									if( InSp.TotalSeconds < 0 )
									{
										// 時刻未満はこれ以上まわんなくてもいいよね
										return;
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Polling stops here; the Start, Cancel and timeout paths turn it back on, and so does
		/// the skip below. Unless forced, nothing shows while the companion runs.
		/// </summary>
		private void ShowMainWindow( bool bForce )
		{
			this.timer1.Enabled = false;

			if( CheckProgram() && !bForce )
			{
				this.timer1.Enabled = true;
				return;
			}
			// Already showing: polling stays off and timer2 is left as it is.
			if( this.Visible )
			{
				return;
			}
			// A MessageDuration of zero or less keeps the current interval, because Timer.Interval
			// rejects zero or less.
			if( MessageDuration > 0 )
			{
				this.timer2.Interval = MessageDuration * 1000;
			}
			this.timer2.Enabled = true;
			this.Focus();
			this.Visible = true;
			Show();
			this.Focus();
			// The form was created minimized, so the state is set to Normal and the clamped size
			// reapplied after showing.
			this.WindowState = FormWindowState.Normal;

			if( SW > 0 && SH > 0 )
			{
				this.Size = new Size( SW, SH );
			}
		}
		private void timer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			SetStart();
			this.timer2.Enabled = false;
			this.Hide();
			this.timer1.Enabled = true;
		}

		/// <summary>
		/// True when at least one process with the companion's name exists.
		/// </summary>
		private bool CheckProgram()
		{
			bool Result = false;
			System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName( "StressSweeper" );
			if( ps != null && ps.GetLongLength( 0 ) > 0 )
			{
				Result = true;
			}
			return Result;
		}

		private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			DrawMedStr( e.Graphics, this.ClientRectangle );
		}

		/// <summary>
		/// Draws white copies one pixel left, right, above and below, then the brush colour on top,
		/// giving a white outline. The offsets step (-1,0), (+2,0), (-1,-1), (0,+2), (0,-1), ending
		/// back at the start; R is a copied struct, so the caller's rectangle is unchanged.
		/// </summary>
		public void BkgDrawString(Graphics g, string str, Font font, Brush br, Rectangle R, StringFormat Sf)
		{
			R.Offset(-1,0);
			g.DrawString(str, font, Brushes.White, R,Sf);
			R.Offset(2,0);
			g.DrawString(str, font, Brushes.White, R,Sf);
			R.Offset(-1,-1);
			g.DrawString(str, font, Brushes.White, R,Sf);
			R.Offset(0,2);
			g.DrawString(str, font, Brushes.White, R,Sf);
			R.Offset(0,-1);
			g.DrawString(str, font, br, R,Sf);

		}
		/// <summary>
		/// Draws nothing until GetParameters has created MessageFont; the message is centred both
		/// ways in the client area.
		/// </summary>
		private void DrawMedStr(Graphics g, Rectangle R)
		{
			if( MessageFont != null )
			{
				System.Drawing.SizeF sF;
				sF = g.MeasureString( Message, MessageFont );
				System.Drawing.Size sz;
				sz = sF.ToSize();
				int tx = R.Top;
				int ch = R.Height/2;
				int fh = sz.Height/2;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				SF.Alignment = StringAlignment.Center;
				SF.LineAlignment = StringAlignment.Center;
				this.BkgDrawString( g, Message, MessageFont, MessageBr, this.ClientRectangle, SF );
			}
		}

		private void Form1_Click(object sender, System.EventArgs e)
		{
			this.Start_Click( sender, e );	
		}

		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void Form1_KeyPress(object sender,System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter starts; every other character key cancels.
			if( e.KeyChar == '\r' )
			{
				this._Start();
			}
			else
			{
				this._Cancel();
			}
		}

		private void Form1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
	}
}
