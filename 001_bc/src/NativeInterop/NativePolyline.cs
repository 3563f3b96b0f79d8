/*
 * Holds a geo::Polyline_t pointer, which is null by default or taken as given by the second
 * constructor, and releases it through Dispose. Dispose(true) destroys it and suppresses
 * finalization, Dispose(false) only finalizes it, and Reset() hands null to the Reset overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

/// <summary>C++ class geo::Polyline_t ported to CLR</summary>

namespace NativeInterop
{
	//--------------------------
	// geo::Polyline_t - port
	//--------------------------
	internal unsafe partial class NativePolyline : IDisposable
	{
		//Constructor
		public unsafe NativePolyline()
		{
			mPtr = null;
		}
		
		//ConstructorOverloads
		public unsafe NativePolyline(geo.Polyline_t* p)
		{
			// Stores the caller's pointer itself, so the pointed-to polyline is not copied.
			mPtr = p;
		}
		
		private static void* mcFinalizedPtr;
		//Dispose
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (!A_0)
			{
				FinalizePointer();
				return;
			}
			DestroyPointer();
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		static NativePolyline()
		{
			mcFinalizedPtr = (void*)((IntPtr)(-1));
		}
		
		//Reset
		public unsafe void Reset()
		{
			Reset(null);
		}
		
		//Member Variables
		private unsafe geo.Polyline_t* mPtr;
	}
}
