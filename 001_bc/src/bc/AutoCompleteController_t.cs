/*
 * Adds a delayed suggestion drop-down to a text box. Attach hooks the text box and creates the
 * SuggestionList_t popup. Each text change restarts a timer, and when the timer fires,
 * RequestItems raises SearchRequest once and then raises ItemRequest index by index to fill the
 * list. Picking an entry with Return or a click writes it into the text box and closes the list,
 * and list index changes are passed on through SelectedIndexChanged. Attach must run before any
 * member that reads the list, and Dispose undoes what the constructor and Attach set up.
 */
using System;
using System.Windows.Forms;
using System.Web;
using Microsoft.VisualBasic;

namespace bc
{
	internal partial class AutoCompleteController_t : IDisposable
	{
		//Public Events
		public event AutoCompleteSearchRequestHandler_t SearchRequest;

		public event AutoCompleteItemRequestHandler_t ItemRequest;

		public event EventHandler TextChanged;

		public event AutoCompleteSelectedIndexHandler_t SelectedIndexChanged;

		//Public Methods
		public AutoCompleteController_t()
		{
			mTextBox = null;
			mList = null;
			// A WinForms timer, so ticks run on the UI thread. The 200 ms interval is the pause
			// after the last keystroke before a search starts, and DelayTime can change it.
			mTimer = new Timer();
			// The upper bound on items asked for per search, while the popup is built to show 20
			// rows at a time.
			mSuggestionCount = 200;
			mSuggestionsToDisplay = 20;
			mTimer.Tick += new EventHandler(HandleTimerTick);
			mTimer.Interval = 200;
		}

		public void Attach(TextBox aTextBox)
		{
			mTextBox = aTextBox;
			mTextBox.KeyUp += new KeyEventHandler(HandleTextKeyUp);
			mTextBox.TextChanged += new EventHandler(HandleTextBoxUpdate);
			// The popup is owned by the application's main window, and its visible row count comes
			// from mSuggestionsToDisplay.
			SuggestionList_t lList = new SuggestionList_t(Module1.GetApplication().MainWindowHandle, mSuggestionsToDisplay);
			mList = lList;
			lList.SelectedItemClicked += new EventHandler(HandleSelectedItemClicked);
			mList.SelectedIndexChanged += new EventHandler(HandleSelectedIndexChanged);
		}

		public void CloseDropDown()
		{
			mList.Clear();
			mList.Hide();
			mTimer.Enabled = false;
		}
		#region Events

		protected void RaiseSearchRequest(AutoCompleteSearchRequestArgs_t aArgs)
		{
			// Copies the delegate first, so the delegate that is called cannot become null between
			// the check and the call.
			AutoCompleteSearchRequestHandler_t lHandler = SearchRequest;
			if (lHandler != null)
			{
				lHandler(aArgs);
			}
		}

		protected void RaiseItemRequest(AutoCompleteItemRequestArgs_t aArgs)
		{
			AutoCompleteItemRequestHandler_t lHandler = ItemRequest;
			if (lHandler != null)
			{
				lHandler(aArgs);
			}
		}

		protected void RaiseTextChanged(Object aSender, EventArgs aArgs)
		{
			EventHandler lHandler = TextChanged;
			if (lHandler != null)
			{
				lHandler(aSender, aArgs);
			}
		}

		protected void RaiseSelectedIndexChanged(int aIndex)
		{
			AutoCompleteSelectedIndexHandler_t lHandler = SelectedIndexChanged;
			if (lHandler != null)
			{
				lHandler(aIndex);
			}
		}

		#endregion

		#region Properties
		public bool IsListVisible
		{
			get { return mList.Visible; }
		}

		public object SelectedItem
		{
			// Passes the list's SelectedIndex straight to Get, so read this only while a row is
			// selected.
			get { return mList.Get(mList.SelectedIndex); }
		}

		public int SelectedIndex
		{
			get { return mList.SelectedIndex; }
		}

		public int DelayTime
		{
			set { mTimer.Interval = value; }
		}

		public int SuggestionCount
		{
			get { return mSuggestionCount; }
			set { mSuggestionCount = value; }
		}
		#endregion

		//Private Methods

		void RequestItems()
		{
			// BeginUpdate holds back resizing until EndUpdate, so the popup is sized once for the
			// whole batch.
			mList.BeginUpdate();
			mList.Clear();
			// The popup's owner is the form that contains the text box, looked up again at every
			// search.
			mList.Owner = Module1.FindParentForm(mTextBox);
			AutoCompleteSearchRequestArgs_t lArgs = new AutoCompleteSearchRequestArgs_t(mTextBox.Text, mSuggestionCount);
			RaiseSearchRequest(lArgs);
			int lCount = 0;

			// Stops at the first empty MatchText or after mSuggestionCount items. With 200 allowed
			// and three matches, indices 0 to 3 are asked for, index 3 comes back empty, and three
			// items are shown. With no ItemRequest subscriber, nothing is added and the list is
			// hidden.
			while (lCount != mSuggestionCount)
			{
				AutoCompleteItemRequestArgs_t lEvents = new AutoCompleteItemRequestArgs_t(lCount);
				RaiseItemRequest(lEvents);
				if (string.IsNullOrEmpty(lEvents.MatchText))
				{
					break;
				}
				mList.Add(lEvents.MatchText);
				lCount = lCount + 1;
			}

			mList.EndUpdate();
			if (mList.Count() > 0)
			{
				mList.Show(mTextBox);
			}
			else
			{
				mList.Hide();
			}
		}

		/// <summary>
		/// Each change stops the timer and starts it again only if the box has text and focus, so a
		/// burst of keystrokes leads to one search. Empty text closes the list at once.
		/// </summary>
		void HandleTextBoxUpdate(Object aSender, EventArgs aArgs)
		{
			mList.ClearSelected();
			if (mTimer.Enabled)
			{
				mTimer.Enabled = false;
			}
			if (string.IsNullOrEmpty(mTextBox.Text))
			{
				CloseDropDown();
			}
			else if (mTextBox.Focused)
			{
				mTimer.Enabled = true;
			}
			EventArgs lEventAgs = EventArgs.Empty;
			RaiseTextChanged(this, lEventAgs);
		}//HandleTextBoxUpdate

		/// <summary>
		/// Only Return with a visible list and a selected row is acted on; the key is then marked
		/// handled.
		/// </summary>
		void HandleTextKeyUp(Object aSender, KeyEventArgs aArgs)
		{
			if (aArgs.KeyCode != Keys.Return)
			{
				return;
			}
			if (!mList.Visible || mTextBox == null || mList.SelectedIndex <= -1)
			{
				return;
			}
			aArgs.Handled = true;
			// Detach_t is given this object's TextChanged handler for the using block, so writing
			// the chosen text does not start another search.
			using (NativeInterop.Detach_t lDetach = new NativeInterop.Detach_t(mTextBox, "TextChanged", new EventHandler(HandleTextBoxUpdate)))
			{
				string lItem = SelectedItem as string;
				if (string.IsNullOrEmpty(lItem))
				{
					return;
				}
				mTextBox.Text = lItem;
				CloseDropDown();
			}//using mTextBox.TextChanged
		}//HandleTextKeyUp

		void HandleSelectedItemClicked(Object aSender, EventArgs aArgs)
		{
			if (mList.SelectedIndex != -1)
			{
				using (NativeInterop.Detach_t lDetach = new NativeInterop.Detach_t(mTextBox, "TextChanged", new EventHandler(HandleTextBoxUpdate)))
				{
					mTextBox.Text = mList.Get(mList.SelectedIndex).ToString();
					// Puts the caret at the end of the inserted text.
					mTextBox.SelectionStart = mTextBox.Text.Length;
					mTextBox.SelectionLength = 0;
				}//using mTextBox.TextChanged
			}
			// Runs even with no selection, so a click always closes the list.
			CloseDropDown();
		}//HandleSelectedItemClicked

		/// <summary>
		/// Index changes are passed on only while the list is shown.
		/// </summary>
		void HandleSelectedIndexChanged(Object aSender, EventArgs aArgs)
		{
			if (mList.Visible)
			{
				int lIndex = mList.SelectedIndex;
				RaiseSelectedIndexChanged(lIndex);
			}
		}//HandleSelectedIndexChanged

		private void HandleTimerTick(object sender, EventArgs e)
		{
			// Stopping first makes each timer start yield a single search.
			mTimer.Enabled = false;
			RequestItems();
		}
		/// <summary>
		/// Undoes Attach: the timer stops, the text box is let go and the list window closes.
		/// </summary>
		void ReleaseResources()
		{
			mTimer.Enabled = false;
			mTimer.Tick -= new EventHandler(HandleTimerTick);
			mTimer.Dispose();
			// Attach may not have run, so the text box and list can still be null here.
			if (mTextBox != null)
			{
				mTextBox.KeyUp -= new KeyEventHandler(HandleTextKeyUp);
				mTextBox.TextChanged -= new EventHandler(HandleTextBoxUpdate);
				mTextBox = null;
			}
			if (mList != null)
			{
				mList.Dispose();
				mList = null;
			}
		}

		#region IDisposable Members

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		TextBox mTextBox;

		/// <summary>
		/// Created in Attach; null before that and after Dispose.
		/// </summary>
		SuggestionList_t mList;

		Timer mTimer;

		int mSuggestionCount;

		int mSuggestionsToDisplay;
	}//AutoCompleteController_t
}
