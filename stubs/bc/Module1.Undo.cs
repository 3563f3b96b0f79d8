// Stand-in for the native engine's undo manager (GetUndoManager, IsUndoStackEmpty, IsRedoStackEmpty,
// UndoLastAction, RedoLastAction). It keeps an undo stack and a redo stack of steps, each the
// changes one command of the user's (a click, a key, a menu item, a modal dialog's whole session)
// made to the user-data store (Module1.UserData.cs), each change with its inverse:
// - InsertItem and EraseItem record each store the item went into or left (inverse: EraseItem,
//   InsertItem of that store); SaveName the old name (inverse: SaveName back, then Updated);
// - Updated records the item's whole state (every UserItem_t field, copied by reflection, so fields
//   added later come back too) as it stood at its last insert or update (inverse: that state back,
//   then Updated);
// - a trip day's route made again (MakeDayRoute) records the day's stops as they stood before
//   (inverse: those stops back, and the day's route made again).
// A step ends at the next Application.Idle while no modal dialog is up and no join's session runs, forgetting the items made
// and erased again in it (a join dialog rolled back); a step left empty goes. Undo runs a step's inverses
// in reverse order through those same store functions (so every view hears the same notices, the
// transaction-complete notice last), and what they change is recorded as the step that Redo runs;
// Redo does the same the other way. A new edit empties the redo stack. Reads that are no user's
// edit record nothing (PauseUndo: the library's and the lists' files read at the start, a unit's
// data received, a trip day's route made again).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bc;

internal unsafe partial class Module1
{
	/// <summary>A change to the store: its table, its item, the store it went into or left (zero where it is the item's fields), and how to undo it.</summary>
	private sealed class UndoChange_t
	{
		internal string Table;
		internal IntPtr Id;
		internal IntPtr Store;
		internal Action Inverse;
		internal bool Insert;
	}

	/// <summary>The undo manager's stacks: the steps done (the last one open while its command runs) and those undone.</summary>
	private sealed class UndoManager_t
	{
		internal readonly List<List<UndoChange_t>> Undos = new List<List<UndoChange_t>>();
		internal readonly List<List<UndoChange_t>> Redos = new List<List<UndoChange_t>>();
		internal bool StepOpen;
		/// <summary>While an undo or redo runs: what it changes.</summary>
		internal List<UndoChange_t> Replay;
		internal int Paused;
		/// <summary>The redo steps that the open step set aside: back if it is left empty.</summary>
		internal List<List<UndoChange_t>> SetAside;
		/// <summary>The join dialogs whose session (the dialog and its finish or rollback) runs.</summary>
		internal int Sessions;
		/// <summary>Each item's state as it stood at its last insert or update.</summary>
		internal readonly Dictionary<UserItem_t, UserItem_t> Kept = new Dictionary<UserItem_t, UserItem_t>();
		/// <summary>Each trip day's stops as its route was last made.</summary>
		internal readonly Dictionary<int, List<IntPtr>> Itineraries = new Dictionary<int, List<IntPtr>>();
	}

	private static readonly UndoManager_t sUndo = new UndoManager_t();

	internal static void* GetUndoManager()
	{
		return EmptyBlock("UndoManager", null, 4u);
	}

	internal static bool IsUndoStackEmpty(void* aManager)
	{
		return sUndo.Undos.Count == 0;
	}

	internal static bool IsRedoStackEmpty(void* aManager)
	{
		return sUndo.Redos.Count == 0;
	}

	internal static void UndoLastAction(void* aManager)
	{
		Replay(sUndo.Undos, sUndo.Redos);
	}

	internal static void RedoLastAction(void* aManager)
	{
		Replay(sUndo.Redos, sUndo.Undos);
	}

	/// <summary>The control that has the focus in the window (inside its containers); none, null.</summary>
	internal static object GetFocusedControl(bc.PropertiesForm_t aForm)
	{
		Control vFocused = aForm.ActiveControl;
		while (vFocused is ContainerControl && ((ContainerControl)vFocused).ActiveControl != null)
		{
			vFocused = ((ContainerControl)vFocused).ActiveControl;
		}
		return vFocused != null && vFocused.Focused ? vFocused : null;
	}

	/// <summary>
	/// The last step of aFrom is undone (its inverses run in reverse order) and what that changes
	/// becomes the last step of aTo; the stores' listeners then hear that the transaction is complete.
	/// </summary>
	private static void Replay(List<List<UndoChange_t>> aFrom, List<List<UndoChange_t>> aTo)
	{
		sUndo.StepOpen = false;
		if (aFrom.Count == 0 || sUndo.Replay != null)
		{
			return;
		}
		List<UndoChange_t> vStep = aFrom[aFrom.Count - 1];
		aFrom.RemoveAt(aFrom.Count - 1);
		sUndo.Replay = new List<UndoChange_t>();
		try
		{
			for (int vIndex = vStep.Count - 1; vIndex >= 0; vIndex--)
			{
				vStep[vIndex].Inverse();
			}
		}
		finally
		{
			if (sUndo.Replay.Count > 0)
			{
				aTo.Add(sUndo.Replay);
			}
			sUndo.Replay = null;
		}
		CompleteTransaction(vStep);
	}

	/// <summary>The listeners of the stores the step changed hear that the transaction is complete (its tables' change bits).</summary>
	private static void CompleteTransaction(List<UndoChange_t> aStep)
	{
		List<DatabaseEventsImpl_t> vListeners = new List<DatabaseEventsImpl_t>();
		int vFlags = 0;
		foreach (UndoChange_t vChange in aStep.FindAll(aChange => aChange.Table != null))
		{
			vFlags |= 1 << Array.IndexOf(UserTables, vChange.Table);
			List<IntPtr> vStores = vChange.Store != IntPtr.Zero ? new List<IntPtr> { vChange.Store, (IntPtr)GetDataStore() } : StoresHolding(vChange.Table, vChange.Id);
			foreach (IntPtr vStore in vStores)
			{
				vListeners.AddRange(Listeners((bc.DataStore_t*)vStore).FindAll(aListener => !vListeners.Contains(aListener)));
			}
		}
		Standard.TableChanges vChanges = new Standard.TableChanges { mFlags = vFlags };
		foreach (DatabaseEventsImpl_t vEvents in vListeners)
		{
			vEvents.OnTransactionComplete(&vChanges);
		}
	}

	/// <summary>A change is recorded: into the undo or redo that runs, else into the open step of the user's command (a new one empties the redo stack).</summary>
	private static void RecordUndo(UndoChange_t aChange)
	{
		if (sUndo.Paused > 0 || sReceiving)
		{
			return;
		}
		if (sUndo.Replay != null)
		{
			sUndo.Replay.Add(aChange);
			return;
		}
		if (!sUndo.StepOpen)
		{
			if (sUndo.Undos.Count == 0 && sUndo.Redos.Count == 0)
			{
				Application.Idle += EndUndoStep;
			}
			sUndo.Undos.Add(new List<UndoChange_t>());
			sUndo.SetAside = new List<List<UndoChange_t>>(sUndo.Redos);
			sUndo.Redos.Clear();
			sUndo.StepOpen = true;
		}
		sUndo.Undos[sUndo.Undos.Count - 1].Add(aChange);
	}

	/// <summary>
	/// The command's step ends once the program is idle, unless a modal dialog (whose session is one
	/// step) is up, or a join's session runs: a dialog answered leaves the open forms at once, before
	/// its loop ends and its caller finishes (a join's rollback).
	/// </summary>
	private static void EndUndoStep(object aSender, EventArgs aArgs)
	{
		if (!Application.OpenForms.Cast<Form>().Any(aForm => aForm.Modal) && sUndo.Sessions == 0)
		{
			if (sUndo.StepOpen)
			{
				DropUnmade(sUndo.Undos[sUndo.Undos.Count - 1]);
			}
			sUndo.StepOpen = false;
		}
	}

	/// <summary>
	/// The step forgets the items that were in no store before it and are in none after it (made and
	/// erased again, as a join dialog's rolled-back session leaves its joined line); left empty, it goes
	/// and the redo steps are back.
	/// </summary>
	private static void DropUnmade(List<UndoChange_t> aStep)
	{
		foreach (UndoChange_t vMade in aStep.FindAll(aChange => aChange.Insert && StoresHolding(aChange.Table, aChange.Id).Count == 0 && 2 * aStep.Count(aOther => aOther.Id == aChange.Id && aOther.Insert) == aStep.Count(aOther => aOther.Id == aChange.Id && aOther.Store != IntPtr.Zero)))
		{
			aStep.RemoveAll(aChange => aChange.Id == vMade.Id);
		}
		if (aStep.Count == 0)
		{
			sUndo.Undos.Remove(aStep);
			sUndo.Redos.AddRange(sUndo.SetAside);
		}
	}

	/// <summary>While the answer is not disposed, changes to the store are no user's edit and are not recorded.</summary>
	internal static IDisposable PauseUndo()
	{
		sUndo.Paused++;
		return new UndoPause_t();
	}

	private sealed class UndoPause_t : IDisposable
	{
		private bool mDone;

		public void Dispose()
		{
			if (!mDone)
			{
				mDone = true;
				sUndo.Paused--;
			}
		}
	}

	/// <summary>The item went into the store (InsertItem); its state is kept from then on.</summary>
	private static void RecordInsert(IntPtr aStore, string aTable, IntPtr aId, IntPtr aItem)
	{
		UserItem_t vItem = UserItemOf((void*)aId);
		if (vItem != null && !sUndo.Kept.ContainsKey(vItem))
		{
			sUndo.Kept[vItem] = CopyItemState(vItem, new UserItem_t());
		}
		RecordUndo(new UndoChange_t { Table = aTable, Id = aId, Store = aStore, Inverse = () => EraseItem((bc.DataStore_t*)aStore, aTable, aId), Insert = true });
	}

	/// <summary>The item left the store (EraseItem).</summary>
	private static void RecordErase(IntPtr aStore, string aTable, IntPtr aId, IntPtr aItem)
	{
		RecordUndo(new UndoChange_t { Table = aTable, Id = aId, Store = aStore, Inverse = () => InsertItem((bc.DataStore_t*)aStore, aTable, aId, aItem) });
	}

	/// <summary>The item took a new name (SaveName).</summary>
	private static void RecordRename(UserItem_t aItem, string aOldName)
	{
		RecordUndo(new UndoChange_t { Table = aItem.Table, Id = aItem.Id, Inverse = () => { SaveName(aItem, aOldName, (void*)aItem.Id); Updated(aItem); } });
	}

	/// <summary>The item's fields changed (Updated): its state before, where it differs, is recorded and the new one kept.</summary>
	private static void RecordUpdate(UserItem_t aItem)
	{
		UserItem_t vBefore;
		if (sUndo.Kept.TryGetValue(aItem, out vBefore) && !SameItemState(vBefore, aItem))
		{
			RecordUndo(new UndoChange_t { Table = aItem.Table, Id = aItem.Id, Inverse = () => { CopyItemState(vBefore, aItem); CountPoints(aItem); Updated(aItem); } });
		}
		sUndo.Kept[aItem] = CopyItemState(aItem, new UserItem_t());
	}

	/// <summary>A trip day's route is made again: its stops before, where they changed, are recorded and the new ones kept.</summary>
	private static void RecordItinerary(int aDayListId)
	{
		List<IntPtr> vBefore, vStops = GetItineraryWaypoints(aDayListId);
		if (!sUndo.Itineraries.TryGetValue(aDayListId, out vBefore))
		{
			vBefore = new List<IntPtr>();
		}
		if (!vBefore.SequenceEqual(vStops))
		{
			RecordUndo(new UndoChange_t { Inverse = () => RestoreItinerary(aDayListId, vBefore) });
		}
		sUndo.Itineraries[aDayListId] = new List<IntPtr>(vStops);
	}

	/// <summary>
	/// The day's stops become aStops and its route is made again; a day that had no route has it
	/// made once more, so that the day's views, which refresh on a route's erase and the
	/// transaction-complete notice after it, show the stops; a day with no route before or after
	/// (one stop or none) shows them again as after an edit of its stops (a stop moved to where it is).
	/// </summary>
	private static void RestoreItinerary(int aDayListId, List<IntPtr> aStops)
	{
		List<IntPtr> vStops = GetItineraryWaypoints(aDayListId);
		bool vHadRoute = GetTripDayRoute(aDayListId) != null;
		vStops.Clear();
		vStops.AddRange(aStops);
		MakeDayRoute(aDayListId);
		if (!vHadRoute)
		{
			MakeDayRoute(aDayListId);
		}
		if (!vHadRoute && GetTripDayRoute(aDayListId) == null)
		{
			TripPlannerManager_t.Instance.MoveStop(aDayListId, 0, 0);
		}
	}

	/// <summary>Every field of aFrom into aTo (lists and sets as copies of their own); answers aTo.</summary>
	private static UserItem_t CopyItemState(UserItem_t aFrom, UserItem_t aTo)
	{
		foreach (FieldInfo vField in typeof(UserItem_t).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			object vValue = vField.GetValue(aFrom);
			if (vValue is Array)
			{
				vValue = ((Array)vValue).Clone();
			}
			else if (vValue is IEnumerable && !(vValue is string))
			{
				vValue = Activator.CreateInstance(vField.FieldType, vValue);
			}
			vField.SetValue(aTo, vValue);
		}
		return aTo;
	}

	private static bool SameItemState(UserItem_t aOne, UserItem_t aOther)
	{
		foreach (FieldInfo vField in typeof(UserItem_t).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			object vOne = vField.GetValue(aOne), vOther = vField.GetValue(aOther);
			bool vSame = vOne is IEnumerable && !(vOne is string) && vOther is IEnumerable
				? (vOne is IDictionary || vOne.GetType().GetInterfaces().Any(aType => aType.IsGenericType && aType.GetGenericTypeDefinition() == typeof(ISet<>)) ? new HashSet<object>(((IEnumerable)vOne).Cast<object>()).SetEquals(((IEnumerable)vOther).Cast<object>()) : ((IEnumerable)vOne).Cast<object>().SequenceEqual(((IEnumerable)vOther).Cast<object>()))
				: Equals(vOne, vOther);
			if (!vSame)
			{
				return false;
			}
		}
		return true;
	}
}
