/*
 * Runs one background thread that calls the Event delegate, sleeps SleepInt milliseconds, and
 * repeats, until it is stopped. Callers construct it, call Start, and may then call Pause/Continue
 * and finally Stop. The loop and the controlling methods communicate only through the bStart and
 * bPause flags and the ThrState field, which the loop sets to 0 while running, 1 while paused and
 * 2 on exit. Pause and Stop both lock m_Queue and poll ThrState until it changes or their timeout
 * in seconds passes. Static counters track constructed, active and paused instances across all
 * objects.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace lanvavik
{
public partial class BaseForm : Form
{
	public class MThread
	{
		public Thread OutThread;
		private bool bStart = true;
		private bool bPause = false;
		private int SleepInt = 100;
		public delegate void MyDelegate();
		public event MyDelegate Event;

		public static int ThreadsNmb;
		public static int ActiveThreadsNmb;
		public static int PausedThreadsNmb;

		public void ThreadProc()
		{
            // bStart and bPause are polled once per pass, so a Stop or Pause takes effect only
            // after the current Event call and sleep finish.
            while (bStart)
			{
				if(! bPause)
				{
					ThrState = 0;
					if(Event != null)
					{
						Tc++;
						// An exception thrown by a handler is counted in Exc and swallowed, so one
						// failing call does not end the loop.
						try
						{
							Event();
						}
						catch
						{
							Exc++;
						}
						EventCnt++;
					}
					ThrState = 0;
				}
				else
				{
					ThrState = 1;
				}
                Thread.Sleep(SleepInt);
			}
			ThrState = 2;
		}
		/// <summary>
		/// -1 means the thread has not run yet; Stop treats that as already stopped.
		/// </summary>
		int ThrState = -1;
		string Name = "Thr?";
		int EventCnt = 0;
		int Exc;
		public int ETS;
		int Tc;
		System.Collections.Queue m_Queue = new System.Collections.Queue();

		public MThread(string _Name, ThreadPriority Pr, int SlInt)
		{
			ThreadsNmb++;
			Name = _Name;
			SleepInt=SlInt;
			OutThread = new Thread(new ThreadStart(ThreadProc));
			OutThread.Priority = Pr;
		}

		~MThread()
		{ 
			ThreadsNmb--;
		}
		public void Start()
		{
			ActiveThreadsNmb++;
			OutThread.Start();
		}

		public bool Pause(int TimeOut)
		{
			Monitor.Enter(m_Queue);
			bPause=true;
			DateTime PTime = System.DateTime.Now;
            TimeSpan TimeOffset = DateTime.Now - PTime;
			// Spins until the loop reports 1 (paused) or 2 (exited). For example, with TimeOut 5
			// the wait ends after about 5 s and returns false, leaving bPause set.
			while(ThrState == 0)
			{
				TimeOffset = DateTime.Now - PTime;
				if(TimeOffset.TotalSeconds > TimeOut)
				{
					Monitor.Exit(m_Queue);
					return false;
				}
                Thread.Sleep(300);
			}
			PausedThreadsNmb++;

			Monitor.Exit(m_Queue);

			return true;
		}
		public void Continue()
		{
			PausedThreadsNmb--;
			bPause=false;
		}

		public bool Stop(int TimeOut)
		{
			Monitor.Enter(m_Queue);
			bStart=false;
			DateTime PTime = System.DateTime.Now;
            TimeSpan TimeOffset = DateTime.Now - PTime;
			// Exits at once when ThrState is -1 or 2, so stopping an instance whose thread never
			// started succeeds immediately.
			while(ThrState < 2 && ThrState >= 0)
			{
				TimeOffset = DateTime.Now - PTime;
				if(TimeOffset.TotalSeconds > TimeOut)
				{
					Monitor.Exit(m_Queue);
					return false;
				}
			}
			ActiveThreadsNmb--;
			if(bPause)
			{
				PausedThreadsNmb--;
			}

			Monitor.Exit(m_Queue);

			return true;
		}

		public string GetThrNmb()
		{
			return ThreadsNmb.ToString()+","+ActiveThreadsNmb.ToString()+","+PausedThreadsNmb.ToString()+","+EventCnt.ToString();
		}
	}
}
}
