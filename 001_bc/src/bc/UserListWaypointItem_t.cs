/*
 * Builds the on-screen row for one waypoint of a trip day. The constructor makes every label, the
 * activity drop-down, a hidden panel of move and edit-times buttons and ten localized menu items,
 * stacks them in a two-column table, and exposes each through a read-only property for the
 * controller to fill and wire. The base class's click and drag handlers go on the table and on
 * each of its direct parts. Each itinerary broadcast is passed on as SelectionChanged. Dispose
 * frees the two components that are not child controls.
 */
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The row of a trip day list that shows one waypoint of the day's route: its symbol, name,
	/// description, times, activity and edit buttons, and its context menu. Its controller fills
	/// and wires the parts; the row is dragged as itself between the day lists.
	/// </summary>
	internal class UserListWaypointItem_t : ControlListItemBase_t
	{
		/// <summary>
		/// The controller is only stored, in mController and in Tag; the constructor calls nothing
		/// on it.
		/// </summary>
		public UserListWaypointItem_t(TripPlannerWaypointItemController_t aController) : base(true, true)
		{
			mController = aController;
			// The tooltip is attached to no control here; it is reached through the ToolTip
			// property and is disposed with the row.
			mToolTip = new ToolTip();
			// AutoSize lets the box take the size of whatever image is later set, so rows with
			// different symbols can differ in height.
			mSymbol = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize };
			mNameLabel = new EditableLabel_t();
			mDescriptionLabel = new EditableLabel_t();
			// All plain labels start empty and auto-size, so their size follows whatever text they
			// are given later.
			mAdventureTypeLabel = NewLabel();
			mArrivalTimeLabel = NewLabel();
			mLayoverTimeLabel = NewLabel();
			mDepartureTimeLabel = NewLabel();
			mTravelTimeLabel = NewLabel();
			mTimeZoneChangeLabel = NewLabel();
			// DropDownList lets the user pick an existing entry but never type one; the list
			// starts with no entries.
			mActivityComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			// The arrow buttons show symbol characters rather than resource strings, so their text
			// is the same in every language.
			mMoveUpButton = new Button { Text = "\u25B2", AutoSize = true };
			mMoveDownButton = new Button { Text = "\u25BC", AutoSize = true };
			// ResourceManager.GetString returns null for a missing key, which leaves the button
			// without text.
			mEditTimesButton = new Button { Text = Module1.GetResourceManager().GetString("Edit Times"), AutoSize = true };
			// The panel and its three buttons start hidden, and nothing in this class ever shows
			// them.
			mEditButtonsPanel = new FlowLayoutPanel { AutoSize = true, Visible = false };
			mEditButtonsPanel.Controls.AddRange(new Control[] { mMoveUpButton, mMoveDownButton, mEditTimesButton });

			// Menu texts are looked up by their English key. The items are only created here: the
			// strip made below starts empty, so an item appears only once something adds it to
			// ItemContextMenuStrip.
			mPropertiesMenuItem = NewMenuItem("Properties");
			mAdvancedMenuItem = NewMenuItem("Advanced");
			mShowOnMapMenuItem = NewMenuItem("Show on Map");
			mMoveUpMenuItem = NewMenuItem("Move Up");
			mEditTimesMenuItem = NewMenuItem("Edit Times");
			mMoveDownMenuItem = NewMenuItem("Move Down");
			mCutMenuItem = NewMenuItem("Cut");
			mCopyMenuItem = NewMenuItem("Copy");
			mPasteMenuItem = NewMenuItem("Paste");
			mDeleteMenuItem = NewMenuItem("Delete");
			mItemContextMenuStrip = new ContextMenuStrip();
			// Setting the row's ContextMenuStrip makes a right-click anywhere on the row open this
			// strip.
			ContextMenuStrip = mItemContextMenuStrip;

			// Column 0 holds only the symbol, and column 1 takes one part per row. Dock Fill
			// together with AutoSize lets the table decide the row's size.
			TableLayoutPanel vLayout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill };
			vLayout.Controls.Add(mSymbol, 0, 0);
			// Spanning two rows puts the symbol beside both the name (row 0) and the description
			// (row 1).
			vLayout.SetRowSpan(mSymbol, 2);
			// The array order is the top-to-bottom order on screen: the name goes in row 0 and the
			// edit buttons panel in row 9. Reordering the array moves the parts.
			Control[] vColumn = { mNameLabel, mDescriptionLabel, mAdventureTypeLabel, mArrivalTimeLabel, mLayoverTimeLabel, mDepartureTimeLabel, mTravelTimeLabel, mActivityComboBox, mTimeZoneChangeLabel, mEditButtonsPanel };
			for (int vRow = 0; vRow < vColumn.Length; vRow++)
			{
				vLayout.Controls.Add(vColumn[vRow], 1, vRow);
			}
			// A press anywhere on the row picks the stop (the name's edit box opens only on a picked
			// stop), and a press moved on from there drags the row.
			AddClickHandler(vLayout);
			AddDragHandler(vLayout);
			// Only the table's direct children get the handlers: the symbol and the ten column
			// parts. The three buttons inside the edit panel are never passed to AddClickHandler
			// or AddDragHandler.
			foreach (Control vPart in vLayout.Controls)
			{
				AddClickHandler(vPart);
				AddDragHandler(vPart);
			}
			// AutoSize lets the row grow with the table it holds.
			AutoSize = true;
			Controls.Add(vLayout);
			// Tag holds the same controller, so code that has only the Control can still reach it.
			Tag = aController;
		}

		/// <summary>
		/// Every part is a readonly field set once in the constructor, so each property returns the
		/// same object for the row's whole life.
		/// </summary>
		public TripPlannerWaypointItemController_t Controller { get { return mController; } }
		public PictureBox Symbol { get { return mSymbol; } }
		public EditableLabel_t NameLabel { get { return mNameLabel; } }
		public EditableLabel_t DescriptionLabel { get { return mDescriptionLabel; } }
		public Label AdventureTypeLabel { get { return mAdventureTypeLabel; } }
		public Label ArrivalTimeLabel { get { return mArrivalTimeLabel; } }
		public Label LayoverTimeLabel { get { return mLayoverTimeLabel; } }
		public Label DepartureTimeLabel { get { return mDepartureTimeLabel; } }
		public Label TravelTimeLabel { get { return mTravelTimeLabel; } }
		public Label TimeZoneChangeLabel { get { return mTimeZoneChangeLabel; } }
		public ComboBox ActivityComboBox { get { return mActivityComboBox; } }
		public Panel EditButtonsPanel { get { return mEditButtonsPanel; } }
		public Button MoveUpButton { get { return mMoveUpButton; } }
		public Button MoveDownButton { get { return mMoveDownButton; } }
		public Button EditTimesButton { get { return mEditTimesButton; } }
		public ToolTip ToolTip { get { return mToolTip; } }
		public ContextMenuStrip ItemContextMenuStrip { get { return mItemContextMenuStrip; } }
		public ToolStripMenuItem PropertiesMenuItem { get { return mPropertiesMenuItem; } }
		public ToolStripMenuItem AdvancedMenuItem { get { return mAdvancedMenuItem; } }
		public ToolStripMenuItem ShowOnMapMenuItem { get { return mShowOnMapMenuItem; } }
		public ToolStripMenuItem MoveUpMenuItem { get { return mMoveUpMenuItem; } }
		public ToolStripMenuItem EditTimesMenuItem { get { return mEditTimesMenuItem; } }
		public ToolStripMenuItem MoveDownMenuItem { get { return mMoveDownMenuItem; } }
		public ToolStripMenuItem CutMenuItem { get { return mCutMenuItem; } }
		public ToolStripMenuItem CopyMenuItem { get { return mCopyMenuItem; } }
		public ToolStripMenuItem PasteMenuItem { get { return mPasteMenuItem; } }
		public ToolStripMenuItem DeleteMenuItem { get { return mDeleteMenuItem; } }

		/// <summary>
		/// Puts the name into edit mode, as a click on it would.
		/// </summary>
		public void StartRename()
		{
			mNameLabel.PerformClick();
		}

		/// <summary>
		/// Each broadcast of the itinerary's pick tells the controller whether the stop is still picked.
		/// </summary>
		protected override void HandleBroadcast(object aSender, ControlListEventArgs aArgs)
		{
			// The base class handles the broadcast before SelectionChanged is raised, so listeners
			// run after that handling.
			base.HandleBroadcast(aSender, aArgs);
			// The event is raised on every broadcast, whether or not this row's state changed.
			raise_SelectionChanged(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// The row itself is what a drag carries, so the day lists can read its controller.
		/// </summary>
		protected override object GetDragDropObject()
		{
			return this;
		}

		protected override void Dispose(bool aDisposing)
		{
			// Control.Dispose in the base disposes the child controls. The tooltip and the context
			// strip are not children, so they are freed here, and only on an explicit Dispose,
			// never from a finalizer.
			if (aDisposing)
			{
				mToolTip.Dispose();
				mItemContextMenuStrip.Dispose();
			}
			base.Dispose(aDisposing);
		}

		private static Label NewLabel()
		{
			return new Label { AutoSize = true };
		}

		private static ToolStripMenuItem NewMenuItem(string aText)
		{
			// All ten menu items share this one lookup; a missing key gives an item with null
			// text.
			return new ToolStripMenuItem(Module1.GetResourceManager().GetString(aText));
		}

		private readonly TripPlannerWaypointItemController_t mController;
		private readonly ToolTip mToolTip;
		private readonly PictureBox mSymbol;
		private readonly EditableLabel_t mNameLabel;
		private readonly EditableLabel_t mDescriptionLabel;
		private readonly Label mAdventureTypeLabel;
		private readonly Label mArrivalTimeLabel;
		private readonly Label mLayoverTimeLabel;
		private readonly Label mDepartureTimeLabel;
		private readonly Label mTravelTimeLabel;
		private readonly Label mTimeZoneChangeLabel;
		private readonly ComboBox mActivityComboBox;
		private readonly FlowLayoutPanel mEditButtonsPanel;
		private readonly Button mMoveUpButton;
		private readonly Button mMoveDownButton;
		private readonly Button mEditTimesButton;
		private readonly ContextMenuStrip mItemContextMenuStrip;
		private readonly ToolStripMenuItem mPropertiesMenuItem;
		private readonly ToolStripMenuItem mAdvancedMenuItem;
		private readonly ToolStripMenuItem mShowOnMapMenuItem;
		private readonly ToolStripMenuItem mMoveUpMenuItem;
		private readonly ToolStripMenuItem mEditTimesMenuItem;
		private readonly ToolStripMenuItem mMoveDownMenuItem;
		private readonly ToolStripMenuItem mCutMenuItem;
		private readonly ToolStripMenuItem mCopyMenuItem;
		private readonly ToolStripMenuItem mPasteMenuItem;
		private readonly ToolStripMenuItem mDeleteMenuItem;
	}
}
