using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The map animator that the lists' and the map's Animate command starts: it plays the active
	/// track on the map, from its start to its end in gcPlaySeconds, and stops at its end unless it
	/// is stopped before. The lists read IsRunning to disable their "show on map" command while it plays.
	/// </summary>
	internal unsafe class AnimatorInstance_t
	{
		public delegate void EventHandler_t();

		private const double gcPlaySeconds = 5.0;
		private const int gcStepMilliseconds = 100;

		private bool mIsRunning;
		private Timer mTimer;
		private IntPtr mTrack;
		private double mPlayed;
		private long mPosition;

		public event EventHandler_t Started;
		public event EventHandler_t Stopped;

		/// <summary>The position played to on the track (a geo.Position_t).</summary>
		public long Position
		{
			get { return mPosition; }
		}

		public void Start()
		{
			if (!mIsRunning && Module1.GetActiveData().ActiveTrackIsKnown())
			{
				mTrack = (IntPtr)Module1.GetActiveData().ActiveTrack();
				mPlayed = 0.0;
				mIsRunning = true;
				// Its steps come on the thread that starts it.
				mTimer = new Timer { Interval = gcStepMilliseconds };
				mTimer.Tick += HandleStepTick;
				mTimer.Start();
				EventHandler_t vHandler = Started;
				if (vHandler != null)
				{
					vHandler();
				}
				Step();
			}
		}

		public void Stop()
		{
			if (mIsRunning)
			{
				mIsRunning = false;
				mTimer.Dispose();
				EventHandler_t vHandler = Stopped;
				if (vHandler != null)
				{
					vHandler();
				}
			}
		}

		public bool IsRunning()
		{
			return mIsRunning;
		}

		private void HandleStepTick(object aSender, EventArgs aArgs)
		{
			mPlayed = Math.Min(1.0, mPlayed + gcStepMilliseconds / 1000.0 / gcPlaySeconds);
			Step();
		}

		/// <summary>The played share of the track's length is where the animator stands; at the end (or with the track gone) it stops.</summary>
		private void Step()
		{
			long vPosition;
			bool vOnTrack = Module1.PlayedTrackPosition((gdb.Track_t*)mTrack, mPlayed, (geo.Position_t*)&vPosition);
			if (vOnTrack)
			{
				mPosition = vPosition;
			}
			if (!vOnTrack || mPlayed >= 1.0)
			{
				Stop();
			}
		}
	}
}
