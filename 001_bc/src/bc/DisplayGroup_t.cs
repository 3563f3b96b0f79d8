/*
 * Abstract node of the display-group tree: each group has an optional parent and a list of
 * children that SetParent keeps sorted by CompareTo. Six transfer events share one pattern, with
 * synchronized add and remove and raise methods that call a local copy of the delegate.
 * Permissions are abstract or virtual defaults for subclasses to override. Data work goes through
 * the data store from Module1.GetDataStore by default, covering merging, lazily created database
 * events backed by a native observer, and aborting through an attached native abort object.
 * Dispose(true) runs ReleaseResources and then always disposes the observer handle.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace bc
{
    internal abstract partial class DisplayGroup_t : IComparable<DisplayGroup_t>, IDisposable
    {
        /// <summary>
        /// Handler type for all six transfer events; InitiateSendTransfer passes the raising group
        /// itself.
        /// </summary>
        public delegate void TransferEventHandler_t(DisplayGroup_t aEvent);

        private DisplayGroup_t.TransferEventHandler_t mReceiveFinished;

        public event TransferEventHandler_t ReceiveFinished
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's changes to the combined delegate. The other five events
            // follow the same pattern.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mReceiveFinished = (TransferEventHandler_t)Delegate.Combine(mReceiveFinished, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mReceiveFinished = (TransferEventHandler_t)Delegate.Remove(mReceiveFinished, value);
            }
        }

        protected void raise_ReceiveFinished(DisplayGroup_t value0)
        {
            // Copying the field first means an unsubscribe on another thread, between the null
            // check and the call, cannot turn the call into a null dereference. Handlers removed
            // after the copy may still run once.
            var tmp0 = mReceiveFinished;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }

        private DisplayGroup_t.TransferEventHandler_t mReceiveFinishedWithError;

        public event TransferEventHandler_t ReceiveFinishedWithError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mReceiveFinishedWithError = (TransferEventHandler_t)Delegate.Combine(mReceiveFinishedWithError, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mReceiveFinishedWithError = (TransferEventHandler_t)Delegate.Remove(mReceiveFinishedWithError, value);
            }
        }

        protected void raise_ReceiveFinishedWithError(DisplayGroup_t value0)
        {
            var tmp0 = mReceiveFinishedWithError;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }

        private DisplayGroup_t.TransferEventHandler_t mSendPending;

        public event TransferEventHandler_t SendPending
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSendPending = (TransferEventHandler_t)Delegate.Combine(mSendPending, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSendPending = (TransferEventHandler_t)Delegate.Remove(mSendPending, value);
            }
        }

        protected void raise_SendPending(DisplayGroup_t value0)
        {
            var tmp0 = mSendPending;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }

        private DisplayGroup_t.TransferEventHandler_t mSendCancelled;

        public event TransferEventHandler_t SendCancelled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSendCancelled = (TransferEventHandler_t)Delegate.Combine(mSendCancelled, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSendCancelled = (TransferEventHandler_t)Delegate.Remove(mSendCancelled, value);
            }
        }

        protected void raise_SendCancelled(DisplayGroup_t value0)
        {
            var tmp0 = mSendCancelled;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }

        private DisplayGroup_t.TransferEventHandler_t mSendFinished;

        public event TransferEventHandler_t SendFinished
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSendFinished = (TransferEventHandler_t)Delegate.Combine(mSendFinished, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSendFinished = (TransferEventHandler_t)Delegate.Remove(mSendFinished, value);
            }
        }

        protected void raise_SendFinished(DisplayGroup_t value0)
        {
            var tmp0 = mSendFinished;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }

        private DisplayGroup_t.TransferEventHandler_t mSendFinishedWithError;

        public event TransferEventHandler_t SendFinishedWithError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSendFinishedWithError = (TransferEventHandler_t)Delegate.Combine(mSendFinishedWithError, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSendFinishedWithError = (TransferEventHandler_t)Delegate.Remove(mSendFinishedWithError, value);
            }
        }

        protected void raise_SendFinishedWithError(DisplayGroup_t value0)
        {
            var tmp0 = mSendFinishedWithError;
            if (tmp0 != null)
            {
                tmp0(value0);
            }
        }
        
        private NativeInterop.ProgressControl_t mProgressControl;
        private unsafe NativeInterop.AbortIntf_t* mAbort;
      
        private DatabaseEvents_t mDatabaseEvents;
        private readonly NativeInterop.ObserverHandle mDatabaseObserver;

        protected Guid groupGuid;
        protected bool mIsGroup;
        private DisplayGroup_t mParent;
        private List<DisplayGroup_t> mChildren;
        
        private bool mIsReady;

        public override string ToString()
        {
            // Gives the full runtime type name, a dot and Name, e.g. a group of type bc.X named
            // Maps gives "bc.X.Maps". Device_t overrides this.
            return GetType().ToString() + "." + Name;
        }

        public abstract string Name { get; }
        public Guid Id
        {
            get
            {
                return groupGuid;
            }
        }
        public abstract bool CanDelete { get; }
        public abstract bool CanRemove { get; }
        public abstract bool CanRename { get; }
        public abstract bool CanDuplicate { get; }
        public abstract bool CanCreateChild { get; }
        public abstract bool CanSendDataTo { get; }

        public virtual bool CanCopy
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Cutting is offered whenever the group can be removed or deleted; it has no flag of its
        /// own.
        /// </summary>
        public virtual bool CanCut
        {
            get
            {
                return CanRemove || CanDelete;
            }
        }
        public abstract bool CanDeleteData { get; }
        public abstract bool CanImportData { get; }
        public abstract bool CanRemoveData { get; }
        public abstract bool CanEditData { get; }
        public virtual bool HasPropertiesDialog
        {
            get
            {
                return false;
            }
        }
        public virtual bool CanBeSelected
        {
            get
            {
                return true;
            }
        }
        public virtual bool IsSeparator
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsHidden
        {
            get
            {
                return false;
            }
        }
        public virtual Control UI
        {
            get
            {
                return null;
            }
        }
        
        public DisplayGroup_t Parent
        {
            get
            {
                return mParent;
            }
        }
        /// <summary>
        /// Returns the live list, not a copy. Adding to it directly bypasses SetParent, so the
        /// child's Parent stays unchanged and the list is not re-sorted.
        /// </summary>
        public List<DisplayGroup_t> Children
        {
            get
            {
                return mChildren;
            }
        }
        public bool IsGroup
        {
            get
            {
                return mIsGroup;
            }
        }

        /// <summary>
        /// The walk starts at this group, so a group descends from itself. It follows mParent up to
        /// the root, and a null aGroup is never matched, so that call yields false.
        /// </summary>
        public bool DescendsFrom(DisplayGroup_t aGroup)
        {
            for (DisplayGroup_t item = this; item != null; item = item.mParent)
            {
                if (item == aGroup)
                {
                    return true;
                }
            }
            return false;
        }
        public void SetParent(DisplayGroup_t aParent)
        {
            DisplayGroup_t dg = mParent;
            // Setting the current parent again is a no-op, so repeated calls never add this group
            // to the new parent's list twice.
            if (!ReferenceEquals(dg, aParent))
            {
                if (dg != null)
                {
                    // Removal keeps the old parent's remaining children in order, so only the new
                    // parent's list needs sorting.
                    dg.mChildren.Remove(this);
                }
                mParent = aParent;
                if (aParent != null)
                {
                    aParent.mChildren.Add(this);
                    // Sorting after every add keeps Children in CompareTo order; a null aParent
                    // just detaches the group.
                    mParent.mChildren.Sort();
                }
            }
        }
        public virtual DisplayGroup_t CreateChild(DisplayGroup_t aGroup)
        {
            // Names the child after aGroup. The base CreateChild(string) returns null, so groups
            // that do not override it get no child here.
            return CreateChild(aGroup.Name);
        }
        public virtual void SortChildren()
        {
            mChildren.Sort();
        }
        /// <summary>
        /// Sorting tiers are checked in turn: InfoTag_t groups first, then ListFolderTag_t groups,
        /// then everything else, with groups under the device manager's group placed after the
        /// rest; inside one tier, Name decides. For example, an InfoTag_t compared with a plain
        /// folder gives -1 at once, while two plain groups fall through to the name comparison.
        /// </summary>
        public virtual int CompareTo(DisplayGroup_t aOther)
        {
            bool tmp0 = this is InfoTag_t;
            bool tmp1 = aOther is InfoTag_t;
            if (tmp0 && !tmp1)
            {
                return -1;
            }
            else if (!tmp0 && tmp1)
            {
                return 1;
            }
            bool tmp2 = this is ListFolderTag_t;
            bool tmp3 = aOther is ListFolderTag_t;
            if (tmp2 && !tmp3)
            {
                return -1;
            }
            else if (!tmp2 && tmp3)
            {
                return 1;
            }
            
            // A group counts as under the device manager only when mIsGroup is set, and
            // DescendsFrom also matches the device manager's group itself. If only this side
            // qualifies the result is 1, so such groups sort after ordinary ones.
            bool tmp4 = mIsGroup && DescendsFrom(Module1.GetDeviceManager().Group);
            bool tmp5 = aOther.mIsGroup && aOther.DescendsFrom(Module1.GetDeviceManager().Group);
            if (tmp4 && !tmp5)
            {
                return 1;
            }
            else if (!tmp4 && tmp5)
            {
                return -1;
            }
            // Ties on every tier fall back to a culture-sensitive name comparison.
            return Name.CompareTo(aOther.Name);
        }
        /// <summary>
        /// When the group can create children, incoming data goes into a new child named after
        /// aGroup; otherwise it merges into this group itself.
        /// </summary>
        public virtual DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
        {
            if (CanCreateChild)
            {
                return CreateChild(aGroup);
            }
            return this;
        }

        /// <summary>
        /// Only the pointer is stored; IsAbortable and Abort use it until ClearAbortObject or the
        /// next SetAbortObject replaces it.
        /// </summary>
        public unsafe void SetAbortObject(NativeInterop.AbortIntf_t* aAbortObject)
        {
            mAbort = aAbortObject;
        }
        public unsafe void ClearAbortObject()
        {
            mAbort = null;
        }
        public virtual bool IsReady
        {
            get
            {
                return mIsReady;
            }
        }
        /// <summary>
        /// Every Merge overload and the database observer work on whatever this returns, so a
        /// subclass can redirect them by overriding it.
        /// </summary>
        public virtual unsafe DataStore_t* DataStore
        {
            get
            {
                return Module1.GetDataStore();
            }
        }
        public virtual unsafe DatabaseEvents_t DatabaseEvents
        {
            get
            {
                // Built on the first call only; later calls return the same object without
                // creating another observer.
                if (mDatabaseEvents == null)
                {
                    DatabaseEventsObserver_t* observer;
                    
                    DatabaseEventsImpl_t evts = new DatabaseEventsImpl_t();
                    // The managed events object is cached before the native allocation, so it is
                    // kept even if building the observer throws.
                    mDatabaseEvents = evts;
                    
                    // Allocates 12 bytes of native memory for the observer. A null allocation
                    // gives a null observer, which is still passed to Reset.
                    void* memory = Module1.@new(12);
                    try
                    {
                        if (memory != null)
                        {
                            observer = Module1.ConstructDatabaseEventsObserver((DatabaseEventsObserver_t*)memory, evts, DataStore);
                        }
                        else
                        {
                            observer = null;
                        }
                    }
                    catch
                    {
                        // The block is freed here because it has not yet been given to
                        // mDatabaseObserver; the exception then continues to the caller.
                        Module1.delete(memory);
                        throw;
                    }
                    
                    // The observer is cast to the base observer type the handle stores, and the
                    // handle is disposed in Dispose(true).
                    mDatabaseObserver.Reset((gdb.Observer_t*)observer);
                }
                return mDatabaseEvents;
            }
        }
        
        /// <summary>
        /// Delete and remove report the same completion to the display group manager; the base
        /// makes no distinction between them.
        /// </summary>
        public virtual void DeleteAction()
        {
            Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(this);
        }
        public virtual void RemoveAction()
        {
            Module1.GetDisplayGroupManager().RemoveDisplayGroupComplete(this);
        }
        /// <summary>
        /// Reports the new name to the manager; Device_t sets its display name before calling this.
        /// </summary>
        public virtual void RenameAction(string aNewName)
        {
            Module1.GetDisplayGroupManager().RenameDisplayGroupComplete(this, aNewName);
        }

        public virtual bool HasFolderDatabase
        {
            get
            {
                return false;
            }
        }
        public virtual unsafe gfi.Database_t* FolderDatabase
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Base groups create no children: this overload returns null, and the parameterless one
        /// reaches it with an empty base name.
        /// </summary>
        public virtual DisplayGroup_t CreateChild(string aBaseName)
        {
            return null;
        }
        public virtual DisplayGroup_t CreateChild()
        {
            return CreateChild(string.Empty);
        }
        /// <summary>
        /// Merges data held in memory into this group's data store.
        /// </summary>
        public virtual unsafe void Merge(gdb.Database_t* aData)
        {
            Module1.MergeDatabase(DataStore, aData);
        }
        /// <summary>
        /// The source group is ignored here; only the in-memory data is merged.
        /// </summary>
        public virtual unsafe void Merge(DisplayGroup_t aSource, gdb.Database_t* aData)
        {
            Merge(aData);
        }
        /// <summary>
        /// Merges all of aSource's data into this group.
        /// </summary>
        public virtual unsafe void Merge(DisplayGroup_t aSource)
        {
            // Merges store to store through aSource's DataStore property, so an override there
            // chooses what is read.
            Module1.MergeDataStore(DataStore, aSource.DataStore);
        }
        public virtual void Duplicate()
        {
            Module1.GetDisplayGroupManager().DuplicateDisplayGroup(this);
        }
        /// <summary>
        /// A group can be aborted while a native abort object is attached (SetAbortObject).
        /// </summary>
        public unsafe bool IsAbortable
        {
            get
            {
                return mAbort != null;
            }
        }
        public unsafe void Abort()
        {
            // Without an attached abort object the call does nothing.
            if (mAbort != null)
            {
                Module1.Abort(mAbort);
            }
        }
        public virtual bool CanCreateData
        {
            get
            {
                return true;
            }
        }
        public virtual bool CanCreateDataInChild
        {
            get
            {
                return false;
            }
        }
        public virtual bool CanExportData
        {
            get
            {
                return true;
            }
        }
        public virtual void SetName(string aName_t)
        {
        }
        /// <summary>
        /// Raises SendPending with this group, the same as raise_SendPending(this).
        /// </summary>
        public virtual void InitiateSendTransfer()
        {
            var tmp0 = mSendPending;
            if (tmp0 != null)
            {
                tmp0(this);
            }
        }
        /// <summary>
        /// This is the only setter for the ready flag behind IsReady, though subclasses may
        /// override IsReady itself.
        /// </summary>
        public virtual void SetIsReady([MarshalAs(UnmanagedType.U1)] bool aValue)
        {
            mIsReady = aValue;
        }

        public virtual bool CanCollapse
        {
            get
            {
                return false;
            }
        }
        public virtual bool Collapsed
        {
            get
            {
                return false;
            }
        }
        public virtual void SetCollapsed(bool aCollapsed)
        {
        }

        /// <summary>
        /// Returns this class's private field, not Device_t's protected field of the same name.
        /// </summary>
        public NativeInterop.ProgressControl_t ProgressControl
        {
            get
            {
                return mProgressControl;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Disposing false does nothing in this class.
            if (disposing)
            {
                
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // Placed in finally so the database observer handle is disposed even if
                    // ReleaseResources throws.
                    mDatabaseObserver.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after Dispose(true) returns without throwing.
            GC.SuppressFinalize(this);
        }
    }
}
