using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Keeps the balloons (property and list popups) shown over the master map view. A balloon of
	/// priority eSingleton replaces the singleton balloon already shown.
	/// </summary>
	internal class BalloonManager_t
	{
		private readonly List<BalloonPopup_t> mBalloons = new List<BalloonPopup_t>();

		// Made by Singleton_t only.
		protected BalloonManager_t()
		{
			// Each drawing of the master map (it moved, zoomed or turned) tells the balloons, so they stay at their anchors.
			Module1.GetMapDisplayCollection().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
		}

		private void HandleMapFinishedDrawing()
		{
			foreach (BalloonPopup_t vBalloon in mBalloons)
			{
				vBalloon.BalloonPositionChanged(false);
			}
		}

		public event BalloonsChangedHandler_t BalloonsChanged;

		public event BalloonsChangedHandler_t SingletonBalloonRemoved;

		/// <summary>The control the balloons are shown over: the master map view.</summary>
		public Control Parent()
		{
			return Module1.GetMapProductsController().GetMapView();
		}

		public BalloonPopupIntf_t AddControl(Control aControl, PositionTag_t aPosition, BalloonPopupIntf_t.BalloonPriority_t aPriority)
		{
			if (aPriority == BalloonPopupIntf_t.BalloonPriority_t.eSingleton)
			{
				foreach (BalloonPopup_t vBalloon in mBalloons.ToArray())
				{
					if (vBalloon.Priority == BalloonPopupIntf_t.BalloonPriority_t.eSingleton)
					{
						RemoveBalloon(vBalloon);
						SingletonBalloonRemoved?.Invoke();
					}
				}
			}
			BalloonPopup_t vPopup = new BalloonPopup_t(this, aControl, aPosition, aPriority);
			mBalloons.Add(vPopup);
			BalloonsChanged?.Invoke();
			return vPopup;
		}

		public BalloonPopupIntf_t FindBalloon(Control aControl)
		{
			return mBalloons.Find(vBalloon => vBalloon.Content == aControl);
		}

		/// <summary>
		/// Hides and forgets the balloon; its control is disposed unless the client owns it.
		/// </summary>
		public void RemoveBalloon(BalloonPopupIntf_t aBalloon)
		{
			BalloonPopup_t vBalloon = aBalloon as BalloonPopup_t;
			if (vBalloon == null || !mBalloons.Remove(vBalloon))
			{
				return;
			}
			vBalloon.HidePopup();
			vBalloon.Content.Parent?.Controls.Remove(vBalloon.Content);
			if (!vBalloon.ClientOwner)
			{
				vBalloon.Content.Dispose();
			}
			BalloonsChanged?.Invoke();
		}

		public void RemoveControl(Control aControl)
		{
			BalloonPopupIntf_t vBalloon = FindBalloon(aControl);
			if (vBalloon != null)
			{
				RemoveBalloon(vBalloon);
			}
		}

		public void HideBalloons()
		{
			foreach (BalloonPopup_t vBalloon in mBalloons)
			{
				vBalloon.HidePopup();
			}
		}
	}
}
