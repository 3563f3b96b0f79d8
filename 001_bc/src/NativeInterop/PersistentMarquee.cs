/*
 * Wraps a native marquee object that holds in its own memory a start position, an end position and
 * four leg-highlight flags. PersistentMarquee_t reads the points straight from fixed offsets of
 * the native object and writes them back through Module1 calls. Both getters therefore return
 * pointers into native memory, usable only while mImpl holds the object. Disposing the marquee
 * disposes mImpl.
 */
using System;
using System.Windows.Forms;
using NativeInterop;
using geo;
namespace NativeInterop
{
	internal partial class NativePersistentMarquee : IDisposable
	{
		private static unsafe void* mcFinalizedPtr;
		private unsafe bc.PersistentMarqueeImpl_t* mPtr;
		public unsafe NativePersistentMarquee()
		{
			this.mPtr = null;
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
		static unsafe NativePersistentMarquee()
		{
			mcFinalizedPtr = (void*)new IntPtr(-1);
		}
	}
}
namespace bc
{
	internal class PersistentMarquee_t : PersistentMarqueeIntf_t, IDisposable
	{
		private Control mControl;
		private readonly NativePersistentMarquee mImpl;
		/// <summary>
		/// Fills aBox with the box that the marquee's start and end points span, and returns it.
		/// </summary>
		public virtual unsafe Box_t* Box(Box_t* aBox)
		{
			Module1.SetBoxCorners(aBox, this.StartPoint, this.EndPoint);
			return aBox;
		}
		public virtual unsafe void HighLightLegs(bool aHighlightWestLeg, bool aHighlightNorthLeg, bool aHighlightEastLeg, bool aHighlightSouthLeg)
		{
			// The four flags go directly into consecutive bytes at offsets 44 to 47 of the native
			// object, and the same pointer is then passed to ReleaseMarqueeImpl.
			PersistentMarqueeImpl_t* mPtr = this.mImpl.op_MemberSelection();
			*(bool*)((byte*)mPtr + 44) = aHighlightWestLeg;
			*(bool*)((byte*)mPtr + 45) = aHighlightNorthLeg;
			*(bool*)((byte*)mPtr + 46) = aHighlightEastLeg;
			*(bool*)((byte*)mPtr + 47) = aHighlightSouthLeg;
			Module1.ReleaseMarqueeImpl(mPtr);
		}
		public virtual unsafe Position_t* StartPoint
		{
			get
			{
				return (Position_t*)((byte*)this.mImpl.op_MemberSelection() + 16);
			}
			set
			{
				// The current EndPoint is passed along, so this setter supplies both corners in
				// one call.
				Module1.SetPersistentMarqueePoints(this.mImpl.op_MemberSelection(), value, this.EndPoint);
			}
		}
		public virtual unsafe Position_t* EndPoint
		{
			get
			{
				return (Position_t*)((byte*)this.mImpl.op_MemberSelection() + 24);
			}
			set
			{
				Module1.SetPersistentMarqueeEndPoint(this.mImpl.op_MemberSelection(), value);
			}
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				((IDisposable)this.mImpl).Dispose();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
