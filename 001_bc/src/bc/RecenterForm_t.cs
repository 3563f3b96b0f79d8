using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// The dialog from which the user selects the location around which the viewer will be centered.
    /// </summary>
    internal partial class RecenterForm_t : BaseAppForm_t
    {
        #region Private Fields

        private PositionTag_t mPositionTag;
        private List<OverlayMarker> mMarkerList;
        private readonly MarkerStyle mScreenCenter;
        private Dictionary<string, int> mGridTypes;
        private bool mUseLocalGrid;
        private bool mPositionParseSuccess;
        private Binding mDataBinding;

        #endregion // fields

        #region Public Methods

        /// <summary>
        /// Call once to initialize object.  Sets up one marker for each overlay.
        /// </summary>
        /// <param name="aControlCollection"> The list of marker resource images.  The nth element in 
        /// aControlCollection and the nth element in markerList should point to the same object colleciton.
        /// </param>
        public void Initialize(IList<ToolOverlayIntf_t> aControlCollection)
        {
            // Adds one marker per overlay in the same order as the collection, with no overlay
            // created yet.
            foreach (ToolOverlayIntf_t control in aControlCollection)
            {
                mMarkerList.Add(new OverlayMarker(control, null));
            }

            SetAddWaypointButtonState();
            // Applies the initial radio state to the combo box, the edit button and the settings,
            // and formats the text.
            UpdateUiAfterRadioClick();
        }

        #endregion // methods

        #region Public Properties

        /// <summary>
        /// Returns the PositionTag_t data.
        /// </summary>
        public PositionTag_t Position
        {
            get
            {
                return mPositionTag;
            }
            // The text box binding writes each position that parses.
            set
            {
                mPositionTag = value;
            }
        }


        #endregion // properties

        #region Private Methods

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                HideForm();
            }
        }


        /// <summary>
        /// Enables the create waypoint button only when new data can be created.
        /// </summary>
        private void SetAddWaypointButtonState()
        {
            mCreateWaypointButton.Enabled = Module1.GetUserDataEditor().CanCreateData();
        }

        /// <summary>
        /// Reset local state and hides the form.
        /// </summary>
        private void HideForm()
        {
            // Clears any error state the converter holds for the text box, so reopening the form
            // does not show a stale error.
            Singleton_t<DataBindingConverter_t>.Instance.ResetErrorValue(mPositionText);

            // Disposes every marker overlay and clears its slot. UpdateMarkers then creates fresh
            // overlays the next time markers are shown.
            foreach (var control in mMarkerList)
            {
                IDisposable disposable = control.Second as IDisposable;

                if (disposable != null) 
                {
                    disposable.Dispose();
                }
                control.Second = null;
            }

            Hide();
            // Gives focus back to the owner window. This requires the form to have an Owner.
            Owner.Activate();

        }

        /// <summary>
        /// Updates each position marker, creating the marker's overlay when it does not exist yet.  
        /// </summary>
        /// <param name="aPosition"> The position each marker should maintain.</param>
        private unsafe void UpdateMarkers(geo.Position_t * aPosition)
        {
            foreach (var control in mMarkerList)
            {
                // Moves an existing overlay; creates an overlay only when the slot is empty, for
                // example after HideForm.
                if (control.Second != null)
                {
                    control.Second.Position(aPosition);
                }
                else
                {
                    control.Second = control.First.CreateWorldOverlay(aPosition, MarkerStyle.op_PointerDereference(mScreenCenter));
                }
            }
        }

        /// <summary>
        /// Takes every handler off the position binding and the binding off the text box.
        /// </summary>
        private void ReleaseDataBindings()
        {
            if (mDataBinding != null)
            {
                mDataBinding.Parse -= Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
                mDataBinding.Format -= Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
                mDataBinding.Parse -= Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
                mDataBinding.Format -= Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
                mDataBinding.BindingComplete -= HandleBindingComplete;
                mPositionText.DataBindings.Remove(mDataBinding);
                mDataBinding = null;
            }
        }

        #region data bindings
        /// <summary>
        /// Swaps the text box binding to the standard position format handlers. The local grid
        /// handlers are removed first so that Parse and Format never run both converters at once.
        /// </summary>
        private void UseGlobalGridPositionBinding()
        {
            mDataBinding.Parse -= Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
            mDataBinding.Format -= Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
            mDataBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
            mDataBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
            mLocalGridRadio.Checked = false;
        }

        /// <summary>
        /// Swaps the text box binding to the local grid handlers, removing the standard ones first.
        /// Unchecking the other radio keeps both radios exclusive, because they sit in different
        /// layout panels.
        /// </summary>
        private void UseLocalGridPositionBinding()
        {
            mDataBinding.Parse -= Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
            mDataBinding.Format -= Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
            mDataBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
            mDataBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
            mGlobalGridRadio.Checked = false;
        }

        private void UpdateUiAfterRadioClick()
        {
            // The local grid mode is derived from the global radio alone, so the global radio must
            // already have its final checked state here.
            mUseLocalGrid = !mGlobalGridRadio.Checked;
            mGridComboBox.Enabled = mUseLocalGrid;
            mEditButton.Enabled = !mUseLocalGrid;

            Module1.GetUserSettings().ApplicationOptions.UseLocalGrid = mUseLocalGrid;

            // Re-reads the bound value so the text box shows the position in the newly chosen
            // format straight away.
            mDataBinding.ReadValue();
        }

        #endregion


        #region event handlers

        private void HandleDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
        {
            SetAddWaypointButtonState();
        }

        /// <summary>
        /// Hides the form; a close by the user is cancelled so the form can be shown again.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            HideForm();
            // Detaches the handler so a closing form no longer tracks parse results.
            mDataBinding.BindingComplete -= HandleBindingComplete;
            // A user close is cancelled so the form stays alive and can be shown again; other
            // close reasons proceed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void HandleBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            // A parse counts as successful only when binding raised no exception and the form is
            // visible. A binding that completes while the form is hidden leaves the flag false.
            if (e.BindingCompleteState != BindingCompleteState.Exception
                && Visible)
            {
                mPositionParseSuccess = true;
            }
            else
            {
                mPositionParseSuccess = false;
            }
        }

        /// <summary>
        /// Writes the typed position and tells whether it parsed: BindingComplete reports it
        /// where it is raised; Mono raises none and lets the parse's FormatException out.
        /// </summary>
        private bool WritePosition()
        {
            mPositionParseSuccess = Visible;
            try
            {
                mDataBinding.WriteValue();
            }
            catch (FormatException)
            {
                mPositionParseSuccess = false;
            }
            return mPositionParseSuccess;
        }

        private void HandleGridSelectedIndexChanged(object sender, EventArgs e)
        {
            // Looks up the grid id by the combo box text. The selected item must be a key of
            // mGridTypes, otherwise the lookup throws.
            Singleton_t<DataBindingConverter_t>.Instance.Grid = (geo.Grids_t)mGridTypes[mGridComboBox.SelectedItem.ToString()];
            // Reformats the text in the new grid before the choice is saved to the settings.
            mDataBinding.ReadValue();
            Module1.GetUserSettings().ApplicationOptions.LocalGridId = (int)Singleton_t<DataBindingConverter_t>.Instance.Grid;
        }

        private void HandleUseLocalGridSettings(Object sender, EventArgs e)
        {
            // Rebinds only when the mode actually changes, because a repeated click while already
            // local would add the local handlers a second time.
            if (!mUseLocalGrid)
            {
                UseLocalGridPositionBinding();
            }

            UpdateUiAfterRadioClick();
        }

        private void HandleUseGlobalGridSettings(Object sender, EventArgs e)
        {
            // As in the local handler, this rebinds only on a real mode change, so handlers are
            // never doubled.
            if (mUseLocalGrid)
            {
                UseGlobalGridPositionBinding();
            }

            UpdateUiAfterRadioClick();
        }

        private void HandleEditButtonClick(Object sender, EventArgs e)
        {
            UserSettings_t.Instance.ShowDialog();
        }

        private void HandleGridOptionsClicked(object sender, EventArgs e)
        {
            mGridGroupBox.Visible = mCollapsableControl.Checked;
            Module1.GetUserSettings().ApplicationOptions.ShowLocalGridOptions = mCollapsableControl.Checked;
        }

        private unsafe void HandleVisibleChanged(object sender, EventArgs e)
        {
            // Each showing starts at the map's centre, marked on every view.
            if (Visible)
            {
                geo.Position_t vCenter;
                Module1.GetMapCenter(&vCenter);
                mPositionTag = new PositionTag_t(&vCenter);
                mDataBinding.ReadValue();
                UpdateMarkers(mPositionTag.NativePosition);
                SetAddWaypointButtonState();
            }
        }

        /// <summary>
        /// Writes the typed position; one that parses is marked and the map pans to it.
        /// </summary>
        private unsafe void HandleRecenterClick(object sender, EventArgs e)
        {
            if (WritePosition())
            {
                UpdateMarkers(mPositionTag.NativePosition);
                Module1.PanToPosition(mPositionTag);
            }
        }

        private unsafe void HandleCreateWaypointClick(object sender, EventArgs e)
        {
            if (WritePosition())
            {
                Module1.CreateWaypointAtPosition(mPositionTag.NativePosition);
            }
        }

        #endregion //event handlers

        #region constructor/destructor

        /// <summary>
        /// Builds the form with the grids to choose from and the saved grid choices; the text box
        /// shows the map's centre until the form is shown.
        /// </summary>
        public unsafe RecenterForm_t()
        {
            mMarkerList = new List<OverlayMarker>();
            mScreenCenter = new MarkerStyle(Module1.CreateScreenCenterMarker());
            InitializeComponent();

            ApplicationOptions_t vOptions = Module1.GetUserSettings().ApplicationOptions;
            mGridTypes = new Dictionary<string, int>();
            Module1.GetGridTypes(mGridTypes);
            foreach (KeyValuePair<string, int> vGrid in mGridTypes)
            {
                mGridComboBox.Items.Add(vGrid.Key);
                if (vGrid.Value == vOptions.LocalGridId)
                {
                    mGridComboBox.SelectedItem = vGrid.Key;
                }
            }
            Singleton_t<DataBindingConverter_t>.Instance.Grid = (geo.Grids_t)vOptions.LocalGridId;
            mGridComboBox.SelectedIndexChanged += new EventHandler(HandleGridSelectedIndexChanged);
            mCollapsableControl.Checked = vOptions.ShowLocalGridOptions;
            mGridGroupBox.Visible = vOptions.ShowLocalGridOptions;

            geo.Position_t vCenter;
            Module1.GetMapCenter(&vCenter);
            mPositionTag = new PositionTag_t(&vCenter);
            mDataBinding = new Binding("Text", this, "Position", true, DataSourceUpdateMode.Never);
            mDataBinding.BindingComplete += HandleBindingComplete;
            mUseLocalGrid = vOptions.UseLocalGrid;
            mGlobalGridRadio.Checked = !mUseLocalGrid;
            mLocalGridRadio.Checked = mUseLocalGrid;
            if (mUseLocalGrid)
            {
                mDataBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionParse;
                mDataBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandleLocalGridPositionFormat;
            }
            else
            {
                mDataBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
                mDataBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
            }
            mPositionText.DataBindings.Add(mDataBinding);
            mGridComboBox.Enabled = mUseLocalGrid;
            mEditButton.Enabled = !mUseLocalGrid;

            Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleDisplayGroupSelectionChanged;
        }

        /// <summary>
        /// Releases the data bindings, the form's resources and the screen center marker style.
        /// </summary>
        /// <param name="disposing"> True if calling this method to dispose the object.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nested finally blocks make sure base disposal and the marker style release still
                // run if releasing the bindings throws.
                try
                {
                    ReleaseDataBindings();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable)mScreenCenter).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion // constructor \ destructor 

        #endregion //methods

    }
}
