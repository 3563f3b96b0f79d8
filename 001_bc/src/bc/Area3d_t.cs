/*
 * On explicit disposal, releases the native area, then the base class, then the NativeArea holder.
 * Nested finally blocks keep each later step running even if an earlier one throws. Finalization
 * only reaches the base.
 */
using System.Runtime.ExceptionServices;
using NativeInterop;

namespace bc
{
	internal partial class Area3d_t : AreaIntf_t
	{
		private readonly NativeArea mArea;

		/// <summary>The native area goes first; the holder stays for Dispose.</summary>
		private unsafe void DestroyArea()
		{
			mArea.Reset(null);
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
					mArea.Dispose();
				}
			}
		}
	}
}
