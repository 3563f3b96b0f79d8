using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc {
     partial class BaseStationContactsList_t : ListView {

        //! handle to the column header context menu
        private ContextMenuStrip mHeaderContextMenu;

        private ToolStripMenuItem mResetHeadersMenuItem;

        //! persistent column header settings....
        private BaseStationContactsHeader_t mHeader;

        /// <summary>
        /// the timer that allows us to delay events for raising the user interface
        /// </summary>
        private Timer mColumnHeaderTimer;

        /// <summary>
        /// identifies whether we are in read only mode
        /// </summary>
        private bool mReadOnly;

        /// <summary>
        /// the maintained cache that holds all individual contact information collected
        /// </summary>
        private BaseStationContactsListCache_t mCache;

        /// <summary>
        /// the currently selected follow mode
        /// </summary>
        private FollowMode_t mCurrentFollowMode;

        /// <summary>
        /// basic constructor
        /// </summary>
        public unsafe BaseStationContactsList_t() {
            // assign the persistent header...
            mHeader = new BaseStationContactsHeader_t( Module1.GetSettings(), "BaseStationContactsList" );

            // assign other members...
            mReadOnly = false;
            mCache = new BaseStationContactsListCache_t();
            mCurrentFollowMode = FollowMode_t.eFollowNone;
            #region common initialization code at the top of each constructor
            bool disposeReallyHappened = false;
            try {
             #endregion
                InitializeComponent();
                Initialize();
                mHeader.Restore( this );

                // assign upfront event handlers...
                NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
                Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t( HandleSelectedDisplayGroupChanged );
                mCache.DisplayCacheChanged += new BaseStationContactsCacheChangedHandler( HandleDisplayCacheChanged );
                // Fill is called after DisplayCacheChanged is hooked so the first fill already
                // sizes the list and sets the column visibility.
                mCache.Fill();
                ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(HandleItemSelectionChanged);
                VirtualItemsSelectionRangeChanged += new ListViewVirtualItemsSelectionRangeChangedEventHandler(HandleVirtualItemsSelectionRangeChanged);
                #region common initialization code at the bottom of each constructor
                // Reaching this line means construction finished, so the finally block leaves the
                // control alive; any exception before it disposes the partly built control.
                disposeReallyHappened = true;
            } finally {
                if ( !disposeReallyHappened ) {
                    base.Dispose(true);
                }
            }
             #endregion
        }

        #region public methods
        /// <summary>
        /// handles the display of all devices by way of the list control
        /// </summary>
        public unsafe void ShowProperties( IList<WaypointTag_t> aWpts ) {
	        // The selection handler is detached while indices are set in code, so the programmatic
	        // selection is not pushed back to the map as a user change.
	        using ( new NativeInterop.Detach_t( this, "ItemSelectionChanged", new ListViewItemSelectionChangedEventHandler( HandleItemSelectionChanged ) ) ) {
		        SelectedIndices.Clear();

		        foreach ( var wpt in aWpts ) {
                    for( int i = 0 ; i < mCache.Count ; i++ ) {
			            if( Module1.ToManagedString( &mCache.GetItem( i ).ContactSnapShot->sgeWaypointName ) == wpt.Name ) {
				            SelectedIndices.Add( i );
				            // Only the first contact whose waypoint name matches is selected for
				            // each waypoint; a waypoint with no match selects nothing.
				            break;
			            }
		            }
		        }
		        CheckForFollowChanges();
		        AdjustColumnsWidth();

                // add handlers for changes for the new data...
                ColumnWidthChanged += new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
                // These handlers are added on every ShowProperties call; HideProperties removes
                // one copy each, so show and hide calls must be paired.
                ColumnReordered += new ColumnReorderedEventHandler( HandleColumnReordered );
	        }
        }

        /// <summary>
        /// handles the display of all devices by way of the list control
        /// </summary>
        public unsafe void ShowProperties( WaypointTag_t aWptTag ) {
            // identify tthe current index within the array...
	        using ( new NativeInterop.Detach_t( this, "ItemSelectionChanged", new ListViewItemSelectionChangedEventHandler( HandleItemSelectionChanged ) ) ) {

                // clear any old selected indices...
		        SelectedIndices.Clear();
		        for ( int i = 0; ( i < mCache.Count ); i++ ) {
			        if ( Module1.ToManagedString( &mCache.GetItem( i ).ContactSnapShot->sgeWaypointName ) == aWptTag.Name ) {
				        SelectedIndices.Add( i );
				        break;
			        }
		        }
		        CheckForFollowChanges();
		        AdjustColumnsWidth();

                // add handlers for changes for the new data...
                ColumnWidthChanged += new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
                ColumnReordered += new ColumnReorderedEventHandler( HandleColumnReordered );
	        }
        }

        /// <summary>
        /// handles the display of all devices by way of the list control
        /// </summary>
        public void ShowProperties() {
            // add handlers for changes for the new data...
            ColumnWidthChanged += new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
            ColumnReordered += new ColumnReorderedEventHandler( HandleColumnReordered );
        }
        /// <summary>
        /// Updates the display controls contents with the added and removed contacts.
        /// </summary>
        public unsafe void UpdateContacts( Standard.NativeContactList* aAddedContacts, 
                                    Standard.NativeContactList* aRemovedContacts ) {
            //  NOTE-  The removed items have to be removed before the added items
            //         are added, so that the additions are kept within mCache.
            mCache.RemoveItems( aRemovedContacts );
            // Removals run first so that a contact both removed and added in one update ends up
            // present in the cache.
            mCache.AddItems( aAddedContacts );
            
            //  Go ahead and invalidate the list to ensure that it updates...
            VirtualListSize = mCache.Count;
            // VirtualListSize is set before the items are refreshed so the list never asks for an
            // index past the new count.
            mCache.UpdateItems();
            CheckForFollowChanges();
            Invalidate();
        }

        /// <summary>
        /// controls what happens when the panel is hidden.
        /// </summary>
        public void HideProperties() {
            // remove handlers for changes for the new data...
            ColumnWidthChanged -= new ColumnWidthChangedEventHandler( HandleColumnWidthChanged );
            ColumnReordered -= new ColumnReorderedEventHandler( HandleColumnReordered );
        }

        /// <summary>
        /// clears the current selection from the display list.
        /// </summary>
        public void ClearSelection() {
            SelectedIndices.Clear();
        }
        #endregion

        #region Child Methods & Properties
        /// <summary>
        /// assign to true to to ReadOnly and false if otherwise
        /// </summary>
        public bool ReadOnly {
            get {
                return ( mReadOnly );
            }
            set {
                mReadOnly = value;
            }
        }

        /// <summary>
        /// sets the follow mode by way of this control...
        /// </summary>
        public FollowMode_t FollowMode {
            get {
                return ( mCurrentFollowMode );
            }
            set {
                mCurrentFollowMode = value;
                CheckForFollowChanges();
            }
        }
        #endregion

        #region overridden ListView methods....
        /// <summary>
        /// handles drawing items within the formerly defined draw methods
        /// </summary>
        protected override void OnDrawItem( DrawListViewItemEventArgs aArgs ) {
            // Only selected rows get the rename drawing; every row still gets default drawing
            // afterwards.
            if( SelectedIndices.Contains( aArgs.ItemIndex ) ) {
                Module1.DrawItemForRename( aArgs, false );
            }
            base.OnDrawItem( aArgs );
        }

        /// <summary>
        /// handles drawing items within the formerly defined draw methods
        /// </summary>
        protected override void OnDrawSubItem( DrawListViewSubItemEventArgs aArgs ) {
            Module1.DrawSubItemForRename( aArgs );
            base.OnDrawSubItem( aArgs );
        }

        /// <summary>
        /// handles drawing item column headers
        /// </summary>
        protected override void OnDrawColumnHeader( DrawListViewColumnHeaderEventArgs aArgs ) {
            // PERFORMANCE-  We have to initialize this to the true state,
            //               so that we get default rendering of the glyphs
            //               (sorting arrows, etc).
            aArgs.DrawDefault = true;
            base.OnDrawColumnHeader( aArgs );
        }

        /// <summary>
        /// handles the size of the drawing surface...
        /// </summary>
        protected override void OnSizeChanged( EventArgs aArgs ) {
            // The shared double buffer is grown before the base handler so the first paint at the
            // new size already fits.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize( this );
            base.OnSizeChanged( aArgs );
        }
        #endregion

        #region overridden Control methods....
        /// <summary>
        /// handles WM_NOTIFY messages so that we can perfrom internal resize work...
        /// </summary>
        protected override void WndProc( ref Message aMessage ) {
            // 0x4E is WM_NOTIFY; every other message goes straight to the base handler.
            if ( aMessage.Msg != 0x4E ) {
                base.WndProc( ref aMessage );
                return;
            }
            if ( !HandleNotfiy( ref aMessage ) ) {
                base.WndProc( ref aMessage );
            }
        }

        /// <summary>
        /// releases the resources held by the control
        /// </summary>
        protected override void Dispose( bool aDisposing ) {
            if ( aDisposing ) {
                try {
                    // shutdown runtime resources under normal circumstances
                    ReleaseResources();
                }
                finally {
                    // Base disposal runs in finally so the control is released even if
                    // ReleaseResources throws.
                    base.Dispose( true );
                }
            }
            else {
                base.Dispose( false );
            }
        }
        #endregion

        #region internal methods
        /// <summary>
        /// resizes columns within the component
        /// </summary>
        private void AdjustColumnsWidth() {
            // Layout is suspended so each column width change does not trigger its own relayout.
            SuspendLayout();
            foreach ( ColumnHeader lItem in Columns ) {
                AdjustColumnWidth( lItem.Index );
            }
            ResumeLayout();
        }

        /// <summary>
        /// utility method required for VS /designer support
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.mHeaderContextMenu = new ContextMenuStrip( this.components );
            this.mResetHeadersMenuItem = new ToolStripMenuItem();
            this.mColumnHeaderTimer = new Timer( this.components );
            this.mHeaderContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mHeaderContextMenu
            // 
            this.mHeaderContextMenu.Items.AddRange( new ToolStripItem[] {
                this.mResetHeadersMenuItem} );
            this.mHeaderContextMenu.Name = "mHeaderContextMenu";
            this.mHeaderContextMenu.Size = new System.Drawing.Size( 68, 26 );
            // 
            // mResetHeadersMenuItem
            // 
            this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
            this.mResetHeadersMenuItem.Size = new System.Drawing.Size( 67, 22 );
            this.mResetHeadersMenuItem.Click += new System.EventHandler( this.HandleResetHeadersClicked );
            // 
            // mColumnHeaderTimer
            // 
            this.mColumnHeaderTimer.Tick += new System.EventHandler( this.HandleColumnHeaderTimerTick );
            // 
            // BaseStationContactsList_t
            // 
            this.AllowColumnReorder = true;
            this.FullRowSelect = true;
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.HideSelection = false;
            this.OwnerDraw = true;
            this.UseCompatibleStateImageBehavior = false;
            this.View = View.Details;
            this.VirtualMode = true;
            this.MouseDoubleClick += new MouseEventHandler( this.HandleDoubleClick );
            this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler( this.HandleRetrieveVirtualItem );
            this.mHeaderContextMenu.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// handles display of a context menu over the column header...
        /// </summary>
        private void HandleMenuOpening( object aSender, CancelEventArgs aArgs ) {
	        Point lCurrentPos = Control.MousePosition;
	        // The menu is shown only over the header; elsewhere the event proceeds unchanged.
	        if ( Module1.IsInHeaderRegion( this, lCurrentPos ) ) {
		        // Cancelling the opening menu and showing the header menu instead puts the reset
		        // option under the cursor.
		        aArgs.Cancel = true;
		        Point lMenuPos = Control.MousePosition;
		        mHeaderContextMenu.Show( lMenuPos );
	        }
        }
 
        /// <summary>
        /// Responsible for resetting the column headers, so that the user can
        /// start over.
        /// </summary>
        private void HandleResetHeadersClicked( Object aSender, EventArgs aArgs ) {
            mHeader.Reset( this );
            AdjustColumnsWidth();
        }
        
        /// <summary>
        /// enables us to update the unit display when we switch types of formatting...
        /// </summary>
        private void HandleUnitsUpdated() {
            mCache.UpdateItems();
            Invalidate();
        }
        
        /// <summary>
        /// handles updating from the user columns being reordered on the control
        /// </summary>
        private void HandleColumnReordered( object sender, ColumnReorderedEventArgs e ) {
            // only save to the header if we have some waypoints, and some columns
            if ( ( this.Visible )
                && ( mCache.Count != 0 )
                && ( Columns.Count > 0 ) ) {
                // handle delayed header controls...
                mColumnHeaderTimer.Start();
            }
        }

        /// <summary>
        /// handles updating from the user resizing columns on the control
        /// </summary>
        private void HandleColumnWidthChanged( object sender, ColumnWidthChangedEventArgs e ) {
            // only save to the header if we have some waypoints, and some columns
            if ( ( this.Visible )
                && ( mCache.Count != 0 )
                && ( Columns.Count > 0 ) ) {
                // Widths are saved only while visible and filled, so the empty or hidden states
                // never overwrite the stored layout.
                mHeader.Save( this );
            }
        }

        /// <summary>
        /// handles updating from the user columns being resized on the control after a selected delay,
        /// which allows the user to reorder multiple columns quickly.
        /// </summary>
        private void HandleColumnHeaderTimerTick( object sender, EventArgs e ) {
            // The timer is stopped first so the save happens once per burst of reorders.
            mColumnHeaderTimer.Stop();
            mHeader.Save( this );
        }

        /// <summary>
        /// Performs the work needed to update the list when the cache changes...
        /// </summary>
        private void HandleDisplayCacheChanged() {
            // reassign the count after these changes are handled...
            VirtualListSize = mCache.Count;

            // needed to properly construct the header drawing....
            mHeader.NameColumnVisible( true );
            // Status, battery and both signal columns appear only when the cache reports extended
            // status; the others are always shown.
            mHeader.StatusColumnVisible( mCache.HasExtendedStatus );
            mHeader.DistanceColumnVisible( true );
            mHeader.TraveledColumnVisible( true );
            mHeader.SpeedColumnVisible( true );
            mHeader.BatteryColumnVisible( mCache.HasExtendedStatus );
            mHeader.GpsSignalColumnVisible( mCache.HasExtendedStatus );
            mHeader.CommSignalColumnVisible( mCache.HasExtendedStatus );

            AdjustColumnsWidth();
            Invalidate();
        }

        /// <summary>
       /// Handles requests for list items on a virtual list by converting them to
       /// acceptable items on-the-fly.
       /// </summary>
        private void HandleRetrieveVirtualItem( object aSender, RetrieveVirtualItemEventArgs aArgs ) {
            // In virtual mode the ListView owns no items, so every row it draws is fetched from
            // the cache by index here.
            aArgs.Item = mCache.GetItem( aArgs.ItemIndex );
        }

        /// <summary>
        /// handles mouse double clicks which can be used to trigger a zoom to a point on the map
        /// </summary>
        private void HandleDoubleClick( object sender, MouseEventArgs e ) {
            CenterOnSelection();
        }

        /// <summary>
        /// responsible for adding any selected item indices to the collection and updating
        /// what is currently selected by way of the control.
        /// </summary>
        private void HandleItemSelectionChanged( object aSender, ListViewItemSelectionChangedEventArgs aArgs ) {
	        // With nothing selected, the selection is not pushed, but the follow state is still
	        // rechecked.
	        if ( SelectedIndices.Count > 0 ) {
		        AddContactsToSelection();
	        }
	        CheckForFollowChanges();
        }

        /// <summary>
        /// responsible for adding any selected item indices to the collection and updating
        /// what is currently selected by way of the control.
        /// </summary>
        private void HandleVirtualItemsSelectionRangeChanged( object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e ) {
	        if ( SelectedIndices.Count > 0 ) {
		        AddContactsToSelection();
	        }
	        CheckForFollowChanges();
        }

        /// <summary>
        /// handles actual API notifications that are required to ensure proper column sizing
        /// </summary>
	    private bool HandleNotfiy( ref Message aMessage ) {
            unsafe {
		        IntPtr param1 = aMessage.LParam;
                tagNMHEADERW* lHeader = ( tagNMHEADERW* )param1.ToPointer();
                // A header notification code of -325 is the one this control answers by sizing the
                // column itself; any other code falls through to the default handling.
                if ( ( int )lHeader->hdr.code == -325 ) {
			        int lItem = lHeader->iItem;
			        // The index comes from the native header and is checked against Columns before
			        // use so an index past the last column is never passed to AdjustColumnWidth.
			        if ( lItem < Columns.Count ) {
				        AdjustColumnWidth( lItem );
                        IntPtr lResult = (System.IntPtr)1;
				        // A result of 1 together with returning true keeps the base WndProc from
				        // also handling the notification.
				        aMessage.Result = lResult;
				        return ( true );
			        }
		        }
	        }

	        return ( false );

        }

        /// <summary>
        /// responsible for resizing a column for this control
        /// </summary>
        private void AdjustColumnWidth( int iItem ) {
            using ( System.Drawing.Graphics lGraphics = this.CreateGraphics() ) {
                ColumnHeader lColumnHeader = this.Columns[iItem];
                NativeInterop.PersistentColumnHeader_t.ColumnHeaderTag lPersistentColumnHeader = lColumnHeader.Tag as NativeInterop.PersistentColumnHeader_t.ColumnHeaderTag;
                // Columns without a persistent tag, or marked hidden, keep their width.
                if ( ( lPersistentColumnHeader == null ) || lPersistentColumnHeader.IsHidden ) {
                    return;
                }

                // first we calculate based upon the column header size...
                SizeF lColumnHeaderTextSize = lGraphics.MeasureString( lColumnHeader.Text, this.Font );
                // The header text width plus 8 pixels is the floor, e.g. text measuring 52.7 gives
                // 60.
                int lWidth = ( int )lColumnHeaderTextSize.Width + 8;
                lColumnHeader.Width = lWidth;

                // next we calulate based upon the sizes of each row...
                for ( int i = 0; ( i < this.Items.Count ); ++i ) {
                    ListViewItem lItem = this.Items[i];
                    if ( lItem.SubItems.Count > iItem ) {
                        ListViewItem.ListViewSubItem lSubItem = lItem.SubItems[iItem];

                        // attentive developers will notice that we have to account for the image tag
                        //  in addition to spacing needs...
                        int lSubItemWidth = 0;
                        ImageSubItem_t lImageSubItem = lSubItem.Tag as ImageSubItem_t;
                        if ( lImageSubItem != null ) {
                            // An image subitem adds the image width plus 4, so a 16-pixel icon
                            // with 30-pixel text needs 30 + 20 + 4 = 54.
                            lSubItemWidth = lImageSubItem.Image.Width + 4;
                        }
                        SizeF lSubItemTextSize = lGraphics.MeasureString( lSubItem.Text, this.Font );
                        lSubItemWidth = ( int )lSubItemTextSize.Width + lSubItemWidth + 4;
                        // The column only grows here, so the widest row or the header decides the
                        // final width.
                        if ( lSubItemWidth > lColumnHeader.Width ) {
                            lColumnHeader.Width = lSubItemWidth;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// responsible for updating data when the display data group selection changes....
        /// </summary>
        private void HandleSelectedDisplayGroupChanged( DisplayGroup_t aNewSelectedGroup ) {
            // Only a base station group selection refills the cache; other groups leave the list
            // as it is.
            if ( aNewSelectedGroup is BaseStationGps_t ) {
                mCache.Fill();
            }
        }
        #endregion

        /// <summary>
        /// The list's context menu only stands in for the header menu: opened over the header it
        /// gives way to the reset item.
        /// </summary>
        private void Initialize() {
            mResetHeadersMenuItem.Text = Module1.GetResourceManager().GetString( "Reset Columns" );
            ContextMenuStrip = new ContextMenuStrip( this.components );
            ContextMenuStrip.Opening += new CancelEventHandler( HandleMenuOpening );
        }

        /// <summary>
        /// The selected contacts become the selection of the base station's data (each contact is
        /// the waypoint it names).
        /// </summary>
        private unsafe void AddContactsToSelection() {
            Selection_t lSelection = Module1.GetSelection();
            foreach ( int lIndex in SelectedIndices ) {
                gdb.WaypointId_t* lId = Module1.FindWaypointId( lSelection.DisplayDatabase(), mCache.GetItem( lIndex ).ContactName );
                if ( lId != null ) {
                    lSelection.Set( lId );
                }
            }
        }

        /// <summary>
        /// Pans the map to the selected contacts; with none selected nothing moves.
        /// </summary>
        public void CenterOnSelection() {
            if ( SelectedIndices.Count > 0 ) {
                Module1.GetUserDataEditor().PanToSelection();
            }
        }

        /// <summary>
        /// Keeps what the follow mode asks for on the map: the selected contacts, the base
        /// station's whole data, or both.
        /// </summary>
        private unsafe void CheckForFollowChanges() {
            if ( ( mCurrentFollowMode == FollowMode_t.eFollowSelected ) || ( mCurrentFollowMode == FollowMode_t.eFollowBoth ) ) {
                CenterOnSelection();
            }
            if ( ( ( mCurrentFollowMode == FollowMode_t.eFollowBaseStation ) || ( mCurrentFollowMode == FollowMode_t.eFollowBoth ) )
                && ( Module1.GetSelectedGpsGroup() != null ) ) {
                Module1.PanToDatabase( Module1.GetSelection().DisplayDatabase() );
            }
        }

        private void ReleaseResources() {
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t( HandleUnitsUpdated );
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t( HandleSelectedDisplayGroupChanged );
            mCache.DisplayCacheChanged -= new BaseStationContactsCacheChangedHandler( HandleDisplayCacheChanged );
            mCache.Dispose();
            if ( components != null ) {
                components.Dispose();
            }
        }

        #region fields

        //! required designer variable....
        private System.ComponentModel.IContainer components = null;

        #endregion
    }

}
