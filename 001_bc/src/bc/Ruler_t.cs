using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The measuring tool of the tool belt. A left press on a map panel starts a measurement
	/// there: every target panel shows an annotated rubber band from that place to the pointer.
	/// Each later left press anchors a leg at the place pressed, so the band measures the whole
	/// path, whose length to the pointer the status bar shows while it lasts. Escape, or leaving
	/// the tool, ends the measurement.
	/// </summary>
	internal class Ruler_t : PanningTool_t
	{
		private readonly Dictionary<Panel, RubberBandIntf_t> mRubberBands;
		private readonly List<long> mLegs;

		public Ruler_t()
		{
			mRubberBands = new Dictionary<Panel, RubberBandIntf_t>();
			mLegs = new List<long>();
		}

		/// <summary>
		/// Starts a new measurement at the place of aArgs on aControl (the map menu's "start
		/// measurement"), ending one that was under way.
		/// </summary>
		public unsafe void StartRulerMeasurement(Panel aControl, MouseEventArgs aArgs)
		{
			EndMeasurement();
			if (!mTargets.ContainsKey(aControl))
			{
				return;
			}
			geo.Position_t vPosition;
			Module1.ScreenToPosition(mTargets[aControl].NearestSearch, aArgs.X, aArgs.Y, &vPosition);
			foreach (KeyValuePair<Panel, ToolTarget_t> vTarget in mTargets)
			{
				RubberBandIntf_t vBand = vTarget.Value.Overlay.CreateAnnotatedRubberBand(&vPosition, 2);
				vBand.TrackMouseMovement(true);
				mRubberBands[vTarget.Key] = vBand;
			}
			mLegs.Add(*(long*)&vPosition);
			StatusLabelController_t.Instance.StartMeasuring();
			StatusLabelController_t.Instance.UpdateRulerText(Module1.FormatDistance(0.0));
		}

		public override void Deselect()
		{
			base.Deselect();
			EndMeasurement();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				EndMeasurement();
			}
			base.Dispose(aDisposing);
		}

		private unsafe void HandleMouseDown(object sender, MouseEventArgs e)
		{
			Panel vControl = (Panel)sender;
			if (!IsSelected() || IsInhibited(vControl) || e.Button != MouseButtons.Left)
			{
				return;
			}
			vControl.Focus();
			if (mRubberBands.Count == 0)
			{
				StartRulerMeasurement(vControl, e);
				return;
			}
			geo.Position_t vPosition;
			Module1.ScreenToPosition(mTargets[vControl].NearestSearch, e.X, e.Y, &vPosition);
			foreach (RubberBandIntf_t vBand in mRubberBands.Values)
			{
				vBand.AddVia(&vPosition);
			}
			mLegs.Add(*(long*)&vPosition);
		}

		/// <summary>The path's length from the start through the legs to the pointer.</summary>
		private unsafe void HandleMouseMove(object sender, MouseEventArgs e)
		{
			Panel vControl = (Panel)sender;
			if (mLegs.Count == 0 || !mTargets.ContainsKey(vControl))
			{
				return;
			}
			long vPointer;
			Module1.ScreenToPosition(mTargets[vControl].NearestSearch, e.X, e.Y, (geo.Position_t*)&vPointer);
			List<long> vPath = new List<long>(mLegs);
			vPath.Add(vPointer);
			double vLength = 0.0;
			for (int vIndex = 1; vIndex < vPath.Count; vIndex++)
			{
				long vFrom = vPath[vIndex - 1];
				long vTo = vPath[vIndex];
				vLength += Module1.PositionDistance((geo.Position_t*)&vFrom, (geo.Position_t*)&vTo);
			}
			StatusLabelController_t.Instance.UpdateRulerText(Module1.FormatDistance(vLength));
		}

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (IsSelected() && e.KeyCode == Keys.Escape)
			{
				EndMeasurement();
				e.Handled = true;
			}
		}

		public override void CancelRubberBanding()
		{
			EndMeasurement();
		}

		/// <summary>
		/// The bands leave every panel.
		/// </summary>
		private void EndMeasurement()
		{
			foreach (RubberBandIntf_t vBand in mRubberBands.Values)
			{
				IDisposable vDisposable = vBand as IDisposable;
				if (vDisposable != null)
				{
					vDisposable.Dispose();
				}
			}
			mRubberBands.Clear();
			if (mLegs.Count > 0)
			{
				mLegs.Clear();
				StatusLabelController_t.Instance.FinishMeasuring();
			}
		}

		protected override void RegisterHandlers(Panel aControl)
		{
			base.RegisterHandlers(aControl);
			aControl.MouseDown += new MouseEventHandler(HandleMouseDown);
			aControl.MouseMove += new MouseEventHandler(HandleMouseMove);
			aControl.KeyDown += new KeyEventHandler(HandleKeyDown);
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
			aControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
			aControl.KeyDown -= new KeyEventHandler(HandleKeyDown);
		}

		protected override void SetCursor(Panel aControl)
		{
			aControl.Cursor = Cursors.Cross;
		}
	}
}
