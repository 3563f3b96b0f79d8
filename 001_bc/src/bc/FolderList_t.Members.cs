using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class FolderList_t
	{
		/// <summary>
		/// Opens the selected group's name for editing (the main form's rename command).
		/// </summary>
		public void RenameSelected()
		{
			HandleRenameClicked(this, EventArgs.Empty);
		}

		/// <summary>
		/// Ejects the device the selected group stands for (a group tag stands for its device),
		/// as the editor's EjectVisible finds it.
		/// </summary>
		private void HandleEjectClicked(object sender, EventArgs e)
		{
			DisplayGroup_t vGroup = Module1.GetSelection().SelectedDisplayGroup();
			Device_t vDevice = vGroup as Device_t;
			GroupTag_t vGroupTag = vGroup as GroupTag_t;
			if (vGroupTag != null)
			{
				vDevice = vGroupTag.Device;
			}
			if (vDevice != null)
			{
				Module1.EjectDevice(vDevice);
			}
		}

		/// <summary>
		/// A group that asks for a new name (a new list or folder) is selected, shown and its name
		/// opened for editing.
		/// </summary>
		private void HandleDisplayGroupBeginRename(DisplayGroup_t aDisplayGroup)
		{
			FolderListItem_t vItem;
			if (aDisplayGroup == null || !mItemsDictionary.TryGetValue(aDisplayGroup.Id, out vItem))
			{
				return;
			}
			if (vItem.Index == -1)
			{
				RefreshList();
			}
			mSelectedItem = vItem;
			vItem.Selected = true;
			EnsureVisible(vItem);
			HandleRenameClicked(this, EventArgs.Empty);
		}

		/// <summary>
		/// A message a transfer meant for a dialog is shown to the user, over this list.
		/// </summary>
		private void DialogMessageUpdated(NativeInterop.ProgressControl_t aSender, string aMessage, bool aIsError)
		{
			if (!string.IsNullOrEmpty(aMessage))
			{
				MessageBox.Show(this, aMessage, Application.ProductName, MessageBoxButtons.OK, aIsError ? MessageBoxIcon.Error : MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The trip folder the selected group is or lies in (a trip, one of its hubs or days), or
		/// null.
		/// </summary>
		private TripFolderTag_t SelectedTrip()
		{
			DisplayGroup_t vGroup = mSelectedItem != null ? mSelectedItem.Tag as DisplayGroup_t : null;
			while (vGroup != null)
			{
				TripFolderTag_t vTrip = vGroup as TripFolderTag_t;
				if (vTrip != null)
				{
					return vTrip;
				}
				vGroup = vGroup.Parent;
			}
			return null;
		}

		private bool IsTripOrPartOfTrip()
		{
			return SelectedTrip() != null;
		}

		/// <summary>
		/// Opens the selected trip in the trip planner.
		/// </summary>
		private void OpenTrip()
		{
			TripFolderTag_t vTrip = SelectedTrip();
			if (vTrip != null)
			{
				TripPlannerManager_t.Instance.OpenTrip(vTrip);
			}
		}

		/// <summary>
		/// Offers a new list, and in lists and list folders a new list folder, inside the selected
		/// group; the items carry the group for the add handlers.
		/// </summary>
		private void ConstructAddNewListAndListFolderItems()
		{
			DisplayGroup_t vGroup = mSelectedItem != null ? mSelectedItem.Tag as DisplayGroup_t : null;
			if (vGroup == null || !vGroup.CanCreateChild)
			{
				return;
			}
			ToolStripMenuItem vAddList = new ToolStripMenuItem(Module1.GetResourceManager().GetString("New List"), mFolderActions.Images["NewList.png"], HandleAddListClicked);
			vAddList.Tag = vGroup;
			mContextMenu.Items.Add(vAddList);
			if (vGroup is ListTag_t || vGroup is ListFolderTag_t)
			{
				ToolStripMenuItem vAddFolder = new ToolStripMenuItem(Module1.GetResourceManager().GetString("New List Folder"), mFolderActions.Images["AddFolder.png"], HandleAddListFolderClicked);
				vAddFolder.Tag = vGroup;
				mContextMenu.Items.Add(vAddFolder);
			}
			Module1.AddTrailingSeparator(mContextMenu);
		}

		/// <summary>
		/// The list's own label editor gives way to mEditTextBox over the selected row; Enter or
		/// leaving the box renames (HandleEditTextBoxKeyPress, HandleEditTextBoxValidating). A click
		/// that only gave the list focus (suspend timer running), or on a group that can't be renamed
		/// (All Data, Library), opens no editor. The first focus
		/// closes the list's own editor where it is already open (Mono) before the box's handlers
		/// are attached, so that closing does not rename with the old text.
		/// </summary>
		protected override void OnBeforeLabelEdit(LabelEditEventArgs aArgs)
		{
			base.OnBeforeLabelEdit(aArgs);
			aArgs.CancelEdit = true;
			if (mEditTextBox == null || mSelectedItem == null || mIsEditing || mSuspendLabelEditTimer.Enabled || !(mSelectedItem.Tag is DisplayGroup_t vGroup && vGroup.CanRename))
			{
				return;
			}
			mEditTextBox.Bounds = mSelectedItem.GetBounds(ItemBoundsPortion.Label);
			mEditTextBox.Text = mSelectedItem.Text;
			Controls.Add(mEditTextBox);
			mEditTextBox.Focus();
			mEditTextBox.KeyPress += new KeyPressEventHandler(HandleEditTextBoxKeyPress);
			mEditTextBox.Validating += new System.ComponentModel.CancelEventHandler(HandleEditTextBoxValidating);
			mIsEditing = true;
			mEditTextBox.Focus();
			mEditTextBox.SelectAll();
			mSelectAfterClick = mPendingEditItem != null && MouseButtons != MouseButtons.None;
		}

		/// <summary>Set while the click on the row that opened the box is still held.</summary>
		private bool mSelectAfterClick;

		/// <summary>
		/// A box opened by a click on the selected row opens under the pointer, where the release of
		/// that click, still held, may land and, under Mono, put the caret: the text is selected again
		/// once that click is over, while nothing has been typed. That click's release on the list
		/// (OnMouseUp) ends it too, so a later click in the box places the caret.
		/// </summary>
		private void HandleEditTextBoxMouseUp(object sender, MouseEventArgs e)
		{
			if (mSelectAfterClick && mSelectedItem != null && mEditTextBox.Text == mSelectedItem.Text)
			{
				mEditTextBox.SelectAll();
			}
			mSelectAfterClick = false;
		}

		/// <summary>
		/// Gives the selected group the name typed in the edit box. An empty name is refused and
		/// keeps the box open.
		/// </summary>
		private bool PerformRename()
		{
			if (mEditTextBox == null || mSelectedItem == null)
			{
				return true;
			}
			DisplayGroup_t vGroup = mSelectedItem.Tag as DisplayGroup_t;
			string vName = mEditTextBox.Text.Trim();
			if (vName.Length == 0)
			{
				return false;
			}
			if (vGroup != null)
			{
				Module1.GetDisplayGroupManager().RenameDisplayGroup(vGroup, vName);
			}
			return true;
		}
	}
}
