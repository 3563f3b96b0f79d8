/*
 * A WinForms panel that shows one geocache's name, type, placer, coordinates, ratings, container,
 * tags and found status, either alone or through one of its waypoints. Init fills the labels
 * through Display and then SetAllBindings, which binds the coordinates and subscribes to cache and
 * settings events. The waypoint form also follows the waypoint's links, symbol and display mode
 * and lets the combo write a chosen mode back. Unbind removes those bindings and subscriptions;
 * Dispose calls it, and it must run before Init is called again, since each Init adds its handlers
 * anew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class GeoCacheDetails_t : System.Windows.Forms.UserControl
	{
		private IContainer components;
		private GeoCacheTag_t mGeoCache;

		/// <summary>
		/// Null when a cache is shown alone; when set, it supplies the link, the bound position and
		/// the display mode, and the combo is shown.
		/// </summary>
		private WaypointTag_t mWaypoint;

		private TableLayoutPanel mTableLayout;

		private TableLayoutPanel mStatsLayout;

		private TableLayoutPanel mTagsLayout;

		private GeoCacheTypePictureBox_t mTypeImage;

		private Label mName;

		private Label mPlaced;

		private Label mCoordinates;

		private ComboBox mDisplayMode;

		private BullsEyePictureBox_t mBullsEyeImage;

		private RatingPictureBox_t mDifficultyImage;

		private RatingPictureBox_t mTerrainImage;

		private Label mDifficulty;

		private Label mTerrain;

		private Label mAwesomeness;

		private Label mSize;

		private LinkLabel mLink;

		private LinkLabel mTags;

		private ContainerPictureBox_t mContainerImage;

		private Label mDifficultyLabel;

		private Label mTerrainLabel;

		private Label mSizeLabel;

		private Label mAwesomenessLabel;

		private Label mTagsLabel;

		private ToolTip mToolTip;

		private Label mFoundStatus;

		/// <summary>
		/// Kept so HandleGeoSettingsChanged can make the coordinates text be read and formatted
		/// again.
		/// </summary>
		private Binding mCoordinatesBinding;

		public GeoCacheDetails_t()
		{
			InitializeComponent();
			mTypeImage.Init(mToolTip);
			mDifficultyImage.Init(mToolTip);
			mTerrainImage.Init(mToolTip);
			mContainerImage.Init(mToolTip);
			// Each value label gets a fixed colored background with white text, and below they
			// share one bold font.
			mAwesomeness.BackColor = Color.FromArgb(228, 142, 74);
			mAwesomeness.ForeColor = Color.White;
			mDifficulty.BackColor = Color.FromArgb(92, 111, 143);
			mDifficulty.ForeColor = Color.White;
			mSize.BackColor = Color.FromArgb(150, 144, 80);
			mSize.ForeColor = Color.White;
			mTerrain.BackColor = Color.FromArgb(226, 177, 107);
			mTerrain.ForeColor = Color.White;
			using (FontHolder lBoldFont = new FontHolder(new Font(mAwesomeness.Font.Name, mAwesomeness.Font.Size, FontStyle.Bold)))
			{
				mAwesomeness.Font = lBoldFont.Get();
				mDifficulty.Font = lBoldFont.Get();
				mSize.Font = lBoldFont.Get();
				mTerrain.Font = lBoldFont.Get();
				mDisplayMode.BeginUpdate();
				// The combo holds three display modes; HandleDisplayModeChanged selects among
				// these items by the waypoint's mode.
				mDisplayMode.Items.Add((object)DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName));
				mDisplayMode.Items.Add((object)DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolOnly));
				mDisplayMode.Items.Add((object)DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndDescription));
				mDisplayMode.EndUpdate();
			}
		}

		public void Init(GeoCacheTag_t aGeocacheTag, string aUrl)
		{
			mGeoCache = aGeocacheTag;
			mWaypoint = null;
			// The cache code becomes the link text, and it is a clickable link only when a URL is
			// given.
			mLink.Text = aGeocacheTag.Code;
			if (!string.IsNullOrEmpty(aUrl))
			{
				mLink.Links.Add(0, mLink.Text.Length, (object)aUrl);
			}
			// Display runs before SetAllBindings, which subscribes to mGeoCache and so needs it
			// set.
			Display();
			SetAllBindings();
		}

		public void Init(WaypointTag_t aWptTag)
		{
			mGeoCache = aWptTag.GeoCache;
			mWaypoint = aWptTag;
			InitLink();
			Display();
			SetAllBindings();
			mWaypoint.LinksChanged += new EventHandler(HandleLinksChanged);
			mWaypoint.DisplayModeChanged += new EventHandler(HandleDisplayModeChanged);
			mWaypoint.SymbolChanged += new EventHandler(HandleFoundStatusChanged);
			// The combo handler is attached last, so filling the combo in Display cannot write a
			// mode back to the waypoint.
			mDisplayMode.SelectedIndexChanged += HandleDisplayModeComboChanged;
		}

		public void Unbind()
		{
			// Handlers are removed with new delegate instances, which works because delegates with
			// the same target and method compare equal.
			mCoordinates.DataBindings.Clear();
			if (mGeoCache != null)
			{
				mGeoCache.NameChanged -= new EventHandler(HandleTitleChanged);
				mGeoCache.DataChanged -= new EventHandler(HandleCacheDataChanged);
				mGeoCache = null;
			}
			if (mWaypoint != null)
			{
				mWaypoint.LinksChanged -= new EventHandler(HandleLinksChanged);
				mWaypoint.DisplayModeChanged -= new EventHandler(HandleDisplayModeChanged);
				mDisplayMode.SelectedIndexChanged -= HandleDisplayModeComboChanged;
				mWaypoint.SymbolChanged -= new EventHandler(HandleFoundStatusChanged);
				mWaypoint = null;
			}
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
		}

		protected override void OnDockChanged(EventArgs aArgs)
		{
			base.OnDockChanged(aArgs);
			// The inner table takes the same dock as the control, so docking the control also
			// docks its content.
			mTableLayout.Dock = this.Dock;
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager r = new ComponentResourceManager(typeof(GeoCacheDetails_t));
			this.mTypeImage = new GeoCacheTypePictureBox_t();
			this.mName = new Label();
			this.mPlaced = new Label();
			this.mCoordinates = new Label();
			this.mSizeLabel = new Label();
			this.mDifficultyLabel = new Label();
			this.mTerrainLabel = new Label();
			this.mAwesomeness = new Label();
			this.mSize = new Label();
			this.mAwesomenessLabel = new Label();
			this.mDifficulty = new Label();
			this.mTerrain = new Label();
			this.mDifficultyImage = new RatingPictureBox_t();
			this.mTerrainImage = new RatingPictureBox_t();
			this.mBullsEyeImage = new BullsEyePictureBox_t();
			this.mContainerImage = new ContainerPictureBox_t();
			this.mLink = new LinkLabel();
			this.mTags = new LinkLabel();
			this.mTableLayout = new TableLayoutPanel();
			this.mStatsLayout = new TableLayoutPanel();
			this.mDisplayMode = new ComboBox();
			this.mTagsLayout = new TableLayoutPanel();
			this.mTagsLabel = new Label();
			this.mFoundStatus = new Label();
			this.mToolTip = new ToolTip(this.components);
			TableLayoutPanel lTableLayoutPanel1 = new TableLayoutPanel();
			TableLayoutPanel lTableLayoutPanel2 = new TableLayoutPanel();
			lTableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)mTypeImage).BeginInit();
			lTableLayoutPanel2.SuspendLayout();
			((ISupportInitialize)mDifficultyImage).BeginInit();
			((ISupportInitialize)mTerrainImage).BeginInit();
			((ISupportInitialize)mBullsEyeImage).BeginInit();
			((ISupportInitialize)mContainerImage).BeginInit();
			this.mTableLayout.SuspendLayout();
			this.mStatsLayout.SuspendLayout();
			this.mTagsLayout.SuspendLayout();
			this.SuspendLayout();
			r.ApplyResources(lTableLayoutPanel1, "theTitleLayout");
			lTableLayoutPanel1.Controls.Add(this.mTypeImage, 0, 0);
			lTableLayoutPanel1.Controls.Add(this.mName, 1, 0);
			lTableLayoutPanel1.Name = "theTitleLayout";
			r.ApplyResources(mTypeImage, "mTypeImage");
			mTypeImage.Name = "mTypeImage";
			mTypeImage.TabStop = false;
			r.ApplyResources(mName, "mName");
			mName.MinimumSize = new Size(0, 22);
			mName.Name = "mName";
			mName.UseMnemonic = false;
			r.ApplyResources(lTableLayoutPanel2, "theInfoLayout");
			lTableLayoutPanel2.Controls.Add(this.mPlaced, 0, 0);
			lTableLayoutPanel2.Controls.Add(this.mCoordinates, 1, 0);
			lTableLayoutPanel2.Name = "theInfoLayout";
			r.ApplyResources(mPlaced, "mPlaced");
			mPlaced.Name = "mPlaced";
			r.ApplyResources(mCoordinates, "mCoordinates");
			mCoordinates.Name = "mCoordinates";
			r.ApplyResources(mSizeLabel, "mSizeLabel");
			mSizeLabel.Name = "mSizeLabel";
			r.ApplyResources(mDifficultyLabel, "mDifficultyLabel");
			mDifficultyLabel.Name = "mDifficultyLabel";
			r.ApplyResources(mTerrainLabel, "mTerrainLabel");
			mTerrainLabel.Name = "mTerrainLabel";
			r.ApplyResources(mAwesomeness, "mAwesomeness");
			mAwesomeness.MinimumSize = new Size(22, 17);
			mAwesomeness.Name = "mAwesomeness";
			r.ApplyResources(mSize, "mSize");
			mSize.MinimumSize = new Size(22, 17);
			mSize.Name = "mSize";
			r.ApplyResources(mAwesomenessLabel, "mAwesomenessLabel");
			mAwesomenessLabel.Name = "mAwesomenessLabel";
			r.ApplyResources(mDifficulty, "mDifficulty");
			mDifficulty.MinimumSize = new Size(22, 17);
			mDifficulty.Name = "mDifficulty";
			r.ApplyResources(mTerrain, "mTerrain");
			mTerrain.MinimumSize = new Size(22, 17);
			mTerrain.Name = "mTerrain";
			r.ApplyResources(mDifficultyImage, "mDifficultyImage");
			mDifficultyImage.Name = "mDifficultyImage";
			mDifficultyImage.TabStop = false;
			r.ApplyResources(mTerrainImage, "mTerrainImage");
			mTerrainImage.Name = "mTerrainImage";
			mTerrainImage.TabStop = false;
			r.ApplyResources(mBullsEyeImage, "mBullsEyeImage");
			mBullsEyeImage.Name = "mBullsEyeImage";
			mStatsLayout.SetRowSpan(mBullsEyeImage, 2);
			mBullsEyeImage.TabStop = false;
			r.ApplyResources(mContainerImage, "mContainerImage");
			mContainerImage.Name = "mContainerImage";
			mContainerImage.TabStop = false;
			r.ApplyResources(mLink, "mLink");
			mLink.Name = "mLink";
			mLink.TabStop = true;
			mLink.LinkClicked += new LinkLabelLinkClickedEventHandler(HandleLinkClicked);
			r.ApplyResources(mTags, "mTags");
			mTags.MaximumSize = new Size(200, 0);
			mTags.Name = "mTags";
			mTags.TabStop = true;
			mTags.LinkClicked += new LinkLabelLinkClickedEventHandler(HandleLinkClicked);
			r.ApplyResources(mTableLayout, "mTableLayout");
			mTableLayout.Controls.Add(mStatsLayout, 0, 2);
			mTableLayout.Controls.Add(lTableLayoutPanel2, 0, 1);
			mTableLayout.Controls.Add(lTableLayoutPanel1, 0, 0);
			mTableLayout.Controls.Add(mTagsLayout, 0, 3);
			mTableLayout.Name = "mTableLayout";
			r.ApplyResources(mStatsLayout, "mStatsLayout");
			mStatsLayout.Controls.Add(mDisplayMode, 8, 0);
			mStatsLayout.Controls.Add(mLink, 8, 1);
			mStatsLayout.Controls.Add(mSize, 6, 0);
			mStatsLayout.Controls.Add(mAwesomeness, 6, 1);
			mStatsLayout.Controls.Add(mSizeLabel, 5, 0);
			mStatsLayout.Controls.Add(mAwesomenessLabel, 5, 1);
			mStatsLayout.Controls.Add(mDifficulty, 3, 0);
			mStatsLayout.Controls.Add(mTerrain, 3, 1);
			mStatsLayout.Controls.Add(mDifficultyImage, 2, 0);
			mStatsLayout.Controls.Add(mDifficultyLabel, 1, 0);
			mStatsLayout.Controls.Add(mTerrainLabel, 1, 1);
			mStatsLayout.Controls.Add(mTerrainImage, 2, 1);
			mStatsLayout.Controls.Add(mBullsEyeImage, 0, 0);
			mStatsLayout.Controls.Add(mContainerImage, 7, 0);
			mStatsLayout.Name = "mStatsLayout";
			r.ApplyResources(mDisplayMode, "mDisplayMode");
			mDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
			mDisplayMode.FormattingEnabled = true;
			mDisplayMode.MinimumSize = new Size(125, 0);
			mDisplayMode.Name = "mDisplayMode";
			mToolTip.SetToolTip(mDisplayMode, r.GetString("mDisplayMode.ToolTip"));
			r.ApplyResources(mTagsLayout, "mTagsLayout");
			mTagsLayout.Controls.Add(mTags, 1, 0);
			mTagsLayout.Controls.Add(mTagsLabel, 0, 0);
			mTagsLayout.Controls.Add(mFoundStatus, 2, 0);
			mTagsLayout.Name = "mTagsLayout";
			r.ApplyResources(mTagsLabel, "mTagsLabel");
			mTagsLabel.Name = "mTagsLabel";
			r.ApplyResources(mFoundStatus, "mFoundStatus");
			mFoundStatus.Name = "mFoundStatus";
			r.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(mTableLayout);
			this.Name = "GeoCacheDetails_t";
			lTableLayoutPanel1.ResumeLayout(false);
			lTableLayoutPanel1.PerformLayout();
			((ISupportInitialize)mTypeImage).EndInit();
			lTableLayoutPanel2.ResumeLayout(false);
			lTableLayoutPanel2.PerformLayout();
			((ISupportInitialize)mDifficultyImage).EndInit();
			((ISupportInitialize)mTerrainImage).EndInit();
			((ISupportInitialize)mBullsEyeImage).EndInit();
			((ISupportInitialize)mContainerImage).EndInit();
			this.mTableLayout.ResumeLayout(false);
			this.mTableLayout.PerformLayout();
			this.mStatsLayout.ResumeLayout(false);
			this.mStatsLayout.PerformLayout();
			this.mTagsLayout.ResumeLayout(false);
			this.mTagsLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}


		private void InitLink()
		{
			// The label's links are cleared first, so with an empty Links list the name is shown
			// as plain text; only the first link is used, and it also becomes the tooltip.
			mLink.Links.Clear();
			mLink.Text = mWaypoint.Name;
			using (List<string>.Enumerator enumerator = mWaypoint.Links.GetEnumerator())
			{
				if (enumerator.MoveNext())
				{
					string lLink = enumerator.Current;
					mLink.Links.Add(0, mLink.Text.Length, (object)lLink);
					mToolTip.SetToolTip(mLink, lLink);
				}
			}
		}

		private void SetAllBindings()
		{
			object bindings;
			if (mWaypoint != null)
			{
				WaypointTag_t waypointTag_t = mWaypoint;
				bindings = waypointTag_t;
			}
			else
			{
				GeoCacheTag_t geoCacheTag_t = mGeoCache;
				bindings = geoCacheTag_t;
			}
			// The label shows the waypoint's position if there is one, else the cache's;
			// formatting is on so the Format handler makes the text, and Never keeps the label
			// from writing back.
			mCoordinatesBinding = new Binding("Text", bindings, "Position", true, DataSourceUpdateMode.Never);
			mCoordinatesBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
			mCoordinates.DataBindings.Add(mCoordinatesBinding);
			Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			mGeoCache.NameChanged += new EventHandler(HandleTitleChanged);
			mGeoCache.DataChanged += new EventHandler(HandleCacheDataChanged);
		}


		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// The try block lets base.Dispose run even if unbinding throws.
				try
				{
					ReleaseComponents();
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

		/// <summary>
		/// Fills every field from the geocache; the display mode combo shows only for a waypoint
		/// and then shows the waypoint's mode.
		/// </summary>
		private void Display()
		{
			InitTitle();
			mPlaced.Text = JoinNonEmpty(", ", mGeoCache.PlacedBy, mGeoCache.PlacedOn);
			mDifficulty.Text = FormatRating(mGeoCache.Difficulty);
			mDifficultyImage.Rating = mGeoCache.Difficulty;
			mTerrain.Text = FormatRating(mGeoCache.Terrain);
			mTerrainImage.Rating = mGeoCache.Terrain;
			mSize.Text = FormatRating(mGeoCache.Size);
			mAwesomeness.Text = FormatRating(mGeoCache.Awesomeness);
			mContainerImage.Container = mGeoCache.Container;
			List<string> lTags = new List<string>();
			if (mGeoCache.Tags != null)
			{
				lTags.AddRange(mGeoCache.Tags);
			}
			mTags.Text = string.Join(", ", lTags.ToArray());
			// The tags row is hidden only when there are no tags and no found status.
			mTagsLayout.Visible = lTags.Count > 0 || !string.IsNullOrEmpty(mGeoCache.FoundStatus);
			mFoundStatus.Text = mGeoCache.FoundStatus;
			mDisplayMode.Visible = mWaypoint != null;
			// Called directly to sync the combo with the waypoint's mode; with no waypoint it does
			// nothing.
			HandleDisplayModeChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The title is the cache's name beside the icon of its type.
		/// </summary>
		private void InitTitle()
		{
			mName.Text = mGeoCache.Name;
			mTypeImage.CacheType = mGeoCache.Type;
		}

		/// <summary>
		/// Drops the bindings and subscriptions first, so no handler outlives the control, then the
		/// designer's components.
		/// </summary>
		private void ReleaseComponents()
		{
			Unbind();
			if (components != null)
			{
				components.Dispose();
			}
		}

		private static string FormatRating(float aRating)
		{
			// Keeps at most one decimal in the current culture: 3 gives "3", 2.5 gives "2.5", or
			// "2,5" where comma is the decimal mark.
			return aRating.ToString("0.#", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Null and empty parts are dropped before joining, so "A", "" and "B" with ", " give "A,
		/// B", not "A, , B".
		/// </summary>
		private static string JoinNonEmpty(string aSeparator, params string[] aParts)
		{
			List<string> lParts = new List<string>();
			foreach (string lPart in aParts)
			{
				if (!string.IsNullOrEmpty(lPart))
				{
					lParts.Add(lPart);
				}
			}
			return string.Join(aSeparator, lParts.ToArray());
		}

		private void HandleLinksChanged(object sender, EventArgs e)
		{
			InitLink();
		}

		private void HandleFoundStatusChanged(object sender, EventArgs e)
		{
			// Runs on the waypoint's SymbolChanged but reads the status from the cache.
			mFoundStatus.Text = mGeoCache.FoundStatus;
		}

		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Both mLink and mTags use this handler; a link without string data, such as the
			// default link over a label's whole text, opens nothing.
			string lLinkData = e.Link.LinkData as string;
			if (!string.IsNullOrEmpty(lLinkData))
			{
				Module1.OpenLink(lLinkData);
			}
		}

		private void HandleGeoSettingsChanged()
		{
			if (mCoordinatesBinding != null)
			{
				// Reads Position again, so the coordinates are formatted anew under the changed
				// settings.
				mCoordinatesBinding.ReadValue();
			}
		}

		private void HandleTitleChanged(object aSender, EventArgs aArgs)
		{
			InitTitle();
		}

		private void HandleCacheDataChanged(object aSender, EventArgs aArgs)
		{
			Display();
		}

		private void HandleDisplayModeChanged(object aSender, EventArgs aArgs)
		{
			if (mWaypoint != null)
			{
				// Setting the selection here raises the combo's SelectedIndexChanged; the scope
				// names HandleDisplayModeComboChanged so that handler does not write the same mode
				// back to the waypoint.
				using (new Detach_t(mDisplayMode, "SelectedIndexChanged", new EventHandler(HandleDisplayModeComboChanged)))
				{
					if (!Module1.IsSupportedDisplayMode(mWaypoint.DisplayMode))
					{
						// A mode outside the combo's items leaves it with nothing selected.
						mDisplayMode.SelectedIndex = -1;
					}
					else
					{
						mDisplayMode.SelectedItem = (object)mWaypoint.DisplayMode;
					}
				}
			}
		}

		private void HandleDisplayModeComboChanged(object aSender, EventArgs aArgs)
		{
			// Index -1 is the empty selection set for an unsupported mode, and it is never written
			// to the waypoint.
			if (mWaypoint != null && mDisplayMode.SelectedIndex != -1)
			{
				DisplayModeTag_t lDisplayModeTag = mDisplayMode.SelectedItem as DisplayModeTag_t;
				if (lDisplayModeTag != null)
				{
					// Setting DisplayMode raises DisplayModeChanged; the scope names
					// HandleDisplayModeChanged so the new mode is not pushed back into the combo
					// during this change.
					using (new Detach_t(mWaypoint, "DisplayModeChanged", new EventHandler(HandleDisplayModeChanged)))
					{
						mWaypoint.DisplayMode = lDisplayModeTag;
					}
				}
			}
		}
	}
}
