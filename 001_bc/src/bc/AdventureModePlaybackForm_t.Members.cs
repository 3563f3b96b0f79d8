using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class AdventureModePlaybackForm_t
    {
        /// <summary>
        /// How often the hover timer looks for a media mark under the mouse, and how long the big
        /// balloon stays once the mouse has left the marks.
        /// </summary>
        private const int gcHoverInterval = 200;
        private const int gcBalloonHideDelay = 1000;
        private const int gcBottomMargin = 20;

        public AdventureModePlaybackForm_t()
        {
            InitializeComponent();
            mSeekbar = new NativeInterop.SeekBar_t();
            mSeekbar.BackgroundImage = Resources.AdventureMode.SeekBar.Get();
            mSeekbar.ThumbImage = Resources.AdventureMode.SeekThumb.Get();
            mSeekbar.Enabled = false;
            // The seek span is the played adventure's length.
            unsafe
            {
                AdventureModeAnimator_t* animator = Module1.GetAdventureModeController().AdventureModeAnimator;
                if (animator != null)
                {
                    mSeekbar.Maximum = Module1.GetAnimatorTotalDistance(animator);
                }
            }
            mSeekbar.ValueChanged += new EventHandler(HandleSeekChanged);
            mSeekToolStrip.Items.Add(mSeekbar);
            mHoverTimer = new Timer();
            mHoverTimer.Interval = gcHoverInterval;
            mAdventureModePlaybackBalloon = new AdventureModePlaybackBalloon_t();
            mBalloonVisibleTime = 0;
            SubscribeToAnimator(true);
        }

        /// <summary>
        /// The form follows the playing animator's events through the adventure mode controller.
        /// </summary>
        unsafe private void SubscribeToAnimator(bool aSubscribe)
        {
            AdventureModeAnimatorEvents_t events = Module1.GetAdventureModeController().AnimatorEvents;
            if (aSubscribe)
            {
                events.AdventureModeAnimatorDistanceChanged += HandleAnimatorDistanceChanged;
                events.AdventureModeAnimatorPositionUpdated += HandleAnimatorPositionChanged;
                events.AdventureModeAnimatorPaused += HandleAnimatorPaused;
                events.AdventureModeAnimatorStarted += HandleAnimatorStarted;
                events.AdventureModeAnimatorStopped += HandleAnimatorStopped;
                events.AdventureModeAnimatorAdventureModeTimeChanged += HandleAnimatorAdventureTimeChanged;
                events.AdventureModeAnimatorSpeedMultiplierChanged += HandleAnimatorSpeedMultiplierChanged;
            }
            else
            {
                events.AdventureModeAnimatorDistanceChanged -= HandleAnimatorDistanceChanged;
                events.AdventureModeAnimatorPositionUpdated -= HandleAnimatorPositionChanged;
                events.AdventureModeAnimatorPaused -= HandleAnimatorPaused;
                events.AdventureModeAnimatorStarted -= HandleAnimatorStarted;
                events.AdventureModeAnimatorStopped -= HandleAnimatorStopped;
                events.AdventureModeAnimatorAdventureModeTimeChanged -= HandleAnimatorAdventureTimeChanged;
                events.AdventureModeAnimatorSpeedMultiplierChanged -= HandleAnimatorSpeedMultiplierChanged;
            }
        }

        /// <summary>
        /// The form sits centred at the bottom of the parent control, on the screen.
        /// </summary>
        private void RepositionForm()
        {
            if (mParentControl == null)
            {
                return;
            }
            Rectangle vParent = mParentControl.RectangleToScreen(mParentControl.ClientRectangle);
            Location = new Point(vParent.Left + (vParent.Width - Width) / 2, vParent.Bottom - Height - gcBottomMargin);
        }

        /// <summary>
        /// A seek by the user moves the playback to the chosen distance.
        /// </summary>
        unsafe private void HandleSeekChanged(object aSender, EventArgs aArgs)
        {
            Module1.SeekAnimation(Module1.GetAdventureModeController().AdventureModeAnimator, mSeekbar.Value);
        }

        /// <summary>
        /// A click on a media mark moves the playback to that photo or video.
        /// </summary>
        unsafe private void HandleBallonPanelClicked(object aSender, MouseEventArgs aArgs)
        {
            MediaPointTag_t vPoint = ClosestMediaPoint();
            if (vPoint != null)
            {
                mSeekbar.Value = vPoint.Distance();
            }
        }

        /// <summary>
        /// The big balloon shows the media of the mark under the mouse above it; once the mouse has
        /// left the marks it goes after a delay.
        /// </summary>
        unsafe private void UpdateBigBalloon()
        {
            MediaPointTag_t vPoint = ClosestMediaPoint();
            if (vPoint != null)
            {
                mBalloonVisibleTime = 0;
                Rectangle vBounds = mPictureVideoBallonPanel.RectangleToScreen(vPoint.Bounds());
                mAdventureModePlaybackBalloon.Display(Module1.CreateMediaPointImage(vPoint.WaypointIds()), new Point(vBounds.Left + vBounds.Width / 2, vBounds.Top), this);
            }
            else if (mAdventureModePlaybackBalloon.Visible)
            {
                mBalloonVisibleTime += mHoverTimer.Interval;
                if (mBalloonVisibleTime >= gcBalloonHideDelay)
                {
                    mAdventureModePlaybackBalloon.Hide();
                    mBalloonVisibleTime = 0;
                }
            }
        }

        /// <summary>
        /// A photo stack or video mark is drawn at its distance along the seek span and kept with
        /// its waypoints for the balloon and clicks.
        /// </summary>
        unsafe private void AddNewButton(ButtonType_t aType, double aDistance, Standard.WaypointIdList* aWaypointIds)
        {
            Image vImage = aType == ButtonType_t.ePhotoStackButton ? mPhotoStackImage.Get() : mVideoImage.Get();
            double vRange = mSeekbar.Maximum - mSeekbar.Minimum;
            int vWidth = Math.Max(1, mPictureVideoBallonPanel.Width);
            int vHeight = Math.Max(1, mPictureVideoBallonPanel.Height);
            int vX = vRange > 0.0 ? (int)((aDistance - mSeekbar.Minimum) / vRange * Math.Max(0, vWidth - vImage.Width)) : 0;
            Rectangle vBounds = new Rectangle(vX, 0, vImage.Width, vImage.Height);
            mMediaPoints.Add(new MediaPointTag_t(aDistance, aWaypointIds, vBounds));
            if (mBalloonsBitmap == null)
            {
                mBalloonsBitmap = new Bitmap(vWidth, vHeight);
            }
            using (Graphics vGraphics = Graphics.FromImage(mBalloonsBitmap))
            {
                vGraphics.DrawImage(vImage, vBounds);
            }
            mPictureVideoBallonPanel.BackgroundImage = mBalloonsBitmap;
            mPictureVideoBallonPanel.Invalidate();
        }

        /// <summary>
        /// The form leaves its parent and owner, stops hovering and lets go of its balloon, marks
        /// and seek bar.
        /// </summary>
        private void ReleaseResources()
        {
            SubscribeToAnimator(false);
            ParentFollow_t.Stop(mParentControl, Owner, HandleParentMoved);
            if (mHoverTimer != null)
            {
                mHoverTimer.Stop();
                mHoverTimer.Tick -= HandleHoverTimerTick;
                mHoverTimer.Dispose();
            }
            if (mFormAnimator != null)
            {
                mFormAnimator.Dispose();
            }
            if (mAdventureModePlaybackBalloon != null)
            {
                mAdventureModePlaybackBalloon.Dispose();
            }
            foreach (MediaPointTag_t vPoint in mMediaPoints)
            {
                vPoint.Dispose();
            }
            mMediaPoints.Clear();
            if (mBalloonsBitmap != null)
            {
                mBalloonsBitmap.Dispose();
            }
            if (mSeekbar != null)
            {
                mSeekbar.ValueChanged -= HandleSeekChanged;
            }
        }
    }
}
