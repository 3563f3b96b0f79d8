/*
 * Wraps a native rubber-band polyline. RubberPolyline_t adds points and anchors the end through
 * Module1 calls on the pointer held by NativeRubberPolyline, and it exposes the polyline as a
 * pointer into the native object. Disposal runs the class's own managed cleanup first, then
 * disposes mImpl in a finally so the native holder is released even if that cleanup throws.
 */
using System;
using System.Windows.Forms;
using NativeInterop;
using geo;
namespace NativeInterop
{
	internal partial class NativeRubberPolyline : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.RubberPolylineImpl_t* mPtr;
		public unsafe NativeRubberPolyline()
		{
			this.mPtr = null;
		}
		public unsafe void Reset()
		{
			this.Reset(null);
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeNative();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		static unsafe NativeRubberPolyline()
		{
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
	}
}
namespace bc
{
	internal partial class RubberPolyline_t : RubberPolylineIntf_t, IDisposable
	{
		private Control mControl;
		private readonly NativeRubberPolyline mImpl;
		public virtual unsafe Polyline_t* Polyline()
		{
			// This is not a copy: the result aliases memory at byte offset 16 of the native object
			// and must not be used after mImpl is disposed.
			return (Polyline_t*)((byte*)this.mImpl.op_MemberSelection() + 16);
		}
		public virtual unsafe void AnchorEnd(Position_t* aPosition)
		{
			Module1.AnchorRubberPolylineEnd(this.mImpl.op_MemberSelection(), aPosition);
		}
		public virtual unsafe void AddPoint(Position_t* aPosition)
		{
			Module1.AddRubberPolylinePoint(this.mImpl.op_MemberSelection(), aPosition);
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					((IDisposable)this.mImpl).Dispose();
				}
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
