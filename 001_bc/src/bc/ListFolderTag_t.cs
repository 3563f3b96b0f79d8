using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace bc
{
	// This class represents a generic GPS list folder (ListFolder_t)
	internal partial class ListFolderTag_t : DisplayGroup_t
	{
		// The list name
		private string mName;

		// The list folder id
		private int mId;

		// True if this folder is collapsed
		private bool mCollapsed;		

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

		public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aSource)
		{
			// Adventures merge into a new list named after the adventure, without asking the user.
			Adventure_t lAdventure = aSource as Adventure_t;
			if (lAdventure != null)
			{
				return CreateList(true, lAdventure.Name);
			}

			// Let the user pick the list to merge into
			using (ListSelectionDialog_t lDialog = new ListSelectionDialog_t(Module1.GetApplication().MainWindowHandle, this))
			{
				// If the dialog is cancelled or no list is chosen, null is returned as the merge
				// target. The using block disposes the dialog on both paths.
				if (lDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK || lDialog.DisplayGroup == null)
				{
					return null;
				}
				return lDialog.DisplayGroup;
			}
		}

		public bool HasPendingTransfer
		{
			get { return mHasPendingTransfer; }
		}

		public int ListFolderId
		{
			get { return mId; }
		}

		/// <summary>
		/// Returns the List name
		/// </summary>
		public override string Name
		{
			get { return mName; }
		}

		// The HasPendingTransfer flag is specifically valid for device lists - It
		// indicates that an asynchronous transfer is occurring.

		public override string ToString()
		{
			return mName;
		}

		public override bool CanDelete
		{
			get { return true; }
		}

		public override bool CanRemove
		{
			get { return true; }
		}

		public override bool CanRename
		{
			get { return true; }
		}

		/// <summary>
		/// Folders can never be duplicated.
		/// </summary>
		public override bool CanDuplicate
		{
			get { return false; }
		}

		public override bool CanCreateChild
		{
			get { return true; }
		}

		public override DisplayGroup_t CreateChild()
		{
			// New child lists start with an empty name.
			return CreateList(true, string.Empty);
		}

		public override void InitiateSendTransfer()
		{
			mHasPendingTransfer = true;
			base.InitiateSendTransfer();

			// Folders under the device manager's group wait for the parent's send events, while
			// other folders track their own progress control.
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

		/// <summary>
		/// A folder itself never receives sent or newly created data. Creation is offered in child
		/// lists through CanCreateDataInChild.
		/// </summary>
		public override bool CanSendDataTo
		{
			get { return false; }
		}

		public override bool CanCreateData
		{
			get { return false; }
		}

		public override bool CanCreateDataInChild
		{
			get { return true; }
		}

		public override bool CanDeleteData
		{
			get { return true; }
		}

		public override bool CanImportData
		{
			get { return true; }
		}

		public override bool CanRemoveData
		{
			get { return true; }
		}

		public override bool CanEditData
		{
			get { return true; }
		}

		public override bool CanCollapse
		{
			// An empty folder cannot be collapsed.
			get { return Children.Count != 0; }
		}

		public override bool Collapsed
		{
			get { return mCollapsed; }
		}

		/// <summary>
		/// Set the name of this list folder
		/// </summary>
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
			// longer reach this folder until the next transfer attaches them again.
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

		private DisplayGroup_t AddAdventure(Adventure_t aSource)
		{
			// This gives the same result as the adventure branch of GetMergeTarget.
			return CreateList(true, aSource.Name);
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
