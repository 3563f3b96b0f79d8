/*
 * A borderless popup form holding a list box that sits just below a chosen control. Callers batch
 * changes between BeginUpdate and EndUpdate, which then size the form once: the width follows the
 * widest item and the height follows the item count. Show(Control) moves the key and focus
 * handlers onto that control, so Up, Down and Tab move the selection, Return raises
 * SelectedItemClicked and Escape hides the list. Losing focus, hiding the control or deactivating
 * the form also hides it. The form follows moves of its owner form, and a tooltip shown with it is
 * switched off four seconds after it pops up.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using Microsoft.VisualBasic;
using System.Drawing;
using System.Drawing.Imaging;

namespace bc
{
	public partial class SuggestionList_t : Form
	{
		#region Events
		/// <summary>
		/// Raised on Return with a row selected, or when the list box reports a clicked item.
		/// </summary>
		public event EventHandler SelectedItemClicked;

		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Raised only when Hide actually takes the form from visible to hidden.
		/// </summary>
		public event EventHandler Hidden;

		protected void RaiseSelectedItemClicked(object aSender, EventArgs aArgs)
		{
			EventHandler lHandler = SelectedItemClicked;
			if (lHandler != null)
			{
				lHandler(aSender, aArgs);
			}
		}

		protected void RaiseSelectedIndexChanged(object aSender, EventArgs aArgs)
		{
			EventHandler lHandler = SelectedIndexChanged;
			if (lHandler != null)
			{
				lHandler(aSender, aArgs);
			}
		}

		protected void RaiseHidden(object aSender, EventArgs aArgs)
		{
			EventHandler lHandler = Hidden;
			if (lHandler != null)
			{
				lHandler(aSender, aArgs);
			}
		}
		#endregion

		#region Constructors
		public SuggestionList_t(Form aOwner, int aNumberToDisplay)
		{
			mControl = null;
			// Stores one more than asked for, so the controller's 20 gives a 21-row cap in
			// SetHeightToItems.
			mItemsDisplayed = aNumberToDisplay + 1;
			mIsUpdating = false;
			mShowWithNoFocus = false;
			mTopIndex = 0;
			mToolTip = null;
			mToolTipTimer = null;

			// Set true only as the last step of the try block, so any exception before that leaves
			// it false and the finally block disposes the half-built form.
			bool lOk = false;

			try
			{
				InitializeComponent();
				mToolTipTimer = new Timer();
				mToolTipTimer.Enabled = false;
				// The tooltip timer stays off until a tooltip pops up, then ends it after 4000 ms.
				mToolTipTimer.Interval = 4000;
				mToolTipTimer.Tick += new EventHandler(HandleToolTipTimerTick);
				ToolTip lToolTip = new ToolTip();
				mToolTip = lToolTip;
				lToolTip.UseAnimation = true;
				mToolTip.UseFading = true;
				mToolTip.Popup += new PopupEventHandler(HandleToolTipPopup);

				// Turn on double-buffering to stop list itemss rendering incorrectly 
				// when overlapping when scrolling.
				this.DoubleBuffered = true;

				// Pixels painted in the transparency key colour are see-through, so only the list
				// box shows on screen.
				this.BackColor = Color.Magenta;
				this.TransparencyKey = Color.Magenta;

				// The owner must be non-null: the next lines subscribe to its events, and a null
				// owner throws and sends the constructor into its cleanup path.
				Owner = aOwner;
				// Manual placement lets UpdateLocation set Location directly.
				StartPosition = FormStartPosition.Manual;

				// We interrogate the owner's location when we move the list form.
				// It keeps the form in sync with the owner if it's moved.
				Owner.LocationChanged += new EventHandler(HandleOwnerLocationChanged);
				Owner.Resize += new EventHandler(HandleOwnerLocationChanged);
				Owner.SizeChanged += new EventHandler(HandleOwnerLocationChanged);
				Deactivate += new EventHandler(HandleFormDeactivating);
				mListBox.SelectedIndexChanged += new EventHandler(HandleListBoxSelectedIndexChanged);
				mListBox.SelectedItemClicked += new EventHandler(HandleListBoxSelectedItemClicked);
				// Key handling also runs when the list box itself has focus.
				mListBox.KeyUp += new KeyEventHandler(HandleControlKeyUp);
				lOk = true;
			}
			finally
			{
				if (!lOk)
				{
					// The constructor is failed. Therefore this object will never be
					// disposed and need to dispose manually.
					base.Dispose(true);
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Add, Insert and Clear skip resizing until EndUpdate, and the scroll position is recorded
		/// so it can be restored.
		/// </summary>
		public void BeginUpdate()
		{
			mListBox.BeginUpdate();
			mIsUpdating = true;
			mTopIndex = mListBox.TopIndex;
		}//BeginUpdate

		public void EndUpdate()
		{
			int lTopIndex = mTopIndex;
			// The old top row is restored only if it still exists. For example, a saved top of 15
			// with 3 items now is left alone.
			if (lTopIndex < mListBox.Items.Count)
			{
				mListBox.TopIndex = lTopIndex;
			}
			mListBox.EndUpdate();
			mIsUpdating = false;
			ResizeToWidestItem();
			SetHeightToItems();
		}//EndUpdate

		public void Insert(int aIndex, object aItem)
		{
			mListBox.Items.Insert(aIndex, aItem);

			if (!mIsUpdating)
			{
				ResizeToWidestItem();
				SetHeightToItems();
			}
		}//Insert

		public void Add(object aItem)
		{
			mListBox.Items.Add(aItem);

			if (!mIsUpdating)
			{
				ResizeToWidestItem();
				SetHeightToItems();
			}
		}//Add

		/// <summary>
		/// The index must be between 0 and Count() - 1.
		/// </summary>
		public object Get(int aIndex)
		{
			return mListBox.Items[aIndex];
		}//Get

		public int Count()
		{
			return mListBox.Items.Count;
		}//Count

		/// <summary>
		/// Only the width is recomputed here; the height changes at the next Add, Insert or
		/// EndUpdate.
		/// </summary>
		public void Clear()
		{
			mListBox.Items.Clear();

			if (!mIsUpdating)
			{
				ResizeToWidestItem();
			}
		}//Clear

		public void ClearSelected()
		{
			mListBox.ClearSelected();
		}//ClearSelected

		/// <summary>
		/// Reached only from Show(Control), after mControl is set. It sizes and places the form,
		/// slides it open top to bottom over 100 ms, and then gives focus back to the control so
		/// typing carries on.
		/// </summary>
		private new void Show()
		{
			if (!Visible)
			{
				HandleControlSizedChanged(this, EventArgs.Empty);
				UpdateLocation();
				Module1.AnimateWindow(Handle.ToInt32(), 100u, AW_ACTIVATE | AW_VER_POSITIVE);
				Visible = true;
				mControl.Focus();
			}
		}//Show

		public void Show(Control aOwner, string aToolTipText)
		{
			Show(aOwner);
			// The tooltip appears only if Show(aOwner) left the form visible and there is text to
			// show.
			if (Visible && !string.IsNullOrEmpty(aToolTipText))
			{
				mToolTip.Active = true;
				mToolTip.Show(aToolTipText, mControl);
			}
		}//Show

		/// <summary>
		/// Shows only for a visible owner that passes IsFocused; otherwise the list hides. A new
		/// control gets the handlers moved over from the old one and resets the width, while the
		/// same control keeps its handlers and is just shown again.
		/// </summary>
		public void Show(Control aOwner)
		{
			if (aOwner != null && aOwner.Visible && IsFocused(aOwner))
			{
				if (aOwner != mControl)
				{
					if (mControl != null)
					{
						mControl.SizeChanged -= new EventHandler(HandleControlSizedChanged);
						mControl.KeyDown -= new KeyEventHandler(HandleControlKeyDown);
						mControl.KeyUp -= new KeyEventHandler(HandleControlKeyUp);
						mControl.PreviewKeyDown -= new PreviewKeyDownEventHandler(HandleControlPreviewKeyDown);
						mControl.Leave -= new EventHandler(HandleControlLeave);
						mControl.VisibleChanged -= new EventHandler(HandleControlVisibilityChanged);
					}
					mToolTipTimer.Stop();
					Hide();
					mControl = aOwner;
					Width = aOwner.Width;
					mControl.SizeChanged += new EventHandler(HandleControlSizedChanged);
					mControl.KeyDown += new KeyEventHandler(HandleControlKeyDown);
					mControl.KeyUp += new KeyEventHandler(HandleControlKeyUp);
					mControl.PreviewKeyDown += new PreviewKeyDownEventHandler(HandleControlPreviewKeyDown);
					mControl.Leave += new EventHandler(HandleControlLeave);
					mControl.VisibleChanged += new EventHandler(HandleControlVisibilityChanged);
				}
				Show();
			}
			else
			{
				Hide();
			}
		}//Show

		public new void Hide()
		{
			if (Visible)
			{
				// Slides the form closed bottom to top, then marks it hidden and raises Hidden.
				Module1.AnimateWindow(Handle.ToInt32(), 100u, AW_HIDE | AW_VER_NEGATIVE);
				Visible = false;
				RaiseHidden(this, EventArgs.Empty);
			}
		}//Hide

		protected override void WndProc(ref Message aMessage)
		{
			// AnimateWindow in Show runs before Visible is set, so a WM_PRINT that arrives while
			// the form is still hidden turns Visible on before the base handles the message.
			if (aMessage.Msg == WM_PRINT && !Visible)
			{
				Visible = true;
			}
			base.WndProc(ref aMessage);
		}//WndProc

		protected override void OnSizeChanged(EventArgs aArgs)
		{
			Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
			base.OnSizeChanged(aArgs);
		}//OnSizeChanged
		#endregion

		#region Properties
		public Control OwnerControl
		{
			get { return mControl; }
		}

		public int SelectedIndex
		{
			get { return mListBox.SelectedIndex; }
		}

		public int ItemsDisplayed
		{
			get { return mItemsDisplayed; }
		}

		/// <summary>
		/// When true, Show(Control) goes ahead even if neither the control nor this form has focus.
		/// </summary>
		public bool ShowWithNoFocus
		{
			get { return mShowWithNoFocus; }
			set { mShowWithNoFocus = value; }
		}
		#endregion

		#region Methods
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SuggestionList_t));
			this.mListBox = new SuggestionListBox_t();
			this.SuspendLayout();
			// 
			// mListBox
			// 
			resources.ApplyResources(this.mListBox, "mListBox");
			this.mListBox.FormattingEnabled = true;
			this.mListBox.Name = "mListBox";
			this.mListBox.TabStop = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.mListBox);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.DarkGray;
			this.FormBorderStyle = FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SuggestionList_t";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		void HandleControlSizedChanged(object aSender, EventArgs aArgs)
		{
			ResizeToWidestItem();
		}


		void HandleOwnerLocationChanged(object aSender, EventArgs aArgs)
		{
			UpdateLocation();
		}

		private void UpdateLocation()
		{
			if (mControl != null && mControl.Parent != null)
			{
				// The control's location is in its parent's coordinates, so it is converted to
				// screen coordinates, then moved down by the control's height. For example, a
				// control at (10,40) whose parent client origin is at screen (300,200), with
				// height 20, places the form at (310,260).
				Point lLocation = mControl.Parent.PointToScreen(mControl.Location);
				lLocation.Y = mControl.Height + lLocation.Y;
				Location = lLocation;
			}
		}

		void HandleControlPreviewKeyDown(object aSender, PreviewKeyDownEventArgs aArgs)
		{
			// Marking Tab as an input key while the list shows sends it to KeyDown instead of
			// moving focus.
			if (aArgs.KeyCode == Keys.Tab && Visible)
			{
				aArgs.IsInputKey = true;
			}
		}//HandleControlPreviewKeyDown

		void HandleControlKeyDown(object aSender, KeyEventArgs aArgs)
		{
			if (Visible)
			{
				// Down or Tab moves one row down and Up or Shift+Tab moves one row up, stopping at
				// the ends. From no selection (-1) with 5 items, Down selects row 0, and Up does
				// nothing.
				if (aArgs.KeyCode == Keys.Down || (aArgs.KeyCode == Keys.Tab && !aArgs.Shift))
				{
					aArgs.Handled = true;
					int lLastItem = mListBox.Items.Count - 1;
					if (mListBox.SelectedIndex < lLastItem && mListBox.Items.Count > 0)
					{
						mListBox.SelectedIndex = mListBox.SelectedIndex + 1;
					}
				}
				if (aArgs.KeyCode == Keys.Up || (aArgs.KeyCode == Keys.Tab && aArgs.Shift))
				{
					aArgs.Handled = true;
					if (mListBox.SelectedIndex > 0 && mListBox.Items.Count > 0)
					{
						mListBox.SelectedIndex = mListBox.SelectedIndex - 1;
					}
				}
			}
		}//HandleControlKeyDown

		void HandleControlKeyUp(object aSender, KeyEventArgs aArgs)
		{
			if (Visible)
			{
				if (aArgs.KeyCode == Keys.Return)
				{
					aArgs.Handled = true;
					// Return with no selected row is swallowed without raising anything.
					if (mListBox.SelectedIndex > -1)
					{
						// Innvoke selected item clicked. Leave the form visible.
						RaiseSelectedItemClicked(this, EventArgs.Empty);
					}
				}
				if (aArgs.KeyCode == Keys.Escape)
				{
					aArgs.Handled = true;
					// Hide the form.
					Hide();
				}
			}
		}//HandleControlKeyUp

		void HandleListBoxSelectedIndexChanged(object aSender, EventArgs aArgs)
		{
			RaiseSelectedIndexChanged(this, EventArgs.Empty);
		}//HandleListBoxSelectedIndexChanged

		void HandleListBoxSelectedItemClicked(object aSender, EventArgs aArgs)
		{
			// When the user has selected an item with the mouse, we detach the SelectedIndexChanged
			// event when invoking SelectedItemClicked. This is so that the list form will not
			// be hidden while the drop-down is invoking SelectedItemClicked; otherwise the resulting
			// value of SelectedItem returned might be wrong.
			using (NativeInterop.Detach_t lDetach = new NativeInterop.Detach_t(mListBox, "SelectedIndexChanged", new EventHandler(HandleListBoxSelectedIndexChanged)))
			{
				RaiseSelectedIndexChanged(this, EventArgs.Empty);
				RaiseSelectedItemClicked(this, aArgs);
			}//using mListBox.SelectedIndexChanged
		}//HandleListBoxSelectedItemClicked

		void HandleControlLeave(object aSender, EventArgs aArgs)
		{
			// Stays open if focus moved into this form, for example onto the list box.
			if (!ContainsFocus && Visible)
			{
				Hide();
			}
		}//HandleControlLeave

		void HandleControlVisibilityChanged(object aSender, EventArgs aArgs)
		{
			if (!mControl.Visible)
			{
				Hide();
			}
		}//HandleControlVisibilityChanged

		void HandleFormDeactivating(object aSender, EventArgs aArgs)
		{
			// Posting the check with BeginInvoke runs it after the current message is handled, so
			// focus has settled when mControl.ContainsFocus is read.
			BeginInvoke(new EventHandler(HandleFormDeactivated), new object[]{aSender, aArgs});
		}//HandleFormDeactivating

		void HandleFormDeactivated(object aSender, EventArgs aArgs)
		{
			if (!mControl.ContainsFocus && Visible)
			{
				Hide();
			}
		}//HandleFormDeactivated

		bool IsFocused(Control aOwner)
		{
			return aOwner.Focused || ContainsFocus || mShowWithNoFocus;
		}//IsFocused

		/// <summary>
		/// Starts from the control's width, or 50 with no control, and widens to the widest item.
		/// It adds the scrollbar width when the rows overflow the list box, and caps the result at
		/// 500. For example, control 120, widest item 180 and 30 rows of 15 in a 300 high list give
		/// 180 + scrollbar width. The form only ever grows here; the width is reset only when Show
		/// switches to a new control.
		/// </summary>
		void ResizeToWidestItem()
		{
			int lOwnerWidth = 50;
			if (mControl != null)
			{
				lOwnerWidth = mControl.Width;
			}
			int lWidestItemWidth = mListBox.GetWidestItemWidth();
			if (lWidestItemWidth > lOwnerWidth)
			{
				lOwnerWidth = lWidestItemWidth;
			}
			if (mListBox.Items.Count * mListBox.ItemHeight > mListBox.Height)
			{
				lOwnerWidth = SystemInformation.VerticalScrollBarWidth + lOwnerWidth;
			}
			
			if (lOwnerWidth > 500)
			{
				lOwnerWidth = 500;
			}
			
			if (Width < lOwnerWidth)
			{
				Width = lOwnerWidth;
			}
		}//ResizeToWidestItem

		void SetHeightToItems()
		{
			int lNewHeight;
			// Fewer rows than the cap use the list box's preferred height; otherwise the height is
			// exactly the cap, such as 21 rows of 15 px = 315, before borders.
			if (mListBox.Items.Count < mItemsDisplayed)
			{
				lNewHeight = mListBox.PreferredHeight;
			}
			else
			{
				lNewHeight = mListBox.ItemHeight * mItemsDisplayed;
			}
			// Mono's PreferredHeight leaves out the list's border, and Mono gives this form a frame.
			lNewHeight += 2 * SystemInformation.Border3DSize.Height;
			// Skips setting ClientSize when the height is already right.
			if (lNewHeight != ClientSize.Height)
			{
				ClientSize = new Size(ClientSize.Width, lNewHeight);
			}
		}

		/// <summary>
		/// Turns the tooltip off and stops the timer, so each popup gets one four-second run.
		/// </summary>
		void HandleToolTipTimerTick(object aSender, EventArgs aArgs)
		{
			mToolTip.Active = false;
			mToolTipTimer.Stop();
		}

		void HandleToolTipPopup(object aSender, PopupEventArgs aArgs)
		{
			// Starts counting only if the timer is not already running, so repeated popups do not
			// extend the time.
			if (!mToolTipTimer.Enabled)
			{
				mToolTipTimer.Start();
			}
		}
		/// <summary>
		/// Lets go of the owner form, the text box and the tooltip and its timer.
		/// </summary>
		private void ReleaseResources()
		{
			Owner.LocationChanged -= new EventHandler(HandleOwnerLocationChanged);
			Owner.Resize -= new EventHandler(HandleOwnerLocationChanged);
			Owner.SizeChanged -= new EventHandler(HandleOwnerLocationChanged);
			// Control handlers exist only if Show(Control) ever set a control.
			if (mControl != null)
			{
				mControl.SizeChanged -= new EventHandler(HandleControlSizedChanged);
				mControl.KeyDown -= new KeyEventHandler(HandleControlKeyDown);
				mControl.KeyUp -= new KeyEventHandler(HandleControlKeyUp);
				mControl.PreviewKeyDown -= new PreviewKeyDownEventHandler(HandleControlPreviewKeyDown);
				mControl.Leave -= new EventHandler(HandleControlLeave);
				mControl.VisibleChanged -= new EventHandler(HandleControlVisibilityChanged);
				mControl = null;
			}
			mToolTipTimer.Tick -= new EventHandler(HandleToolTipTimerTick);
			mToolTipTimer.Dispose();
			mToolTip.Popup -= new PopupEventHandler(HandleToolTipPopup);
			mToolTip.Dispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				// The base form is disposed even if releasing these resources throws.
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion

		/// <summary>
		/// Win32 AnimateWindow flags and the WM_PRINT message id used by Show, Hide and WndProc.
		/// </summary>
		const uint AW_VER_POSITIVE = 0x00000004;

		const uint AW_VER_NEGATIVE = 0x00000008;

		const uint AW_HIDE = 0x00010000;

		const uint AW_ACTIVATE = 0x00020000;

		const int WM_PRINT = 0x0317;

		SuggestionListBox_t mListBox;

		/// <summary>
		/// The control the list is placed under and listens to; null until the first Show(Control).
		/// </summary>
		Control mControl;

		int mItemsDisplayed;

		bool mIsUpdating;

		bool mShowWithNoFocus;

		/// <summary>
		/// The list box's top row as saved by BeginUpdate.
		/// </summary>
		int mTopIndex;

		ToolTip mToolTip;

		Timer mToolTipTimer;
	}//SuggestionList_t
}
