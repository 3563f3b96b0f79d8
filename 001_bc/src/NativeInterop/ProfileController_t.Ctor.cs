namespace bc
{
	partial class ProfileController_t
	{
		/// <summary>
		/// The controller starts showing nothing and holds no native observer yet; a change of
		/// units rebuilds the profile.
		/// </summary>
		private ProfileController_t()
		{
			mObserver = new NativeInterop.ProfileObserverHandle();
			mProfileType = ProfileInputType_t.eNone;
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
		}
	}
}
