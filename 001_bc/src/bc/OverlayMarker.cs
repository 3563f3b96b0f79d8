using NativeInterop;

namespace bc
{
	/// <summary>
	/// One map view's tool overlay and the position marker shown on it; the marker is null until
	/// the recenter form makes it and again after the form hides.
	/// </summary>
	internal class OverlayMarker
	{
		private readonly ToolOverlayIntf_t mFirst;
		private WorldOverlayIntf_t mSecond;

		public OverlayMarker(ToolOverlayIntf_t aFirst, WorldOverlayIntf_t aSecond)
		{
			mFirst = aFirst;
			mSecond = aSecond;
		}

		public ToolOverlayIntf_t First
		{
			get { return mFirst; }
		}

		public WorldOverlayIntf_t Second
		{
			get { return mSecond; }
			set { mSecond = value; }
		}
	}
}
