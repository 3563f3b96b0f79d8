using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The controller of the whole trip itinerary: it owns the itinerary panel (View), names the
	/// trip after its list folder, and passes on the panel's exit and add destination buttons and
	/// its keys. The hubs and days below it register as its children.
	/// </summary>
	internal unsafe class TripPlannerItineraryController_t : TripPlannerItineraryItemControllerBase_t
	{
		public event EventHandler AddDestination;

		public TripPlannerItineraryController_t()
		{
			mName = string.Empty;
			mView = new TripPlannerListPanel_t(this);
			mView.ExitButtonClicked += HandleExitButtonClicked;
			mView.AddHubButton.Click += HandleAddDestinationClicked;
			mView.RenameKeyPressed += HandleRenameKeyPressed;
			// The keys act as the picked item's menu and Edit do.
			mView.CopyKeyPressed += delegate { if (CanCutOrCopy()) HandleCopyWaypoint(); };
			mView.CutKeyPressed += delegate { if (CanCutOrCopy()) HandleCutWaypoint(); };
			mView.PasteKeyPressed += delegate { HandlePasteWaypoint(); };
			mView.UndoKeyPressed += delegate { Module1.GetUserDataEditor().Undo(); };
			mView.RedoKeyPressed += delegate { Module1.GetUserDataEditor().Redo(); };
			mView.DeleteKeyPressed += HandleDeleteKeyPressed;
			mView.CancelCutKeyPressed += HandleCancelCutKeyPressed;
		}

		public TripPlannerListPanel_t View
		{
			get { return mView; }
		}

		/// <summary>
		/// The list folder of the trip shown.
		/// </summary>
		public int FolderId
		{
			get { return mFolderId; }
			set { mFolderId = value; }
		}

		/// <summary>
		/// The trip's name is its folder's name; a new name renames the folder.
		/// </summary>
		public string Name
		{
			get { return mName; }
			set
			{
				ListFolderTag_t vFolder = Module1.GetFeatures().ListFolder(mFolderId);
				if (vFolder == null)
				{
					return;
				}
				if (value != vFolder.Name)
				{
					Module1.GetDisplayGroupManager().RenameDisplayGroup(vFolder, value);
				}
				SetName(vFolder.Name);
			}
		}

		/// <summary>
		/// Shows the trip of FolderId again: its name, and a hub below it for each folder of the
		/// trip's folder, with the trip's days numbered in order.
		/// </summary>
		public override void Refresh()
		{
			ListFolderTag_t vFolder = Module1.GetFeatures().ListFolder(mFolderId);
			SetName(vFolder != null ? vFolder.Name : string.Empty);
			mView.Reset();
			DisposeChildren();
			foreach (DisplayGroup_t vGroup in vFolder != null ? vFolder.Children.ToArray() : new DisplayGroup_t[0])
			{
				ListFolderTag_t vHub = vGroup as ListFolderTag_t;
				if (vHub != null)
				{
					int vHubFolderId = vHub.ListFolderId;
					AddChild(new TripPlannerHubController_t(&vHubFolderId), mView.ControlList);
				}
			}
			List<TripPlannerItineraryItemControllerBase_t> vControllers = new List<TripPlannerItineraryItemControllerBase_t>();
			GetAllControllers(vControllers);
			int vDay = 0;
			foreach (TripPlannerItineraryItemControllerBase_t vController in vControllers)
			{
				TripPlannerDayController_t vDayController = vController as TripPlannerDayController_t;
				if (vDayController != null)
				{
					vDayController.Month = "Day";
					vDayController.Day = (++vDay).ToString();
				}
			}
		}

		/// <summary>
		/// Starts editing the trip's name in the panel.
		/// </summary>
		public void Rename()
		{
			mView.StartRename();
		}

		private void SetName(string aName)
		{
			if (mName != aName)
			{
				mName = aName;
				NotifyPropertyChanged("Name");
			}
		}

		private void HandleExitButtonClicked(object aSender, EventArgs aArgs)
		{
			HandleExitTripPlanner(this, aArgs);
		}

		private void HandleAddDestinationClicked(object aSender, EventArgs aArgs)
		{
			EventHandler vHandler = AddDestination;
			if (vHandler != null)
			{
				vHandler(this, aArgs);
			}
		}

		private void HandleRenameKeyPressed(object aSender, EventArgs aArgs)
		{
			Rename();
		}

		/// <summary>
		/// Cut and Copy are on unless the stop picked has no route to take it from (the only stop
		/// of its day), as in its menu and Edit.
		/// </summary>
		private bool CanCutOrCopy()
		{
			TripPlannerWaypointItemController_t vStop = GetSelectedItem() as TripPlannerWaypointItemController_t;
			return vStop == null || vStop.RouteId != null;
		}

		/// <summary>
		/// Delete deletes the item picked (stop, day or hub), as its menu's Delete does.
		/// </summary>
		private void HandleDeleteKeyPressed(object aSender, EventArgs aArgs)
		{
			TripPlannerItineraryItemControllerBase_t vItem = GetSelectedItem();
			if (vItem != null)
			{
				vItem.Delete();
			}
		}

		/// <summary>
		/// Escape takes back a cut: the cut stop stays where it is.
		/// </summary>
		private void HandleCancelCutKeyPressed(object aSender, EventArgs aArgs)
		{
			TripPlannerItineraryItemControllerBase_t vItem = GetCutItem();
			if (vItem != null)
			{
				vItem.IsCut = false;
			}
		}

		private readonly TripPlannerListPanel_t mView;
		private int mFolderId;
		private string mName;
	}
}
