/*
 * Turns Windows Forms controls and native map-display objects into managed events that other code
 * can subscribe to. AreaAvoidancesView_t owns a dialog and wires its controls in the constructor.
 * It turns button clicks, double clicks, the Return and Delete keys, window closing and label
 * edits into its own request events, and it fills the list and reports the current selection.
 * MapDisplayCollection_t is a lazily created single instance that builds a native collection in
 * unmanaged memory, with a MapEvents_t observer over it. Notifications arriving through its public
 * On* methods are raised again as managed events, and each product selection first passes through
 * a before-event that listeners can cancel. Each wrapper frees its native memory and event hookups
 * through Dispose(true), and Singleton_t<T> gives the same lazy single-instance pattern for any
 * class with a non-public constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Standard;

namespace bc
{

	internal partial class AreaAvoidancesView_t : AreaAvoidancesViewIntf_t, IDisposable
	{ // bc::AreaAvoidancesView_t
	/// <summary>
	/// These fields back the public events below; every add and remove is synchronized, and each
	/// raise_ method reads its field once into a local before invoking it.
	/// </summary>
	private EventHandler mCreateRequested;
	private EventHandler mPanRequested;
	private EventHandler mZoomRequested;
	private EventHandler mDeleteRequested;
	private EventHandler mShowOnMapRequested;
	private EventHandler mCloseRequested;

	private AreaAvoidancesNameChangeHandler_t mAfterNameChange;

	/// <summary>
	/// The view owns this dialog from the constructor until Destroy sets it to null, so the view
	/// must not be used after Dispose.
	/// </summary>
	private AreaAvoidancesDialog_t mDialog;

	public AreaAvoidancesView_t()
	{ // bc::AreaAvoidancesView_t
		// The dialog is parented to the application's main window handle, and Subscribe has to run
		// after this line because every handler it wires belongs to the dialog's controls.
		mDialog = new AreaAvoidancesDialog_t(Module1.GetApplication().MainWindowHandle);
		Subscribe();
	}

	/// <summary>
	/// The Create button raises this event; the sender is the view rather than the button, and the
	/// handlers below always pass EventArgs.Empty.
	/// </summary>
	public virtual event EventHandler CreateRequested
	{ // bc::AreaAvoidancesView_t
		// Synchronized locks the instance for the add and for the remove, so listeners added from
		// two threads can't lose one another in the read-combine-write of the field.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mCreateRequested = (EventHandler)Delegate.Combine(mCreateRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mCreateRequested = (EventHandler)Delegate.Remove(mCreateRequested, value);
		}
	}

	/// <summary>
	/// Copying the field to a local before the null test means a listener removed between the test
	/// and the call can't leave a null delegate to invoke; with no listeners the request is simply
	/// dropped.
	/// </summary>
	protected virtual void raise_CreateRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mCreateRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The Pan button raises this event, and only that button.
	/// </summary>
	public virtual event EventHandler PanRequested
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mPanRequested = (EventHandler)Delegate.Combine(mPanRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mPanRequested = (EventHandler)Delegate.Remove(mPanRequested, value);
		}
	}

	protected virtual void raise_PanRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mPanRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The Zoom button raises this event, and only that button.
	/// </summary>
	public virtual event EventHandler ZoomRequested
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mZoomRequested = (EventHandler)Delegate.Combine(mZoomRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mZoomRequested = (EventHandler)Delegate.Remove(mZoomRequested, value);
		}
	}

	protected virtual void raise_ZoomRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mZoomRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The Delete button raises this, and so does the Delete key when at least one item is
	/// selected; listeners find out which items through SelectedAvoidances.
	/// </summary>
	public virtual event EventHandler DeleteRequested
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mDeleteRequested = (EventHandler)Delegate.Combine(mDeleteRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mDeleteRequested = (EventHandler)Delegate.Remove(mDeleteRequested, value);
		}
	}

	protected virtual void raise_DeleteRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mDeleteRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// Three paths raise this: the Show on map button, a double click in the list, and the Return
	/// key when exactly one item is selected.
	/// </summary>
	public virtual event EventHandler ShowOnMapRequested
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mShowOnMapRequested = (EventHandler)Delegate.Combine(mShowOnMapRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mShowOnMapRequested = (EventHandler)Delegate.Remove(mShowOnMapRequested, value);
		}
	}

	protected virtual void raise_ShowOnMapRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mShowOnMapRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The Close button and a user close of the window both raise this; the view doesn't hide the
	/// dialog itself, and hiding is left to CloseDialog.
	/// </summary>
	public virtual event EventHandler CloseRequested
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mCloseRequested = (EventHandler)Delegate.Combine(mCloseRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mCloseRequested = (EventHandler)Delegate.Remove(mCloseRequested, value);
		}
	}

	protected virtual void raise_CloseRequested(object value0, EventArgs value1)
	{ // bc::AreaAvoidancesView_t
		EventHandler handler;
		handler = mCloseRequested;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The list's LabelEditEventArgs reach the listener unchanged, so it can read the item index
	/// and the new label and set CancelEdit to reject the name.
	/// </summary>
	public virtual event AreaAvoidancesNameChangeHandler_t AfterNameChange
	{ // bc::AreaAvoidancesView_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mAfterNameChange = (AreaAvoidancesNameChangeHandler_t)Delegate.Combine(mAfterNameChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mAfterNameChange = (AreaAvoidancesNameChangeHandler_t)Delegate.Remove(mAfterNameChange, value);
		}
	}

	/// <summary>
	/// Unlike the other raise_ methods, this one passes only the arguments and no sender.
	/// </summary>
	protected virtual void raise_AfterNameChange(LabelEditEventArgs value0)
	{ // bc::AreaAvoidancesView_t
		AreaAvoidancesNameChangeHandler_t handler;
		handler = mAfterNameChange;
		if (handler != null)
		{
			handler(value0);
		}
	}

	/// <summary>
	/// The dialog shows modelessly, and it is the same form each time, so after CloseDialog another
	/// Show brings back the same list content.
	/// </summary>
	public virtual void Show()
	{ // bc::AreaAvoidancesView_t
		mDialog.Show();
	}

	/// <summary>
	/// Hiding rather than closing keeps the form and its subscriptions alive for the next Show;
	/// only Dispose ends them.
	/// </summary>
	public virtual void CloseDialog()
	{ // bc::AreaAvoidancesView_t
		mDialog.Hide();
	}

	/// <summary>
	/// At most one button ends up checked, for example eHand checks Pan and clears Create and Zoom;
	/// any other tool type clears all three.
	/// </summary>
	public virtual void SelectTool(ToolType_t aTool)
	{ // bc::AreaAvoidancesView_t
		// The tool buttons show which of the dialog's tools is active on the map.
		mDialog.Create.Checked = (aTool == ToolType_t.eAvoidancesCreate);
		mDialog.Pan.Checked = (aTool == ToolType_t.eHand);
		mDialog.Zoom.Checked = (aTool == ToolType_t.eZoom);
	}

	/// <summary>
	/// The list's content is replaced wholesale, and a null list throws at GetEnumerator after the
	/// old items are already cleared. The fresh list has nothing selected, so Delete and Show on
	/// map are disabled until HandleSelectionChanged enables them again.
	/// </summary>
	public virtual void FillAvoidanceList(List<string> aAvoidanceList)
	{ // bc::AreaAvoidancesView_t
		string name;
		List<string>.Enumerator enumerator;
		mDialog.AvoidancesList.Items.Clear();
		mDialog.Delete.Enabled = false;
		mDialog.ShowOnMap.Enabled = false;
		// The explicit enumerator, disposed in the finally block, is what a foreach over the list
		// would do.
		enumerator = aAvoidanceList.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				name = enumerator.Current;
				mDialog.AvoidancesList.Items.Add(name);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
		// The column is sized only after all names are in, because the fit depends on them.
		Module1.AutoSizeColumn(mDialog.AvoidanceColumn, AutoSizeMode.GrowAndShrink);
	}

	/// <summary>
	/// Returns the text of each selected item in a new list on every call; the list is empty when
	/// nothing is selected, and two items that share a name both appear.
	/// </summary>
	public virtual List<string> SelectedAvoidances()
	{ // bc::AreaAvoidancesView_t
		List<string> result;
		IEnumerator enumerator;
		IDisposable disposable;
		result = new List<string>();
		// SelectedItems enumerates without a type, so each element is cast to ListViewItem.
		enumerator = mDialog.AvoidancesList.SelectedItems.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				ListViewItem item = (ListViewItem)enumerator.Current;
				result.Add(item.Text);
			}
		}
		finally
		{
			// The as-cast disposes the enumerator only when it implements IDisposable.
			disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		return result;
	}

	/// <summary>
	/// Eleven dialog events are wired here, and UnSubscribe removes exactly the same eleven; a
	/// handler added in one place needs its match in the other.
	/// </summary>
	private void Subscribe()
	{ // bc::AreaAvoidancesView_t
		mDialog.Create.Click += new System.EventHandler(HandleCreateClicked);
		mDialog.Pan.Click += new System.EventHandler(HandlePanClicked);
		mDialog.Zoom.Click += new System.EventHandler(HandleZoomClicked);
		mDialog.Delete.Click += new System.EventHandler(HandleDeleteClicked);
		mDialog.ShowOnMap.Click += new System.EventHandler(HandleShowOnMapClicked);
		mDialog.Close.Click += new System.EventHandler(HandleCloseClicked);
		// Hooking FormClosing sends the title-bar close through the same CloseRequested path as
		// the Close button.
		mDialog.FormClosing += new System.Windows.Forms.FormClosingEventHandler(HandleFormClosing);
		mDialog.AvoidancesList.SelectedIndexChanged += new System.EventHandler(HandleSelectionChanged);
		mDialog.AvoidancesList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(HandleAfterLabelEdit);
		mDialog.AvoidancesList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(HandleDoubleClick);
		mDialog.AvoidancesList.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleAvoidanceKeyPress);
		return;
	}

	/// <summary>
	/// Each -= works with a newly built delegate because delegates compare equal when their target
	/// and method match.
	/// </summary>
	private void UnSubscribe()
	{ // bc::AreaAvoidancesView_t
		mDialog.Create.Click -= new System.EventHandler(HandleCreateClicked);
		mDialog.Pan.Click -= new System.EventHandler(HandlePanClicked);
		mDialog.Zoom.Click -= new System.EventHandler(HandleZoomClicked);
		mDialog.Delete.Click -= new System.EventHandler(HandleDeleteClicked);
		mDialog.ShowOnMap.Click -= new System.EventHandler(HandleShowOnMapClicked);
		mDialog.Close.Click -= new System.EventHandler(HandleCloseClicked);
		mDialog.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(HandleFormClosing);
		mDialog.AvoidancesList.SelectedIndexChanged -= new System.EventHandler(HandleSelectionChanged);
		mDialog.AvoidancesList.AfterLabelEdit -= new System.Windows.Forms.LabelEditEventHandler(HandleAfterLabelEdit);
		mDialog.AvoidancesList.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(HandleDoubleClick);
		mDialog.AvoidancesList.KeyDown -= new System.Windows.Forms.KeyEventHandler(HandleAvoidanceKeyPress);
		return;
	}

	/// <summary>
	/// The view lets go of its dialog's events and closes the dialog for good.
	/// </summary>
	private void Destroy()
	{ // bc::AreaAvoidancesView_t
		// The null test makes a second Destroy, and so a second Dispose, do nothing.
		if (mDialog != null)
		{
			// Unsubscribing before Dispose keeps the view's handlers from running while the dialog
			// is torn down.
			UnSubscribe();
			mDialog.Dispose();
			mDialog = null;
		}
	}

	/// <summary>
	/// Only the disposing path does any work; a call with false releases nothing.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{ // bc::AreaAvoidancesView_t
		if (disposing)
		{
			Destroy();
		}
	}

	/// <summary>
	/// Each button handler ignores the control and its arguments and raises the view's event with
	/// the view as sender.
	/// </summary>
	private void HandleCreateClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_CreateRequested(this, EventArgs.Empty);
		return;
	}

	private void HandlePanClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_PanRequested(this, EventArgs.Empty);
		return;
	}

	private void HandleZoomClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_ZoomRequested(this, EventArgs.Empty);
		return;
	}

	private void HandleDeleteClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_DeleteRequested(this, EventArgs.Empty);
		return;
	}

	private void HandleShowOnMapClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_ShowOnMapRequested(this, EventArgs.Empty);
		return;
	}

	private void HandleCloseClicked(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_CloseRequested(this, EventArgs.Empty);
		return;
	}

	/// <summary>
	/// Only a user close is intercepted: it becomes CloseRequested and is cancelled, so the form
	/// survives for CloseDialog and a later Show. Closes for any other reason, such as an
	/// application exit, go ahead.
	/// </summary>
	private void HandleFormClosing(object sender, FormClosingEventArgs e)
	{ // bc::AreaAvoidancesView_t
		if (e.CloseReason == CloseReason.UserClosing)
		{
			raise_CloseRequested(this, EventArgs.Empty);
			e.Cancel = true;
		}
		return;
	}

	/// <summary>
	/// With 0 selected both buttons go off, with 1 both go on, and with 3 Delete stays on while
	/// Show on map goes off, because showing needs exactly one item.
	/// </summary>
	private void HandleSelectionChanged(object sender, EventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		int count;
		count = mDialog.AvoidancesList.SelectedItems.Count;
		mDialog.Delete.Enabled = count > 0;
		mDialog.ShowOnMap.Enabled = count == 1;
		return;
	}

	private void HandleAfterLabelEdit(object sender, LabelEditEventArgs e)
	{ // bc::AreaAvoidancesView_t
		raise_AfterNameChange(e);
		return;
	}

	/// <summary>
	/// This handler doesn't check the mouse button or the selection count before raising the
	/// request.
	/// </summary>
	private void HandleDoubleClick(object sender, MouseEventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		raise_ShowOnMapRequested(this, EventArgs.Empty);
		return;
	}

	/// <summary>
	/// Return and Delete follow the same selection counts as the buttons' enabled state; every
	/// other key is ignored and left unhandled.
	/// </summary>
	private void HandleAvoidanceKeyPress(object sender, KeyEventArgs aArgs)
	{ // bc::AreaAvoidancesView_t
		Keys key;
		key = aArgs.KeyCode;
		if (key == Keys.Return)
		{
			if (mDialog.AvoidancesList.SelectedItems.Count == 1)
			{
				raise_ShowOnMapRequested(this, EventArgs.Empty);
			}
		}
		else if (key == Keys.Delete)
		{
			if (mDialog.AvoidancesList.SelectedItems.Count > 0)
			{
				raise_DeleteRequested(this, EventArgs.Empty);
			}
		}
		return;
	}

	/// <summary>
	/// SuppressFinalize follows Dispose(true), since the native and dialog resources are already
	/// released at that point.
	/// </summary>
	public void Dispose()
	{ // bc::AreaAvoidancesView_t
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}


	} // bc::AreaAvoidancesView_t

	internal abstract partial class MapEvents_t : IDisposable
	{ // bc::MapEvents_t
	/// <summary>
	/// These four handler fields back the events below; three events take no arguments, and
	/// DisplaySettingsChanged uses the standard sender and args pattern.
	/// </summary>
	private ScreenSizeHandler_t mScreenSizeChanged;
	private ScaleUpdatedHandler_t mScaleUpdated;
	private MapDrawingStateHandler_t mMapFinishedDrawing;
	private EventHandler mDisplaySettingsChanged;
	/// <summary>
	/// The observer lives in unmanaged memory that this object owns; the field is null after
	/// Destroy or when the allocation returned null.
	/// </summary>
	private unsafe MapEventsObserver_t* mObserver;

	public virtual event ScreenSizeHandler_t ScreenSizeChanged
	{ // bc::MapEvents_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mScreenSizeChanged = (ScreenSizeHandler_t)Delegate.Combine(mScreenSizeChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mScreenSizeChanged = (ScreenSizeHandler_t)Delegate.Remove(mScreenSizeChanged, value);
		}
	}

	/// <summary>
	/// With no listeners the notification is dropped; the local copy protects against a listener
	/// removed concurrently.
	/// </summary>
	protected virtual void raise_ScreenSizeChanged()
	{ // bc::MapEvents_t
		ScreenSizeHandler_t handler;
		handler = mScreenSizeChanged;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ScaleUpdatedHandler_t ScaleUpdated
	{ // bc::MapEvents_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mScaleUpdated = (ScaleUpdatedHandler_t)Delegate.Combine(mScaleUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mScaleUpdated = (ScaleUpdatedHandler_t)Delegate.Remove(mScaleUpdated, value);
		}
	}

	protected virtual void raise_ScaleUpdated()
	{ // bc::MapEvents_t
		ScaleUpdatedHandler_t handler;
		handler = mScaleUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event MapDrawingStateHandler_t MapFinishedDrawing
	{ // bc::MapEvents_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mMapFinishedDrawing = (MapDrawingStateHandler_t)Delegate.Combine(mMapFinishedDrawing, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mMapFinishedDrawing = (MapDrawingStateHandler_t)Delegate.Remove(mMapFinishedDrawing, value);
		}
	}

	protected virtual void raise_MapFinishedDrawing()
	{ // bc::MapEvents_t
		MapDrawingStateHandler_t handler;
		handler = mMapFinishedDrawing;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event EventHandler DisplaySettingsChanged
	{ // bc::MapEvents_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mDisplaySettingsChanged = (EventHandler)Delegate.Combine(mDisplaySettingsChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mDisplaySettingsChanged = (EventHandler)Delegate.Remove(mDisplaySettingsChanged, value);
		}
	}

	protected virtual void raise_DisplaySettingsChanged(object value0, EventArgs value1)
	{ // bc::MapEvents_t
		EventHandler handler;
		handler = mDisplaySettingsChanged;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The observer is built in place in raw unmanaged memory and given this object and the display
	/// it watches.
	/// </summary>
	public unsafe MapEvents_t(MapDisplay.DisplayIntf_t* aDisplay)
	{ // bc::MapEvents_t
		MapEventsObserver_t* memory;
		MapEventsObserver_t* observer;
		bool constructed;
		// If the in-place construction throws, constructed stays false and the finally block frees
		// the raw memory; the exception still propagates, and a null allocation skips construction
		// and leaves the observer null.
		memory = (MapEventsObserver_t*)Module1.@new(20u);
		constructed = false;
		try
		{
			if (memory != null)
			{
				observer = Module1.ConstructMapEventsObserver(memory, this, aDisplay);
			}
			else
			{
				observer = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete((void*)memory);
			}
		}
		// The field is set only after construction has succeeded, so it never holds a half-built
		// observer.
		this.mObserver = observer;
	}

	/// <summary>
	/// Each public On* method raises its matching event; only the display-settings one passes a
	/// sender, this object, with EventArgs.Empty.
	/// </summary>
	public void OnMapFinishedDrawing()
	{ // bc::MapEvents_t
		raise_MapFinishedDrawing();
	}

	public void OnScreenSizeChanged()
	{ // bc::MapEvents_t
		raise_ScreenSizeChanged();
	}

	public void OnScaleUpdated()
	{ // bc::MapEvents_t
		raise_ScaleUpdated();
	}

	public void OnDisplaySettingsChanged()
	{ // bc::MapEvents_t
		raise_DisplaySettingsChanged(this, EventArgs.Empty);
	}

	/// <summary>
	/// The native observer leaves its display and its memory is freed.
	/// </summary>
	private unsafe void Destroy()
	{ // bc::MapEvents_t
		// Clearing the field before freeing means a second Destroy finds null; the observer is
		// destroyed before its memory is deleted, and never the other way round.
		MapEventsObserver_t* observer = this.mObserver;
		this.mObserver = null;
		if (observer != null)
		{
			Module1.DestroyMapEventsObserver(observer);
			Module1.delete((void*)observer);
		}
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{ // bc::MapEvents_t
		if (disposing)
		{
			Destroy();
		}
	}

	public void Dispose()
	{ // bc::MapEvents_t
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}


	} // bc::MapEvents_t

	/// <summary>
	/// Carries the pending product id to BeforeSelectedMapProductChanged listeners, and lets them
	/// veto the change only when the raiser allowed it.
	/// </summary>
	internal class BeforeSelectedMapProductChangedEventArgs_t : EventArgs
	{ // bc::BeforeSelectedMapProductChangedEventArgs_t
	private uint mPendingProductId;
	private bool mCancel;
	private bool mCanBeCanceled;

	public BeforeSelectedMapProductChangedEventArgs_t(uint aPendingProductId, [MarshalAs(UnmanagedType.U1)] bool aCanBeCanceled)
	{ // bc::BeforeSelectedMapProductChangedEventArgs_t
		this.mPendingProductId = aPendingProductId;
		this.mCancel = false;
		this.mCanBeCanceled = aCanBeCanceled;
		return;
	}

	public bool Cancel
	{ // bc::BeforeSelectedMapProductChangedEventArgs_t
		[return: MarshalAs(UnmanagedType.U1)]
		get 
		{
			return this.mCancel;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			// Only true is stored, and only on cancellable arguments, so once Cancel is set it
			// stays set. With CanBeCanceled false, assigning true still leaves the getter
			// returning false.
			if (this.mCanBeCanceled && value)
			{
				this.mCancel = value;
			}
			return;
		}
	}

	public uint PendingProductId
	{ // bc::BeforeSelectedMapProductChangedEventArgs_t
		get 
		{
			return this.mPendingProductId;
		}
	}

	public bool CanBeCanceled
	{ // bc::BeforeSelectedMapProductChangedEventArgs_t
		[return: MarshalAs(UnmanagedType.U1)]
		get 
		{
			return this.mCanBeCanceled;
		}
	}


	} // bc::BeforeSelectedMapProductChangedEventArgs_t

	internal partial class MapDisplayCollection_t : IDisposable
	{ // bc::MapDisplayCollection_t
	/// <summary>
	/// These handler fields back the public events; the public On* methods and the raise_ methods
	/// both invoke them.
	/// </summary>
	private MasterChangedHandler_t mMasterChanged;
	private MapViewsRequestedHandler_t mMapViewsRequested;
	private MapReadErrorHandler_t mMapError;
	private BeforeSelectedMapProductChangedEventHandler_t mBeforeSelectedMapProductChanged;
	private EventHandler mSelectedMapProductChanged;
	private EventHandler mInstalledProductsChanged;
	/// <summary>
	/// mInstance is created lazily by Instance, and mSyncLock guards that creation.
	/// </summary>
	private static MapDisplayCollection_t mInstance;
	private static readonly object mSyncLock = new object();
	/// <summary>
	/// The native collection, owned by this object; the accessors below read into it at fixed
	/// offsets, tying this class to its native layout.
	/// </summary>
	private unsafe MapDisplayCollectionImpl_t* mImpl;
	private MapEvents_t mEvents;
	/// <summary>
	/// While this timer runs, RequestProductChange ignores new requests.
	/// </summary>
	private System.Windows.Forms.Timer mDenyProductChangeTimer;
	/// <summary>
	/// Holds the view last given to MasterDisplay; it stays null until that first call.
	/// </summary>
	private MapView_t mMapView;

	/// <summary>
	/// The native collection is built in place in its own memory and told of this object, so that
	/// its master, map view and product notifications reach the On* methods below; the map events
	/// observe the collection as a display. The timer is the one-shot that RequestProductChange
	/// starts.
	/// </summary>
	private unsafe MapDisplayCollection_t()
	{ // bc::MapDisplayCollection_t
		MapDisplayCollectionImpl_t* memory;
		MapDisplayCollectionImpl_t* impl;
		bool constructed;
		// The allocation follows the same pattern as MapEvents_t: if the constructor throws, the
		// raw memory is freed and the exception reaches whoever first read Instance.
		memory = (MapDisplayCollectionImpl_t*)Module1.@new(148u);
		constructed = false;
		try
		{
			impl = memory != null ? Module1.ConstructMapDisplayCollection(memory, this) : null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete((void*)memory);
			}
		}
		mImpl = impl;
		// The events observer is built after mImpl is set, because it is handed the collection
		// itself cast as a display.
		mEvents = new aj.MapEventsImpl_t((MapDisplay.DisplayIntf_t*)mImpl);
		mDenyProductChangeTimer = new System.Windows.Forms.Timer();
		// A 1000 ms interval with a stop on the first tick blocks requests for about a second
		// after an accepted one. Requests at 0 ms and 400 ms apply only the first; one at 1200 ms
		// goes through.
		mDenyProductChangeTimer.Interval = 1000;
		mDenyProductChangeTimer.Tick += new EventHandler(HandleDenyProductChangeTimerTick);
	}

	public event MasterChangedHandler_t MasterChanged
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mMasterChanged = (MasterChangedHandler_t)Delegate.Combine(mMasterChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mMasterChanged = (MasterChangedHandler_t)Delegate.Remove(mMasterChanged, value);
		}
	}

	/// <summary>
	/// The handler type takes map.DisplayIntf_t*, so the pointer is cast and passed along with its
	/// address unchanged.
	/// </summary>
	protected unsafe void raise_MasterChanged(MapDisplay.DisplayIntf_t* value0)
	{ // bc::MapDisplayCollection_t
		MasterChangedHandler_t handler;
		handler = mMasterChanged;
		if (handler != null)
		{
			handler((map.DisplayIntf_t*)value0);
		}
	}

	public event MapViewsRequestedHandler_t MapViewsRequested
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mMapViewsRequested = (MapViewsRequestedHandler_t)Delegate.Combine(mMapViewsRequested, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mMapViewsRequested = (MapViewsRequestedHandler_t)Delegate.Remove(mMapViewsRequested, value);
		}
	}

	protected void raise_MapViewsRequested()
	{ // bc::MapDisplayCollection_t
		MapViewsRequestedHandler_t handler;
		handler = mMapViewsRequested;
		if (handler != null)
		{
			handler();
		}
	}

	public event MapReadErrorHandler_t MapError
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mMapError = (MapReadErrorHandler_t)Delegate.Combine(mMapError, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mMapError = (MapReadErrorHandler_t)Delegate.Remove(mMapError, value);
		}
	}

	protected unsafe void raise_MapError(NativeString* value0, uint value1)
	{ // bc::MapDisplayCollection_t
		MapReadErrorHandler_t handler;
		handler = mMapError;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	public event BeforeSelectedMapProductChangedEventHandler_t BeforeSelectedMapProductChanged
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mBeforeSelectedMapProductChanged = (BeforeSelectedMapProductChangedEventHandler_t)Delegate.Combine(mBeforeSelectedMapProductChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mBeforeSelectedMapProductChanged = (BeforeSelectedMapProductChangedEventHandler_t)Delegate.Remove(mBeforeSelectedMapProductChanged, value);
		}
	}

	protected void raise_BeforeSelectedMapProductChanged(object value0, BeforeSelectedMapProductChangedEventArgs_t value1)
	{ // bc::MapDisplayCollection_t
		BeforeSelectedMapProductChangedEventHandler_t handler;
		handler = mBeforeSelectedMapProductChanged;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	public event EventHandler SelectedMapProductChanged
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mSelectedMapProductChanged = (EventHandler)Delegate.Combine(mSelectedMapProductChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mSelectedMapProductChanged = (EventHandler)Delegate.Remove(mSelectedMapProductChanged, value);
		}
	}

	protected void raise_SelectedMapProductChanged(object value0, EventArgs value1)
	{ // bc::MapDisplayCollection_t
		EventHandler handler;
		handler = mSelectedMapProductChanged;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	public event EventHandler InstalledProductsChanged
	{ // bc::MapDisplayCollection_t
		[MethodImpl(MethodImplOptions.Synchronized)]
		add 
		{
			mInstalledProductsChanged = (EventHandler)Delegate.Combine(mInstalledProductsChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove 
		{
			mInstalledProductsChanged = (EventHandler)Delegate.Remove(mInstalledProductsChanged, value);
		}
	}

	protected void raise_InstalledProductsChanged(object value0, EventArgs value1)
	{ // bc::MapDisplayCollection_t
		EventHandler handler;
		handler = mInstalledProductsChanged;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}

	/// <summary>
	/// The double-checked lock skips the lock once the instance exists, and its inner test stops
	/// two threads that both saw null from building two native collections.
	/// </summary>
	public static MapDisplayCollection_t Instance
	{ // bc::MapDisplayCollection_t
		get 
		{
			if (mInstance == null)
			{
				using (msclr.@lock guard = new msclr.@lock(mSyncLock))
				{
					if (mInstance == null)
					{
						mInstance = new MapDisplayCollection_t();
					}
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// Lets callers ask whether the collection exists without creating it.
	/// </summary>
	public static bool InstanceExists
	{ // bc::MapDisplayCollection_t
		[return: MarshalAs(UnmanagedType.U1)]
		get 
		{
			return mInstance != null;
		}
	}

	/// <summary>
	/// MapCache, MasterProductSelection and GetMasterDisplay return a pointer stored inside the
	/// native collection, and those pointers belong to the native side.
	/// </summary>
	public unsafe MapDisplay.MapCache_t* MapCache()
	{ // bc::MapDisplayCollection_t
		return *(MapDisplay.MapCache_t**)((byte*)mImpl + 36);
	}

	/// <summary>
	/// Returns an address inside the native collection itself, valid only as long as the collection
	/// is alive.
	/// </summary>
	public unsafe mpl.MapFactory_t* MapFactory()
	{ // bc::MapDisplayCollection_t
		return (mpl.MapFactory_t*)((byte*)mImpl + 32);
	}

	/// <summary>
	/// The view is kept for GetMapView, and its display becomes the native master display.
	/// </summary>
	public unsafe void MasterDisplay(MapView_t aMapView)
	{ // bc::MapDisplayCollection_t
		mMapView = aMapView;
		Module1.SetMasterDisplay((MapDisplay.DisplayCollection_t*)mImpl, aMapView.Display());
	}

	public unsafe tdb.ProductSelection_t* MasterProductSelection()
	{ // bc::MapDisplayCollection_t
		return *(tdb.ProductSelection_t**)((byte*)mImpl + 124);
	}

	/// <summary>
	/// Like MapFactory, this is an address inside the native collection rather than a stored
	/// pointer.
	/// </summary>
	public unsafe tdb.ProductSelection_t* ProductSelection()
	{ // bc::MapDisplayCollection_t
		return (tdb.ProductSelection_t*)((byte*)mImpl + 20);
	}

	public unsafe void RegisterDisplay(MapDisplay.DisplayIntf_t* aDisplay)
	{ // bc::MapDisplayCollection_t
		Module1.RegisterDisplay((MapDisplay.DisplayCollection_t*)mImpl, aDisplay);
	}

	/// <summary>
	/// The byte expression is true when the timer is off. An accepted request always selects,
	/// because it passes false for aCanBeCanceled so no listener can veto it, and it then starts
	/// the blocking timer.
	/// </summary>
	public void RequestProductChange(uint aProductId)
	{ // bc::MapDisplayCollection_t
		if ((mDenyProductChangeTimer.Enabled ? (byte)0 : (byte)1) != 0)
		{
			SelectProduct(aProductId, false);
			mDenyProductChangeTimer.Start();
		}
		return;
	}

	public unsafe void LoadInitialProduct()
	{ // bc::MapDisplayCollection_t
		Module1.LoadInitialProduct(mImpl);
	}

	/// <summary>
	/// This overload can't be cancelled: Before listeners hear of the change but can't stop it.
	/// </summary>
	public void SelectProduct(uint aProductId)
	{ // bc::MapDisplayCollection_t
		SelectProduct(aProductId, false);
	}

	/// <summary>
	/// Listeners hear of the coming change first; one of them may stop it when aCanBeCanceled.
	/// The native collection then selects the product and reports the change when done.
	/// </summary>
	public unsafe void SelectProduct(uint aProductId, [MarshalAs(UnmanagedType.U1)] bool aCanBeCanceled)
	{ // bc::MapDisplayCollection_t
		// All listeners share one arguments object, so a later listener sees the Cancel set by an
		// earlier one.
		BeforeSelectedMapProductChangedEventArgs_t args = new BeforeSelectedMapProductChangedEventArgs_t(aProductId, aCanBeCanceled);
		raise_BeforeSelectedMapProductChanged(this, args);
		// With aCanBeCanceled false, Cancel can't become true, so the native selection always
		// runs.
		if (!args.Cancel)
		{
			Module1.SelectProduct(mImpl, aProductId);
		}
	}

	public unsafe void UnregisterDisplay(MapDisplay.DisplayIntf_t* aDisplay)
	{ // bc::MapDisplayCollection_t
		Module1.UnregisterDisplay((MapDisplay.DisplayCollection_t*)mImpl, aDisplay);
	}

	/// <summary>
	/// This collection disposes the shared observer in Destroy; callers subscribe to it but don't
	/// dispose it.
	/// </summary>
	public MapEvents_t Events()
	{ // bc::MapDisplayCollection_t
		return this.mEvents;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool MapViewShouldBeDisplayed(MapDisplay.MapViewType_t aMapViewType)
	{ // bc::MapDisplayCollection_t
		return Module1.MapViewShouldBeDisplayed((MapDisplay.DisplayCollection_t*)mImpl, aMapViewType);
	}

	/// <summary>
	/// Returns null until MasterDisplay has been called.
	/// </summary>
	public MapView_t GetMapView()
	{ // bc::MapDisplayCollection_t
		return mMapView;
	}

	public unsafe MapDisplay.DisplayIntf_t* GetMasterDisplay()
	{ // bc::MapDisplayCollection_t
		return *(MapDisplay.DisplayIntf_t**)((byte*)mImpl + 104);
	}

	/// <summary>
	/// After the native side handles the error, selection falls back to a fixed product id without
	/// the option to cancel.
	/// </summary>
	public unsafe void MapReadError()
	{ // bc::MapDisplayCollection_t
		Module1.MapReadError(mImpl);
		SelectProduct(133758977u, false);
	}

	public unsafe void OnMasterChanged(MapDisplay.DisplayIntf_t* aDisplay)
	{ // bc::MapDisplayCollection_t
		MasterChangedHandler_t handler;
		handler = mMasterChanged;
		if (handler != null)
		{
			handler((map.DisplayIntf_t*)aDisplay);
		}
	}

	/// <summary>
	/// MapViewsRequested listeners get no arguments; aValue is not passed on to them.
	/// </summary>
	public void OnSetMapViews(byte aValue)
	{ // bc::MapDisplayCollection_t
		MapViewsRequestedHandler_t handler;
		handler = mMapViewsRequested;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// This only forwards the data path and the product id; the fallback selection happens in
	/// MapReadError, not here.
	/// </summary>
	public unsafe void OnMapReadError(NativeString* aDataPath, uint aProductId)
	{ // bc::MapDisplayCollection_t
		MapReadErrorHandler_t handler;
		handler = mMapError;
		if (handler != null)
		{
			handler(aDataPath, aProductId);
		}
	}

	/// <summary>
	/// Listeners receive the collection as sender and EventArgs.Empty.
	/// </summary>
	public void OnSelectedMapProductChanged()
	{ // bc::MapDisplayCollection_t
		EventHandler handler;
		EventArgs args;
		args = EventArgs.Empty;
		handler = mSelectedMapProductChanged;
		if (handler != null)
		{
			handler(this, args);
		}
	}

	public void OnInstalledProductsChanged()
	{ // bc::MapDisplayCollection_t
		EventHandler handler;
		EventArgs args;
		args = EventArgs.Empty;
		handler = mInstalledProductsChanged;
		if (handler != null)
		{
			handler(this, args);
		}
	}

	/// <summary>
	/// Stopping on the first tick makes the timer one-shot, and RequestProductChange accepts
	/// requests again afterwards.
	/// </summary>
	private void HandleDenyProductChangeTimerTick(object aSender, EventArgs aArgs)
	{ // bc::MapDisplayCollection_t
		mDenyProductChangeTimer.Stop();
		return;
	}

	/// <summary>
	/// The product change timer, the map events and the native collection go.
	/// </summary>
	private unsafe void Destroy()
	{ // bc::MapDisplayCollection_t
		// The timer stops first so no tick runs during teardown, and the observer goes before the
		// native collection it watches. Every field is set to null, so a second call does nothing.
		if (mDenyProductChangeTimer != null)
		{
			mDenyProductChangeTimer.Stop();
			mDenyProductChangeTimer.Tick -= new EventHandler(HandleDenyProductChangeTimerTick);
			mDenyProductChangeTimer.Dispose();
			mDenyProductChangeTimer = null;
		}
		if (mEvents != null)
		{
			mEvents.Dispose();
			mEvents = null;
		}
		if (mImpl != null)
		{
			Module1.DestroyMapDisplayCollection(mImpl);
			Module1.delete((void*)mImpl);
			mImpl = null;
		}
	}

	/// <summary>
	/// Only the disposing path releases anything; a call with false leaves the native collection in
	/// place.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{ // bc::MapDisplayCollection_t
		if (disposing)
		{
			Destroy();
		}
	}

	public void Dispose()
	{ // bc::MapDisplayCollection_t
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}


	} // bc::MapDisplayCollection_t

} // bc


namespace NativeInterop
{

	/// <summary>
	/// Each closed type T gets its own instance and lock, because static fields of a generic class
	/// are kept per instantiation.
	/// </summary>
	internal class Singleton_t<T> where T : class
	{ // NativeInterop::Singleton_t<T>

		private static T mInstance;
		protected static readonly object mSyncLock = new object();

		public static T Instance
		{ // NativeInterop::Singleton_t<T>
			get 
			{
				if (mInstance == null)
				{
					using (msclr.@lock guard = new msclr.@lock(mSyncLock))
					{
						if (mInstance == null)
						{
							Type type = typeof(T);
							// These binding flags reach only a non-public parameterless
							// constructor of T, so this throws if T has none; creation goes
							// through reflection, so the constructor is never called directly.
							mInstance = (T)type.InvokeMember(type.Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, null);
						}
					}
				}
				return mInstance;
			}
		}

		public static bool InstanceExists
		{ // NativeInterop::Singleton_t<T>
			[return: MarshalAs(UnmanagedType.U1)]
			get 
			{
				return mInstance != null;
			}
		}

		/// <summary>
		/// The protected constructor keeps outside code from making further instances directly.
		/// </summary>
		protected Singleton_t()
		{ // NativeInterop::Singleton_t<T>
			return;
		}

	} // NativeInterop::Singleton_t<T>

} // NativeInterop
