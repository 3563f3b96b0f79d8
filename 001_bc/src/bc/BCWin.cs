/*
 * Keeps the drawing tool state in step with the tool belt, active data, selection and display
 * group manager obtained through Module1, and shows the edit actions on a toolbar. That state is
 * the chosen action, the feature kind to create or edit, and which tools are enabled.
 * DrawingToolController_t subscribes to those four sources in its constructor and replays each
 * handler once to seed its fields. It raises its own change events only when a value actually
 * changes. EditFeaturesToolbar_t is bound to a controller by Initialize, turns button clicks into
 * ActionType assignments, and mirrors the controller's events onto its buttons' Checked and
 * Enabled states. Disposing either object detaches its handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    internal partial class DrawingToolController_t : IDisposable
    {
        /// <summary>
        /// Backing delegate lists for the seven change events. Each stays null until a handler is
        /// added, so every raise below checks for null first.
        /// </summary>
        private DrawingToolsHandler_t mActionTypeChangedHandler;
        private DrawingToolsHandler_t mCreateFeatureTypeChangedHandler;
        private DrawingToolsHandler_t mCreateToolEnabledChangedHandler;
        private DrawingToolsHandler_t mDivideToolEnabledChangedHandler;
        private DrawingToolsHandler_t mEraseToolEnabledChangedHandler;
        private DrawingToolsHandler_t mInsertToolEnabledChangedHandler;
        private DrawingToolsHandler_t mMovePointToolEnabledChangedHandler;
        /// <summary>
        /// Feature kind the create action makes. HandleToolChanged resets it to eNone whenever the
        /// selected tool is not a create tool.
        /// </summary>
        private FeatureType_t mCreateFeatureType;
        /// <summary>
        /// Feature kind the insert, divide, erase and move point actions work on, taken from the
        /// active data; it starts as eWaypoint.
        /// </summary>
        private FeatureType_t mEditFeatureType;
        /// <summary>
        /// Current action. eUnknown means the belt holds no tool this controller maps to an action,
        /// and the ActionType setter then leaves the belt alone.
        /// </summary>
        private ActionType_t mActionType;
        /// <summary>
        /// Enabled flags for the five tools. All start false, and each is raised through its own
        /// event only when it flips.
        /// </summary>
        private bool mCreateToolEnabled;
        private bool mDivideToolEnabled;
        private bool mEraseToolEnabled;
        private bool mInsertToolEnabled;
        private bool mMovePointToolEnabled;
        /// <summary>
        /// eUnknown stands for any belt tool that HandleToolChanged maps to none of the five
        /// actions.
        /// </summary>
        public enum ActionType_t
        {
            eCreate = 0,
            eInsert = 1,
            eMovePoint = 2,
            eErase = 3,
            eDivide = 4,
            eUnknown = 5
        }

        /// <summary>
        /// eNone is what the create feature type holds while no create tool is selected.
        /// </summary>
        public enum FeatureType_t
        {
            eWaypoint = 0,
            eRoute = 1,
            eTrack = 2,
            eBirdsEyeImagery = 3,
            eNone = 4
        }

        /// <summary>
        /// Synchronized accessors lock the instance while combining or removing, so concurrent
        /// subscribe and unsubscribe calls do not lose handlers. The same holds for every event
        /// below.
        /// </summary>
        public event DrawingToolsHandler_t ActionTypeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mActionTypeChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mActionTypeChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mActionTypeChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mActionTypeChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t CreateFeatureTypeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mCreateFeatureTypeChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mCreateFeatureTypeChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mCreateFeatureTypeChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mCreateFeatureTypeChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t CreateToolEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mCreateToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mCreateToolEnabledChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mCreateToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mCreateToolEnabledChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t DivideToolEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mDivideToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mDivideToolEnabledChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mDivideToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mDivideToolEnabledChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t EraseToolEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mEraseToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mEraseToolEnabledChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mEraseToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mEraseToolEnabledChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t InsertToolEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mInsertToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mInsertToolEnabledChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mInsertToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mInsertToolEnabledChangedHandler, value);
            }
        }

        public event DrawingToolsHandler_t MovePointToolEnabledChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mMovePointToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Combine(this.mMovePointToolEnabledChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mMovePointToolEnabledChangedHandler = (DrawingToolsHandler_t) Delegate.Remove(this.mMovePointToolEnabledChangedHandler, value);
            }
        }

        public DrawingToolController_t()
        {
            // mCreateFeatureType is not set here and keeps its default enum value 0, eWaypoint,
            // until HandleToolChanged runs at the end of the constructor.
            this.mEditFeatureType = FeatureType_t.eWaypoint;
            this.mActionType = ActionType_t.eUnknown;
            this.mCreateToolEnabled = false;
            this.mDivideToolEnabled = false;
            this.mEraseToolEnabled = false;
            this.mInsertToolEnabled = false;
            this.mMovePointToolEnabled = false;
            // These subscriptions last until Dispose calls UnsubscribeEvents. Until then the four
            // sources hold delegates to this controller, keeping it reachable and calling it back.
            Module1.GetToolBelt().ToolChanged += new ToolBelt_t.ToolChangedHandler_t(this.HandleToolChanged);
            Module1.GetActiveData().Events().ActiveDataChanged += new ActiveDataEventHandler_t(this.HandleActiveDataChanged);
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(this.HandleDisplayGroupChanged);
            Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
            // Replays each handler once so the fields match the current data, selection and tool
            // before any event arrives. No one can have subscribed to this controller's events
            // yet, so these calls only seed state.
            this.HandleActiveDataChanged();
            this.HandleDisplayGroupChanged(Module1.GetSelection().SelectedDisplayGroup());
            this.HandleToolChanged(Module1.GetToolBelt().SelectedType);
        }

        public ActionType_t ActionType
        {
            get
            {
                return this.mActionType;
            }
            set
            {
                // ActionTypeChanged fires only on a real change. The tool is still reselected on
                // every assignment, so setting the current action again pushes its tool to the
                // belt once more.
                if (this.mActionType != value)
                {
                    this.mActionType = value;
                    if (this.mActionTypeChangedHandler != null)
                    {
                        this.mActionTypeChangedHandler();
                    }
                }
                // eUnknown selects no tool. Create pairs with the create feature kind, and every
                // other action with the edit kind. For example, eErase with mEditFeatureType
                // eTrack asks Module1 for the tool matching (eTrack, eErase).
                if (this.mActionType != ActionType_t.eUnknown)
                {
                    FeatureType_t at = this.mEditFeatureType;
                    if (this.mActionType == ActionType_t.eCreate)
                    {
                        at = this.mCreateFeatureType;
                    }
                    ToolType_t type = Module1.GetToolForAction(at, this.mActionType);
                    Module1.GetToolBelt().SelectedType = type;
                }
            }
        }

        public FeatureType_t CreateFeatureType
        {
            get
            {
                return this.mCreateFeatureType;
            }
            set
            {
                // Choosing a kind to create always switches the action to eCreate as well. Each
                // event is raised only if its own value changed, and both are raised before the
                // belt is given the matching tool.
                if (this.mCreateFeatureType != value)
                {
                    this.mCreateFeatureType = value;
                    if (this.mCreateFeatureTypeChangedHandler != null)
                    {
                        this.mCreateFeatureTypeChangedHandler();
                    }
                }
                // Writes the field directly rather than through ActionType, so the tool is
                // selected only once, by the lines below.
                if (this.mActionType != ActionType_t.eCreate)
                {
                    this.mActionType = ActionType_t.eCreate;
                    if (this.mActionTypeChangedHandler != null)
                    {
                        this.mActionTypeChangedHandler();
                    }
                }
                ToolType_t type = Module1.GetToolForAction(this.mCreateFeatureType, this.mActionType);
                Module1.GetToolBelt().SelectedType = type;
            }
        }

        public FeatureType_t EditFeatureType
        {
            get
            {
                return this.mEditFeatureType;
            }
            set
            {
                // Only a real change does anything, and only while one of the edit tools listed
                // below is on the belt. With a create tool or any other tool selected, the new
                // kind is just stored for the next edit action.
                if (this.mEditFeatureType != value)
                {
                    this.mEditFeatureType = value;
                    switch (Module1.GetToolBelt().SelectedType)
                    {
                        case ToolType_t.eTrackInsert:
                        case ToolType_t.eTrackDivide:
                        case ToolType_t.eTrackErase:
                        case ToolType_t.eTrackMovePoint:
                        case ToolType_t.eAutoRouteInsert:
                        case ToolType_t.eAutoRouteDivide:
                        case ToolType_t.eAutoRouteErase:
                        case ToolType_t.eMarineRouteInsert:
                        case ToolType_t.eMarineRouteDivide:
                        case ToolType_t.eMarineRouteErase:
                        case ToolType_t.eMarineRouteMovePoint:
                        case ToolType_t.eWaypointMovePoint:
                            {
                                // If the new kind supports the current action, the belt moves to
                                // that kind's tool, and only when that tool differs from the
                                // current one. Otherwise the action drops to eUnknown, listeners
                                // are told, and the belt returns to its default tool. For example,
                                // with eDivide on a track when a waypoint becomes the edited kind,
                                // if Module1 reports no (eWaypoint, eDivide) tool, the action
                                // becomes eUnknown.
                                if (Module1.HasToolForAction(this.mEditFeatureType, this.mActionType))
                                {
                                    if (Module1.GetToolBelt().SelectedType != Module1.GetToolForAction(this.mEditFeatureType, this.mActionType))
                                    {
                                        Module1.GetToolBelt().SelectedType = Module1.GetToolForAction(this.mEditFeatureType, this.mActionType);
                                    }
                                }
                                else
                                {
                                    this.mActionType = ActionType_t.eUnknown;
                                    if (this.mActionTypeChangedHandler != null)
                                    {
                                        this.mActionTypeChangedHandler();
                                    }
                                    Module1.GetToolBelt().SelectedType = ToolBelt_t.DefaultType;
                                }
                                break;
                            }
                    }
                }
            }
        }

        public bool CreateToolEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mCreateToolEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Raises CreateToolEnabledChanged only when the flag flips. Assigning the value it
                // already has is silent, so callers can set it on every refresh.
                if (this.mCreateToolEnabled != value)
                {
                    this.mCreateToolEnabled = value;
                    if (this.mCreateToolEnabledChangedHandler != null)
                    {
                        this.mCreateToolEnabledChangedHandler();
                    }
                }
            }
        }

        public bool DivideToolEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mDivideToolEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Same change-only raise as CreateToolEnabled; the toolbar copies this flag to its
                // Divide button on that event.
                if (this.mDivideToolEnabled != value)
                {
                    this.mDivideToolEnabled = value;
                    if (this.mDivideToolEnabledChangedHandler != null)
                    {
                        this.mDivideToolEnabledChangedHandler();
                    }
                }
            }
        }

        public bool EraseToolEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mEraseToolEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Same change-only raise; the toolbar's Erase button follows this flag.
                if (this.mEraseToolEnabled != value)
                {
                    this.mEraseToolEnabled = value;
                    if (this.mEraseToolEnabledChangedHandler != null)
                    {
                        this.mEraseToolEnabledChangedHandler();
                    }
                }
            }
        }

        public bool InsertToolEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mInsertToolEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Same change-only raise; the toolbar's Insert button follows this flag.
                if (this.mInsertToolEnabled != value)
                {
                    this.mInsertToolEnabled = value;
                    if (this.mInsertToolEnabledChangedHandler != null)
                    {
                        this.mInsertToolEnabledChangedHandler();
                    }
                }
            }
        }

        public bool MovePointToolEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mMovePointToolEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Same change-only raise; the toolbar's Move Point button follows this flag.
                if (this.mMovePointToolEnabled != value)
                {
                    this.mMovePointToolEnabled = value;
                    if (this.mMovePointToolEnabledChangedHandler != null)
                    {
                        this.mMovePointToolEnabledChangedHandler();
                    }
                }
            }
        }

        private void UnsubscribeEvents()
        {
            // Removal matches because delegates compare by target and method. A new delegate for
            // the same handler on this instance therefore removes the one added in the
            // constructor.
            Module1.GetToolBelt().ToolChanged -= new ToolBelt_t.ToolChangedHandler_t(this.HandleToolChanged);
            Module1.GetActiveData().Events().ActiveDataChanged -= new ActiveDataEventHandler_t(this.HandleActiveDataChanged);
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(this.HandleDisplayGroupChanged);
            Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
        }

        private void HandleToolChanged(ToolType_t aTool)
        {
            // Saves the old create kind and action so each event fires only if the new tool really
            // changed it. The fields are written directly so no setter pushes a tool back to the
            // belt.
            FeatureType_t type = this.mCreateFeatureType;
            // Cleared first, so every non-create tool leaves it at eNone and only the create cases
            // set it again. For example, going from eTrackCreate to eTrackErase moves the kind
            // from eTrack to eNone and the action from eCreate to eErase, so both events fire.
            this.mCreateFeatureType = FeatureType_t.eNone;
            ActionType_t mActionType = this.mActionType;
            switch (aTool)
            {
                case ToolType_t.eTrackCreate:
                    {
                        this.mCreateFeatureType = FeatureType_t.eTrack;
                        this.mActionType = ActionType_t.eCreate;
                        break;
                    }
                case ToolType_t.eTrackInsert:
                    {
                        this.mActionType = ActionType_t.eInsert;
                        break;
                    }
                case ToolType_t.eTrackDivide:
                    {
                        this.mActionType = ActionType_t.eDivide;
                        break;
                    }
                case ToolType_t.eTrackErase:
                    {
                        this.mActionType = ActionType_t.eErase;
                        break;
                    }
                case ToolType_t.eTrackMovePoint:
                    {
                        this.mActionType = ActionType_t.eMovePoint;
                        break;
                    }
                case ToolType_t.eAutoRouteCreate:
                case ToolType_t.eMarineRouteCreate:
                    {
                        this.mCreateFeatureType = FeatureType_t.eRoute;
                        this.mActionType = ActionType_t.eCreate;
                        break;
                    }
                case ToolType_t.eAutoRouteInsert:
                case ToolType_t.eMarineRouteInsert:
                    {
                        this.mActionType = ActionType_t.eInsert;
                        break;
                    }
                case ToolType_t.eAutoRouteDivide:
                case ToolType_t.eMarineRouteDivide:
                    {
                        this.mActionType = ActionType_t.eDivide;
                        break;
                    }
                case ToolType_t.eAutoRouteErase:
                case ToolType_t.eMarineRouteErase:
                    {
                        this.mActionType = ActionType_t.eErase;
                        break;
                    }
                case ToolType_t.eMarineRouteMovePoint:
                    {
                        this.mActionType = ActionType_t.eMovePoint;
                        break;
                    }
                case ToolType_t.eWaypointCreate:
                    {
                        this.mCreateFeatureType = FeatureType_t.eWaypoint;
                        this.mActionType = ActionType_t.eCreate;
                        break;
                    }
                case ToolType_t.eWaypointMovePoint:
                    {
                        this.mActionType = ActionType_t.eMovePoint;
                        break;
                    }
                case ToolType_t.eBirdsEyeImageryCreate:
                    {
                        this.mCreateFeatureType = FeatureType_t.eBirdsEyeImagery;
                        this.mActionType = ActionType_t.eCreate;
                        break;
                    }
                // Any tool not listed above maps to eUnknown, with the create kind left at eNone.
                default:
                    {
                        this.mActionType = ActionType_t.eUnknown;
                        break;
                    }
            }
            // Events are raised only after both fields hold their new values, so a handler reading
            // either property sees the final state.
            if (this.mCreateFeatureType != type)
            {
                if (this.mCreateFeatureTypeChangedHandler != null)
                {
                    this.mCreateFeatureTypeChangedHandler();
                }
            }
            if (this.mActionType != mActionType)
            {
                if (this.mActionTypeChangedHandler != null)
                {
                    this.mActionTypeChangedHandler();
                }
            }
        }

        /// <summary>
        /// The edit tools work on the active data: insert, divide and erase need an active route or
        /// track, moving a point also works on an active waypoint where the feature has that tool
        /// (an automatic route has none). The feature they edit is the active route, else the
        /// active track, else the active waypoint.
        /// </summary>
        private void HandleActiveDataChanged()
        {
            ActiveData_t activeData = Module1.GetActiveData();
            // True when a route or a track is active. This drives the insert, divide and erase
            // flags below.
            bool line = activeData.ActiveRouteIsKnown() || activeData.ActiveTrackIsKnown();
            // When no route, track or waypoint is active, EditFeatureType keeps its previous value
            // while the flags below turn off.
            if (activeData.ActiveRouteIsKnown())
            {
                this.EditFeatureType = FeatureType_t.eRoute;
            }
            else if (activeData.ActiveTrackIsKnown())
            {
                this.EditFeatureType = FeatureType_t.eTrack;
            }
            else if (activeData.ActiveWaypointIsKnown())
            {
                this.EditFeatureType = FeatureType_t.eWaypoint;
            }
            // Set after EditFeatureType so the move point check reads the new kind. Each setter
            // raises its event only when its flag flips.
            this.InsertToolEnabled = line;
            this.DivideToolEnabled = line;
            this.EraseToolEnabled = line;
            // Example: with only a waypoint active, line is false, so insert, divide and erase are
            // disabled. Move point is enabled only if Module1 reports a tool for (eWaypoint,
            // eMovePoint).
            this.MovePointToolEnabled = (line || activeData.ActiveWaypointIsKnown()) && Module1.HasToolForAction(this.EditFeatureType, ActionType_t.eMovePoint);
        }

        private void HandleDisplayGroupChanged(DisplayGroup_t aGroup)
        {
            // Whether creation is allowed is asked of the user data editor each time the selected
            // group changes.
            this.CreateToolEnabled = Module1.GetUserDataEditor().CanCreateData();
            switch (Module1.GetToolBelt().SelectedType)
            {
                case ToolType_t.eTrackCreate:
                case ToolType_t.eAutoRouteCreate:
                case ToolType_t.eMarineRouteCreate:
                case ToolType_t.eWaypointCreate:
                    {
                        // Without this, a create tool would stay selected on the belt while
                        // creation is disabled. Edit tools are not affected.
                        if (!this.mCreateToolEnabled)
                        {
                            Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);
                        }
                        break;
                    }
            }
        }

        private void HandleDisplayGroupReadyStateChanged(DisplayGroup_t aGroup)
        {
            // Acts only when the group whose ready state changed is the one currently selected. It
            // then repeats the create check made on a selection change.
            if (Module1.GetSelection().SelectedDisplayGroup() == aGroup)
            {
                this.CreateToolEnabled = Module1.GetUserDataEditor().CanCreateData();
                switch (Module1.GetToolBelt().SelectedType)
                {
                    case ToolType_t.eTrackCreate:
                    case ToolType_t.eAutoRouteCreate:
                    case ToolType_t.eMarineRouteCreate:
                    case ToolType_t.eWaypointCreate:
                        {
                            if (!this.mCreateToolEnabled)
                            {
                                Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);
                            }
                            break;
                        }
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Only the explicit path detaches from the four event sources; a call with false does
            // nothing.
            if (aDisposing)
            {
                this.UnsubscribeEvents();
            }
        }

        public void Dispose()
        {
            // The controller must be disposed. Otherwise its subscriptions stay on the tool belt,
            // active data, selection and display group manager.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class EditFeaturesToolbar_t : ClickThroughToolStrip_t
    {
        /// <summary>
        /// Holds components created with the toolbar; ztc disposes it.
        /// </summary>
        private Container components;
        /// <summary>
        /// Controller bound by Initialize, null before that and after ztc. Every click and change
        /// handler reads it, so Initialize must have run first.
        /// </summary>
        private DrawingToolController_t mController;
        private ToolStripButton mInsertButton;
        private ToolStripButton mMovePointButton;
        private ToolStripButton mEraseButton;
        private ToolStripButton mDivideButton;

        public EditFeaturesToolbar_t()
        {
            // If InitializeComponent throws, flag stays false and the partly built strip is
            // disposed before the exception leaves the constructor.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public void Initialize(DrawingToolController_t aController)
        {
            this.mController = aController;
            // Each button's Tag carries its action, so a single click handler serves all four
            // buttons.
            this.mInsertButton.Tag = DrawingToolController_t.ActionType_t.eInsert;
            this.mMovePointButton.Tag = DrawingToolController_t.ActionType_t.eMovePoint;
            this.mEraseButton.Tag = DrawingToolController_t.ActionType_t.eErase;
            this.mDivideButton.Tag = DrawingToolController_t.ActionType_t.eDivide;
            this.mController.ActionTypeChanged += new DrawingToolsHandler_t(this.HandleActionTypeChanged);
            this.mController.DivideToolEnabledChanged += new DrawingToolsHandler_t(this.HandleDivideToolEnabledChanged);
            this.mController.EraseToolEnabledChanged += new DrawingToolsHandler_t(this.HandleEraseToolEnabledChanged);
            this.mController.InsertToolEnabledChanged += new DrawingToolsHandler_t(this.HandleInsertToolEnabledChanged);
            this.mController.MovePointToolEnabledChanged += new DrawingToolsHandler_t(this.HandleMovePointToolEnabledChanged);
            // Copies the current enabled flags once. HandleActionTypeChanged is not called here,
            // so no button is checked until the controller's action next changes.
            this.HandleDivideToolEnabledChanged();
            this.HandleEraseToolEnabledChanged();
            this.HandleInsertToolEnabledChanged();
            this.HandleMovePointToolEnabledChanged();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.mInsertButton = new ToolStripButton();
            this.mMovePointButton = new ToolStripButton();
            this.mEraseButton = new ToolStripButton();
            this.mDivideButton = new ToolStripButton();
            this.SuspendLayout();
            this.mInsertButton.Name = "mInsertButton";
            this.mInsertButton.Text = "Insert";
            this.mInsertButton.Click += new EventHandler(this.HandleToolButtonClick);
            this.mMovePointButton.Name = "mMovePointButton";
            this.mMovePointButton.Text = "Move Point";
            this.mMovePointButton.Click += new EventHandler(this.HandleToolButtonClick);
            this.mEraseButton.Name = "mEraseButton";
            this.mEraseButton.Text = "Erase";
            this.mEraseButton.Click += new EventHandler(this.HandleToolButtonClick);
            this.mDivideButton.Name = "mDivideButton";
            this.mDivideButton.Text = "Divide";
            this.mDivideButton.Click += new EventHandler(this.HandleToolButtonClick);
            this.Items.AddRange(new ToolStripItem[] { this.mInsertButton, this.mMovePointButton, this.mEraseButton, this.mDivideButton });
            this.Name = "EditFeaturesToolbar_t";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Undoes Initialize: the buttons stop following the controller.
        /// </summary>
        private void ztc()
        {
            // The null check covers a toolbar that was never initialized or was already torn down.
            // Nulling the field makes a later call skip unsubscribing.
            if (this.mController != null)
            {
                this.mController.ActionTypeChanged -= new DrawingToolsHandler_t(this.HandleActionTypeChanged);
                this.mController.DivideToolEnabledChanged -= new DrawingToolsHandler_t(this.HandleDivideToolEnabledChanged);
                this.mController.EraseToolEnabledChanged -= new DrawingToolsHandler_t(this.HandleEraseToolEnabledChanged);
                this.mController.InsertToolEnabledChanged -= new DrawingToolsHandler_t(this.HandleInsertToolEnabledChanged);
                this.mController.MovePointToolEnabledChanged -= new DrawingToolsHandler_t(this.HandleMovePointToolEnabledChanged);
                this.mController = null;
            }
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void HandleFeatureTypeClick(object sender, EventArgs e)
        {
            // Expects the sender's Tag to hold a FeatureType_t; unboxing a null Tag or one of
            // another type throws.
            ToolStripItem item = (ToolStripItem) sender;
            this.mController.CreateFeatureType = (DrawingToolController_t.FeatureType_t) item.Tag;
        }

        private void HandleToolButtonClick(object sender, EventArgs e)
        {
            // The Tag set in Initialize gives the action. Because the ActionType setter reselects
            // the tool on every assignment, clicking the active button reselects its tool.
            ToolStripItem item = (ToolStripItem) sender;
            this.mController.ActionType = (DrawingToolController_t.ActionType_t) item.Tag;
        }

        private void HandleActionTypeChanged()
        {
            // Clears all four buttons, then checks at most one. eCreate and eUnknown leave them
            // all unchecked.
            this.mInsertButton.Checked = false;
            this.mMovePointButton.Checked = false;
            this.mEraseButton.Checked = false;
            this.mDivideButton.Checked = false;
            switch (this.mController.ActionType)
            {
                case DrawingToolController_t.ActionType_t.eInsert:
                    {
                        this.mInsertButton.Checked = true;
                        break;
                    }
                case DrawingToolController_t.ActionType_t.eMovePoint:
                    {
                        this.mMovePointButton.Checked = true;
                        break;
                    }
                case DrawingToolController_t.ActionType_t.eErase:
                    {
                        this.mEraseButton.Checked = true;
                        break;
                    }
                case DrawingToolController_t.ActionType_t.eDivide:
                    {
                        this.mDivideButton.Checked = true;
                        break;
                    }
            }
        }

        private void HandleDivideToolEnabledChanged()
        {
            // Each enable handler copies one controller flag to its button. They run on the
            // controller's events and once from Initialize.
            this.mDivideButton.Enabled = this.mController.DivideToolEnabled;
        }

        private void HandleEraseToolEnabledChanged()
        {
            this.mEraseButton.Enabled = this.mController.EraseToolEnabled;
        }

        private void HandleInsertToolEnabledChanged()
        {
            this.mInsertButton.Enabled = this.mController.InsertToolEnabled;
        }

        private void HandleMovePointToolEnabledChanged()
        {
            this.mMovePointButton.Enabled = this.mController.MovePointToolEnabled;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Unbinding runs before the base dispose, and the finally ensures the base dispose
            // runs even if ztc throws.
            if (aDisposing)
            {
                try
                {
                    this.ztc();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
