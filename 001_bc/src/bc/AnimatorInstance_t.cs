namespace bc
{
	/// <summary>
	/// The map animator that the lists' "show on map" command starts: it plays the current
	/// selection on the map until it is stopped. The lists read IsRunning to disable the command
	/// while it plays.
	/// </summary>
	internal class AnimatorInstance_t
	{
		public delegate void EventHandler_t();

		private bool mIsRunning;

		public event EventHandler_t Started;
		public event EventHandler_t Stopped;

		public void Start()
		{
			if (!mIsRunning)
			{
				mIsRunning = true;
				EventHandler_t vHandler = Started;
				if (vHandler != null)
				{
					vHandler();
				}
			}
		}

		public void Stop()
		{
			if (mIsRunning)
			{
				mIsRunning = false;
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
	}
}
