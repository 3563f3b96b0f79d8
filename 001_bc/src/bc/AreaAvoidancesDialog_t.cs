/*
 * A dialog form for area avoidances. It holds a tool strip of create, pan and zoom buttons beside
 * an activity profile selection strip, a list view of avoidances, and delete, show-on-map and
 * close buttons, all laid out from resources. Its properties hand these controls out so other code
 * can attach behaviour. Beyond layout, the form itself sets the profile strip to show names.
 */
using NativeInterop;

namespace bc
{
    internal partial class AreaAvoidancesDialog_t : 
        BaseAppForm_t
    {
        /// <summary>
        /// If InitializeComponent or Initilize throws, the flag stays false and base.Dispose(true)
        /// releases the partly built form before the exception leaves the constructor.
        /// </summary>
        public AreaAvoidancesDialog_t( System.Windows.Forms.Form aOwner )
            : base( aOwner )
        {
            bool initialized = false;

            try
            {
                InitializeComponent();
                Initilize();
                initialized = true;
            }
            finally
            {
                if( !initialized )
                {
                    base.Dispose( true );
                }
            }
        }

        #region "Properties"

        /// <summary>
        /// Each property returns the control created in InitializeComponent, the same object on
        /// every call.
        /// </summary>
        public System.Windows.Forms.ToolStripButton Create
        {
            get
            {
                return mCreateButton;
            }
        }

        public System.Windows.Forms.ToolStripButton Pan
        {
            get
            {
                return mPanButton;
            }
        }

        public System.Windows.Forms.ToolStripButton Zoom
        {
            get
            {
                return mZoomButton;
            }
        }

        public System.Windows.Forms.ListView AvoidancesList
        {
            get
            {
                return mListView;
            }
        }

        public System.Windows.Forms.ColumnHeader AvoidanceColumn
        {
            get
            {
                return mAvoidances;
            }
        }

        public System.Windows.Forms.Button Delete
        {
            get
            {
                return mDeleteButton;
            }
        }

        public System.Windows.Forms.Button ShowOnMap
        {
            get
            {
                return mShowOnMapButton;
            }
        }

        public System.Windows.Forms.Button Close
        {
            get
            {
                return mCloseButton;
            }
        }

        #endregion

        #region "Constructor & Destructor"

        /// <summary>
        /// The profile strip names the profiles, as the avoidances of a profile are listed by it.
        /// </summary>
        private void Initilize()
        {
            mActivityProfilesToolStrip.NameVisibility( true );
        }
        
        /// <summary>
        /// Releases components before the base form, and the finally makes the base step run even
        /// if that throws. The finalizer path disposes only the base.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    if( components != null )
                    {
                        components.Dispose();
                    }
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

        #endregion

        #region InitializeComponent

        /// <summary>
        ///    This method initializes the form.  It is called within the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager( typeof( AreaAvoidancesDialog_t ) );
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mTools = new ClickThroughToolStrip_t();
            this.mCreateButton = new System.Windows.Forms.ToolStripButton();
            this.mPanButton = new System.Windows.Forms.ToolStripButton();
            this.mZoomButton = new System.Windows.Forms.ToolStripButton();
            this.mActivityProfilesToolStrip = new ActivityProfilesSelectionToolBar_t();
            this.mDeleteButton = new System.Windows.Forms.Button();
            this.mShowOnMapButton = new System.Windows.Forms.Button();
            this.mListView = new System.Windows.Forms.ListView();
            this.mAvoidances = new System.Windows.Forms.ColumnHeader();
            var theButtonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            var theTopPanel = new System.Windows.Forms.Panel();
            var theTopLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            var theTopButtonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            var theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            var theBottomButtonTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel.SuspendLayout();
            theButtonLayoutPanel.SuspendLayout();
            theTopPanel.SuspendLayout();
            theTopLayoutPanel.SuspendLayout();
            theTopButtonLayoutPanel.SuspendLayout();
            this.mTools.SuspendLayout();
            theBottomButtonTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTableLayoutPanel
            // 
            resources.ApplyResources( theTableLayoutPanel, "theTableLayoutPanel" );
            theTableLayoutPanel.Controls.Add( theButtonLayoutPanel, 0, 1 );
            theTableLayoutPanel.Controls.Add( theTopPanel, 0, 0 );
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            // 
            // theButtonLayoutPanel
            // 
            resources.ApplyResources( theButtonLayoutPanel, "theButtonLayoutPanel" );
            theButtonLayoutPanel.Controls.Add( this.mCloseButton, 1, 0 );
            theButtonLayoutPanel.Name = "theButtonLayoutPanel";
            // 
            // mCloseButton
            // 
            resources.ApplyResources( this.mCloseButton, "mCloseButton" );
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseVisualStyleBackColor = true;
            // 
            // theTopPanel
            // 
            resources.ApplyResources( theTopPanel, "theTopPanel" );
            theTopPanel.BackColor = System.Drawing.SystemColors.Window;
            theTopPanel.Controls.Add( theTopLayoutPanel );
            theTopPanel.Name = "theTopPanel";
            // 
            // theTopLayoutPanel
            // 
            resources.ApplyResources( theTopLayoutPanel, "theTopLayoutPanel" );
            theTopLayoutPanel.Controls.Add( theTopButtonLayoutPanel, 0, 0 );
            theTopLayoutPanel.Controls.Add( theBottomButtonTableLayout, 0, 2 );
            theTopLayoutPanel.Controls.Add( this.mListView, 0, 1 );
            theTopLayoutPanel.Name = "theTopLayoutPanel";
            // 
            // theTopButtonLayoutPanel
            // 
            resources.ApplyResources( theTopButtonLayoutPanel, "theTopButtonLayoutPanel" );
            theTopButtonLayoutPanel.Controls.Add( this.mTools, 0, 0 );
            theTopButtonLayoutPanel.Controls.Add( this.mActivityProfilesToolStrip, 1, 0 );
            theTopButtonLayoutPanel.Name = "theTopButtonLayoutPanel";
            // 
            // mTools
            // 
            this.mTools.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mTools.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.mCreateButton, this.mPanButton, this.mZoomButton } );
            this.mTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources( this.mTools, "mTools" );
            this.mTools.Name = "mTools";
            this.mTools.TabStop = true;
            // 
            // mCreateButton
            // 
            resources.ApplyResources( this.mCreateButton, "mCreateButton" );
            this.mCreateButton.Name = "mCreateButton";
            // 
            // mPanButton
            // 
            resources.ApplyResources( this.mPanButton, "mPanButton" );
            this.mPanButton.Margin = new System.Windows.Forms.Padding( 6, 1, 0, 2 );
            this.mPanButton.Name = "mPanButton";
            // 
            // mZoomButton
            // 
            resources.ApplyResources( this.mZoomButton, "mZoomButton" );
            this.mZoomButton.Margin = new System.Windows.Forms.Padding( 6, 1, 0, 2 );
            this.mZoomButton.Name = "mZoomButton";
            // 
            // mActivityProfilesToolStrip
            // 
            resources.ApplyResources( this.mActivityProfilesToolStrip, "mActivityProfilesToolStrip" );
            this.mActivityProfilesToolStrip.GripMargin = new System.Windows.Forms.Padding( 0 );
            this.mActivityProfilesToolStrip.Name = "mActivityProfilesToolStrip";
            this.mActivityProfilesToolStrip.TabStop = true;
            // 
            // theBottomButtonTableLayout
            // 
            resources.ApplyResources( theBottomButtonTableLayout, "theBottomButtonTableLayout" );
            theBottomButtonTableLayout.Controls.Add( this.mDeleteButton, 0, 0 );
            theBottomButtonTableLayout.Controls.Add( this.mShowOnMapButton, 1, 0 );
            theBottomButtonTableLayout.Name = "theBottomButtonTableLayout";
            // 
            // mDeleteButton
            // 
            resources.ApplyResources( this.mDeleteButton, "mDeleteButton" );
            this.mDeleteButton.Name = "mDeleteButton";
            this.mDeleteButton.UseVisualStyleBackColor = true;
            // 
            // mShowOnMapButton
            // 
            resources.ApplyResources( this.mShowOnMapButton, "mShowOnMapButton" );
            this.mShowOnMapButton.Name = "mShowOnMapButton";
            this.mShowOnMapButton.UseVisualStyleBackColor = true;
            // 
            // mListView
            // 
            this.mListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] { this.mAvoidances } );
            resources.ApplyResources( this.mListView, "mListView" );
            this.mListView.FullRowSelect = true;
            this.mListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mListView.LabelEdit = true;
            this.mListView.Name = "mListView";
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            // 
            // mAvoidances
            // 
            resources.ApplyResources( this.mAvoidances, "mAvoidances" );
            // 
            // AreaAvoidancesDialog_t
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( theTableLayoutPanel );
            this.MaximizeBox = false;
            this.Name = "AreaAvoidancesDialog_t";
            theTableLayoutPanel.ResumeLayout( false );
            theTableLayoutPanel.PerformLayout();
            theButtonLayoutPanel.ResumeLayout( false );
            theButtonLayoutPanel.PerformLayout();
            theTopPanel.ResumeLayout( false );
            theTopLayoutPanel.ResumeLayout( false );
            theTopLayoutPanel.PerformLayout();
            theTopButtonLayoutPanel.ResumeLayout( false );
            theTopButtonLayoutPanel.PerformLayout();
            this.mTools.ResumeLayout( false );
            this.mTools.PerformLayout();
            theBottomButtonTableLayout.ResumeLayout( false );
            theBottomButtonTableLayout.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        #region Member Fields
        private System.ComponentModel.Container components;
        private ClickThroughToolStrip_t mTools;
        private System.Windows.Forms.ToolStripButton mCreateButton;
        private System.Windows.Forms.ToolStripButton mPanButton;
        private System.Windows.Forms.ToolStripButton mZoomButton;
        /// <summary>
        /// The selection strip: a profile picked here becomes the application's current profile.
        /// </summary>
        private ActivityProfilesSelectionToolBar_t mActivityProfilesToolStrip;
        private System.Windows.Forms.ListView mListView;
        private System.Windows.Forms.ColumnHeader mAvoidances;
        private System.Windows.Forms.Button mDeleteButton;
        private System.Windows.Forms.Button mShowOnMapButton;
        /// <summary>
        /// Its DialogResult is Cancel, so when the form is shown modally, a click closes the dialog
        /// with that result.
        /// </summary>
        private System.Windows.Forms.Button mCloseButton;
        #endregion
    }
}
