using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AppLifeCycle;
using NativeInterop;

namespace bc
{
    internal partial class MainForm_t
    {
        /// <summary>
        /// The splash screen shows while the window is built; it is owned by the window (it
        /// places itself from its owner's position). The options are the user settings'
        /// (reset to their defaults with /ResetOptions); the native device notifiers, the
        /// auto-save database and the unlock window start empty and are released in Dispose.
        /// </summary>
        public MainForm_t(CommandLineInfo_t aCommandLineInfo)
        {
            mSplashScreen = new SplashScreen_t(this);
            mSplashScreen.Show();
            mSplashScreen.Update();

            mCommandLineInfo = aCommandLineInfo;
            // Windows made while this one is built (the trip planner's suggestion lists) are owned by it.
            Module1.GetApplication().InitMainFormHandle(this);
            mOptions = Module1.GetUserSettings().ApplicationOptions;
            if (aCommandLineInfo.ResetOptions)
            {
                mOptions.Reset();
            }

            mMtpDeviceNotifier = new NotifierHandle();
            mUsbGpsDeviceNotifier = new NotifierHandle();
            mActivityProfileListener = new ActivityProfileListener();
            mAutoSaveDatabase = new AppDatabaseHandle();
            mUnlockWindowPtr = new UnlockWindowHandle();

            InitializeComponent();

            // The start switches: with /Disable3D the window has no 3D view (its views can't be
            // chosen); the maps named with /MapFile and /BaseMap go to the device manager.
            Module1.GetUserSettings().Disable3dView = aCommandLineInfo.Disable3dView;
            if (Module1.GetUserSettings().Disable3dView)
            {
                mMapViewSplitter.Panel2.Controls.Remove(mMapView3d);
                mMapView3d.Dispose();
                mMapView3d = null;
            }
            Module1.GetDeviceManager().AddMapsFromFile(aCommandLineInfo.MapsFromFile, aCommandLineInfo.BaseMapsFromFile);
            // With /AllowMultipleInstances the user data's changes are not saved (asked on closing).
            Module1.SaveLibraryChanges(!aCommandLineInfo.AllowMultipleInstances);

            // The folder filters sit in a panel that a display group with its own UI takes over.
            mDisplayGroupContentPanel = new Panel();
            mDisplayGroupContentPanel.Dock = DockStyle.Fill;
            mFolderSplitter.Panel2.Controls.Remove(mFolderFilterLayout);
            mDisplayGroupContentPanel.Controls.Add(mFolderFilterLayout);
            mDisplayGroupContent = mFolderFilterLayout;
            mFolderSplitter.Panel2.Controls.Add(mDisplayGroupContentPanel);
            // Mono takes no row styles from the .resx: the data list's row (2) takes the height
            // that the header and the filter bars leave.
            for (int vRow = 0; vRow < 5; vRow++)
            {
                mFolderFilterLayout.RowStyles.Add(new RowStyle(vRow == 2 ? SizeType.Percent : SizeType.AutoSize, 100F));
            }
            mFolderDataControl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // The menus' row takes its height and the tool strip container the rest of the window.
            mOuterLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mOuterLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            mOuterLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // The splitter buttons bring back the hidden side of the folder and map splitter.
            mLeftSplitterButton = new MapSplitterButton_t();
            mLeftSplitterButton.Dock = DockStyle.Right;
            mFolderMapSplitter.Panel1.Controls.Add(mLeftSplitterButton);
            mRightSplitterButton = new MapSplitterButton_t();
            mRightSplitterButton.Dock = DockStyle.Left;
            mFolderMapSplitter.Panel2.Controls.Add(mRightSplitterButton);

            // The 2D view gets its display (the collection's master) and is the tool layer where
            // the tools and the parts below draw; every tool works on it (made its target once the
            // adventure manager has added its tools, below); the on-screen control lies over it.
            mMapView2d.Initialize();
            List<ToolOverlayIntf_t> vMapViews = new List<ToolOverlayIntf_t> { mMapView2d };
            mMapView2d.Controls.Add(new UserSettingsOnScreenControl_t(mMapView2d.ViewController()));
            mRecenterForm = new RecenterForm_t();
            mRecenterForm.Owner = this;
            mPropertiesDisplayProvider = new PropertiesDisplayProvider_t();
            mPropertiesDisplayProvider.Initialize(vMapViews);

            mMapView2d.AllowDrop = true;
            mMapView2d.DragEnter += HandleMapViewDragEnter;
            mFolderMapSplitter.SplitterMoved += HandleFolderSplitterMoved;
            mTripPlannerMenu.DropDownOpening += HandleTripPlannerOpening;
            mFindMenu.LocateCoordinatesClicked += HandleLocateCoordinatesClicked;
            mHelpMenu.InstallSoftwareUpdateClicked += HandleInstallSoftwareUpdateClicked;
            mHelpMenu.WelcomeToClicked += HandleWelcomeToClicked;
            Module1.GetMapInterface().InstalledProductsChanged += HandleInstalledProductsChanged;
            Module1.GetMapInterface().MapViewsRequested += HandleMapViewsRequested;
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupSelectionChanged;
            Module1.GetToolBelt().ToolSelected += HandleToolSelected;
            Module1.GetUserSettings().AreaAvoidancesVisibleChanged += HandleAreaAvoidancesVisibleChanged;
            Updates.Model().PropertyChanged += HandleSoftwareUpdateStatusChange;
            Updates.Model().PromptForSoftwareUpdate += HandleTimeToPromptForSoftwareUpdate;
            Application.Idle += HandleApplicationIdle;
            // Help > Send Map Error Report reports on the map's centre; the software update check
            // starts with the window (Help > Install Update shows once an update is ready).
            mHelpMenu.SendMapErrorReportClicked += HandleSendMapErrorReportClicked;
            Updates.Model().Initialize();

            // The task dialog is WPF: where its assemblies can't be loaded (Mono reports a missing
            // WPF assembly as a bad image when it resolves the controller's window field), the
            // launcher stays null and the task dialog is not offered (the callers check for null).
            try
            {
                mTaskUILauncher = new TaskUILauncher_t(this, this);
            }
            catch (Exception vException) when (vException is FileNotFoundException || vException is TypeLoadException || vException is BadImageFormatException)
            {
                Errors.LogNonFatalError(vException, "The task dialog is not available.");
            }

            // The library, adventures and cloud storage register their groups, which the folder
            // list (made above) shows; the device adventure notifier gets its worker.
            Module1.qvp().Initialize();
            Module1.GetAdventureManager().Initialize(this, mFolderList);
            unsafe
            {
                Module1.GetToolBelt().AddToolTarget(mMapView2d, mMapView2d, mMapView2d.ViewController(), (NearestSearchIntf_t*)mMapView2d.Display());
            }
            // Play Adventure shows its playback bar over the map views and gives the window over to them.
            AdventureModeController_t vAdventureMode = Module1.GetAdventureModeController();
            vAdventureMode.Initialize(this, mMapViewSplitter, mMapView2d, mMapView3d);
            vAdventureMode.AdventureModeStart += HandleAdventureModeStart;
            vAdventureMode.AdventureModeEnd += HandleAdventureModeEnd;
            Disposed += (aSender, aArgs) => { vAdventureMode.AdventureModeStart -= HandleAdventureModeStart; vAdventureMode.AdventureModeEnd -= HandleAdventureModeEnd; };
            CloudStorageManager_t.Instance.Initialize();
            DeviceAdventureNotifier_t.Instance.Initialize();

            // With the groups registered (the library's all-data list selected), the folder list
            // and the data list fill, import through this window and follow the display groups
            // and the selection; the data list (its count of selected rows, in a label of its own)
            // and the status label controller (the route's or track's name and length) write to
            // the status bar.
            mFolderList.Initialize(this);
            ToolStripStatusLabel vSelectionLabel = new ToolStripStatusLabel { Name = "mSelectionLabel" };
            mStatusStrip.Items.Insert(0, vSelectionLabel);
            mFolderDataList.Initialize(this, vSelectionLabel);
            mFolderDataListHeaderPanel.Initialize(mFolderDataList);
            StatusLabelController_t.Instance.Initialize(mStatusLabel);
            // With a group selected, the drawing tool controller drives the Tools menu and the
            // tool bars.
            DrawingToolController_t vDrawingTools = new DrawingToolController_t();
            mToolsMenu.Initialize(vDrawingTools);
            mDrawingToolStrip.Initialize(vDrawingTools);
            mEditFeaturesToolStrip.Initialize(vDrawingTools);
            mMapToolsToolStrip.Initialize();
            // The send and receive buttons follow the selection.
            mDeviceTransferToolStrip.Initialize();

            // The find view shows its panels in the pane beside the map and follows the find box;
            // the find controller drives it while this window lives.
            mFindView = new FindView_t();
            mFindView.Initialize((FindComboBox_t)mFindComboBoxHost.FindComboBox, mContentFindSplitter);
            FindController_t.Instance.Initialize(mFindView);
            Disposed += (aSender, aArgs) => FindController_t.Instance.Initialize(null);

            InitializeLayout();
            HandleMapViewsRequested();
            // With a display group selected, the recenter form sets its waypoint button from it.
            mRecenterForm.Initialize(vMapViews);
            TripPlannerManager_t.Instance.Initialize(this, vMapViews);
            // The BirdsEye wizard opens when its create tool is picked.
            Module1.GetBirdsEyeImageryDialogViewer().Initialize();
            // With the map views in place, the overlay manager follows the database and the
            // display group, resumes the overlay downloads and draws the overlays.
            Module1.GetOverlayManager().Initialize();
            Shown += HandleShown;
        }

        /// <summary>
        /// Once the window shows, the splash fades, the files named on the command line are
        /// imported and the start-up prompts and auto-save begin.
        /// </summary>
        private void HandleShown(object aSender, EventArgs aArgs)
        {
            Shown -= HandleShown;
            mSplashScreen.CustomClose();
            mInitialized = true;
            Process(mCommandLineInfo);
            mStartupPromptTimer.Enabled = true;
            mAutoSaveTimer.Enabled = true;
        }
    }
}
