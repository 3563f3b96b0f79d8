namespace bc
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	internal unsafe partial class TrackPointsList_t : SelectionListView_t
	{
		public TrackPointsList_t()
			: base()
		{
			mHeader = new TrackPointsHeader_t(Module1.GetTrackPointListNarrative(), "TrackPointList");
			mReadOnly = false;
			mCache = new TrackPointsListCache_t();
			mUpdatingSelection = false;
			mAutoCenterMap = false;
			mInBulkOperation = false;

			try
			{
				InitializeComponent();
				Initialize();
				// Restoring the saved layout needs the columns that the steps above create.
				mHeader.Restore(this);

				NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
				Module1.GetSettingsEventsInstance().GeoSettingsChanged += HandleGeoSettingsChanged;
				mCache.BeforeDisplayCacheChanged += HandleBeforeDisplayCacheChanged;
				mCache.DisplayCacheChanged += HandleDisplayCacheChanged;
			}
			catch
			{
				// Releases what the base control holds if any step above throws, because the
				// caller never gets an object to dispose.
				base.Dispose(true);
				throw;
			}
		}

		//
		//	PUBLIC
		//

		new public void ShowProperties()
		{
			// The list is filled before the handlers are attached, so the column changes made
			// while filling are not saved.
			FillList();

			ColumnWidthChanged += HandleColumnWidthChanged;
			ColumnReordered += HandleColumnReordered;
			Module1.GetActiveData().Events().ActiveTrackSubSelectionChanged += HandleActiveTrackSubSelectionChanged;
			Module1.GetActiveData().Events().ActiveTrackUpdated += HandleActiveTrackUpdated;
		}

		/// <summary>
		/// Removes the handlers added by ShowProperties, so a hidden list no longer follows the
		/// active track. Each call to ShowProperties needs one matching call here, or the handlers
		/// run more than once.
		/// </summary>
		new public void HideProperties()
		{
			ColumnWidthChanged -= HandleColumnWidthChanged;
			ColumnReordered -= HandleColumnReordered;
			Module1.GetActiveData().Events().ActiveTrackSubSelectionChanged -= HandleActiveTrackSubSelectionChanged;
			Module1.GetActiveData().Events().ActiveTrackUpdated -= HandleActiveTrackUpdated;
		}

		
		public void ClearSelection()
		{
			SelectedIndices.Clear();
			Module1.GetActiveData().ClearTrackSubSelection();
		}

		public event EventHandler UpdateTrackStats;


		public bool ReadOnly
		{
			get
			{
				return mReadOnly;
			}
			set
			{
				mReadOnly = value;
			}
		}

		public bool AutoCenterMap
		{
			get
			{
				return mAutoCenterMap;
			}
			set
			{
				mAutoCenterMap = value;
				// Turning this on centers the map on the current selection straight away, not only
				// on the next change.
				if (value == true)
				{
					CenterOnSelection();
				}
			}
		}

		//
		//	PROTECTED
		//

		protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
		{
			bool rtn;

			// Ctrl+Space is reported as handled so the list view does not act on it.
			if (aKeyData == (Keys.Space | Keys.Control))
			{
				rtn = true;
			}
			else
			{
				rtn = base.ProcessCmdKey(ref aMessage, aKeyData);
			}

			return rtn;
		}

		protected override void WndProc(ref Message aMessage)
		{
			// Windows reports the Ctrl state in WParam of mouse messages; with MK_CONTROL cleared,
			// the base list view treats a Ctrl+click as a plain click, so the click replaces the
			// selection instead of toggling one row, which keeps the selection a single block.
			if ((aMessage.Msg == 0x201 /* WM_LBUTTONDOWN */) || (aMessage.Msg == 0x202 /* WM_LBUTTONUP */))
			{
				uint rtn;

				rtn = (uint)aMessage.WParam.ToInt32();
				if ((rtn & 0x0008 /* MK_CONTROL */) != 0)
				{
					//remove the MK_CONTROL so that WM_LBUTTONDOWN/WM_LBUTTONUP are trigger correctly.
					IntPtr wParam = new IntPtr((int)rtn ^ 0x0008);

					aMessage.WParam = wParam;
				}
			}

			base.WndProc(ref aMessage);
		}

		protected override void OnVirtualItemsSelectionRangeChanged(ListViewVirtualItemsSelectionRangeChangedEventArgs aArgs)
		{
			// Set while selection is pushed from the track into the list; skipping the write-back
			// here keeps the two selections from feeding each other.
			if (mUpdatingSelection == true)
			{
				//do nothing for performance
				base.OnVirtualItemsSelectionRangeChanged(aArgs);
			}
			else
			{
				// The handler is detached while this control writes the sub-selection back, so the
				// change it raises does not come back in and reselect rows the user is still
				// changing.
				using (NativeInterop.Detach_t event_detach = new NativeInterop.Detach_t(Module1.GetActiveData().Events(), "ActiveTrackSubSelectionChanged", new ActiveDataEventHandler_t(HandleActiveTrackSubSelectionChanged)))
				{
					// During paste the selection is written once at the end, so the per-change
					// updates and stats events are skipped.
					if (mInBulkOperation == false)
					{
						if ((aArgs.IsSelected == true) && (SelectedIndices.Count > 0))
						{
							UpdateActiveDataTrackSubSelection();
						}


						if (UpdateTrackStats != null)
						{
							UpdateTrackStats(this, new EventArgs());
						}
					}

					base.OnVirtualItemsSelectionRangeChanged(aArgs);
				}
			}
		}

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs aArgs)
		{
			// Without a known active track there is no sub-selection to update, so only the base
			// behaviour runs.
			if ((mUpdatingSelection == false) && (Module1.GetActiveData().ActiveTrackIsKnown() == true))
			{
				using (NativeInterop.Detach_t event_detach = new NativeInterop.Detach_t(Module1.GetActiveData().Events(), "ActiveTrackSubSelectionChanged", new ActiveDataEventHandler_t(HandleActiveTrackSubSelectionChanged)))
				{
					if (mInBulkOperation == false)
					{
						if ((aArgs.IsSelected == true) && (SelectedIndices.Count > 0))
						{
							UpdateActiveDataTrackSubSelection();
						}


						if (UpdateTrackStats != null)
						{
							UpdateTrackStats(this, new EventArgs());
						}
					}

					base.OnItemSelectionChanged(aArgs);
				}
			}
			else
			{
				//do nothing for performance
				base.OnItemSelectionChanged(aArgs);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// A click on empty space clears the track's sub-selection.
			if ((GetItemAt(e.X, e.Y) == null) && (Module1.GetActiveData().TrackHasSubSelection() == true))
			{
				Module1.GetActiveData().ClearTrackSubSelection();
			}

		}

		protected override void OnSizeChanged(EventArgs aArgs)
		{
			//optimization for painting the list...
			Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);

			base.OnSizeChanged(aArgs);
		}

		//
		//	PRIVATE
		//

		private void FillList()
		{
			if (Module1.GetActiveData().ActiveTrackIsKnown() == true)
			{
				mCache.Fill();
			}
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackPointsList_t));
			this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mMenuImages = new System.Windows.Forms.ImageList(this.components);
			this.mSelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mDivideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mAnimateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mShowOnMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mHeaderContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mResetHeadersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mColumnHeaderTimer = new System.Windows.Forms.Timer(this.components);
			this.mContextMenu.SuspendLayout();
			this.mHeaderContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// mContextMenu
			// 
			this.mContextMenu.ImageList = this.mMenuImages;
			this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShowOnMapMenuItem,
            this.mAnimateMenuItem,
            this.mToolStripSeparator1,
            this.mCutMenuItem,
            this.mCopyMenuItem,
            this.mPasteMenuItem,
            this.mToolStripSeparator2,
            this.mDeleteMenuItem,
            this.mDivideMenuItem,
            this.mToolStripSeparator3,
            this.mSelectAllMenuItem});
			this.mContextMenu.Name = "mContextMenu";
			this.mContextMenu.Size = new System.Drawing.Size(68, 192);
			this.mContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
			// 
			// mMenuImages
			// 
			this.mMenuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mMenuImages.ImageStream")));
			this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
			this.mMenuImages.Images.SetKeyName(0, "DeleteItem.png");
			this.mMenuImages.Images.SetKeyName(1, "RenameFolder.png");
			this.mMenuImages.Images.SetKeyName(2, "AnimateItem.png");
			this.mMenuImages.Images.SetKeyName(3, "CutItem.png");
			this.mMenuImages.Images.SetKeyName(4, "CopyItem.png");
			this.mMenuImages.Images.SetKeyName(5, "PasteItem.png");
			this.mMenuImages.Images.SetKeyName(6, "PropertiesItem.png");
			this.mMenuImages.Images.SetKeyName(7, "DivideTool.png");
			this.mMenuImages.Images.SetKeyName(8, "ShowOnMap.png");
			// 
			// mSelectAllMenuItem
			// 
			this.mSelectAllMenuItem.Name = "mSelectAllMenuItem";
			this.mSelectAllMenuItem.Text = "Select All";
			this.mSelectAllMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mSelectAllMenuItem.Click += new System.EventHandler(this.HandleSelectAllClicked);
			// 
			// mToolStripSeparator1
			// 
			this.mToolStripSeparator1.Name = "mToolStripSeparator1";
			this.mToolStripSeparator1.Size = new System.Drawing.Size(64, 6);
			// 
			// mCutMenuItem
			// 
			this.mCutMenuItem.ImageIndex = 3;
			this.mCutMenuItem.Name = "mCutMenuItem";
			this.mCutMenuItem.Text = "Cut";
			this.mCutMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mCutMenuItem.Click += new System.EventHandler(this.HandleCutClicked);
			// 
			// mCopyMenuItem
			// 
			this.mCopyMenuItem.ImageIndex = 4;
			this.mCopyMenuItem.Name = "mCopyMenuItem";
			this.mCopyMenuItem.Text = "Copy";
			this.mCopyMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mCopyMenuItem.Click += new System.EventHandler(this.HandleCopyClicked);
			// 
			// mPasteMenuItem
			// 
			this.mPasteMenuItem.ImageIndex = 5;
			this.mPasteMenuItem.Name = "mPasteMenuItem";
			this.mPasteMenuItem.Text = "Paste";
			this.mPasteMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mPasteMenuItem.Click += new System.EventHandler(this.HandlePasteClicked);
			// 
			// mDeleteMenuItem
			// 
			this.mDeleteMenuItem.ImageIndex = 0;
			this.mDeleteMenuItem.Name = "mDeleteMenuItem";
			this.mDeleteMenuItem.Text = "Delete";
			this.mDeleteMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mDeleteMenuItem.Click += new System.EventHandler(this.HandleDeleteClicked);
			// 
			// mDivideMenuItem
			// 
			this.mDivideMenuItem.ImageIndex = 7;
			this.mDivideMenuItem.Name = "mDivideMenuItem";
			this.mDivideMenuItem.Text = "Divide";
			this.mDivideMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mDivideMenuItem.Click += new System.EventHandler(this.HandleDivideClicked);
			// 
			// mToolStripSeparator2
			// 
			this.mToolStripSeparator2.Name = "mToolStripSeparator2";
			this.mToolStripSeparator2.Size = new System.Drawing.Size(64, 6);
			// 
			// mToolStripSeparator3
			// 
			this.mToolStripSeparator3.Name = "mToolStripSeparator3";
			this.mToolStripSeparator3.Size = new System.Drawing.Size(64, 6);
			// 
			// mAnimateMenuItem
			// 
			this.mAnimateMenuItem.ImageIndex = 2;
			this.mAnimateMenuItem.Name = "mAnimateMenuItem";
			this.mAnimateMenuItem.Text = "Animate";
			this.mAnimateMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mAnimateMenuItem.Click += new System.EventHandler(this.HandleAnimateClicked);
			// 
			// mShowOnMapMenuItem
			// 
			this.mShowOnMapMenuItem.ImageIndex = 8;
			this.mShowOnMapMenuItem.Name = "mShowOnMapMenuItem";
			this.mShowOnMapMenuItem.Text = "Show On Map";
			this.mShowOnMapMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mShowOnMapMenuItem.Click += new System.EventHandler(this.HandleShowOnMapClicked);
			// 
			// mHeaderContextMenu
			// 
			this.mHeaderContextMenu.ImageList = this.mMenuImages;
			this.mHeaderContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mResetHeadersMenuItem});
			this.mHeaderContextMenu.Name = "mHeaderContextMenu";
			this.mHeaderContextMenu.Size = new System.Drawing.Size(68, 26);
			// 
			// mResetHeadersMenuItem
			// 
			this.mResetHeadersMenuItem.Name = "mResetHeadersMenuItem";
			this.mResetHeadersMenuItem.Text = "Reset Headers";
			this.mResetHeadersMenuItem.Size = new System.Drawing.Size(67, 22);
			this.mResetHeadersMenuItem.Click += new System.EventHandler(this.HandleResetHeadersClicked);
			// 
			// mColumnHeaderTimer
			// 
			this.mColumnHeaderTimer.Tick += new System.EventHandler(this.HandleColumnHeaderTimerTick);
			// 
			// TrackPointsList_t
			// 
			this.AllowColumnReorder = true;
			this.ContextMenuStrip = this.mContextMenu;
			this.FullRowSelect = true;
			this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.HideSelection = false;
			this.UseCompatibleStateImageBehavior = false;
			this.View = System.Windows.Forms.View.Details;
			this.VirtualMode = true;
			this.DoubleClick += new System.EventHandler(this.HandleDoubleClick);
			this.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.HandleRetrieveVirtualItem);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
			this.mContextMenu.ResumeLayout(false);
			this.mHeaderContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private string GetSelectedText()
		{
			System.Text.StringBuilder rtn;
			int i;
			int endIndex;

			rtn = new System.Text.StringBuilder();

			// Treats the selection as one block from the first to the last selected index, so
			// every row in between is copied even if it is not selected. Fails when nothing is
			// selected, so callers check for a sub-selection first.
			i = SelectedIndices[0];
			endIndex = SelectedIndices[SelectedIndices.Count - 1];
			while (i <= endIndex)
			{
				foreach (ListViewItem.ListViewSubItem sub_item in mCache.GetItem(i).SubItems)
				{
					rtn.Append(sub_item.Text);
					rtn.Append("\t");
				}
				// Drops the trailing tab after the last column, so each line holds tab-separated
				// cells and ends with a line break.
				rtn.Remove(rtn.Length - 1, 1);

				rtn.AppendLine();

				++i;
			}

			return rtn.ToString();
		}

		private void OnCopy()
		{
			SetSelectionToClipboard();
		}

		private void OnCut()
		{
			// Deletes only after the clipboard write succeeds, so a failed copy never loses
			// points.
			if (SetSelectionToClipboard() == true)
			{
				OnDelete();
			}
		}

		private void OnPaste()
		{
			int originalItemCount;
			int selectStartIndex;
			int selectEndIndex;

			try
			{
				// Reset in finally, so an exception from the paste cannot leave selection syncing
				// switched off.
				mInBulkOperation = true;

				originalItemCount = Items.Count;

				//paste before selection
				selectStartIndex = Items.Count;
				if (SelectedIndices.Count > 0)
				{
					selectStartIndex = SelectedIndices[0];
				}

				Module1.GetUserDataEditor().PasteTrackpointsToActiveTrack();

				//select all pasted items
				selectEndIndex = (Items.Count - originalItemCount);
				SetSelection(selectStartIndex, selectStartIndex + selectEndIndex - 1);
				UpdateActiveDataTrackSubSelection();


				if (UpdateTrackStats != null)
				{
					UpdateTrackStats(this, new EventArgs());
				}
			}
			finally
			{
				mInBulkOperation = false;
			}
		}

		private bool CanCopy()
		{
			bool rtn;

			rtn = ((Module1.GetActiveData().ActiveTrackIsKnown() == true) && (Module1.GetActiveData().TrackHasSubSelection() == true));

			return rtn;
		}

		private bool CanCut()
		{
			bool rtn;

			if (ReadOnly == true)
			{
				rtn = false;
			}
			else
			{
				rtn = ((Module1.GetActiveData().ActiveTrackIsKnown() == true) && (Module1.GetActiveData().TrackHasSubSelection() == true));
			}

			return rtn;
		}

		private bool CanDelete()
		{
			bool rtn;

			if (ReadOnly == true)
			{
				rtn = false;
			}
			else
			{
				rtn = ((Module1.GetActiveData().ActiveTrackIsKnown() == true) && (Module1.GetActiveData().TrackHasSubSelection() == true));
			}

			return rtn;
		}

		private bool CanPaste()
		{
			bool rtn;

			if (ReadOnly == true)
			{
				rtn = false;
			}
			else
			{
				rtn = ((Module1.GetActiveData().ActiveTrackIsKnown() == true) && (Module1.PasteTrackpointsToActiveTrack_Enabled() == true));
			}

			return rtn;
		}

		private void OnDelete()
		{
			if (SelectedIndices.Count > 0)
			{
				// Indices are taken before the delete, because the delete changes the item count
				// and the selection.
				int startIndex = SelectedIndices[0];
				bool isLastIndex = false;
				if (SelectedIndices[SelectedIndices.Count - 1] == (Items.Count - 1))
				{
					isLastIndex = true;
				}

				Module1.GetUserDataEditor().DeleteSelectedTrackData();

				// Deleting every point can leave no known active track, and then nothing is
				// selected.
				if (Module1.GetActiveData().ActiveTrackIsKnown() == true)
				{
					// If the deleted block reached the end of the list, the new last row is
					// selected; otherwise the row that moved into the old start position is
					// selected.
					if (isLastIndex == true)
					{
						SetSelection(Items.Count - 1, Items.Count - 1);
					}
					else
					{
						SetSelection(startIndex, startIndex);
					}
				}
			}
		}

		private void OnRedo()
		{
			Module1.GetUserDataEditor().Redo();
		}

		private void OnUndo()
		{
			Module1.GetUserDataEditor().Undo();
		}

		private void HandleActiveTrackUpdated()
		{
			FillList();
		}

		private void HandleKeyDown(object aSender, KeyEventArgs aKeyData)
		{
			if (aKeyData.KeyCode == Keys.Delete)
			{
				if (CanDelete() == true)
				{
					OnDelete();
				}
			}
			else if ((aKeyData.KeyCode == Keys.C) &&
				     (aKeyData.Control == true))
			{
				if (CanCopy() == true)
				{
					OnCopy();
				}
			}
			else if ((aKeyData.KeyCode == Keys.Z) &&
				     (aKeyData.Control == true))
			{
				OnUndo();
			}
			else if ((aKeyData.KeyCode == Keys.Y) &&
				     (aKeyData.Control == true))
			{
				OnRedo();
			}
			else if ((aKeyData.KeyCode == Keys.V) &&
				     (aKeyData.Control == true))
			{
				if (CanPaste() == true)
				{
					OnPaste();
				}
			}
			else if ((aKeyData.KeyCode == Keys.X) &&
				     (aKeyData.Control == true))
			{
				if (CanCut() == true)
				{
					OnCut();
				}
			}
			else if ((aKeyData.KeyCode == Keys.A) &&
				     (aKeyData.Control == true))
			{
				OnSelectAll();
			}
			else if (aKeyData.KeyCode == Keys.Escape)
			{
				Module1.GetActiveData().ClearTrackSubSelection();
			}
		}

		private void HandleMenuOpening(object aSender, CancelEventArgs aArgs)
		{
			System.Drawing.Point clientMousePosition;
			System.Drawing.Point showPoint;

			clientMousePosition = System.Windows.Forms.Control.MousePosition;
			// A right-click on the column header shows the header menu in place of the item menu.
			if (Module1.HasHeader(this, clientMousePosition) == true)
			{
				aArgs.Cancel = true;

				showPoint = System.Windows.Forms.Control.MousePosition;
				mHeaderContextMenu.Show(showPoint);
			}
			else
			{
				mCutMenuItem.Enabled = CanCut();
				mCopyMenuItem.Enabled = CanCopy();
				mDeleteMenuItem.Enabled = CanDelete();
				mPasteMenuItem.Enabled = CanPaste();
				// Zooming to the selection is disabled while playback runs.
				mShowOnMapMenuItem.Enabled = ((Convert.ToByte(Module1.GetAnimatorInstance().IsRunning()) == 0));
				mDivideMenuItem.Enabled = (ReadOnly == false) &&
										  (Module1.GetActiveData().TrackHasSubSelection() == true) &&
					                      (SelectedIndices.Count == 1);
				mAnimateMenuItem.Enabled = Module1.GetUserDataEditor().PlaybackEnabled();
			}
		}

		private void HandleCutClicked(object aSender, EventArgs aArgs)
		{
			OnCut();
		}

		private void HandleCopyClicked(object aSender, EventArgs aArgs)
		{
			OnCopy();
		}

		private void HandlePasteClicked(object aSender, EventArgs aArgs)
		{
			OnPaste();
		}

		private void HandleDeleteClicked(object aSender, EventArgs aArgs)
		{
			OnDelete();
		}

		private void HandleResetHeadersClicked(object aSender, EventArgs aArgs)
		{
			mHeader.Reset(this);

			foreach (ColumnHeader col in Columns)
			{
				// A width of -2 sizes each column to its header text.
				col.Width = -2;
			}

			FillList();
		}

		private void HandleSelectAllClicked(object aSender, EventArgs aArgs)
		{
			OnSelectAll();
		}

		private void HandleAnimateClicked(object aSender, EventArgs aArgs)
		{
			Module1.GetAnimatorInstance().Start();
		}

		private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
		{
			ZoomToSelection();
		}

		private void HandleDoubleClick(object aSender, EventArgs aArgs)
		{
			if (Module1.GetActiveData().TrackHasSubSelection() == true)
			{
				ZoomToSelection();
			}
		}

		private void HandleUnitsUpdated()
		{
			FillList();
		}

		private void HandleGeoSettingsChanged()
		{
			FillList();
		}

		private void HandleColumnReordered(object sender, ColumnReorderedEventArgs e)
		{
			// An empty or hidden list is not saved, so a layout with no content does not overwrite
			// the stored widths.
			if ((Visible == true) &&
				(mCache.Count > 0) &&
				(Columns.Count > 0))
			{
				// A reorder event is raised before the new column order takes effect, so saving is
				// left to a timer tick; saving here would store the old order.
				mColumnHeaderTimer.Start();
			}


		}

		private void HandleColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			if ((Visible == true) &&
				(mCache.Count > 0) &&
				(Columns.Count > 0))
			{
				mHeader.Save(this);
			}
		}

		private void HandleColumnHeaderTimerTick(object sender, EventArgs e)
		{
			// The timer is stopped first so one reorder saves once.
			mColumnHeaderTimer.Stop();
			mHeader.Save(this);
		}

		private void HandleDisplayCacheChanged()
		{
			VirtualListSize = mCache.Count;
			if (VirtualListSize > 0)
			{
				// Reapplies the track's sub-selection to the new rows, because the list size was
				// reset to zero.
				HandleActiveTrackSubSelectionChanged();
			}

			mHeader.IndexColumnVisible(mCache.ShowIndexColumn);
			mHeader.DepthColumnVisible(mCache.ShowDepthColumn);
			mHeader.ElevationColumnVisible(mCache.ShowElevationColumn);
			mHeader.LegLengthColumnVisible(mCache.ShowLegLengthColumn);
			// This and the time column both follow ShowTimeColumn.
			mHeader.LegTimeColumnVisible(mCache.ShowTimeColumn);
			mHeader.LegSpeedColumnVisible(mCache.ShowLegSpeedColumn);
			mHeader.LegCourseColumnVisible(mCache.ShowLegCourseColumn);
			mHeader.TimeColumnVisible(mCache.ShowTimeColumn);
			mHeader.PositionColumnVisible(mCache.ShowPositionColumn);
			mHeader.TemperatureColumnVisible(mCache.ShowTemperatureColumn);
			mHeader.HeartRateColumnVisible(mCache.ShowHeartRateColumn);
			mHeader.CadenceColumnVisible(mCache.ShowCadenceColumn);
			mHeader.AmbientPressureColumnVisible(mCache.ShowAmbientPressureColumn);
			mHeader.BarometricPressureColumnVisible(mCache.ShowBarometricPressureColumn);

			AdjustColumnsWidth();

			Invalidate();

			if (UpdateTrackStats != null)
			{
				UpdateTrackStats(this, new EventArgs());
			}
		}

		private void HandleBeforeDisplayCacheChanged()
		{
			// Setting the size to zero before the cache is rebuilt stops the list from asking for
			// rows that are being replaced.
			VirtualListSize = 0;
		}

		private void HandleRetrieveVirtualItem(object aSender, RetrieveVirtualItemEventArgs aArgs)
		{
			aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
		}

		private void DestroyManagedResources()
		{
			HideProperties();
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= HandleUnitsUpdated;
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= HandleGeoSettingsChanged;
			mCache.BeforeDisplayCacheChanged -= HandleBeforeDisplayCacheChanged;
			mCache.DisplayCacheChanged -= HandleDisplayCacheChanged;
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					DestroyManagedResources();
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

		//
		//	FIELDS
		//

		private System.ComponentModel.IContainer components;
		private ContextMenuStrip mContextMenu;
		private ContextMenuStrip mHeaderContextMenu;
		private ToolStripMenuItem mAnimateMenuItem;
		private ToolStripMenuItem mCopyMenuItem;
		private ToolStripMenuItem mCutMenuItem;
		private ToolStripMenuItem mDeleteMenuItem;
		private ToolStripMenuItem mDivideMenuItem;
		private ToolStripMenuItem mPasteMenuItem;
		private ToolStripMenuItem mShowOnMapMenuItem;
		private ToolStripMenuItem mSelectAllMenuItem;
		private ToolStripMenuItem mResetHeadersMenuItem;
		private ToolStripSeparator mToolStripSeparator1;
		private ToolStripSeparator mToolStripSeparator2;
		private ToolStripSeparator mToolStripSeparator3;
		private ImageList mMenuImages;
		private TrackPointsHeader_t mHeader;
		private System.Windows.Forms.Timer mColumnHeaderTimer;
		private bool mReadOnly;
		private TrackPointsListCache_t mCache;
		private bool mUpdatingSelection;
		private bool mAutoCenterMap;
		private bool mInBulkOperation;
	}
}
