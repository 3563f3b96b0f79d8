using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Keeps every display group (folders, lists, devices, adventures, cloud storage...) by id,
	/// keeps their tree, carries out the user's actions on them through the groups' own actions,
	/// and tells the lists and views of each change. Reached through Module1.GetDisplayGroupManager().
	/// </summary>
	internal class DisplayGroupManager_t
	{
		public event DisplayGroupAddedHandler_t DisplayGroupAdded;
		public event DisplayGroupRemovedHandler_t DisplayGroupRemoved;
		public event DisplayGroupBeginRenameHandler_t DisplayGroupBeginRename;
		public event DisplayGroupRenamedHandler_t DisplayGroupRenamed;
		public event DisplayGroupMovedHandler_t DisplayGroupMoved;
		public event DisplayGroupCollapsedChangedHandler_t DisplayGroupCollapsedChanged;
		public event DisplayGroupUpdatedHandler_t DisplayGroupUpdated;
		public event DisplayGroupReadyStateChangedHandler_t DisplayGroupReadyStateChanged;

		private DisplayGroupManager_t()
		{
			mGroups = new Dictionary<Guid, DisplayGroup_t>();
		}

		/// <summary>
		/// Every registered group, children included.
		/// </summary>
		public IEnumerable<DisplayGroup_t> Groups
		{
			get { return new List<DisplayGroup_t>(mGroups.Values); }
		}

		/// <summary>
		/// The registered groups that have no parent, in sibling order.
		/// </summary>
		public IEnumerable<DisplayGroup_t> Roots
		{
			get
			{
				var vRoots = new List<DisplayGroup_t>();
				foreach (DisplayGroup_t vGroup in mGroups.Values)
				{
					if (vGroup.Parent == null)
					{
						vRoots.Add(vGroup);
					}
				}
				vRoots.Sort();
				return vRoots;
			}
		}

		public bool Exists(Guid aId)
		{
			return mGroups.ContainsKey(aId);
		}

		public DisplayGroup_t this[Guid aId]
		{
			get { return mGroups[aId]; }
		}

		public DisplayGroup_t op_Subscript(Guid aId)
		{
			return mGroups[aId];
		}

		/// <summary>
		/// The registered group itself, or null when aGroup is not (or no longer) registered.
		/// </summary>
		public DisplayGroup_t GetGroup(DisplayGroup_t aGroup)
		{
			DisplayGroup_t vGroup;
			if (aGroup != null && mGroups.TryGetValue(aGroup.Id, out vGroup))
			{
				return vGroup;
			}
			return null;
		}

		/// <summary>
		/// Registers a group with the children it already has. A group already known is left as it is.
		/// </summary>
		public void AddDisplayGroup(DisplayGroup_t aGroup, bool aUserAdded)
		{
			if (aGroup == null || mGroups.ContainsKey(aGroup.Id))
			{
				return;
			}
			Register(aGroup);
			var vHandler = DisplayGroupAdded;
			if (vHandler != null)
			{
				vHandler(aGroup, aUserAdded);
			}
		}

		/// <summary>
		/// Removes the group from the program (its data stays); the group calls
		/// RemoveDisplayGroupComplete when it is done.
		/// </summary>
		public void RemoveDisplayGroup(DisplayGroup_t aGroup)
		{
			if (aGroup != null && aGroup.CanRemove)
			{
				aGroup.RemoveAction();
			}
		}

		/// <summary>
		/// Deletes the group with its data; the group calls RemoveDisplayGroupComplete when it is done.
		/// </summary>
		public void DeleteDisplayGroup(DisplayGroup_t aGroup)
		{
			if (aGroup != null && aGroup.CanDelete)
			{
				aGroup.DeleteAction();
			}
		}

		/// <summary>
		/// Forgets the group and its descendants, takes it out of its parent and tells the listeners
		/// of each descendant, children first, then of the group. A selection in the group first
		/// goes to what the folder list shows next: its parent, else All Data.
		/// </summary>
		public void RemoveDisplayGroupComplete(DisplayGroup_t aGroup)
		{
			if (aGroup == null || !mGroups.ContainsKey(aGroup.Id))
			{
				return;
			}
			if (IsWithin(Module1.GetSelection().SelectedDisplayGroup(), aGroup))
			{
				DisplayGroup_t vNext = aGroup.Parent != null && aGroup.Parent.CanBeSelected ? aGroup.Parent : Module1.qvp().AllData;
				if (vNext != null && !IsWithin(vNext, aGroup))
				{
					Module1.GetSelection().SelectDisplayGroup(vNext.Id);
				}
			}
			Unregister(aGroup);
			aGroup.SetParent(null);
			RaiseRemoved(aGroup);
		}

		private static bool IsWithin(DisplayGroup_t aGroup, DisplayGroup_t aAncestor)
		{
			for (DisplayGroup_t vGroup = aGroup; vGroup != null; vGroup = vGroup.Parent)
			{
				if (vGroup == aAncestor)
				{
					return true;
				}
			}
			return false;
		}

		private void RaiseRemoved(DisplayGroup_t aGroup)
		{
			if (aGroup.Children != null)
			{
				foreach (DisplayGroup_t vChild in new List<DisplayGroup_t>(aGroup.Children))
				{
					RaiseRemoved(vChild);
				}
			}
			var vHandler = DisplayGroupRemoved;
			if (vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		public void RenameDisplayGroup(DisplayGroup_t aGroup, string aName)
		{
			if (aGroup != null && aGroup.CanRename && aName != aGroup.Name)
			{
				aGroup.RenameAction(aName);
			}
		}

		/// <summary>
		/// Takes a name given to the group's data (by the user or by the native side) into the group.
		/// </summary>
		public void RenameDisplayGroupComplete(DisplayGroup_t aGroup, string aName)
		{
			if (aGroup == null)
			{
				return;
			}
			aGroup.SetName(aName);
			if (aGroup.Parent != null)
			{
				aGroup.Parent.SortChildren();
			}
			var vHandler = DisplayGroupRenamed;
			if (vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		/// <summary>
		/// Asks the views to start editing the group's name.
		/// </summary>
		public void PromptForRename(DisplayGroup_t aGroup)
		{
			var vHandler = DisplayGroupBeginRename;
			if (aGroup != null && vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		/// <summary>
		/// Moves a group into a group of another folder database: its data and its subgroups are
		/// copied under the destination, then the source group is deleted.
		/// </summary>
		public void MoveDisplayGroup(DisplayGroup_t aSource, DisplayGroup_t aDestination)
		{
			if (aSource == null || aDestination == null || aSource == aDestination)
			{
				return;
			}
			DisplayGroup_t vTarget = CopyInto(aSource, aDestination);
			aSource.DeleteAction();
			var vHandler = DisplayGroupMoved;
			if (vHandler != null)
			{
				vHandler(vTarget);
			}
		}

		/// <summary>
		/// Makes a copy of the group, with its data and subgroups, beside it in its parent.
		/// </summary>
		public void DuplicateDisplayGroup(DisplayGroup_t aGroup)
		{
			if (aGroup != null && aGroup.CanDuplicate && aGroup.Parent != null)
			{
				CopyInto(aGroup, aGroup.Parent);
			}
		}

		public void ExpandDisplayGroup(DisplayGroup_t aGroup)
		{
			SetCollapsed(aGroup, false);
		}

		public void CollapseDisplayGroup(DisplayGroup_t aGroup)
		{
			SetCollapsed(aGroup, true);
		}

		public void UpdateDisplayGroup(DisplayGroup_t aGroup)
		{
			var vHandler = DisplayGroupUpdated;
			if (vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		public void DisplayGroupIsReady(DisplayGroup_t aGroup)
		{
			SetReady(aGroup, true);
		}

		public void DisplayGroupIsNotReady(DisplayGroup_t aGroup)
		{
			SetReady(aGroup, false);
		}

		/// <summary>
		/// Shows the group's own properties control (DisplayGroup_t.UI) in the properties window.
		/// </summary>
		public void ShowProperties(DisplayGroup_t aGroup)
		{
			if (aGroup == null || !aGroup.HasPropertiesDialog || aGroup.UI == null)
			{
				return;
			}
			if (mPropertiesForm == null || mPropertiesForm.IsDisposed)
			{
				mPropertiesForm = new PropertiesForm_t();
				mPropertiesForm.FormClosed += HandlePropertiesFormClosed;
			}
			Control vUI = aGroup.UI;
			mPropertiesForm.Controls.Clear();
			vUI.Dock = DockStyle.Fill;
			mPropertiesForm.Controls.Add(vUI);
			mPropertiesForm.Text = aGroup.Name;
			mPropertiesForm.Show(Form.ActiveForm);
			mPropertiesForm.Activate();
		}

		public void HideProperties()
		{
			if (mPropertiesForm != null && !mPropertiesForm.IsDisposed)
			{
				mPropertiesForm.Hide();
			}
		}

		public void CloseProperties()
		{
			if (mPropertiesForm != null && !mPropertiesForm.IsDisposed)
			{
				mPropertiesForm.Close();
			}
			mPropertiesForm = null;
		}

		private void HandlePropertiesFormClosed(object aSender, FormClosedEventArgs aArgs)
		{
			// The group keeps its control: it is taken out before the window is disposed.
			((Form) aSender).Controls.Clear();
			if (aSender == mPropertiesForm)
			{
				mPropertiesForm = null;
			}
		}

		private DisplayGroup_t CopyInto(DisplayGroup_t aSource, DisplayGroup_t aDestination)
		{
			DisplayGroup_t vTarget = aDestination.GetMergeTarget(aSource);
			vTarget.Merge(aSource);
			if (aSource.Children != null && vTarget != aDestination)
			{
				foreach (DisplayGroup_t vChild in new List<DisplayGroup_t>(aSource.Children))
				{
					CopyInto(vChild, vTarget);
				}
			}
			return vTarget;
		}

		private void SetCollapsed(DisplayGroup_t aGroup, bool aCollapsed)
		{
			if (aGroup == null || !aGroup.CanCollapse || aGroup.Collapsed == aCollapsed)
			{
				return;
			}
			aGroup.SetCollapsed(aCollapsed);
			var vHandler = DisplayGroupCollapsedChanged;
			if (vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		private void SetReady(DisplayGroup_t aGroup, bool aReady)
		{
			if (aGroup == null || aGroup.IsReady == aReady)
			{
				return;
			}
			aGroup.SetIsReady(aReady);
			var vHandler = DisplayGroupReadyStateChanged;
			if (vHandler != null)
			{
				vHandler(aGroup);
			}
		}

		private void Register(DisplayGroup_t aGroup)
		{
			mGroups[aGroup.Id] = aGroup;
			if (aGroup.Children != null)
			{
				foreach (DisplayGroup_t vChild in aGroup.Children)
				{
					Register(vChild);
				}
			}
		}

		private void Unregister(DisplayGroup_t aGroup)
		{
			mGroups.Remove(aGroup.Id);
			if (aGroup.Children != null)
			{
				foreach (DisplayGroup_t vChild in aGroup.Children)
				{
					Unregister(vChild);
				}
			}
		}

		private readonly Dictionary<Guid, DisplayGroup_t> mGroups;
		private PropertiesForm_t mPropertiesForm;
	}
}
