using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace bc
{
	internal class BirdsEyeImageryDraw_t : FeatureDrawIntf_t, IDisposable
	{
		#region private fields
		private BirdsEyeDrawingUpdateIntf_t mTool;

		private NativeInterop.RubberBandIntf_t mRubberBand;
		#endregion

		#region public constructor
		public BirdsEyeImageryDraw_t()
		{
			mRubberBand = null;
		}
		#endregion

		#region Dispose
		private void ReleaseManagedResources()
		{
			mTool = null;
			DeleteRubberband();
		}
		#endregion

		#region FeatureDrawIntf_t
		public virtual ToolDomain_t ToolDomain()
		{
			return ToolDomain_t.ACToolDomain_BirdsEye;
		}

		public virtual void Select()
		{
		}

		public virtual void Deselect()
		{
		}

		public virtual bool SupportsDragging()
		{
			return true;
		}

		public virtual unsafe bool CanInsert(Geometry.Position_t* aPosition, Geometry.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
		{
			// Every insert is accepted. First, the position vector found at a fixed byte offset
			// inside the polyline is reset, which depends on the native memory layout.
			Module1.ResetVectorEnd((Standard.NativePositionVector*)((byte*)aInsertLine + 4));
			return true;
		}

		public virtual unsafe bool CanContinueAdding()
		{
			Standard.NativePositionVector* lLine = (Standard.NativePositionVector*)((byte*)mRubberBand.ViaPoints() + 4);
			// Adding continues only while the first two ints of the via-point vector differ.
			return *(int*)lLine != *((int*)lLine + 1);
		}

		public virtual bool DisplayAnnotatedRubberBand()
		{
			return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForBirdsEye();
		}

		public virtual bool DisplayPopupList()
		{
			return false;
		}

		public virtual unsafe NativeInterop.MapTooltipIntf_t CreateTooltip(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget)
		{
			// Birds eye has no tooltip
			return null;
		}
		#endregion

		#region private methods
		private void DeleteRubberband()
		{
			IDisposable disposable;
			// The field is nulled after disposal, so a second call does nothing.
			NativeInterop.RubberBandIntf_t lRubberBand = mRubberBand;
			if (lRubberBand != null)
			{
				disposable = lRubberBand as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				mRubberBand = null;
			}
		}
		#endregion

		#region protected Dispose
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// Cleanup happens only on the disposing path; a call with false releases nothing.
				ReleaseManagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
}
