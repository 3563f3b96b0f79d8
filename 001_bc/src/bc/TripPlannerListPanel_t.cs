/*
 * A WinForms panel that shows a header with an editable trip name, an add button and a View menu,
 * a content area holding an itinerary list, and a footer with an exit button. It mostly relays:
 * the inner list's selection events, the menu and exit clicks, and the editing shortcuts caught in
 * ProcessCmdKey are all raised again as this panel's own events. The trip name label is bound
 * two-way to the controller's Name, and text going back to the controller is trimmed. The
 * constructor must call InitializeComponent first, since the row styles, the list and the binding
 * all use controls it creates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace bc
{
    internal class TripPlannerListPanel_t : UserControl
    {
        /// <summary>
        /// The itinerary list built in the constructor and placed alone in mContentPanel;
        /// ControlList, AddListItem and Reset all reach it through this field.
        /// </summary>
        TripPlannerItineraryList_t mTable;
        private System.Windows.Forms.TableLayoutPanel mMainPanel;
        private System.Windows.Forms.TableLayoutPanel mFooterPanel;
        private System.Windows.Forms.Button mExitButton;
        private System.Windows.Forms.TableLayoutPanel mHeaderLayout;
        private System.Windows.Forms.Panel mTitleLogoImagePanel;
        private System.Windows.Forms.Panel mTitleImagePanel;
        private System.Windows.Forms.TableLayoutPanel mTitleTableLayoutPanel;
        private bc.EditableLabel_t mTripNameLabel;
        private System.Windows.Forms.Button mAddDestinationButton;
        private System.Windows.Forms.MenuStrip mHeaderMenu;
        private System.Windows.Forms.ToolStripMenuItem mViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mHubViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mFlatViewToolStripMenuItem;
        private System.Windows.Forms.Panel mContentPanel;
        private System.ComponentModel.Container components;

        public delegate void ItineraryListSelectionChangedHandler_t(bool isSelected);
        public event ItineraryListSelectionChangedHandler_t ItineraryListSelectionChanged;
        protected void raise_ItineraryListSelectionChanged(bool value0)
        {
            // Copying the event to a local before the null test means a listener that unsubscribes
            // in between cannot leave a null delegate to be invoked; every raise method below does
            // the same.
            ItineraryListSelectionChangedHandler_t handler = ItineraryListSelectionChanged;
            if (handler != null)
            {
                handler(value0);
            }
        }


        /// <summary>
        /// Relayed from the inner list's event of the same name, with no arguments.
        /// </summary>
        public delegate void BeforeItineraryListSelectionChangedHandler_t();
        public event BeforeItineraryListSelectionChangedHandler_t BeforeItineraryListSelectionChanged;
        protected void raise_BeforeItineraryListSelectionChanged()
        {
            BeforeItineraryListSelectionChangedHandler_t handler = BeforeItineraryListSelectionChanged;
            if (handler != null)
            {
                handler();
            }
        }


        /// <summary>
        /// Raised with true by the Hub view menu item and false by the Flat view item, on every
        /// click, even when that view is already shown.
        /// </summary>
        public delegate void HubViewChangedHandler_t(bool aHubView);
        public event HubViewChangedHandler_t HubViewChanged;
        protected void raise_HubViewChanged(bool value0)
        {
            HubViewChangedHandler_t handler = HubViewChanged;
            if (handler != null)
            {
                handler(value0);
            }
        }



        /// <summary>
        /// Raised with this panel as sender rather than the exit button, so listeners never see the
        /// inner button.
        /// </summary>
        public event EventHandler ExitButtonClicked;
        protected void raise_ExitButtonClicked(object value0, EventArgs value1) 
        {
            EventHandler handler = ExitButtonClicked;
            if (handler != null) 
            { 
                handler(value0, value1); 
            }
        }

        /// <summary>
        /// This and the shortcut events below are raised only from ProcessCmdKey, always with
        /// EventArgs.Empty.
        /// </summary>
        public event EventHandler CopyKeyPressed;
        protected void raise_CopyKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = CopyKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler CutKeyPressed;
        protected void raise_CutKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = CutKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler PasteKeyPressed;
        protected void raise_PasteKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = PasteKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler CancelCutKeyPressed;
        protected void raise_CancelCutKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = CancelCutKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler UndoKeyPressed;
        protected void raise_UndoKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = UndoKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler RedoKeyPressed;
        protected void raise_RedoKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = RedoKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler DeleteKeyPressed;
        protected void raise_DeleteKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = DeleteKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public event EventHandler RenameKeyPressed;
        protected void raise_RenameKeyPressed(object value0, EventArgs value1)
        {
            EventHandler handler = RenameKeyPressed;
            if (handler != null)
            {
                handler(value0, value1);
            }
        }

        public TripPlannerListPanel_t(TripPlannerItineraryController_t aController)
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Mono takes no row styles from the .resx: the list's row takes the height the header
            // and the footer leave.
            for (int row = 0; row < 3; row++)
            {
                // Rows 0 and 2 are AutoSize, so the 100F given with them is ignored; only row 1
                // uses it, as Percent, and takes all the space left over.
                mMainPanel.RowStyles.Add(new RowStyle(row == 1 ? SizeType.Percent : SizeType.AutoSize, 100F));
            }

            mTable = new TripPlannerItineraryList_t();

            mContentPanel.Controls.Add(mTable);
            // Docked to the top with GrowAndShrink auto-sizing, the list's height follows its rows
            // instead of stretching to fill the content panel.
            mTable.Dock = DockStyle.Top;
            mTable.AutoSize = true;
            mTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mTable.ItineraryListSelectionChanged += new TripPlannerItineraryList_t.ItineraryListSelectionChangedHandler_t(HandleItineraryListSelectionChanged);

            mTable.BeforeItineraryListSelectionChanged += new TripPlannerItineraryList_t.BeforeItineraryListSelectionChangedHandler_t(HandleBeforeItineraryListSelectionChanged);

            // With OnPropertyChanged the controller's Name is written each time the label's Text
            // changes, not only when the label is validated.
            Binding trip_name_binding = new Binding("Text", aController, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            // Parse runs on the way from the label back to the controller, so only stored names
            // are trimmed, not what the label shows.
            trip_name_binding.Parse += new ConvertEventHandler(this.HandleParseTripName);
            mTripNameLabel.DataBindings.Add(trip_name_binding);

        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure base.Dispose still runs if _dispose throws.
            try
            {
                _dispose(disposing);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private void _dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposed only on an explicit Dispose call, not from a finalizer, and skipped
                // when no container was ever set.
                System.ComponentModel.Container forDisposal = this.components;
                if (forDisposal != null)
                {
                    forDisposal.Dispose();
                }
            }
            return;
        }
        #endregion //IDisposable


        #region INTERFACE

        /// <summary>
        /// Exposes the inner list under its base type ControlListTable_t, so callers use only that
        /// type's members.
        /// </summary>
        public ControlListTable_t ControlList
        {
            get { return mTable; }
        }

        public Button AddHubButton
        {
            get { return mAddDestinationButton; }
        }

        public Panel ContentPanel
        {
            get { return mContentPanel; }
        }

        public string TripName
        {
            // Reads the label, which the binding keeps in step with the controller's Name.
            get { return mTripNameLabel.Text; }
        }

        /// <summary>
        /// Puts the trip name into edit mode, as a click on it would.
        /// </summary>
        public void StartRename()
        {
            mTripNameLabel.PerformClick();
        }

        public void AddListItem(ControlListIntf aControlItem)
        {
            // Forwards to the inner list; the item is shown wherever the list places it.
            mTable.AddListItem(aControlItem);
        }

        public void Reset()
        {
            // Clears only the list's children; the header, the bound trip name and the event
            // wiring stay as they are.
            mTable.ClearAllChildren();
        }

        #endregion //INTERFACE

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerListPanel_t));
            this.mMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTitleLogoImagePanel = new System.Windows.Forms.Panel();
            this.mTitleImagePanel = new System.Windows.Forms.Panel();
            this.mTitleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mTripNameLabel = new bc.EditableLabel_t();
            this.mAddDestinationButton = new System.Windows.Forms.Button();
            this.mHeaderMenu = new System.Windows.Forms.MenuStrip();
            this.mViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mHubViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mFlatViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mContentPanel = new System.Windows.Forms.Panel();
            this.mFooterPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mExitButton = new System.Windows.Forms.Button();
            this.mMainPanel.SuspendLayout();
            this.mHeaderLayout.SuspendLayout();
            this.mTitleImagePanel.SuspendLayout();
            this.mTitleTableLayoutPanel.SuspendLayout();
            this.mHeaderMenu.SuspendLayout();
            this.mFooterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMainPanel
            // 
            this.mMainPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mMainPanel, "mMainPanel");
            this.mMainPanel.Controls.Add(this.mHeaderLayout, 0, 0);
            this.mMainPanel.Controls.Add(this.mContentPanel, 0, 1);
            this.mMainPanel.Controls.Add(this.mFooterPanel, 0, 2);
            this.mMainPanel.Name = "mMainPanel";
            // 
            // mHeaderLayout
            // 
            resources.ApplyResources(this.mHeaderLayout, "mHeaderLayout");
            this.mHeaderLayout.BackColor = System.Drawing.Color.Transparent;
            this.mHeaderLayout.Controls.Add(this.mTitleLogoImagePanel, 0, 0);
            this.mHeaderLayout.Controls.Add(this.mTitleImagePanel, 1, 0);
            this.mHeaderLayout.Name = "mHeaderLayout";
            // 
            // mTitleLogoImagePanel
            // 
            resources.ApplyResources(this.mTitleLogoImagePanel, "mTitleLogoImagePanel");
            this.mTitleLogoImagePanel.Name = "mTitleLogoImagePanel";
            // 
            // mTitleImagePanel
            // 
            resources.ApplyResources(this.mTitleImagePanel, "mTitleImagePanel");
            this.mTitleImagePanel.Controls.Add(this.mTitleTableLayoutPanel);
            this.mTitleImagePanel.Name = "mTitleImagePanel";
            // 
            // mTitleTableLayoutPanel
            // 
            resources.ApplyResources(this.mTitleTableLayoutPanel, "mTitleTableLayoutPanel");
            this.mTitleTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.mTitleTableLayoutPanel.Controls.Add(this.mTripNameLabel, 0, 0);
            this.mTitleTableLayoutPanel.Controls.Add(this.mAddDestinationButton, 1, 0);
            this.mTitleTableLayoutPanel.Controls.Add(this.mHeaderMenu, 2, 0);
            this.mTitleTableLayoutPanel.Name = "mTitleTableLayoutPanel";
            // 
            // mTripNameLabel
            // 
            resources.ApplyResources(this.mTripNameLabel, "mTripNameLabel");
            this.mTripNameLabel.AutoEllipsis = true;
            this.mTripNameLabel.ForeColor = System.Drawing.SystemColors.Window;
            this.mTripNameLabel.Name = "mTripNameLabel";
            // 
            // mAddDestinationButton
            // 
            resources.ApplyResources(this.mAddDestinationButton, "mAddDestinationButton");
            this.mAddDestinationButton.Name = "mAddDestinationButton";
            this.mAddDestinationButton.UseVisualStyleBackColor = true;
            // 
            // mHeaderMenu
            // 
            resources.ApplyResources(this.mHeaderMenu, "mHeaderMenu");
            this.mHeaderMenu.BackColor = System.Drawing.Color.Transparent;
            this.mHeaderMenu.GripMargin = new System.Windows.Forms.Padding(0);
            this.mHeaderMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mViewToolStripMenuItem});
            this.mHeaderMenu.Name = "mHeaderMenu";
            // 
            // mViewToolStripMenuItem
            // 
            this.mViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHubViewToolStripMenuItem,
            this.mFlatViewToolStripMenuItem});
            resources.ApplyResources(this.mViewToolStripMenuItem, "mViewToolStripMenuItem");
            this.mViewToolStripMenuItem.Name = "mViewToolStripMenuItem";
            this.mViewToolStripMenuItem.Padding = new System.Windows.Forms.Padding(0);
            // 
            // mHubViewToolStripMenuItem
            // 
            resources.ApplyResources(this.mHubViewToolStripMenuItem, "mHubViewToolStripMenuItem");
            this.mHubViewToolStripMenuItem.Name = "mHubViewToolStripMenuItem";
            this.mHubViewToolStripMenuItem.Click += new System.EventHandler(this.HandleHubViewClicked);
            // 
            // mFlatViewToolStripMenuItem
            // 
            resources.ApplyResources(this.mFlatViewToolStripMenuItem, "mFlatViewToolStripMenuItem");
            this.mFlatViewToolStripMenuItem.Name = "mFlatViewToolStripMenuItem";
            this.mFlatViewToolStripMenuItem.Click += new System.EventHandler(this.HandleFlatViewClicked);
            // 
            // mContentPanel
            // 
            resources.ApplyResources(this.mContentPanel, "mContentPanel");
            this.mContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.mContentPanel.Name = "mContentPanel";
            // 
            // mFooterPanel
            // 
            resources.ApplyResources(this.mFooterPanel, "mFooterPanel");
            this.mFooterPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mFooterPanel.Controls.Add(this.mExitButton, 0, 0);
            this.mFooterPanel.Name = "mFooterPanel";
            // 
            // mExitButton
            // 
            resources.ApplyResources(this.mExitButton, "mExitButton");
            this.mExitButton.MinimumSize = new System.Drawing.Size(75, 27);
            this.mExitButton.Name = "mExitButton";
            this.mExitButton.UseVisualStyleBackColor = true;
            this.mExitButton.Click += new System.EventHandler(this.HandleExitButtonClicked);
            // 
            // TripPlannerListPanel_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.mMainPanel);
            this.MinimumSize = new System.Drawing.Size(330, 0);
            this.Name = "TripPlannerListPanel_t";
            this.mMainPanel.ResumeLayout(false);
            this.mMainPanel.PerformLayout();
            this.mHeaderLayout.ResumeLayout(false);
            this.mTitleImagePanel.ResumeLayout(false);
            this.mTitleImagePanel.PerformLayout();
            this.mTitleTableLayoutPanel.ResumeLayout(false);
            this.mTitleTableLayoutPanel.PerformLayout();
            this.mHeaderMenu.ResumeLayout(false);
            this.mHeaderMenu.PerformLayout();
            this.mFooterPanel.ResumeLayout(false);
            this.mFooterPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void HandleParseTripName(object aSender, ConvertEventArgs aArgs)
        {
            // The as cast yields null for any non-string value, so a null or non-string value and
            // a non-string target type are both left untouched.
            string trip_name = aArgs.Value as string;
            bool invalid_name = (aArgs.DesiredType != typeof(string)) || (trip_name == null);
            if (!invalid_name)
            {
                // Only leading and trailing whitespace go: "  Rome trip  " becomes "Rome trip",
                // and a name of only spaces becomes an empty string.
                aArgs.Value = trip_name.Trim();
            }
        }

        private void HandleExitButtonClicked(object __unnamed000, EventArgs aArgs)
        {
            // The button is replaced by this panel as sender, and the original event args are
            // passed through.
            raise_ExitButtonClicked(this, aArgs);
        }

        private void HandleHubViewClicked(object aSender, EventArgs aArgs)
        {
            raise_HubViewChanged(true);
        }

        private void HandleFlatViewClicked(object aSender, EventArgs aArgs)
        {
            raise_HubViewChanged(false);
        }

        private void HandleItineraryListSelectionChanged(bool isSelected)
        {
            // Passes on the list's flag unchanged.
            raise_ItineraryListSelectionChanged(isSelected);
        }

        private void HandleBeforeItineraryListSelectionChanged()
        {
            // Relayed straight away, so the panel's listeners run while the list's own handler for
            // this event is still on the stack.
            raise_BeforeItineraryListSelectionChanged();
        }

        /// <summary>
        /// Handles the editing shortcuts here so they reach the panel's listeners before any child
        /// control, including the focused list, sees them. Each match returns true, which consumes
        /// the key; a text box typed in (a name being edited, a day's search) keeps its keys, so
        /// Delete there deletes text, not the item picked. Matching uses exact equality, so
        /// Ctrl+Shift+C or Shift+Delete fall through to the base handler unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message aMessage, Keys aKeyData)
        {
            // Control.FromHandle finds the control that owns the message's window; when it finds
            // none, or one that is not a text box, the shortcuts below apply.
            if (Control.FromHandle(aMessage.HWnd) is TextBoxBase)
            {
                return base.ProcessCmdKey(ref aMessage, aKeyData);
            }

            if (aKeyData == Keys.Escape)
            {
                // Escape is tied to cancelling a cut, not to closing anything, and it is consumed
                // here, so no other control sees it as a cancel key.
                raise_CancelCutKeyPressed(this, EventArgs.Empty);
                return true;
            }

            // Keys.Control | Keys.C holds the modifier and the key code in one value, so a single
            // equality test rules out any extra modifier.
            if (aKeyData == (Keys.Control | Keys.C))
            {
                raise_CopyKeyPressed(this, EventArgs.Empty);
                return true;
            }

            if (aKeyData == (Keys.Control | Keys.X))
            {
                raise_CutKeyPressed(this, EventArgs.Empty);
                return true;
            }

            if (aKeyData == (Keys.Control | Keys.V))
            {
                raise_PasteKeyPressed(this, EventArgs.Empty);
                return true;
            }

            if (aKeyData == (Keys.Control | Keys.Z))
            {
                raise_UndoKeyPressed(this, EventArgs.Empty);
                return true;
            }

            if (aKeyData == (Keys.Control | Keys.Y))
            {
                raise_RedoKeyPressed(this, EventArgs.Empty);
                return true;
            }

            // A bare Delete key only; it reaches the listeners only when no text box has the
            // message, per the check above.
            if (aKeyData == Keys.Delete)
            {
                raise_DeleteKeyPressed(this, EventArgs.Empty);
                return true;
            }

            // F2 raises a rename request and does not call StartRename itself, so the listener
            // decides what gets renamed.
            if (aKeyData == Keys.F2)
            {
                raise_RenameKeyPressed(this, EventArgs.Empty);
                return true;
            }

            // All other keys, including menu and dialog keys, go to the base handler, which can
            // still pass them to parent controls.
            return base.ProcessCmdKey(ref aMessage, aKeyData);
        }
    }

}
