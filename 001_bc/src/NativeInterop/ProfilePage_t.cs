/*
 * Hosts the profile tab page: a ComboBox and CheckBox strip above a split container, plus a small
 * managed wrapper that owns one native color. The page turns user choices into calls on the shared
 * profile controller: each series ComboBox selection is passed to it and saved in the user
 * settings, and the zoom CheckBox switches between zooming in and out. The controller's created
 * and cleared events drive HandleProfileCreated and HandleProfileCleared, which refresh the
 * controls. The split container suppresses background painting and widens the application's
 * double-buffer limit whenever it is resized.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.ExceptionServices;
using ak;
using NativeInterop;

namespace NativeInterop
{
    /// <summary>
    /// Managed owner of a native color
    /// </summary>
    internal partial class ColorHandle : IDisposable
    {
        /// <summary>
        /// Sets the shared pointer sentinel once for the type, before any instance exists.
        /// </summary>
        static unsafe ColorHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Takes ownership of the native color; the matching release happens in Dispose or on
        /// finalization.
        /// </summary>
        public unsafe ColorHandle(gdi.Color_t* p)
        {
            mPtr = p;
        }

        /// <summary>
        /// Follows the dispose pattern: an explicit Dispose uses the dispose release path, and a
        /// finalizer call uses the finalize release path.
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
            // Suppresses finalization only after the release has run, so the native color is not
            // released a second time from the finalizer.
            GC.SuppressFinalize(this);
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        private static unsafe void* mcFinalizedPtr;
        private unsafe gdi.Color_t* mPtr;
    }
}

namespace bc
{
    /// <summary>
    /// Container cass for the Profile Width Height and Colors.
    /// </summary>
    internal partial class ProfileContainer_t : SplitContainer
    {
        #region Public

        /// <summary>
        /// Initializes the profile container
        /// </summary>
        /// <param name="aHScrollBar">the horizontal scroll bar</param>
        public void Initialize(HScrollBar aHScrollBar)
        {
            // Stores the scroll bar for later use by the container; this method must run before
            // the container relies on it.
            this.mHScrollBar = aHScrollBar;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// redraws the backgfround
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //Nothing to see here
        }

        /// <summary>
        /// Event raised as the control is being sized
        /// </summary>
        /// <param name="e">Generics Argument</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Runs before base.OnSizeChanged, which raises SizeChanged, so any handler of that
            // event sees the enlarged double-buffer limit.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Event raised when control disposed or finalized
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean bDisposing)
        {
            // Only the explicit-dispose path touches mcBlack, because during finalization other
            // managed objects may already be finalized.
            if (bDisposing)
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    // Inside finally so the color handle is still released if the base dispose
                    // throws.
                    mcBlack.Dispose();
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        /// <summary>
        /// Native color owned by this container and released in Dispose(true).
        /// </summary>
        private readonly ColorHandle mcBlack;
        private HScrollBar mHScrollBar;
    }

    /// <summary>
    /// Profile Page Control object for embedding in the tab collection
    /// in the application.
    /// </summary>
    internal partial class ProfilePage_t : ClearableTabPage_t
    {
        #region Private Methods
        /// <summary>
        /// Clears the profile tab page's controler
        /// </summary>
        public override void ClearControl()
        {
            // The page keeps no profile state of its own, so clearing it means clearing the shared
            // controller.
            Module1.GetProfileController().Clear();
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager lResourceManager = new ComponentResourceManager(typeof(ProfilePage_t));
            this.mMultiLabelLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mProfileContainer = new ProfileContainer_t();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mControlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDataSelection2 = new bc.ProfilePage_t.ColorComboBox_t();
            this.mDataSelection1 = new bc.ProfilePage_t.ColorComboBox_t();
            this.mZoomProfile = new System.Windows.Forms.CheckBox();
            Panel theMultiLabelPanel = new System.Windows.Forms.Panel();
            theMultiLabelPanel.SuspendLayout();
            this.mProfileContainer.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.mControlLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMultiLabelPanel
            // 
            lResourceManager.ApplyResources(theMultiLabelPanel, "theMultiLabelPanel");
            theMultiLabelPanel.Controls.Add(this.mMultiLabelLayout);
            theMultiLabelPanel.Name = "theMultiLabelPanel";
            // 
            // mMultiLabelLayout
            // 
            lResourceManager.ApplyResources(this.mMultiLabelLayout, "mMultiLabelLayout");
            this.mMultiLabelLayout.Name = "mMultiLabelLayout";
            // 
            // mProfileContainer
            // 
            lResourceManager.ApplyResources(this.mProfileContainer, "mProfileContainer");
            this.mProfileContainer.Name = "mProfileContainer";
            // 
            // mMainLayout
            // 
            lResourceManager.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mProfileContainer, 0, 1);
            this.mMainLayout.Controls.Add(this.mControlLayout, 0, 0);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // mControlLayout
            // 
            lResourceManager.ApplyResources(this.mControlLayout, "mControlLayout");
            this.mControlLayout.Controls.Add(this.mDataSelection2, 3, 0);
            this.mControlLayout.Controls.Add(this.mDataSelection1, 2, 0);
            this.mControlLayout.Controls.Add(theMultiLabelPanel, 1, 0);
            this.mControlLayout.Controls.Add(this.mZoomProfile, 0, 0);
            this.mControlLayout.Name = "mControlLayout";
            // 
            // mDataSelection2
            // 
            this.mDataSelection2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mDataSelection2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDataSelection2.FormattingEnabled = true;
            lResourceManager.ApplyResources(this.mDataSelection2, "mDataSelection2");
            this.mDataSelection2.Name = "mDataSelection2";
            this.mDataSelection2.SelectedIndexChanged += new System.EventHandler(this.HandleDataSelection2SelectedIndexChanged);
            // 
            // mDataSelection1
            // 
            this.mDataSelection1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mDataSelection1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDataSelection1.FormattingEnabled = true;
            lResourceManager.ApplyResources(this.mDataSelection1, "mDataSelection1");
            this.mDataSelection1.Name = "mDataSelection1";
            this.mDataSelection1.SelectedIndexChanged += new System.EventHandler(this.HandleDataSelection1SelectedIndexChanged);
            // 
            // mZoomProfile
            // 
            lResourceManager.ApplyResources(this.mZoomProfile, "mZoomProfile");
            this.mZoomProfile.MinimumSize = new System.Drawing.Size(0, 24);
            this.mZoomProfile.Name = "mZoomProfile";
            this.mZoomProfile.UseVisualStyleBackColor = true;
            this.mZoomProfile.Click += new System.EventHandler(this.HandleZoomProfileClick);
            // 
            // $this
            // 
            this.Controls.Add(this.mMainLayout);
            this.Name = "ProfilePage_t";
            lResourceManager.ApplyResources(this, "$this");
            theMultiLabelPanel.ResumeLayout(false);
            this.mProfileContainer.ResumeLayout(false);
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.mControlLayout.ResumeLayout(false);
            this.mControlLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// On method for Profile created
        /// </summary>
        private void HandleProfileCreated(object sender, EventArgs e)
        {
            // Runs SyncControls first, then sets the ComboBox sizing, so the width fit uses the
            // refreshed controls.
            this.SyncControls();

            // GrowOnly lets the ComboBoxes widen for longer item text but never shrink back.
            Module1.SetAutoSizeMode(this.mDataSelection1, AutoSizeMode.GrowOnly);
            Module1.SetAutoSizeMode(this.mDataSelection2, AutoSizeMode.GrowOnly);

            Module1.FitDropDownWidth(mDataSelection1);
            Module1.FitDropDownWidth(mDataSelection2);
        }

        /// <summary>
        /// On method for Profile Deleted
        /// </summary>
        private void HandleProfileCleared(object sender, EventArgs e)
        {
            SyncControls();
        }

        /// <summary>
        /// On method for changing the first data selection combo box
        /// </summary>
        private void HandleDataSelection1SelectedIndexChanged(object sender, EventArgs e)
        {
            // Expects a selected item of type YDataComboBoxItem_t; every item drawn by
            // ColorComboBox_t is cast the same way.
            YDataComboBoxItem_t lSelectedItem = (YDataComboBoxItem_t)mDataSelection1.SelectedItem;

            // The stored series type is cast to the plot's enum before it reaches the controller,
            // which applies it to both profile plots.
            Module1.GetProfileController().SelectYSeries1((ProfilePlotBase_t.YSeriesType_t)lSelectedItem.mYSeriesType);

            // Saves the choice in the user settings only after the controller has applied it.
            Module1.GetUserSettings().ApplicationOptions.ProfilePlotYSeries1Type = lSelectedItem.mYSeriesType;
        }

        /// <summary>
        /// On method for changing the second combobox data selection
        /// </summary>
        private void HandleDataSelection2SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same flow as the first selection, but it targets the second Y series and its own
            // setting.
            YDataComboBoxItem_t lSelectedItem = (YDataComboBoxItem_t)mDataSelection2.SelectedItem;

            Module1.GetProfileController().SelectYSeries2((ProfilePlotBase_t.YSeriesType_t)lSelectedItem.mYSeriesType);

            Module1.GetUserSettings().ApplicationOptions.ProfilePlotYSeries2Type = lSelectedItem.mYSeriesType;
        }

        /// <summary>
        /// On method for Zooming into the profile button.
        /// </summary>
        private void HandleZoomProfileClick(object sender, EventArgs e)
        {
            // By the time Click is raised, the CheckBox has already toggled Checked, so Checked
            // holds the new state.
            if (mZoomProfile.Checked)
            {
                Module1.GetProfileController().ZoomIn();
            }
            else
            {
                Module1.GetProfileController().ZoomOut();
            }
        }
        #endregion

        #region Member Variables

        private TableLayoutPanel mMainLayout;
        private TableLayoutPanel mControlLayout;
        private CheckBox mZoomProfile;

        private FlowLayoutPanel mMultiLabelLayout;

        /// <summary>
        /// Owner-drawn ComboBoxes whose items show a color swatch with their label.
        /// </summary>
        private ColorComboBox_t mDataSelection1;
        private ColorComboBox_t mDataSelection2;
        private ProfileContainer_t mProfileContainer;
        private HScrollBar mHScrollBar;
        private ProfileControl_t mUpperProfile;
        private ProfileControl_t mLowerProfile;

        private IContainer components;
        #endregion

        #region Overriden Methods

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="ProfilePage_t">ProfilePage</see> is reclaimed by garbage collectio.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean bDisposing)
        {
            // Has no resources of its own to release and only forwards both paths to the base
            // class.
            if (bDisposing)
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        /// <summary>
        /// Owner-drawn ComboBox; DrawMode is set to OwnerDrawFixed in InitializeComponent, so
        /// OnDrawItem paints every item.
        /// </summary>
        private class ColorComboBox_t : ComboBox
        {
            #region Constructor/Destructor

            public ColorComboBox_t()
            {
            }

            #endregion

            /// <summary>
            /// Event raised by the combobox when drawing an item
            /// </summary>
            /// <param name="e">Generics Argument</param>
            protected override void OnDrawItem(DrawItemEventArgs e)
            {
                base.OnDrawItem(e);
                e.DrawBackground();
                // Index is -1 when the box draws with no selected item, so only the background and
                // focus rectangle are drawn.
                if (e.Index >= 0)
                {
                    YDataComboBoxItem_t lItem = (YDataComboBoxItem_t)Items[e.Index];
                    // The color and text come from the item itself, and the event supplies the
                    // text color and font for the selected or normal state.
                    Module1.DrawColorLegendItem(e.Graphics, e.Bounds, lItem.mColor, lItem.ToString(), e.ForeColor, e.Font);
                }
                e.DrawFocusRectangle();
            }
        }
    }
}
