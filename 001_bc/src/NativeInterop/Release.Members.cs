// Release members of the handles and controls over managed objects (the destructor and finalizer
// halves the Dispose methods call): disposing releases the held objects; a finalizer touches no
// other managed object, which finalizes on its own.
using System;
using System.Windows.Forms;

namespace NativeInterop
{
	partial class BrushWrapper
	{
		private void ReleaseManagedResources() { if (mHandle != null) mHandle.Dispose(); mHandle = null; }
		private void ReleaseUnmanagedResources() { }
	}
	partial class GdiBrushHandle
	{
		private void ReleaseBrushHandle() { if (mHandle != null) mHandle.Dispose(); mHandle = null; }
		private void FinalizeBrushHandle() { }
	}
	partial class GdiStringFormatHandle
	{
		public System.Drawing.StringFormat op_MemberSelection() { return mHandle; }
		private void ReleaseStringFormatHandle() { if (mHandle != null) mHandle.Dispose(); mHandle = null; }
		private void FinalizeStringFormatHandle() { }
	}
	partial class GraphicsPathHandle
	{
		private void DestroyHandle() { Reset(null); }
		private void FinalizeHandle() { }
	}
	partial class GraphicsScope
	{
		private void DestroyScope() { Reset(null); }
		private void FinalizeScope() { }
	}
	partial class FormatterHandle
	{
		private void ReleaseResources() { Reset(null); }
		private void ReleaseNativeResources() { }
	}
	partial class MarineFormatterHolder
	{
		private void DisposeManagedResources() { Reset(); }
		private void ReleaseUnmanagedResources() { }
	}
	partial class PagingManagerHandle
	{
		private void Destruct() { Reset(null); }
		private void FinalizeNative() { }
	}
	partial class PenHandle
	{
		private void ReleaseManaged() { Reset(null); }
		private void ReleaseUnmanaged() { }
	}
	partial class Button_t
	{
		private void DestroyManaged() { DeleteImages(); }
	}
	partial class CustomComboBox_t
	{
		private void ReleaseResources()
		{
			mTimer.Dispose();
			mForm.Dispose();
		}
	}
	partial class SeekBar_t
	{
		private void ReleaseResources() { mToolTip.Dispose(); }
	}
	partial class SmartDC_t
	{
		/// <summary>
		/// Hands the HDC back, which unlocks the Graphics it was taken from.
		/// </summary>
		private void ReleaseResources()
		{
			if (mHdc != IntPtr.Zero)
			{
				mGraphics.ReleaseHdc(mHdc);
				mHdc = IntPtr.Zero;
			}
		}
	}
	partial class PreserveFocus_t
	{
		/// <summary>
		/// Activates again the form that was active when this object was made, if it still stands.
		/// </summary>
		private void RestoreFocus()
		{
			if (mActiveForm != null && !mActiveForm.IsDisposed && Form.ActiveForm != mActiveForm)
			{
				mActiveForm.Activate();
			}
		}
	}
	partial class TrailIntf_t
	{
		private void DisposeManaged() { }
	}
	unsafe partial class NativeSegments
	{
		public global::Standard.NativeValue* op_MemberSelection() { return mPtr; }
	}
	unsafe partial class NativeTrailOverlay
	{
		public global::MapDisplay.Trail_t* op_MemberSelection() { return mPtr; }
	}
	unsafe partial class NativeRouteTrailPointer
	{
		public gdb.RouteTrail_t* Value() { return mValue; }
		/// <summary>
		/// Frees the held route trail (its name string first), so a later Value allocates again.
		/// </summary>
		public void MakeUnknown()
		{
			if (mValue != null)
			{
				Module1.DestroyString((Standard.NativeString*)((byte*)mValue + 8));
				Module1.delete(mValue);
			}
			mValue = null;
		}
	}
	unsafe partial class WaypointIdHandle2
	{
		public gdb.WaypointId_t* Value() { return mValue; }
		/// <summary>
		/// Copies the id into the held block, allocating it on first use.
		/// </summary>
		public void Value(gdb.WaypointId_t* aValue)
		{
			if (mValue == null)
			{
				gdb.WaypointId_t* vValue = (gdb.WaypointId_t*)Module1.@new((uint)sizeof(gdb.WaypointId_t));
				gdb.WaypointId_t.InitializeWaypointId(vValue);
				mValue = vValue;
			}
			// The id's kind, its two strings and the rest of the key, as the id keys copy.
			byte* vTarget = (byte*)mValue;
			byte* vSource = (byte*)aValue;
			*(int*)vTarget = *(int*)vSource;
			Module1.AssignString((Standard.NativeString*)(vTarget + 4), (Standard.NativeString*)(vSource + 4));
			Module1.AssignString((Standard.NativeString*)(vTarget + 28), (Standard.NativeString*)(vSource + 28));
			Module1.memmove(vTarget + 52, vSource + 52, (uint)sizeof(gdb.WaypointId_t) - 52);
		}
		public void MakeUnknown()
		{
			if (mValue != null)
			{
				Module1.DestroyString((Standard.NativeString*)((byte*)mValue + 4));
				Module1.DestroyString((Standard.NativeString*)((byte*)mValue + 28));
				Module1.delete(mValue);
			}
			mValue = null;
		}
	}
}
namespace bc
{
	partial class AnimatorStatsToolbar_t
	{
		private void ReleaseManaged() { if (components != null) components.Dispose(); }
	}
	partial class AnnotationEditDialog_t
	{
		private void ReleaseManaged() { if (components != null) components.Dispose(); }
	}
	unsafe partial class AnnotatedRubberBand_t
	{
		/// <summary>
		/// Frees the band's native parts and its pen, and redraws the layer without it.
		/// </summary>
		private void ReleaseManaged()
		{
			if (mPen != null) mPen.Dispose();
			mPen = null;
			Module1.delete(mAnnotatedRubberBandImpl);
			mAnnotatedRubberBandImpl = null;
			Module1.delete(mRubberBandImpl);
			mRubberBandImpl = null;
			Invalidate();
		}
	}
	partial class AnnotatedRubberBand3d_t
	{
		/// <summary>
		/// The end segment belongs to this band and goes with it.
		/// </summary>
		private void ReleaseManaged()
		{
			if (mEndRubberBand != null) mEndRubberBand.Dispose();
			mEndRubberBand = null;
		}
	}
	partial class Overlay_t
	{
		private void DisposeManaged() { }
	}
	partial class RubberPolyline_t
	{
		private void DisposeManaged() { mControl = null; }
	}
	unsafe partial class Trail_t
	{
		private void DisposeManaged() { mProjector = null; }
		/// <summary>
		/// Lays the trail's segments out again through the current projector.
		/// </summary>
		private void UpdateOverlay()
		{
			Module1.UpdateTrailOverlay(mTrailOverlay.op_MemberSelection(), mProjector, mSegments.op_MemberSelection());
		}
	}
}
