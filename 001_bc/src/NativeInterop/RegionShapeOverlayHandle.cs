/*
 * Holds one counted reference to a native region shape overlay. Set releases the previous object
 * through Module1.ReleaseRefCounter, and Init adds one to the new object's count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
	internal partial class RegionShapeOverlayHandle : IDisposable
	{
		private unsafe map.RegionShapeOverlay_t* mPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyPointer();
			}
			else
			{
				FinalizePointer();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe RegionShapeOverlayHandle()
		{
			mPtr = null;
		}

		[SpecialName]
		public unsafe RegionShapeOverlayHandle op_Assign(App.Core.bzc* aPtr)
		{
			Set(*(map.RegionShapeOverlay_t**)aPtr);
			return this;
		}

		public unsafe map.RegionShapeOverlay_t* Get()
		{
			return mPtr;
		}

		public unsafe void Set(map.RegionShapeOverlay_t* aPtr)
		{
			// Equal pointers skip both the release and the increment, so reassigning the held
			// object keeps its count unchanged.
			if (mPtr != aPtr)
			{
				if (mPtr != null)
				{
					Module1.ReleaseRefCounter((App.Core.RefCounter_t*)mPtr);
				}
				mPtr = aPtr;
				Init();
			}
		}

		private unsafe void Init()
		{
			if (mPtr != null)
			{
				// The count is the int four bytes into the object, so a count of 2 becomes 3; a
				// null pointer adds nothing.
				App.Core.RefCounter_t* counter = (App.Core.RefCounter_t*)mPtr;
				*(int*)((byte*)counter + 4) += 1;
			}
		}
	}
}
