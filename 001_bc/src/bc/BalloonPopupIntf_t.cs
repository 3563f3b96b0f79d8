/*
 * Declares the contract for a popup balloon. It covers the balloon's anchor position and angle,
 * its bounds, whether it can be closed, whether it is hidden and its priority. It has methods to
 * show, hide or reposition the balloon and an event raised when its visibility changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
	internal interface BalloonPopupIntf_t
	{
		#region Events
		event EventHandler BalloonVisibilityChanged;
		#endregion

		#region Properties
		PositionTag_t AnchorPosition
		{
			get;
			set;
		}

		double Angle
		{
			get;
			set;
		}

		Rectangle BalloonBounds
		{
			get;
		}

		bool ClientOwner
		{
			get;
			set;
		}

		bool Closable
		{
			get;
			set;
		}

		/// <summary>
		/// Hidden has no setter, so visibility is changed through ShowPopup and HidePopup.
		/// </summary>
		bool Hidden
		{
			get;
		}

		public enum BalloonPriority_t
		{
			eLow,
			eMedium,
			eHigh,
			eSingleton
		}

		BalloonPriority_t Priority
		{
			get;
		}
		#endregion

		#region Methods
		void BalloonPositionChanged(bool aForcedRedraw);

		void HidePopup();
		void ShowPopup();

		#endregion
	}
}
