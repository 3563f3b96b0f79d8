/*
 * Holds a clr.ckv handle and returns the poi.GpiFileManagerItem_t pointer it dereferences to.
 * Calling Dispose() runs ReleaseManaged, then disposes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace belvivel
{
	internal class GpiFileTag_t : IDisposable
	{
		private readonly clr.ckv mGpiFileItem;

		public unsafe poi.GpiFileManagerItem_t* GpiFileItem()
		{
			poi.GpiFileManagerItem_t* result = clr.ckv.op_PointerDereference(mGpiFileItem);
			return result;
		}

		public void ReleaseManaged()
		{
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The finally block disposes mGpiFileItem even if ReleaseManaged throws.
					ReleaseManaged();
				}
				finally
				{
					((IDisposable)mGpiFileItem).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
