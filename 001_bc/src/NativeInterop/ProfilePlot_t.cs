using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using geo;

using NativeInterop;

namespace NativeInterop
{
    /// <summary>
    /// Managed owner of a native profile observer
    /// </summary>
    internal partial class ProfileObserverHandle : IDisposable
    {
        /// <summary>
        /// Every instance shares this all-ones marker address, which is distinct from null.
        /// </summary>
        static unsafe ProfileObserverHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        public unsafe ProfileObserverHandle()
        {
            mPtr = null;
        }

        /// <summary>
        /// The disposing and finalizing paths call separate release routines. A finalizer must not
        /// rely on other managed objects, which may already be finalized.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean bDisposing)
        {
            if (bDisposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The native object has just been released, so the finalizer is suppressed to keep it
            // from releasing it again.
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset()
        {
            // Drops the held native pointer without supplying a new one.
            Reset(null);
        }

        private static unsafe void* mcFinalizedPtr;
        private unsafe bc.ProfileObserver_t* mPtr;
    }
}

namespace bc
{
    /// <summary>
    /// Profile Controller, manages the interation between the profile
    /// and the upper level froms controls.
    /// </summary>
    internal partial class ProfileController_t : IDisposable
    {
        public event EventHandler ProfileCreated;

        public event EventHandler ProfileCleared;

        #region Constructor/Destructor
        /// <summary>
        /// Singleton Property
        /// </summary>
        public static ProfileController_t Instance
        {
            get
            {
                 // The outer check skips the lock once the instance exists. The inner check stops
                 // two threads that both passed the outer check from each creating an instance.
                 if (mInstance == null)
                 {
                     lock (mSyncLock)
                     {
                         if (mInstance == null)
                         {
                             mInstance = new ProfileController_t();
                         }
                     }
                 }

                 return mInstance;
            }
        }

        /// <summary>
        /// Initializes the Profile Controller
        /// </summary>
        public void Initialize(ProfilePage_t aProfilePage, SplitContainer aProfileContainer,
                               ProfileControl_t aUpperProfile, 
                               ProfileControl_t aLowerProfile, HScrollBar aHScrollBar)
        {
            // This must run before any Display, Clear or zoom call, because those use these
            // controls directly. Calling it again adds a second VisibleChanged handler.
            mProfilePage = aProfilePage;
            mProfileContainer = aProfileContainer;
            mUpperProfile = aUpperProfile;
            mLowerProfile = aLowerProfile;
            mHScrollBar = aHScrollBar;

            mProfilePage.VisibleChanged += HandleProfilePageVisibleChanged;
        }

        /// <summary>
        /// Releases the resources held by the ProfileController_t class
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean bDisposing)
        {
            if (bDisposing)
            {
                // The work sits in a finally block because a thread abort cannot interrupt a
                // finally block on .NET Framework.
                try { }
                finally
                {
                    mObserver.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Clears the profile and it's references
        /// </summary>
        public void Clear()
        {
            // Unlike HideProperties, this keeps mProfileType, so ProfileIsEmpty then depends on
            // the lower plot being empty.
            mRoute = null;
            mTrack = null;

            mRoutes = null;
            mTracks = null;

            ClearProfile();
        }

        /// <summary>
        /// Sets up the profile to display a list of Tracks
        /// </summary>
        /// <param name="aTracks">the track list</param>
        public void Display(IList<TrackTag_t> aTracks)
        {
            // Each Display overload sets exactly one input and nulls the other three, so only the
            // input that matches mProfileType is ever held.
            mProfileType = ProfileInputType_t.eMultipleTracks;

            mTracks = aTracks;

            mRoute = null;
            mTrack = null;
            mRoutes = null;

            // The old plot is cleared and zoomed out first. Every data-changing caller raises the
            // flag before CreateProfile, while the visibility handler calls it without the flag.
            ClearProfile();
            mRebuildNeeded = true;
            CreateProfile();
        }

        /// <summary>
        /// Sets up the profile to display a list of Routes
        /// </summary>
        /// <param name="aRoutes">the route list</param>
        public void Display(IList<RouteIntf_t> aRoutes)
        {
            mProfileType = ProfileInputType_t.eMultipleRoutes;

            mRoutes = aRoutes;

            mRoute = null;
            mTrack = null;
            mTracks = null;

            ClearProfile();
            mRebuildNeeded = true;
            CreateProfile();
        }

        /// <summary>
        /// Displays a given track
        /// </summary>
        /// <param name="aTrk">the track</param>
        public void Display(TrackTag_t aTrk)
        {
            mProfileType = ProfileInputType_t.eTrack;

            mTrack = aTrk;

            mRoute = null;
            mRoutes = null;
            mTracks = null;

            ClearProfile();
            mRebuildNeeded = true;
            CreateProfile();
        }

        /// <summary>
        /// Displays a given route
        /// </summary>
        /// <param name="aRte">The route to display</param>
        public void Display(RouteIntf_t aRte)
        {
            mProfileType = ProfileInputType_t.eRoute;

            mRoute = aRte;

            mTrack = null;
            mRoutes = null;
            mTracks = null;

            ClearProfile();
            mRebuildNeeded = true;
            CreateProfile();
        }

        /// <summary>
        /// Clears the tool profile
        /// </summary>
        public void HideProperties()
        {
            mProfileType = ProfileInputType_t.eNone;
            mRoute = null;
            mTrack = null;

            mRoutes = null;
            mTracks = null;

            ClearProfile();
        }

        /// <summary>
        /// Decides if the profile is empty
        /// </summary>
        /// <returns>true or false</returns>
        public Boolean ProfileIsEmpty()
        {
            Boolean lRetval = false;
            // The profile counts as empty when nothing was given or when the lower plot holds no
            // data.
            if ((Instance.mProfileType is ProfileInputType_t.eNone) || mLowerProfile.Empty())
            {
                lRetval = true;
            }

            return lRetval;
        }

        /// <summary>
        /// Returns the Profile Input Type
        /// </summary>
        /// <returns></returns>
        public ProfileInputType_t ProfileType()
        {
            return mProfileType;
        }

        /// <summary>
        /// Selects the Upper and Lower Profiles Y series to display
        /// </summary>
        /// <param name="aYSeriesType">the data type</param>
        public void SelectYSeries1(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            // Both plots get the same series, so the zoomed upper view and the lower overview stay
            // consistent.
            mUpperProfile.SelectYSeries1(aYSeriesType);
            mLowerProfile.SelectYSeries1(aYSeriesType);

            //Need to Inform Profile Page that the profile has been created
            //Because the y series selection may need an update to the
            //intersect message.
            if (ProfileCreated != null)
            {
                ProfileCreated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the Upper and Lower Profiles Y series to display
        /// </summary>
        /// <param name="aYSeriesType">the data type</param>
        public void SelectYSeries2(ProfilePlotBase_t.YSeriesType_t aYSeriesType)
        {
            mUpperProfile.SelectYSeries2(aYSeriesType);
            mLowerProfile.SelectYSeries2(aYSeriesType);

            //Need to Inform Profile Page that the profile has been created
            //Because the y series selection may need an update to the
            //intersect message.
            if (ProfileCreated != null)
            {
                ProfileCreated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zooms into the selected region
        /// </summary>
        public void ZoomSelection()
        {
            mUpperProfile?.ZoomSelection();
        }

        /// <summary>
        /// Zooms into the profile when user pressed the zoom button on the
        /// profile page
        /// </summary>
        public void ZoomIn()
        {
            if (!ProfileIsEmpty())
            {
                // Layout is suspended so the new splitter distance and un-collapsing Panel1 are
                // laid out in a single pass.
                mProfileContainer.SuspendLayout();
                mProfileContainer.Panel1.SuspendLayout();
                mProfileContainer.Panel2.SuspendLayout();

                // The lower plot's scroll position is cleared, then the bar runs over a fixed
                // range of 0 to 100.
                mLowerProfile.ClearScrollBarPosition();

                mHScrollBar.Maximum = 100;
                mHScrollBar.Visible = true;

                // The upper panel takes 70% of the height. The multiply comes first so integer
                // division does not truncate to 0. For a height of 400, (70*400)/100 = 280.
                mProfileContainer.SplitterDistance = (70 * mProfileContainer.Height) / 100;
                mProfileContainer.Panel1Collapsed = false;

                mProfileContainer.Panel1.ResumeLayout(false);
                mProfileContainer.Panel2.ResumeLayout(false);
                mProfileContainer.ResumeLayout();

                mLowerProfile.Cursor = Cursors.Default;

                if (ProfileCreated != null)
                {
                    ProfileCreated(this, EventArgs.Empty);
                }
            }
            else
            {
                // Zooming an empty profile only raises ProfileCleared, so the page resyncs its
                // controls instead.
                if (ProfileCleared != null) ProfileCleared(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zooms out of the profile when the user presses the zoom button on
        /// the profile page
        /// </summary>
        public void ZoomOut()
        {
            // There is no emptiness check. This always hides the scroll bar and leaves only the
            // lower panel.
            mProfileContainer.SuspendLayout();

            mHScrollBar.Visible = false;

            mProfileContainer.Panel1Collapsed = true;

            mProfileContainer.ResumeLayout();

            mLowerProfile.Cursor = Cursors.Default;

            // ProfileCreated is raised on zoom out too, so the page refreshes its controls for the
            // collapsed layout.
            if (ProfileCreated != null)
            {
                ProfileCreated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Creates teh profile
        /// </summary>
        public void ProductUpdate()
        {
            mRebuildNeeded = true;
            CreateProfile();
        }

        #region Private Methods
        /// <summary>
        /// Clears the profile
        /// </summary>
        private void ClearProfile()
        {
            //If the profile is visible change the state back to zoomed out
            if (mProfileContainer.Panel1Collapsed == false)
            {
                // ZoomOut raises ProfileCreated, so listeners see ProfileCreated before the
                // ProfileCleared raised below.
                ZoomOut();
            }

            mUpperProfile.ResetProfile();
            mLowerProfile.ResetProfile();

            // Any painting or rubber band the current tool has under way is cancelled along with
            // the plot reset.
            Tool_t lCurrentTool = CacheManager_t.Instance.CurrentTool;
            lCurrentTool.CancelPainting();
            lCurrentTool.CancelRubberBanding();

            if (!(ProfileCleared is null))
                ProfileCleared(this, EventArgs.Empty);
        }

        /// <summary>
        /// Forces a refresh of the entire Control
        /// </summary>
        private void InvalidateProfile()
        {
            mProfileContainer.Invalidate();
            mUpperProfile.Invalidate();
            mLowerProfile.Invalidate();
        }


        private void ResetToDefault()
        {
            //Only Change things if it displayed something
            if (!(mProfileType is ProfileInputType_t.eNone))
            {
                // The type is reset before ClearProfile, so any handler reached from there already
                // sees eNone.
                mProfileType = ProfileInputType_t.eNone;

                ClearProfile();

                InvalidateProfile();
            }
        }

        /// <summary>
        /// Deal with the Profile Pages Visible changing.
        /// Rebuild the profile if it becomes visible
        /// </summary>
        private void HandleProfilePageVisibleChanged(Object sender, EventArgs e)
        {
            CreateProfile();
        }

        /// <summary>
        /// prepares the profile to create
        /// </summary>
        private unsafe void ActiveDataChanged()
        {
            mRebuildNeeded = true;

            // The profile's primary, secondary and tertiary selections are dropped so none carries
            // over to the rebuilt data.
            Module1.ClearPrimarySelection(Module1.GetProfileSelection());
            Module1.ClearSecondarySelection(Module1.GetProfileSelection());
            Module1.ClearTertiarySelection(Module1.GetProfileSelection());

            CreateProfile();
        }

        /// <summary>
        /// Clears the mouse up object
        /// </summary>
        private void AnimatorCleared()
        {
            mUpperProfile.AnimatorCleared();
            mLowerProfile.AnimatorCleared();
        }

        /// <summary>
        /// Updates the animator mouse marker
        /// </summary>
        /// <param name="aCurrentDistance">the Cumulative Distance of the Mouse position in Meters</param>
        /// <param name="aPosition">the closest Position_t to the mouse position</param>
        /// <param name="aBearing">the bearing at the mouse position</param>
        private void AnimatorPositionUpdated(Double aCurrentDistance, ref Position_t aPosition, Double aBearing)
        {
            // Only the distance is forwarded. aPosition and aBearing are not used by the plots.
            mUpperProfile.AnimatorDistanceUpdated(aCurrentDistance);
            mLowerProfile.AnimatorDistanceUpdated(aCurrentDistance);
        }

        /// <summary>
        /// On Method to refresh when the untis change
        /// </summary>
        private void HandleUnitsUpdated()
        {
            // A unit change forces a full rebuild, because the plotted values depend on the units.
            mRebuildNeeded = true;

            CreateProfile();
        }
        #endregion

        #region ProfileInputType_t
        /// <summary>
        /// What Did the user provide to add data to the profile?
        /// </summary>
        public enum ProfileInputType_t
        {
            /// <summary>
            /// eNone means nothing is displayed. HideProperties and ResetToDefault set it.
            /// </summary>
            eNone,
            eRoute,
            eTrack,
            eMultipleRoutes,
            eMultipleTracks
        }
        #endregion

        #region Member variables
        private readonly ProfileObserverHandle mObserver;
        private static readonly object mSyncLock = new object();

        private HScrollBar mHScrollBar;
        private ProfilePage_t mProfilePage;
        private SplitContainer mProfileContainer;
        private static ProfileController_t mInstance = null;

        private ProfileInputType_t mProfileType;

        private ProfileControl_t mUpperProfile;
        private ProfileControl_t mLowerProfile;

        private Boolean mRebuildNeeded;
        private RouteIntf_t mRoute;
        private TrackTag_t mTrack;

        private IList<RouteIntf_t> mRoutes;
        private IList<TrackTag_t> mTracks;
        #endregion
    }
}
