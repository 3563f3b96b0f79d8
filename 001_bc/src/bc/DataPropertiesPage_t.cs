/*
 * Shows the properties of whatever the user has selected on a page that holds one properties tab
 * at a time. Each public Display overload picks the tab kind from the argument type, and for a
 * single waypoint also from its symbol and data. It then passes that kind's field by ref to a
 * DisplayWaypointPropPageTab overload. The helper builds the tab on first use, fills it, and makes
 * it the only child. OnControlAdded enforces the one-child rule whenever a tab is added. A tab
 * that leaves the page stays in its field for reuse, so Dispose must release every field and not
 * only the current child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace bc
{
    partial class DataPropertiesPage_t : NativeInterop.ClearableTabPage_t
    {
        #region Fields
        /// <summary>
        /// One cached tab per kind. Each starts null, is created the first time that kind is
        /// displayed, and is then reused. Only one of them is ever a child control at a time.
        /// </summary>
        private GeoCachePropertiesTab_t mGeoCacheProperties = null;
        private GeotaggedPhotoPropertiesTab_t mGeotaggedPhotoProperties = null;
        private WaypointPropertiesTab_t mWaypointProperties = null;
        private VideoWaypointPropertiesTab_t mVideoWaypointProperties = null;
        private AnnotationPropertiesTab_t mAnnotationProperties = null;
        private RoutePropertiesTab_t mRouteProperties = null;
        private TrackPropertiesTab_t mTrackProperties = null;
        private OverlayPropertiesTab_t mOverlayProperties = null;
        private BirdsEyePropertiesTab_t mBirdsEyeProperties = null;
        private BulkEditWaypointPropertiesTab_t mBulkWaypointProperties = null;
        private BulkEditTrackPropertiesTab_t mBulkTrackProperties = null;
        private BulkEditRoutePropertiesTab_t mBulkRouteProperties = null;
        /// <summary>
        /// Both the single-waypoint and the waypoint-list paths use this one instance, so a base
        /// station tab filled from a list is the same object later filled from one waypoint.
        /// </summary>
        private BaseStationPropertiesTab_t mBaseStationProperties = null;
        /// <summary>
        /// Filled only by the overload that takes both overlay lists. Unlike the other tabs, it is
        /// not shown inside a PreserveFocus_t block.
        /// </summary>
        private BulkEditOverlayDrawOrderTab_t mBulkOverlayDrawOrderTab = null;
        #endregion

        /// <summary>
        /// Tabs are not made here. They are created lazily by the helpers, so an unused kind never
        /// costs a control.
        /// </summary>
        public DataPropertiesPage_t()
        {
            Text = "Properties";
        }

        /// <summary>
        /// The tab on show leaves the page.
        /// </summary>
        public override void ClearControl()
        {
            // Removing does not dispose. The removed tab stays referenced by its field and can be
            // added back later by a helper's third branch.
            Controls.Clear();
        }

        /// <summary>
        /// One tab at a time: a tab added takes the place of the one on show.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Walks a snapshot of the children so that the removals below do not change the
            // collection being enumerated. Every child except the one just added is removed, which
            // leaves exactly one.
            foreach (Control vOther in new List<Control>(Controls.Cast<Control>()))
            {
                if (vOther != e.Control)
                {
                    Controls.Remove(vOther);
                }
            }
            // The base handler runs after the pruning, so it sees a page that already holds only
            // the new tab.
            base.OnControlAdded(e);
        }

        #region Path Display Callers
        /// <summary>
        /// Both overlay lists go to one bulk tab together, so draw order covers the selected JNX
        /// and KML overlays at once.
        /// </summary>
        public void Display(List<JnxOverlayTag_t> aJnxTags, List<KmlOverlayTag_t> aKmlTags)
        {
            DisplayWaypointPropPageTab(aJnxTags, aKmlTags, ref mBulkOverlayDrawOrderTab);
        }

        /// <summary>
        /// A list of routes always goes to the bulk route tab, whatever its length; only the
        /// single-route overload uses the route tab.
        /// </summary>
        public void Display(IList<RouteTag_t> aRoutes)
        {
            DisplayWaypointPropPageTab(aRoutes, ref mBulkRouteProperties);
        }

        public void Display(IList<TrackTag_t> aTracks)
        {
            DisplayWaypointPropPageTab(aTracks, ref mBulkTrackProperties);
        }

        /// <summary>
        /// The caller decides the flag, because this overload does not inspect the waypoints to
        /// choose between the two tabs.
        /// </summary>
        public void Display(IList<WaypointTag_t> aWpts, bool aAllBaseStationContacts)
        {
            if (aAllBaseStationContacts)
            {
                // True puts the whole list on the base station tab, the same instance the
                // single-waypoint overload uses for base-camp symbols.
                DisplayWaypointPropPageTab(aWpts, ref mBaseStationProperties);
            }
            else
            {
                DisplayWaypointPropPageTab(aWpts, ref mBulkWaypointProperties);
            }
        }

        public void Display(JnxOverlayTag_t aJovl)
        {
            DisplayWaypointPropPageTab(aJovl, ref mBirdsEyeProperties);
        }

        public void Display(KmlOverlayTag_t aKovl)
        {
            DisplayWaypointPropPageTab(aKovl, ref mOverlayProperties);
        }

        public void Display(TrackTag_t aTrk)
        {
            DisplayWaypointPropPageTab(aTrk, ref mTrackProperties);
        }

        public void Display(RouteTag_t aRte)
        {
            DisplayWaypointPropPageTab(aRte, ref mRouteProperties);
        }

        /// <summary>
        /// Unsafe because it dereferences the native id pointer of the waypoint to read its symbol.
        /// The order of the tests is the precedence. For example, a waypoint with the base-camp
        /// symbol and geocache data gets the base station tab, and one with geocache data that is
        /// also a geotagged photo gets the geocache tab.
        /// </summary>
        public unsafe void Display(WaypointTag_t aWpt)
        {
            // The symbol is read again in each symbol test below. Only a waypoint that failed the
            // earlier tests reaches the video and annotation checks.
            if (aWpt.Id->Symbol_Id() == (int)DorlerenSymbol_t.BaseCamp_Basecamp_Basecamp_Ba)
            {
                DisplayWaypointPropPageTab(aWpt, ref mBaseStationProperties);
            }
            else if (aWpt.HasGeocacheData)
            {
                // Geocache data wins over every later test, including the video and annotation
                // symbols.
                DisplayWaypointPropPageTab(aWpt, ref mGeoCacheProperties);
            }
            else if (aWpt.IsGeotaggedPhoto)
            {
                DisplayWaypointPropPageTab(aWpt, ref mGeotaggedPhotoProperties);
            }
            else if (aWpt.Id->Symbol_Id() == (int)DorlerenSymbol_t.BaseCamp_Waypoint_Video)
            {
                DisplayWaypointPropPageTab(aWpt, ref mVideoWaypointProperties);
            }
            else if (aWpt.Id->Symbol_Id() == (int)DorlerenSymbol_t.BaseCamp_Annotation)
            {
                DisplayWaypointPropPageTab(aWpt, ref mAnnotationProperties);
            }
            else
            {
                // Anything matching none of the tests falls through to the plain waypoint tab.
                DisplayWaypointPropPageTab(aWpt, ref mWaypointProperties);
            }
        }
        #endregion

        /// <summary>
        /// Only the route tab gets a Closing call, and only while it is the child on show. A route
        /// tab that was built but then replaced is not told.
        /// </summary>
        public virtual void Closing()
        {
            if (Controls.Contains(mRouteProperties))
            {
                mRouteProperties.Closing();
            }
        }

        /// <summary>
        /// Shared pattern: a new tab is only created, an existing tab already on show is refreshed
        /// in place, and a tab that was built before but is not on show clears the page and is
        /// added back. A newly created tab takes the place of the one on show when it is added.
        /// </summary>
        private void DisplayWaypointPropPageTab(List<JnxOverlayTag_t> aFirstTag, List<KmlOverlayTag_t> aSecondTag, ref BulkEditOverlayDrawOrderTab_t aPropertiesTab)
        {
            // Starts as true because two of the three branches below end with an add. Only a tab
            // already on show skips it.
            bool toBeAddedLater = true;
            // First display of this kind: the tab is created and docked to fill the page. Adding
            // it later makes OnControlAdded remove the previous tab.
            if (aPropertiesTab == null)
            {
                aPropertiesTab = new BulkEditOverlayDrawOrderTab_t();
                aPropertiesTab.Dock = DockStyle.Fill;
            }
            else if (Controls.Contains(aPropertiesTab))
            {
                // Same kind as the tab on show: it is refreshed in place. Adding it again would be
                // pointless, since it is already the only child.
                toBeAddedLater = false;
            }
            else
            {
                // The tab was built earlier but another kind is on show. For example, after a
                // waypoint and then a route, showing a waypoint again clears the route tab here
                // and re-adds the cached waypoint tab below.
                ClearControl();
            }

            // Every call hides and then shows, whichever branch ran, so a reused tab is filled
            // again from the new tags and not only a new one.
            aPropertiesTab.HideProperties();
            aPropertiesTab.ShowProperties(aFirstTag, aSecondTag);
            if (toBeAddedLater)
            {
                // Adding happens after filling, so the tab enters the page already populated.
                Controls.Add(aPropertiesTab);
            }
        }

        /// <summary>
        /// Each helper below repeats the three-way pattern for one tab type. Only the tab class,
        /// the tag type and the field differ.
        /// </summary>
        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref BaseStationPropertiesTab_t aPropertiesTab)
        {
            // The PreserveFocus_t records Form.ActiveForm when it is made and calls its
            // RestoreFocus when the block ends, after the tab has been swapped or refreshed.
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BaseStationPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }
        /// <summary>
        /// The geocache tab is reached only through the single-waypoint overload, after the
        /// base-camp symbol test has failed.
        /// </summary>
        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref GeoCachePropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new GeoCachePropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// Chosen for a waypoint that has no geocache data and reports IsGeotaggedPhoto.
        /// </summary>
        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref GeotaggedPhotoPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new GeotaggedPhotoPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref VideoWaypointPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new VideoWaypointPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref AnnotationPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new AnnotationPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// This is the fallback tab for single waypoints. It is usually the one created first.
        /// </summary>
        private void DisplayWaypointPropPageTab(WaypointTag_t aTag, ref WaypointPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new WaypointPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// This route tab is the only one that Closing calls into, and only while it is on show.
        /// </summary>
        private void DisplayWaypointPropPageTab(RouteTag_t aTag, ref RoutePropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new RoutePropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(TrackTag_t aTag, ref TrackPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new TrackPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(KmlOverlayTag_t aTag, ref OverlayPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new OverlayPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(JnxOverlayTag_t aTag, ref BirdsEyePropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BirdsEyePropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// Shares mBaseStationProperties with the single-waypoint helper above. The list and
        /// single-tag ShowProperties calls fill the same control.
        /// </summary>
        private void DisplayWaypointPropPageTab(IList<WaypointTag_t> aTag, ref BaseStationPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BaseStationPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// Used when the caller's flag says the waypoints are not all base station contacts.
        /// </summary>
        private void DisplayWaypointPropPageTab(IList<WaypointTag_t> aTag, ref BulkEditWaypointPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BulkEditWaypointPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        private void DisplayWaypointPropPageTab(IList<TrackTag_t> aTag, ref BulkEditTrackPropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BulkEditTrackPropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        /// <summary>
        /// Any list of routes lands here, including a list of one, because
        /// Display(IList&lt;RouteTag_t&gt;) does not look at the count.
        /// </summary>
        private void DisplayWaypointPropPageTab(IList<RouteTag_t> aTag, ref BulkEditRoutePropertiesTab_t aPropertiesTab)
        {
            using (NativeInterop.PreserveFocus_t aPreserveFocus = new NativeInterop.PreserveFocus_t())
            {
                bool toBeAddedLater = true;
                if (aPropertiesTab == null)
                {
                    aPropertiesTab = new BulkEditRoutePropertiesTab_t();
                    aPropertiesTab.Dock = DockStyle.Fill;
                }
                else if (Controls.Contains(aPropertiesTab))
                {
                    toBeAddedLater = false;
                }
                else
                {
                    ClearControl();
                }

                aPropertiesTab.HideProperties();
                aPropertiesTab.ShowProperties(aTag);
                if (toBeAddedLater)
                {
                    // The add runs OnControlAdded, which removes whichever tab was on show before.
                    Controls.Add(aPropertiesTab);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The tabs are made on first use and only the one on show is a child control: every tab
        /// made goes with the page.
        /// </summary>
        private void ReleaseManagedResources()
        {
            // Lists every cached tab, because tabs that were replaced are no longer children and
            // base disposal would not reach them.
            foreach (Control vTab in new Control[] { mGeoCacheProperties, mGeotaggedPhotoProperties, mWaypointProperties, mVideoWaypointProperties, mAnnotationProperties, mRouteProperties, mTrackProperties, mOverlayProperties, mBirdsEyeProperties, mBulkWaypointProperties, mBulkTrackProperties, mBulkRouteProperties, mBaseStationProperties, mBulkOverlayDrawOrderTab })
            {
                // Kinds never displayed are still null and are skipped.
                if (vTab != null)
                {
                    // The tab on show is disposed here too, before base.Dispose(true) runs.
                    vTab.Dispose();
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                // The try block makes sure base disposal runs even if one of the tab disposals
                // throws.
                try
                {
                    // Free other state (managed objects).
                    ReleaseManagedResources();
                }
                finally
                {
                    // Passes true so the base class releases its managed state as well.
                    base.Dispose(true);
                }
            }
            else
            {
                // Call Dispose on your base class.
                base.Dispose(false);
            }
        }
        #endregion
    }
}
