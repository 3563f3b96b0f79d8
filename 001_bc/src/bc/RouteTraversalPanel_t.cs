using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// This class is used to control all the information available about
    /// a route.  This information includes the start and end cities, the
    /// start and end times, and a position trackbar along the route.
    /// </summary>
    partial class RouteTraversalPanel_t : UserControl
    {
        /// <summary>
        /// Used to initialize the UI component information for this class.
        /// </summary>
        protected void InitializeComponent()
        {
            // allocate the component container
            components = new System.ComponentModel.Container();

            // allocate the table layout panel
            mMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            // allocate the components of the table layout panel
            mSearchNearCityTextBox = new TextBox();
            mStartCityLabel = new Label();
            mStartTimeLabel = new Label();
            mEndCityLabel = new Label();
            mEndTimeLabel = new Label();
            mCurrentLocAndTimeLabel = new Label();
            mRoutePositionTrackbar = new TrackBar();
            mSearchAlongRouteCheckBox = new CheckBox();
            // allocate the tool tip
            mControlToolTip = new ToolTip(components);
            mGroupBox = new GroupBox();

            // suspend layout on the table layout panel & child of control
            mMainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mRoutePositionTrackbar)).BeginInit();
            mGroupBox.SuspendLayout();
            this.SuspendLayout();

            // mMainTableLayoutPanel
            ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RouteTraversalPanel_t));
            resources.ApplyResources(this.mMainTableLayoutPanel, "mMainTableLayoutPanel");
            this.mMainTableLayoutPanel.Controls.Add(this.mSearchNearCityTextBox, 0, 5);
            this.mMainTableLayoutPanel.Controls.Add(this.mStartCityLabel, 0, 0);
            this.mMainTableLayoutPanel.Controls.Add(this.mStartTimeLabel, 0, 1);
            this.mMainTableLayoutPanel.Controls.Add(this.mEndCityLabel, 1, 0);
            this.mMainTableLayoutPanel.Controls.Add(this.mEndTimeLabel, 1, 1);
            this.mMainTableLayoutPanel.Controls.Add(this.mCurrentLocAndTimeLabel, 0, 3);
            this.mMainTableLayoutPanel.Controls.Add(this.mRoutePositionTrackbar, 0, 2);
            this.mMainTableLayoutPanel.Controls.Add(this.mSearchAlongRouteCheckBox, 0, 4);
            this.mMainTableLayoutPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.mMainTableLayoutPanel.Name = "mMainTableLayoutPanel";
            // 
            // mSearchNearCityTextBox
            // 
            resources.ApplyResources(this.mSearchNearCityTextBox, "mSearchNearCityTextBox");
            this.mMainTableLayoutPanel.SetColumnSpan(this.mSearchNearCityTextBox, 2);
            this.mSearchNearCityTextBox.Name = "mSearchNearCityTextBox";
            // 
            // mStartCityLabel
            // 
            resources.ApplyResources(this.mStartCityLabel, "mStartCityLabel");
            this.mStartCityLabel.Name = "mStartCityLabel";
            // 
            // mStartTimeLabel
            // 
            resources.ApplyResources(this.mStartTimeLabel, "mStartTimeLabel");
            this.mStartTimeLabel.Name = "mStartTimeLabel";
            // 
            // mEndCityLabel
            // 
            resources.ApplyResources(this.mEndCityLabel, "mEndCityLabel");
            this.mEndCityLabel.Name = "mEndCityLabel";
            // 
            // mEndTimeLabel
            // 
            resources.ApplyResources(this.mEndTimeLabel, "mEndTimeLabel");
            this.mEndTimeLabel.Name = "mEndTimeLabel";
            // 
            // mCurrentLocAndTimeLabel
            // 
            resources.ApplyResources(this.mCurrentLocAndTimeLabel, "mCurrentLocAndTimeLabel");
            this.mCurrentLocAndTimeLabel.AutoEllipsis = true;
            this.mMainTableLayoutPanel.SetColumnSpan(this.mCurrentLocAndTimeLabel, 2);
            this.mCurrentLocAndTimeLabel.Name = "mCurrentLocAndTimeLabel";
            // 
            // mRoutePositionTrackbar
            // 
            this.mRoutePositionTrackbar.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mRoutePositionTrackbar, "mRoutePositionTrackbar");
            this.mMainTableLayoutPanel.SetColumnSpan(this.mRoutePositionTrackbar, 2);
            this.mRoutePositionTrackbar.Name = "mRoutePositionTrackbar";
            this.mRoutePositionTrackbar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mRoutePositionTrackbar.ValueChanged += new System.EventHandler(this.HandleRouteTrackBarValueChanged);
            // 
            // mSearchAlongRouteCheckbox
            // 
            resources.ApplyResources(this.mSearchAlongRouteCheckBox, "mSearchAlongRouteCheckBox");
            this.mMainTableLayoutPanel.SetColumnSpan(this.mSearchAlongRouteCheckBox, 2);
            this.mSearchAlongRouteCheckBox.Name = "mSearchAlongRouteCheckBox";
            this.mSearchAlongRouteCheckBox.UseVisualStyleBackColor = true;
            this.mSearchAlongRouteCheckBox.CheckedChanged += new System.EventHandler(this.HandleSearchAlongRouteCheckChanged);
            // 
            // mControlToolTip
            // 
            this.mControlToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.mControlToolTip.ToolTipTitle = "Tip:";
            // 
            // mGroupBox
            // 
            resources.ApplyResources(this.mGroupBox, "mGroupBox");
            this.mGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.mGroupBox.Controls.Add(this.mMainTableLayoutPanel);
            this.mGroupBox.Name = "mGroupBox";
            this.mGroupBox.TabStop = false;
            // 
            // RouteTraversalPanel_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mGroupBox);
            this.Name = "RouteTraversalPanel_t";

            // resume layout on the table layout panel & child of control
            this.mMainTableLayoutPanel.ResumeLayout(false);
            this.mMainTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRoutePositionTrackbar)).EndInit();
            this.mGroupBox.ResumeLayout(false);
            this.mGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        /// <summary>
        /// Forwarded with this panel as sender, so subscribers see the panel rather than the inner
        /// TrackBar.
        /// </summary>
        protected void HandleRouteTrackBarValueChanged(object aSender, EventArgs aArgs)
        {
            // This also fires when RouteTrackBarValue or RouteTrackBarSteps move the value from
            // code, not only on user drags.
            RaiseRouteTrackBarValueChanged(this, aArgs);
        }

        /// <summary>
        /// Fires on programmatic changes through SearchAlongRoute as well as on clicks.
        /// </summary>
        protected void HandleSearchAlongRouteCheckChanged(object aSender, EventArgs aArgs)
        {
            RaiseSearchAlongRouteChanged(this, aArgs);
        }

        /// <summary>
        /// Redo, undo keyboard handler.
        /// </summary>
        ///
        /// <param name="aArgs"></param>
        protected void HandleKeyDown(object sender, KeyEventArgs aArgs)
        {
            // Ctrl+Z undoes and Ctrl+Shift+Z redoes; every other key is ignored.
            if (aArgs.Control && aArgs.KeyCode == Keys.Z)
            {
                if (aArgs.Shift)
                    Module1.GetUserDataEditor().Redo();
                else
                    Module1.GetUserDataEditor().Undo();
            }
        }

        /// <summary>
        /// This attribute lets the finally block below run base.Dispose even when raising the
        /// disposing notification ends in a corrupted-state exception.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Listeners are told before the base releases child controls, so they can
                    // still read this panel's values while they detach.
                    RaiseDisposing();
                }
                finally
                {
                    // In finally so child controls and components are released even when a
                    // disposing listener throws.
                    base.Dispose(true);
                }

            }
            else
            {
                // Finalizer path: no listeners are raised, since other managed objects may already
                // be gone.
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Raised when the value of the route trackbar is changed.
        /// </summary>
        public event EventHandler RouteTrackBarValueChanged;

        /// <summary>
        /// Raised when search along route (search onroute) check box is changed.
        /// </summary>
        public event EventHandler SearchAlongRouteChanged;

        /// <summary>
        /// Raised while the panel is being disposed, before its child controls go.
        /// </summary>
        public event EventHandler Disposing;

        protected void RaiseDisposing()
        {
            EventHandler lHandler = Disposing;
            if (lHandler != null)
                lHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises the RouteTrackBarValueChanged event.
        /// </summary>
        protected void RaiseRouteTrackBarValueChanged(object aSender, EventArgs aArgs)
        {
            // Copying the delegate first keeps a handler removed on another thread from leaving a
            // null between the check and the call.
            EventHandler lHandler = RouteTrackBarValueChanged;
            if (lHandler != null)
                lHandler(aSender, aArgs);
        }

        /// <summary>
        /// Raises the SearchAlongRouteChanged event.
        /// </summary>
        protected void RaiseSearchAlongRouteChanged(object aSender, EventArgs aArgs)
        {
            // Same local copy as above, so the null check and the invocation see one delegate.
            EventHandler lHandler = SearchAlongRouteChanged;
            if (lHandler != null)
                lHandler(aSender, aArgs);
        }

        #region Properties controlling the display of information in the control to client

        /// <summary>
        /// Controls the value of the start city.
        /// </summary>
        public string StartCity
        {
            get
            {
                return mStartCityLabel.Text;
            }
            set
            {
                mStartCityLabel.Text = value;
            }
        }

        /// <summary>
        /// Controls the value of the start time.
        /// </summary>
        public string StartTime
        {
            get
            {
                return mStartTimeLabel.Text;
            }
            set
            {
                mStartTimeLabel.Text = value;
            }
        }

        /// <summary>
        /// Controls the value of the end city.
        /// </summary>
        public string EndCity
        {
            get
            {
                return mEndCityLabel.Text;
            }
            set
            {
                mEndCityLabel.Text = value;
            }
        }

        /// <summary>
        /// Controls the value of the end time.
        /// </summary>
        public string EndTime
        {
            get
            {
                return mEndTimeLabel.Text;
            }
            set
            {
                mEndTimeLabel.Text = value;
            }
        }


        /// <summary>
        /// Controls the value of the current location time and distance from start.
        /// </summary>
        public string LocationTimeAndDistance
        {
            get
            {
                return mCurrentLocAndTimeLabel.Text;
            }
            set
            {
                mCurrentLocAndTimeLabel.Text = value;
            }
        }

        /// <summary>
        /// Controls the value of the nearby city.
        /// </summary>
        public string NearbyCity
        {
            // Only stored here; no control in this panel shows it.
            get
            {
                return mNearByCityString;
            }
            set
            {
                mNearByCityString = value;
            }
        }

        /// <summary>
        /// Gets and sets the maximum value of the route trackbar.
        /// </summary>
        public int RouteTrackBarSteps
        {
            get
            {
                return mRoutePositionTrackbar.Maximum;
            }
            // Setting a maximum below the current value makes the TrackBar pull its value down,
            // which raises RouteTrackBarValueChanged.
            set
            {
                mRoutePositionTrackbar.Maximum = value;
            }
        }

        /// <summary>
        /// Controls the route trackbar's background color.
        /// </summary>
        public Color RouteTrackBarBackColor
        {
            get
            {
                return mRoutePositionTrackbar.BackColor;
            }
            set
            {
                // Only assigned on a real change, so an unchanged colour causes no repaint.
                Color lTemp = mRoutePositionTrackbar.BackColor;
                if (value != lTemp)
                    mRoutePositionTrackbar.BackColor = value;
            }
        }

        /// <summary>
        /// Controls the value the position trackbar.
        /// </summary>
        public int RouteTrackBarValue
        {
            get
            {
                return mRoutePositionTrackbar.Value;
            }
            // The TrackBar throws ArgumentOutOfRangeException for a value outside
            // Minimum..RouteTrackBarSteps.
            set
            {
                mRoutePositionTrackbar.Value = value;
            }
        }

        /// <summary>
        /// Controls the value of the search along route check box.
        /// </summary>
        public bool SearchAlongRoute
        {
            get
            {
                return mSearchAlongRouteCheckBox.Checked;
            }
            set
            {
                mSearchAlongRouteCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// The box itself is exposed so callers can attach handlers and read its text; the search
        /// box is never hidden.
        /// </summary>
        public TextBox SearchNearCityTextBox
        {
            get { return mSearchNearCityTextBox; }
        }

        #endregion Properties controlling the display of information in the control to client

        #region Methods controlling the visibility of UI components

        /// <summary>
        /// Allows the client to control the visibility of all the elements associated with
        /// traversing along the route trackbar.
        /// </summary>
        public void HideTrackBar()
        {
            // turn off all route component visibility
            mRoutePositionTrackbar.Visible = false;
            // The table grows by columns, so hidden cells keep their rows; the search box stays
            // visible.
            mStartCityLabel.Visible = false;
            mStartTimeLabel.Visible = false;
            mEndTimeLabel.Visible = false;
            mEndCityLabel.Visible = false;
            mCurrentLocAndTimeLabel.Visible = false;
            mSearchAlongRouteCheckBox.Visible = false;
            // auto size the trackbar's row
            int lRow = mMainTableLayoutPanel.GetRow(mRoutePositionTrackbar);
            // GetRow returns -1 when the control has no row; the check avoids indexing RowStyles
            // with it.
            if (lRow != -1)
                mMainTableLayoutPanel.RowStyles[lRow].SizeType = SizeType.AutoSize;
        }

        /// <summary>
        /// Allows the client to control the visibility of all the elements associated with
        /// traversing along the route trackbar.
        /// </summary>
        public void ShowTrackBar()
        {
            // turn on all route component visibility
            mRoutePositionTrackbar.Visible = true;
            // Mirrors HideTrackBar; the row goes back to AutoSize so it regains the trackbar's
            // height.
            mStartCityLabel.Visible = true;
            mStartTimeLabel.Visible = true;
            mEndTimeLabel.Visible = true;
            mEndCityLabel.Visible = true;
            mCurrentLocAndTimeLabel.Visible = true;
            mSearchAlongRouteCheckBox.Visible = true;
            // auto size the trackbar's row
            int lRow = mMainTableLayoutPanel.GetRow(mRoutePositionTrackbar);
            // RowStyles must hold an entry for this row, which comes from the resource layout
            // settings.
            if (lRow != -1)
                mMainTableLayoutPanel.RowStyles[lRow].SizeType = SizeType.AutoSize;
        }
        #endregion Methods controlling the visibility of UI components


        // the parts of the user interface that we may want to manipulate
        private TableLayoutPanel mMainTableLayoutPanel;
        private TextBox mSearchNearCityTextBox;
        private Label mStartCityLabel;
        private Label mStartTimeLabel;
        private Label mEndTimeLabel;
        private Label mEndCityLabel;
        private Label mCurrentLocAndTimeLabel;
        private TrackBar mRoutePositionTrackbar;
        private GroupBox mGroupBox;
        private System.Windows.Forms.CheckBox mSearchAlongRouteCheckBox;

        /// <summary>
        /// Backing field for NearbyCity; it starts as null until a value is assigned.
        /// </summary>
        private string mNearByCityString;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A tool tip that we can use to display pieces of information.
        /// </summary>
        private ToolTip mControlToolTip;

    } // class RouteTraversalPanel_t
} // namespace bc
