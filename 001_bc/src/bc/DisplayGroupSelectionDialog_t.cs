/*
 * Lets the user pick one display group from a list and hands the choice back through
 * SelectedGroup. The constructor first expands collapsed groups that lead to showable children and
 * records each one. It then builds a DisplayGroupSelectionListController_t, whose construction
 * fills the list, preselects a row and sets the OK button's enabled state. OK ends the dialog only
 * when the optional selection delegate accepts the chosen group. Disposal releases the controller
 * and undoes the recorded expansions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace bc
{
	internal partial class DisplayGroupSelectionDialog_t : BaseAppForm_t
	{
		private DisplayGroupSelectionList_t mSelectLocationList;

		private Label mPromptLabel;

		private Button mOkButton;

		private DisplayGroupSelectionListController_t mController;

		/// <summary>
		/// May be null; OK then accepts any selection without a check, and OK is disabled while
		/// nothing is selected.
		/// </summary>
		private DisplayGroupSelectionValid_t mSelectionDelegate;

		/// <summary>
		/// Holds only groups this dialog itself expanded, so disposal collapses exactly those and
		/// leaves groups that were already open as they were.
		/// </summary>
		private List<DisplayGroup_t> mExpandedDisplayGroups;

		public DisplayGroupSelectionDialog_t(Form aOwner, string aTitleText, string aPromptText, bool aShowFlatGroups, bool aShowAddList, ShowDisplayGroup_t aShowDelegate, DisplayGroupSelectionValid_t aSelectionDelegate) : base(aOwner)
		{
			this.mController = null;
			this.mSelectionDelegate = aSelectionDelegate;
			this.mExpandedDisplayGroups = new List<DisplayGroup_t>();
			bool flag = false;
			try
			{
				this.InitializeComponent();
				if (!aShowFlatGroups)
				{
					// Runs before the controller is built, so the expansions are already in place
					// when the controller's constructor fills the list.
					this.EnsureDisplayGroupsVisible(aShowDelegate);
				}
				base.Text = aTitleText;
				if (!string.IsNullOrEmpty(aPromptText))
				{
					this.mPromptLabel.Text = aPromptText;
				}
				else
				{
					this.mPromptLabel.Visible = false;
				}
				base.FormBorderStyle = FormBorderStyle.Sizable;
				base.SizeGripStyle = SizeGripStyle.Auto;
				this.mSelectLocationList.ShowFlatGroups = aShowFlatGroups;
				this.mSelectLocationList.ShowAddlist = aShowAddList;
				this.mController = new DisplayGroupSelectionListController_t(this.mSelectLocationList, aShowDelegate);
				// Depends on the rows the controller's constructor just filled. The explicit call
				// that follows sets OK's enabled state whether or not any selection event has
				// fired.
				this.PreselectLoneItem();
				this.HandleSelectedIndexChanged(this, EventArgs.Empty);
				flag = true;
			}
			finally
			{
				// If any step above threw, the partly built form is disposed before the exception
				// leaves the constructor.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public DisplayGroup_t SelectedGroup
		{
			get
			{
				return this.mSelectLocationList.SelectedGroup;
			}
		}


		/// <summary>
		/// Places the list in row 0, the prompt in row 1 and the button pair in row 2. Escape maps
		/// to the cancel button, which returns DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.mOkButton = new Button();
			this.mSelectLocationList = new DisplayGroupSelectionList_t();
			this.mPromptLabel = new Label();
			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
			TableLayoutPanel tableLayoutPanel2 = new TableLayoutPanel();
			Button theCancel = new Button();
			tableLayoutPanel.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			base.SuspendLayout();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DisplayGroupSelectionDialog_t));
			resources.ApplyResources(tableLayoutPanel, "theMainLayout");
			tableLayoutPanel.Controls.Add(tableLayoutPanel2, 0, 2);
			tableLayoutPanel.Controls.Add(this.mSelectLocationList, 0, 0);
			tableLayoutPanel.Controls.Add(this.mPromptLabel, 0, 1);
			tableLayoutPanel.Name = "theMainLayout";
			resources.ApplyResources(tableLayoutPanel2, "theButtonLayout");
			tableLayoutPanel2.Controls.Add(theCancel, 1, 0);
			tableLayoutPanel2.Controls.Add(this.mOkButton, 0, 0);
			tableLayoutPanel2.Name = "theButtonLayout";
			resources.ApplyResources(theCancel, "theCancel");
			theCancel.DialogResult = DialogResult.Cancel;
			theCancel.Name = "theCancel";
			theCancel.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += this.HandleOkClicked;
			resources.ApplyResources(this.mSelectLocationList, "mSelectLocationList");
			this.mSelectLocationList.Name = "mSelectLocationList";
			this.mSelectLocationList.UseCompatibleStateImageBehavior = false;
			this.mSelectLocationList.SelectedIndexChanged += this.HandleSelectedIndexChanged;
			resources.ApplyResources(this.mPromptLabel, "mPromptLabel");
			this.mPromptLabel.Name = "mPromptLabel";
			base.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = theCancel;
			base.Controls.Add(tableLayoutPanel);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "DisplayGroupSelectionDialog_t";
			base.ShowInTaskbar = false;
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			base.ResumeLayout(false);
		}

		private void EnsureDisplayGroupsVisible(ShowDisplayGroup_t aShowDelegate)
		{
			DisplayGroup_t shownRoot = null;
			// A root counts when one of its children passes aShowDelegate, and it is queued for
			// expansion if it is collapsed. The break leaves only the inner loop, so shownRoot
			// ends as the last such root in Roots order.
			foreach (DisplayGroup_t parent in Module1.GetDisplayGroupManager().Roots)
			{
				if (parent.Children != null && parent.Children.Count > 0)
				{
					foreach (DisplayGroup_t child in parent.Children)
					{
						if (aShowDelegate(child))
						{
							shownRoot = parent;
							if (parent.Collapsed)
							{
								this.mExpandedDisplayGroups.Add(parent);
							}
							break;
						}
					}
				}
			}
			// Only the children of that last root are examined here: each shown, collapsed child
			// that CanSendDataTo is queued as well.
			if (shownRoot != null)
			{
				foreach (DisplayGroup_t child in shownRoot.Children)
				{
					if (child != null && aShowDelegate(child) && child.CanSendDataTo && child.Collapsed)
					{
						this.mExpandedDisplayGroups.Add(child);
					}
				}
			}
			foreach (DisplayGroup_t aDisplayGroup in this.mExpandedDisplayGroups)
			{
				Module1.GetDisplayGroupManager().ExpandDisplayGroup(aDisplayGroup);
			}
		}

		/// <summary>
		/// Walks past rows whose group is neither a ListTag_t nor a GroupTag_t with a Device. The
		/// first row that is one gets selected only if it is also the last row. Example: of three
		/// rows, if only the third qualifies, the third is selected; if the first qualifies,
		/// nothing is selected.
		/// </summary>
		private void PreselectLoneItem()
		{
			int count = this.mSelectLocationList.Items.Count;
			int index = 0;
			if (0 < count)
			{
				do
				{
					// Each row's Tag must be a DisplayGroup_t, or this cast throws.
					DisplayGroup_t displayGroup = (DisplayGroup_t)this.mSelectLocationList.Items[index].Tag;
					if (!(displayGroup is ListTag_t) && (!(displayGroup is GroupTag_t) || ((GroupTag_t)displayGroup).Device == null))
					{
						index++;
						continue;
					}
					if (index == count - 1)
					{
						this.mSelectLocationList.Items[index].Selected = true;
					}
					break;
				}
				while (index < count);
			}
		}

		private void HandleOkClicked(object sender, EventArgs e)
		{
			// Setting DialogResult ends the dialog. When the delegate refuses, nothing is set and
			// the dialog stays open with its selection unchanged. Pressing Enter lands here too,
			// because mOkButton is the AcceptButton.
			if (this.mSelectionDelegate == null || this.mSelectionDelegate(this.SelectedGroup))
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		private void HandleSelectedIndexChanged(object sender, EventArgs e)
		{
			bool enabled;
			if (this.mSelectLocationList.SelectedGroup == null)
			{
				enabled = false;
			}
			else
			{
				enabled = true;
			}
			this.mOkButton.Enabled = enabled;
		}

		/// <summary>
		/// The groups this dialog expanded to show its choices collapse again.
		/// </summary>
		private void DisposeManagedResources()
		{
			if (this.mController != null)
			{
				this.mController.Dispose();
				this.mController = null;
			}
			foreach (DisplayGroup_t aDisplayGroup in this.mExpandedDisplayGroups)
			{
				Module1.GetDisplayGroupManager().CollapseDisplayGroup(aDisplayGroup);
			}
			this.mExpandedDisplayGroups.Clear();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// The managed cleanup sits inside try, so base.Dispose(true) still runs when disposing
			// the controller or a collapse throws.
			if (A_0)
			{
				try
				{
					this.DisposeManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(A_0);
			}
		}
	}
}
