/*
 * A header bar above a folder data list. It shows the selected display group's name, an info
 * button for adventures, and a drop-down menu with a Sort By submenu and an Edit Adventure item.
 * Initialize attaches the list and subscribes to selection, database transaction, rename and ready
 * state events, and each event refreshes the label or the button. Dispose removes the same
 * subscriptions. The Sort By submenu is filled each time it opens, and its items' clicks write the
 * list's DataCache.SortByColumn.
 */
namespace bc
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	internal partial class FolderDataListHeaderBar_t : UserControl
	{
		/// <summary>
		/// Stores the list the sort menu reads and writes; until this is called, sort clicks and
		/// sort menu opening do nothing.
		/// </summary>
		/// <summary>
		/// The header follows the data list, the selection and the groups from here on, and names
		/// the selected group at once (the designer's placeholder statistics go).
		/// </summary>
		public void Initialize(FolderDataList_t aFolderDataList)
		{
			this.mFolderDataList = aFolderDataList;
			this.mAdventureStatsLabel.Text = string.Empty;
			AddEventListeners();
			HandleSelectionChanged(Module1.GetSelection().SelectedDisplayGroup());
		}

		/// <summary>
		/// Builds a one-column table: the top row holds the name label and the menu strip, and the
		/// bottom row holds the statistics label. Both labels get placeholder text here.
		/// </summary>
		protected void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderDataListHeaderBar_t));
			this.mAdventureStatsLabel = new Label();
			this.mLabel = new Label();
			this.mMenuStrip = new MenuStrip();
			this.mInfoButton = new ToolStripMenuItem();
			this.mStripMenuItem = new ToolStripMenuItem();
			this.mSortByToolStripMenuItem = new ToolStripMenuItem();
			this.mToolStripSeparator1 = new ToolStripSeparator();
			this.mEditAdventureToolStripMenuItem = new ToolStripMenuItem();
			this.mTableLayoutPanel = new TableLayoutPanel();
			TableLayoutPanel panel = new TableLayoutPanel();
			TableLayoutPanel panel2 = new TableLayoutPanel();
			panel.SuspendLayout();
			panel2.SuspendLayout();
			this.mMenuStrip.SuspendLayout();
			this.mTableLayoutPanel.SuspendLayout();
			base.SuspendLayout();
			panel.AutoSize = true;
			panel.BackColor = Color.Transparent;
			panel.ColumnCount = 2;
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.Controls.Add(this.mAdventureStatsLabel, 0, 0);
			panel.Dock = DockStyle.Top;
			panel.Location = new Point(0, 20);
			panel.Margin = new Padding(0);
			panel.Name = "theBottomLayout";
			panel.RowCount = 1;
			panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			panel.Size = new Size(0x119, 13);
			panel.TabIndex = 1;
			this.mAdventureStatsLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.mAdventureStatsLabel.AutoEllipsis = true;
			this.mAdventureStatsLabel.BackColor = Color.Transparent;
			this.mAdventureStatsLabel.ForeColor = SystemColors.GrayText;
			this.mAdventureStatsLabel.Location = new Point(3, 0);
			this.mAdventureStatsLabel.Margin = new Padding(3, 0, 0, 0);
			this.mAdventureStatsLabel.Name = "mAdventureStatsLabel";
			this.mAdventureStatsLabel.Size = new Size(0xc6, 13);
			this.mAdventureStatsLabel.TabIndex = 0;
			this.mAdventureStatsLabel.Text = "##hiking, advanced##";
			panel2.AutoSize = true;
			panel2.BackColor = Color.Transparent;
			panel2.ColumnCount = 2;
			panel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			panel2.ColumnStyles.Add(new ColumnStyle());
			panel2.Controls.Add(this.mLabel, 0, 0);
			panel2.Controls.Add(this.mMenuStrip, 1, 0);
			panel2.Dock = DockStyle.Top;
			panel2.Location = new Point(0, 0);
			panel2.Margin = new Padding(0);
			panel2.Name = "theTopLayout";
			panel2.RowCount = 1;
			panel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			panel2.Size = new Size(0x119, 20);
			panel2.TabIndex = 0;
			this.mLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.mLabel.AutoEllipsis = true;
			this.mLabel.BackColor = Color.Transparent;
			this.mLabel.Location = new Point(3, 3);
			this.mLabel.Margin = new Padding(3, 0, 0, 0);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new Size(0x87, 13);
			this.mLabel.TabIndex = 0;
			this.mLabel.Text = "##Bell Rock Hike##";
			this.mMenuStrip.Anchor = AnchorStyles.Right;
			this.mMenuStrip.BackColor = Color.Transparent;
			this.mMenuStrip.Dock = DockStyle.None;
			this.mMenuStrip.GripMargin = new Padding(0);
			this.mMenuStrip.Items.AddRange(new ToolStripItem[] { this.mInfoButton, this.mStripMenuItem });
			this.mMenuStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
			// One row of buttons: Mono's flow wraps an item that just fits the width the table gives.
			((FlowLayoutSettings) this.mMenuStrip.LayoutSettings).WrapContents = false;
			this.mMenuStrip.Location = new Point(0x8a, 0);
			this.mMenuStrip.Name = "mMenuStrip";
			this.mMenuStrip.Padding = new Padding(0);
			this.mMenuStrip.RenderMode = ToolStripRenderMode.Professional;
			this.mMenuStrip.ShowItemToolTips = true;
			this.mMenuStrip.Size = new Size(0x8f, 20);
			this.mMenuStrip.Stretch = false;
			this.mMenuStrip.TabIndex = 1;
			this.mInfoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mInfoButton.Image = (Image) resources.GetObject("mInfoButton.Image");
			this.mInfoButton.Name = "mInfoButton";
			this.mInfoButton.Padding = new Padding(2, 0, 2, 0);
			this.mInfoButton.Size = new Size(0x18, 20);
			this.mInfoButton.ToolTipText = resources.GetString("mInfoButton.ToolTipText");
			this.mInfoButton.Click += new EventHandler(this.HandleInfoButtonClicked);
			this.mStripMenuItem.Alignment = ToolStripItemAlignment.Right;
			this.mStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.mStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.mSortByToolStripMenuItem, this.mToolStripSeparator1, this.mEditAdventureToolStripMenuItem });
			this.mStripMenuItem.Image = (Image) resources.GetObject("mStripMenuItem.Image");
			this.mStripMenuItem.ImageAlign = ContentAlignment.TopCenter;
			this.mStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
			this.mStripMenuItem.ImageTransparentColor = Color.White;
			this.mStripMenuItem.Margin = new Padding(0, 0, 3, 0);
			this.mStripMenuItem.Name = "mStripMenuItem";
			this.mStripMenuItem.Padding = new Padding(2, 0, 2, 0);
			this.mStripMenuItem.Size = new Size(0x18, 20);
			this.mStripMenuItem.Text = "toolStripMenuItem1";
			this.mStripMenuItem.TextAlign = ContentAlignment.TopCenter;
			this.mStripMenuItem.TextDirection = ToolStripTextDirection.Horizontal;
			this.mStripMenuItem.ToolTipText = resources.GetString("mStripMenuItem.ToolTipText");
			this.mStripMenuItem.DropDownOpening += new EventHandler(this.HandleMenuDropDownOpening);
			this.mSortByToolStripMenuItem.Image = (Image) resources.GetObject("mSortByToolStripMenuItem.Image");
			this.mSortByToolStripMenuItem.Name = "mSortByToolStripMenuItem";
			this.mSortByToolStripMenuItem.Size = new Size(0x98, 0x16);
			this.mSortByToolStripMenuItem.Text = "Sort By";
			this.mSortByToolStripMenuItem.DropDownOpening += new EventHandler(this.HandleSortMenuOpening);
			this.mToolStripSeparator1.Name = "mToolStripSeparator1";
			this.mToolStripSeparator1.Size = new Size(0x95, 6);
			this.mEditAdventureToolStripMenuItem.Image = (Image) resources.GetObject("mEditAdventureToolStripMenuItem.Image");
			this.mEditAdventureToolStripMenuItem.Name = "mEditAdventureToolStripMenuItem";
			this.mEditAdventureToolStripMenuItem.Text = "Edit Adventure";
			this.mEditAdventureToolStripMenuItem.Size = new Size(0x98, 0x16);
			this.mEditAdventureToolStripMenuItem.Click += new EventHandler(this.HandleEditAdventureMenuClicked);
			this.mTableLayoutPanel.AutoSize = true;
			this.mTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.mTableLayoutPanel.BackgroundImage = (Image) resources.GetObject("mTableLayoutPanel.BackgroundImage");
			this.mTableLayoutPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.mTableLayoutPanel.ColumnCount = 1;
			this.mTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.mTableLayoutPanel.Controls.Add(panel, 0, 1);
			this.mTableLayoutPanel.Controls.Add(panel2, 0, 0);
			this.mTableLayoutPanel.Dock = DockStyle.Top;
			this.mTableLayoutPanel.Location = new Point(0, 0);
			this.mTableLayoutPanel.Margin = new Padding(0);
			this.mTableLayoutPanel.Name = "mTableLayoutPanel";
			this.mTableLayoutPanel.Padding = new Padding(0, 0, 0, 7);
			this.mTableLayoutPanel.RowCount = 2;
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle());
			this.mTableLayoutPanel.RowStyles.Add(new RowStyle());
			this.mTableLayoutPanel.Size = new Size(0x119, 40);
			this.mTableLayoutPanel.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			base.Controls.Add(this.mTableLayoutPanel);
			base.Name = "FolderDataListHeaderBar_t";
			base.Size = new Size(0x119, 0x49);
			panel.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			this.mMenuStrip.ResumeLayout(false);
			this.mMenuStrip.PerformLayout();
			this.mTableLayoutPanel.ResumeLayout(false);
			this.mTableLayoutPanel.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Every subscription here is removed in ReleaseResources. Removing with a new delegate
		/// works because delegates compare equal by target and method, so any handler added here
		/// must also be removed there.
		/// </summary>
		private unsafe void AddEventListeners()
		{
			Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(this.HandleSelectionChanged);
			Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(this.HandleSelectionDataUpdate);
			Module1.GetDisplayGroupManager().DisplayGroupRenamed += new DisplayGroupRenamedHandler_t(this.HandleTextRenamed);
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
		}

		/// <summary>
		/// The header names the selected group; the info button shows only for an adventure that
		/// has a properties dialog or can be edited, the buttons' own condition.
		/// </summary>
		private void HandleSelectionChanged(DisplayGroup_t aNewSelectedGroup)
		{
			// The name comes from the selection, not from the argument; only the button check uses
			// the argument.
			this.mLabel.Text = Module1.GetSelection().GroupName();
			Adventure_t adventure = aNewSelectedGroup as Adventure_t;
			this.mInfoButton.Visible = adventure != null && (adventure.HasPropertiesDialog || adventure.CanEditData);
		}

		private unsafe void ReleaseResources()
		{
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(this.HandleSelectionChanged);
			Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(this.HandleSelectionDataUpdate);
			Module1.GetDisplayGroupManager().DisplayGroupRenamed -= new DisplayGroupRenamedHandler_t(this.HandleTextRenamed);
			Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= new DisplayGroupReadyStateChangedHandler_t(this.HandleDisplayGroupReadyStateChanged);
		}

		/// <summary>
		/// Ready state changes of groups other than the selected one are ignored.
		/// </summary>
		private void HandleDisplayGroupReadyStateChanged(DisplayGroup_t aGroup)
		{
			if (Module1.GetSelection().SelectedDisplayGroup() == aGroup)
			{
				HandleSelectionChanged(aGroup);
			}
		}

		/// <summary>
		/// Nothing happens when the selection is not an adventure.
		/// </summary>
		private void HandleEditAdventureMenuClicked(object sender, EventArgs e)
		{
			Adventure_t selectedDisplayGroup = Module1.GetSelection().SelectedDisplayGroup() as Adventure_t;
			if (selectedDisplayGroup != null)
			{
				Module1.GetAdventureEditor().EditAdventure(selectedDisplayGroup);
			}
		}

		private void HandleInfoButtonClicked(object sender, EventArgs e)
		{
			Adventure_t selectedDisplayGroup = Module1.GetSelection().SelectedDisplayGroup() as Adventure_t;
			if (selectedDisplayGroup != null)
			{
				// When an adventure has both a properties dialog and editable data, the dialog
				// wins.
				if (selectedDisplayGroup.HasPropertiesDialog)
				{
					Module1.GetDisplayGroupManager().ShowProperties(Module1.GetSelection().SelectedDisplayGroup());
				}
				else if (selectedDisplayGroup.CanEditData)
				{
					Module1.GetAdventureEditor().EditAdventure(selectedDisplayGroup);
				}
			}
		}

		private void HandleMenuDropDownOpening(object sender, EventArgs e)
		{
			// An empty Sort By item gets a separator so it has a drop-down to open, which lets
			// HandleSortMenuOpening fill it.
			if (this.mSortByToolStripMenuItem.DropDownItems.Count == 0)
			{
				this.mSortByToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			}
			// The separator and the Edit Adventure item are shown or hidden together.
			bool visible = Module1.GetAdventureEditor().EditSelectedAdventureVisible();
			if (visible)
			{
				this.mToolStripSeparator1.Visible = true;
			}
			else
			{
				this.mToolStripSeparator1.Visible = false;
			}
			this.mEditAdventureToolStripMenuItem.Visible = visible;
		}

		private void HandleSortByItemClicked(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem) sender;
			// Clicking the already checked column does nothing. The cast requires each sort item's
			// Tag to be a ColumnHeader.
			if (!item.Checked && (this.mFolderDataList != null))
			{
				this.mFolderDataList.DataCache.SortByColumn = (ColumnHeader) item.Tag;
			}
		}

		private void HandleSortMenuOpening(object sender, EventArgs e)
		{
			if (this.mFolderDataList != null)
			{
				Module1.FillSortByMenu(this.mFolderDataList, this.mSortByToolStripMenuItem, new EventHandler(this.HandleSortByItemClicked), new EventHandler(this.HandleSortOrderClicked));
			}
		}

		/// <summary>
		/// Any completed database transaction refreshes the header, whatever tables it changed.
		/// </summary>
		private unsafe void HandleSelectionDataUpdate(Standard.TableChanges* aTableChanges)
		{
			this.HandleSelectionChanged(Module1.GetSelection().SelectedDisplayGroup());
		}

		private void HandleSortOrderClicked(object sender, EventArgs e)
		{
			// Only an order item that is not yet checked acts.
			if (!((ToolStripMenuItem) sender).Checked)
			{
				FolderDataList_t folderDataList = this.mFolderDataList;
				if (folderDataList != null)
				{
					this.mFolderDataList.DataCache.SortByColumn = folderDataList.DataCache.SortByColumn;
				}
			}
		}

		/// <summary>
		/// A rename of any group rereads the selected group's name; the argument is not used.
		/// </summary>
		private void HandleTextRenamed(DisplayGroup_t aDisplayGroup)
		{
			this.mLabel.Text = Module1.GetSelection().GroupName();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Managed disposal unsubscribes first, and the finally block ensures the base still
			// disposes if that throws.
			if (A_0)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					base.Dispose(A_0);
				}
			}
			else
			{
				base.Dispose(A_0);
			}
		}

		private Label mAdventureStatsLabel;
		private TableLayoutPanel mTableLayoutPanel;
		private Label mLabel;
		private MenuStrip mMenuStrip;
		private ToolStripMenuItem mInfoButton;
		private ToolStripMenuItem mStripMenuItem;
		private ToolStripMenuItem mSortByToolStripMenuItem;
		private ToolStripSeparator mToolStripSeparator1;
		private ToolStripMenuItem mEditAdventureToolStripMenuItem;
		private FolderDataList_t mFolderDataList;
	}
}
