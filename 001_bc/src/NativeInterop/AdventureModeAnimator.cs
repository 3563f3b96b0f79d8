/*
 * Three holder classes each own one native pointer: an animator, a 2d view controller and a 3d
 * view controller. They share one shape: the pointer starts null, Reset() forwards null to the
 * one-argument Reset, and Dispose(bool) takes the managed path on true and ReleaseNativeHandle on
 * false.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
	internal partial class NativeAnimatorHandle : IDisposable
	{
		private unsafe bc.AdventureModeAnimator_t* mPtr;

		/// <summary>
		/// The static constructor sets this to the address -1 once per class, so it never equals
		/// null.
		/// </summary>
		private static unsafe void* mcFinalizedPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Within this class, only the public Dispose passes true.
			if (A_0)
			{
				DisposeManagedState();
			}
			else
			{
				ReleaseNativeHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Keeps any finalizer from later running the false branch for an object already
			// disposed.
			GC.SuppressFinalize(this);
		}

		static unsafe NativeAnimatorHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativeAnimatorHandle()
		{
			// Starts empty; a pointer arrives only through the one-argument Reset.
			mPtr = null;
		}

		public unsafe void Reset()
		{
			// Passes null to the one-argument Reset.
			Reset(null);
		}
	}
}

namespace NativeInterop
{
	internal partial class NativeViewController2d : IDisposable
	{
		private unsafe map.AdventureModeViewController_t* mPtr;

		private static unsafe void* mcFinalizedPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManagedState();
			}
			else
			{
				ReleaseNativeHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe NativeViewController2d()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativeViewController2d()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}

namespace NativeInterop
{
	internal partial class NativeViewController3d : IDisposable
	{
		private unsafe ogl.AdventureModeViewController_t* mPtr;

		private static unsafe void* mcFinalizedPtr;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				DisposeManagedState();
			}
			else
			{
				ReleaseNativeHandle();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		static unsafe NativeViewController3d()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe NativeViewController3d()
		{
			mPtr = null;
		}

		public unsafe void Reset()
		{
			Reset(null);
		}
	}
}
