using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal partial class MapContextMenu_t : ContextMenuStrip
	{
		private ToolStripMenuItem mEditMenuItem;
		private ToolStripMenuItem mOpen;
		private ToolStripMenuItem mAnimate;
		private ToolStripMenuItem mSendToItem;
		private ToolStripMenuItem mMovePointItem;
		private ToolStripMenuItem mCreateWaypointItem;
		private ToolStripMenuItem mDeleteMenuItem;
		private ToolStripMenuItem mRemoveMenuItem;
		private ToolStripMenuItem mSplitTrackItem;
		private ToolStripMenuItem mSplitTrackSegmentItem;
		private ToolStripMenuItem mInsertPointItem;
		private ToolStripMenuItem mDeleteTrackPointItem;
		private ToolStripMenuItem mModifyInTripPlannerMenuItem;
		private ToolStripMenuItem mSplitRouteItem;
		private ToolStripMenuItem mJoinSelectedTracksMenuItem;
		private ToolStripMenuItem mInvertTrackMenuItem;
		private ToolStripMenuItem mFilterTrackMenuItem;
		private ToolStripMenuItem mSetTrackToMapElevationMenuItem;
		private ToolStripMenuItem mJoinSelectedRoutesMenuItem;
		private ToolStripMenuItem mInvertRouteMenuItem;
		private ToolStripMenuItem mOptimizeRouteMenuItem;
		private ToolStripMenuItem mRecalculateRouteMenuItem;
		private ToolStripMenuItem mRemoveShapingPointsMenuItem;
		private ToolStripMenuItem mCreateDirectRouteMenuItem;
		private ToolStripMenuItem mCreateTrackFromRouteMenuItem;
		private ToolStripMenuItem mGeoTagPhotosMenuItem;
		private ToolStripMenuItem mStartMeasurementItem;
		private ToolStripMenuItem mStartRouteItem;
		private ToolStripMenuItem mBeginTrackItem;
		private ToolStripMenuItem mFindNearestPlacesItem;
		private ToolStripMenuItem mFindNearestRecentSearchItem;
		private ToolStripMenuItem mStartTripFromHereItem;
		private ToolStripMenuItem mStartTripToHereItem;
		private ToolStripMenuItem mCreateRouteUsingSelectedWaypointMenuItem;
		private ToolStripMenuItem mCreateAdventureMenuItem;
		private ToolStripMenuItem mCreateBirdsEyeImageryMenuItem;
		private ToolStripMenuItem mSendMapErrorMenuItem;
		private object mRightClickData;

		public void DisplayMenu(Panel aControl, MouseEventArgs aMouseEvent, ToolDomain_t aToolDomain)
		{
			bs.RightClickData_t rightClickData_t = new bs.RightClickData_t();
			rightClickData_t.mControl = aControl;
			rightClickData_t.mMouseEvent = aMouseEvent;
			rightClickData_t.mToolDomain = aToolDomain;
			mRightClickData = rightClickData_t;
			Cursor current = Cursor.Current;
			Point position = Cursor.Position;
			current = Cursor.Current;
			Point position2 = Cursor.Position;
			Show(position2.X, position.Y);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MapContextMenu_t));
			mDeleteMenuItem = new ToolStripMenuItem();
			mEditMenuItem = new ToolStripMenuItem();
			mCreateAdventureMenuItem = new ToolStripMenuItem();
			mCreateTrackFromRouteMenuItem = new ToolStripMenuItem();
			mCreateBirdsEyeImageryMenuItem = new ToolStripMenuItem();
			mRemoveMenuItem = new ToolStripMenuItem();
			mOpen = new ToolStripMenuItem();
			mAnimate = new ToolStripMenuItem();
			mGeoTagPhotosMenuItem = new ToolStripMenuItem();
			mSendToItem = new ToolStripMenuItem();
			mCreateWaypointItem = new ToolStripMenuItem();
			mStartMeasurementItem = new ToolStripMenuItem();
			mFindNearestPlacesItem = new ToolStripMenuItem();
			mFindNearestRecentSearchItem = new ToolStripMenuItem();
			mStartRouteItem = new ToolStripMenuItem();
			mBeginTrackItem = new ToolStripMenuItem();
			mSendMapErrorMenuItem = new ToolStripMenuItem();
			mStartTripFromHereItem = new ToolStripMenuItem();
			mStartTripToHereItem = new ToolStripMenuItem();
			mDeleteTrackPointItem = new ToolStripMenuItem();
			mSplitTrackItem = new ToolStripMenuItem();
			mSplitTrackSegmentItem = new ToolStripMenuItem();
			mJoinSelectedTracksMenuItem = new ToolStripMenuItem();
			mInvertTrackMenuItem = new ToolStripMenuItem();
			mFilterTrackMenuItem = new ToolStripMenuItem();
			mSetTrackToMapElevationMenuItem = new ToolStripMenuItem();
			mSplitRouteItem = new ToolStripMenuItem();
			mMovePointItem = new ToolStripMenuItem();
			mInsertPointItem = new ToolStripMenuItem();
			mJoinSelectedRoutesMenuItem = new ToolStripMenuItem();
			mInvertRouteMenuItem = new ToolStripMenuItem();
			mOptimizeRouteMenuItem = new ToolStripMenuItem();
			mRecalculateRouteMenuItem = new ToolStripMenuItem();
			mCreateRouteUsingSelectedWaypointMenuItem = new ToolStripMenuItem();
			mCreateDirectRouteMenuItem = new ToolStripMenuItem();
			mRemoveShapingPointsMenuItem = new ToolStripMenuItem();
			mModifyInTripPlannerMenuItem = new ToolStripMenuItem();
			SuspendLayout();

			mDeleteMenuItem.Image = (Image)resources.GetObject("mDeleteMenuItem.Image");
			mDeleteMenuItem.Name = "mDeleteMenuItem";
			mDeleteMenuItem.Text = "Delete";
			mDeleteMenuItem.Size = new Size(67, 22);
			mDeleteMenuItem.Click += new EventHandler(HandleDeleteClicked);

			mEditMenuItem.Image = (Image)resources.GetObject("mEditMenuItem.Image");
			mEditMenuItem.Name = "mEditMenuItem";
			mEditMenuItem.Text = "Edit";
			mEditMenuItem.Size = new Size(67, 22);
			mEditMenuItem.Click += new EventHandler(HandleEditClicked);

			mCreateAdventureMenuItem.Image = (Image)resources.GetObject("mCreateAdventureMenuItem.Image");
			mCreateAdventureMenuItem.Name = "mCreateAdventureMenuItem";
			mCreateAdventureMenuItem.Text = "Create Adventure";
			mCreateAdventureMenuItem.Size = new Size(67, 22);
			mCreateAdventureMenuItem.Click += new EventHandler(HandleCreateAdventureClicked);

			mCreateTrackFromRouteMenuItem.Image = (Image)resources.GetObject("mCreateTrackFromRouteMenuItem.Image");
			mCreateTrackFromRouteMenuItem.Name = "mCreateTrackFromRouteMenuItem";
			mCreateTrackFromRouteMenuItem.Text = "Create Track From Route";
			mCreateTrackFromRouteMenuItem.Size = new Size(67, 22);
			mCreateTrackFromRouteMenuItem.Click += new EventHandler(HandleCreateTrackFromRouteClicked);

			mCreateBirdsEyeImageryMenuItem.Image = (Image)resources.GetObject("mCreateBirdsEyeImageryMenuItem.Image");
			mCreateBirdsEyeImageryMenuItem.Name = "mCreateBirdsEyeImageryMenuItem";
			mCreateBirdsEyeImageryMenuItem.Text = "Create BirdsEye Imagery";
			mCreateBirdsEyeImageryMenuItem.Size = new Size(67, 22);
			mCreateBirdsEyeImageryMenuItem.Click += new EventHandler(HandleCreateBirdsEyeImageryClicked);

			mRemoveMenuItem.Image = (Image)resources.GetObject("mRemoveMenuItem.Image");
			mRemoveMenuItem.Name = "mRemoveMenuItem";
			mRemoveMenuItem.Text = "Remove";
			mRemoveMenuItem.Size = new Size(67, 22);
			mRemoveMenuItem.Click += new EventHandler(HandleRemoveClicked);

			mOpen.Name = "mOpen";
			mOpen.Text = "Open";
			mOpen.Size = new Size(67, 22);
			mOpen.Click += new EventHandler(HandleOpenClicked);

			mAnimate.Image = (Image)resources.GetObject("mAnimate.Image");
			mAnimate.Name = "mAnimate";
			mAnimate.Text = "Animate";
			mAnimate.Size = new Size(67, 22);
			mAnimate.Click += new EventHandler(HandleAnimateClicked);

			mGeoTagPhotosMenuItem.Image = (Image)resources.GetObject("mGeoTagPhotosMenuItem.Image");
			mGeoTagPhotosMenuItem.Name = "mGeoTagPhotosMenuItem";
			mGeoTagPhotosMenuItem.Text = "Geotag Photos";
			mGeoTagPhotosMenuItem.Size = new Size(67, 22);
			mGeoTagPhotosMenuItem.Click += new EventHandler(HandleGeoTagClicked);

			mSendToItem.Name = "mSendToItem";
			mSendToItem.Text = "Send To";
			mSendToItem.Size = new Size(67, 22);
			mSendToItem.Click += new EventHandler(HandleSendToClicked);

			mCreateWaypointItem.Image = (Image)resources.GetObject("mCreateWaypointItem.Image");
			mCreateWaypointItem.Name = "mCreateWaypointItem";
			mCreateWaypointItem.Text = "Create Waypoint";
			mCreateWaypointItem.Size = new Size(67, 22);
			mCreateWaypointItem.Click += new EventHandler(HandleCreateWaypointClicked);

			mStartMeasurementItem.Image = (Image)resources.GetObject("mStartMeasurementItem.Image");
			mStartMeasurementItem.Name = "mStartMeasurementItem";
			mStartMeasurementItem.Text = "Start Measurement";
			mStartMeasurementItem.Size = new Size(67, 22);
			mStartMeasurementItem.Click += new EventHandler(HandleStartMeasurementClicked);

			mFindNearestPlacesItem.Image = (Image)resources.GetObject("mFindNearestPlacesItem.Image");
			mFindNearestPlacesItem.Name = "mFindNearestPlacesItem";
			mFindNearestPlacesItem.Text = "Find Nearest Places";
			mFindNearestPlacesItem.Size = new Size(67, 22);
			mFindNearestPlacesItem.Click += new EventHandler(HandleFindNearestPlacesClicked);

			mFindNearestRecentSearchItem.Image = (Image)resources.GetObject("mFindNearestPlacesItem.Image");
			mFindNearestRecentSearchItem.Name = "mFindNearestRecentSearchItem";
			mFindNearestRecentSearchItem.Text = "Find Nearest Recent Search";
			mFindNearestRecentSearchItem.Size = new Size(67, 22);
			mFindNearestRecentSearchItem.Click += new EventHandler(HandleFindNearestRecentSearchClicked);

			mStartRouteItem.Image = (Image)resources.GetObject("mStartRouteItem.Image");
			mStartRouteItem.Name = "mStartRouteItem";
			mStartRouteItem.Text = "Start Route";
			mStartRouteItem.Size = new Size(67, 22);
			mStartRouteItem.Click += new EventHandler(HandleStartRouteClicked);

			mBeginTrackItem.Image = (Image)resources.GetObject("mBeginTrackItem.Image");
			mBeginTrackItem.Name = "mBeginTrackItem";
			mBeginTrackItem.Text = "Begin Track";
			mBeginTrackItem.Size = new Size(67, 22);
			mBeginTrackItem.Click += new EventHandler(HandleBeginTrackClicked);

			mSendMapErrorMenuItem.Name = "mSendMapErrorMenuItem";
			mSendMapErrorMenuItem.Text = "Send Map Error";
			mSendMapErrorMenuItem.Size = new Size(67, 22);
			mSendMapErrorMenuItem.Click += new EventHandler(HandleSendMapErrorClicked);

			mStartTripFromHereItem.Image = (Image)resources.GetObject("mStartTripFromHereItem.Image");
			mStartTripFromHereItem.Name = "mStartTripFromHereItem";
			mStartTripFromHereItem.Text = "Start Trip From Here";
			mStartTripFromHereItem.Size = new Size(67, 22);
			mStartTripFromHereItem.Click += new EventHandler(HandleStartTripFromHereClicked);

			mStartTripToHereItem.Image = (Image)resources.GetObject("mStartTripToHereItem.Image");
			mStartTripToHereItem.Name = "mStartTripToHereItem";
			mStartTripToHereItem.Text = "Start Trip To Here";
			mStartTripToHereItem.Size = new Size(67, 22);
			mStartTripToHereItem.Click += new EventHandler(HandleStartTripToHereClicked);

			mDeleteTrackPointItem.Name = "mDeleteTrackPointItem";
			mDeleteTrackPointItem.Text = "Delete Track Point";
			mDeleteTrackPointItem.Size = new Size(67, 22);
			mDeleteTrackPointItem.Click += new EventHandler(HandleDeleteTrackPointClicked);

			mSplitTrackItem.Name = "mSplitTrackItem";
			mSplitTrackItem.Text = "Split Track";
			mSplitTrackItem.Size = new Size(67, 22);
			mSplitTrackItem.Click += new EventHandler(HandleSplitTrackClicked);

			mSplitTrackSegmentItem.Name = "mSplitTrackSegmentItem";
			mSplitTrackSegmentItem.Text = "Split Track Segment";
			mSplitTrackSegmentItem.Size = new Size(67, 22);
			mSplitTrackSegmentItem.Click += new EventHandler(HandleSplitTrackSegmentClicked);

			mJoinSelectedTracksMenuItem.Name = "mJoinSelectedTracksMenuItem";
			mJoinSelectedTracksMenuItem.Text = "Join Selected Tracks";
			mJoinSelectedTracksMenuItem.Size = new Size(67, 22);
			mJoinSelectedTracksMenuItem.Click += new EventHandler(HandleJoinSelectedTracksClicked);

			mInvertTrackMenuItem.Name = "mInvertTrackMenuItem";
			mInvertTrackMenuItem.Text = "Invert Track";
			mInvertTrackMenuItem.Size = new Size(67, 22);
			mInvertTrackMenuItem.Click += new EventHandler(HandleInvertTrackMenuItemClicked);

			mFilterTrackMenuItem.Name = "mFilterTrackMenuItem";
			mFilterTrackMenuItem.Text = "Filter Track";
			mFilterTrackMenuItem.Size = new Size(67, 22);
			mFilterTrackMenuItem.Click += new EventHandler(HandleFilterTrackMenuItemClicked);

			mSetTrackToMapElevationMenuItem.Name = "mSetTrackToMapElevationMenuItem";
			mSetTrackToMapElevationMenuItem.Text = "Set Track To Map Elevation";
			mSetTrackToMapElevationMenuItem.Size = new Size(67, 22);
			mSetTrackToMapElevationMenuItem.Click += new EventHandler(HandleSetTrackToMapElevationClicked);

			mSplitRouteItem.Name = "mSplitRouteItem";
			mSplitRouteItem.Text = "Split Route";
			mSplitRouteItem.Size = new Size(67, 22);
			mSplitRouteItem.Click += new EventHandler(HandleSplitRouteClicked);

			mMovePointItem.Name = "mMovePointItem";
			mMovePointItem.Text = "Move Point";
			mMovePointItem.Size = new Size(67, 22);
			mMovePointItem.Click += new EventHandler(HandleMoveWaypointClicked);

			mInsertPointItem.Name = "mInsertPointItem";
			mInsertPointItem.Text = "Insert Point";
			mInsertPointItem.Size = new Size(67, 22);
			mInsertPointItem.Click += new EventHandler(HandleInsertPointClicked);

			mJoinSelectedRoutesMenuItem.Name = "mJoinSelectedRoutesMenuItem";
			mJoinSelectedRoutesMenuItem.Text = "Join Selected Routes";
			mJoinSelectedRoutesMenuItem.Size = new Size(67, 22);
			mJoinSelectedRoutesMenuItem.Click += new EventHandler(HandleJoinSelectedRoutesClicked);

			mInvertRouteMenuItem.Name = "mInvertRouteMenuItem";
			mInvertRouteMenuItem.Text = "Invert Route";
			mInvertRouteMenuItem.Size = new Size(67, 22);
			mInvertRouteMenuItem.Click += new EventHandler(HandleInvertRouteClicked);

			mOptimizeRouteMenuItem.Name = "mOptimizeRouteMenuItem";
			mOptimizeRouteMenuItem.Text = "Optimize Route";
			mOptimizeRouteMenuItem.Size = new Size(67, 22);
			mOptimizeRouteMenuItem.Click += new EventHandler(HandleOptimizeRouteClicked);

			mRecalculateRouteMenuItem.Name = "mRecalculateRouteMenuItem";
			mRecalculateRouteMenuItem.Text = "Recalculate Route";
			mRecalculateRouteMenuItem.Size = new Size(67, 22);
			mRecalculateRouteMenuItem.Click += new EventHandler(HandleRecalculateRouteClicked);

			mCreateRouteUsingSelectedWaypointMenuItem.Image = (Image)resources.GetObject("mCreateRouteUsingSelectedWaypointMenuItem.Image");
			mCreateRouteUsingSelectedWaypointMenuItem.Name = "mCreateRouteUsingSelectedWaypointMenuItem";
			mCreateRouteUsingSelectedWaypointMenuItem.Text = "Create Route Using Selected Waypoint";
			mCreateRouteUsingSelectedWaypointMenuItem.Size = new Size(67, 22);
			mCreateRouteUsingSelectedWaypointMenuItem.Click += new EventHandler(HandleCreateRouteUsingSelectedWaypointClicked);

			mCreateDirectRouteMenuItem.Image = (Image)resources.GetObject("mCreateDirectRouteMenuItem.Image");
			mCreateDirectRouteMenuItem.Name = "mCreateDirectRouteMenuItem";
			mCreateDirectRouteMenuItem.Text = "Create Direct Route";
			mCreateDirectRouteMenuItem.Size = new Size(67, 22);
			mCreateDirectRouteMenuItem.Click += new EventHandler(HandleCreateDirectRouteClicked);

			mRemoveShapingPointsMenuItem.Name = "mRemoveShapingPointsMenuItem";
			mRemoveShapingPointsMenuItem.Text = "Remove Shaping Points";
			mRemoveShapingPointsMenuItem.Size = new Size(67, 22);
			mRemoveShapingPointsMenuItem.Click += new EventHandler(HandleRemoveShapingPointsClicked);

			mModifyInTripPlannerMenuItem.Image = (Image)resources.GetObject("mModifyInTripPlannerMenuItem.Image");
			mModifyInTripPlannerMenuItem.Name = "mModifyInTripPlannerMenuItem";
			mModifyInTripPlannerMenuItem.Text = "Modify In Trip Planner";
			mModifyInTripPlannerMenuItem.Size = new Size(67, 22);
			mModifyInTripPlannerMenuItem.Click += new EventHandler(HandleModifyInTripPlannerClicked);

			Items.AddRange(new ToolStripItem[]
			{
				mEditMenuItem,
				mDeleteMenuItem,
				mCreateAdventureMenuItem,
				mCreateTrackFromRouteMenuItem,
				mCreateBirdsEyeImageryMenuItem,
				mRemoveMenuItem,
				mOpen,
				mAnimate,
				mGeoTagPhotosMenuItem,
				mSendToItem,
				mCreateWaypointItem,
				mStartMeasurementItem,
				mFindNearestPlacesItem,
				mFindNearestRecentSearchItem,
				mStartRouteItem,
				mBeginTrackItem,
				mSendMapErrorMenuItem,
				mStartTripFromHereItem,
				mStartTripToHereItem,
				mDeleteTrackPointItem,
				mSplitTrackItem,
				mSplitTrackSegmentItem,
				mJoinSelectedTracksMenuItem,
				mInvertTrackMenuItem,
				mFilterTrackMenuItem,
				mSetTrackToMapElevationMenuItem,
				mSplitRouteItem,
				mMovePointItem,
				mInsertPointItem,
				mJoinSelectedRoutesMenuItem,
				mInvertRouteMenuItem,
				mOptimizeRouteMenuItem,
				mRecalculateRouteMenuItem,
				mCreateRouteUsingSelectedWaypointMenuItem,
				mCreateDirectRouteMenuItem,
				mRemoveShapingPointsMenuItem,
				mModifyInTripPlannerMenuItem
			});
			Size = new Size(68, 862);
			Opening += new CancelEventHandler(HandleMenuOpening);
			ResumeLayout(false);
		}

		private void AddAdventureMenuItems()
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				MapViewIntf_t mapViewIntf_t = rightClickData_t.mControl as MapViewIntf_t;
				if (Module1.IsMapViewClick(rightClickData_t, mapViewIntf_t) && Module1.GetAdventureEditor().EditSelectedAdventureVisible())
				{
					Items.Add(mEditMenuItem);
				}
			}
		}

		private void AddWaypointCreateMenuItem()
		{
			if (Module1.GetUserDataEditor().CanCreateData() && Module1.GetSelection().Empty())
			{
				Items.Add(mCreateWaypointItem);
			}
			Module1.AddTrailingSeparator(this);
		}

		private unsafe void AddRouteAndTrackAdvancedMenuItems()
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				if (!Module1.GetSelection().Empty())
				{
					boost.multi_index.detail.TrackIndex* trks = Module1.GetSelection().Trks();
					if (Module1.GetSelection().size() == trks->Count)
					{
						ToolDomain_t toolDomain = rightClickData_t.mToolDomain;
						if (toolDomain == ToolDomain_t.kMapTools || ToolDomain_t.kTrackManageTools == toolDomain)
						{
							if (Module1.GetUserDataEditor().IsJoinTracksAllowed())
							{
								Items.Add(mJoinSelectedTracksMenuItem);
							}
							if (Module1.GetUserDataEditor().InvertTrackEnabled())
							{
								Items.Add(mInvertTrackMenuItem);
							}
							if (Module1.GetUserDataEditor().FilterTrackEnabled())
							{
								Items.Add(mFilterTrackMenuItem);
							}
							if (Module1.GetUserDataEditor().SetTrackToMapElevationEnabled())
							{
								Items.Add(mSetTrackToMapElevationMenuItem);
							}
						}
					}
					boost.multi_index.detail.RouteIndex* rtes = Module1.GetSelection().Rtes();
					if (Module1.GetSelection().size() == rtes->Count)
					{
						ToolDomain_t toolDomain = rightClickData_t.mToolDomain;
						if (toolDomain == ToolDomain_t.kMapTools || ToolDomain_t.kRouteManageTools == toolDomain)
						{
							if (Module1.GetUserDataEditor().IsJoinRoutesAllowed())
							{
								Items.Add(mJoinSelectedRoutesMenuItem);
							}
							if (Module1.GetUserDataEditor().InvertRouteEnabled())
							{
								Items.Add(mInvertRouteMenuItem);
							}
							if (Module1.GetUserDataEditor().CanOptimizeRoute())
							{
								Items.Add(mOptimizeRouteMenuItem);
							}
							if (Module1.GetUserDataEditor().RecalculateRouteEnabled() && Module1.GetApplicationFeatures().AllowRouteRecalc())
							{
								Items.Add(mRecalculateRouteMenuItem);
								Items.Add(mRemoveShapingPointsMenuItem);
							}
						}
					}
				}
				if (Module1.GetUserDataEditor().CreateDirectRouteEnabled())
				{
					Items.Add(mCreateDirectRouteMenuItem);
				}
				if (Module1.GetUserDataEditor().CreateTrackFromRouteEnabled())
				{
					Items.Add(mCreateTrackFromRouteMenuItem);
				}
				if (Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypointsEnabled())
				{
					Items.Add(mCreateRouteUsingSelectedWaypointMenuItem);
				}
				if (Module1.GetUserDataEditor().GeoTagEnabled())
				{
					Items.Add(mGeoTagPhotosMenuItem);
				}
				Module1.AddTrailingSeparator(this);
			}
		}

		private void AddChangeToolMenuItems()
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Items.Add(mStartMeasurementItem);
				if (Module1.GetUserDataEditor().CanCreateData())
				{
					ToolDomain_t toolDomain = rightClickData_t.mToolDomain;
					if (toolDomain == ToolDomain_t.kMapTools || ToolDomain_t.kRouteManageTools == toolDomain)
					{
						Items.Add(mStartRouteItem);
					}
				}
				if (Module1.GetUserDataEditor().CanCreateData())
				{
					ToolDomain_t toolDomain = rightClickData_t.mToolDomain;
					if (toolDomain == ToolDomain_t.kMapTools || ToolDomain_t.kTrackManageTools == toolDomain)
					{
						Items.Add(mBeginTrackItem);
					}
				}
				Module1.AddTrailingSeparator(this);
			}
		}

		/// <summary>
		/// Point edits of the active data at the click: move the active waypoint or a point of the
		/// active track, split the active track or route, insert or delete a track point, and open
		/// the active route's trip. The move and insert items carry the tool that does the work.
		/// </summary>
		private void AddRouteAndTrackInteractMenuItems()
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) == null || !Module1.GetUserDataEditor().CanModifyData())
			{
				return;
			}
			ActiveData_t activeData = Module1.GetActiveData();
			ToolDomain_t toolDomain = rightClickData_t.mToolDomain;
			if (activeData.ActiveWaypointIsKnown())
			{
				mMovePointItem.Tag = ToolType_t.eWaypointMovePoint;
				Items.Add(mMovePointItem);
			}
			else if (activeData.ActiveTrackIsKnown() && (toolDomain == ToolDomain_t.kMapTools || toolDomain == ToolDomain_t.kTrackManageTools))
			{
				mMovePointItem.Tag = ToolType_t.eTrackMovePoint;
				Items.Add(mMovePointItem);
				mInsertPointItem.Tag = ToolType_t.eTrackInsert;
				Items.Add(mInsertPointItem);
				Items.Add(mDeleteTrackPointItem);
				Items.Add(mSplitTrackItem);
				Items.Add(mSplitTrackSegmentItem);
			}
			else if (activeData.ActiveRouteIsKnown() && (toolDomain == ToolDomain_t.kMapTools || toolDomain == ToolDomain_t.kRouteManageTools))
			{
				Items.Add(mSplitRouteItem);
				if (Module1.GetNavigationRouteProxy().ActiveRouteIsKnown())
				{
					Items.Add(mModifyInTripPlannerMenuItem);
				}
			}
			Module1.AddTrailingSeparator(this);
		}

		/// <summary>
		/// What acts on the selected data: open its properties, play it back, send it to a group,
		/// delete it or remove it from its list.
		/// </summary>
		private void AddEditSelectedFeaturesMenuItems()
		{
			if (Module1.GetSelection().Empty())
			{
				return;
			}
			UserDataEditor_t editor = Module1.GetUserDataEditor();
			if (editor.PropertiesEnabled())
			{
				Items.Add(mOpen);
			}
			if (editor.PlaybackEnabled())
			{
				Items.Add(mAnimate);
			}
			if (editor.CanSendData())
			{
				Items.Add(mSendToItem);
			}
			if (editor.DeleteEnabled())
			{
				Items.Add(mDeleteMenuItem);
			}
			if (editor.RemoveEnabled())
			{
				Items.Add(mRemoveMenuItem);
			}
			Module1.AddTrailingSeparator(this);
		}

		/// <summary>
		/// What starts from the clicked place: nearest places (all, or the last category searched),
		/// a trip from or to here, an adventure from the active track, BirdsEye imagery over the
		/// selection, and a map error report.
		/// </summary>
		private void AddExtendedFeaturesMenuItems()
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) == null)
			{
				return;
			}
			Items.Add(mFindNearestPlacesItem);
			if (Module1.GetUserSettings().ApplicationOptions.MostRecentSearchCategory != (int)mpl.Items_t.kAllCategories)
			{
				Items.Add(mFindNearestRecentSearchItem);
			}
			Module1.AddTrailingSeparator(this);
			if (Module1.GetUserDataEditor().CanCreateData())
			{
				Items.Add(mStartTripFromHereItem);
				Items.Add(mStartTripToHereItem);
				Module1.AddTrailingSeparator(this);
			}
			if (Module1.GetAdventureEditor().CreateAdventureFromActiveTrackVisible())
			{
				Items.Add(mCreateAdventureMenuItem);
			}
			if (Module1.GetUserDataEditor().CreateBirdsEyeImageryEnabled())
			{
				Items.Add(mCreateBirdsEyeImageryMenuItem);
			}
			Items.Add(mSendMapErrorMenuItem);
			Module1.AddTrailingSeparator(this);
		}

		private void AddSonarWaypointCreateMenuItem()
		{
		}

		private void HandleMenuOpening(object sender, CancelEventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				MapViewIntf_t mapViewIntf_t = rightClickData_t.mControl as MapViewIntf_t;
				Items.Clear();
				if (mapViewIntf_t != null)
				{
					AddAdventureMenuItems();
					AddRouteAndTrackInteractMenuItems();
					AddWaypointCreateMenuItem();
					AddEditSelectedFeaturesMenuItems();
					AddRouteAndTrackAdvancedMenuItems();
					AddChangeToolMenuItems();
					AddExtendedFeaturesMenuItems();
					Module1.RemoveTrailingSeparator(this);
				}
				e.Cancel = (Items.Count == 0);
			}
		}

		private void HandleEditClicked(object sender, EventArgs e)
		{
			Adventure_t adventure_t;
			if ((adventure_t = (Module1.GetSelection().SelectedDisplayGroup() as Adventure_t)) != null)
			{
				Module1.GetAdventureEditor().EditAdventure(adventure_t);
			}
		}

		private void HandleOpenClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().ShowProperties();
		}

		private void HandleAnimateClicked(object sender, EventArgs e)
		{
			Module1.GetAnimatorInstance().Start();
		}

		private void HandleSendToClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().SendDataToGroup();
		}

		private void HandleMoveWaypointClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().MoveWaypoint(mMovePointItem.Tag, rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleCreateWaypointClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().CreateWaypoint(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleDeleteClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().DeleteSelectedData();
		}

		private void HandleRemoveClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().RemoveSelectedData();
		}

		private void HandleSplitTrackClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().SplitTrack(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleSplitTrackSegmentClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().SplitTrackSegment(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleInsertPointClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().InsertPoint(mInsertPointItem.Tag, rightClickData_t.mControl, rightClickData_t.mMouseEvent, rightClickData_t.mToolDomain);
				mRightClickData = null;
			}
		}

		private void HandleDeleteTrackPointClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().DeleteTrackPoint(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private unsafe void HandleModifyInTripPlannerClicked(object sender, EventArgs e)
		{
			if (Module1.GetNavigationRouteProxy().ActiveRouteIsKnown())
			{
				var tripEditor = Module1.GetTripEditor();
				var num = Module1.GetNavigationRouteProxy().ActiveRouteId();
				tripEditor.OpenTripToDay(num);
			}
		}

		private void HandleSplitRouteClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().SplitRoute(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private unsafe void HandleJoinSelectedTracksClicked(object sender, EventArgs e)
		{
			var trks = Module1.GetSelection().Trks();
			Module1.GetUserDataEditor().JoinTracks(trks);
		}

		private void HandleInvertTrackMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().InvertTrack();
		}

		private void HandleFilterTrackMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().FilterSelectedTrack();
		}

		private void HandleSetTrackToMapElevationClicked(object sender, EventArgs e)
		{
			using (NativeInterop.WaitCursor_t waitCursor_t = new NativeInterop.WaitCursor_t())
			{
				Module1.GetUserDataEditor().SetTrackToMapElevation();
			}
		}

		private unsafe void HandleJoinSelectedRoutesClicked(object sender, EventArgs e)
		{
			var rtes = Module1.GetSelection().Rtes();
			Module1.GetUserDataEditor().JoinRoutes(rtes);
		}

		private void HandleInvertRouteClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().InvertRoute();
		}

		private void HandleOptimizeRouteClicked(object sender, System.EventArgs e)
		{
			Module1.GetUserDataEditor().OptimizeRoute();
		}

		private void HandleRecalculateRouteClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().RecalculateRoutes();
		}

		private void HandleRemoveShapingPointsClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().RemoveShapingPointsFromRoutes();
		}

		private void HandleCreateDirectRouteClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateRouteFromTrack();
		}

		private void HandleCreateTrackFromRouteClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateTrackFromRoute();
		}

		private void HandleGeoTagClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().GeoTagPhotos();
		}

		private void HandleStartMeasurementClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().StartMeasurement(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleStartRouteClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().StartRoute(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleBeginTrackClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().BeginTrack(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleFindNearestPlacesClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().FindNearestPlaces(rightClickData_t.mControl, rightClickData_t.mMouseEvent, mpl.Items_t.kAllCategories);
				mRightClickData = null;
			}
		}

		private void HandleFindNearestRecentSearchClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				mpl.Items_t mostRecentSearchCategory = (mpl.Items_t)Module1.GetUserSettings().ApplicationOptions.MostRecentSearchCategory;
				Module1.GetMapToolController().FindNearestPlaces(rightClickData_t.mControl, rightClickData_t.mMouseEvent, mostRecentSearchCategory);
				mRightClickData = null;
			}
		}

		private void HandleStartTripFromHereClicked(object aSender, EventArgs aArgs)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().StartTripFromHere(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleStartTripToHereClicked(object aSender, EventArgs aArgs)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().StartTripToHere(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}

		private void HandleCreateRouteUsingSelectedWaypointClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateRouteUsingSelectedWaypoints();
		}

		private void HandleCreateAdventureClicked(object sender, EventArgs e)
		{
			Module1.GetAdventureEditor().CreateAdventureFromActiveTrack();
		}

		private void HandleCreateBirdsEyeImageryClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelection(Module1.GetSelection().GroupName());
		}

		private void HandleSendMapErrorClicked(object sender, EventArgs e)
		{
			bs.RightClickData_t rightClickData_t;
			if ((rightClickData_t = (mRightClickData as bs.RightClickData_t)) != null)
			{
				Module1.GetMapToolController().SendMapError(rightClickData_t.mControl, rightClickData_t.mMouseEvent);
				mRightClickData = null;
			}
		}
	}
}
