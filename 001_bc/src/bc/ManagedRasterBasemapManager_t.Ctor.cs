namespace bc
{
	internal partial class ManagedRasterBasemapManager_t
	{
		/// <summary>
		/// Made once by Singleton_t: it holds no native manager, provider or region yet, ignores
		/// updates until ObserveUpdates, and follows the map's scale and screen size until its
		/// native resources are released.
		/// </summary>
		private ManagedRasterBasemapManager_t()
		{
			mNativeManager = new clr.brk();
			mProvider = new clr.brl();
			mRegion = new clr.akz();
			mObserveUpdates = false;
			Module1.GetMapDisplayCollection().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
			Module1.GetMapDisplayCollection().Events().ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
		}
	}
}
