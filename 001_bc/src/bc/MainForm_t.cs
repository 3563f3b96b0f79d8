/*
 * Runs the program's main window. The window holds a folder list and data list on the left, 2D and
 * 3D map views in a splitter on the right, movable toolbars, a menu bar and a status strip. Menu
 * and toolbar commands are routed to the editor, trip planner, tool belt and user settings reached
 * through Module1. Many view states are kept twice, as menu checks and as toolbar button checks;
 * ConfigureMapViewPanels, ConfigureMiniMap and HandleAppDisplayModeChanged keep them in step and
 * copy the choice into mOptions. Full screen, adventure mode and restore save the current window
 * and view state in the mPrevious fields and put it back afterwards. A timer drives background
 * auto-saves of a user data snapshot, which backup and restore wait out before they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AppLifeCycle;
using Cli.Infrastructure;
using NativeInterop;
using gfi;
using MapDisplay;
using pdc;
using Timer = System.Windows.Forms.Timer;

namespace bc
{
    internal partial class MainForm_t : Form, ImportControllerIntf_t
    {
        /// <summary>
        /// Released last in Dispose. The nested finally blocks there still reach this handle when
        /// an earlier handle's release throws.
        /// </summary>
        private readonly NotifierHandle mMtpDeviceNotifier;

        private readonly NotifierHandle mUsbGpsDeviceNotifier;

        private readonly ActivityProfileListener mActivityProfileListener;

        /// <summary>
        /// Holds the user data snapshot taken on the UI thread by HandleAutoSaveTimer.
        /// HandleAutoSave saves it on the worker thread and HandleAutoSaveComplete resets it to
        /// null. It stays empty when there were no unsaved changes, and the worker then skips the
        /// database save.
        /// </summary>
        private readonly AppDatabaseHandle mAutoSaveDatabase;

        /// <summary>
        /// Application options. They are read when the layout is built and written back as views,
        /// toolbars, filters and sort orders change.
        /// </summary>
        private ApplicationOptions_t mOptions;

        private SplashScreen_t mSplashScreen;

        private RecenterForm_t mRecenterForm;

        /// <summary>
        /// Non-null only while a route dialog is open. ShowCreateRouteDialog sets it and returns
        /// early while it is set, and HandleRouteDialogClosed clears it, so at most one dialog is
        /// open at a time.
        /// </summary>
        private RouteDialog_t mRouteDialog;

        /// <summary>
        /// Made on the first ShowMiniMap and kept afterwards. HideMiniMap hides it and stores its
        /// bounds in mOptions rather than closing it.
        /// </summary>
        private MiniMapWindow_t mMiniMapWindow;

        private MapView3d_t.FailureCode_t m3dState;

        /// <summary>
        /// The window state to return to after full screen or adventure mode. OnResize updates it
        /// only after initialization, only while neither special mode is active, and never with
        /// Minimized. A resize therefore cannot make leaving full screen restore a minimized
        /// window.
        /// </summary>
        private System.Windows.Forms.FormWindowState mPreviousWindowState;

        private uint mPreviousProductId;

        private FindView_t mFindView;

        private PropertiesDisplayProvider_t mPropertiesDisplayProvider;

        /// <summary>
        /// Gates the window state tracking in OnResize.
        /// </summary>
        private bool mInitialized;

        /// <summary>
        /// Toggled by HandleFullScreenClicked. While it is set, OnResize stops recording the window
        /// state, so the maximized borderless state is not taken for the user's own.
        /// </summary>
        private bool mInFullScreenMode;

        /// <summary>
        /// When set, ConfigureMapViewPanels shows the 3D view only for calls that pass aIsManual
        /// true: the menu, toolbar, adventure mode and Resume paths. HandleMapViewsRequested passes
        /// false, so it drops 3D and keeps or falls back to the 2D view.
        /// </summary>
        private bool m3dViewManualOnly;
        /// <summary>
        /// Set by HandleRestorePostProcess after a successful restore. Restore checks it once the
        /// backup dialog has closed and then restarts the application.
        /// </summary>
        private bool mRestartAfterRestore;

        /// <summary>
        /// True between Suspend and Resume, which is the span of a restore.
        /// </summary>
        private bool mSuspended;

        /// <summary>
        /// Set by HandleAdventureModeStart and cleared by HandleAdventureModeEnd. OnResize ignores
        /// window state changes while it is set.
        /// </summary>
        private bool mInAdventureMode;

        /// <summary>
        /// True when either the 2D or the both-views menu item was checked at adventure start, so
        /// HandleAdventureModeEnd can rebuild the same panel choice.
        /// </summary>
        private bool mPreviouslyViewing2d;

        /// <summary>
        /// True when either the 3D or the both-views menu item was checked at adventure start; it
        /// pairs with mPreviouslyViewing2d.
        /// </summary>
        private bool mPreviouslyViewing3d;

        /// <summary>
        /// Mini map visibility saved at adventure start; the mini map is hidden during the mode and
        /// restored from this at its end.
        /// </summary>
        private bool mPreviouslyViewingMiniMap;

        /// <summary>
        /// Adventure mode collapses the find panel; the collapsed state it had before is put back
        /// from this.
        /// </summary>
        private bool mPreviousFindPanelCollapsed;

        /// <summary>
        /// On-screen control mode in force before adventure mode forced it to eOff.
        /// </summary>
        private OnscreenControlViewMode_t mPreviousViewMode;

        /// <summary>
        /// Written in two places. HandleAppDisplayModeChanged stores the mode being left on every
        /// change, and HandleAdventureModeStart stores the mode in force. UnlockDataPanelOnLeft and
        /// HandleAdventureModeEnd both restore from it, so a mode change in between moves the mode
        /// they return to.
        /// </summary>
        private AppDisplayMode_t mPreviousAppDisplayMode;

        /// <summary>
        /// Tool selected before adventure mode. HandleAdventureModeEnd restores it only when it is
        /// the hand, zoom, ruler or no tool.
        /// </summary>
        private ToolType_t mPreviousToolType;

        private bool mHasShutdown = false;

        private readonly UnlockWindowHandle mUnlockWindowPtr;

        private CommandLineInfo_t mCommandLineInfo;

        /// <summary>
        /// Ticks every 120000 ms, which is two minutes. It is disabled while a save runs and
        /// re-enabled only by HandleAutoSaveComplete. Backup and restore stop it and restart it
        /// around their work.
        /// </summary>
        private System.Windows.Forms.Timer mAutoSaveTimer;

        /// <summary>
        /// Ticks once a second until this form is the active form, then shows the startup prompts
        /// once.
        /// </summary>
        private System.Windows.Forms.Timer mStartupPromptTimer;

        private System.Windows.Forms.TableLayoutPanel mOuterLayoutPanel;

        private System.Windows.Forms.TableLayoutPanel mMainLayout;

        private System.Windows.Forms.SplitContainer mFolderMapSplitter;

        private System.Windows.Forms.SplitContainer mFolderSplitter;

        private FolderList_t mFolderList;

        private System.Windows.Forms.TableLayoutPanel mFolderFilterLayout;

        private FolderDataListHeaderBar_t mFolderDataListHeaderPanel;

        private System.Windows.Forms.TableLayoutPanel mFolderDataControl;

        private FolderDataList_t mFolderDataList;

        private DataSearchControl_t mDataSearchToolStrip;

        private DataTypeFilterControl_t mDataTypeFilterToolStrip;

        private System.Windows.Forms.SplitContainer mContentFindSplitter;

        private System.Windows.Forms.SplitContainer mMapViewSplitter;

        /// <summary>
        /// Always present. When the 3D view is missing, every panel configuration falls back to
        /// this view.
        /// </summary>
        private MapView2d_t mMapView2d;

        /// <summary>
        /// May be null. ConfigureMapViewPanels then shows only 2D, and HandleMapViewsRequested
        /// disables the 3D and both-views items.
        /// </summary>
        private MapView3d_t mMapView3d;

        private System.Windows.Forms.ToolStrip mFilterToggleToolStrip;

        private System.Windows.Forms.ToolStripButton mToggleFiltersButton;

        private CompactedToolStripContainer_t mToolStripContainer;

        private System.Windows.Forms.ContextMenuStrip mToolStripContainerContextMenu;

        private System.Windows.Forms.ToolStripMenuItem mDetailLevelContextItem;

        private System.Windows.Forms.ToolStripMenuItem mEditContextItem;

        private System.Windows.Forms.ToolStripMenuItem mPlaybackContextItem;

        private System.Windows.Forms.ToolStripMenuItem mPlaybackInfoContextItem;

        private System.Windows.Forms.ToolStripMenuItem mViewContextItem;

        private System.Windows.Forms.ToolStripMenuItem mDrawingContextItem;

        private System.Windows.Forms.ToolStripMenuItem mActivityProfilesContextItem;

        private System.Windows.Forms.ToolStripMenuItem mMapSelectionContextItem;

        private System.Windows.Forms.ToolStripMenuItem mMapToolsContextItem;

        private System.Windows.Forms.ToolStripMenuItem mAnimatorsContextItem;

        private System.Windows.Forms.ToolStripMenuItem mDeviceTransferContextItem;

        private System.Windows.Forms.ToolStripMenuItem mEditFeaturesContextItem;

        private System.Windows.Forms.ToolStripMenuItem mTaskLauncherContextItem;

        private System.Windows.Forms.ToolStripMenuItem mAreaAvoidancesContextItem;

        private System.Windows.Forms.ToolStripSeparator mToolStripContainerContextSeparator;

        private System.Windows.Forms.ToolStripMenuItem mShowPointerToolContextItem;

        private System.Windows.Forms.ToolStripMenuItem mShowActivityProfilesNameContextItem;

        private ClickThroughToolStrip_t mMapSelectionToolStrip;

        private MapProductCombo_t mMapProductCombo;

        private ViewToolsToolbar_t mMapToolsToolStrip;

        private DrawingToolbar_t mDrawingToolStrip;

        private EditFeaturesToolbar_t mEditFeaturesToolStrip;

        private DetailLevelToolbar_t mDetailLevelToolStrip;

        private ClickThroughToolStrip_t mEditToolStrip;

        private ClickThroughToolStrip_t mViewToolStrip;

        private AnimatorControlToolbar_t mAnimatorToolStrip;

        private AnimatorStatsToolbar_t mAnimatorStatsToolStrip;

        private System.Windows.Forms.StatusStrip mStatusStrip;

        private System.Windows.Forms.ToolStripStatusLabel mStatusLabel;

        private ActivityProfilesSelectionToolBar_t mActivityProfilesToolStrip;

        private System.Windows.Forms.MenuStrip mMainMenuStrip;

        private DeviceSendReceiveToolbar_t mDeviceTransferToolStrip;

        private System.Windows.Forms.ToolStrip mTaskLauncherToolStrip;

        private System.Windows.Forms.ToolStripButton mTaskLauncherButton;

        private System.Windows.Forms.ToolStrip mAreaAvoidancesToolStrip;

        private System.Windows.Forms.ToolStripButton mAreaAvoidancesButton;

        private System.Windows.Forms.ToolStripButton mCutButton;

        private System.Windows.Forms.ToolStripButton mCopyButton;

        private System.Windows.Forms.ToolStripButton mPasteButton;

        private System.Windows.Forms.ToolStripButton mUndoButton;

        private System.Windows.Forms.ToolStripButton mRedoButton;

        private System.Windows.Forms.ToolStripButton mDeleteButton;

        private System.Windows.Forms.ToolStripButton mRemoveButton;

        private System.Windows.Forms.ToolStripMenuItem mFileMenu;

        private System.Windows.Forms.ToolStripMenuItem mFileNewMenuItem;

        private System.Windows.Forms.ToolStripSeparator mFileNewMenuToolStripSeparator1;

        private System.Windows.Forms.ToolStripMenuItem mFileNewWaypointMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mFileNewRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mFileNewRouteUsingSelectedWaypointMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mFileNewTrackMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mFileNewBirdsEyeImageryMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mImportMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mExportMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mExportLibraryMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mExportSelectionMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mBackupMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mRestoreMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mRestorePreviousVersionMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mPrintMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mPrintPreviewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditMenu;

        private System.Windows.Forms.ToolStripMenuItem mEditOpenMenuItem;

        private System.Windows.Forms.ToolStripSeparator mEditMenuToolStripSeperator5;

        private System.Windows.Forms.ToolStripMenuItem mEditUndoMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditRedoMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditCutMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditCopyMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditPasteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditDeleteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditDuplicateMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditRemoveMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditRenameMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditSelectAllMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditCreateRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditSendToMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditMoveToMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditAdvanceMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditJoinSelectedTrackMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditInvertSelectedTrackMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditFilterSelectedTrackMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditSetSelectedTrackToMapElevationMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditJoinSelectedRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditInvertRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditOptimizeRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditRecalculateMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditCreateDirectRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditCreateTrackFromRouteMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditTripPlannerAdvancedMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditGeotagMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mOptionsMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mViewMenu;

        private System.Windows.Forms.ToolStripMenuItem mShowOnMap;

        private System.Windows.Forms.ToolStripMenuItem mBasemapOnlyMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mSwapMapDataViewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mFullScreenMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mMapViewsMenuItem;

        private System.Windows.Forms.ToolStripMenuItem m2DMapViewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem m3DMapViewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mBothMapViewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mMiniMapViewMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mOnScreenControlMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mOnScreenOnMenutItem;

        private System.Windows.Forms.ToolStripMenuItem mOnScreenOffMenutItem;

        private System.Windows.Forms.ToolStripMenuItem mOnScreenAutoMenutItem;

        private System.Windows.Forms.ToolStripMenuItem mDetailLevelMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mPlaybackMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mPlaybackInfoMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mDrawingMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mEditFeaturesMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mActivityProfilesMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mDeviceTransferMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mViewToolbarMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mTaskLauncherMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mAreaAvoidancesMenuItem;

        private System.Windows.Forms.ToolStripSeparator mViewToolbarSeparator;

        private System.Windows.Forms.ToolStripMenuItem mShowPointerToolMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mShowActivityProfilesNameMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mMapToolsMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mMapSelectionMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mDataListFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mAllDataFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mWaypointsFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mRoutesFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mTracksFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mBEFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mCMFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mGeocachesFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mPhotosFilterItem;

        private System.Windows.Forms.ToolStripMenuItem mSortByMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mGoogleEarthMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mViewSelectionInGoogleEarthMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mViewLibraryInGoogleEarthMenuItem;

        private FindMenu_t mFindMenu;

        private ToolsMenu_t mToolsMenu;

        private DeviceMenu_t mDeviceMenu;

        private MapsMenu_t mMapsMenu;

        private TripPlannerMenu_t mTripPlannerMenu;

        private AdventuresMenu_t mAdventuresMenu;

        private BirdsEyeMenu_t mBirdsEyeMenu;

        private HelpMenu_t mHelpMenu;

        private FindComboBoxControlHost_t mFindComboBoxHost;

        private System.Windows.Forms.ImageList mMenuImages;

        private IContainer components;

        /// <summary>
        /// Runs HandleAutoSave off the UI thread; its completion runs HandleAutoSaveComplete.
        /// </summary>
        private BackgroundWorker mAutoSaveTimerWorker;

        /// <summary>
        /// Runs Module1.CleanUpBackups off the UI thread.
        /// </summary>
        private BackgroundWorker mBackupCleanupWorker;

        private System.Windows.Forms.ToolStripButton m2dViewToolbarButton;

        private System.Windows.Forms.ToolStripButton m3dViewToolbarButton;

        private System.Windows.Forms.ToolStripButton mBothViewsToolbarButton;

        private System.Windows.Forms.ToolStripButton mMiniMapToolbarButton;

        private System.Windows.Forms.ToolStripButton mSwapMapDataViewToolStripButton;

        private System.Windows.Forms.ToolStripMenuItem mAlignNorthMenuItem;

        private System.Windows.Forms.ToolStripMenuItem mViewMenuItem;

        private MapSplitterButton_t mLeftSplitterButton;

        private NotificationBar_t mNotificationBar;

        private MapSplitterButton_t mRightSplitterButton;

        private Panel mDisplayGroupContentPanel;

        /// <summary>
        /// The control currently shown in mDisplayGroupContentPanel. It is either the selected
        /// group's own UI or mFolderFilterLayout, and HandleDisplayGroupSelectionChanged swaps
        /// between them.
        /// </summary>
        private Control mDisplayGroupContent;

        /// <summary>
        /// Every task UI method does nothing while this is null.
        /// </summary>
        private TaskUILauncher_t mTaskUILauncher;

        public void CancelPendingEdits()
        {
            // Cancels unfinished edits in the data list and then in the folder list.
            mFolderDataList.CancelPendingEdits();
            mFolderList.CancelPendingEdits();
        }

        public void AddContentForDataPanel(Control aContent)
        {
            // Content is parked hidden in the left panel of mFolderMapSplitter;
            // ShowContentInDataPanel later brings it up over the folder splitter.
            aContent.Visible = false;
            mFolderMapSplitter.Panel1.Controls.Add(aContent);
        }

        public unsafe void ShowContentInDataPanel(Control aContent)
        {
            // Forces map mode and hides the splitter buttons and swap controls, so the left panel
            // cannot be moved or swapped while the content shows.
            LockDataPanelOnLeft();
            Color controlDark = SystemColors.ControlDark;
            mFolderMapSplitter.Panel1.BackColor = controlDark;

            aContent.Visible = true;

            // The panel is widened when it is narrower than the content's minimum. With a splitter
            // width of 4 and a minimum width of 320, the distance becomes 324.
            if (mFolderMapSplitter.Panel1.Width < aContent.MinimumSize.Width) 
            {
                mFolderMapSplitter.SplitterDistance = mFolderMapSplitter.SplitterWidth + aContent.MinimumSize.Width;
            }
            // The panel's minimum size then keeps the splitter from shrinking it below the
            // content; HideContentInDataPanel resets it to zero.
            mFolderMapSplitter.Panel1.MinimumSize = aContent.MinimumSize;
            // The content takes the panel's current width, which may be larger than its minimum.
            aContent.Width = mFolderMapSplitter.Panel1.Width;
            var handle = mFolderSplitter.Handle;
            // The folder splitter is animated out through Module1.AnimateWindow, with its handle
            // and the arguments as given, before being hidden.
            Module1.AnimateWindow(handle.ToInt32(), 200u, 327681u);

            mFolderSplitter.Visible = false;
            aContent.BringToFront();

            mFolderMapSplitter.Panel1.Refresh();
        }

        public unsafe void HideContentInDataPanel(Control aContent)
        {
            Color control = SystemColors.Control;
            mFolderMapSplitter.Panel1.BackColor = control;

            // Clearing the minimum lets the splitter move freely again once the content is gone.
            mFolderMapSplitter.Panel1.MinimumSize = new Size(0, 0);

            mFolderSplitter.BringToFront();
            var handle = mFolderSplitter.Handle;
            // The folder splitter is brought to the front and animated back in before the content
            // is hidden.
            Module1.AnimateWindow(handle.ToInt32(), 200u, 262146u);

            mFolderSplitter.Visible = true;
            aContent.Visible = false;
            // Unlocking restores the display mode saved in mPreviousAppDisplayMode and shows the
            // matching splitter button.
            UnlockDataPanelOnLeft();
        }

        public MapView2d_t MapView2d
        {
            get
            {
                return mMapView2d;
            }
        }

        public MapView3d_t MapView3d
        {
            get
            {
                return mMapView3d;
            }
        }

        protected override void OnResizeBegin(EventArgs e)
        {
            // Layout of the data panel and of the content/find splitter is held during a drag and
            // done once in OnResizeEnd. The null checks let this run before the controls exist.
            base.OnResizeBegin(e);

            if (mFolderMapSplitter != null && mFolderMapSplitter.Panel1 != null)
            {
                mFolderMapSplitter.Panel1.SuspendLayout();
            }

            if (mContentFindSplitter != null)
            {
                mContentFindSplitter.SuspendLayout();
            }
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            // Each resume matches a suspend in OnResizeBegin, under the same null checks.
            base.OnResizeEnd(e);

            if (mFolderMapSplitter != null && mFolderMapSplitter.Panel1 != null)
            {
                mFolderMapSplitter.Panel1.ResumeLayout();
            }

            if (mContentFindSplitter != null)
            {
                mContentFindSplitter.ResumeLayout();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (mInitialized)
            {
                // Full screen and adventure mode record their own previous state, so resizes they
                // cause are not recorded here.
                if (WindowState != System.Windows.Forms.FormWindowState.Minimized && !mInFullScreenMode && !mInAdventureMode)
                {
                    mPreviousWindowState = WindowState;
                }
            }

            if (mStatusStrip != null && mStatusLabel != null && mTaskLauncherButton != null)
            {
                mStatusStrip.SuspendLayout();
                var width = Width;
                // The status label takes the window width less 50 and less the task launcher
                // button's width. A 1000-pixel window with a 24-pixel button gives 926. A zero or
                // negative result leaves the width as it was.
                int num = -50 - mTaskLauncherButton.Width;
                var width2 = width + num;
                if (width2 > 0)
                {
                    mStatusLabel.Width = width2;
                }
                mStatusStrip.ResumeLayout();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Registers the window handle with the application object, then subscribes the exit
            // check and the options reset handlers. This happens each time a handle is created.
            Module1.GetApplication().InitMainFormHandle(this);
            Module1.GetApplication().AllowExitEvent += new AllowExit_t(Module1.HandleAllowExit);
            Module1.GetApplication().ResetApplicationOptionsEvent += new ResetApplicationOptions_t(Module1.SaveApplicationOptions);
        }

        protected override unsafe void OnFormClosing(FormClosingEventArgs e)
        {
            // The application's exit check is skipped while a restart is pending.
            if (!Module1.GetApplication().RestartPending)
            {
                if (!Module1.GetApplication().AllowExit())
                {
                    e.Cancel = true;
                }
            }

            // A launch with /AllowMultipleInstances and unsaved library changes asks before
            // closing; answering Cancel or No keeps the form open.
            if (mCommandLineInfo.AllowMultipleInstances && Module1.HasUnsavedChanges((gfi.Database_t*) Module1.GetLibraryDatabase()))
            {
                string format = $"{AppMetaData.ProductName} was launched with the /AllowMultipleInstances command line option and user data has been modified. These changes will not be saved.\n\nContinue to Exit?";
                var dialogResult = MessageBox.Show(this, format, "Multiple instance warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Cancel || dialogResult == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }

            base.OnFormClosing(e);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // With aDisposing true, the return skips the final base.Dispose(false). The
                // finally chain disposes the base form and then each handle, each in its own
                // finally, so one failing release does not stop the rest.
                try
                {
                    abbk();
                    return;
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mUnlockWindowPtr.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mAutoSaveDatabase.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mActivityProfileListener.Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        mUsbGpsDeviceNotifier.Dispose();
                                    }
                                    finally
                                    {
                                        mMtpDeviceNotifier.Dispose();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when aDisposing is false.
            base.Dispose(false);
        }

        /// <summary>
        /// Builds the controls in designer style. Layouts are suspended, properties applied from
        /// the form's resources, and handlers wired, then layouts resume at the end. Toolbar
        /// visibility items carry the toolbar or pointer button they control in Tag. Data filter
        /// items carry their DataFilterType_t in Tag. The auto-save timer gets 120000 ms and the
        /// startup prompt timer 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = (new System.ComponentModel.Container());
            System.ComponentModel.ComponentResourceManager resources = (new System.ComponentModel.ComponentResourceManager(typeof(MainForm_t)));
            System.Windows.Forms.ToolStripSeparator theViewSeparator4;
            System.Windows.Forms.ToolStripSeparator theViewSeparator3;
            System.Windows.Forms.TableLayoutPanel theMenustripTableLayoutPanel;
            System.Windows.Forms.MenuStrip theFindMenuStrip;
            System.Windows.Forms.ToolStripSeparator theEditToolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator2;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator3;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator4;
            System.Windows.Forms.ToolStripSeparator theEditAdvancedMenuToolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator5;
            System.Windows.Forms.ToolStripSeparator theEditMenuToolStripSeparator6;
            System.Windows.Forms.ToolStripSeparator theMapViewsMenuToolStripSeparator;
            System.Windows.Forms.ToolStripSeparator theFileMenuToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripSeparator theFileMenuToolStripSeparator1;
            System.Windows.Forms.ToolStripSeparator theFileMenuToolStripSeparator3;
            System.Windows.Forms.ToolStripSeparator theFileMenuToolStripSeparator4;
            System.Windows.Forms.ToolStripMenuItem theExitToolStripMenuItem;
            System.Windows.Forms.ToolStripSeparator theViewToolbarSeparator1;
            System.Windows.Forms.ToolStripSeparator theViewToolbarSeparator2;
            System.Windows.Forms.ToolStripSeparator theViewSeparator1;
            System.Windows.Forms.ToolStripSeparator theViewSeparator2;
            System.Windows.Forms.ToolStripSeparator theViewSeparator5;
            System.Windows.Forms.ToolStripMenuItem theViewCenterOfScreenInGoogleEarthMenuItem;
            this.mToolStripContainer = new CompactedToolStripContainer_t();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mFolderMapSplitter = new System.Windows.Forms.SplitContainer();
            this.mFolderSplitter = new System.Windows.Forms.SplitContainer();
            this.mFolderList = new FolderList_t();
            this.mFolderFilterLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mFolderDataListHeaderPanel = new FolderDataListHeaderBar_t();
            this.mFolderDataControl = new System.Windows.Forms.TableLayoutPanel();
            this.mFolderDataList = new FolderDataList_t();
            this.mDataSearchToolStrip = new DataSearchControl_t();
            this.mFilterToggleToolStrip = new System.Windows.Forms.ToolStrip();
            this.mToggleFiltersButton = new System.Windows.Forms.ToolStripButton();
            this.mDataTypeFilterToolStrip = new DataTypeFilterControl_t();
            this.mContentFindSplitter = new System.Windows.Forms.SplitContainer();
            this.mMapViewSplitter = new System.Windows.Forms.SplitContainer();
            this.mMapView2d = new MapView2d_t();
            this.mMapView3d = new MapView3d_t();
            this.mNotificationBar = new NotificationBar_t();
            this.mToolStripContainerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mDetailLevelContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlaybackContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlaybackInfoContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mActivityProfilesContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapSelectionContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapToolsContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDrawingContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditFeaturesContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceTransferContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTaskLauncherContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAreaAvoidancesContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripContainerContextSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mShowPointerToolContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowActivityProfilesNameContextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAreaAvoidancesToolStrip = new System.Windows.Forms.ToolStrip();
            this.mAreaAvoidancesButton = new System.Windows.Forms.ToolStripButton();
            this.mTaskLauncherToolStrip = new System.Windows.Forms.ToolStrip();
            this.mTaskLauncherButton = new System.Windows.Forms.ToolStripButton();
            this.mActivityProfilesToolStrip = new ActivityProfilesSelectionToolBar_t();
            this.mDrawingToolStrip = new DrawingToolbar_t();
            this.mDeviceTransferToolStrip = new DeviceSendReceiveToolbar_t();
            this.mMapToolsToolStrip = new ViewToolsToolbar_t();
            this.mViewToolStrip = new ClickThroughToolStrip_t();
            this.m2dViewToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.m3dViewToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.mBothViewsToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.mMiniMapToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.mSwapMapDataViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mDetailLevelToolStrip = new DetailLevelToolbar_t();
            this.mAnimatorStatsToolStrip = new AnimatorStatsToolbar_t();
            this.mMapSelectionToolStrip = new ClickThroughToolStrip_t();
            this.mMapProductCombo = new MapProductCombo_t();
            this.mAnimatorToolStrip = new AnimatorControlToolbar_t();
            this.mEditFeaturesToolStrip = new EditFeaturesToolbar_t();
            this.mEditToolStrip = new ClickThroughToolStrip_t();
            this.mCutButton = new System.Windows.Forms.ToolStripButton();
            this.mCopyButton = new System.Windows.Forms.ToolStripButton();
            this.mPasteButton = new System.Windows.Forms.ToolStripButton();
            this.mDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.mRemoveButton = new System.Windows.Forms.ToolStripButton();
            this.mUndoButton = new System.Windows.Forms.ToolStripButton();
            this.mRedoButton = new System.Windows.Forms.ToolStripButton();
            this.mFindComboBoxHost = new FindComboBoxControlHost_t();
            this.mMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileNewWaypointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewRouteUsingSelectedWaypointMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditCreateDirectRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewTrackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditCreateTrackFromRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileNewBirdsEyeImageryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportLibraryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mExportSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mBackupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRestoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRestorePreviousVersionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrintMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditMenuToolStripSeperator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mEditUndoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditRedoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditRemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditDuplicateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditCreateRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditSendToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditMoveToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditAdvanceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditJoinSelectedTrackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditInvertSelectedTrackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditFilterSelectedTrackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditSetSelectedTrackToMapElevationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditJoinSelectedRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditInvertRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditOptimizeRouteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditRecalculateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditTripPlannerAdvancedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditGeotagMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceMenu = new DeviceMenu_t();
            this.mFindMenu = new FindMenu_t();
            this.mViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mBasemapOnlyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAlignNorthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDataListFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAllDataFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mWaypointsFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mRoutesFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTracksFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mBEFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCMFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGeocachesFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPhotosFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSortByMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSwapMapDataViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapViewsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMiniMapViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m2DMapViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m3DMapViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mBothMapViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOnScreenControlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOnScreenOnMenutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOnScreenOffMenutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOnScreenAutoMenutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewToolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mActivityProfilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDetailLevelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceTransferMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mDrawingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditFeaturesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlaybackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlaybackInfoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mTaskLauncherMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAreaAvoidancesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewToolbarSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mShowPointerToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowActivityProfilesNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mShowOnMap = new System.Windows.Forms.ToolStripMenuItem();
            this.mGoogleEarthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewSelectionInGoogleEarthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewLibraryInGoogleEarthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mToolsMenu = new ToolsMenu_t();
            this.mMapsMenu = new MapsMenu_t();
            this.mTripPlannerMenu = new TripPlannerMenu_t();
            this.mAdventuresMenu = new AdventuresMenu_t();
            this.mBirdsEyeMenu = new BirdsEyeMenu_t();
            this.mHelpMenu = new HelpMenu_t();
            this.mOuterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mAutoSaveTimer = new System.Windows.Forms.Timer(this.components);
            this.mStartupPromptTimer = new System.Windows.Forms.Timer(this.components);
            this.mMenuImages = new System.Windows.Forms.ImageList(this.components);
            this.mAutoSaveTimerWorker = new System.ComponentModel.BackgroundWorker();
            this.mBackupCleanupWorker = new System.ComponentModel.BackgroundWorker();
            theViewToolbarSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theViewToolbarSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            theEditToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theFileMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theFileMenuToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            theFileMenuToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            theExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            theEditMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theEditMenuToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            theEditMenuToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            theEditMenuToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            theEditAdvancedMenuToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theEditMenuToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            theMapViewsMenuToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            theViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            theViewSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            theViewSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            theViewSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            theViewSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            theViewCenterOfScreenInGoogleEarthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            theMenustripTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theFindMenuStrip = new System.Windows.Forms.MenuStrip();
            theEditMenuToolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mToolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.mToolStripContainer.ContentPanel.SuspendLayout();
            this.mToolStripContainer.TopToolStripPanel.SuspendLayout();
            this.mToolStripContainer.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFolderMapSplitter)).BeginInit();
            this.mFolderMapSplitter.Panel1.SuspendLayout();
            this.mFolderMapSplitter.Panel2.SuspendLayout();
            this.mFolderMapSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mFolderSplitter)).BeginInit();
            this.mFolderSplitter.Panel1.SuspendLayout();
            this.mFolderSplitter.Panel2.SuspendLayout();
            this.mFolderSplitter.SuspendLayout();
            this.mFolderFilterLayout.SuspendLayout();
            this.mFolderDataControl.SuspendLayout();
            this.mFilterToggleToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mContentFindSplitter)).BeginInit();
            this.mContentFindSplitter.Panel1.SuspendLayout();
            this.mContentFindSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMapViewSplitter)).BeginInit();
            this.mMapViewSplitter.Panel1.SuspendLayout();
            this.mMapViewSplitter.Panel2.SuspendLayout();
            this.mMapViewSplitter.SuspendLayout();
            this.mToolStripContainerContextMenu.SuspendLayout();
            this.mAreaAvoidancesToolStrip.SuspendLayout();
            this.mTaskLauncherToolStrip.SuspendLayout();
            this.mViewToolStrip.SuspendLayout();
            this.mMapSelectionToolStrip.SuspendLayout();
            this.mEditToolStrip.SuspendLayout();
            theMenustripTableLayoutPanel.SuspendLayout();
            theFindMenuStrip.SuspendLayout();
            this.mMainMenuStrip.SuspendLayout();
            this.mOuterLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theFileMenuToolStripSeparator2
            // 
            theFileMenuToolStripSeparator2.Name = "theFileMenuToolStripSeparator2";
            resources.ApplyResources(theFileMenuToolStripSeparator2, "theFileMenuToolStripSeparator2");
            // 
            // mToolStripContainer
            // 
            this.mToolStripContainer.BottomToolStripPanel.Controls.Add(this.mStatusStrip);
            this.mToolStripContainer.ContentPanel.Controls.Add(this.mMainLayout);
            resources.ApplyResources(this.mToolStripContainer.ContentPanel, "mToolStripContainer.ContentPanel");
            resources.ApplyResources(this.mToolStripContainer, "mToolStripContainer");
            this.mToolStripContainer.LeftToolStripPanelVisible = false;
            this.mToolStripContainer.Name = "mToolStripContainer";
            this.mToolStripContainer.RightToolStripPanelVisible = false;
            this.mToolStripContainer.TopToolStripPanel.ContextMenuStrip = this.mToolStripContainerContextMenu;
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mActivityProfilesToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mDrawingToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mDeviceTransferToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mMapToolsToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mViewToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mDetailLevelToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mAnimatorStatsToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mMapSelectionToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mAnimatorToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mEditFeaturesToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mEditToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mTaskLauncherToolStrip);
            this.mToolStripContainer.TopToolStripPanel.Controls.Add(this.mAreaAvoidancesToolStrip);
            // 
            // mStatusStrip
            // 
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatusLabel});
            this.mStatusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mStatusStrip.Name = "mStatusStrip";
            this.mStatusStrip.ShowItemToolTips = true;
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mFolderMapSplitter, 0, 1);
            this.mMainLayout.Controls.Add(this.mNotificationBar, 0, 0);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mFolderMapSplitter
            // 
            resources.ApplyResources(this.mFolderMapSplitter, "mFolderMapSplitter");
            this.mFolderMapSplitter.Name = "mFolderMapSplitter";
            // 
            // mFolderMapSplitter.Panel1
            // 
            this.mFolderMapSplitter.Panel1.Controls.Add(this.mFolderSplitter);
            // 
            // mFolderMapSplitter.Panel2
            // 
            this.mFolderMapSplitter.Panel2.Controls.Add(this.mContentFindSplitter);
            // 
            // mFolderSplitter
            // 
            resources.ApplyResources(this.mFolderSplitter, "mFolderSplitter");
            this.mFolderSplitter.Name = "mFolderSplitter";
            // 
            // mFolderSplitter.Panel1
            // 
            this.mFolderSplitter.Panel1.Controls.Add(this.mFolderList);
            // 
            // mFolderSplitter.Panel2
            // 
            this.mFolderSplitter.Panel2.Controls.Add(this.mFolderFilterLayout);
            // 
            // mFolderList
            // 
            resources.ApplyResources(this.mFolderList, "mFolderList");
            this.mFolderList.Name = "mFolderList";
            this.mFolderList.UseCompatibleStateImageBehavior = false;
            // 
            // mFolderFilterLayout
            // 
            resources.ApplyResources(this.mFolderFilterLayout, "mFolderFilterLayout");
            this.mFolderFilterLayout.Controls.Add(this.mFolderDataListHeaderPanel, 0, 0);
            this.mFolderFilterLayout.Controls.Add(this.mFolderDataControl, 0, 2);
            this.mFolderFilterLayout.Controls.Add(this.mDataSearchToolStrip, 0, 3);
            this.mFolderFilterLayout.Controls.Add(this.mFilterToggleToolStrip, 1, 3);
            this.mFolderFilterLayout.Controls.Add(this.mDataTypeFilterToolStrip, 0, 4);
            this.mFolderFilterLayout.Name = "mFolderFilterLayout";
            this.mFolderFilterLayout.SetColumnSpan(this.mFolderDataListHeaderPanel, 2);
            // 
            // mFolderDataListHeaderPanel
            // 
            resources.ApplyResources(this.mFolderDataListHeaderPanel, "mFolderDataListHeaderPanel");
            this.mFolderDataListHeaderPanel.Name = "mFolderDataListHeaderPanel";
            // 
            // mFolderDataControl
            // 
            resources.ApplyResources(this.mFolderDataControl, "mFolderDataControl");
            this.mFolderFilterLayout.SetColumnSpan(this.mFolderDataControl, 2);
            this.mFolderDataControl.Controls.Add(this.mFolderDataList, 0, 0);
            this.mFolderDataControl.Name = "mFolderDataControl";
            // 
            // mFolderDataList
            // 
            resources.ApplyResources(this.mFolderDataList, "mFolderDataList");
            this.mFolderDataList.Name = "mFolderDataList";
            this.mFolderDataList.UseCompatibleStateImageBehavior = false;
            // 
            // mDataSearchToolStrip
            // 
            resources.ApplyResources(this.mDataSearchToolStrip, "mDataSearchToolStrip");
            this.mDataSearchToolStrip.Name = "mDataSearchToolStrip";
            // 
            // mFilterToggleToolStrip
            // 
            this.mFilterToggleToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mFilterToggleToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToggleFiltersButton});
            resources.ApplyResources(this.mFilterToggleToolStrip, "mFilterToggleToolStrip");
            this.mFilterToggleToolStrip.Name = "mFilterToggleToolStrip";
            // 
            // mToggleFiltersButton
            // 
            this.mToggleFiltersButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mToggleFiltersButton, "mToggleFiltersButton");
            this.mToggleFiltersButton.Name = "mToggleFiltersButton";
            this.mToggleFiltersButton.Click += new System.EventHandler(HandleToggleFiltersButtonClicked);
            // 
            // mDataTypeFilterToolStrip
            // 
            this.mFolderFilterLayout.SetColumnSpan(this.mDataTypeFilterToolStrip, 2);
            resources.ApplyResources(this.mDataTypeFilterToolStrip, "mDataTypeFilterToolStrip");
            this.mDataTypeFilterToolStrip.Name = "mDataTypeFilterToolStrip";
            // 
            // mContentFindSplitter
            // 
            resources.ApplyResources(this.mContentFindSplitter, "mContentFindSplitter");
            this.mContentFindSplitter.Name = "mContentFindSplitter";
            // 
            // mContentFindSplitter.Panel1
            // 
            this.mContentFindSplitter.Panel1.Controls.Add(this.mMapViewSplitter);
            // 
            // mMapViewSplitter
            // 
            resources.ApplyResources(this.mMapViewSplitter, "mMapViewSplitter");
            this.mMapViewSplitter.Name = "mMapViewSplitter";
            // 
            // mMapViewSplitter.Panel1
            // 
            this.mMapViewSplitter.Panel1.Controls.Add(this.mMapView2d);
            // 
            // mMapViewSplitter.Panel2
            // 
            this.mMapViewSplitter.Panel2.Controls.Add(this.mMapView3d);
            // 
            // mMapView2d
            // 
            resources.ApplyResources(this.mMapView2d, "mMapView2d");
            this.mMapView2d.Name = "mMapView2d";
            // 
            // mMapView3d
            // 
            resources.ApplyResources(this.mMapView3d, "mMapView3d");
            this.mMapView3d.Name = "mMapView3d";
            // 
            // mNotificationBar
            // 
            resources.ApplyResources(this.mNotificationBar, "mNotificationBar");
            this.mNotificationBar.Name = "mNotificationBar";
            // 
            // mToolStripContainerContextMenu
            // 
            this.mToolStripContainerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDetailLevelContextItem,
            this.mEditContextItem,
            this.mPlaybackContextItem,
            this.mPlaybackInfoContextItem,
            this.mViewContextItem,
            this.mActivityProfilesContextItem,
            this.mMapSelectionContextItem,
            this.mMapToolsContextItem,
            this.mDrawingContextItem,
            this.mEditFeaturesContextItem,
            this.mDeviceTransferContextItem,
            this.mTaskLauncherContextItem,
            this.mAreaAvoidancesContextItem,
            this.mToolStripContainerContextSeparator,
            this.mShowPointerToolContextItem,
            this.mShowActivityProfilesNameContextItem});
            this.mToolStripContainerContextMenu.Name = "mToolStripContainerContextMenu";
            resources.ApplyResources(this.mToolStripContainerContextMenu, "mToolStripContainerContextMenu");
            this.mToolStripContainerContextMenu.Opening += new System.ComponentModel.CancelEventHandler(HandleToolbarContextMenuOpening);
            // 
            // mDetailLevelContextItem
            // 
            this.mDetailLevelContextItem.Checked = true;
            this.mDetailLevelContextItem.CheckOnClick = true;
            this.mDetailLevelContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDetailLevelContextItem.Name = "mDetailLevelContextItem";
            this.mDetailLevelContextItem.Tag = this.mDetailLevelToolStrip;
            resources.ApplyResources(this.mDetailLevelContextItem, "mDetailLevelContextItem");
            this.mDetailLevelContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mEditContextItem
            // 
            this.mEditContextItem.Checked = true;
            this.mEditContextItem.CheckOnClick = true;
            this.mEditContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mEditContextItem.Name = "mEditContextItem";
            this.mEditContextItem.Tag = this.mEditToolStrip;
            resources.ApplyResources(this.mEditContextItem, "mEditContextItem");
            this.mEditContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mPlaybackContextItem
            // 
            this.mPlaybackContextItem.CheckOnClick = true;
            this.mPlaybackContextItem.Name = "mPlaybackContextItem";
            this.mPlaybackContextItem.Tag = this.mAnimatorToolStrip;
            resources.ApplyResources(this.mPlaybackContextItem, "mPlaybackContextItem");
            this.mPlaybackContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mPlaybackInfoContextItem
            // 
            this.mPlaybackInfoContextItem.CheckOnClick = true;
            this.mPlaybackInfoContextItem.Name = "mPlaybackInfoContextItem";
            this.mPlaybackInfoContextItem.Tag = this.mAnimatorStatsToolStrip;
            resources.ApplyResources(this.mPlaybackInfoContextItem, "mPlaybackInfoContextItem");
            this.mPlaybackInfoContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mViewContextItem
            // 
            this.mViewContextItem.Checked = true;
            this.mViewContextItem.CheckOnClick = true;
            this.mViewContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mViewContextItem.Name = "mViewContextItem";
            this.mViewContextItem.Tag = this.mViewToolStrip;
            resources.ApplyResources(this.mViewContextItem, "mViewContextItem");
            this.mViewContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mActivityProfilesContextItem
            // 
            this.mActivityProfilesContextItem.Checked = true;
            this.mActivityProfilesContextItem.CheckOnClick = true;
            this.mActivityProfilesContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mActivityProfilesContextItem.Name = "mActivityProfilesContextItem";
            this.mActivityProfilesContextItem.Tag = this.mActivityProfilesToolStrip;
            resources.ApplyResources(this.mActivityProfilesContextItem, "mActivityProfilesContextItem");
            this.mActivityProfilesContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mMapSelectionContextItem
            // 
            this.mMapSelectionContextItem.Checked = true;
            this.mMapSelectionContextItem.CheckOnClick = true;
            this.mMapSelectionContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMapSelectionContextItem.Name = "mMapSelectionContextItem";
            this.mMapSelectionContextItem.Tag = this.mMapSelectionToolStrip;
            resources.ApplyResources(this.mMapSelectionContextItem, "mMapSelectionContextItem");
            this.mMapSelectionContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mMapToolsContextItem
            // 
            this.mMapToolsContextItem.Checked = true;
            this.mMapToolsContextItem.CheckOnClick = true;
            this.mMapToolsContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMapToolsContextItem.Name = "mMapToolsContextItem";
            this.mMapToolsContextItem.Tag = this.mMapToolsToolStrip;
            resources.ApplyResources(this.mMapToolsContextItem, "mMapToolsContextItem");
            this.mMapToolsContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mDrawingContextItem
            // 
            this.mDrawingContextItem.Checked = true;
            this.mDrawingContextItem.CheckOnClick = true;
            this.mDrawingContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDrawingContextItem.Name = "mDrawingContextItem";
            this.mDrawingContextItem.Tag = this.mDrawingToolStrip;
            resources.ApplyResources(this.mDrawingContextItem, "mDrawingContextItem");
            this.mDrawingContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mEditFeaturesContextItem
            // 
            this.mEditFeaturesContextItem.Checked = true;
            this.mEditFeaturesContextItem.CheckOnClick = true;
            this.mEditFeaturesContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mEditFeaturesContextItem.Name = "mEditFeaturesContextItem";
            this.mEditFeaturesContextItem.Tag = this.mEditFeaturesToolStrip;
            resources.ApplyResources(this.mEditFeaturesContextItem, "mEditFeaturesContextItem");
            this.mEditFeaturesContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mDeviceTransferContextItem
            // 
            this.mDeviceTransferContextItem.Checked = true;
            this.mDeviceTransferContextItem.CheckOnClick = true;
            this.mDeviceTransferContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDeviceTransferContextItem.Name = "mDeviceTransferContextItem";
            this.mDeviceTransferContextItem.Tag = this.mDeviceTransferToolStrip;
            resources.ApplyResources(this.mDeviceTransferContextItem, "mDeviceTransferContextItem");
            this.mDeviceTransferContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mTaskLauncherContextItem
            // 
            this.mTaskLauncherContextItem.Checked = true;
            this.mTaskLauncherContextItem.CheckOnClick = true;
            this.mTaskLauncherContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mTaskLauncherContextItem.Name = "mTaskLauncherContextItem";
            this.mTaskLauncherContextItem.Tag = this.mTaskLauncherToolStrip;
            resources.ApplyResources(this.mTaskLauncherContextItem, "mTaskLauncherContextItem");
            this.mTaskLauncherContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mAreaAvoidancesContextItem
            // 
            this.mAreaAvoidancesContextItem.Checked = true;
            this.mAreaAvoidancesContextItem.CheckOnClick = true;
            this.mAreaAvoidancesContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mAreaAvoidancesContextItem.Name = "mAreaAvoidancesContextItem";
            resources.ApplyResources(this.mAreaAvoidancesContextItem, "mAreaAvoidancesContextItem");
            this.mAreaAvoidancesContextItem.Click += new System.EventHandler(this.HandleAreaAvoidancesMenuItemClicked);
            // 
            // mToolStripContainerContextSeparator
            // 
            this.mToolStripContainerContextSeparator.Name = "mToolStripContainerContextSeparator";
            resources.ApplyResources(this.mToolStripContainerContextSeparator, "mToolStripContainerContextSeparator");
            // 
            // mShowPointerToolContextItem
            // 
            this.mShowPointerToolContextItem.Checked = true;
            this.mShowPointerToolContextItem.CheckOnClick = true;
            this.mShowPointerToolContextItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mShowPointerToolContextItem.Name = "mShowPointerToolContextItem";
            this.mShowPointerToolContextItem.Tag = this.mMapToolsToolStrip.PointerToolButton;
            resources.ApplyResources(this.mShowPointerToolContextItem, "mShowPointerToolContextItem");
            this.mShowPointerToolContextItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mShowActivityProfilesNameContextItem
            // 
            this.mShowActivityProfilesNameContextItem.Name = "mShowActivityProfilesNameContextItem";
            resources.ApplyResources(this.mShowActivityProfilesNameContextItem, "mShowActivityProfilesNameContextItem");
            this.mShowActivityProfilesNameContextItem.Click += new System.EventHandler(this.HandleShowActivityProfilesNameClick);
            // 
            // mAreaAvoidancesToolStrip
            // 
            resources.ApplyResources(this.mAreaAvoidancesToolStrip, "mAreaAvoidancesToolStrip");
            this.mAreaAvoidancesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAreaAvoidancesButton});
            this.mAreaAvoidancesToolStrip.Name = "mAreaAvoidancesToolStrip";
            // 
            // mAreaAvoidancesButton
            // 
            this.mAreaAvoidancesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mAreaAvoidancesButton, "mAreaAvoidancesButton");
            this.mAreaAvoidancesButton.Name = "mAreaAvoidancesButton";
            this.mAreaAvoidancesButton.Click += new System.EventHandler(this.HandleAreaAvoidancesClicked);
            // 
            // mTaskLauncherToolStrip
            // 
            resources.ApplyResources(this.mTaskLauncherToolStrip, "mTaskLauncherToolStrip");
            this.mTaskLauncherToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTaskLauncherButton});
            this.mTaskLauncherToolStrip.Name = "mTaskLauncherToolStrip";
            // 
            // mTaskLauncherButton
            // 
            this.mTaskLauncherButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mTaskLauncherButton, "mTaskLauncherButton");
            this.mTaskLauncherButton.Name = "mTaskLauncherButton";
            this.mTaskLauncherButton.Click += new System.EventHandler(this.HandleTaskLauncherClicked);
            // 
            // mActivityProfilesToolStrip
            // 
            resources.ApplyResources(this.mActivityProfilesToolStrip, "mActivityProfilesToolStrip");
            this.mActivityProfilesToolStrip.Name = "mActivityProfilesToolStrip";
            // 
            // mDrawingToolStrip
            // 
            resources.ApplyResources(this.mDrawingToolStrip, "mDrawingToolStrip");
            this.mDrawingToolStrip.Name = "mDrawingToolStrip";
            // 
            // mDeviceTransferToolStrip
            // 
            resources.ApplyResources(this.mDeviceTransferToolStrip, "mDeviceTransferToolStrip");
            this.mDeviceTransferToolStrip.Name = "mDeviceTransferToolStrip";
            // 
            // mMapToolsToolStrip
            // 
            resources.ApplyResources(this.mMapToolsToolStrip, "mMapToolsToolStrip");
            this.mMapToolsToolStrip.Name = "mMapToolsToolStrip";
            // 
            // mViewToolStrip
            // 
            resources.ApplyResources(this.mViewToolStrip, "mViewToolStrip");
            this.mViewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m2dViewToolbarButton,
            this.m3dViewToolbarButton,
            this.mBothViewsToolbarButton,
            theViewToolbarSeparator1,
            this.mMiniMapToolbarButton,
            this.mSwapMapDataViewToolStripButton,
            theViewToolbarSeparator2});
            this.mViewToolStrip.Name = "mViewToolStrip";
            // 
            // m2dViewToolbarButton
            // 
            this.m2dViewToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m2dViewToolbarButton, "m2dViewToolbarButton");
            this.m2dViewToolbarButton.Name = "m2dViewToolbarButton";
            this.m2dViewToolbarButton.Click += new System.EventHandler(Handle2DMapViewMenuItemClick);
            // 
            // m3dViewToolbarButton
            // 
            this.m3dViewToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m3dViewToolbarButton, "m3dViewToolbarButton");
            this.m3dViewToolbarButton.Name = "m3dViewToolbarButton";
            this.m3dViewToolbarButton.Click += new System.EventHandler(Handle3DMapViewMenuItemClick);
            // 
            // mBothViewsToolbarButton
            // 
            this.mBothViewsToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mBothViewsToolbarButton, "mBothViewsToolbarButton");
            this.mBothViewsToolbarButton.Name = "mBothViewsToolbarButton";
            this.mBothViewsToolbarButton.Click += new System.EventHandler(HandleBothMapViewMenuItemClick);
            // 
            // theViewToolbarSeparator1
            // 
            theViewToolbarSeparator1.Name = "theViewToolbarSeparator1";
            resources.ApplyResources(theViewToolbarSeparator1, "theViewToolbarSeparator1");
            // 
            // mMiniMapToolbarButton
            // 
            this.mMiniMapToolbarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mMiniMapToolbarButton, "mMiniMapToolbarButton");
            this.mMiniMapToolbarButton.Name = "mMiniMapToolbarButton";
            this.mMiniMapToolbarButton.Click += new System.EventHandler(HandleMiniMapViewMenuItemClick);
            // 
            // mSwapMapDataViewToolStripButton
            // 
            this.mSwapMapDataViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mSwapMapDataViewToolStripButton, "mSwapMapDataViewToolStripButton");
            this.mSwapMapDataViewToolStripButton.Name = "mSwapMapDataViewToolStripButton";
            this.mSwapMapDataViewToolStripButton.Click += new System.EventHandler(this.HandleSwapMapDataViewClicked);
            // 
            // theViewToolbarSeparator2
            // 
            theViewToolbarSeparator2.Name = "theViewToolbarSeparator2";
            resources.ApplyResources(theViewToolbarSeparator2, "theViewToolbarSeparator2");
            // 
            // mDetailLevelToolStrip
            // 
            resources.ApplyResources(this.mDetailLevelToolStrip, "mDetailLevelToolStrip");
            this.mDetailLevelToolStrip.Name = "mDetailLevelToolStrip";
            // 
            // mAnimatorStatsToolStrip
            // 
            resources.ApplyResources(this.mAnimatorStatsToolStrip, "mAnimatorStatsToolStrip");
            this.mAnimatorStatsToolStrip.Name = "mAnimatorStatsToolStrip";
            // 
            // mMapSelectionToolStrip
            // 
            resources.ApplyResources(this.mMapSelectionToolStrip, "mMapSelectionToolStrip");
            this.mMapSelectionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMapProductCombo});
            this.mMapSelectionToolStrip.Name = "mMapSelectionToolStrip";
            // 
            // mMapProductCombo
            // 
            this.mMapProductCombo.Name = "mMapProductCombo";
            resources.ApplyResources(this.mMapProductCombo, "mMapProductCombo");
            // 
            // mAnimatorToolStrip
            // 
            resources.ApplyResources(this.mAnimatorToolStrip, "mAnimatorToolStrip");
            this.mAnimatorToolStrip.Name = "mAnimatorToolStrip";
            // 
            // mEditFeaturesToolStrip
            // 
            resources.ApplyResources(this.mEditFeaturesToolStrip, "mEditFeaturesToolStrip");
            this.mEditFeaturesToolStrip.Name = "mEditFeaturesToolStrip";
            // 
            // mEditToolStrip
            // 
            resources.ApplyResources(this.mEditToolStrip, "mEditToolStrip");
            this.mEditToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mCutButton,
            this.mCopyButton,
            this.mPasteButton,
            this.mDeleteButton,
            this.mRemoveButton,
            theEditToolStripSeparator1,
            this.mUndoButton,
            this.mRedoButton});
            this.mEditToolStrip.Name = "mEditToolStrip";
            // 
            // mCutButton
            // 
            this.mCutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCutButton.Name = "mCutButton";
            resources.ApplyResources(this.mCutButton, "mCutButton");
            this.mCutButton.Click += new System.EventHandler(HandleEditCutClicked);
            // 
            // mCopyButton
            // 
            this.mCopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mCopyButton.Name = "mCopyButton";
            resources.ApplyResources(this.mCopyButton, "mCopyButton");
            this.mCopyButton.Click += new System.EventHandler(HandleEditCopyClicked);
            // 
            // mPasteButton
            // 
            this.mPasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mPasteButton.Name = "mPasteButton";
            resources.ApplyResources(this.mPasteButton, "mPasteButton");
            this.mPasteButton.Click += new System.EventHandler(HandleEditPasteClicked);
            // 
            // mDeleteButton
            // 
            this.mDeleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDeleteButton.Name = "mDeleteButton";
            resources.ApplyResources(this.mDeleteButton, "mDeleteButton");
            this.mDeleteButton.Click += new System.EventHandler(HandleEditDeleteClicked);
            // 
            // mRemoveButton
            // 
            this.mRemoveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRemoveButton.Name = "mRemoveButton";
            resources.ApplyResources(this.mRemoveButton, "mRemoveButton");
            this.mRemoveButton.Click += new System.EventHandler(HandleEditRemoveClicked);
            // 
            // theEditToolStripSeparator1
            // 
            theEditToolStripSeparator1.Name = "theEditToolStripSeparator1";
            resources.ApplyResources(theEditToolStripSeparator1, "theEditToolStripSeparator1");
            // 
            // mUndoButton
            // 
            this.mUndoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mUndoButton.Name = "mUndoButton";
            resources.ApplyResources(this.mUndoButton, "mUndoButton");
            this.mUndoButton.Click += new System.EventHandler(HandleEditUndoClicked);
            // 
            // mRedoButton
            // 
            this.mRedoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRedoButton.Name = "mRedoButton";
            resources.ApplyResources(this.mRedoButton, "mRedoButton");
            this.mRedoButton.Click += new System.EventHandler(HandleEditRedoClicked);
            // 
            // theFileMenuToolStripSeparator1
            // 
            theFileMenuToolStripSeparator1.Name = "theFileMenuToolStripSeparator1";
            resources.ApplyResources(theFileMenuToolStripSeparator1, "theFileMenuToolStripSeparator1");
            // 
            // theFileMenuToolStripSeparator3
            // 
            theFileMenuToolStripSeparator3.Name = "theFileMenuToolStripSeparator3";
            resources.ApplyResources(theFileMenuToolStripSeparator3, "theFileMenuToolStripSeparator3");
            // 
            // theFileMenuToolStripSeparator4
            // 
            theFileMenuToolStripSeparator4.Name = "theFileMenuToolStripSeparator4";
            resources.ApplyResources(theFileMenuToolStripSeparator4, "theFileMenuToolStripSeparator4");
            // 
            // theExitToolStripMenuItem
            // 
            theExitToolStripMenuItem.Name = "theExitToolStripMenuItem";
            resources.ApplyResources(theExitToolStripMenuItem, "theExitToolStripMenuItem");
            theExitToolStripMenuItem.Click += new System.EventHandler(this.HandleExitClicked);
            // 
            // theEditMenuToolStripSeparator1
            // 
            theEditMenuToolStripSeparator1.Name = "theEditMenuToolStripSeparator1";
            resources.ApplyResources(theEditMenuToolStripSeparator1, "theEditMenuToolStripSeparator1");
            // 
            // theEditMenuToolStripSeparator2
            // 
            theEditMenuToolStripSeparator2.Name = "theEditMenuToolStripSeparator2";
            resources.ApplyResources(theEditMenuToolStripSeparator2, "theEditMenuToolStripSeparator2");
            // 
            // theEditMenuToolStripSeparator3
            // 
            theEditMenuToolStripSeparator3.Name = "theEditMenuToolStripSeparator3";
            resources.ApplyResources(theEditMenuToolStripSeparator3, "theEditMenuToolStripSeparator3");
            // 
            // theEditMenuToolStripSeparator4
            // 
            theEditMenuToolStripSeparator4.Name = "theEditMenuToolStripSeparator4";
            resources.ApplyResources(theEditMenuToolStripSeparator4, "theEditMenuToolStripSeparator4");
            // 
            // theEditAdvancedMenuToolStripSeparator1
            // 
            theEditAdvancedMenuToolStripSeparator1.Name = "theEditAdvancedMenuToolStripSeparator1";
            resources.ApplyResources(theEditAdvancedMenuToolStripSeparator1, "theEditAdvancedMenuToolStripSeparator1");
            // 
            // theEditMenuToolStripSeparator5
            // 
            theEditMenuToolStripSeparator5.Name = "theEditMenuToolStripSeparator5";
            resources.ApplyResources(theEditMenuToolStripSeparator5, "theEditMenuToolStripSeparator5");
            // 
            // theMapViewsMenuToolStripSeparator
            // 
            theMapViewsMenuToolStripSeparator.Name = "theMapViewsMenuToolStripSeparator";
            resources.ApplyResources(theMapViewsMenuToolStripSeparator, "theMapViewsMenuToolStripSeparator");
            // 
            // theViewSeparator1
            // 
            theViewSeparator1.Name = "theViewSeparator1";
            resources.ApplyResources(theViewSeparator1, "theViewSeparator1");
            // 
            // theViewSeparator2
            // 
            theViewSeparator2.Name = "theViewSeparator2";
            resources.ApplyResources(theViewSeparator2, "theViewSeparator2");
            // 
            // theViewSeparator4
            // 
            theViewSeparator4.Name = "theViewSeparator4";
            resources.ApplyResources(theViewSeparator4, "theViewSeparator4");
            // 
            // theViewSeparator3
            // 
            theViewSeparator3.Name = "theViewSeparator3";
            resources.ApplyResources(theViewSeparator3, "theViewSeparator3");
            // 
            // theViewSeparator5
            // 
            theViewSeparator5.Name = "theViewSeparator5";
            resources.ApplyResources(theViewSeparator5, "theViewSeparator5");
            // 
            // theViewCenterOfScreenInGoogleEarthMenuItem
            // 
            theViewCenterOfScreenInGoogleEarthMenuItem.Name = "theViewCenterOfScreenInGoogleEarthMenuItem";
            resources.ApplyResources(theViewCenterOfScreenInGoogleEarthMenuItem, "theViewCenterOfScreenInGoogleEarthMenuItem");
            // 
            // theMenustripTableLayoutPanel
            // 
            resources.ApplyResources(theMenustripTableLayoutPanel, "theMenustripTableLayoutPanel");
            theMenustripTableLayoutPanel.Controls.Add(theFindMenuStrip, 1, 0);
            theMenustripTableLayoutPanel.Controls.Add(this.mMainMenuStrip, 0, 0);
            theMenustripTableLayoutPanel.Name = "theMenustripTableLayoutPanel";
            // 
            // theFindMenuStrip
            // 
            resources.ApplyResources(theFindMenuStrip, "theFindMenuStrip");
            theFindMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFindComboBoxHost});
            theFindMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            theFindMenuStrip.Name = "theFindMenuStrip";
            // 
            // mFindComboBoxHost
            // 
            this.mFindComboBoxHost.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.mFindComboBoxHost, "mFindComboBoxHost");
            this.mFindComboBoxHost.Margin = new System.Windows.Forms.Padding(1, 0, 3, 0);
            this.mFindComboBoxHost.Name = "mFindComboBoxHost";
            // 
            // mMainMenuStrip
            // 
            this.mMainMenuStrip.ContextMenuStrip = this.mToolStripContainerContextMenu;
            resources.ApplyResources(this.mMainMenuStrip, "mMainMenuStrip");
            this.mMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileMenu,
            this.mEditMenu,
            this.mDeviceMenu,
            this.mFindMenu,
            this.mViewMenu,
            this.mToolsMenu,
            this.mMapsMenu,
            this.mTripPlannerMenu,
            this.mAdventuresMenu,
            this.mBirdsEyeMenu,
            this.mHelpMenu});
            this.mMainMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mMainMenuStrip.Name = "mMainMenuStrip";
            // 
            // mFileMenu
            // 
            this.mFileMenu.BackColor = System.Drawing.SystemColors.Control;
            this.mFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileNewMenuItem,
            theFileMenuToolStripSeparator1,
            this.mImportMenuItem,
            this.mExportMenuItem,
            theFileMenuToolStripSeparator2,
            this.mBackupMenuItem,
            this.mRestoreMenuItem,
            this.mRestorePreviousVersionMenuItem,
            theFileMenuToolStripSeparator3,
            this.mPrintMenuItem,
            theFileMenuToolStripSeparator4,
            theExitToolStripMenuItem});
            this.mFileMenu.Name = "mFileMenu";
            resources.ApplyResources(this.mFileMenu, "mFileMenu");
            this.mFileMenu.DropDownOpening += new System.EventHandler(this.HandleFileMenuOpening);
            // 
            // mFileNewMenuItem
            // 
            this.mFileNewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFileNewMenuToolStripSeparator1,
            this.mFileNewWaypointMenuItem,
            this.mFileNewRouteMenuItem,
            this.mFileNewRouteUsingSelectedWaypointMenuItem,
            this.mEditCreateDirectRouteMenuItem,
            this.mFileNewTrackMenuItem,
            this.mEditCreateTrackFromRouteMenuItem,
            this.mFileNewBirdsEyeImageryMenuItem});
            this.mFileNewMenuItem.Name = "mFileNewMenuItem";
            resources.ApplyResources(this.mFileNewMenuItem, "mFileNewMenuItem");
            this.mFileNewMenuItem.DropDownOpening += new System.EventHandler(this.HandleFileNewMenuOpening);
            // 
            // mFileNewMenuToolStripSeparator1
            // 
            this.mFileNewMenuToolStripSeparator1.Name = "mFileNewMenuToolStripSeparator1";
            resources.ApplyResources(this.mFileNewMenuToolStripSeparator1, "mFileNewMenuToolStripSeparator1");
            // 
            // mFileNewWaypointMenuItem
            // 
            this.mFileNewWaypointMenuItem.Name = "mFileNewWaypointMenuItem";
            resources.ApplyResources(this.mFileNewWaypointMenuItem, "mFileNewWaypointMenuItem");
            this.mFileNewWaypointMenuItem.Click += new System.EventHandler(this.HandleFileNewWaypointClicked);
            // 
            // mFileNewRouteMenuItem
            // 
            this.mFileNewRouteMenuItem.Name = "mFileNewRouteMenuItem";
            resources.ApplyResources(this.mFileNewRouteMenuItem, "mFileNewRouteMenuItem");
            this.mFileNewRouteMenuItem.Click += new System.EventHandler(this.HandleFileNewRouteClicked);
            // 
            // mFileNewRouteUsingSelectedWaypointMenuItem
            // 
            this.mFileNewRouteUsingSelectedWaypointMenuItem.Name = "mFileNewRouteUsingSelectedWaypointMenuItem";
            resources.ApplyResources(this.mFileNewRouteUsingSelectedWaypointMenuItem, "mFileNewRouteUsingSelectedWaypointMenuItem");
            this.mFileNewRouteUsingSelectedWaypointMenuItem.Click += new System.EventHandler(this.HandleFileNewRouteUsingSelectedWaypointClicked);
            // 
            // mEditCreateDirectRouteMenuItem
            // 
            this.mEditCreateDirectRouteMenuItem.Name = "mEditCreateDirectRouteMenuItem";
            resources.ApplyResources(this.mEditCreateDirectRouteMenuItem, "mEditCreateDirectRouteMenuItem");
            this.mEditCreateDirectRouteMenuItem.Click += new System.EventHandler(this.HandleCreateDirectRouteClicked);
            // 
            // mFileNewTrackMenuItem
            // 
            this.mFileNewTrackMenuItem.Name = "mFileNewTrackMenuItem";
            resources.ApplyResources(this.mFileNewTrackMenuItem, "mFileNewTrackMenuItem");
            this.mFileNewTrackMenuItem.Click += new System.EventHandler(this.HandleFileNewTrackClicked);
            // 
            // mEditCreateTrackFromRouteMenuItem
            // 
            this.mEditCreateTrackFromRouteMenuItem.Name = "mEditCreateTrackFromRouteMenuItem";
            resources.ApplyResources(this.mEditCreateTrackFromRouteMenuItem, "mEditCreateTrackFromRouteMenuItem");
            this.mEditCreateTrackFromRouteMenuItem.Click += new System.EventHandler(this.HandleCreateTrackFromRouteClicked);
            // 
            // mFileNewBirdsEyeImageryMenuItem
            // 
            this.mFileNewBirdsEyeImageryMenuItem.Name = "mFileNewBirdsEyeImageryMenuItem";
            resources.ApplyResources(this.mFileNewBirdsEyeImageryMenuItem, "mFileNewBirdsEyeImageryMenuItem");
            this.mFileNewBirdsEyeImageryMenuItem.Click += new System.EventHandler(this.HandleFileNewBirdsEyeImageryClicked);
            // 
            // mImportMenuItem
            // 
            this.mImportMenuItem.Name = "mImportMenuItem";
            resources.ApplyResources(this.mImportMenuItem, "mImportMenuItem");
            this.mImportMenuItem.Click += new System.EventHandler(this.HandleImportClicked);
            // 
            // mExportMenuItem
            // 
            this.mExportMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mExportLibraryMenuItem,
            this.mExportSelectionMenuItem});
            this.mExportMenuItem.Name = "mExportMenuItem";
            resources.ApplyResources(this.mExportMenuItem, "mExportMenuItem");
            // 
            // mExportLibraryMenuItem
            // 
            this.mExportLibraryMenuItem.Name = "mExportLibraryMenuItem";
            resources.ApplyResources(this.mExportLibraryMenuItem, "mExportLibraryMenuItem");
            this.mExportLibraryMenuItem.Click += new System.EventHandler(this.HandleExportLibraryClicked);
            // 
            // mExportSelectionMenuItem
            // 
            this.mExportSelectionMenuItem.Name = "mExportSelectionMenuItem";
            resources.ApplyResources(this.mExportSelectionMenuItem, "mExportSelectionMenuItem");
            this.mExportSelectionMenuItem.Click += new System.EventHandler(this.HandleExportSelectionClicked);
            // 
            // mBackupMenuItem
            // 
            resources.ApplyResources(this.mBackupMenuItem, "mBackupMenuItem");
            this.mBackupMenuItem.Name = "mBackupMenuItem";
            this.mBackupMenuItem.Click += new System.EventHandler(HandleBackupClicked);
            // 
            // mRestoreMenuItem
            // 
            this.mRestoreMenuItem.Name = "mRestoreMenuItem";
            resources.ApplyResources(this.mRestoreMenuItem, "mRestoreMenuItem");
            this.mRestoreMenuItem.Click += new System.EventHandler(HandleRestoreClicked);
            // 
            // mRestorePreviousVersionMenuItem
            // 
            this.mRestorePreviousVersionMenuItem.Name = "mRestorePreviousVersionMenuItem";
            resources.ApplyResources(this.mRestorePreviousVersionMenuItem, "mRestorePreviousVersionMenuItem");
            this.mRestorePreviousVersionMenuItem.Click += new System.EventHandler(HandleRestorePreviousVersionClicked);
            // 
            // mPrintMenuItem
            // 
            this.mPrintMenuItem.Name = "mPrintMenuItem";
            resources.ApplyResources(this.mPrintMenuItem, "mPrintMenuItem");
            this.mPrintMenuItem.Click += new System.EventHandler(HandlePrintClicked);
            // 
            // mEditMenu
            // 
            this.mEditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEditOpenMenuItem,
            this.mEditMenuToolStripSeperator5,
            this.mEditUndoMenuItem,
            this.mEditRedoMenuItem,
            theEditMenuToolStripSeparator1,
            this.mEditCutMenuItem,
            this.mEditCopyMenuItem,
            this.mEditPasteMenuItem,
            this.mEditDeleteMenuItem,
            this.mEditRemoveMenuItem,
            this.mEditDuplicateMenuItem,
            this.mEditRenameMenuItem,
            theEditMenuToolStripSeparator2,
            this.mEditSelectAllMenuItem,
            theEditMenuToolStripSeparator3,
            this.mEditCreateRouteMenuItem,
            theEditMenuToolStripSeparator4,
            this.mEditSendToMenuItem,
            this.mEditMoveToMenuItem,
            theEditMenuToolStripSeparator5,
            this.mEditAdvanceMenuItem,
            this.mEditTripPlannerAdvancedMenuItem,
            this.mEditGeotagMenuItem,
            theEditMenuToolStripSeparator6,
            this.mOptionsMenuItem});
            this.mEditMenu.Name = "mEditMenu";
            resources.ApplyResources(this.mEditMenu, "mEditMenu");
            this.mEditMenu.DropDownOpening += new System.EventHandler(HandleEditMenuOpening);
            // 
            // mEditOpenMenuItem
            // 
            this.mEditOpenMenuItem.Name = "mEditOpenMenuItem";
            resources.ApplyResources(this.mEditOpenMenuItem, "mEditOpenMenuItem");
            this.mEditOpenMenuItem.Click += new System.EventHandler(this.HandlePropertiesClicked);
            // 
            // mEditMenuToolStripSeperator5
            // 
            this.mEditMenuToolStripSeperator5.Name = "mEditMenuToolStripSeperator5";
            resources.ApplyResources(this.mEditMenuToolStripSeperator5, "mEditMenuToolStripSeperator5");
            // 
            // mEditUndoMenuItem
            // 
            this.mEditUndoMenuItem.Name = "mEditUndoMenuItem";
            resources.ApplyResources(this.mEditUndoMenuItem, "mEditUndoMenuItem");
            this.mEditUndoMenuItem.Click += new System.EventHandler(HandleEditUndoClicked);
            // 
            // mEditRedoMenuItem
            // 
            this.mEditRedoMenuItem.Name = "mEditRedoMenuItem";
            resources.ApplyResources(this.mEditRedoMenuItem, "mEditRedoMenuItem");
            this.mEditRedoMenuItem.Click += new System.EventHandler(HandleEditRedoClicked);
            // 
            // mEditCutMenuItem
            // 
            this.mEditCutMenuItem.Name = "mEditCutMenuItem";
            resources.ApplyResources(this.mEditCutMenuItem, "mEditCutMenuItem");
            this.mEditCutMenuItem.Click += new System.EventHandler(HandleEditCutClicked);
            // 
            // mEditCopyMenuItem
            // 
            this.mEditCopyMenuItem.Name = "mEditCopyMenuItem";
            resources.ApplyResources(this.mEditCopyMenuItem, "mEditCopyMenuItem");
            this.mEditCopyMenuItem.Click += new System.EventHandler(HandleEditCopyClicked);
            // 
            // mEditPasteMenuItem
            // 
            this.mEditPasteMenuItem.Name = "mEditPasteMenuItem";
            resources.ApplyResources(this.mEditPasteMenuItem, "mEditPasteMenuItem");
            this.mEditPasteMenuItem.Click += new System.EventHandler(HandleEditPasteClicked);
            // 
            // mEditDeleteMenuItem
            // 
            this.mEditDeleteMenuItem.Name = "mEditDeleteMenuItem";
            resources.ApplyResources(this.mEditDeleteMenuItem, "mEditDeleteMenuItem");
            this.mEditDeleteMenuItem.Click += new System.EventHandler(HandleEditDeleteClicked);
            // 
            // mEditRemoveMenuItem
            // 
            this.mEditRemoveMenuItem.Name = "mEditRemoveMenuItem";
            resources.ApplyResources(this.mEditRemoveMenuItem, "mEditRemoveMenuItem");
            this.mEditRemoveMenuItem.Click += new System.EventHandler(HandleEditRemoveClicked);
            // 
            // mEditDuplicateMenuItem
            // 
            this.mEditDuplicateMenuItem.Name = "mEditDuplicateMenuItem";
            resources.ApplyResources(this.mEditDuplicateMenuItem, "mEditDuplicateMenuItem");
            this.mEditDuplicateMenuItem.Click += new System.EventHandler(HandleEditDuplicateClicked);
            // 
            // mEditRenameMenuItem
            // 
            this.mEditRenameMenuItem.Name = "mEditRenameMenuItem";
            resources.ApplyResources(this.mEditRenameMenuItem, "mEditRenameMenuItem");
            this.mEditRenameMenuItem.Click += new System.EventHandler(HandleEditRenameClicked);
            // 
            // mEditSelectAllMenuItem
            // 
            this.mEditSelectAllMenuItem.Name = "mEditSelectAllMenuItem";
            resources.ApplyResources(this.mEditSelectAllMenuItem, "mEditSelectAllMenuItem");
            this.mEditSelectAllMenuItem.Click += new System.EventHandler(HandleEditSelectionAllClicked);
            // 
            // mEditCreateRouteMenuItem
            // 
            this.mEditCreateRouteMenuItem.Name = "mEditCreateRouteMenuItem";
            resources.ApplyResources(this.mEditCreateRouteMenuItem, "mEditCreateRouteMenuItem");
            this.mEditCreateRouteMenuItem.Click += new System.EventHandler(HandleEditCreateRouteClicked);
            // 
            // mEditSendToMenuItem
            // 
            this.mEditSendToMenuItem.Name = "mEditSendToMenuItem";
            resources.ApplyResources(this.mEditSendToMenuItem, "mEditSendToMenuItem");
            this.mEditSendToMenuItem.Click += new System.EventHandler(this.HandleSendToItemClicked);
            // 
            // mEditMoveToMenuItem
            // 
            this.mEditMoveToMenuItem.Name = "mEditMoveToMenuItem";
            resources.ApplyResources(this.mEditMoveToMenuItem, "mEditMoveToMenuItem");
            this.mEditMoveToMenuItem.Click += new System.EventHandler(this.HandleMoveToItemClicked);
            // 
            // mEditAdvanceMenuItem
            // 
            this.mEditAdvanceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEditJoinSelectedTrackMenuItem,
            this.mEditInvertSelectedTrackMenuItem,
            this.mEditFilterSelectedTrackMenuItem,
            this.mEditSetSelectedTrackToMapElevationMenuItem,
            theEditAdvancedMenuToolStripSeparator1,
            this.mEditJoinSelectedRouteMenuItem,
            this.mEditInvertRouteMenuItem,
            this.mEditOptimizeRouteMenuItem,
            this.mEditRecalculateMenuItem});
            this.mEditAdvanceMenuItem.Name = "mEditAdvanceMenuItem";
            resources.ApplyResources(this.mEditAdvanceMenuItem, "mEditAdvanceMenuItem");
            // 
            // mEditJoinSelectedTrackMenuItem
            // 
            this.mEditJoinSelectedTrackMenuItem.Name = "mEditJoinSelectedTrackMenuItem";
            resources.ApplyResources(this.mEditJoinSelectedTrackMenuItem, "mEditJoinSelectedTrackMenuItem");
            this.mEditJoinSelectedTrackMenuItem.Click += new System.EventHandler(this.HandleJoinTrackClicked);
            // 
            // mEditInvertSelectedTrackMenuItem
            // 
            this.mEditInvertSelectedTrackMenuItem.Name = "mEditInvertSelectedTrackMenuItem";
            resources.ApplyResources(this.mEditInvertSelectedTrackMenuItem, "mEditInvertSelectedTrackMenuItem");
            this.mEditInvertSelectedTrackMenuItem.Click += new System.EventHandler(this.HandleInvertTrackClicked);
            // 
            // mEditFilterSelectedTrackMenuItem
            // 
            this.mEditFilterSelectedTrackMenuItem.Name = "mEditFilterSelectedTrackMenuItem";
            resources.ApplyResources(this.mEditFilterSelectedTrackMenuItem, "mEditFilterSelectedTrackMenuItem");
            this.mEditFilterSelectedTrackMenuItem.Click += new System.EventHandler(this.HandleFilterSelectedTrackClicked);
            // 
            // mEditSetSelectedTrackToMapElevationMenuItem
            // 
            this.mEditSetSelectedTrackToMapElevationMenuItem.Name = "mEditSetSelectedTrackToMapElevationMenuItem";
            resources.ApplyResources(this.mEditSetSelectedTrackToMapElevationMenuItem, "mEditSetSelectedTrackToMapElevationMenuItem");
            this.mEditSetSelectedTrackToMapElevationMenuItem.Click += new System.EventHandler(this.HandleSetSelectedTrackToMapElevationClicked);
            // 
            // mEditJoinSelectedRouteMenuItem
            // 
            this.mEditJoinSelectedRouteMenuItem.Name = "mEditJoinSelectedRouteMenuItem";
            resources.ApplyResources(this.mEditJoinSelectedRouteMenuItem, "mEditJoinSelectedRouteMenuItem");
            this.mEditJoinSelectedRouteMenuItem.Click += new System.EventHandler(this.HandleJoinRouteClicked);
            // 
            // mEditInvertRouteMenuItem
            // 
            this.mEditInvertRouteMenuItem.Name = "mEditInvertRouteMenuItem";
            resources.ApplyResources(this.mEditInvertRouteMenuItem, "mEditInvertRouteMenuItem");
            this.mEditInvertRouteMenuItem.Click += new System.EventHandler(this.HandleInvertRouteClicked);
            // 
            // mEditOptimizeRouteMenuItem
            // 
            this.mEditOptimizeRouteMenuItem.Name = "mEditOptimizeRouteMenuItem";
            resources.ApplyResources(this.mEditOptimizeRouteMenuItem, "mEditOptimizeRouteMenuItem");
            this.mEditOptimizeRouteMenuItem.Click += new System.EventHandler(this.HandleOptimizeRouteClicked);
            // 
            // mEditRecalculateMenuItem
            // 
            this.mEditRecalculateMenuItem.Name = "mEditRecalculateMenuItem";
            resources.ApplyResources(this.mEditRecalculateMenuItem, "mEditRecalculateMenuItem");
            this.mEditRecalculateMenuItem.Click += new System.EventHandler(this.HandleRecalculateRouteClicked);
            // 
            // mEditTripPlannerAdvancedMenuItem
            // 
            this.mEditTripPlannerAdvancedMenuItem.Name = "mEditTripPlannerAdvancedMenuItem";
            resources.ApplyResources(this.mEditTripPlannerAdvancedMenuItem, "mEditTripPlannerAdvancedMenuItem");
            this.mEditTripPlannerAdvancedMenuItem.Click += new System.EventHandler(this.HandleEditTripPlannerAdvanceClicked);
            // 
            // mEditGeotagMenuItem
            // 
            this.mEditGeotagMenuItem.Name = "mEditGeotagMenuItem";
            resources.ApplyResources(this.mEditGeotagMenuItem, "mEditGeotagMenuItem");
            this.mEditGeotagMenuItem.Click += new System.EventHandler(this.HandleGeoTagClicked);
            // 
            // theEditMenuToolStripSeparator6
            // 
            theEditMenuToolStripSeparator6.Name = "theEditMenuToolStripSeparator6";
            resources.ApplyResources(theEditMenuToolStripSeparator6, "theEditMenuToolStripSeparator6");
            // 
            // mOptionsMenuItem
            // 
            this.mOptionsMenuItem.Name = "mOptionsMenuItem";
            resources.ApplyResources(this.mOptionsMenuItem, "mOptionsMenuItem");
            this.mOptionsMenuItem.Click += new System.EventHandler(this.HandleOptionsClicked);
            // 
            // mDeviceMenu
            // 
            this.mDeviceMenu.Name = "mDeviceMenu";
            resources.ApplyResources(this.mDeviceMenu, "mDeviceMenu");
            // 
            // mFindMenu
            // 
            this.mFindMenu.Name = "mFindMenu";
            resources.ApplyResources(this.mFindMenu, "mFindMenu");
            // 
            // mViewMenu
            // 
            this.mViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBasemapOnlyMenuItem,
            theViewSeparator3,
            this.mAlignNorthMenuItem,
            theViewSeparator4,
            this.mDataListFilterItem,
            this.mSortByMenuItem,
            theViewSeparator5,
            this.mSwapMapDataViewMenuItem,
            this.mFullScreenMenuItem,
            this.mMapViewsMenuItem,
            this.mOnScreenControlMenuItem,
            theViewSeparator1,
            this.mViewToolbarMenuItem,
            theViewSeparator2,
            this.mShowOnMap,
            this.mGoogleEarthMenuItem});
            this.mViewMenu.Name = "mViewMenu";
            resources.ApplyResources(this.mViewMenu, "mViewMenu");
            this.mViewMenu.DropDownOpening += new System.EventHandler(this.HandleViewMenuOpening);
            // 
            // mBasemapOnlyMenuItem
            // 
            this.mBasemapOnlyMenuItem.Name = "mBasemapOnlyMenuItem";
            resources.ApplyResources(this.mBasemapOnlyMenuItem, "mBasemapOnlyMenuItem");
            this.mBasemapOnlyMenuItem.Click += new System.EventHandler(this.HandleBasemapOnlyClicked);
            // 
            // mAlignNorthMenuItem
            // 
            this.mAlignNorthMenuItem.Name = "mAlignNorthMenuItem";
            resources.ApplyResources(this.mAlignNorthMenuItem, "mAlignNorthMenuItem");
            this.mAlignNorthMenuItem.Click += new System.EventHandler(this.HandleAlignNorthClicked);
            // 
            // mDataListFilterItem
            // 
            this.mDataListFilterItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAllDataFilterItem,
            this.mWaypointsFilterItem,
            this.mRoutesFilterItem,
            this.mTracksFilterItem,
            this.mBEFilterItem,
            this.mCMFilterItem,
            this.mGeocachesFilterItem,
            this.mPhotosFilterItem});
            this.mDataListFilterItem.Name = "mDataListFilterItem";
            resources.ApplyResources(this.mDataListFilterItem, "mDataListFilterItem");
            this.mDataListFilterItem.DropDownOpening += new System.EventHandler(this.HandleDataListFilterOpening);
            // 
            // mAllDataFilterItem
            // 
            this.mAllDataFilterItem.Name = "mAllDataFilterItem";
            this.mAllDataFilterItem.Tag = DataFilterType_t.eAll;
            resources.ApplyResources(this.mAllDataFilterItem, "mAllDataFilterItem");
            this.mAllDataFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mWaypointsFilterItem
            // 
            this.mWaypointsFilterItem.Name = "mWaypointsFilterItem";
            this.mWaypointsFilterItem.Tag = DataFilterType_t.eWaypoint;
            resources.ApplyResources(this.mWaypointsFilterItem, "mWaypointsFilterItem");
            this.mWaypointsFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mRoutesFilterItem
            // 
            this.mRoutesFilterItem.Name = "mRoutesFilterItem";
            this.mRoutesFilterItem.Tag = DataFilterType_t.eRoute;
            resources.ApplyResources(this.mRoutesFilterItem, "mRoutesFilterItem");
            this.mRoutesFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mTracksFilterItem
            // 
            this.mTracksFilterItem.Name = "mTracksFilterItem";
            this.mTracksFilterItem.Tag = DataFilterType_t.eTrack;
            resources.ApplyResources(this.mTracksFilterItem, "mTracksFilterItem");
            this.mTracksFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mBEFilterItem
            // 
            this.mBEFilterItem.Name = "mBEFilterItem";
            this.mBEFilterItem.Tag = DataFilterType_t.eJovl;
            resources.ApplyResources(this.mBEFilterItem, "mBEFilterItem");
            this.mBEFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mCMFilterItem
            // 
            this.mCMFilterItem.Name = "mCMFilterItem";
            this.mCMFilterItem.Tag = DataFilterType_t.eKovl;
            resources.ApplyResources(this.mCMFilterItem, "mCMFilterItem");
            this.mCMFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mGeocachesFilterItem
            // 
            this.mGeocachesFilterItem.Name = "mGeocachesFilterItem";
            this.mGeocachesFilterItem.Tag = DataFilterType_t.eGeoCache;
            resources.ApplyResources(this.mGeocachesFilterItem, "mGeocachesFilterItem");
            this.mGeocachesFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mPhotosFilterItem
            // 
            this.mPhotosFilterItem.Name = "mPhotosFilterItem";
            this.mPhotosFilterItem.Tag = DataFilterType_t.eGeotaggedPhoto;
            resources.ApplyResources(this.mPhotosFilterItem, "mPhotosFilterItem");
            this.mPhotosFilterItem.Click += new System.EventHandler(this.HandleFilterClicked);
            // 
            // mSortByMenuItem
            // 
            this.mSortByMenuItem.Name = "mSortByMenuItem";
            resources.ApplyResources(this.mSortByMenuItem, "mSortByMenuItem");
            this.mSortByMenuItem.DropDownOpening += new System.EventHandler(this.HandleSortByOpening);
            // 
            // mSwapMapDataViewMenuItem
            // 
            this.mSwapMapDataViewMenuItem.Name = "mSwapMapDataViewMenuItem";
            resources.ApplyResources(this.mSwapMapDataViewMenuItem, "mSwapMapDataViewMenuItem");
            this.mSwapMapDataViewMenuItem.Click += new System.EventHandler(HandleSwapMapDataViewClicked);
            // 
            // mFullScreenMenuItem
            // 
            this.mFullScreenMenuItem.Name = "mFullScreenMenuItem";
            resources.ApplyResources(this.mFullScreenMenuItem, "mFullScreenMenuItem");
            this.mFullScreenMenuItem.Click += new System.EventHandler(this.HandleFullScreenClicked);
            // 
            // mMapViewsMenuItem
            // 
            this.mMapViewsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMiniMapViewMenuItem,
            theMapViewsMenuToolStripSeparator,
            this.m2DMapViewMenuItem,
            this.m3DMapViewMenuItem,
            this.mBothMapViewMenuItem});
            this.mMapViewsMenuItem.Name = "mMapViewsMenuItem";
            resources.ApplyResources(this.mMapViewsMenuItem, "mMapViewsMenuItem");
            // 
            // mMiniMapViewMenuItem
            // 
            this.mMiniMapViewMenuItem.Checked = true;
            this.mMiniMapViewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMiniMapViewMenuItem.Name = "mMiniMapViewMenuItem";
            resources.ApplyResources(this.mMiniMapViewMenuItem, "mMiniMapViewMenuItem");
            this.mMiniMapViewMenuItem.Click += new System.EventHandler(this.HandleMiniMapViewMenuItemClick);
            // 
            // m2DMapViewMenuItem
            // 
            this.m2DMapViewMenuItem.Name = "m2DMapViewMenuItem";
            resources.ApplyResources(this.m2DMapViewMenuItem, "m2DMapViewMenuItem");
            this.m2DMapViewMenuItem.Click += new System.EventHandler(Handle2DMapViewMenuItemClick);
            // 
            // m3DMapViewMenuItem
            // 
            this.m3DMapViewMenuItem.Name = "m3DMapViewMenuItem";
            resources.ApplyResources(this.m3DMapViewMenuItem, "m3DMapViewMenuItem");
            this.m3DMapViewMenuItem.Click += new System.EventHandler(Handle3DMapViewMenuItemClick);
            // 
            // mBothMapViewMenuItem
            // 
            this.mBothMapViewMenuItem.Checked = true;
            this.mBothMapViewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mBothMapViewMenuItem.Name = "mBothMapViewMenuItem";
            resources.ApplyResources(this.mBothMapViewMenuItem, "mBothMapViewMenuItem");
            this.mBothMapViewMenuItem.Click += new System.EventHandler(HandleBothMapViewMenuItemClick);
            // 
            // mOnScreenControlMenuItem
            // 
            this.mOnScreenControlMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mOnScreenOnMenutItem,
            this.mOnScreenOffMenutItem,
            this.mOnScreenAutoMenutItem});
            this.mOnScreenControlMenuItem.Name = "mOnScreenControlMenuItem";
            resources.ApplyResources(this.mOnScreenControlMenuItem, "mOnScreenControlMenuItem");
            // 
            // mOnScreenOnMenutItem
            // 
            this.mOnScreenOnMenutItem.Checked = true;
            this.mOnScreenOnMenutItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mOnScreenOnMenutItem.Name = "mOnScreenOnMenutItem";
            resources.ApplyResources(this.mOnScreenOnMenutItem, "mOnScreenOnMenutItem");
            this.mOnScreenOnMenutItem.Click += new System.EventHandler(HandleOnScreenOnMenuItemClick);
            // 
            // mOnScreenOffMenutItem
            // 
            this.mOnScreenOffMenutItem.Checked = true;
            this.mOnScreenOffMenutItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mOnScreenOffMenutItem.Name = "mOnScreenOffMenutItem";
            resources.ApplyResources(this.mOnScreenOffMenutItem, "mOnScreenOffMenutItem");
            this.mOnScreenOffMenutItem.Click += new System.EventHandler(HandleOnScreenOffMenuItemClick);
            // 
            // mOnScreenAutoMenutItem
            // 
            this.mOnScreenAutoMenutItem.Checked = true;
            this.mOnScreenAutoMenutItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mOnScreenAutoMenutItem.Name = "mOnScreenAutoMenutItem";
            resources.ApplyResources(this.mOnScreenAutoMenutItem, "mOnScreenAutoMenutItem");
            this.mOnScreenAutoMenutItem.Click += new System.EventHandler(HandleOnScreenAutoMenuItemClick);
            // 
            // mViewToolbarMenuItem
            // 
            this.mViewToolbarMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mActivityProfilesMenuItem,
            this.mDetailLevelMenuItem,
            this.mDeviceTransferMenuItem,
            this.mDrawingMenuItem,
            this.mEditFeaturesMenuItem,
            this.mEditMenuItem,
            this.mPlaybackMenuItem,
            this.mPlaybackInfoMenuItem,
            this.mMapSelectionMenuItem,
            this.mMapToolsMenuItem,
            this.mViewMenuItem,
            this.mTaskLauncherMenuItem,
            this.mAreaAvoidancesMenuItem,
            this.mViewToolbarSeparator,
            this.mShowPointerToolMenuItem,
            this.mShowActivityProfilesNameMenuItem});
            this.mViewToolbarMenuItem.Name = "mViewToolbarMenuItem";
            resources.ApplyResources(this.mViewToolbarMenuItem, "mViewToolbarMenuItem");
            this.mViewToolbarMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mActivityProfilesMenuItem
            // 
            this.mActivityProfilesMenuItem.Checked = true;
            this.mActivityProfilesMenuItem.CheckOnClick = true;
            this.mActivityProfilesMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mActivityProfilesMenuItem.Name = "mActivityProfilesMenuItem";
            this.mActivityProfilesMenuItem.Tag = this.mActivityProfilesToolStrip;
            resources.ApplyResources(this.mActivityProfilesMenuItem, "mActivityProfilesMenuItem");
            this.mActivityProfilesMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mDetailLevelMenuItem
            // 
            this.mDetailLevelMenuItem.Checked = true;
            this.mDetailLevelMenuItem.CheckOnClick = true;
            this.mDetailLevelMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDetailLevelMenuItem.Name = "mDetailLevelMenuItem";
            this.mDetailLevelMenuItem.Tag = this.mDetailLevelToolStrip;
            resources.ApplyResources(this.mDetailLevelMenuItem, "mDetailLevelMenuItem");
            this.mDetailLevelMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mDeviceTransferMenuItem
            // 
            this.mDeviceTransferMenuItem.Checked = true;
            this.mDeviceTransferMenuItem.CheckOnClick = true;
            this.mDeviceTransferMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDeviceTransferMenuItem.Name = "mDeviceTransferMenuItem";
            this.mDeviceTransferMenuItem.Tag = this.mDeviceTransferToolStrip;
            resources.ApplyResources(this.mDeviceTransferMenuItem, "mDeviceTransferMenuItem");
            this.mDeviceTransferMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mDrawingMenuItem
            // 
            this.mDrawingMenuItem.Checked = true;
            this.mDrawingMenuItem.CheckOnClick = true;
            this.mDrawingMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mDrawingMenuItem.Name = "mDrawingMenuItem";
            this.mDrawingMenuItem.Tag = this.mDrawingToolStrip;
            resources.ApplyResources(this.mDrawingMenuItem, "mDrawingMenuItem");
            this.mDrawingMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mEditFeaturesMenuItem
            // 
            this.mEditFeaturesMenuItem.Checked = true;
            this.mEditFeaturesMenuItem.CheckOnClick = true;
            this.mEditFeaturesMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mEditFeaturesMenuItem.Name = "mEditFeaturesMenuItem";
            this.mEditFeaturesMenuItem.Tag = this.mEditFeaturesToolStrip;
            resources.ApplyResources(this.mEditFeaturesMenuItem, "mEditFeaturesMenuItem");
            this.mEditFeaturesMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mEditMenuItem
            // 
            this.mEditMenuItem.Checked = true;
            this.mEditMenuItem.CheckOnClick = true;
            this.mEditMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mEditMenuItem.Name = "mEditMenuItem";
            this.mEditMenuItem.Tag = this.mEditToolStrip;
            resources.ApplyResources(this.mEditMenuItem, "mEditMenuItem");
            this.mEditMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mPlaybackMenuItem
            // 
            this.mPlaybackMenuItem.CheckOnClick = true;
            this.mPlaybackMenuItem.Name = "mPlaybackMenuItem";
            this.mPlaybackMenuItem.Tag = this.mAnimatorToolStrip;
            resources.ApplyResources(this.mPlaybackMenuItem, "mPlaybackMenuItem");
            this.mPlaybackMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mPlaybackInfoMenuItem
            // 
            this.mPlaybackInfoMenuItem.CheckOnClick = true;
            this.mPlaybackInfoMenuItem.Name = "mPlaybackInfoMenuItem";
            this.mPlaybackInfoMenuItem.Tag = this.mAnimatorStatsToolStrip;
            resources.ApplyResources(this.mPlaybackInfoMenuItem, "mPlaybackInfoMenuItem");
            this.mPlaybackInfoMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mMapSelectionMenuItem
            // 
            this.mMapSelectionMenuItem.Checked = true;
            this.mMapSelectionMenuItem.CheckOnClick = true;
            this.mMapSelectionMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMapSelectionMenuItem.Name = "mMapSelectionMenuItem";
            this.mMapSelectionMenuItem.Tag = this.mMapSelectionToolStrip;
            resources.ApplyResources(this.mMapSelectionMenuItem, "mMapSelectionMenuItem");
            this.mMapSelectionMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mMapToolsMenuItem
            // 
            this.mMapToolsMenuItem.Checked = true;
            this.mMapToolsMenuItem.CheckOnClick = true;
            this.mMapToolsMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mMapToolsMenuItem.Name = "mMapToolsMenuItem";
            this.mMapToolsMenuItem.Tag = this.mMapToolsToolStrip;
            resources.ApplyResources(this.mMapToolsMenuItem, "mMapToolsMenuItem");
            this.mMapToolsMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mViewMenuItem
            // 
            this.mViewMenuItem.Checked = true;
            this.mViewMenuItem.CheckOnClick = true;
            this.mViewMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mViewMenuItem.Name = "mViewMenuItem";
            this.mViewMenuItem.Tag = this.mViewToolStrip;
            resources.ApplyResources(this.mViewMenuItem, "mViewMenuItem");
            this.mViewMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mTaskLauncherMenuItem
            // 
            this.mTaskLauncherMenuItem.CheckOnClick = true;
            this.mTaskLauncherMenuItem.Name = "mTaskLauncherMenuItem";
            this.mTaskLauncherMenuItem.Tag = this.mTaskLauncherToolStrip;
            resources.ApplyResources(this.mTaskLauncherMenuItem, "mTaskLauncherMenuItem");
            this.mTaskLauncherMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mAreaAvoidancesMenuItem
            // 
            this.mAreaAvoidancesMenuItem.CheckOnClick = true;
            this.mAreaAvoidancesMenuItem.Name = "mAreaAvoidancesMenuItem";
            resources.ApplyResources(this.mAreaAvoidancesMenuItem, "mAreaAvoidancesMenuItem");
            this.mAreaAvoidancesMenuItem.Click += new System.EventHandler(this.HandleAreaAvoidancesMenuItemClicked);
            // 
            // mViewToolbarSeparator
            // 
            this.mViewToolbarSeparator.Name = "mViewToolbarSeparator";
            resources.ApplyResources(this.mViewToolbarSeparator, "mViewToolbarSeparator");
            // 
            // mShowPointerToolMenuItem
            // 
            this.mShowPointerToolMenuItem.Checked = true;
            this.mShowPointerToolMenuItem.CheckOnClick = true;
            this.mShowPointerToolMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mShowPointerToolMenuItem.Name = "mShowPointerToolMenuItem";
            this.mShowPointerToolMenuItem.Tag = this.mMapToolsToolStrip.PointerToolButton;
            resources.ApplyResources(this.mShowPointerToolMenuItem, "mShowPointerToolMenuItem");
            this.mShowPointerToolMenuItem.Click += new System.EventHandler(HandleToolbarSelectionClick);
            // 
            // mShowActivityProfilesNameMenuItem
            // 
            this.mShowActivityProfilesNameMenuItem.Name = "mShowActivityProfilesNameMenuItem";
            resources.ApplyResources(this.mShowActivityProfilesNameMenuItem, "mShowActivityProfilesNameMenuItem");
            this.mShowActivityProfilesNameMenuItem.Click += new System.EventHandler(this.HandleShowActivityProfilesNameClick);
            // 
            // mShowOnMap
            // 
            this.mShowOnMap.Name = "mShowOnMap";
            resources.ApplyResources(this.mShowOnMap, "mShowOnMap");
            this.mShowOnMap.Click += new System.EventHandler(this.HandleEditShowOnMapClicked);
            // 
            // mGoogleEarthMenuItem
            // 
            this.mGoogleEarthMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mViewSelectionInGoogleEarthMenuItem,
            this.mViewLibraryInGoogleEarthMenuItem,
            theViewCenterOfScreenInGoogleEarthMenuItem});
            this.mGoogleEarthMenuItem.Name = "mGoogleEarthMenuItem";
            resources.ApplyResources(this.mGoogleEarthMenuItem, "mGoogleEarthMenuItem");
            // 
            // mViewSelectionInGoogleEarthMenuItem
            // 
            this.mViewSelectionInGoogleEarthMenuItem.Name = "mViewSelectionInGoogleEarthMenuItem";
            resources.ApplyResources(this.mViewSelectionInGoogleEarthMenuItem, "mViewSelectionInGoogleEarthMenuItem");
            // 
            // mViewLibraryInGoogleEarthMenuItem
            // 
            this.mViewLibraryInGoogleEarthMenuItem.Name = "mViewLibraryInGoogleEarthMenuItem";
            resources.ApplyResources(this.mViewLibraryInGoogleEarthMenuItem, "mViewLibraryInGoogleEarthMenuItem");
            // 
            // mToolsMenu
            // 
            this.mToolsMenu.Name = "mToolsMenu";
            resources.ApplyResources(this.mToolsMenu, "mToolsMenu");
            // 
            // mMapsMenu
            // 
            this.mMapsMenu.Name = "mMapsMenu";
            resources.ApplyResources(this.mMapsMenu, "mMapsMenu");
            // 
            // mTripPlannerMenu
            // 
            this.mTripPlannerMenu.Name = "mTripPlannerMenu";
            resources.ApplyResources(this.mTripPlannerMenu, "mTripPlannerMenu");
            // 
            // mAdventuresMenu
            // 
            this.mAdventuresMenu.Name = "mAdventuresMenu";
            resources.ApplyResources(this.mAdventuresMenu, "mAdventuresMenu");
            // 
            // mBirdsEyeMenu
            // 
            this.mBirdsEyeMenu.Name = "mBirdsEyeMenu";
            resources.ApplyResources(this.mBirdsEyeMenu, "mBirdsEyeMenu");
            // 
            // mHelpMenu
            // 
            this.mHelpMenu.Name = "mHelpMenu";
            resources.ApplyResources(this.mHelpMenu, "mHelpMenu");
            // 
            // mOuterLayoutPanel
            // 
            resources.ApplyResources(this.mOuterLayoutPanel, "mOuterLayoutPanel");
            this.mOuterLayoutPanel.Controls.Add(theMenustripTableLayoutPanel, 0, 0);
            this.mOuterLayoutPanel.Controls.Add(this.mToolStripContainer, 0, 1);
            this.mOuterLayoutPanel.Name = "mOuterLayoutPanel";
            // 
            // mAutoSaveTimer
            // 
            this.mAutoSaveTimer.Interval = 120000;
            this.mAutoSaveTimer.Tick += new System.EventHandler(HandleAutoSaveTimer);
            // 
            // mStartupPromptTimer
            // 
            this.mStartupPromptTimer.Interval = 1000;
            this.mStartupPromptTimer.Tick += new System.EventHandler(HandleStartupPromptTimer);
            // 
            // mMenuImages
            // 
            this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
            this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mMenuImages.Images.SetKeyName(0, "Import.png");
            this.mMenuImages.Images.SetKeyName(1, "Print.png");
            this.mMenuImages.Images.SetKeyName(2, "PrintPreview.png");
            this.mMenuImages.Images.SetKeyName(3, "Undo.png");
            this.mMenuImages.Images.SetKeyName(4, "Redo.png");
            this.mMenuImages.Images.SetKeyName(5, "CutItem.png");
            this.mMenuImages.Images.SetKeyName(6, "CopyItem.png");
            this.mMenuImages.Images.SetKeyName(7, "PasteItem.png");
            this.mMenuImages.Images.SetKeyName(8, "DeleteItem.png");
            this.mMenuImages.Images.SetKeyName(9, "DeleteList.png");
            this.mMenuImages.Images.SetKeyName(10, "NewList.png");
            this.mMenuImages.Images.SetKeyName(11, "GoogleEarth.png");
            this.mMenuImages.Images.SetKeyName(12, "Options.png");
            this.mMenuImages.Images.SetKeyName(13, "Export.png");
            this.mMenuImages.Images.SetKeyName(14, "Find.png");
            this.mMenuImages.Images.SetKeyName(15, "RenameFolder.png");
            this.mMenuImages.Images.SetKeyName(16, "2DView.png");
            this.mMenuImages.Images.SetKeyName(17, "3DView.png");
            this.mMenuImages.Images.SetKeyName(18, "2D_3DView.png");
            this.mMenuImages.Images.SetKeyName(19, "OverviewMap.png");
            this.mMenuImages.Images.SetKeyName(20, "AddFolder.png");
            this.mMenuImages.Images.SetKeyName(21, "DeleteFolder.png");
            this.mMenuImages.Images.SetKeyName(22, "ShowOnMap.png");
            this.mMenuImages.Images.SetKeyName(23, "PropertiesItem.png");
            this.mMenuImages.Images.SetKeyName(24, "GeoTagPhoto.png");
            this.mMenuImages.Images.SetKeyName(25, "Swap.png");
            this.mMenuImages.Images.SetKeyName(26, "FullScreen.png");
            this.mMenuImages.Images.SetKeyName(27, "SortBy.png");
            this.mMenuImages.Images.SetKeyName(28, "DuplicateList.png");
            this.mMenuImages.Images.SetKeyName(29, "Adventure.png");
            this.mMenuImages.Images.SetKeyName(30, "NavigationView.png");
            this.mMenuImages.Images.SetKeyName(31, "FishView.png");
            this.mMenuImages.Images.SetKeyName(32, "Navigation_FishView.png");
            this.mMenuImages.Images.SetKeyName(33, "TideTime.png");
            this.mMenuImages.Images.SetKeyName(34, "SunImage.png");
            this.mMenuImages.Images.SetKeyName(35, "NewAdmFile.png");
            // 
            // mAutoSaveTimerWorker
            // 
            this.mAutoSaveTimerWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HandleAutoSave);
            this.mAutoSaveTimerWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleAutoSaveComplete);
            // 
            // mBackupCleanupWorker
            // 
            this.mBackupCleanupWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HandleBackupCleanup);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.mOuterLayoutPanel);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mMainMenuStrip;
            this.Name = "MainForm_t";
            this.mToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.mToolStripContainer.BottomToolStripPanel.PerformLayout();
            this.mToolStripContainer.ContentPanel.ResumeLayout(false);
            this.mToolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.mToolStripContainer.TopToolStripPanel.PerformLayout();
            this.mToolStripContainer.ResumeLayout(false);
            this.mToolStripContainer.PerformLayout();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mFolderMapSplitter.Panel1.ResumeLayout(false);
            this.mFolderMapSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFolderMapSplitter)).EndInit();
            this.mFolderMapSplitter.ResumeLayout(false);
            this.mFolderSplitter.Panel1.ResumeLayout(false);
            this.mFolderSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mFolderSplitter)).EndInit();
            this.mFolderSplitter.ResumeLayout(false);
            this.mFolderFilterLayout.ResumeLayout(false);
            this.mFolderFilterLayout.PerformLayout();
            this.mFolderDataControl.ResumeLayout(false);
            this.mFilterToggleToolStrip.ResumeLayout(false);
            this.mFilterToggleToolStrip.PerformLayout();
            this.mContentFindSplitter.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mContentFindSplitter)).EndInit();
            this.mContentFindSplitter.ResumeLayout(false);
            this.mMapViewSplitter.Panel1.ResumeLayout(false);
            this.mMapViewSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mMapViewSplitter)).EndInit();
            this.mMapViewSplitter.ResumeLayout(false);
            this.mToolStripContainerContextMenu.ResumeLayout(false);
            this.mAreaAvoidancesToolStrip.ResumeLayout(false);
            this.mAreaAvoidancesToolStrip.PerformLayout();
            this.mTaskLauncherToolStrip.ResumeLayout(false);
            this.mTaskLauncherToolStrip.PerformLayout();
            this.mViewToolStrip.ResumeLayout(false);
            this.mViewToolStrip.PerformLayout();
            this.mMapSelectionToolStrip.ResumeLayout(false);
            this.mMapSelectionToolStrip.PerformLayout();
            this.mEditToolStrip.ResumeLayout(false);
            this.mEditToolStrip.PerformLayout();
            theMenustripTableLayoutPanel.ResumeLayout(false);
            theMenustripTableLayoutPanel.PerformLayout();
            theFindMenuStrip.ResumeLayout(false);
            theFindMenuStrip.PerformLayout();
            this.mMainMenuStrip.ResumeLayout(false);
            this.mMainMenuStrip.PerformLayout();
            this.mOuterLayoutPanel.ResumeLayout(false);
            this.mOuterLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private void ApplyDefaultLayout(ToolStripPanel aPanel)
        {
            // The content panel's layout is held while the strips are rejoined.
            mToolStripContainer.ContentPanel.SuspendLayout();

            // Clears the panel and rejoins all 13 toolbars: nine in row 0, detail level and map
            // selection in row 1, the animator in row 2 and the animator stats in row 3.
            aPanel.Controls.Clear();
            aPanel.Join(mAreaAvoidancesToolStrip, 0);
            aPanel.Join(mTaskLauncherToolStrip, 0);
            aPanel.Join(mActivityProfilesToolStrip, 0);
            aPanel.Join(mViewToolStrip, 0);
            aPanel.Join(mEditToolStrip, 0);
            aPanel.Join(mDrawingToolStrip, 0);
            aPanel.Join(mEditFeaturesToolStrip, 0);
            aPanel.Join(mMapToolsToolStrip, 0);
            aPanel.Join(mDeviceTransferToolStrip, 0);
            aPanel.Join(mDetailLevelToolStrip, 1);
            aPanel.Join(mMapSelectionToolStrip, 1);
            aPanel.Join(mAnimatorToolStrip, 2);
            aPanel.Join(mAnimatorStatsToolStrip, 3);

            mToolStripContainer.ContentPanel.ResumeLayout(false);
        }

        private void ConfigureMapViewPanels(bool aView2d, bool aView3d)
        {
            // A shorthand for an automatic, non-manual request; with m3dViewManualOnly set, such a
            // call cannot show the 3D view.
            ConfigureMapViewPanels(aView2d, aView3d, false);
        }

        private void ConfigureMapViewPanels(bool aView2d, bool aView3d, bool aIsManual)
        {
            if (aView3d && m3dViewManualOnly)
            {
                // With m3dViewManualOnly set, an automatic call drops 3D. For example, (false,
                // true, false) becomes a request for neither view and then falls back to 2D below.
                aView3d = aView3d && aIsManual;
            }

            var resultView2d = aView2d;
            var resultView3d = aView3d;
            var viewingBoth = false;

            if (mMapView3d == null)
            {
                // Without a 3D view only 2D can show, whatever was asked for.
                resultView2d = true;
                resultView3d = false;
            }
            else
            {
                if (aView2d)
                {
                    if (aView3d)
                    {
                        viewingBoth = true;
                        m2DMapViewMenuItem.Checked = false;
                        m3DMapViewMenuItem.Checked = false;
                        mBothMapViewMenuItem.Checked = true;
                        // A splitter distance beyond the splitter's width would leave no room for
                        // the 3D pane, so it is reset to half. A 900-pixel splitter gets 450.
                        if (mMapViewSplitter.SplitterDistance > mMapViewSplitter.Width)
                        {
                            mMapViewSplitter.SplitterDistance = mMapViewSplitter.Width / 2;
                        }
                    }
                }
                else if (!aView3d)
                {
                    // Asking for neither view falls back to 2D, so at least one view always shows.
                    resultView2d = true;
                }
            }

            if (!viewingBoth)
            {
                // Outside the both-views case the menu checks follow the chosen panels directly
                // and the both item is cleared.
                m2DMapViewMenuItem.Checked = resultView2d;
                m3DMapViewMenuItem.Checked = resultView3d;
                mBothMapViewMenuItem.Checked = false;
            }

            // Layout is held while panels collapse and displays are switched, then done once by
            // PerformLayout.
            mMapViewSplitter.Panel1.SuspendLayout();
            mMapViewSplitter.Panel2.SuspendLayout();
            mMapViewSplitter.SuspendLayout();

            if (resultView2d)
            {
                if (resultView3d)
                {
                    AppLifeCycle.Analytics.RecordHeavyUsageData("2D_3D_view");

                    // Each shown view has its display enabled before its panel is expanded.
                    mMapView3d.EnableDisplay();
                    mMapViewSplitter.Panel2Collapsed = false;
                    mMapView2d.EnableDisplay();
                    mMapViewSplitter.Panel1Collapsed = false;
                }
                else
                {
                    AppLifeCycle.Analytics.RecordHeavyUsageData("2D_view");

                    mMapView2d.EnableDisplay();
                    mMapViewSplitter.Panel1Collapsed = false;
                    // The 3D view may be null here, when none exists.
                    mMapView3d?.DisableDisplay();
                    mMapViewSplitter.Panel2Collapsed = true;
                }
            }
            else if (resultView3d)
            {
                AppLifeCycle.Analytics.RecordHeavyUsageData("3D_view");

                mMapView3d.EnableDisplay();
                mMapViewSplitter.Panel2Collapsed = false;
                mMapViewSplitter.Panel1Collapsed = true;
                mMapView2d.DisableDisplay();
            }

            // Toolbar buttons copy the menu checks. The options then store both flags, set true
            // for both when the both-views button is checked.
            m2dViewToolbarButton.Checked = m2DMapViewMenuItem.Checked;
            m3dViewToolbarButton.Checked = m3DMapViewMenuItem.Checked;
            mBothViewsToolbarButton.Checked = mBothMapViewMenuItem.Checked;

            if (mBothViewsToolbarButton.Checked)
            {
                mOptions.Display2DMap = true;
                mOptions.Display3DMap = true;
            }
            else
            {
                mOptions.Display2DMap = m2DMapViewMenuItem.Checked;
                mOptions.Display3DMap = m3DMapViewMenuItem.Checked;
            }

            mMapViewSplitter.Panel1.ResumeLayout(false);
            mMapViewSplitter.Panel2.ResumeLayout(false);
            mMapViewSplitter.ResumeLayout(false);
            mMapViewSplitter.PerformLayout();

            // Focus goes to the 2D view whenever it shows, else to the 3D view.
            if (resultView2d)
            {
                mMapView2d.Focus();
            }
            else
            {
                mMapView3d.Focus();
            }
        }

        private void ConfigureMiniMap(bool aMiniMap)
        {
            // The menu item and toolbar button checks are set first, then the window is shown or
            // hidden to match.
            mMiniMapViewMenuItem.Checked = aMiniMap;
            mMiniMapToolbarButton.Checked = aMiniMap;

            if (aMiniMap)
            {
                ShowMiniMap();
            }
            else
            {
                HideMiniMap();
            }
        }

        private void Process(CommandLineInfo_t aCommandLineInfo)
        {
            // Only command-line file paths are used. They are imported into the AllData group
            // obtained from Module1.qvp(), and nothing is imported when the list is empty.
            if (aCommandLineInfo.InputFilePaths.Count > 0)
            {
                var array = aCommandLineInfo.InputFilePaths.ToArray();
                DisplayGroup_t allData = Module1.qvp().AllData;
                ImportFiles(array, allData);
            }
        }

        private void ShowCreateRouteDialog(bool aUseUserSettings)
        {
            // No second dialog opens while one is open, and none opens without a folder that can
            // take new data.
            if (mRouteDialog != null || !Module1.GetUserDataEditor().HasValidDataDestination())
            {
                return;
            }

            // With aUseUserSettings, the ShowRouteCreationDialog option can suppress the dialog.
            // The Edit menu's Create Route passes false and so ignores the option.
            if (!mOptions.ShowRouteCreationDialog && aUseUserSettings)
            {
                return;
            }

            mRouteDialog = new RouteDialog_t(this, aUseUserSettings);
            // The Closed subscription lets HandleRouteDialogClosed clear mRouteDialog, so a later
            // dialog can open.
            mRouteDialog.Closed += HandleRouteDialogClosed;
            mRouteDialog.Visible = true;
            mRouteDialog.Show();
            mRouteDialog.Activate();
            mRouteDialog.Owner = this;
        }

        private void HideMiniMap()
        {
            MiniMapWindow_t miniMap = mMiniMapWindow;
            if (miniMap != null)
            {
                // Bounds are saved before hiding, so ShowMiniMap reopens the window where it was.
                Rectangle bounds = miniMap.Bounds;
                mOptions.MiniMapWindowBounds = bounds;

                mMiniMapWindow.Hide();
                // Removes the FormClosing handler that ShowMiniMap adds on each show, keeping the
                // two paired.
                mMiniMapWindow.FormClosing -= HandleMiniMapWindowFormClosing;
                mMiniMapWindow.DisableDisplay();
            }
        }

        private void EnableViewToolStrip()
        {
            // The 2D and mini map buttons are always enabled. The 3D and both-views buttons copy
            // their menu items, which HandleMapViewsRequested enables only when a 3D view exists.
            m2dViewToolbarButton.Enabled = true;
            m3dViewToolbarButton.Enabled = m3DMapViewMenuItem.Enabled;
            mBothViewsToolbarButton.Enabled = mBothMapViewMenuItem.Enabled;
            mMiniMapToolbarButton.Enabled = true;
        }

        private void DisableViewToolStrip()
        {
            // Used in the data display mode, where the map views are collapsed.
            m2dViewToolbarButton.Enabled = false;
            m3dViewToolbarButton.Enabled = false;
            mBothViewsToolbarButton.Enabled = false;
            mMiniMapToolbarButton.Enabled = false;
        }

        private void SaveDisplayMode()
        {
            // The filter is saved in every mode. The sort order and column go to the map-view
            // slots in map mode, and to the data-view slots in data or map-with-filters mode. The
            // column is stored as the DataColumnType_t held in the column header's Tag.
            mOptions.UserDataFilter = mFolderDataList.DataCache.CurrentFilter;
            if (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMap)
            {
                mOptions.MapViewSortOrder = mFolderDataList.DataCache.SortOrder;
                mOptions.MapViewSortByColumn = (DataColumnType_t) mFolderDataList.DataCache.SortByColumn.Tag;
            }
            else if (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eData || Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMapWithFilters)
            {
                mOptions.DataViewSortOrder = mFolderDataList.DataCache.SortOrder;
                mOptions.DataViewSortByColumn = (DataColumnType_t) mFolderDataList.DataCache.SortByColumn.Tag;
            }
        }

        private void LockDataPanelOnLeft()
        {
            // UnlockDataPanelOnLeft later returns to mPreviousAppDisplayMode rather than to a
            // fixed mode.
            Module1.GetUserSettings().AppDisplayMode = AppDisplayMode_t.eMap;
            mLeftSplitterButton.Visible = false;
            mRightSplitterButton.Visible = false;
            mSwapMapDataViewMenuItem.Enabled = false;
            mSwapMapDataViewToolStripButton.Enabled = false;
        }

        private void UnlockDataPanelOnLeft()
        {
            Module1.GetUserSettings().AppDisplayMode = mPreviousAppDisplayMode;
            mSwapMapDataViewMenuItem.Enabled = true;
            mSwapMapDataViewToolStripButton.Enabled = true;
            // In map and map-with-filters mode the right splitter button shows; in data mode the
            // left one shows.
            if (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMap || Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMapWithFilters)
            {
                mLeftSplitterButton.Visible = false;
                mRightSplitterButton.Visible = true;
            }
            else
            {
                mLeftSplitterButton.Visible = true;
                mRightSplitterButton.Visible = false;
            }
        }

        private void InitializeLayout()
        {
            try
            {
                // Saved bounds are fitted to the current screens before use.
                Rectangle bounds = Module1.FitBoundsToScreens(mOptions.Bounds);
                Bounds = bounds;
                WindowState = mOptions.WindowState;
                UpdateEditToolbarState();
                List<de.ToolBarItem_t> list = new List<de.ToolBarItem_t>();

                // The default layout is laid down first. With a saved custom layout the panel is
                // cleared again, and only visible toolbars are joined back at their saved
                // positions below.
                ApplyDefaultLayout(mToolStripContainer.TopToolStripPanel);
                if (mOptions.LoadCustomToolbarState)
                {
                    mToolStripContainer.TopToolStripPanel.Controls.Clear();
                }

                Point areaAvoidancesToolStripLocation = mOptions.AreaAvoidancesToolStripLocation;
                // Each entry pairs a toolbar with its saved location and visibility. The 13
                // entries are sorted by ToolBarItem_t's own ordering before joining.
                list.Add(new de.ToolBarItem_t(mAreaAvoidancesToolStrip, areaAvoidancesToolStripLocation, mOptions.AreaAvoidancesToolStripVisible));

                Point taskLauncherToolStripLocation = mOptions.TaskLauncherToolStripLocation;
                list.Add(new de.ToolBarItem_t(mTaskLauncherToolStrip, taskLauncherToolStripLocation, mOptions.TaskLauncherToolStripVisible));

                Point viewToolStripLocation = mOptions.ViewToolStripLocation;
                list.Add(new de.ToolBarItem_t(mViewToolStrip, viewToolStripLocation, mOptions.ViewToolStripVisible));

                Point editToolStripLocation = mOptions.EditToolStripLocation;
                list.Add(new de.ToolBarItem_t(mEditToolStrip, editToolStripLocation, mOptions.EditToolStripVisible));

                Point drawingToolStripLocation = mOptions.DrawingToolStripLocation;
                list.Add(new de.ToolBarItem_t(mDrawingToolStrip, drawingToolStripLocation, mOptions.DrawingToolStripVisible));

                Point editFeaturesToolStripLocation = mOptions.EditFeaturesToolStripLocation;
                list.Add(new de.ToolBarItem_t(mEditFeaturesToolStrip, editFeaturesToolStripLocation, mOptions.EditFeaturesToolStripVisible));

                Point viewToolsToolStripLocation = mOptions.ViewToolsToolStripLocation;
                list.Add(new de.ToolBarItem_t(mMapToolsToolStrip, viewToolsToolStripLocation, mOptions.ViewToolsToolStripVisible));

                Point productSelectionToolStripLocation = mOptions.ProductSelectionToolStripLocation;
                list.Add(new de.ToolBarItem_t(mMapSelectionToolStrip, productSelectionToolStripLocation, mOptions.ProductSelectionToolStripVisible));

                Point activityProfilesToolStripLocation = mOptions.ActivityProfilesToolStripLocation;
                list.Add(new de.ToolBarItem_t(mActivityProfilesToolStrip, activityProfilesToolStripLocation, mOptions.ActivityProfilesToolStripVisible));

                Point deviceSendReceiveToolStripLocation = mOptions.DeviceSendReceiveToolStripLocation;
                list.Add(new de.ToolBarItem_t(mDeviceTransferToolStrip, deviceSendReceiveToolStripLocation, mOptions.DeviceSendReceiveToolStripVisible));

                Point detailLevelToolStripLocation = mOptions.DetailLevelToolStripLocation;
                list.Add(new de.ToolBarItem_t(mDetailLevelToolStrip, detailLevelToolStripLocation, mOptions.DetailLevelToolStripVisible));

                Point animatorToolStripLocation = mOptions.AnimatorToolStripLocation;
                list.Add(new de.ToolBarItem_t(mAnimatorToolStrip, animatorToolStripLocation, mOptions.AnimatorToolStripVisible));

                Point animatorStatsToolStripLocation = mOptions.AnimatorStatsToolStripLocation;
                list.Add(new de.ToolBarItem_t(mAnimatorStatsToolStrip, animatorStatsToolStripLocation, mOptions.AnimatorStatsToolStripVisible));

                list.Sort();
                mMapToolsToolStrip.PointerToolButton.Visible = mOptions.PointerToolVisible;
                mActivityProfilesToolStrip.NameVisibility(mOptions.ActivityProfilesToolStripNameVisible);
                foreach (de.ToolBarItem_t current in list)
                {
                    ToolStrip toolStrip = current.ToolStrip;
                    toolStrip.Visible = current.Visible;
                    // Without a custom layout the default placement stands and only visibility is
                    // applied.
                    if (current.Visible && mOptions.LoadCustomToolbarState)
                    {
                        Point position = current.Position;
                        mToolStripContainer.TopToolStripPanel.Join(toolStrip, position);
                    }
                }

                ToolStripManager.VisualStylesEnabled = true;
                // The left splitter distance comes from the map slot in the two map modes and from
                // the data slot in data mode.
                if (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMap || Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eMapWithFilters)
                {
                    mFolderMapSplitter.SplitterDistance = mOptions.FolderMapSplitterDistance;
                }
                else if (Module1.GetUserSettings().AppDisplayMode == AppDisplayMode_t.eData)
                {
                    mFolderMapSplitter.SplitterDistance = mOptions.DataViewSplitterDistance;
                }

                mFolderSplitter.SplitterDistance = mOptions.FolderSplitterDistance;
                mContentFindSplitter.SplitterDistance = mOptions.ContentFindSplitterDistance;
                // The find panel starts collapsed.
                mContentFindSplitter.Panel2Collapsed = true;
                mMapViewSplitter.SplitterDistance = mOptions.MapViewSplitterDistance;
            }
            catch (Exception)
            {
            }

            // Any failure above is swallowed and leaves the layout as far as it got. The display
            // mode is still applied by calling the change handler with the current mode as both
            // old and new, before subscribing it to later changes. The mini map then follows its
            // saved visibility.
            HandleAppDisplayModeChanged(Module1.GetUserSettings().AppDisplayMode, Module1.GetUserSettings().AppDisplayMode);
            Module1.GetUserSettings().AppDisplayModeChanged += HandleAppDisplayModeChanged;
            ConfigureMiniMap(mOptions.VisibleMiniMap);
        }

        private void DisplayAppStartupTaskUI()
        {
            if (mTaskUILauncher == null) return;
            // The UI is anchored at the task launcher button's top-left corner in screen
            // coordinates, with this window's handle passed along.
            Rectangle bounds = mTaskLauncherButton.Bounds;
            int y = bounds.Y;
            Rectangle bounds2 = mTaskLauncherButton.Bounds;
            Point location = new Point(bounds2.X, y);
            location = mTaskLauncherToolStrip.PointToScreen(location);
            var handle = Handle;
            mTaskUILauncher.ShowAppStartupTaskUI(handle, location);
        }

        private void DisplayWelcomeUI()
        {
            if (mTaskUILauncher != null)
            {
                // Anchored at the task launcher button in the same way as the startup task UI.
                Rectangle bounds = mTaskLauncherButton.Bounds;
                int y = bounds.Y;
                Rectangle bounds2 = mTaskLauncherButton.Bounds;
                Point location = new Point(bounds2.X, y);
                location = mTaskLauncherToolStrip.PointToScreen(location);
                var handle = Handle;
                mTaskUILauncher.ShowWelcomeUI(handle, location);
            }
        }

        /// <summary>
        /// The task dialog is skipped only when the option is off and the value read through GetCurrentActivityProfileId is
        /// non-zero.
        /// </summary>
        private unsafe bool ShouldDisplayTaskDialogAtStartup()
        {
            bool result;
            // The value is read directly through the pointer GetCurrentActivityProfileId returns.
            if (!mOptions.DisplayTaskDialogAtStartup && *Module1.GetCurrentActivityProfileId((win.ps*) Module1.GetActivityProfileStatus()) != 0)
            {
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        private void DisplayTaskSelectionUI()
        {
            if (mTaskUILauncher != null)
            {
                // Anchored at the task launcher button in the same way as the startup task UI.
                Rectangle bounds = mTaskLauncherButton.Bounds;
                int y = bounds.Y;
                Rectangle bounds2 = mTaskLauncherButton.Bounds;
                Point location = new Point(bounds2.X, y);
                location = mTaskLauncherToolStrip.PointToScreen(location);
                var handle = Handle;
                mTaskUILauncher.ShowTaskSelectionUI(handle, location);
            }
        }

        private void HandleApplicationIdle(object sender, EventArgs e)
        {
            // Runs whenever the application goes idle, keeping the edit buttons current. Restore
            // detaches it while it works.
            UpdateEditToolbarState();
        }

        private void HandleImportClicked(object sender, EventArgs e)
        {
            // This form is passed twice, once as the window and once as its
            // ImportControllerIntf_t.
            Module1.ChooseAndImportFiles(this, this);
        }

        private void HandleBackupClicked(object sender, EventArgs e)
        {
            // Backups are refused for a launch with /AllowMultipleInstances.
            if (mCommandLineInfo.AllowMultipleInstances)
            {
                string caption = string.Format("Backup and Restore are not supported when {0} is launched with the /AllowMultipleInstances command line option.", AppMetaData.ProductName);
                MessageBox.Show(this, caption, "Multiple instance warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            string text = Module1.AskBackupFileName();
            // An empty or null name from AskBackupFileName ends the command without a dialog.
            if (!string.IsNullOrEmpty(text))
            {
                using(var backupRestoreDialog_t = new BackupRestoreDialog_t(this, BackupRestoreDialog_t.Mode_t.eBackup, text))
                {
                    // The pre and post handlers stop the auto-save timer and wait out a running
                    // save before the backup, then restart the timer. They are detached once the
                    // dialog returns.
                    backupRestoreDialog_t.PreProcess += HandleBackupPreProcess;
                    backupRestoreDialog_t.PostProcess += HandleBackupPostProcess;
                    backupRestoreDialog_t.ShowDialog();
                    backupRestoreDialog_t.PreProcess -= HandleBackupPreProcess;
                    backupRestoreDialog_t.PostProcess -= HandleBackupPostProcess;
                }
            }
        }

        private void HandleExportLibraryClicked(object sender, EventArgs e)
        {
            Module1.ExportLibraryToGpx();
        }

        private void HandleExportSelectionClicked(object sender, EventArgs e)
        {
            Module1.ExportSelectionToGpx();
        }

        private void HandleEditUndoClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().Undo();
        }

        private void HandleEditRedoClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().Redo();
        }

        private void HandleEditCutClicked(object sender, EventArgs e)
        {
            // An open itinerary takes precedence, then a focused folder list; otherwise the
            // selected data is cut.
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().Cut();
            }
            else if (mFolderList.ContainsFocus)
            {
                Module1.GetUserDataEditor().CutFolder();
            }
            else
            {
                Module1.GetUserDataEditor().Cut();
            }
        }

        private void HandleEditCopyClicked(object sender, EventArgs e)
        {
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().Copy();
                return;
            }

            // The data list's selected text is read before the branch but passed to Copy only when
            // the folder list has no focus.
            string aSelection = mFolderDataList.SelectedText();
            if (mFolderList.ContainsFocus)
            {
                Module1.GetUserDataEditor().CopyFolder();
            }
            else
            {
                Module1.GetUserDataEditor().Copy(aSelection);
            }
        }

        private void HandleEditPasteClicked(object sender, EventArgs e)
        {
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().Paste();
                return;
            }

            Module1.GetUserDataEditor().Paste();
        }

        private void HandleEditDeleteClicked(object sender, EventArgs e)
        {
            // In a focused folder list, Delete removes the folder and deletes its data; otherwise
            // only the selected data is deleted.
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().Delete();
            }
            else if (mFolderList.ContainsFocus)
            {
                Module1.GetUserDataEditor().RemoveSelectedFolderAndDeleteData();
            }
            else
            {
                Module1.GetUserDataEditor().DeleteSelectedData();
            }
        }

        private void HandleEditDuplicateClicked(object sender, EventArgs e)
        {
            // The item acted on is the folder or the data, depending on where focus is; the
            // itinerary is not consulted here.
            if (mFolderList.ContainsFocus)
            {
                Module1.GetUserDataEditor().DuplicateSelectedFolder();
            }
            else
            {
                Module1.GetUserDataEditor().DuplicateSelectedData();
            }
        }

        private void HandleEditRemoveClicked(object sender, EventArgs e)
        {
            // The item acted on is the folder or the data, depending on where focus is; unlike
            // Delete, this does not delete a folder's data.
            if (mFolderList.ContainsFocus)
            {
                Module1.GetUserDataEditor().RemoveSelectedFolder();
                return;
            }

            Module1.GetUserDataEditor().RemoveSelectedData();
        }

        private void HandleEditRenameClicked(object sender, EventArgs e)
        {
            // Tried in order: itinerary, data list, folder list. When none allows renaming,
            // nothing happens.
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().Rename();
            }
            else if (Module1.GetUserDataEditor().RenameEnabled())
            {
                mFolderDataList.RenameSelected();
            }
            else if (Module1.GetUserDataEditor().RenameFolderEnabled())
            {
                mFolderList.RenameSelected();
            }
        }

        private void HandleEditSelectionAllClicked(object sender, EventArgs e)
        {
            mFolderDataList.SelectAll();
        }

        private void HandleTripPlannerOpening(object aSender, EventArgs aArgs)
        {
            // An open route dialog is closed when the trip planner opens.
            mRouteDialog?.Close();
        }

        private void HandleEditTripPlannerAdvanceClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetTripPlanner().OpenAdvanced();
        }

        private void HandleFileNewListClicked(object sender, EventArgs e)
        {
            Module1.GetSelection().Clear();
            // The item's Tag holds the group chosen when the File, New menu was built. A collapsed
            // group is expanded so the new child shows, and the user is asked to name it.
            var tag = (DisplayGroup_t) ((ToolStripMenuItem) sender).Tag;
            if (tag.Collapsed)
            {
                Module1.GetDisplayGroupManager().ExpandDisplayGroup(tag);
            }

            var displayGroup_t = tag.CreateChild();
            Module1.GetDisplayGroupManager().PromptForRename(displayGroup_t);
        }

        private void HandleFileNewListFolderClicked(object sender, EventArgs e)
        {
            Module1.GetSelection().Clear();
            var tag = (DisplayGroup_t)((ToolStripMenuItem)sender).Tag;
            ListTag_t listTag = tag as ListTag_t;
            ListFolderTag_t listFolderTag2 = tag as ListFolderTag_t;
            if (tag.Collapsed)
            {
                Module1.GetDisplayGroupManager().ExpandDisplayGroup(tag);
            }

            // A list or a list folder gets a new list folder nested under it, followed by a rename
            // prompt. Any other group gets a plain child with no prompt.
            if (listTag != null)
            {
                ListFolderTag_t listFolderTag3 = listTag.CreateListFolder(true);
                Module1.GetDisplayGroupManager().PromptForRename(listFolderTag3);
            }
            else if (listFolderTag2 != null)
            {
                ListFolderTag_t listFolderTag4 = listFolderTag2.CreateListFolder(true);
                Module1.GetDisplayGroupManager().PromptForRename(listFolderTag4);
            }
            else
            {
                tag.CreateChild();
            }
        }

        private void HandleEditShowOnMapClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ZoomToSelection();
        }

        private void HandleGeoTagClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().GeoTagPhotos();
        }

        private void HandlePropertiesClicked(object sender, EventArgs e)
        {
            // Selected data wins and returns early. Otherwise the selected group's properties show
            // if it has a dialog, and Module1.sni() runs in that path whether or not one did.
            if (!Module1.GetSelection().Empty())
            {
                Module1.GetUserDataEditor().ShowProperties();
                return;
            }

            DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
            if (displayGroup_t.HasPropertiesDialog)
            {
                Module1.GetDisplayGroupManager().ShowProperties(displayGroup_t);
            }
            Module1.sni();
        }

        private void HandleFileNewWaypointClicked(object sender, EventArgs e)
        {
            // The new waypoint, route, track and imagery commands force the tool belt to the
            // matching creation tool rather than creating data directly.
            Module1.GetToolBelt().ForceSelect(ToolType_t.eWaypointCreate);
        }

        private void HandleFileNewRouteClicked(object sender, EventArgs e)
        {
            Module1.GetToolBelt().ForceSelect(ToolType_t.eAutoRouteCreate);
        }

        private void HandleFileNewRouteUsingSelectedWaypointClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypoints();
        }

        private void HandleFileNewTrackClicked(object sender, EventArgs e)
        {
            Module1.GetToolBelt().ForceSelect(ToolType_t.eTrackCreate);
        }

        private void HandleFileNewBirdsEyeImageryClicked(object sender, EventArgs e)
        {
            Module1.GetToolBelt().ForceSelect(ToolType_t.eBirdsEyeImageryCreate);
        }

        private void HandleLocateCoordinatesClicked(object sender, EventArgs e)
        {
            // Shows the recenter form and activates it, bringing it forward when it is already
            // showing.
            mRecenterForm.Show();
            mRecenterForm.Activate();
        }

        /// <summary>
        /// The checked state is first recomputed from the current display settings. The opposite
        /// value is then passed to SetBaseMapOnly, so each click toggles the setting regardless of the menu
        /// item's stale check.
        /// </summary>
        private unsafe void HandleBasemapOnlyClicked(object sender, EventArgs e)
        {
            int mIsBasemapSat;
            MapDisplay.DisplaySettings_t* displaySettings = Module1.GetMapDisplaySettings();
            byte* settingsBytes = (byte*) displaySettings;
            // The two flags are bytes at offsets 1500 and 1501 of the display settings. The state
            // counts as on only when byte 1501 is zero and byte 1500 is not.
            if (settingsBytes[1501] == 0 && settingsBytes[1500] != 0)
            {
                mIsBasemapSat = 1;
            }
            else
            {
                mIsBasemapSat = 0;
            }

            mBasemapOnlyMenuItem.Checked = mIsBasemapSat != 0;
            // The opposite of the refreshed check is passed on, so on becomes off and off becomes
            // on.
            sbyte mChecked = (sbyte) (mBasemapOnlyMenuItem.Checked ? 0 : 1);
            Module1.SetBaseMapOnly(Module1.GetMapDisplaySettings(), mChecked != 0);
        }

        /// <summary>
        /// The sort items are built on each opening by BuildSortByMenu, wired to the two handlers below.
        /// </summary>
        private void HandleSortByOpening(object sender, EventArgs e)
        {
            Module1.BuildSortByMenu(mFolderDataList, mSortByMenuItem, HandleSortByItemClicked, HandleSortOrderClicked);
        }

        private void HandleSortByItemClicked(object sender, EventArgs e)
        {
            var toolStripMenuItem = (ToolStripMenuItem)sender;
            // An already checked item names the current column and is ignored; any other sets the
            // data cache's sort column from the header in its Tag.
            if (!toolStripMenuItem.Checked)
            {
                mFolderDataList.DataCache.SortByColumn = (ColumnHeader)toolStripMenuItem.Tag;
            }
        }

        private void HandleSortOrderClicked(object sender, EventArgs e)
        {
            // Only an unchecked order item acts; it assigns the current sort column to the data
            // cache again.
            if (!((ToolStripMenuItem)sender).Checked)
            {
                mFolderDataList.DataCache.SortByColumn = mFolderDataList.DataCache.SortByColumn;
            }
        }

        private void HandleFullScreenClicked(object sender, EventArgs e)
        {
            // Layout of the form and the container is held for the whole switch. The inner
            // SuspendLayout and ResumeLayout pair is nested and balanced.
            SuspendLayout();
            mToolStripContainer.SuspendLayout();
            mToolStripContainer.ContentPanel.SuspendLayout();

            if (!mInFullScreenMode)
            {
                mInFullScreenMode = true;
                // Entering full screen saves the window state first. It then passes through Normal
                // before Maximized, so the maximize applies to the borderless frame, and hides the
                // toolbars, the status panel and the menu.
                mPreviousWindowState = WindowState;
                SuspendLayout();
                WindowState = FormWindowState.Normal;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                ResumeLayout();
                mToolStripContainer.TopToolStripPanel.Visible = false;
                mToolStripContainer.BottomToolStripPanel.Visible = false;
                mMainMenuStrip.Visible = false;
            }
            else
            {
                mInFullScreenMode = false;
                // Leaving full screen shows the menu and panels again and restores the saved state
                // with a sizable border.
                mMainMenuStrip.Visible = true;
                mToolStripContainer.BottomToolStripPanel.Visible = true;
                mToolStripContainer.TopToolStripPanel.Visible = true;
                WindowState = mPreviousWindowState;
                FormBorderStyle = FormBorderStyle.Sizable;
            }

            mToolStripContainer.ContentPanel.ResumeLayout();
            mToolStripContainer.ResumeLayout();
            ResumeLayout();

            if (mInFullScreenMode)
            {
                // After entering, the window is activated. The tip dialog shows only when
                // FullScreenTipDialog_t.ShouldDisplay allows it, and it is owned by the main
                // window handle.
                Activate();
                if (!FullScreenTipDialog_t.ShouldDisplay()) return;
                using (var fullScreenTipDialog_t = new FullScreenTipDialog_t(Module1.GetApplication().MainWindowHandle))
                {
                    fullScreenTipDialog_t.ShowDialog();
                }
            }
        }

        private void HandleOptionsClicked(object sender, EventArgs e)
        {
            Module1.GetUserSettings().ShowDialog();
        }

        private void HandleViewMenuOpening(object sender, EventArgs e)
        {
            // A menu item with no drop-down items opens no submenu. A lone separator keeps Sort By
            // openable until HandleSortByOpening builds it.
            if (mSortByMenuItem.DropDownItems.Count == 0)
            {
                mSortByMenuItem.DropDownItems.Add(new ToolStripSeparator());
            }

            // Toolbar checks are read from each strip's actual visibility, which may have changed
            // outside these menus.
            mShowOnMap.Enabled = Module1.GetUserDataEditor().ShowOnMapEnabled();
            mDetailLevelMenuItem.Checked = mDetailLevelToolStrip.Visible;
            mEditMenuItem.Checked = mEditToolStrip.Visible;
            mPlaybackMenuItem.Checked = mAnimatorToolStrip.Visible;
            mPlaybackInfoMenuItem.Checked = mAnimatorStatsToolStrip.Visible;
            mViewMenuItem.Checked = mViewToolStrip.Visible;
            mDrawingMenuItem.Checked = mDrawingToolStrip.Visible;
            mEditFeaturesMenuItem.Checked = mEditFeaturesToolStrip.Visible;
            mShowPointerToolMenuItem.Checked = mMapToolsToolStrip.PointerToolButton.Visible;
            mActivityProfilesMenuItem.Checked = mActivityProfilesToolStrip.Visible;
            mMapSelectionMenuItem.Checked = mMapSelectionToolStrip.Visible;
            mMapToolsMenuItem.Checked = mMapToolsToolStrip.Visible;
            mDeviceTransferMenuItem.Checked = mDeviceTransferToolStrip.Visible;
            mTaskLauncherMenuItem.Checked = mTaskLauncherToolStrip.Visible;
            mAreaAvoidancesMenuItem.Checked = mAreaAvoidancesToolStrip.Visible;
            mShowActivityProfilesNameMenuItem.Checked = mOptions.ActivityProfilesToolStripNameVisible;
            // The Google Earth submenu is always hidden.
            mGoogleEarthMenuItem.Visible = false;
            int mChecked2;
            int mChecked3;
            // Each on-screen control item is checked only when the current mode matches it.
            int num = (Module1.GetUserSettings().OnScreenControlViewMode == OnscreenControlViewMode_t.eOn) ? 1 : 0;
            mOnScreenOnMenutItem.Checked = ((sbyte) num != 0);
            num = ((Module1.GetUserSettings().OnScreenControlViewMode == OnscreenControlViewMode_t.eOff) ? 1 : 0);
            mOnScreenOffMenutItem.Checked = ((sbyte) num != 0);
            num = ((Module1.GetUserSettings().OnScreenControlViewMode == OnscreenControlViewMode_t.eAuto) ? 1 : 0);
            mOnScreenAutoMenutItem.Checked = ((sbyte) num != 0);
            // Sorting and filtering the data list are disabled while the trip planner is open.
            mChecked3 = (Module1.GetTripPlanner().IsOpen() ? 0 : 1);
            mSortByMenuItem.Enabled = ((sbyte) mChecked3 != 0);
            mChecked2 = (Module1.GetTripPlanner().IsOpen() ? 0 : 1);
            mDataListFilterItem.Enabled = ((sbyte) mChecked2 != 0);
        }

        private void Handle2DMapViewMenuItemClick(object sender, EventArgs e)
        {
            // Menu and toolbar view choices all count as manual requests, so they can show the 3D
            // view even when it is limited to manual use.
            ConfigureMapViewPanels(true, false, true);
        }

        private void Handle3DMapViewMenuItemClick(object sender, EventArgs e)
        {
            ConfigureMapViewPanels(false, true, true);
        }

        private void HandleBothMapViewMenuItemClick(object sender, EventArgs e)
        {
            ConfigureMapViewPanels(true, true, true);
        }

        private void HandleMiniMapViewMenuItemClick(object sender, EventArgs e)
        {
            // The mini map item has no CheckOnClick, so its check still holds the current state
            // and its opposite is applied.
            sbyte mChecked = (sbyte) (mMiniMapViewMenuItem.Checked ? 0 : 1);
            ConfigureMiniMap(mChecked != 0);
        }

        private void HandleMapViewDragEnter(object sender, DragEventArgs e)
        {
            string extension = null;
            // A file drop is accepted only when the selected group can receive data.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && Module1.GetSelection().SelectedDisplayGroup().CanSendDataTo)
            {
                string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Every dropped file must have a .jpg or .jpeg extension, compared ignoring case.
                // One other file, or an IOException while reading a path, refuses the whole drop.
                // An empty file list is accepted as Copy.
                for (int i = 0; i < array.Length; i++)
                {
                    string filePathAndName =  array[i];
                    try
                    {
                        extension = new FileInfo(filePathAndName).Extension;
                        bool flag;
                        if (string.Compare(extension, ".jpg", StringComparison.CurrentCultureIgnoreCase) != 0 && string.Compare(extension, ".jpeg", StringComparison.CurrentCultureIgnoreCase) != 0)
                        {
                            flag = false;
                        }
                        else
                        {
                            flag = true;
                        }

                        if (!flag)
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                    }
                    catch (IOException)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                }
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        private void HandleToolbarContextMenuOpening(object sender, CancelEventArgs e)
        {
            // Refreshes the context menu checks from the toolbars' actual visibility, as
            // HandleViewMenuOpening does for the View menu.
            mDetailLevelContextItem.Checked = mDetailLevelToolStrip.Visible;
            mEditContextItem.Checked = mEditToolStrip.Visible;
            mPlaybackContextItem.Checked = mAnimatorToolStrip.Visible;
            mPlaybackInfoContextItem.Checked = mAnimatorStatsToolStrip.Visible;
            mViewContextItem.Checked = mViewToolStrip.Visible;
            mDrawingContextItem.Checked = mDrawingToolStrip.Visible;
            mEditFeaturesContextItem.Checked = mEditFeaturesToolStrip.Visible;
            mShowPointerToolContextItem.Checked = mMapToolsToolStrip.PointerToolButton.Visible;
            mActivityProfilesContextItem.Checked = mActivityProfilesToolStrip.Visible;
            mMapSelectionContextItem.Checked = mMapSelectionToolStrip.Visible;
            mMapToolsContextItem.Checked = mMapToolsToolStrip.Visible;
            mDeviceTransferContextItem.Checked = mDeviceTransferToolStrip.Visible;
            mTaskLauncherContextItem.Checked = mTaskLauncherToolStrip.Visible;
            mAreaAvoidancesContextItem.Checked = mAreaAvoidancesToolStrip.Visible;
            mShowActivityProfilesNameContextItem.Checked = mOptions.ActivityProfilesToolStripNameVisible;
        }

        private void HandleEditCreateRouteClicked(object aSender, EventArgs aArgs)
        {
            // The dialog opens ignoring the user's show-dialog option.
            ShowCreateRouteDialog(false);
            // The Detach_t scope is built with HandleToolSelected and the ToolSelected event
            // around the forced selection of the route tool. HandleToolSelected otherwise answers
            // that selection by opening the dialog with user settings.
            using (new Detach_t(Module1.GetToolBelt(), "ToolSelected", new ToolBelt_t.ToolSelectedHandler_t(HandleToolSelected)))
            {
                Module1.GetToolBelt().ForceSelect(ToolType_t.eAutoRouteCreate);
            }
        }

        private void HandleSendToItemClicked(object sender, EventArgs e)
        {
            // Sending the selected data is preferred; the group is sent only when no data can be.
            if (Module1.GetUserDataEditor().CanSendData())
            {
                Module1.GetUserDataEditor().SendDataToGroup();
                return;
            }
            if (Module1.GetUserDataEditor().CanSendGroup())
            {
                Module1.GetUserDataEditor().SendGroupToGroup();
            }
        }

        private void HandleMoveToItemClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().MoveGroupToGroup();
        }

        private void HandleExitClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void HandleStartupPromptTimer(object sender, EventArgs e)
        {
            // The prompt waits until this form is the active form. The timer is disabled first, so
            // the prompts show only once.
            if (mStartupPromptTimer.Enabled && Form.ActiveForm == this)
            {
                mStartupPromptTimer.Enabled = false;
                DisplayAppStartupPrompts();
            }
        }

        private void HandlePrintClicked(object sender, EventArgs e)
        {
            // An open itinerary prints the trip. Otherwise printing runs only when Module1.tjf()
            // returns true, and the print system is disposed afterwards.
            if (Module1.GetTripPlanner().IsShowingItinerary())
            {
                Module1.GetTripPlanner().PrintTrip();
                return;
            }

            if (Module1.tjf())
            {
                using (PrintSystem_t printSystem_t = new PrintSystem_t())
                {
                    printSystem_t.Print();
                }
            }
        }

        private unsafe void HandleAutoSave(object sender, DoWorkEventArgs aArgs)
        {
            // Runs on the worker thread. The database save uses only the snapshot taken by
            // HandleAutoSaveTimer and is skipped when none was taken.
            if (mAutoSaveDatabase.op_Implicit() != null)
            {
                Module1.SaveAppDatabase(mAutoSaveDatabase.op_MemberSelection());
            }
            // The worker argument is the list of dirty adventures. They are written, then each is
            // disposed, with null entries skipped.
            if (aArgs.Argument is List<asl> list)
            {
                Module1.GetAdventureManager().WriteDirtyAdventures(list);
                foreach (asl current in list)
                {
                    current?.Dispose();
                }
            }
        }

        private unsafe void HandleAutoSaveComplete(object sender, RunWorkerCompletedEventArgs aArgs)
        {
            // Runs after the worker finishes. The snapshot is released and the timer enabled
            // again, so the next two-minute wait starts only after a save ends.
            mAutoSaveDatabase.Reset(null);
            mAutoSaveTimer.Enabled = true;
        }

        private void HandleBackupCleanup(object sender, DoWorkEventArgs aArgs)
        {
            // Runs on mBackupCleanupWorker's thread.
            Module1.CleanUpBackups();
        }

        private void HandleInstallSoftwareUpdateClicked(object sender, EventArgs e)
        {
            PromptForInstallUpdate();
        }

        private void HandleWelcomeToClicked(object sender, EventArgs e)
        {
            DisplayWelcomeUI();
        }

        /// <summary>
        /// The map error report from the Help menu is about the map's centre, as the map's
        /// context menu reports on the point that was clicked.
        /// </summary>
        private unsafe void HandleSendMapErrorReportClicked(object sender, EventArgs e)
        {
            geo.Position_t vCenter;
            // The centre is written into the local position through its address and passed on the
            // same way.
            Module1.GetMapCenter(&vCenter);
            Module1.SendMapErrorReport(&vCenter);
        }

        private unsafe void HandleJoinTrackClicked(object sender, EventArgs e)
        {
            // The tracks in the current selection are handed to JoinTracks; joining routes below
            // works the same way.
            Module1.GetUserDataEditor().JoinTracks(Module1.GetSelection().Trks());
        }

        private void HandleInvertTrackClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().InvertTrack();
        }

        private void HandleFilterSelectedTrackClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().FilterSelectedTrack();
        }

        private void HandleSetSelectedTrackToMapElevationClicked(object sender, EventArgs e)
        {
            // A wait cursor shows while the track is set to map elevation.
            using (new WaitCursor_t())
            {
                Module1.GetUserDataEditor().SetTrackToMapElevation();
            }
        }

        private unsafe void HandleJoinRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().JoinRoutes(Module1.GetSelection().Rtes());
        }

        private void HandleInvertRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().InvertRoute();
        }

        private void HandleOptimizeRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().OptimizeRoute();
        }

        private void HandleRecalculateRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().RecalculateRoutes();
        }

        private void HandleCreateDirectRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateRouteFromTrack();
        }

        private void HandleCreateTrackFromRouteClicked(object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().CreateTrackFromRoute();
        }

        private void HandleOnScreenOnMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetUserSettings().OnScreenControlViewMode = OnscreenControlViewMode_t.eOn;
        }

        private void HandleOnScreenOffMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetUserSettings().OnScreenControlViewMode = OnscreenControlViewMode_t.eOff;
        }

        private void HandleOnScreenAutoMenuItemClick(object sender, EventArgs e)
        {
            Module1.GetUserSettings().OnScreenControlViewMode = OnscreenControlViewMode_t.eAuto;
        }

        private void HandleMapViewsRequested()
        {
            int mIsEnabled3DMenuItem, mIsViewingBoth;
            if (mMapView3d != null)
            {
                mIsEnabled3DMenuItem = 1;
            }
            else
            {
                mIsEnabled3DMenuItem = 0;
            }

            // The 3D and both-views items are enabled only when a 3D view exists. In data mode the
            // toolbar buttons are left as they are, disabled by DisableViewToolStrip.
            bool flag = (sbyte) mIsEnabled3DMenuItem != 0;
            m3DMapViewMenuItem.Enabled = flag;
            mBothMapViewMenuItem.Enabled = flag;
            if (Module1.GetUserSettings().AppDisplayMode != AppDisplayMode_t.eData)
            {
                m3dViewToolbarButton.Enabled = flag;
                mBothViewsToolbarButton.Enabled = flag;
            }

            // 2D is requested when the options want it or when there is no 3D view to show
            // instead; 3D is requested only when the options want it and the view exists. With
            // Display2DMap false, Display3DMap true and a 3D view present, this gives (false,
            // true).
            if (!mOptions.Display2DMap && flag)
            {
                mIsViewingBoth = 0;
            }
            else
            {
                mIsViewingBoth = 1;
            }

            bool m2DView = (sbyte) mIsViewingBoth != 0;
            if (mOptions.Display3DMap && flag)
            {
                mIsEnabled3DMenuItem = 1;
            }
            else
            {
                mIsEnabled3DMenuItem = 0;
            }

            bool m3DView = (sbyte) mIsEnabled3DMenuItem != 0;
            // This goes through the non-manual overload, so m3dViewManualOnly can still drop the
            // 3D view.
            ConfigureMapViewPanels(m2DView, m3DView);
        }

        private void HandleBackupPreProcess(object aSender, EventArgs aArgs)
        {
            // The timer is stopped, then messages are pumped until a running auto-save ends. The
            // worker's completion is raised on this UI thread, so a wait that pumped no messages
            // could not see it finish.
            mAutoSaveTimer.Stop();
            if (mAutoSaveTimerWorker.IsBusy)
            {
                while (mAutoSaveTimerWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
        }

        private void HandleBackupPostProcess(bool aSucceeded)
        {
            // The timer restarts whether or not the backup worked.
            mAutoSaveTimer.Start();
        }

        private unsafe void HandleRestorePreProcess(object aSender, EventArgs aArgs)
        {
            mAutoSaveTimer.Stop();
            // The idle handler stays detached until HandleRestorePostProcess adds it back.
            Application.Idle -= HandleApplicationIdle;
            // The AllData group is selected before the window is suspended.
            Guid id = Module1.qvp().AllData.Id;
            Module1.GetSelection().SelectDisplayGroup(id);
            Suspend();
            // Waits out a running auto-save, as HandleBackupPreProcess does.
            if (mAutoSaveTimerWorker.IsBusy)
            {
                while (mAutoSaveTimerWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            Module1.yli(Module1.yfi());
        }

        /// <summary>
        /// The timer and idle handler are restored whether or not the restore worked. Only a
        /// successful restore closes open properties and restarts the application to load the
        /// restored data, once its dialog has closed (see Restore).
        /// </summary>
        private void HandleRestorePostProcess(bool aSucceeded)
        {
            // Resume re-enables the window and reconfigures the map panels from the menu checks.
            Resume();
            Application.Idle += HandleApplicationIdle;
            mAutoSaveTimer.Start();
            if (!aSucceeded)
            {
                return;
            }

            // A main window closed under the modal dialog would leave the message loop running.
            mRestartAfterRestore = true;
        }

        private void HandleFilterClicked(object aSender, EventArgs aArgs)
        {
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)aSender;
            // The chosen filter is applied to the data cache and saved to the options at once.
            mFolderDataList.DataCache.CurrentFilter = (DataFilterType_t)toolStripMenuItem.Tag;
            mOptions.UserDataFilter = mFolderDataList.DataCache.CurrentFilter;
        }

        private void HandleDataListFilterOpening(object aSender, EventArgs aArgs)
        {
            DataFilterType_t currentFilter = mFolderDataList.DataCache.CurrentFilter;
            // Each item is checked only when the current filter equals its tag value; a filter
            // outside these eight leaves all of them unchecked.
            var mIsAllDataFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eAll) ? 1 : 0);
            mAllDataFilterItem.Checked = mIsAllDataFilterItemChecked != 0;
            var mIsWaypointFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eWaypoint) ? 1 : 0);
            mWaypointsFilterItem.Checked = mIsWaypointFilterItemChecked != 0;
            var mIsRouteFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eRoute) ? 1 : 0);
            mRoutesFilterItem.Checked = mIsRouteFilterItemChecked != 0;
            var mIsTrackFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eTrack) ? 1 : 0);
            mTracksFilterItem.Checked = mIsTrackFilterItemChecked != 0;
            var mIsBEFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eJovl) ? 1 : 0);
            mBEFilterItem.Checked = mIsBEFilterItemChecked != 0;
            var mIsCMFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eKovl) ? 1 : 0);
            mCMFilterItem.Checked = mIsCMFilterItemChecked != 0;
            var mIsGeoCacheFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eGeoCache) ? 1 : 0);
            mGeocachesFilterItem.Checked = mIsGeoCacheFilterItemChecked != 0;
            var mIsGeotaggedPhotoFilterItemChecked = (sbyte) ((currentFilter == DataFilterType_t.eGeotaggedPhoto) ? 1 : 0);
            mPhotosFilterItem.Checked = mIsGeotaggedPhotoFilterItemChecked != 0;
        }

        private void HandleToolSelected(ToolType_t aTool)
        {
            // Opens the dialog with the user's setting when the route tool is selected and no
            // dialog is open.
            if (aTool == ToolType_t.eAutoRouteCreate && mRouteDialog == null)
            {
                ShowCreateRouteDialog(true);
            }
        }

        private void HandleRouteDialogClosed(object sender, EventArgs e)
        {
            if (mRouteDialog != null)
            {
                // The handler is detached and the field cleared, so ShowCreateRouteDialog can open
                // a new dialog.
                mRouteDialog.Closed -= HandleRouteDialogClosed;
                mRouteDialog = null;
            }
        }

        private void HandleMiniMapWindowFormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is hidden in every case. A close by the user is cancelled, so the window
            // is kept for the next show; other close reasons let it close.
            ConfigureMiniMap(false);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void HandleAnimatorStarted(double aDistance)
        {
            if (mAnimatorToolStrip.Visible)
            {
                // A visible animator toolbar is joined to the top panel again when playback
                // starts.
                mToolStripContainer.TopToolStripPanel.Join(mAnimatorToolStrip);
            }
        }

        private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aGroup)
        {
            // A group with its own UI shows that control, filling the panel, in place of the
            // current content. A group without one brings back mFolderFilterLayout unless it is
            // already shown.
            if (aGroup.UI != null)
            {
                mDisplayGroupContentPanel.Controls.Remove(mDisplayGroupContent);
                var displayGroupContent = aGroup.UI;
                mDisplayGroupContent = displayGroupContent;
                mDisplayGroupContent.Dock = DockStyle.Fill;
                mDisplayGroupContentPanel.Controls.Add(mDisplayGroupContent);
            }
            else if (mDisplayGroupContent != mFolderFilterLayout)
            {
                mDisplayGroupContentPanel.Controls.Remove(mDisplayGroupContent);
                var folderFilterLayout = mFolderFilterLayout;
                mDisplayGroupContent = folderFilterLayout;
                mDisplayGroupContentPanel.Controls.Add(mFolderFilterLayout);
            }
        }

        private void HandleAdventureModeStart()
        {
            // Both-views counts as viewing 2D here and as viewing 3D below, so the end of the mode
            // can rebuild the same panels.
            var num = (!m2DMapViewMenuItem.Checked && !mBothMapViewMenuItem.Checked) ? 0 : 1;
            mInAdventureMode = true;
            mToolStripContainer.BottomToolStripPanel.SuspendLayout();
            mToolStripContainer.ContentPanel.SuspendLayout();
            mToolStripContainer.TopToolStripPanel.SuspendLayout();
            mToolStripContainer.SuspendLayout();
            mMainLayout.SuspendLayout();
            mFolderMapSplitter.SuspendLayout();
            mFolderSplitter.SuspendLayout();
            mContentFindSplitter.SuspendLayout();
            mMapViewSplitter.SuspendLayout();
            // Everything the mode changes is saved first: the window state, views, mini map,
            // display and on-screen modes, the tool and the find panel.
            mPreviousWindowState = WindowState;
            mPreviouslyViewing2d = num != 0;
            num = (!m3DMapViewMenuItem.Checked && !mBothMapViewMenuItem.Checked) ? 0 : 1;
            mPreviouslyViewing3d = num != 0;
            mPreviouslyViewingMiniMap = mMiniMapViewMenuItem.Checked;
            mPreviousAppDisplayMode = Module1.GetUserSettings().AppDisplayMode;
            mPreviousViewMode = Module1.GetUserSettings().OnScreenControlViewMode;
            mPreviousToolType = Module1.GetToolBelt().SelectedType;
            mPreviousFindPanelCollapsed = mContentFindSplitter.Panel2Collapsed;
            // The window goes borderless by passing through Normal to Maximized, as in full
            // screen.
            SuspendLayout();
            WindowState = FormWindowState.Normal;
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            ResumeLayout();
            Module1.GetUserSettings().OnScreenControlViewMode = OnscreenControlViewMode_t.eOff;
            Module1.GetUserSettings().AppDisplayMode = AppDisplayMode_t.eMap;
            ConfigureMiniMap(false);
            // The 3D view is preferred when its toolbar button is enabled.
            if (m3dViewToolbarButton.Enabled)
            {
                ConfigureMapViewPanels(false, true, true);
            }
            else
            {
                ConfigureMapViewPanels(true, false, true);
            }
            // Open wizards, balloons and property pages are closed, the tools and both map
            // controllers disabled, and the animator stopped.
            Module1.GetAdventureManager().CloseCreationWizard();
            Singleton_t<BalloonManager_t>.Instance.HideBalloons();
            Singleton_t<PageManager_t>.Instance.HideProperties();
            Module1.GetDisplayGroupManager().HideProperties();
            Module1.GetToolBelt().SelectedType = ToolType_t.eNone;
            Module1.GetToolBelt().Disable();
            MapView3d_t mapView3d = mMapView3d;
            mapView3d?.ViewController().Disable();
            mMapView2d.ViewController().Disable();
            Module1.GetAnimatorInstance().Stop();
            mToolStripContainer.TopToolStripPanel.Visible = false;
            mToolStripContainer.BottomToolStripPanel.Visible = false;
            mMainMenuStrip.Visible = false;
            mFolderMapSplitter.Panel1Collapsed = true;
            mContentFindSplitter.Panel2Collapsed = true;
            // The notification bar is taken out of the layout; HandleAdventureModeEnd adds it back
            // at row 0.
            mMainLayout.Controls.Remove(mNotificationBar);
            mLeftSplitterButton.Visible = false;
            mRightSplitterButton.Visible = false;
            // Each layout resumes with a layout pass, in the order it was suspended.
            mToolStripContainer.BottomToolStripPanel.ResumeLayout(true);
            mToolStripContainer.ContentPanel.ResumeLayout(true);
            mToolStripContainer.TopToolStripPanel.ResumeLayout(true);
            mToolStripContainer.ResumeLayout(true);
            mMainLayout.ResumeLayout(true);
            mFolderMapSplitter.ResumeLayout(true);
            mFolderSplitter.ResumeLayout(true);
            mContentFindSplitter.ResumeLayout(true);
            mMapViewSplitter.ResumeLayout(true);
            // Find markers are hidden; HandleAdventureModeEnd shows them again.
            Module1.GetFindController().HideAllMarkers();
        }

        private void HandleAdventureModeEnd()
        {
            mInAdventureMode = false;
            SuspendLayout();
            mToolStripContainer.BottomToolStripPanel.SuspendLayout();
            mToolStripContainer.ContentPanel.SuspendLayout();
            mToolStripContainer.TopToolStripPanel.SuspendLayout();
            mToolStripContainer.SuspendLayout();
            mMainLayout.SuspendLayout();
            mFolderMapSplitter.SuspendLayout();
            mFolderSplitter.SuspendLayout();
            mContentFindSplitter.SuspendLayout();
            mMapViewSplitter.SuspendLayout();
            // The notification bar returns to row 0 and the left panel is expanded whatever its
            // state before.
            mMainLayout.Controls.Add(mNotificationBar, 0, 0);
            mFolderMapSplitter.Panel1Collapsed = false;
            mMainMenuStrip.Visible = true;
            mToolStripContainer.BottomToolStripPanel.Visible = true;
            mToolStripContainer.TopToolStripPanel.Visible = true;
            // The find panel returns to its saved collapsed state.
            mContentFindSplitter.Panel2Collapsed = mPreviousFindPanelCollapsed;
            MapView3d_t mapView3d = mMapView3d;
            mapView3d?.ViewController().Enable();
            mMapView2d.ViewController().Enable();
            Module1.GetToolBelt().Enable();
            ToolType_t previousToolType = mPreviousToolType;
            // Only the hand, zoom, ruler or no tool is put back; any other earlier tool gives way
            // to ToolBelt_t.DefaultType. A route creation tool saved at the start, for example,
            // comes back as the default.
            if (previousToolType != ToolType_t.eHand && previousToolType != ToolType_t.eNone && previousToolType != ToolType_t.eZoom && previousToolType != ToolType_t.eRuler)
            {
                Module1.GetToolBelt().SelectedType = ToolBelt_t.DefaultType;
            }
            else
            {
                Module1.GetToolBelt().SelectedType = previousToolType;
            }

            // The saved views are rebuilt as a manual request, so a 3D view limited to manual use
            // can return.
            ConfigureMapViewPanels(mPreviouslyViewing2d, mPreviouslyViewing3d, true);
            ConfigureMiniMap(mPreviouslyViewingMiniMap);

            AppDisplayMode_t previousAppDisplayMode = mPreviousAppDisplayMode;
            // When the saved display mode equals the current one, the splitter buttons are set
            // here directly: right for the map modes, left for data.
            if (previousAppDisplayMode == Module1.GetUserSettings().AppDisplayMode)
            {
                if (previousAppDisplayMode == AppDisplayMode_t.eMap || previousAppDisplayMode == AppDisplayMode_t.eMapWithFilters)
                {
                    mLeftSplitterButton.Visible = false;
                    mRightSplitterButton.Visible = true;
                }
                else if (previousAppDisplayMode == AppDisplayMode_t.eData)
                {
                    mLeftSplitterButton.Visible = true;
                    mRightSplitterButton.Visible = false;
                }
            }

            Module1.GetUserSettings().AppDisplayMode = previousAppDisplayMode;
            Module1.GetUserSettings().OnScreenControlViewMode = mPreviousViewMode;
            // The window state saved at the start is restored with a sizable border.
            WindowState = mPreviousWindowState;
            FormBorderStyle = FormBorderStyle.Sizable;
            mToolStripContainer.BottomToolStripPanel.ResumeLayout();
            mToolStripContainer.ContentPanel.ResumeLayout();
            mToolStripContainer.TopToolStripPanel.ResumeLayout();
            mToolStripContainer.ResumeLayout();
            mMainLayout.ResumeLayout();
            mFolderMapSplitter.ResumeLayout();
            mFolderSplitter.ResumeLayout();
            mContentFindSplitter.ResumeLayout();
            mMapViewSplitter.ResumeLayout();
            ResumeLayout(true);
            Module1.GetFindController().ShowAllMarkers();
        }

        private void HandleToolbarSelectionClick(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the item's check when Click runs, so Checked holds
            // the new state. A toolbar in Tag is joined to or removed from the top panel and shown
            // or hidden. The pointer tool button in Tag is only shown or hidden. An item without a
            // Tag, such as the Toolbars submenu itself, changes nothing.
            if (sender is ToolStripMenuItem toolStripMenuItem)
            {
                if (toolStripMenuItem.Tag is ToolStrip toolStrip)
                {
                    bool flag = toolStripMenuItem.Checked;
                    if (flag)
                    {
                        mToolStripContainer.TopToolStripPanel.Join(toolStrip);
                    }
                    else
                    {
                        mToolStripContainer.TopToolStripPanel.Controls.Remove(toolStrip);
                    }

                    toolStrip.Visible = flag;
                }

                if (toolStripMenuItem.Tag is ToolStripButton toolStripButton)
                {
                    toolStripButton.Visible = toolStripMenuItem.Checked;
                }
            }
        }

        private void HandleFolderSplitterMoved(object sender, SplitterEventArgs e)
        {
            IEnumerator enumerator = null;
            Control control = null;
            // Finds the first visible control in the left panel. The splitter is then kept past
            // that control's minimum width: with a minimum of 300 and a distance of 250, the
            // distance becomes 301. A zero minimum, or no visible control, leaves the splitter
            // alone.
            enumerator = mFolderMapSplitter.Panel1.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control2 = (Control)enumerator.Current;
                    if (control2.Visible)
                    {
                        control = control2;
                        break;
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }

            if (control != null)
            {
                int width = control.MinimumSize.Width;
                if (width != 0)
                {
                    if (mFolderMapSplitter.SplitterDistance < width)
                    {
                        mFolderMapSplitter.SplitterDistance = width + 1;
                    }
                }
            }
        }

        private void HandleTaskLauncherClicked(object sender, EventArgs e)
        {
            AppLifeCycle.Analytics.RecordUsageData("basecamp_task_launcher_opened_by_user");
            DisplayTaskSelectionUI();
        }

        private void HandleAreaAvoidancesClicked(object sender, EventArgs e)
        {
            Module1.GetAreaAvoidancesController().Show();
        }

        private void HandleAreaAvoidancesVisibleChanged()
        {
            // Reads the AreaAvoidancesToolStripVisible setting, the one
            // HandleAreaAvoidancesMenuItemClicked flips, then joins or removes the toolbar and
            // sets its visibility to match.
            bool flag = Module1.GetUserSettings().AreaAvoidancesToolStripVisible;
            if (mAreaAvoidancesToolStrip != null)
            {
                if (flag)
                {
                    mToolStripContainer.TopToolStripPanel.Join(mAreaAvoidancesToolStrip);
                }
                else
                {
                    mToolStripContainer.TopToolStripPanel.Controls.Remove(mAreaAvoidancesToolStrip);
                }

                mAreaAvoidancesToolStrip.Visible = flag;
            }
        }

        private void HandleAreaAvoidancesMenuItemClicked(object sender, EventArgs e)
        {
            // Flips the user setting rather than the toolbar, so the View menu and context menu
            // items both go through the setting.
            sbyte mChecked = (sbyte) (Module1.GetUserSettings().AreaAvoidancesToolStripVisible ? 0 : 1);
            Module1.GetUserSettings().AreaAvoidancesToolStripVisible = mChecked != 0;
        }

        private void HandleShowActivityProfilesNameClick(object aSender, EventArgs aEventArgs)
        {
            // Flips the option and applies it to the toolbar at once.
            sbyte num = (sbyte) (mOptions.ActivityProfilesToolStripNameVisible ? 0 : 1);
            bool flag = num != 0;
            mOptions.ActivityProfilesToolStripNameVisible = flag;
            mActivityProfilesToolStrip.NameVisibility(flag);
        }

        private void HandleInstalledProductsChanged(object aSender, EventArgs aEventArgs)
        {
            UpdateProductListing();
        }

        private void HandleSoftwareUpdateStatusChange(object aSender, PropertyChangedEventArgs aEventArgs)
        {
            // The help menu is only flagged when the UpdateStatus property changes to ready to install.
            if (aEventArgs.PropertyName == "UpdateStatus" && Updates.Model().UpdateStatus == UpdateModel_t.Status_t.eReadyToInstall)
            {
                mHelpMenu.SetInstallUpdateAvailable();
            }
        }

        private void HandleTimeToPromptForSoftwareUpdate(object aSender, EventArgs aEventArgs)
        {
            PromptForInstallUpdate();
        }

        /// <summary>
        /// Imports the files into aTarget through the import dialog, then selects the group the
        /// import created, if any.
        /// </summary>
        public void ImportFiles(string[] aFiles, DisplayGroup_t aTarget)
        {
            using (ImportDataDialog_t vDialog = new ImportDataDialog_t(this, aFiles, aTarget))
            {
                // The dialog is modal to this form. The group to select is read after it closes
                // and before it is disposed.
                vDialog.ShowDialog(this);
                DisplayGroup_t vGroup = vDialog.DisplayGroupToSelect();
                if (vGroup != null)
                {
                    Module1.GetSelection().SelectDisplayGroup(vGroup.Id);
                }
            }
        }

        /// <summary>
        /// The designer's components go first on disposal.
        /// </summary>
        private void abbk()
        {
            components?.Dispose();
        }

        /// <summary>
        /// The mini map window is made on first use and then kept; it opens at its saved bounds.
        /// </summary>
        private void ShowMiniMap()
        {
            if (mMiniMapWindow == null)
            {
                mMiniMapWindow = new MiniMapWindow_t();
                mMiniMapWindow.Owner = this;
                mMiniMapWindow.Initialize();
            }
            // Empty saved bounds keep the window's own bounds.
            if (!mOptions.MiniMapWindowBounds.IsEmpty)
            {
                mMiniMapWindow.Bounds = mOptions.MiniMapWindowBounds;
            }
            // The closing handler is added on each show and removed in HideMiniMap.
            mMiniMapWindow.FormClosing += HandleMiniMapWindowFormClosing;
            mMiniMapWindow.EnableDisplay();
            mMiniMapWindow.Show();
        }

        /// <summary>
        /// The edit buttons follow what the itinerary or the user data editor can do now. A stop
        /// picked in the itinerary is cut or copied from its day's route, which a day of one stop
        /// has not: as in the stop's own menu, Cut and Copy are then off.
        /// </summary>
        private unsafe void UpdateEditToolbarState()
        {
            UserDataEditor_t vEditor = Module1.GetUserDataEditor();
            bool vItinerary = Module1.GetTripPlanner().IsShowingItinerary();
            bool vFolder = mFolderList.ContainsFocus;
            TripPlannerWaypointItemController_t vStop = vItinerary ? Module1.GetTripPlanner().GetSelectedItem() as TripPlannerWaypointItemController_t : null;
            // No picked stop, or a pick that is not a waypoint item, counts as on a route, so Cut
            // and Copy stay on.
            bool vOnRoute = vStop == null || vStop.RouteId != null;
            mUndoButton.Enabled = vEditor.UndoEnabled();
            mRedoButton.Enabled = vEditor.RedoEnabled();
            mCutButton.Enabled = vItinerary ? vOnRoute : vFolder ? vEditor.CutFolderEnabled() : vEditor.CutEnabled();
            mCopyButton.Enabled = vItinerary ? vOnRoute : vFolder ? vEditor.CopyFolderEnabled() : vEditor.CopyEnabled();
            // Paste and Delete are always on while the itinerary shows. Remove ignores the
            // itinerary and follows the folder or data editor.
            mPasteButton.Enabled = vItinerary || vEditor.PasteEnabled();
            mDeleteButton.Enabled = vItinerary || (vFolder ? vEditor.RemoveFolderAndDeleteDataEnabled() : vEditor.DeleteEnabled());
            mRemoveButton.Enabled = vFolder ? vEditor.RemoveFolderEnabled() : vEditor.RemoveEnabled();
        }

        private void HandleEditMenuOpening(object sender, EventArgs e)
        {
            // The toolbar state is refreshed first so the menu's shared items copy the buttons.
            // The remaining items ask the editor, and Rename asks about the folder list when it
            // has focus.
            UpdateEditToolbarState();
            UserDataEditor_t vEditor = Module1.GetUserDataEditor();
            mEditUndoMenuItem.Enabled = mUndoButton.Enabled;
            mEditRedoMenuItem.Enabled = mRedoButton.Enabled;
            mEditCutMenuItem.Enabled = mCutButton.Enabled;
            mEditCopyMenuItem.Enabled = mCopyButton.Enabled;
            mEditPasteMenuItem.Enabled = mPasteButton.Enabled;
            mEditDeleteMenuItem.Enabled = mDeleteButton.Enabled;
            mEditRemoveMenuItem.Enabled = mRemoveButton.Enabled;
            mEditDuplicateMenuItem.Enabled = vEditor.DuplicateEnabled();
            mEditRenameMenuItem.Enabled = mFolderList.ContainsFocus ? vEditor.RenameFolderEnabled() : vEditor.RenameEnabled();
            mEditSelectAllMenuItem.Enabled = vEditor.SelectAllEnabled();
            mEditCreateRouteMenuItem.Enabled = vEditor.CreateRouteUsingSelectedWaypointsEnabled();
            mEditGeotagMenuItem.Enabled = vEditor.GeoTagEnabled();
            mEditMoveToMenuItem.Enabled = vEditor.CanMoveGroupTo();
        }

        private void HandleFileMenuOpening(object sender, EventArgs e)
        {
            // Export Selection needs a non-empty selection.
            mExportSelectionMenuItem.Enabled = !Module1.GetSelection().Empty();
        }

        /// <summary>
        /// New data needs a folder that takes it; a route from waypoints needs selected waypoints.
        /// </summary>
        private void HandleFileNewMenuOpening(object sender, EventArgs e)
        {
            // New List and New List Folder stand above the separator for a group that takes
            // children, built as the folder list's menu builds them.
            while (mFileNewMenuItem.DropDownItems.IndexOf(mFileNewMenuToolStripSeparator1) > 0)
            {
                // Items above the separator are dropped on each opening. After two items were
                // inserted the separator sits at index 2, and two removals bring it back to 0.
                mFileNewMenuItem.DropDownItems.RemoveAt(0);
            }
            DisplayGroup_t vGroup = Module1.GetSelection().SelectedDisplayGroup();
            if (vGroup != null && vGroup.CanCreateChild)
            {
                // New List is rebuilt for the group selected now, which it carries in Tag; New
                // List Folder is added only for list groups.
                mFileNewMenuItem.DropDownItems.Insert(0, new ToolStripMenuItem(Module1.GetResourceManager().GetString("New List"), null, HandleFileNewListClicked) { Tag = vGroup, Name = "mFileNewListMenuItem" });
                if (vGroup is ListTag_t || vGroup is ListFolderTag_t)
                {
                    mFileNewMenuItem.DropDownItems.Insert(1, new ToolStripMenuItem(Module1.GetResourceManager().GetString("New List Folder"), null, HandleFileNewListFolderClicked) { Tag = vGroup, Name = "mFileNewListFolderMenuItem" });
                }
            }
            bool vDestination = Module1.GetUserDataEditor().HasValidDataDestination();
            // Every item, the new ones included, needs a valid data destination. A route from
            // waypoints also needs selected waypoints it can use.
            foreach (ToolStripItem vItem in mFileNewMenuItem.DropDownItems)
            {
                vItem.Enabled = vDestination;
            }
            mFileNewRouteUsingSelectedWaypointMenuItem.Enabled = vDestination && Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypointsEnabled();
        }

        private void HandleRestoreClicked(object sender, EventArgs e)
        {
            using (OpenFileDialog vDialog = new OpenFileDialog())
            {
                // A chosen file is restored; cancelling the file dialog does nothing.
                if (vDialog.ShowDialog(this) == DialogResult.OK)
                {
                    Restore(BackupRestoreDialog_t.Mode_t.eRestore, vDialog.FileName);
                }
            }
        }

        private void HandleRestorePreviousVersionClicked(object sender, EventArgs e)
        {
            // A null path is passed for the previous-version mode.
            Restore(BackupRestoreDialog_t.Mode_t.eRestorePreviousVersion, null);
        }

        /// <summary>
        /// As for a backup, a restore is refused when launched with /AllowMultipleInstances.
        /// </summary>
        private void Restore(BackupRestoreDialog_t.Mode_t aMode, string aFilePath)
        {
            if (mCommandLineInfo.AllowMultipleInstances)
            {
                string caption = string.Format("Backup and Restore are not supported when {0} is launched with the /AllowMultipleInstances command line option.", AppMetaData.ProductName);
                MessageBox.Show(this, caption, "Multiple instance warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            using (var vDialog = new BackupRestoreDialog_t(this, aMode, aFilePath))
            {
                // The handlers suspend the window and stop auto-save for the restore, then resume
                // afterwards. They are detached before the restart check.
                vDialog.PreProcess += HandleRestorePreProcess;
                vDialog.PostProcess += HandleRestorePostProcess;
                vDialog.ShowDialog();
                vDialog.PreProcess -= HandleRestorePreProcess;
                vDialog.PostProcess -= HandleRestorePostProcess;
            }
            // The flag set by a successful HandleRestorePostProcess is acted on here, after the
            // dialog has closed: open properties close and the application restarts.
            if (mRestartAfterRestore)
            {
                Module1.GetDisplayGroupManager().CloseProperties();
                Module1.GetApplication().Restart();
            }
        }

        private unsafe void HandleAlignNorthClicked(object sender, EventArgs e)
        {
            Module1.AlignNorth(Module1.GetMapProductsController().GetMasterDisplay());
        }

        /// <summary>
        /// Filters show in the map mode with filters; the button switches between the two map
        /// modes.
        /// </summary>
        private void HandleToggleFiltersButtonClicked(object sender, EventArgs e)
        {
            UserSettings_t vSettings = Module1.GetUserSettings();
            // In data mode the button does nothing; HandleAppDisplayModeChanged also disables it
            // there.
            if (vSettings.AppDisplayMode == AppDisplayMode_t.eMap)
            {
                vSettings.AppDisplayMode = AppDisplayMode_t.eMapWithFilters;
            }
            else if (vSettings.AppDisplayMode == AppDisplayMode_t.eMapWithFilters)
            {
                vSettings.AppDisplayMode = AppDisplayMode_t.eMap;
            }
        }

        /// <summary>
        /// Swaps the data view (the data list over the whole window) with the map view.
        /// </summary>
        private void HandleSwapMapDataViewClicked(object sender, EventArgs e)
        {
            UserSettings_t vSettings = Module1.GetUserSettings();
            // Data mode goes to plain map mode; both map modes go to data mode.
            vSettings.AppDisplayMode = vSettings.AppDisplayMode == AppDisplayMode_t.eData ? AppDisplayMode_t.eMap : AppDisplayMode_t.eData;
        }

        /// <summary>
        /// The sort of the mode left is saved and that of the new mode restored; the data view
        /// hides the maps, and the search and filter bars show except in the plain map mode.
        /// </summary>
        private void HandleAppDisplayModeChanged(AppDisplayMode_t aOldAppDisplayMode, AppDisplayMode_t aAppDisplayMode)
        {
            mPreviousAppDisplayMode = aOldAppDisplayMode;
            // For example, eData collapses the map panel, shows the search and type filters,
            // checks the toggle but disables it, checks both swap controls and disables the view
            // toolbar. eMap expands the maps, hides the filters and unchecks the toggle.
            bool vData = aAppDisplayMode == AppDisplayMode_t.eData;
            bool vFilters = aAppDisplayMode != AppDisplayMode_t.eMap;
            mFolderMapSplitter.Panel2Collapsed = vData;
            mDataSearchToolStrip.Visible = vFilters;
            mDataTypeFilterToolStrip.Visible = vFilters;
            mToggleFiltersButton.Checked = vFilters;
            mToggleFiltersButton.Enabled = !vData;
            mSwapMapDataViewMenuItem.Checked = vData;
            mSwapMapDataViewToolStripButton.Checked = vData;
            if (vData)
            {
                DisableViewToolStrip();
            }
            else
            {
                EnableViewToolStrip();
            }
        }

        /// <summary>
        /// A tick starts one save in the background: the user data changed since the last save and
        /// the adventures not yet written. The timer waits until the save is done.
        /// </summary>
        private unsafe void HandleAutoSaveTimer(object sender, EventArgs e)
        {
            // A tick while a save is still running is skipped.
            if (mAutoSaveTimerWorker.IsBusy)
            {
                return;
            }
            // The timer stops until HandleAutoSaveComplete. The snapshot is taken here on the UI
            // thread, and only when the library has unsaved changes.
            mAutoSaveTimer.Enabled = false;
            if (Module1.HasUnsavedChanges((gfi.Database_t*)Module1.GetLibraryDatabase()))
            {
                mAutoSaveDatabase.Reset(Module1.SnapshotUserData());
            }
            // The dirty adventures go to the worker as its argument.
            mAutoSaveTimerWorker.RunWorkerAsync(Module1.GetAdventureManager().GetDirtyAdventures());
        }

        private void DisplayAppStartupPrompts()
        {
            if (ShouldDisplayTaskDialogAtStartup())
            {
                DisplayAppStartupTaskUI();
            }
        }

        /// <summary>
        /// A downloaded update is installed only if the user agrees; the program then closes for
        /// the installer.
        /// </summary>
        private void PromptForInstallUpdate()
        {
            // The product name fills {0} and the update's version fills {1}.
            string vText = string.Format("Version {1} of {0} is ready to install. Install it now? {0} will close.", AppMetaData.ProductName, Updates.Model().VersionNumber);
            using (SoftwareUpdateDialog_t vDialog = new SoftwareUpdateDialog_t(vText, Updates.Model().ReleaseNotes))
            {
                // The form closes only when the user confirms and the installer launches.
                if (vDialog.ShowDialog(this) == DialogResult.OK && Updates.LaunchInstaller())
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Installed products decide which map views can show.
        /// </summary>
        private void UpdateProductListing()
        {
            HandleMapViewsRequested();
        }

        /// <summary>
        /// While suspended (during a restore) the maps draw nothing and the window takes no input.
        /// </summary>
        private void Suspend()
        {
            // The flag is set and both displays disabled, the 3D one only if it exists, before the
            // window stops taking input.
            mSuspended = true;
            mMapView2d.DisableDisplay();
            mMapView3d?.DisableDisplay();
            Enabled = false;
        }

        private void Resume()
        {
            mSuspended = false;
            Enabled = true;
            // Reconfigured as a manual request from the menu checks, with both-views counting for
            // each view; this re-enables the displays Suspend turned off.
            ConfigureMapViewPanels(m2DMapViewMenuItem.Checked || mBothMapViewMenuItem.Checked, m3DMapViewMenuItem.Checked || mBothMapViewMenuItem.Checked, true);
        }
    }

}
