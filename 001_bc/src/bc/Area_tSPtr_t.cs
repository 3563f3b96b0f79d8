/*
 * On explicit disposal, releases the native overlay, then the base class, then the
 * NativeAreaOverlay holder. Nested finally blocks keep each later step running even if an earlier
 * one throws. Finalization only reaches the base.
 */
using System.Runtime.ExceptionServices;
using NativeInterop;

namespace bc
{
	internal partial class Area_t : AreaIntf_t
	{
		private readonly NativeAreaOverlay mAreaOverlay;

		/// <summary>The native overlay goes first; the holder stays for Dispose.</summary>
		private unsafe void DestroyArea()
		{
			mAreaOverlay.Reset(null);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				DestroyArea();
			}
			finally
			{
				try
				{
					base.Dispose(true);
				}
				finally
				{
					mAreaOverlay.Dispose();
				}
			}
		}
	}
}
