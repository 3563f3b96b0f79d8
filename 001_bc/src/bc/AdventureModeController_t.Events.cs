namespace bc
{
	internal partial class AdventureModeController_t
	{
		private AdventureModeAnimatorEvents_t mAnimatorEvents;

		/// <summary>
		/// The events of the playing animator: a native listener on each animator relays them here,
		/// where the playback form follows them and a pause for media opens the media form.
		/// </summary>
		public unsafe AdventureModeAnimatorEvents_t AnimatorEvents
		{
			get
			{
				if (mAnimatorEvents == null)
				{
					mAnimatorEvents = new AdventureModeAnimatorEvents_t();
					mAnimatorEvents.AdventureModeAnimatorPauseForMedia += new AdventureModeAnimatorPauseForMediaHandler_t(HandleAdventureModeAnimatorPauseForMedia);
				}
				return mAnimatorEvents;
			}
		}
	}
}
