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
		/// <summary>
		/// Only a birds eye drawing tool takes the region updates.
		/// </summary>
		public virtual void Initialize(FeatureDrawingUpdateIntf_t aTool)
		{
			mTool = aTool as BirdsEyeDrawingUpdateIntf_t;
		}

		/// <summary>
		/// Starts the area's outline at the polyline (its first vertex anchors it) and tells the
		/// tool the selection has started.
		/// </summary>
		public virtual unsafe bool Start(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			DeleteRubberband();
			Standard.NativePositionVector* lVertices = (Standard.NativePositionVector*)((byte*)aPolyline + 4);
			if (*(int*)lVertices == *((int*)lVertices + 1))
			{
				return false;
			}
			mRubberBand = aTarget.Overlay.CreateRubberBand((Geometry.Position_t*)(*(int*)lVertices), 2);
			mRubberBand.TrackMouseMovement(false);
			mRubberBand.AddVias(aPolyline);
			if (mTool != null)
			{
				mTool.Start();
			}
			ReportRegion(false);
			return true;
		}

		/// <summary>
		/// Adds the polyline to the outline and hands the tool the area it now encloses.
		/// </summary>
		public virtual unsafe bool AddPoints(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (mRubberBand == null)
			{
				return false;
			}
			mRubberBand.AddVias(aPolyline);
			ReportRegion(false);
			return true;
		}

		/// <summary>
		/// Hands the tool the finished area and removes the outline.
		/// </summary>
		public virtual void Finish()
		{
			if (mRubberBand != null)
			{
				ReportRegion(true);
			}
			DeleteRubberband();
		}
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
		/// <summary>
		/// The area the outline's vertices enclose, passed to the tool only for the call.
		/// </summary>
		private unsafe void ReportRegion(bool aFinished)
		{
			BirdsEyeDrawingUpdateIntf_t lTool = mTool;
			if (lTool == null)
			{
				return;
			}
			Geometry.Region_t* lRegion = Module1.CreatePolylineRegion(mRubberBand.ViaPoints());
			try
			{
				if (aFinished)
				{
					lTool.Finish(lRegion);
				}
				else
				{
					lTool.Updated(lRegion);
				}
			}
			finally
			{
				Module1.DestroyPolylineRegion(lRegion);
			}
		}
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
