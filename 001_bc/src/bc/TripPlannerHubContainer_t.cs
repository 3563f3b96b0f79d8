using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
	#region TripFolderTag_t

	internal partial class TripFolderTag_t : ListFolderTag_t
	{
		#region construction
		internal TripFolderTag_t(
			NativeInterop.FolderDatabaseHandle aFolderDatabase, 
			NativeInterop.IntHandle aId, 
			NativeInterop.FolderHandle aFolder)
			: base(aFolderDatabase, aId, aFolder)
		{
		}
		#endregion

		#region ListFolderTag_t
		public override void SortChildren()
		{
			// Trip folders order their children with SortHubs, while hub folders use SortDays.
			Children.Sort(this.SortHubs);
		}
		#endregion
	}

	internal partial class TripHubFolderTag_t : ListFolderTag_t
	{
		#region construction
		internal TripHubFolderTag_t(
			NativeInterop.FolderDatabaseHandle aFolderDatabase, 
			NativeInterop.IntHandle aId, 
			NativeInterop.FolderHandle aFolder)
			: base(aFolderDatabase, aId, aFolder)
		{
		}
		#endregion

		#region ListFolderTag_t
		public override void SortChildren()
		{
			Children.Sort(this.SortDays);
		}
		#endregion
	}
	#endregion

	#region Container
	internal class TripPlannerHubContainer_t : ControlListItemBase_t
	{
		#region Implementation ( Data )
        /// <summary>
        /// Raised from HandleBroadcast with this container's IsSelected after each broadcast.
        /// </summary>
        public delegate void SelectionChangedHandler_t([MarshalAs(UnmanagedType.U1)] System.Boolean isSelected);
        public event SelectionChangedHandler_t SelectionChanged;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel mDataPanel;
		private EditableLabel_t			mHubName;
        private System.Windows.Forms.Label mNumDaysLabel;
        private ControlListTable_t   mControlListTable;
        private System.Windows.Forms.MenuStrip mMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mAddDayItem;
        private DoubleBufferedTableLayout_t mContentPanel;
		private TripPlannerHubController_t mController;
        private System.Windows.Forms.ContextMenuStrip mContextMenu;
        private System.Windows.Forms.ToolStripMenuItem mDeleteMenuItem;
		#endregion

        #region construction
        /// <summary>
        /// The hub's name label edits its controller's Name (trimmed) and the day count shows its
        /// NumDays.
        /// </summary>
        public TripPlannerHubContainer_t(bool aIsSelectable, TripPlannerHubController_t aController)
            : base(aIsSelectable)
        {
            mController = aController;
            InitializeComponent();
            Binding lNameBinding = new Binding("Text", aController, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            lNameBinding.Parse += new ConvertEventHandler(this.HandleParseHubName);
            mHubName.DataBindings.Add(lNameBinding);
            mNumDaysLabel.DataBindings.Add(new Binding("Text", aController, "NumDays", true));
            // A press on the hub's heading picks the hub; its name is edited only once it is picked.
            AddClickHandler(mContentPanel);
            AddClickHandler(mHubName);
            AddClickHandler(mNumDaysLabel);
            mHubName.EditableRequested += delegate { mHubName.Editable = IsSelected; };
        }
        #endregion

        #region IDispose
        void InternalDispose()
        {
            // components is null if InitializeComponent never ran, so this check lets a partly
            // built control still be disposed.
            IContainer lContainer = this.components;
            if (lContainer != null)
            {
                lContainer.Dispose();
            }
        }
        #endregion

		#region Commands
		/// <summary>
		/// Renaming starts as if the user had clicked the name label.
		/// </summary>
		public void StartRename()
		{
			mHubName.PerformClick();
		}
		#endregion

        #region ControlListItemBase_t
        public override void GetAllSelectable(List<ControlListIntf> aOutputList)
        {
            // Children are collected before this item, so the container follows its own items in
            // the list. Controls that do not implement ControlListIntf are skipped.
            foreach (Control lChild in mControlListTable.Controls)
            {
                ControlListIntf lChildIntf = lChild as ControlListIntf;
                if (lChildIntf != null) lChildIntf.GetAllSelectable(aOutputList);
            }
            if (IsSelectable) aOutputList.Add(this);
        }
        #endregion

        #region DiningControl

        /// <summary>
        /// Clears all children from the menu.
        /// </summary>
        public override void ClearAllChildren()
        {
            // Layout is held until every item is gone, so the table is laid out once instead of
            // once per removal.
            SuspendLayout();
            // Walks backwards because RemoveListItem takes the control out of this same
            // collection. A forward loop would skip the item after each removal.
            for (int lIndex = mControlListTable.Controls.Count - 1; lIndex >= 0; --lIndex)
            {
                ControlListIntf lControlListIntf = mControlListTable.Controls[lIndex] as ControlListIntf;
                if (lControlListIntf != null)
                {
                    // Each child empties its own children before it is removed itself.
                    lControlListIntf.ClearAllChildren();
                    this.RemoveListItem(lControlListIntf, mControlListTable);
                }
            }
            ResumeLayout();
        }

        /// <summary>
        /// Adds a ControlListIntf to the list
        /// </summary>
        public override void AddListItem(ControlListIntf theItem)
        {
            this.AddListItem(theItem, mControlListTable);
        }

        /// <summary>
        /// Removes a ControlListIntf to the list
        /// </summary>
        public override void RemoveListItem(ControlListIntf theItem)
        {
            this.RemoveListItem(theItem, mControlListTable);
        }

        /// <summary>
        /// Returns the ControlList interface, used to access the table in the middle
        /// of the menu.
        /// </summary>
        public ControlListIntf ControlList
        {
            // The same table that AddListItem and RemoveListItem work on.
            get { return mControlListTable; }
        }        
        #endregion

        #region Assets
        /// <summary>
        /// Returns the delete menu item.
        /// </summary>
        public ToolStripMenuItem DeleteMenuItem
        {
            get { return mDeleteMenuItem; }
        }
        
        /// <summary>
        /// Returns the add day button.
        /// </summary>
        public ToolStripMenuItem AddDayButton
        {
            get { return mAddDayItem; }
        }

		/// <summary>
		/// Processes a broadcast even, defined by the ControlListTable_t.
		/// </summary>
		protected void ProcessBroadcast(object sender, ControlListEventArgs e)
		{
            SuspendLayout();
			// Deselects this item unless it is itself the sender and is selectable. A null sender
			// always deselects it.
			if (null == sender || !IsSelectable || ((object)this) != sender) IsSelected = false;
            // A remembered selected item that is not the sender is dropped.
            if (sender != (object)SelectedItem) SelectedItem = null;

			ControlListEventArgs lArgs = e;
			// A revert is not passed on as is. Children get fresh arguments whose ParentSelected
			// includes this item's selection, read after the lines above may have cleared it.
			if (e.Action == ControlListEventArgs.ActionRevert)
			{
                lArgs = new ControlListEventArgs();
                lArgs.ParentSelected = e.ParentSelected || IsSelected;
			}
			OnBroadcast(sender, lArgs);
			ResumeLayout();
		}
        #endregion

        #region Rendering
        /// <exclude />
        protected override void HandleBroadcast(object sender, ControlListEventArgs e)
        {
            // Only a broadcast without a selected parent resets the colour here. With a selected
            // parent, the item is painted selected after the broadcast has been processed.
            if (!e.ParentSelected) BackColor = NonSelectedColor;
            ProcessBroadcast(sender, e);
            // Copied to a local so an unsubscribe between the null test and the call cannot leave
            // a null delegate.
            SelectionChangedHandler_t lHandler = SelectionChanged;
            // Subscribers get IsSelected as ProcessBroadcast left it.
            if (lHandler != null) lHandler(IsSelected);
            if (e.ParentSelected) BackColor = SelectedColor;
        }
        #endregion

		#region Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerHubContainer_t));
            this.mContentPanel = new DoubleBufferedTableLayout_t();
            this.mControlListTable = new bc.ControlListTable_t();
            this.mHubName = new bc.EditableLabel_t();
            this.mNumDaysLabel = new System.Windows.Forms.Label();
            this.mMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mAddDayItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContentPanel.SuspendLayout();
            this.mMenuStrip.SuspendLayout();
            this.mContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mContentPanel
            // 
            resources.ApplyResources(this.mContentPanel, "mContentPanel");
            this.mContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.mContentPanel.Controls.Add(this.mControlListTable, 0, 1);
            this.mContentPanel.Controls.Add(this.mHubName, 0, 0);
            this.mContentPanel.Controls.Add(this.mNumDaysLabel, 1, 0);
            this.mContentPanel.Controls.Add(this.mMenuStrip, 2, 0);
            this.mContentPanel.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.mContentPanel.Name = "mContentPanel";
            // 
            // mControlListTable
            // 
            resources.ApplyResources(this.mControlListTable, "mControlListTable");
            this.mControlListTable.BackColor = System.Drawing.Color.Transparent;
            this.mContentPanel.SetColumnSpan(this.mControlListTable, 3);
            this.mControlListTable.Name = "mControlListTable";
            // 
            // mHubName
            // 
            resources.ApplyResources(this.mHubName, "mHubName");
            this.mHubName.AutoEllipsis = true;
            this.mHubName.Name = "mHubName";
            // 
            // mNumDaysLabel
            // 
            resources.ApplyResources(this.mNumDaysLabel, "mNumDaysLabel");
            this.mNumDaysLabel.AutoEllipsis = true;
            this.mNumDaysLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mNumDaysLabel.Name = "mNumDaysLabel";
            // 
            // mMenuStrip
            // 
            resources.ApplyResources(this.mMenuStrip, "mMenuStrip");
            this.mMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.mMenuStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.mMenuStrip.ImageScalingSize = new System.Drawing.Size(23, 19);
            this.mMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddDayItem});
            this.mMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.mMenuStrip.Name = "mMenuStrip";
            this.mMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mMenuStrip.ShowItemToolTips = true;
            // 
            // mAddDayItem
            // 
            this.mAddDayItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mAddDayItem, "mAddDayItem");
            this.mAddDayItem.Name = "mAddDayItem";
            this.mAddDayItem.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            // 
            // mContextMenu
            // 
            this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDeleteMenuItem});
            this.mContextMenu.Name = "mContextMenu";
            resources.ApplyResources(this.mContextMenu, "mContextMenu");
            // 
            // mDeleteMenuItem
            // 
            resources.ApplyResources(this.mDeleteMenuItem, "mDeleteMenuItem");
            this.mDeleteMenuItem.Name = "mDeleteMenuItem";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ContextMenuStrip = this.mContextMenu;
            this.Controls.Add(this.mContentPanel);
            this.Name = "TripPlannerHubContainer_t";
            this.mContentPanel.ResumeLayout(false);
            this.mContentPanel.PerformLayout();
            this.mMenuStrip.ResumeLayout(false);
            this.mMenuStrip.PerformLayout();
            this.mContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Rendering

		/// <summary>
		/// Handles the conversion event for parsing the hub name, which is trimmed of all extraneous whitespace.
		/// </summary>
		private void HandleParseHubName(object aSender, ConvertEventArgs aArgs)
		{
			string lWithSpace = aArgs.Value as string;
			// Only string targets are trimmed. A null or non-string value passes through
			// unchanged.
			if (aArgs.DesiredType == typeof(System.String) && null != lWithSpace)
			{
				aArgs.Value = lWithSpace.Trim();
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// InternalDispose runs only on explicit disposal. The finally makes base.Dispose run even
		/// if InternalDispose throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
	#endregion

    #region Settings

    internal class TripPlannerOptions_t : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// User-scoped and stored as a string. The indexer key below must match the property name,
        /// and a value never saved reads as false.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
        public bool UseFlatView
        {
            get
            {
                return global::System.Convert.ToBoolean(this["UseFlatView"]);
            }
            set
            {
                this["UseFlatView"] = value;
            }
        }
    }

    #endregion

    #region TripSettingsForm

    partial class TripPlannerTripSettingsForm_t : BaseAppForm_t
    {
        #region Implementation ( Data )

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.ToolStrip mTripNameToolStrip;
        private System.Windows.Forms.ToolStripTextBox mTripNameTextBox;
        private TripPlannerCreateTripPanel_t mTripSettingsPanel;

        #endregion

        #region Constructor ( By Days, Hours )

        public TripPlannerTripSettingsForm_t(System.Windows.Forms.Form aOwner, string aTripName, decimal aNumberOfDays, decimal aNumberOfTravelHours, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean aIsRoundTrip)
            : base(aOwner)
        {
            // Stays true until every step has run. If any step throws, the half-built form is
            // disposed in finally and the exception still propagates.
            bool bNotSuccessful = true;
            try
            {
                InitializeComponent();

                // set the values
                this.Text = aTripName;
                mTripNameTextBox.Text = aTripName;
                // The settings panel is built here, not in InitializeComponent, and is added after
                // the designer controls.
                mTripSettingsPanel = new TripPlannerCreateTripPanel_t();
                // Day-count mode. The departure and return dates keep the panel's defaults.
                mTripSettingsPanel.UseDates = false;
                mTripSettingsPanel.NumberOfDays = aNumberOfDays;
                mTripSettingsPanel.IsRoundTrip = aIsRoundTrip;
                mTripSettingsPanel.MaximumTravelHours = aNumberOfTravelHours;
                this.Controls.Add(mTripSettingsPanel);
                bNotSuccessful = false;
            }
            finally
            {
                if (bNotSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion        

        #region Construction ( By Schedule )

        public TripPlannerTripSettingsForm_t(System.Windows.Forms.Form aOwner, string aTripName, System.DateTime aDepartureDate, System.DateTime aReturnDate, decimal aNumberOfTravelHours, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean aIsRoundTrip)
            : base(aOwner)
        {
            // Same guard as the day-count constructor.
            bool bNotSuccessful = true;
            try
            {
                InitializeComponent();

                // set the values
                this.Text = aTripName;
                mTripNameTextBox.Text = aTripName;
                mTripSettingsPanel = new TripPlannerCreateTripPanel_t();
                // Date mode. NumberOfDays keeps the panel's default.
                mTripSettingsPanel.UseDates = true;
                mTripSettingsPanel.DepartureDate = aDepartureDate;
                mTripSettingsPanel.ReturnDate = aReturnDate;
                mTripSettingsPanel.IsRoundTrip = aIsRoundTrip;
                mTripSettingsPanel.MaximumTravelHours = aNumberOfTravelHours;
                this.Controls.Add(mTripSettingsPanel);
                bNotSuccessful = false;
            }
            finally
            {
                if (bNotSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the text box, not the window caption.
        /// </summary>
        public string TripName
        {
            get
            {
                return mTripNameTextBox.Text;
            }
            set
            {
                mTripNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use Start/End date or weight/start date mode.
        /// </summary>
        public System.Boolean UseDates
        {
            get
            {
                return mTripSettingsPanel.UseDates;
            }
            set
            {
                mTripSettingsPanel.UseDates = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the trip is a round trip.
        /// </summary>
        public System.Boolean IsRoundTrip
        {
            get
            {
                return mTripSettingsPanel.IsRoundTrip;
            }
            set
            {
                mTripSettingsPanel.IsRoundTrip = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum travel hours.
        /// </summary>
        public decimal MaximumTravelHours
        {
            get
            {
                return mTripSettingsPanel.MaximumTravelHours;
            }
            set
            {
                mTripSettingsPanel.MaximumTravelHours = value;
            }
        }

        /// <summary>
        /// Gets or sets the return date.
        /// </summary>
        public System.DateTime ReturnDate
        {
            get
            {
                return mTripSettingsPanel.ReturnDate;
            }
            set
            {
                mTripSettingsPanel.ReturnDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the departure date.
        /// </summary>
        public System.DateTime DepartureDate
        {
            get
            {
                return mTripSettingsPanel.DepartureDate;
            }
            set
            {
                mTripSettingsPanel.DepartureDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of days.
        /// </summary>
        public decimal NumberOfDays
        {
            get
            {
                return mTripSettingsPanel.NumberOfDays;
            }
            set
            {
                mTripSettingsPanel.NumberOfDays = value;
            }
        }
        #endregion


        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerTripSettingsForm_t));
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mTripNameToolStrip = new System.Windows.Forms.ToolStrip();
            this.mTripNameTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.mTripNameToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOkButton
            // 
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mTripNameToolStrip
            // 
            this.mTripNameToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mTripNameToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTripNameTextBox});
            resources.ApplyResources(this.mTripNameToolStrip, "mTripNameToolStrip");
            this.mTripNameToolStrip.Name = "mTripNameToolStrip";
            // 
            // mTripNameTextBox
            // 
            this.mTripNameTextBox.Name = "mTripNameTextBox";
            resources.ApplyResources(this.mTripNameTextBox, "mTripNameTextBox");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTripNameToolStrip);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TripPlannerTripSettingsForm_t";
            this.mTripNameToolStrip.ResumeLayout(false);
            this.mTripNameToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Rendering
        /// <summary>
        /// Handles the text changed event for the trip name text.
        /// </summary>
        protected void HandleTripNameTextBoxTextChanged(System.Object aSender, System.EventArgs aArgs)
        {
            // The window caption follows the trip name as it is typed.
            this.Text = mTripNameTextBox.Text;
        }
        #endregion

        /// <summary>
        /// The designer's components go; the settings panel goes with the form's controls.
        /// </summary>
        void InternalDispose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region Dispose
        /// <summary>
        /// InternalDispose runs only on explicit disposal, and base.Dispose still runs if it
        /// throws.
        /// </summary>
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    InternalDispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }

    #endregion
}
