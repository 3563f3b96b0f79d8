/*
 * Keeps the registry of map tools, one Tool_t per ToolType_t, and tracks which one is active. The
 * private constructor registers the built-in tools and lets Module1 add more. AddToolTarget then
 * hands every tool each new map panel and hooks that panel's key-up for single-key shortcuts.
 * Select is where the active tool changes: it deselects the old tool, selects the new one and
 * raises the events. Choosing the active tool again, by key or through SelectedType, drops back to
 * the hand tool, except for auto-route and photo-waypoint creation.
 */
using Standard;
using NativeInterop;
using App.Core;
using gdi;
using map;
using bc;
using Cli.Infrastructure;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace bc {
    internal partial class ToolBelt_t : Singleton_t<ToolBelt_t>
    {
        public delegate void ToolChangedHandler_t(ToolType_t aType);
        private ToolBelt_t.ToolChangedHandler_t mToolChanged;
        [SpecialName]
        protected void raise_ToolChanged(ToolType_t value0) {
            // The handler is copied to a local first so a concurrent remove cannot null it between
            // the test and the call.
            ToolBelt_t.ToolChangedHandler_t toolChangedHandler_t = mToolChanged;
            toolChangedHandler_t?.Invoke(value0);
        }
        public event ToolBelt_t.ToolChangedHandler_t ToolChanged {
            // Synchronized locks on this instance, so adds and removes from different threads
            // don't lose each other's handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                mToolChanged = (ToolBelt_t.ToolChangedHandler_t)Delegate.Combine((Delegate)mToolChanged, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                mToolChanged = (ToolBelt_t.ToolChangedHandler_t)Delegate.Remove((Delegate)mToolChanged, (Delegate)value);
            }
        }
        public delegate void ToolSelectedHandler_t(ToolType_t aType);
        private ToolBelt_t.ToolSelectedHandler_t mToolSelected;
        [SpecialName]
        protected void raise_ToolSelected(ToolType_t value0) {
            ToolBelt_t.ToolSelectedHandler_t toolSelectedHandler_t = mToolSelected;
            toolSelectedHandler_t?.Invoke(value0);
        }
        public event ToolBelt_t.ToolSelectedHandler_t ToolSelected {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                mToolSelected = (ToolBelt_t.ToolSelectedHandler_t)Delegate.Combine((Delegate)mToolSelected, (Delegate)value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                mToolSelected = (ToolBelt_t.ToolSelectedHandler_t)Delegate.Remove((Delegate)mToolSelected, (Delegate)value);
            }
        }
        /// <summary>
        /// Starts as eHand and becomes eUnknown after Shutdown.
        /// </summary>
        private ToolType_t mSelectedType;
        private Dictionary<ToolType_t, Tool_t> mToolDictionary;
        private bool mEnabled;
        private FeatureMovePointTool_t mFeatureMoveTool;
        private FeatureInsertTool_t mFeatureInsertTool;
        /// <summary>
        /// eUnknown means nothing is suspended; FinishExternalOperation selects whatever is stored
        /// here and clears it.
        /// </summary>
        private ToolType_t mSuspendedTool;
        private MapContextMenu_t mMapContextMenu;
        public void AddTool(ToolType_t aType, Tool_t aTool) {
            // The first tool registered for a type wins; a later one for the same type is dropped
            // without notice.
            if (!mToolDictionary.ContainsKey(aType)) {
                mToolDictionary.Add(aType, aTool);
            }
        }
        public unsafe void AddToolTarget(Panel aControl, ToolOverlayIntf_t aOverlay, ViewController_t aController, NearestSearchIntf_t* aNearestSearch) {
            aControl.KeyUp += new KeyEventHandler(HandleKeyUp);
            Tool_t.ToolTarget_t aTarget = new Tool_t.ToolTarget_t(aControl, aOverlay, aController, aNearestSearch);
            // Every registered tool receives the same target object.
            foreach (Tool_t changingValue in mToolDictionary.Values) {
                changingValue.AddTarget(aTarget);
            }
            // The active tool is deselected and selected again so its selection runs with the new
            // target in place. The constructor never calls Select, so for the first panel this is
            // where the hand tool is first selected. mSelectedType must be registered here, which
            // no longer holds after Shutdown.
            mToolDictionary[mSelectedType].Deselect();
            mToolDictionary[mSelectedType].Select();
        }
        public void ForceSelect(ToolType_t aToolType) {
            Select(aToolType);
        }
        public void Shutdown() {
            // The active tool is deselected while still registered, then the registry is emptied
            // and eUnknown marks that nothing is active.
            mToolDictionary[mSelectedType].Deselect();
            Collections.Erase<ToolType_t, Tool_t>((IDictionary<ToolType_t, Tool_t>)mToolDictionary);
            mSelectedType = ToolType_t.eUnknown;
        }
        public Tool_t GetTool(ToolType_t aToolType) {
            // Returns null for an unregistered type.
            if (mToolDictionary.ContainsKey(aToolType)) {
                return mToolDictionary[aToolType];
            }
            return null;
        }
        public void Enable() {
            // Only the keyboard shortcuts check this flag; Select and SelectedType still work
            // while disabled.
            mEnabled = true;
        }
        public void Disable() {
            mEnabled = false;
        }
        /// <summary>
        /// Both move-point tools are deselected before the context menu opens so no point drag
        /// stays live under the menu; the one that is the selected tool is selected again, so it
        /// still moves points after the menu.
        /// </summary>
        public void ShowMenu(Panel aControl, MouseEventArgs aMouseEvent, ToolDomain_t aToolDomain) {
            // The constructor registers both move-point types, so these lookups find their tools.
            mToolDictionary[ToolType_t.eWaypointMovePoint].Deselect();
            mToolDictionary[ToolType_t.eTrackMovePoint].Deselect();
            if (mSelectedType == ToolType_t.eWaypointMovePoint || mSelectedType == ToolType_t.eTrackMovePoint) {
                mToolDictionary[mSelectedType].Select();
            }
            mMapContextMenu.DisplayMenu(aControl, aMouseEvent, aToolDomain);
        }
        public void StartMeasurement(Panel aControl, MouseEventArgs aArgs) {
            // Singleton_t<ToolBelt_t>.Instance is this same belt. The cast holds because eRuler is
            // registered with a Ruler_t, and the ruler is made active before the measurement
            // starts.
            Singleton_t<ToolBelt_t>.Instance.Select(ToolType_t.eRuler);
            ((Ruler_t)Singleton_t<ToolBelt_t>.Instance.GetTool(ToolType_t.eRuler)).StartRulerMeasurement(aControl, aArgs);
        }
        public void StartRoute(Panel aControl, MouseEventArgs aArgs) {
            // eAutoRouteCreate is added by Module1.RegisterAutoRouteTools and must be registered
            // before this runs, since GetTool returns null otherwise.
            Singleton_t<ToolBelt_t>.Instance.Select(ToolType_t.eAutoRouteCreate);
            ((FeatureDrawTool_t)Singleton_t<ToolBelt_t>.Instance.GetTool(ToolType_t.eAutoRouteCreate)).StartDraw(aControl, aArgs);
        }
        public void BeginTrack(Panel aControl, MouseEventArgs aArgs) {
            // eTrackCreate is registered as a FeatureDrawTool_t, which the cast relies on.
            Singleton_t<ToolBelt_t>.Instance.Select(ToolType_t.eTrackCreate);
            ((FeatureDrawTool_t)Singleton_t<ToolBelt_t>.Instance.GetTool(ToolType_t.eTrackCreate)).BeginTrackFromExternalTool(aControl, aArgs);
        }
        public static ToolType_t DefaultType {
            get {
                // Matches the tool the constructor marks as active.
                return ToolType_t.eHand;
            }
        }
        public ToolType_t SelectedType {
            get {
                return mSelectedType;
            }
            set {
                // Setting the active type again toggles to the hand tool, unless it is
                // eAutoRouteCreate or ePhotoWaypointCreate, which are reselected. Example: with
                // eRuler active, setting eRuler selects eHand; setting eHand while eHand is active
                // reselects the hand tool.
                if (value == mSelectedType && value != ToolType_t.eAutoRouteCreate && value != ToolType_t.ePhotoWaypointCreate) {
                    Select(ToolType_t.eHand);
                    return;
                }
                Select(value);
            }
        }
        private ToolBelt_t() {
            mSelectedType = ToolType_t.eHand;
            mToolDictionary = new Dictionary<ToolType_t, Tool_t>();
            mEnabled = true;
            mFeatureMoveTool = null;
            mFeatureInsertTool = null;
            mSuspendedTool = ToolType_t.eUnknown;
            mMapContextMenu = new MapContextMenu_t();
            mToolDictionary.Add(ToolType_t.ePointer, new PointerTool_t());
            mToolDictionary.Add(ToolType_t.eHand, new HandTool_t());
            mToolDictionary.Add(ToolType_t.eZoom, new ZoomTool_t());
            mToolDictionary.Add(ToolType_t.eTrackCreate, new FeatureDrawTool_t(new TrackDraw_t()));
            mToolDictionary.Add(ToolType_t.eTrackInsert, new FeatureInsertTool_t(new TrackInsert_t()));
            mToolDictionary.Add(ToolType_t.eTrackDivide, new TrackFeatureDivideTool_t());
            mToolDictionary.Add(ToolType_t.eTrackErase, new FeatureEraseTool_t(new TrackErase_t()));
            mToolDictionary.Add(ToolType_t.eTrackMovePoint, new FeatureMovePointTool_t(new TrackMovePoint_t()));
            mToolDictionary.Add(ToolType_t.eWaypointCreate, new WaypointCreateTool_t());
            mToolDictionary.Add(ToolType_t.eWaypointMovePoint, new FeatureMovePointTool_t(new WaypointMovePoint_t()));
            mToolDictionary.Add(ToolType_t.eRuler, new Ruler_t());
            mToolDictionary.Add(ToolType_t.eNone, new NoneTool_t());
            mToolDictionary.Add(ToolType_t.eBirdsEyeImageryCreate, new BirdsEyeImageryCreateTool_t());
            mToolDictionary.Add(ToolType_t.eBirdsEyeImageryDraw, new BirdsEyeImageryDrawTool_t());
            mToolDictionary.Add(ToolType_t.eAvoidancesCreate, new AreaAvoidancesCreateTool_t());
            // Module1 adds further tools straight into the dictionary after the built-in ones.
            Module1.RegisterAutoRouteTools(mToolDictionary);
        }
        /// <summary>
        /// Makes aToolType the active tool. Choosing the active tool again reselects it.
        /// ToolSelected is raised for every choice, ToolChanged only when the tool changes.
        /// </summary>
        public void Select(ToolType_t aToolType) {
            // An unregistered type is ignored and raises no event.
            if (!mToolDictionary.ContainsKey(aToolType)) {
                return;
            }
            if (aToolType == mSelectedType) {
                mToolDictionary[aToolType].Reselect();
            } else {
                // This check covers eUnknown after Shutdown, when there is no old tool to
                // deselect.
                if (mToolDictionary.ContainsKey(mSelectedType)) {
                    mToolDictionary[mSelectedType].Deselect();
                }
                // mSelectedType changes before the new tool's Select runs and before ToolChanged
                // is raised, so both see the new type.
                mSelectedType = aToolType;
                mToolDictionary[aToolType].Select();
                raise_ToolChanged(aToolType);
            }
            raise_ToolSelected(aToolType);
        }
        /// <summary>
        /// Returns to the tool that an external move or insert suspended.
        /// </summary>
        private void FinishExternalOperation() {
            if (mSuspendedTool != ToolType_t.eUnknown) {
                // The field is cleared before Select so a nested call made while selecting finds
                // nothing suspended.
                ToolType_t vSuspendedTool = mSuspendedTool;
                mSuspendedTool = ToolType_t.eUnknown;
                Select(vSuspendedTool);
            }
        }
        private bool ToolExists(ToolType_t aToolType) {
            return mToolDictionary.ContainsKey(aToolType);
        }
        private void HandleKeyUp(object sender, KeyEventArgs e) {
            ToolType_t aToolType = ToolType_t.eUnknown;
            // Shortcuts work only for bare keys, with no Ctrl, Shift or Alt, and only while the
            // belt is enabled.
            if (e.Modifiers == Keys.None && mEnabled) {
                // Editing shortcuts need permission to modify data; D, H, S and Z work without it.
                bool flag = Module1.GetUserDataEditor().CanModifyData();
                switch (e.KeyCode) {
                case Keys.B:
                    if (flag) {
                        aToolType = ToolType_t.eBirdsEyeImageryCreate;
                    }
                    break;
                case Keys.D:
                    aToolType = ToolType_t.eRuler;
                    break;
                case Keys.E:
                    if (flag) {
                        // With both a route and a track active, the route tool wins;
                        // DisplayAutoRouteTool picks the auto or the marine variant.
                        if (Module1.GetPlanViewController().ActiveRouteIsKnown()) {
                            aToolType = ((!Module1.GetApplicationFeatures().DisplayAutoRouteTool()) ? ToolType_t.eMarineAddRoutePoint : ToolType_t.eAutoAddRoutePoint);
                        } else if (Module1.GetPlanViewController().ActiveTrackIsKnown()) {
                            aToolType = ToolType_t.eTrackErase;
                        }
                    }
                    break;
                case Keys.H:
                    aToolType = ToolType_t.eHand;
                    break;
                case Keys.I:
                    if (flag) {
                        if (Module1.GetPlanViewController().ActiveRouteIsKnown()) {
                            aToolType = ((!Module1.GetApplicationFeatures().DisplayAutoRouteTool()) ? ToolType_t.eMarineMoveRoutePoint : ToolType_t.eAutoMoveRoutePoint);
                        } else if (Module1.GetPlanViewController().ActiveTrackIsKnown()) {
                            aToolType = ToolType_t.eTrackInsert;
                        }
                    }
                    break;
                case Keys.M:
                    if (flag) {
                        // M prefers the active waypoint, then the route, then the track.
                        if (Module1.GetPlanViewController().ActiveWaypointIsKnown()) {
                            aToolType = ToolType_t.eWaypointMovePoint;
                        } else if (Module1.GetPlanViewController().ActiveRouteIsKnown()) {
                            aToolType = ((!Module1.GetApplicationFeatures().DisplayAutoRouteTool()) ? ToolType_t.eMarineMoveRouteLeg : ToolType_t.eAutoMoveRouteLeg);
                        } else if (Module1.GetPlanViewController().ActiveTrackIsKnown()) {
                            aToolType = ToolType_t.eTrackMovePoint;
                        }
                    }
                    break;
                case Keys.R:
                    if (flag) {
                        // Auto-route creation is preferred; the marine tool is used only when the
                        // auto tool is not displayed.
                        if (Module1.GetApplicationFeatures().DisplayAutoRouteTool()) {
                            aToolType = ToolType_t.eAutoRouteCreate;
                        } else if (Module1.GetApplicationFeatures().DisplayMarineRouteTool()) {
                            aToolType = ToolType_t.eMarineRouteCreate;
                        }
                    }
                    break;
                case Keys.S:
                    aToolType = ToolType_t.ePointer;
                    break;
                case Keys.T:
                    if (flag) {
                        aToolType = ToolType_t.eTrackCreate;
                    }
                    break;
                case Keys.W:
                    if (flag) {
                        aToolType = ToolType_t.eWaypointCreate;
                    }
                    break;
                case Keys.X:
                    if (flag) {
                        if (Module1.GetPlanViewController().ActiveRouteIsKnown()) {
                            aToolType = ((!Module1.GetApplicationFeatures().DisplayAutoRouteTool()) ? ToolType_t.eMarineDeleteRoutePoint : ToolType_t.eAutoDeleteRoutePoint);
                        } else if (Module1.GetPlanViewController().ActiveTrackIsKnown()) {
                            aToolType = ToolType_t.eTrackDivide;
                        }
                    }
                    break;
                case Keys.Z:
                    aToolType = ToolType_t.eZoom;
                    break;
                }
                // A key that chose no registered tool is left unhandled, so other handlers still
                // see it.
                if (mToolDictionary.ContainsKey(aToolType)) {
                    e.Handled = true;
                    // This is the same toggle as SelectedType: pressing T while eTrackCreate is
                    // active selects eHand.
                    if (aToolType == mSelectedType && aToolType != ToolType_t.eAutoRouteCreate && aToolType != ToolType_t.ePhotoWaypointCreate) {
                        Select(ToolType_t.eHand);
                    } else {
                        Select(aToolType);
                    }
                    // Choosing the birds-eye tool also starts creating the imagery after the
                    // switch.
                    if (aToolType == ToolType_t.eBirdsEyeImageryCreate) {
                        Module1.GetUserDataEditor().CreateBirdsEyeImagery();
                    }
                }
            }
        }
        private void HandleMoveWaypointComplete(object aSender, EventArgs aArgs) {
            // The handler removes itself, so it runs once per operation before the suspended tool
            // comes back.
            mFeatureMoveTool.MovePointComplete -= new EventHandler(HandleMoveWaypointComplete);
            FinishExternalOperation();
        }
        private void HandleInsertPointComplete(object aSender, EventArgs aArgs) {
            mFeatureInsertTool.InsertComplete -= new EventHandler(HandleInsertPointComplete);
            FinishExternalOperation();
        }
    }
}
