using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	partial class FolderDataList_t
	{
		/// <summary>
		/// The list's menus and columns as designed, its header and row cache (showing the
		/// cache's filter), the cue label for an empty list, the hover, resize and label-edit
		/// timers, and the cache, selection, units and geo settings events it follows.
		/// </summary>
		public FolderDataList_t()
		{
			InitializeComponent();
			mHeader = new FolderDataListHeader_t(this);
			mCache = new FolderDataListCache_t(mHeader);
			mHeader.DisplayFilter(mCache.CurrentFilter);
			// The selection steps (a photo's Back and Next) through the rows in the list's order.
			Module1.GetSelection().Init(mCache);
			mCueLabel = new Label();
			new System.ComponentModel.ComponentResourceManager(typeof(FolderDataList_t)).ApplyResources(mCueLabel, "mCueLabel");
			mCueLabel.AutoSize = false;
			mCueLabel.BackColor = SystemColors.Window;
			mCueLabel.ForeColor = SystemColors.GrayText;
			mCueLabel.TextAlign = ContentAlignment.TopCenter;
			mCueLabel.Name = "mCueLabel";
			mHoverTimer = new System.Windows.Forms.Timer(components);
			mHoverTimer.Interval = 1000;
			mHoverTimer.Tick += new EventHandler(HandleHoverTimerTick);
			mSizeChangedTimer = new System.Windows.Forms.Timer(components);
			mSizeChangedTimer.Interval = 500;
			mSizeChangedTimer.Tick += new EventHandler(HandleSizeChangedTimerTick);
			mSuspendLabelEditTimer = new System.Windows.Forms.Timer(components);
			mSuspendLabelEditTimer.Interval = SystemInformation.DoubleClickTime;
			mSuspendLabelEditTimer.Tick += new EventHandler(HandleSuspendLabelEditTimerTick);
			mCache.BeforeDisplayCacheChange += new DisplayCacheChangedHandler(HandleBeforeDisplayCacheChange);
			mCache.DisplayCacheChanged += new DisplayCacheChangedHandler(HandleDisplayCacheChanged);
			mCache.DisplayFilterChanged += new DisplayFilterChangedHandler(HandleDisplayFilterChanged);
			Module1.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(HandleSelectionChanged);
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
		}

		/// <summary>
		/// The list is virtual: each row is the cache's item at that index of the current filter.
		/// </summary>
		protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs aArgs)
		{
			aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
			base.OnRetrieveVirtualItem(aArgs);
		}

		/// <summary>
		/// Leaves the events the constructor joined, saves the columns and lets the cache go.
		/// </summary>
		private void ReleaseResources()
		{
			mCache.BeforeDisplayCacheChange -= new DisplayCacheChangedHandler(HandleBeforeDisplayCacheChange);
			mCache.DisplayCacheChanged -= new DisplayCacheChangedHandler(HandleDisplayCacheChanged);
			mCache.DisplayFilterChanged -= new DisplayFilterChangedHandler(HandleDisplayFilterChanged);
			Module1.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(HandleSelectionChanged);
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			mCache.Dispose();
			mHeader.Dispose();
			mCueLabel.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
