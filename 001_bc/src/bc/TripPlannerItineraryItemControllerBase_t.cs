/*
 * Forms the base of a tree of trip-planner itinerary controllers in which user actions travel up
 * and database notifications travel down. RegisterChild makes a parent subscribe to a child's
 * fifteen action events, and each base Handle method re-raises the same event on its own node, so
 * an action raised at any node reaches whoever listens on the root. RegisterParent does the
 * reverse for thirteen database and display-group events, so by default a notification raised on a
 * parent is re-raised by each child registered to it, and from there onward. The two registrations
 * are separate calls: RegisterChild does not set the child's parent, and RegisterParent does not
 * add to the parent's children. Dispose undoes both directions for one node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using gdb;

namespace bc
{
	abstract unsafe partial class TripPlannerItineraryItemControllerBase_t : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Pointer parameters are why the class is declared unsafe; the base handlers pass each
		/// pointer on unchanged, so every level sees the same address.
		/// </summary>
		public delegate void MoveWaypointHandler_t(int* aTripDayListId, int anItineraryIndex, int aRouteViaIndex);
		public delegate void DeleteDayHandler_t(int* aTripDayListId);
		public delegate void DeleteHubHandler_t(int* aHubFolderId);
		public delegate void AddDayToHubHandler_t(int* aHubFolderId);
		public delegate void CutCopyPasteWaypointHandler_t();
		public delegate void OpenRoutePropertiesHandler_t(RouteId_t* aRouteId, int* aTripDayList);
		public delegate void ShowOnMapHandler_t();
		public delegate void AddDayHandler_t(int* aTripDayListId);
		public delegate void DeleteTripHandler_t(int* aTripFolderId);
		public delegate void UpdateTripDayDateHandler_t(int* aTripDayListId, DateTime aDateTime);

		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Action events: a node raises these for its parent, which subscribed in RegisterChild and
		/// re-raises them through its matching Handle method.
		/// </summary>
		public event MoveWaypointHandler_t MoveWaypointUp;
		public event MoveWaypointHandler_t MoveWaypointDown;
		public event DeleteDayHandler_t DeleteDay;
		public event DeleteHubHandler_t DeleteHub;
		public event AddDayToHubHandler_t AddDayToHub;
		public event CutCopyPasteWaypointHandler_t CutWaypoint;
		public event CutCopyPasteWaypointHandler_t CopyWaypoint;
		public event CutCopyPasteWaypointHandler_t PasteWaypoint;
		public event OpenRoutePropertiesHandler_t OpenRouteProperties;
		public event ShowOnMapHandler_t ShowOnMap;
		public event AddDayHandler_t AddDayBefore;
		public event AddDayHandler_t AddDayAfter;
		public event EventHandler ExitTripPlanner;
		public event DeleteTripHandler_t DeleteTrip;
		public event UpdateTripDayDateHandler_t UpdateTripDayDate;

        //Database Related event
        public event DatabaseRouteChangeKeyEventHandler_t RouteChangeKey;
        /// <summary>
        /// This group, from RouteChangeKey down to SelectedDisplayGroupChanged, flows the other
        /// way: each child subscribes to these on its parent in RegisterParent and re-raises them
        /// for its own children.
        /// </summary>
        public event DatabaseRouteEraseEventHandler_t RouteErase;
        public event DatabaseRouteEventHandler_t RouteInsert;
        public event DatabaseRouteEventHandler_t RouteUpdate;
        public event DatabaseBulkEraseHandler_t BulkErase;
        public event DatabaseWaypointChangeKeyEventHandler_t WaypointChangeKey;
        public event DatabaseWaypointEventHandler_t WaypointUpdate;
        public event DisplayGroupAddedHandler_t DisplayGroupAdded;
        public event DisplayGroupRenamedHandler_t DisplayGroupRenamed;
        public event DisplayGroupRemovedHandler_t DisplayGroupRemoved;
        public event DisplayGroupMovedHandler_t DisplayGroupMoved;
        public event DatabaseTransactionCompleteEventHandler_t TransactionComplete;
        public event SelectedDisplayGroupChangedHandler_t SelectedDisplayGroupChanged;

		/// <summary>
		/// Set only by RegisterParent and cleared by UnRegisterParent; a parent's RegisterChild
		/// does not touch it.
		/// </summary>
		protected TripPlannerItineraryItemControllerBase_t mParent;
		/// <summary>
		/// Filled by RegisterChild and emptied by UnRegisterChild; the tree walks below recurse
		/// through it. Adding to it directly would skip the event subscriptions that RegisterChild
		/// makes.
		/// </summary>
		protected internal List<TripPlannerItineraryItemControllerBase_t> mChildren;


		//---------------------------------------------------------------------

		public TripPlannerItineraryItemControllerBase_t()
		{
			mParent = null;
			mChildren = new List<TripPlannerItineraryItemControllerBase_t>();
		}

		//---------------------------------------------------------------------

		protected void NotifyPropertyChanged(string aProperty)
		{
			// Raising an event with no subscribers would throw a NullReferenceException, hence the
			// check; the same guard precedes every raise below.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(aProperty));
		}

		//---------------------------------------------------------------------

		public virtual bool IsSelected
		{
			// Base nodes are never selected and ignore assignments; subclasses that can be
			// selected override this, and GetSelectedItem depends on it.
			get
			{
				return false;
			}
			set
			{
			}
		}

		public virtual bool IsSelectable
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Same default as IsSelected, false with a no-op setter, which GetCutItem reads to find
		/// the cut node.
		/// </summary>
		public virtual bool IsCut
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public TripPlannerItineraryItemControllerBase_t Parent
		{
			get { return mParent; }
		}

		public List<TripPlannerItineraryItemControllerBase_t> Children
		{
			get { return mChildren; }
		}

		/// <summary>
		/// Empty hooks for subclasses; the base does nothing on Refresh or Delete.
		/// </summary>
		public virtual void Refresh()
		{
		}

		public virtual void Delete()
		{
		}

		/// <summary>
		/// Subscribes this node's Handle methods to all thirteen database and display-group events
		/// of the given controller, so whatever it raises is re-raised here. Registering the same
		/// controller twice subscribes twice, and each notification is then re-raised twice. A null
		/// argument throws at the first subscription, after mParent has already been set.
		/// </summary>
		public virtual void RegisterParent(TripPlannerItineraryItemControllerBase_t anItemController)
		{
			this.mParent = anItemController;
			anItemController.RouteChangeKey += HandleRouteChangeKey;
			anItemController.RouteErase += HandleRouteErase;
			anItemController.RouteInsert += HandleRouteInsert;
			anItemController.RouteUpdate += HandleRouteUpdate;
			anItemController.BulkErase += HandleBulkErase;
			anItemController.WaypointChangeKey += HandleWaypointChangeKey;
			anItemController.WaypointUpdate += HandleWaypointUpdate;
			anItemController.DisplayGroupAdded += HandleDisplayGroupAdded;
			anItemController.DisplayGroupRenamed += HandleDisplayGroupRenamed;
			anItemController.DisplayGroupRemoved += HandleDisplayGroupRemoved;
			anItemController.DisplayGroupMoved += HandleDisplayGroupMoved;
			anItemController.TransactionComplete += HandleTransactionComplete;
			anItemController.SelectedDisplayGroupChanged += HandleSelectedDisplayGroupChanged;
		}

		/// <summary>
		/// Must be given the same controller that was registered, since -= only removes delegates
		/// that were actually added to that controller's events; mParent is cleared either way.
		/// </summary>
		public virtual void UnRegisterParent(TripPlannerItineraryItemControllerBase_t anItemController)
		{
			this.mParent = null;
			anItemController.RouteChangeKey -= HandleRouteChangeKey;
			anItemController.RouteErase -= HandleRouteErase;
			anItemController.RouteInsert -= HandleRouteInsert;
			anItemController.RouteUpdate -= HandleRouteUpdate;
			anItemController.BulkErase -= HandleBulkErase;
			anItemController.WaypointChangeKey -= HandleWaypointChangeKey;
			anItemController.WaypointUpdate -= HandleWaypointUpdate;
			anItemController.DisplayGroupAdded -= HandleDisplayGroupAdded;
			anItemController.DisplayGroupRenamed -= HandleDisplayGroupRenamed;
			anItemController.DisplayGroupRemoved -= HandleDisplayGroupRemoved;
			anItemController.DisplayGroupMoved -= HandleDisplayGroupMoved;
			anItemController.TransactionComplete -= HandleTransactionComplete;
			anItemController.SelectedDisplayGroupChanged -= HandleSelectedDisplayGroupChanged;
		}


		/// <summary>
		/// Adds the child and subscribes to its fifteen action events, so its actions bubble up
		/// through this node's Handle methods. Duplicates are not checked: registering the same
		/// child twice lists it twice and re-raises each of its actions twice.
		/// </summary>
		public virtual void RegisterChild(TripPlannerItineraryItemControllerBase_t anItemController)
		{
			mChildren.Add(anItemController);
			anItemController.MoveWaypointUp += HandleMoveWaypointUp;
			anItemController.MoveWaypointDown += HandleMoveWaypointDown;
			anItemController.DeleteDay += HandleDeleteDay;
			anItemController.DeleteHub += HandleDeleteHub;
			anItemController.AddDayToHub += HandleAddDayToHub;
			anItemController.UpdateTripDayDate += HandleUpdateTripDayDate;
			anItemController.PasteWaypoint += HandlePasteWaypoint;
			anItemController.CopyWaypoint += HandleCopyWaypoint;
			anItemController.CutWaypoint += HandleCutWaypoint;
			anItemController.OpenRouteProperties += HandleOpenRouteProperties;
			anItemController.ShowOnMap += HandleShowOnMap;
			anItemController.AddDayBefore += HandleAddDayBefore;
			anItemController.AddDayAfter += HandleAddDayAfter;
			anItemController.DeleteTrip += HandleDeleteTrip;
			anItemController.ExitTripPlanner += HandleExitTripPlanner;
		}

		public virtual void UnRegisterChild(TripPlannerItineraryItemControllerBase_t anItemController)
		{
			// List.Remove drops only the first occurrence and returns false, without error, when
			// the child is not listed; the child's own mParent is left as it was.
			mChildren.Remove(anItemController);
			anItemController.MoveWaypointUp -= HandleMoveWaypointUp;
			anItemController.MoveWaypointDown -= HandleMoveWaypointDown;
			anItemController.DeleteDay -= HandleDeleteDay;
			anItemController.DeleteHub -= HandleDeleteHub;
			anItemController.AddDayToHub -= HandleAddDayToHub;
			anItemController.UpdateTripDayDate -= HandleUpdateTripDayDate;
			anItemController.PasteWaypoint -= HandlePasteWaypoint;
			anItemController.CopyWaypoint -= HandleCopyWaypoint;
			anItemController.CutWaypoint -= HandleCutWaypoint;
			anItemController.OpenRouteProperties -= HandleOpenRouteProperties;
			anItemController.ShowOnMap -= HandleShowOnMap;
			anItemController.AddDayBefore -= HandleAddDayBefore;
			anItemController.AddDayAfter -= HandleAddDayAfter;
			anItemController.DeleteTrip -= HandleDeleteTrip;
			anItemController.ExitTripPlanner -= HandleExitTripPlanner;
		}

		/// <summary>
		/// Hooks for subclasses to put their view into, or take it out of, a control list; the base
		/// adds nothing.
		/// </summary>
		public virtual void AddViewToControlList(ControlListIntf aControlList)
		{
		}

		public virtual void RemoveViewFromControlList(ControlListIntf aControlList)
		{
		}

		/// <summary>
		/// Walks depth-first, node before children, in list order, and returns the first selected
		/// node or null. For root R with children A and B, where both A and B report selected, A is
		/// returned and B is never asked.
		/// </summary>
		public TripPlannerItineraryItemControllerBase_t GetSelectedItem()
		{
			if (IsSelected == true)
				return this;

			foreach (TripPlannerItineraryItemControllerBase_t refresh in mChildren)
			{
				TripPlannerItineraryItemControllerBase_t selected = refresh.GetSelectedItem();
				if (selected != null)
					return selected;
			}
			return null;
		}

		/// <summary>
		/// Same walk as GetSelectedItem but using IsCut; with the base defaults it returns null for
		/// every tree.
		/// </summary>
		public TripPlannerItineraryItemControllerBase_t GetCutItem()
		{
			if (IsCut == true)
				return this;

			foreach (TripPlannerItineraryItemControllerBase_t refresh in mChildren)
			{
				TripPlannerItineraryItemControllerBase_t cutItem = refresh.GetCutItem();
				if (cutItem != null)
					return cutItem;
			}
			return null;
		}

		/// <summary>
		/// Appends nodes children-first, so each node comes after its whole subtree. For root R
		/// with children A (which has child A1) and B, the list receives A1, A, B, R. The list is
		/// appended to, not cleared.
		/// </summary>
		public void GetAllControllers(List<TripPlannerItineraryItemControllerBase_t> aOutputList)
		{
			foreach (TripPlannerItineraryItemControllerBase_t child in mChildren)
			{
				child.GetAllControllers(aOutputList);
			}
			aOutputList.Add(this);
		}

		/// <summary>
		/// Each action Handle method is what a parent subscribes to a child's event: it re-raises
		/// the event on this node with the same arguments, so the call climbs one level per node
		/// until it reaches a node with outside subscribers.
		/// </summary>
		protected virtual void HandleMoveWaypointUp(int* aTripDayListId, int anItineraryIndex, int aRouteViaIndex)
		{
			if (MoveWaypointUp != null)
				MoveWaypointUp(aTripDayListId, anItineraryIndex, aRouteViaIndex);
		}

		protected virtual void HandleMoveWaypointDown(int* aTripDayListId, int anItineraryIndex, int aRouteViaIndex)
		{
			if (MoveWaypointDown != null)
				MoveWaypointDown(aTripDayListId, anItineraryIndex, aRouteViaIndex);
		}

		protected virtual void HandleDeleteDay(int* aTripDayListId)
		{
			if (DeleteDay != null)
				DeleteDay(aTripDayListId);
		}

		protected virtual void HandleDeleteHub(int* aHubFolderId)
		{
			if (DeleteHub != null)
				DeleteHub(aHubFolderId);
		}

		protected virtual void HandleAddDayToHub(int* aHubFolderId)
		{
			if (AddDayToHub != null)
				AddDayToHub(aHubFolderId);
		}

		/// <summary>
		/// Asks the parents to paste at this item (the planner pastes after it).
		/// </summary>
		protected void raise_PasteWaypoint()
		{
			if (PasteWaypoint != null)
				PasteWaypoint();
		}

		/// <summary>
		/// Same effect as raise_PasteWaypoint, but virtual and used as the handler for a child's
		/// paste request.
		/// </summary>
		protected virtual void HandlePasteWaypoint()
		{
			if (PasteWaypoint != null)
				PasteWaypoint();
		}

		protected virtual void HandleCopyWaypoint()
		{
			if (CopyWaypoint != null)
				CopyWaypoint();
		}

		protected virtual void HandleCutWaypoint()
		{
			if (CutWaypoint != null)
				CutWaypoint();
		}

		protected virtual void HandleOpenRouteProperties(RouteId_t* aRouteId, int* aTripDayList)
		{
			if (OpenRouteProperties != null)
				OpenRouteProperties(aRouteId, aTripDayList);
		}

		protected virtual void HandleShowOnMap()
		{
			if (ShowOnMap != null)
				ShowOnMap();
		}

		protected virtual void HandleAddDayBefore(int* aTripDayListId)
		{
			if (AddDayBefore != null)
				AddDayBefore(aTripDayListId);
		}

		protected virtual void HandleAddDayAfter(int* aTripDayListId)
		{
			if (AddDayAfter != null)
				AddDayAfter(aTripDayListId);
		}

		protected virtual void HandleDeleteTrip(int* aTripFolderId)
		{
			if (DeleteTrip != null)
				DeleteTrip(aTripFolderId);
		}

		/// <summary>
		/// The incoming sender is passed on rather than this node, so a listener at the root sees
		/// the node that first raised the exit.
		/// </summary>
		protected virtual void HandleExitTripPlanner(object aSender, EventArgs aArgs)
		{
			if (ExitTripPlanner != null)
				ExitTripPlanner(aSender, aArgs);
		}

		protected virtual void HandleUpdateTripDayDate(int* aTripDayList, DateTime aDateTime)
		{
			if (UpdateTripDayDate != null)
				UpdateTripDayDate(aTripDayList, aDateTime);
		}

		//Database Event Handlers

		protected virtual void HandleRouteChangeKey(RouteId_t* aOldKey, RouteId_t* aNewKey)
		{
			if (RouteChangeKey != null)
				RouteChangeKey(aOldKey, aNewKey);
		}

		/// <summary>
		/// The database Handle methods are subscribed by children to their parent's events, so each
		/// re-raise passes the notification one level down.
		/// </summary>
		protected virtual void HandleRouteErase(RouteId_t* aRouteId)
		{
			if (RouteErase != null)
				RouteErase(aRouteId);
		}

		protected virtual void HandleRouteInsert(RouteId_t* aRouteId, Route_t* aRoute)
		{
			if (RouteInsert != null)
				RouteInsert(aRouteId, aRoute);
		}

		protected virtual void HandleRouteUpdate(RouteId_t* aRouteId, Route_t* aRoute)
		{
			if (RouteUpdate != null)
				RouteUpdate(aRouteId, aRoute);
		}

		/// <summary>
		/// All six list pointers are passed down unchanged; the base never reads them.
		/// </summary>
		protected virtual void HandleBulkErase(Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
		{
			if(BulkErase != null)
				BulkErase(aWpts, aRtes, aTrks, aKovls, aJovls, aGovls);
		}

		protected virtual void HandleWaypointChangeKey(WaypointId_t* aOldKey, WaypointId_t* aNewKey)
		{
			if (WaypointChangeKey != null)
				WaypointChangeKey(aOldKey, aNewKey);
		}

		protected virtual void HandleWaypointUpdate(WaypointId_t* aWaypointId, Waypoint_t* aWaypoint)
		{
			if(WaypointUpdate != null)
				WaypointUpdate(aWaypointId, aWaypoint);
		}

		/// <summary>
		/// aUserAdded is passed through exactly as received.
		/// </summary>
		protected virtual void HandleDisplayGroupAdded(DisplayGroup_t aDisplayGroup, bool aUserAdded)
		{
			if (DisplayGroupAdded != null)
			{
				DisplayGroupAdded(aDisplayGroup, aUserAdded);
			}
		}

		protected virtual void HandleDisplayGroupRenamed(DisplayGroup_t aDisplayGroup)
		{
			if (DisplayGroupRenamed != null)
				DisplayGroupRenamed(aDisplayGroup);
		}

		protected virtual void HandleDisplayGroupRemoved(DisplayGroup_t aDisplayGroup)
		{
			if (DisplayGroupRemoved != null)
			{
				DisplayGroupRemoved(aDisplayGroup);
			}
		}

		protected virtual void HandleDisplayGroupMoved(DisplayGroup_t aDisplayGroup)
		{
			if (DisplayGroupMoved != null)
				DisplayGroupMoved(aDisplayGroup);
		}

		/// <summary>
		/// aTableChanges is handed down as the same pointer; the base never dereferences it.
		/// </summary>
		protected virtual void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
		{
			if (TransactionComplete != null)
				TransactionComplete(aTableChanges);
		}

		protected virtual void HandleSelectedDisplayGroupChanged(DisplayGroup_t aNewSelectedGroup)
		{
			if (SelectedDisplayGroupChanged != null)
			{
				SelectedDisplayGroupChanged(aNewSelectedGroup);
			}
		}

		/// <summary>
		/// Leaves the parent and lets go of the children, so neither side keeps the other's
		/// handlers.
		/// </summary>
		private void DisposeManaged()
		{
			if (mParent != null)
			{
				UnRegisterParent(mParent);
			}
			// ToArray takes a snapshot because UnRegisterChild removes from mChildren, and
			// changing a List during its own foreach throws InvalidOperationException.
			foreach (TripPlannerItineraryItemControllerBase_t child in mChildren.ToArray())
			{
				UnRegisterChild(child);
			}
		}

		/// <summary>
		/// Dispose(false) does nothing here; only the true path unwires events. Subclasses
		/// overriding this need to call the base for that unwiring to happen.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if ( aDisposing )
				this.DisposeManaged(  );

		}

		public void Dispose()
		{
			this.Dispose(true);
			// Tells the runtime not to run a finalizer for this object, as the unwiring above has
			// already been done.
			GC.SuppressFinalize(this);
		}
	}
}
