using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// A balloon of the balloon manager: shows its control over the manager's parent (the map
	/// view) at the anchor position.
	/// </summary>
	internal class BalloonPopup_t : BalloonPopupIntf_t
	{
		private readonly BalloonManager_t mManager;
		private readonly Control mControl;
		private readonly BalloonPopupIntf_t.BalloonPriority_t mPriority;
		private bool mHidden = true;

		public event EventHandler BalloonVisibilityChanged;

		public BalloonPopup_t(BalloonManager_t aManager, Control aControl, PositionTag_t aPosition, BalloonPopupIntf_t.BalloonPriority_t aPriority)
		{
			mManager = aManager;
			mControl = aControl;
			AnchorPosition = aPosition;
			mPriority = aPriority;
		}

		public Control Content
		{
			get { return mControl; }
		}

		public PositionTag_t AnchorPosition { get; set; }

		public double Angle { get; set; }

		public Rectangle BalloonBounds
		{
			get { return mControl.Bounds; }
		}

		public bool ClientOwner { get; set; }

		public bool Closable { get; set; }

		public bool Hidden
		{
			get { return mHidden; }
		}

		public BalloonPopupIntf_t.BalloonPriority_t Priority
		{
			get { return mPriority; }
		}

		public void BalloonPositionChanged(bool aForcedRedraw)
		{
			Place();
			if (aForcedRedraw)
			{
				mControl.Invalidate();
			}
		}

		public void ShowPopup()
		{
			Control vParent = mManager.Parent();
			if (vParent != null && mControl.Parent != vParent)
			{
				vParent.Controls.Add(mControl);
			}
			Place();
			mControl.Visible = true;
			mControl.BringToFront();
			SetHidden(false);
		}

		public void HidePopup()
		{
			mControl.Visible = false;
			SetHidden(true);
		}

		/// <summary>
		/// The control's top left corner stands at the anchor's screen point on the map view (no
		/// anchor, or one whose owner disposed it: it stays where it is).
		/// </summary>
		private unsafe void Place()
		{
			MapView_t vView = mControl.Parent as MapView_t;
			if (vView != null && AnchorPosition != null && AnchorPosition.NativePosition != null)
			{
				PointF vPoint = Module1.PositionToScreen((MapDisplay.NearestSearchIntf_t*)vView.Display(), AnchorPosition.NativePosition);
				mControl.Location = Point.Round(vPoint);
			}
		}

		private void SetHidden(bool aHidden)
		{
			if (mHidden != aHidden)
			{
				mHidden = aHidden;
				BalloonVisibilityChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
