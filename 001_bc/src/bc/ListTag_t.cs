using System;
using System.Windows.Forms;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace bc
{
	// This class represents a  specialized GPS list (ListFolder_t)
	internal partial class ListTag_t : DisplayGroup_t
	{
		// The list name
		private string mName;

		// The list id
		private int mId;

		/// <summary>
		/// Smart folders sort after every other list in CompareTo.
		/// </summary>
		private bool mIsSmartFolder;

		private bool mIsUnlisted;

		/// <summary>
		/// This one flag controls delete, remove, rename and duplicate together.
		/// </summary>
		private bool mCanRename;

		// True if data can be dropped here
		private bool mValidDropTarget;

		// This list has a progress control
		private bool mHasPendingTransfer;

		// This group's folder database
		private unsafe FolderDatabaseImpl_t* mFolderDatabase;

		// Keeps my DataStore alive
		private readonly NativeInterop.DataStorePointer mDataStore;

		/// <summary>
		///  Prepare this list for destruction.
		/// </summary>
		public unsafe void Shutdown()
		{
			// Invalidate my folder database pointer
			RemoveListeningDatabase();

			// Break reference cycle
			mDataStore.Reset(null);
		}

		public bool HasPendingTransfer
		{
			get { return mHasPendingTransfer; }
		}

		public int ListId
		{
			get { return mId; }
		}

		public bool IsSmartFolder
		{
			get { return mIsSmartFolder; }
		}

		public override string Name
		{
			get { return mName; }
		}

		// The HasPendingTransfer flag is specifically valid for device lists - It
		// indicates that an asynchronous transfer is occurring.

		public override int CompareTo(DisplayGroup_t aOther)
		{
			// Smart folders sort after non-smart lists, and two smart folders sort by name. Any
			// other pairing uses the base order; for example, a smart folder compared with a plain
			// list returns 1.
			ListTag_t tmp0 = aOther as ListTag_t;
			if (tmp0 != null)
			{
				ListTag_t lt2 = tmp0;
				bool lt1 = mIsSmartFolder;
				if (lt1)
				{
					if (lt2.mIsSmartFolder)
					{
						return Name.CompareTo(aOther.Name);
					}
					else
					{
						return 1;

					}
				}
				if (lt2.mIsSmartFolder)
				{
					return -1;

				}
			}

			return base.CompareTo(aOther);
		}

		public override bool CanDelete
		{
			get { return mCanRename; }
		}

		public override bool CanRemove
		{
			get { return mCanRename; }
		}

		public override bool CanRename
		{
			get { return mCanRename; }
		}

		public override bool CanDuplicate
		{
			get { return mCanRename; }
		}

		public override bool CanCreateChild
		{
			// An id of -1 is the only case that allows children, and the same id blocks
			// CanRemoveData.
			get { return mId == -1; }
		}

		public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
		{
			AdventureDevice_t tmp0 = aGroup as AdventureDevice_t;
			if (tmp0 != null)
			{
				// Adventure devices go through AddAdventure, and every other group uses the base
				// merge target.
				return AddAdventure(tmp0);
			}
			else
			{
				return base.GetMergeTarget(aGroup);
			}
		}

		/// <summary>
		///  Merge from memory
		/// </summary>
		public override unsafe void Merge(Database.Database_t* aData)
		{
			Module1.NoOpDisplayGroupHandler(this, aData);
			base.Merge(aData);
		}

		public override unsafe void Merge(DisplayGroup_t aSource, Database.Database_t* aData)
		{
			Module1.NoOpDisplayGroupHandler(this, aData);
			base.Merge(aSource, aData);
		}

		public override void InitiateSendTransfer()
		{
			// The flag is set before the base call and is cleared only by one of the three
			// completion handlers below.
			mHasPendingTransfer = true;
			base.InitiateSendTransfer();

			// Lists under the device manager's group wait for the parent's send events, while
			// other lists track their own progress control.
			if (DescendsFrom(Module1.GetDeviceManager().Group))
			{
				Parent.SendFinished += HandleSendFinished;
				Parent.SendFinishedWithError += HandleSendFinishedWithError;
			}
			else

			{
				// A control still marked as started is reset before it is reused for this
				// transfer.
				if (ProgressControl.Started)
				{
					ProgressControl.Reset();
				}
				ProgressControl.Enabled = true;
				ProgressControl.ProgressFinished += HandleProgressFinished;
				ProgressControl.AutoProgress = true;
			}
		}

		public override bool HasFolderDatabase
		{
			get { return true; }
		}

		public override unsafe gfi.Database_t* FolderDatabase
		{
			get { return Module1.GetDatabase(mFolderDatabase); }
		}

		public override bool CanSendDataTo
		{
			get { return mValidDropTarget; }
		}

		public override bool CanCreateData
		{
			// Unlisted lists may create, delete and edit data even when they are not a drop
			// target.
			get { return mValidDropTarget | mIsUnlisted; }
		}

		public override bool CanDeleteData
		{
			get { return mValidDropTarget | mIsUnlisted; }
		}

		public override bool CanImportData
		{
			get { return mValidDropTarget; }
		}

		public override bool CanRemoveData
		{
			get { return mValidDropTarget && mId != -1; }
		}

		public override bool CanEditData
		{
			get { return mValidDropTarget | mIsUnlisted; }
		}

		public override void SetName(string aName)
		{
			mName = aName;
		}

		private void HandleProgressFinished(object aSender, EventArgs aArgs)
		{
			mHasPendingTransfer = false;
			ProgressControl.ProgressFinished -= HandleProgressFinished;
			// Raise my own send finished event because the parent does not listen to its channel.
			raise_SendFinished(this);
		}

		private void HandleSendFinished(DisplayGroup_t aDisplayGroup)
		{
			// Both handlers are detached on either outcome, so later sends from the parent no
			// longer reach this list until the next transfer attaches them again.
			aDisplayGroup.SendFinished -= HandleSendFinished;
			aDisplayGroup.SendFinishedWithError -= HandleSendFinishedWithError;
			mHasPendingTransfer = false;
			raise_SendFinished(this);
		}

		private void HandleSendFinishedWithError(DisplayGroup_t aDisplayGroup)
		{
			aDisplayGroup.SendFinished -= HandleSendFinished;
			aDisplayGroup.SendFinishedWithError -= HandleSendFinishedWithError;
			mHasPendingTransfer = false;
			raise_SendFinishedWithError(this);
		}

		/// <summary>
		/// The folder database outlives this group: the pointer to it is dropped.
		/// </summary>
		private unsafe void RemoveListeningDatabase()
		{
			mFolderDatabase = null;
		}

		private void ReleaseManagedResources()
		{
			RemoveListeningDatabase();
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// The nested finally blocks make base disposal and the DataStore release run even
				// if an earlier step throws.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						((IDisposable)mDataStore).Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
