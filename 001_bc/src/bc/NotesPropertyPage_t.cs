/*
 * A property page that edits the notes text and the attached link list of a waypoint, track or
 * route. Each Bind overload clears the previous binding and then binds the text box and the links
 * list to the tag. It registers the text box with the delayed binding, then shows or enables the
 * controls according to whether the user-data editor allows changes. ClearControl undoes the
 * registration and bindings and empties both controls. The Open button's visibility follows
 * whether the list has items, and its enabled state follows the current selection.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal partial class NotesPropertyPage_t : NativeInterop.ClearableTabPage_t
    {
        private System.Windows.Forms.TableLayoutPanel mOuterLayout;
        private System.Windows.Forms.TextBox mTextBox;
        private FilesListView_t mUserData;
        private System.Windows.Forms.Button mFileLinkButton;
        private System.Windows.Forms.Button mWebLinkButton;
        private System.Windows.Forms.Button mOpenButton;

        public NotesPropertyPage_t()
        {
            try
            {
                // The list events are hooked only after InitializeComponent has created mUserData;
                // any failure disposes the page and rethrows.
                this.InitializeComponent();

                mUserData.ItemSelectionChanged
                    += new ListViewItemSelectionChangedEventHandler( HandleFileListSelectionChanged );
                mUserData.ListChanged += new EventHandler( HandleLinkListChanged );
                mUserData.FileLinkAdded += new EventHandler( HandleLinkListFileLinkAdded );
            }
            catch
            {
                this.Dispose( true );
                throw;
            }
        }

        public void Bind( WaypointTag_t aWaypoint )
        {
            // Unregisters the text box from the delayed binding and empties both controls before
            // the new tag is bound, so nothing from the previous tag stays attached.
            this.ClearControl();

            mTextBox.DataBindings.Clear();
            mUserData.DataBindings.Clear();

            // The text is written back to the tag only on validation, while link-list changes are
            // written as soon as the property changes.
            mTextBox.DataBindings.Add( "Text", aWaypoint, "Description", false,
                DataSourceUpdateMode.OnValidation );

            // A geotagged-photo waypoint gets no links binding, and its list and link buttons are
            // hidden below.
            if( !aWaypoint.IsGeotaggedPhoto )
            {
                mUserData.DataBindings.Add( "List", aWaypoint, "Links", false,
                    DataSourceUpdateMode.OnPropertyChanged );
            }

            // Registering comes after the bindings exist, and ClearControl unregisters the text
            // box on the next bind.
            Module1.GetDelayedBinding().Register( mTextBox );

            mOuterLayout.SuspendLayout();

            // Editing permission is read once per bind and drives the text box, the list's
            // read-only state and the two add buttons.
            Boolean canEditData = Module1.GetUserDataEditor().CanModifyData();

            { mTextBox.Enabled = canEditData; }

            if( !aWaypoint.IsGeotaggedPhoto )
            {
                mUserData.Visible = true;
                { mUserData.ReadOnly = !canEditData; }

                { mFileLinkButton.Visible = true; }
                { mFileLinkButton.Enabled = canEditData; }

                { mWebLinkButton.Visible = true; }
                { mWebLinkButton.Enabled = canEditData; }

                { mOpenButton.Enabled = false; }
                { mOpenButton.Visible = (aWaypoint.Links.Count == 0) ? false : true; }
            }
            else
            {
                mUserData.Visible = false;

                mFileLinkButton.Visible = false;
                mWebLinkButton.Visible = false;

                mOpenButton.Visible = false;
            }

            mOuterLayout.ResumeLayout();
        }

        public void Bind( TrackTag_t aTrack )
        {
            this.ClearControl();

            mTextBox.DataBindings.Clear();
            mUserData.DataBindings.Clear();

            mTextBox.DataBindings.Add( "Text", aTrack, "Notes", false,
                DataSourceUpdateMode.OnValidation );

            mUserData.DataBindings.Add( "List", aTrack, "Links", false,
                DataSourceUpdateMode.OnPropertyChanged );

            Module1.GetDelayedBinding().Register( mTextBox );

            mOuterLayout.SuspendLayout();

            Boolean canEditData = Module1.GetUserDataEditor().CanModifyData();

            { mTextBox.Enabled = canEditData; }

            mUserData.ReadOnly = !canEditData;
            { mFileLinkButton.Enabled = canEditData; }
            { mWebLinkButton.Enabled = canEditData; }

            { mOpenButton.Enabled = false; }
            { mOpenButton.Visible = ( aTrack.Links.Count == 0 ) ? false : true; }
            mUserData.Visible = true;
            { mFileLinkButton.Visible = true; }
            { mWebLinkButton.Visible = true; }

            mOuterLayout.ResumeLayout();
        }

        public void Bind( RouteTag_t aRoute )
        {
            this.ClearControl();

            mTextBox.DataBindings.Clear();
            mUserData.DataBindings.Clear();

            mTextBox.DataBindings.Add( "Text", aRoute, "Notes", false,
                DataSourceUpdateMode.OnValidation );

            mUserData.DataBindings.Add( "List", aRoute, "Links", false,
                DataSourceUpdateMode.OnPropertyChanged );

            Module1.GetDelayedBinding().Register( mTextBox );

            mOuterLayout.SuspendLayout();

            Boolean canEditData = Module1.GetUserDataEditor().CanModifyData();

            { mTextBox.Enabled = canEditData; }

            mUserData.ReadOnly = !canEditData;
            { mFileLinkButton.Enabled = canEditData; }
            { mWebLinkButton.Enabled = canEditData; }

            { mOpenButton.Enabled = false; }
            { mOpenButton.Visible = ( aRoute.Links.Count == 0 ) ? false : true; }
            mUserData.Visible = true;
            { mFileLinkButton.Visible = true; }
            { mWebLinkButton.Visible = true; }

            mOuterLayout.ResumeLayout();
        }

        /// <summary>
        /// Unregistering first means the delayed binding no longer refers to the text box when its
        /// binding is removed.
        /// </summary>
        public override void ClearControl()
        {
            Module1.GetDelayedBinding().Unregister( mTextBox );

            mTextBox.DataBindings.Clear();
            mUserData.DataBindings.Clear();

            mTextBox.Text = String.Empty;
            mUserData.Clear();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                }
                finally
                {
                    base.Dispose( disposing );
                }
            }
            else
            {
                base.Dispose( disposing );
            }
        }

        /// <summary>
        /// Three rows: the text box and the list each take half the height and span all three
        /// columns, and the three buttons share the auto-sized bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources 
                = new System.ComponentModel.ComponentResourceManager( typeof( NotesPropertyPage_t ) );

            mOuterLayout = new TableLayoutPanel();
            mTextBox = new TextBox();
            mUserData = new FilesListView_t();
            mFileLinkButton = new Button();
            mWebLinkButton = new Button();
            mOpenButton = new Button();

            mOuterLayout.SuspendLayout();

            this.SuspendLayout();

            resources.ApplyResources( mOuterLayout, "mOuterLayout" );
            mOuterLayout.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
            mOuterLayout.RowStyles.Add( new RowStyle( SizeType.Percent, 50F ) );
            mOuterLayout.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
            mOuterLayout.Controls.Add( this.mTextBox, 0, 0 );
            mOuterLayout.Controls.Add( this.mUserData, 0, 1 );
            mOuterLayout.Controls.Add( this.mFileLinkButton, 0, 2 );
            mOuterLayout.Controls.Add( this.mWebLinkButton, 1, 2 );
            mOuterLayout.Controls.Add( this.mOpenButton, 2, 2 );
            mOuterLayout.Name = "mOuterLayout";

            mTextBox.AcceptsReturn = true;
            mTextBox.AcceptsTab = true;

            mOuterLayout.SetColumnSpan( mTextBox, 3 );
            resources.ApplyResources( mTextBox, "mTextBox" );
            mTextBox.MinimumSize = new System.Drawing.Size( 0, 30 );
            mTextBox.Name = "mTextBox";

            mOuterLayout.SetColumnSpan( mUserData, 3 );
            resources.ApplyResources( mUserData, "mUserData" );
            mUserData.MinimumSize = new System.Drawing.Size( 0, 110 );
            mUserData.MultiSelect = false;
            mUserData.Name = "mUserData";
            mUserData.UseCompatibleStateImageBehavior = false;

            resources.ApplyResources( mFileLinkButton, "mFileLinkButton" );
            mFileLinkButton.Name = "mFileLinkButton";
            mFileLinkButton.UseVisualStyleBackColor = true;
            mFileLinkButton.Click += new EventHandler( HandleAddFileLinkClicked );

            resources.ApplyResources( mWebLinkButton, "mWebLinkButton" );
            mWebLinkButton.Name = "mWebLinkButton";
            mWebLinkButton.UseVisualStyleBackColor = true;
            mWebLinkButton.Click += new EventHandler( HandleAddWebLinkClicked );

            resources.ApplyResources( this.mOpenButton, "mOpenButton" );
            mOpenButton.Name = "mOpenButton";
            mOpenButton.UseVisualStyleBackColor = true;
            mOpenButton.Click += new EventHandler( HandleOpenLinkClicked );

            resources.ApplyResources( this, "$this" );
            this.Controls.Add( mOuterLayout );
            this.MinimumSize = new System.Drawing.Size( 310, 220 );
            this.Name = "NotesPropertyPage_t";

            mOuterLayout.ResumeLayout( false );
            mOuterLayout.PerformLayout();

            this.ResumeLayout( false );
        }

        private void HandleAddFileLinkClicked( Object aSender, EventArgs aArgs )
        {
            mUserData.AddNewFile();
        }

        private void HandleAddWebLinkClicked( Object aSender, EventArgs aArgs )
        {
            mUserData.AddNewWebLink();
        }

        private void HandleOpenLinkClicked( Object aSender, EventArgs aArgs )
        {
            mUserData.OpenLink();
        }

        /// <summary>
        /// Open is enabled exactly while some list item is selected.
        /// </summary>
        private void HandleFileListSelectionChanged( Object aSender, ListViewItemSelectionChangedEventArgs aArgs )
        {
            Boolean hasItems = ( mUserData.SelectedIndices.Count == 0 ) ? false : true;
            { mOpenButton.Enabled = hasItems; }
        }

        /// <summary>
        /// A list bound to a waypoint tells of an added file only through this event: the list
        /// has changed all the same, and the waypoint takes it.
        /// </summary>
        private void HandleLinkListFileLinkAdded( Object aSender, EventArgs aArgs )
        {
            // Pushes the list's current value into the bound tag's Links property before the Open
            // button's visibility is refreshed.
            mUserData.DataBindings[ "List" ].WriteValue();
            HandleLinkListChanged( aSender, aArgs );
        }

        /// <summary>
        /// Open is shown only while the list holds at least one item.
        /// </summary>
        private void HandleLinkListChanged( Object aSender, EventArgs aArgs )
        {
            Boolean hasItems = ( mUserData.Items.Count == 0 ) ? false : true;
            { mOpenButton.Visible = hasItems; }
        }
    }
}
