using gdb;
using NativeInterop;

namespace bc
{
	internal partial class KmlOverlayTag_t
	{
		public unsafe KmlOverlayDataId_t* Id
		{
			get { return KmlOverlayDataIdHandle.op_PointerDereference(mKmlOverlayId); }
		}

		/// <summary>
		/// A KML overlay changed in the database: its tag, when one was made, reloads from it
		/// without taking the loaded values for edits.
		/// </summary>
		public static unsafe void HandleKmlOverlayDataUpdate(KmlOverlayDataId_t* aId, KmlOverlayData_t* aOverlay)
		{
			KmlOverlayTag_t tag;
			if (mTagMap.TryGetValue(Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28)), out tag))
			{
				tag.mReceivingUpdate = true;
				try
				{
					Module1.LoadKmlOverlayTag(tag, aId, aOverlay);
				}
				finally
				{
					tag.mReceivingUpdate = false;
				}
			}
		}

		/// <summary>
		/// A disposed tag tells nobody of changes any more.
		/// </summary>
		private void DisposeManaged()
		{
			mDownloadChanged = null;
			mProgressChanged = null;
			mDrawOrderChanged = null;
		}
	}
}
