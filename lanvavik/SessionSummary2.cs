/*
 * A borderless, always-on-top form that shows one session as two stacked graphs: heart rate above
 * (with breath as a second signal when Form1.bUseBreath is set) and a score trace below. LoadData
 * fills both graphs. For a stored session it fetches the record by ID, replays the samples through
 * Draws' offline pipeline and then reads points back. In preview mode it reads whatever Draws
 * already holds for the current session. SendCommand carries out toolbar commands through GParent:
 * scrolling and X-scale steps keep both time axes in step, zoom lets one graph fill the form, and
 * the other commands switch pages. bCheckData decides whether CloseForm asks to save a preview
 * session.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace lanvavik
{
	public class SessionSummary2 : BaseForm
	{
		/// <summary>
		/// SendCommand does nothing while this is null, and Cancel skips its page change.
		/// </summary>
		public Form1 GParent;
		private System.Windows.Forms.ImageList CommandIm;
		private System.ComponentModel.IContainer components;
		
		private GraphObject GraphRaw;
		private GraphObject GraphScore;
		
		/// <summary>
		/// Cleared after a preview session is saved or left for a report or summary page, so
		/// CloseForm stops asking to save it.
		/// </summary>
		private bool bCheckData  = true;
		
		/// <summary>
		/// True when the form shows the current, unsaved session instead of a stored record;
		/// loading, saving and navigation all branch on it.
		/// </summary>
		public bool bPreview;
		public int  ClientID;
		
		/// <summary>
		/// Set by the last ID_ZOOM command; RecalcLayout reads both to choose between the split
		/// view and one full-height graph.
		/// </summary>
		public  GraphsID ZoomID ;
		public  bool     bZoom	;
		
		/// <summary>
		/// Margins in pixels around each graph. On a 776 by 552 form the raw graph sits at (20,20)
		/// and is 736 wide and 552/2-40 = 236 high.
		/// </summary>
		private int SX = 20;
		private int SY = 20;
		
		public SessionSummary2()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because graph positions are derived from the Size
			// set there.
			InitializeMyComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Training));
			this.CommandIm = new System.Windows.Forms.ImageList(components);
			
			this.CommandIm.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.CommandIm.ImageSize = new System.Drawing.Size(16, 16);
			this.CommandIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("CommandIm.ImageStream")));
			this.CommandIm.TransparentColor = System.Drawing.Color.Fuchsia;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(166)))), ((int)(((byte)(183)))));
			this.ClientSize = new System.Drawing.Size(776, 552);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Training";
			this.Text = "Trainee";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Trainee_Load);
			

			
		}
		#endregion
		
		private void InitializeMyComponent()
		{
			
			System.Resources.ResourceManager resources   = new System.Resources.ResourceManager(typeof(Form1));
			
			GraphRaw = new GraphObject();			
			GraphScore = new GraphObject();			
			
			SuspendLayout();
			GraphRaw.Initialize(SX, SY, Size.Width-SX*2, Size.Height/2-SY*2, this);
			// With breath enabled, the raw graph gets a second auto-scaled signal with its own
			// pen, and its caption gains the breath label.
			if( Form1.bUseBreath == true )
			{
				GraphRaw.Plot.AddSecondSignal(32);
				GraphRaw.Plot.GraphTrend2.bAllTrendSave = true;
				GraphRaw.Plot.GraphTrend2.bOffline      = true;				
				GraphRaw.Plot.GraphTrend2.MaxGain       = 1000;
				GraphRaw.Plot.GraphTrend2.MinBeg        = -1000;
				GraphRaw.Plot.GraphTrend2.MaxValue      =  1000;
				GraphRaw.Plot.GraphTrend2.bAutoScale    = true;
				GraphRaw.Plot.GraphTrend2.bRoundScale   = false;
				GraphRaw.Plot.GraphTrend2.bOut          = true;
				GraphRaw.Plot.SetGraphPen2(CSH.MainConfig.GetBrColor(), 2);
			}
			GraphRaw.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT |
				GrButtonType.XSCALE_DECR_BT |GrButtonType.XSCALE_INCR_BT |GrButtonType.YSCALE_DECR_BT |GrButtonType.YSCALE_INCR_BT, GraphsID.ID_RAW);	
			GraphRaw.TimeScale.GridX = 5;
			GraphRaw.Plot.GridX = 5;
			GraphRaw.Plot.bDrawEvents = true;
			GraphRaw.Caption.bReadOut = true;
			string S = StringRS.GetString(StringID.IDS_HEART_RATE);
			if( Form1.bUseBreath == true )
			{
				S += ", "+ StringRS.GetString(StringID.IDS_BREATH);
			}
			GraphRaw.SetCaption(S, true);
			GraphRaw.SetScale(50, 80, true, 200, 20);
			GraphRaw.SetTimeScale(0, 120, true, 5, 300);

			GraphRaw.Plot.SetGraphPen(CSH.MainConfig.GetHRTColor(), 2);

			// The score graph starts at Size.Height/2+SY, for example 296 on a 552-pixel form, and
			// is as high as the raw graph.
			GraphScore.Initialize(SX, Size.Height/2+SY, Size.Width-SX*2, Size.Height/2-SY*2, this);
			GraphScore.AddButtons(GrButtonType.ZOOM_BT | GrButtonType.AUTOSCALE_BT |
				GrButtonType.XSCALE_DECR_BT |GrButtonType.XSCALE_INCR_BT |GrButtonType.YSCALE_DECR_BT |GrButtonType.YSCALE_INCR_BT, GraphsID.ID_SCORE);	
			GraphScore.TimeScale.GridX = 5;
			GraphScore.Plot.GridX = 5;
			GraphScore.Caption.bReadOut = true;
			GraphScore.SetCaption(StringRS.GetString(StringID.IDS_AVERAGE_BALANCE_RATIO), true);
			GraphScore.SetScale(0, 100, true, 100, 20);
			GraphScore.Plot.GraphTrend.MaxValue = 100;
			GraphScore.SetTimeScale(0, 120, true, 5, 300);


			GraphScore.Plot.SetGraphPen(Color.DarkBlue, 2);
			GraphScore.Plot.bIgnoreFirstZero = true;

			// Only the score graph gets a scroll bar; SendCommand's ID_SCROLL branch shifts both
			// plots to Form1.Position so they stay aligned.
			GraphScore.AddScroll(this, 0, 100);

			GraphRaw.Plot.GraphTrend.bAllTrendSave = true;
			GraphRaw.Plot.GraphTrend.bOffline      = true;
			GraphScore.Plot.GraphTrend.bAllTrendSave = true;
			GraphScore.Plot.GraphTrend.bOffline      = true;
			

			ResumeLayout(false);

		}
		
		
		private void Trainee_Load(object sender, System.EventArgs e)
		{
		}
		
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		private void Cancel()
		{
			if( GParent != null )
			{
				GParent.SetPreviousPage();
			}

		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		/// <summary>
		/// Each recognised command is handled in its own branch, which returns. Only the X-scale
		/// increase and decrease commands reach the code at the end; any other command is ignored.
		/// </summary>
		public void SendCommand(tCommands Command)
		{
			if( GParent == null )
				return;

			if( Command == tCommands.ID_SCROLL )
			{
				// Both plots shift to the same position. Each time scale then copies its trend's
				// start time and repaints, so the axis labels match the shifted data.
				GraphScore.Plot.Shift(Form1.Position);
				GraphRaw.Plot.Shift(Form1.Position);
				GraphRaw.TimeScale.BegTime = GraphRaw.Plot.GraphTrend.BegTime;
				GraphRaw.TimeScale.Invalidate();
				GraphScore.TimeScale.BegTime =GraphScore.Plot.GraphTrend.BegTime;
				GraphScore.TimeScale.Invalidate();
				if( Form1.bUseBreath == true )
				{
					// The breath trend is rescaled after the shift, and the plot re-ticks only
					// when AutoScale returns true.
					if (GraphRaw.Plot.GraphTrend2.AutoScale() == true)
					{
						GraphRaw.Plot.Tick();
					}
				}
				return;
			}
			if( Command == tCommands.ID_ZOOM )
			{
				ZoomID = Form1.ID;
				// Pressing zoom again toggles back to the split view.
				bZoom = !bZoom;
				RecalcLayout();
				return;
			}
			if( Command == tCommands.ID_PRINTABLE_REPORT )
			{
				// Stored sessions open the review report for ClientID. A preview opens the preview
				// report and clears bCheckData so that leaving does not prompt to save.
				if( !bPreview )
					GParent.SetPage(tScreen.REVIEWREPORT_PAGE, ClientID );
				else
				{
					bCheckData = false;
					GParent.SetPage(tScreen.PREVIEWREPORT_PAGE);
				}
				return;
			}

			if( Command == tCommands.ID_SESSION_SUMMARY )
			{
				if( !bPreview )
					GParent.SetPage(tScreen.REVIEW_PAGE, ClientID );
				else
				{
					bCheckData = false;
					GParent.SetPage(tScreen.PREVIEW_PAGE);
				}
				return;
			}			

			if( Command == tCommands.ID_GO_BACK )
			{
				   GParent.SetPage(tScreen.SELECTSESSION_PAGE);
				   return;
			}
			
			if( Command == tCommands.ID_SAVE )
			{
				// Only a preview is saved here; for a stored session the command does nothing.
				if( bPreview == true )
				{
					Cursor.Current = Cursors.WaitCursor;
					Form1.Current_Session.SaveData(Form1.CurrentNote);
					bCheckData = false;
					Cursor.Current = Cursors.Default;
					GParent.SetPage(tScreen.SELECTSESSION_PAGE);
				}
				return;
			}

			if( Command == tCommands.ID_DONT_SAVE )
			{
				GParent.SetPage(tScreen.SELECTSESSION_PAGE);
				return;
			}			
			
			if( Command == tCommands.ID_START_NEW )
			{
				GParent.SetPage(tScreen.TRAINING_PAGE);
				return; // Exit this screen
			}			
			if( Command == tCommands.ID_EDIT_NOTE )
			{
				EditNotes();
				return;
			}

			if( Command != tCommands.ID_XSCALE_DECR && Command != tCommands.ID_XSCALE_INCR )
				return;
			
			// Both graphs re-check the linked sweep, then the slider and both time axes are
			// refreshed as in the scroll branch.
			GraphScore.CheckSweep(Form1.LinkedSweep);	
			GraphRaw.CheckSweep(Form1.LinkedSweep);	
			if( Form1.bUseBreath == true )
			{
				if (GraphRaw.Plot.GraphTrend2.AutoScale() == true)
				{
					GraphRaw.Plot.Tick();
				}
			}
			GraphScore.UpdateSlider();
			GraphRaw.TimeScale.BegTime = GraphRaw.Plot.GraphTrend.BegTime;
			GraphRaw.TimeScale.Invalidate();
			GraphScore.TimeScale.BegTime = GraphScore.Plot.GraphTrend.BegTime;
			GraphScore.TimeScale.Invalidate();
		}

		// Update the size of each plot based upon if we are only showing one.
		private void RecalcLayout()
		{
			// Split view: both graphs are resized to half height and both are made visible.
			if( bZoom == false )
			{
				if( GraphRaw != null )
				{
					GraphRaw.RecalcLayout(SX, SY, Size.Width-SX*2, Size.Height/2-SY*2);
				}
				// Here the score graph's top is Size.Height/2+SY/2, for example 286 on a 552-pixel
				// form.
				if( GraphScore != null )
					GraphScore.RecalcLayout(SX, Size.Height/2+SY/2, Size.Width-SX*2, Size.Height/2-SY*2);
				
				if( GraphRaw != null )
					GraphRaw.SetView(true);
				if( GraphScore != null )
					GraphScore.SetView(true);
			}
			else
			{
				// Zoomed: only the chosen graph is resized, to 736 by 512 on a 776 by 552 form,
				// and SetView shows only that one. Any other ZoomID resizes nothing and hides
				// both.
				switch( ZoomID )
				{
					case GraphsID.ID_RAW:
						GraphRaw.RecalcLayout(SX, SY, Size.Width-SX*2, Size.Height-SY*2);
						break;
					case GraphsID.ID_SCORE:
						GraphScore.RecalcLayout(SX, SY, Size.Width-SX*2, Size.Height-SY*2);
						break;
				}
				GraphRaw.SetView(ZoomID == GraphsID.ID_RAW); 
				GraphScore.SetView(ZoomID == GraphsID.ID_SCORE); 
			}


		}


		/// <summary>
		/// Every resize re-lays out the graphs according to the current zoom state.
		/// </summary>
		protected override void OnResize(System.EventArgs eventargs)
		{
			base.OnResize(eventargs);	
					
			Rectangle client = new Rectangle();
			client.X = 0;
			client.Y = 0;
			client.Width = Size.Width;
			client.Height= Size.Height;
			
			// Recalc and set all of our plots.
			RecalcLayout();
		}

		/// <summary>
		/// Replaces each character that is not a digit with an underscore, so "12:30" becomes
		/// "12_30"; an empty string returns "".
		/// </summary>
		private string CorrectTM(string Str)
		{
			string Ret = "";
			for( int I = 0; I < Str.Length; I++ )
			{
				char C = Str[I];
				if( (C < '0') || (C > '9') )
				{
					C = '_';
				}
				Ret = Ret + C;

			}
			return Ret;
		}
		
		/// <summary>
		/// Passes the given AccTime and Level, together with the fixed values 350 and 500, to the
		/// score plot's band array.
		/// </summary>
		public void SetBands(int AccTime, int Level)
		{
			int PacerRate  = 350; 
			GraphScore.Plot.BandArr.SetBands( AccTime, PacerRate, 500, Level);

		}
		/// <summary>
		/// Fetches and replays a stored session like LoadData, but without band setup. The trends
		/// are reset after the fetch, so a failed fetch leaves them empty; in preview mode it only
		/// redraws.
		/// </summary>
		private void _LoadData(int  ID )
		{
			if( bPreview == false )
			{
				ClientID = ID;
				DataDB DB = new DataDB();
				DataDB.stData tData = new DataDB.stData(0);
				DataService D = new DataService ();

				bool b = false;
				// bAWS selects the remote DataService instead of the local DataDB; b is false when
				// the fetch fails.
				if( CSH.MainConfig.stSettings.bAWS == false )
					b = DB.GetRecord(ID, ref tData);
				else
					b = D.GetSession(ID, ref tData);

				DB = null;
				D  = null;

				GraphRaw.Plot.GraphTrend.Reset(); 
				if( Form1.bUseBreath == true )
				{
					GraphRaw.Plot.GraphTrend2.Reset(); 
				}
				GraphScore.Plot.GraphTrend.Reset(); 

				if( b == true )
				{
					// Order matters: set the filter, clear Draws with InitOffline, feed RR, ECG,
					// QRS and optional respiration, then OfflineRecalc. Only then does GetRRData
					// yield points.
					Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr? 1:0);
					Draws.InitOffline();

					for( int I = 0; I < tData.RR.GetLongLength(0); I++)
					{
						Draws.SendRR((int)tData.RR[I]);
					}

					for( int I = 0; I < tData.ECG.GetLongLength(0); I++)
					{
						Draws.SendBR(tData.ECG[I]);
					}

					for( int I = 0; I < tData.QRS.GetLongLength(0); I++)
					{
						Draws.SendTm(tData.QRS[I]);
					}

					if( (Form1.bUseBreath == true) && (tData.Resp != null)&&(tData.bRespExist == true) )
					{
						Form1.Current_Session.MedianFilter(ref tData.Resp);
						for( int I = 0; I < tData.Resp.GetLongLength(0); I++)
						{
							Draws.SendResp(tData.Resp[I]);
						}
					}

					Draws.OfflineRecalc(tData.Window, tData.PartType);
					GraphScore.Plot.IgnoreFirstZeroTime = Draws.GetSpectrWindow();

					float RR = 0;
					float Tm = 0;
					float Score = 0;

					// Both graphs get the same time axis, rounded by RoundXScale from the session
					// length.
					int TimeScale = GraphRaw.Plot.RoundXScale(30, Draws.GetSessionTime());
					GraphRaw.SetTimeScale(0, TimeScale, true, 5, 300);
					GraphScore.SetTimeScale(0, TimeScale, true, 5, 300);

					int Index = 0;
					// GetRRData returns a positive value while an index is available; each half-second
					// adds one point to both graphs.
					while(Draws.GetRRData( Index, ref RR, ref Tm, ref Score)  > 0)
					{
						GraphRaw.Add(RR);
						GraphScore.Add(Score);
						Index++;
					}

					// Averages the raw heart-rate trend with a parameter of 3 once all points are
					// in.
					GraphRaw.Plot.GraphTrend.Avr(3);
					if( (Form1.bUseBreath == true)&&(tData.bRespExist == true) )
					{
						Form1.Current_Session.MedianFilter(ref tData.Resp);
						for( Index = 0; Index < tData.Resp.GetLongLength(0); Index++)
						{
							GraphRaw.Plot.GraphTrend2.Add(tData.Resp[Index]);
						}
						GraphRaw.Plot.GraphTrend2.AutoScale();
					}
				}
			}
			GraphRaw.Draw();
			GraphScore.Draw();
		}

		
		private void LoadData(int  ID )
		{
			// The trends are reset before either branch, so both modes start from empty graphs.
			GraphRaw.Plot.GraphTrend.Reset(); 
			if( Form1.bUseBreath == true )
			{
				GraphRaw.Plot.GraphTrend2.Reset(); 
			}
			GraphScore.Plot.GraphTrend.Reset(); 

			DataDB.stData tData = new DataDB.stData(0);

			if( bPreview == false )
			{
				ClientID = ID;
				DataDB DB = new DataDB();
				DataService D = new DataService ();

				bool b = false;
				if( CSH.MainConfig.stSettings.bAWS == false )
					b = DB.GetRecord(ID, ref tData);
				else
					b = D.GetSession(ID, ref tData);

				
				DB = null;
				D  = null;


				if( b == true )
				{
					Draws.SetHRTFiltr(CSH.MainConfig.stSettings.HRTFiltr? 1:0);
					Draws.InitOffline();
					// Bands and the score background are set from the stored window and part type
					// before any samples are fed.
					SetBands(tData.Window, tData.PartType);
					GraphScore.Plot.SetTrendBackground();

					for( int I = 0; I < tData.RR.GetLongLength(0); I++)
					{
						Draws.SendRR((int)tData.RR[I]);
					}

					for( int I = 0; I < tData.ECG.GetLongLength(0); I++)
					{
						Draws.SendBR(tData.ECG[I]);
					}

					for( int I = 0; I < tData.QRS.GetLongLength(0); I++)
					{
						Draws.SendTm(tData.QRS[I]);
					}

					// Respiration is replayed only when breath is enabled, the array is non-null
					// and bRespExist is set; MedianFilter receives the array by ref.
					if( (Form1.bUseBreath == true) && (tData.Resp != null)&&(tData.bRespExist == true) )
					{
						Form1.Current_Session.MedianFilter(ref tData.Resp);
						for( int I = 0; I < tData.Resp.GetLongLength(0); I++)
						{
							Draws.SendResp(tData.Resp[I]);
						}
					}

					Draws.OfflineRecalc(tData.Window, tData.PartType);

				}
				else
				{
					// Nothing was fetched: Draws is emptied, so no earlier session's beats are plotted.
					Draws.InitOffline();
				}
				float MBand=0, WBand=0, VLBand=0;
				Draws.GetBandLevel(tData.PartType, ref VLBand, ref MBand, ref WBand);
				GraphScore.Plot.SetBandScale(VLBand, MBand, WBand);
				GraphScore.Plot.bGetParentBkg = true;
			}
			else
			{
				// It's the Current training session we are reviewing.... kindo' a preview....
				// Pull the data.
				float MBand=0, WBand=0, VLBand=0;
				// A preview takes its bands from the settings' AccTime and PlayerLevel, and passes
				// PlayerLevel where the stored path passes PartType.
				SetBands(CSH.MainConfig.stSettings.AccTime, CSH.MainConfig.stSettings.PlayerLevel);
				GraphScore.Plot.SetTrendBackground();
				Draws.GetBandLevel(CSH.MainConfig.stSettings.PlayerLevel, ref VLBand, ref MBand, ref WBand);
				GraphScore.Plot.SetBandScale(VLBand, MBand, WBand);
			}
			float RR = 0;
			float Tm = 0;
			float Score = 0;
	
			int TimeScale = GraphRaw.Plot.RoundXScale(30, Draws.GetSessionTime());
			GraphRaw.SetTimeScale(0, TimeScale, true, 5, 300);
			GraphScore.SetTimeScale(0, TimeScale, true, 5, 300);
			
			int Index = 0;
			// Reads points until GetRRData returns zero or less; every index adds one raw and one
			// score point, so both trends end with equal counts.
			while(Draws.GetRRData( Index, ref RR, ref Tm, ref Score)  > 0)
			{
					GraphRaw.Add(RR);
					GraphScore.Add(Score);
				Index++;				
			}
			
			GraphRaw.Plot.GraphTrend.Avr(3);
			// The breath trend reads Form1.Current_Session.tData in both modes; OpenPar sets the
			// current session to the same ID before calling LoadData.
			if( (Form1.bUseBreath == true)&&(Form1.Current_Session.tData.bRespExist == true) )
			{
				Index = 0;
				for( ; Index < Form1.Current_Session.tData.Resp.GetLongLength(0); Index++)
				{
					GraphRaw.Plot.GraphTrend2.Add(Form1.Current_Session.tData.Resp[Index]);
				}
				GraphRaw.Plot.GraphTrend2.AutoScale();
			}
			GraphRaw.Draw();
			GraphScore.Draw();
			GraphScore.UpdateSlider();
		}
		
		/// <summary>
		/// Loads with ID 0, which the preview path ignores.
		/// </summary>
		public void Open()
		{
			LoadData(0);
		}
			
		public void OpenPar(int ID)
		{
			// Any exception from either call is discarded, leaving the graphs in whatever state
			// LoadData had reached.
			try
			{
				Form1.Current_Session.SetCurrentSession(ID, false);
				LoadData(ID);
			}
			catch
			{}
		} 
		
		/// <summary>
		/// Asks to save only for a preview that has data and still has bCheckData set. Yes saves,
		/// No closes without saving, and Cancel sets bRet to false; otherwise bRet keeps the
		/// caller's value.
		/// </summary>
		public void  CloseForm(ref bool bRet)
		{
			if( (Form1.Current_Session.IsData()) && bCheckData && bPreview == true)
			{
				DialogResult result1 = MessageBox.Show(StringRS.GetString(StringID.IDS_SAVE_SESSION), "Message", 
										  MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if ( result1 ==  DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;
					Form1.Current_Session.SaveData(Form1.CurrentNote);
					Cursor.Current = Cursors.Default;
				}
				if ( result1 ==  DialogResult.Cancel)
				{
					bRet = false;
				}
			}
		}

		private void EditNotes()
		{
			EditNoteDlg DLG = new EditNoteDlg();
			
			// Only OK persists the notes and redraws the raw graph; any other result changes
			// nothing here.
			if( DLG.ShowDialog() == DialogResult.OK )
			{
				Form1.Current_Session.UpdateNotes(); // save to DB
				GraphRaw.Draw();
			}
		}

	}
}
