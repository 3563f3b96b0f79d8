/*
 * A panel for a route's stop list with buttons to move stops up or down, insert a waypoint and
 * edit an arrival time. The list control holds the route, the selection and the save logic, while
 * this panel only decides which buttons are enabled. SetButtonStates recalculates them after a
 * read-only change, showing a route, a save, a selection change, an active-route update or a
 * change in whether a save is needed. ShowProperties subscribes to two events and HideProperties
 * removes them, so the two calls should be paired.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    partial class RouteStopsPanel_t : UserControl
    {
        public RouteStopsPanel_t()
        {
            // The flag is set before InitializeComponent, because Initialize calls
            // SetButtonStates, which reads it.
            mReadOnly = false;

            // If building the controls fails, the control disposes of what was already created and
            // then rethrows the original exception.
            try
            {
                InitializeComponent();
                Initialize();
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }

            set
            {
                mReadOnly = value;
                // The list gets the same flag, and the buttons are recalculated so that read-only
                // turns all editing buttons off.
                mRouteStopsList.ReadOnly = value;
                SetButtonStates();
            }
        }

        public bool AutoCenterMap
        {
            get
            {
                return mRouteStopsList.AutoCenterMap;
            }

            set
            {
                mRouteStopsList.AutoCenterMap = value;
            }
        }

        public bool AdvancedView
        {
            get
            {
                return mRouteStopsList.AdvancedView;
            }

            set
            {
                mRouteStopsList.AdvancedView = value;
            }
        }

        public void ShowProperties(RouteTag_t aRouteTag)
        {
            // The list shows the route first, so SetButtonStates sees its route, selection and
            // size.
            mRouteStopsList.ShowProperties(aRouteTag);
            SetButtonStates();

            // These subscriptions are removed only by HideProperties.
            Module1.GetActiveDataManager().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
            mRouteStopsList.RequiresSaveChanged += new EventHandler(HandleRequiresSaveChanged);
        }

        public void HideProperties()
        {
            mRouteStopsList.HideProperties();
            Module1.GetActiveDataManager().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
            mRouteStopsList.RequiresSaveChanged -= new EventHandler(HandleRequiresSaveChanged);
        }

        public void SaveIfNeeded()
        {
            // The save may change the list, so the buttons are recalculated afterwards.
            mRouteStopsList.SaveIfNeeded();
            SetButtonStates();
        }

        public void Save()
        {
            mRouteStopsList.Save();
            SetButtonStates();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RouteStopsPanel_t));
            this.mUpButton = new System.Windows.Forms.Button();
            this.mDownButton = new System.Windows.Forms.Button();
            this.mInsertWaypointButton = new System.Windows.Forms.Button();
            this.mRouteStopsList = new bc.RouteStopsListCtrl_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mEditArrivalButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mUpButton
            // 
            resources.ApplyResources(this.mUpButton, "mUpButton");
            this.mUpButton.Name = "mUpButton";
            this.mUpButton.UseVisualStyleBackColor = true;
            this.mUpButton.Click += new System.EventHandler(this.HandleUpClicked);
            // 
            // mDownButton
            // 
            resources.ApplyResources(this.mDownButton, "mDownButton");
            this.mDownButton.Name = "mDownButton";
            this.mDownButton.UseVisualStyleBackColor = true;
            this.mDownButton.Click += new System.EventHandler(this.HandleDownClicked);
            // 
            // mInsertWaypointButton
            // 
            resources.ApplyResources(this.mInsertWaypointButton, "mInsertWaypointButton");
            this.mInsertWaypointButton.Name = "mInsertWaypointButton";
            this.mToolTip.SetToolTip(this.mInsertWaypointButton, resources.GetString("mInsertWaypointButton.ToolTip"));
            this.mInsertWaypointButton.UseVisualStyleBackColor = true;
            this.mInsertWaypointButton.Click += new System.EventHandler(this.HandleInsertWaypointClicked);
            // 
            // mRouteStopsList
            // 
            resources.ApplyResources(this.mRouteStopsList, "mRouteStopsList");
            this.mRouteStopsList.Name = "mRouteStopsList";
            this.mRouteStopsList.UseCompatibleStateImageBehavior = false;
            this.mRouteStopsList.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
            // 
            // mEditArrivalButton
            // 
            resources.ApplyResources(this.mEditArrivalButton, "mEditArrivalButton");
            this.mEditArrivalButton.Name = "mEditArrivalButton";
            this.mEditArrivalButton.UseVisualStyleBackColor = true;
            this.mEditArrivalButton.Click += new System.EventHandler(this.HandleEditArrivalTimeButtonClick);
            // 
            // RouteStopsPanel_t
            // 
            this.Controls.Add(this.mEditArrivalButton);
            this.Controls.Add(this.mRouteStopsList);
            this.Controls.Add(this.mInsertWaypointButton);
            this.Controls.Add(this.mDownButton);
            this.Controls.Add(this.mUpButton);
            resources.ApplyResources(this, "$this");
            this.Name = "RouteStopsPanel_t";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The buttons start disabled until a route is shown.
        /// </summary>
        private void Initialize()
        {
            SetButtonStates();
        }

        /// <summary>
        /// Editing buttons follow the list: up and down need a selection that can still move that
        /// way, insert needs an editable route, the arrival time one stop.
        /// </summary>
        private void SetButtonStates()
        {
            // No button can be enabled without a shown route or while the panel is read-only.
            bool lEditable = !mReadOnly && mRouteStopsList.Route != null;
            ListView.SelectedIndexCollection lSelected = mRouteStopsList.SelectedIndices;
            int lCount = mRouteStopsList.VirtualListSize;
            // With 5 stops and indices 1 and 4 selected, up is enabled because 1 > 0. Down is
            // disabled because 4 is not < 4.
            mUpButton.Enabled = lEditable && lSelected.Count != 0 && lSelected[0] > 0;
            mDownButton.Enabled = lEditable && lSelected.Count != 0 && lSelected[lSelected.Count - 1] < lCount - 1;
            mInsertWaypointButton.Enabled = lEditable;
            // Arrival time can be edited only when exactly one stop is selected. Two or more
            // selected stops disable it.
            mEditArrivalButton.Enabled = lEditable && lSelected.Count == 1;
        }

        private void HandleActiveRouteDataUpdated()
        {
            SetButtonStates();
        }
        
        private void HandleInsertWaypointClicked(object aSender,
                                                 EventArgs aArgs)
        {
            // The dialog is owned by the active form. Any result other than OK leaves the route
            // unchanged.
            using (WaypointListDialog_t dialog = new WaypointListDialog_t(Form.ActiveForm))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                mRouteStopsList.AddWaypoint(dialog.SelectedWaypointTag());
            }
        }

        private void HandleDownClicked(object aSender,
                                       EventArgs aArgs)
        {
            mRouteStopsList.MoveSelectionDown();

            // Enabled is read after the move, so focus stays on this button only while it is
            // enabled. Otherwise focus moves to the opposite button.
            if (mDownButton.Enabled)
            {
                mDownButton.Focus();
            }
            else
            {
                mUpButton.Focus();
            }
        }

        private void HandleUpClicked(object aSender,
                                     EventArgs aArgs)
        {
            mRouteStopsList.MoveSelectionUp();

            // This mirrors the down handler: focus moves to down once up is no longer enabled.
            if (mUpButton.Enabled)
            {
                mUpButton.Focus();
            }
            else
            {
                mDownButton.Focus();
            }
        }

        private void HandleRequiresSaveChanged(object aSender,
                                               EventArgs aArgs)
        {
            SetButtonStates();
        }

        private void HandleSelectedIndexChanged(object aSender,
                                                EventArgs aArgs)
        {
            SetButtonStates();
        }

        private void HandleEditArrivalTimeButtonClick(object sender, EventArgs e)
        {
            // The list works on its own selection, and the button is enabled only when one stop is
            // selected.
            mRouteStopsList.EditViaPointArrivalTime();
        }

        protected override void Dispose(bool aDisposing)
        {
            // The components container is released first, and the finally block makes sure the
            // base class is disposed even if that fails.
            if (aDisposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(aDisposing);
                 }
            } 
            else
            {
                base.Dispose(aDisposing);
            }
        }

        Button mDownButton;
        Button mInsertWaypointButton;
        Button mUpButton;
        /// <summary>
        /// Kept on the panel because SetButtonStates reads it as well as the list's own flag.
        /// </summary>
        bool mReadOnly;
        RouteStopsListCtrl_t mRouteStopsList;
        Button mEditArrivalButton;
        System.Windows.Forms.ToolTip mToolTip;
        private System.ComponentModel.IContainer components;
    }
}
