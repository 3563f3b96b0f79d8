/*
 * Runs a dialog where the user picks a start and an end waypoint for a route, then presses Go to
 * create the route. A waypoint can be dragged onto one of two panels, or found through a search
 * box attached to the shared quick-search controller. Each end is held in a SourceInfo_t, and
 * whether its waypoint id handle returns non-null is the one test used for "this end is set": the
 * drag-over handlers, SetGoButtonEnabled and HandleGoButtonClick all read it. The clear buttons
 * and Escape reset one end or one search box, detaching the box from the controller before
 * emptying its text. On close the check box may be written to user settings, and disposal detaches
 * both search boxes before the base form is torn down.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.ComponentModel ;
using bc ;

using static Module1 ;


namespace bc
   {
   internal unsafe partial class RouteDialog_t : BaseAppForm_t
      {
      /// <summary>
      /// Handles Escape only while one of the two search boxes has focus; every other key, and
      /// Escape anywhere else, goes to the base form. The steps for each box match
      /// HandleClearSearchStartTextClicked and HandleClearSearchEndTextClicked, so a change to one
      /// path should also be made in the other.
      /// </summary>
      protected override void OnKeyDown ( KeyEventArgs aArgs )
         {
         if ( aArgs . KeyCode == Keys . Escape )
            {

            // Eat the escape, and return focus to the flag box, so the user can't change the text any more.
            if ( mSearchStartTextBox . Focused || mSearchEndTextBox . Focused )
               {
               if ( mSearchStartTextBox . Focused )
                  {
                  // The box is detached before SearchCompleted and before its text is emptied, so
                  // the controller is no longer bound to the box when its text changes.
                  GetQuickSearchController() . DetachControl ( mSearchStartTextBox ) ;
                  GetQuickSearchController() . SearchCompleted () ;
                  mStartFlagBox . Focus () ;
                  mSearchStartTextBox . Text  =  string . Empty ;
                  // Setting both flags stops the Escape here, so it is not passed on to the text
                  // box or to the base form's key handling.
                  aArgs . Handled = true ;
                  aArgs . SuppressKeyPress = true ;
                  }
               else if ( mSearchEndTextBox . Focused )
                  {
                  GetQuickSearchController() . DetachControl ( mSearchEndTextBox ) ;
                  GetQuickSearchController() . SearchCompleted () ;
                  mEndFlagBox . Focus () ;
                  mSearchEndTextBox . Text  =  string . Empty ;
                  aArgs . Handled = true ;
                  aArgs . SuppressKeyPress = true ;
                  }
               }
            else
               base . OnKeyDown ( aArgs ) ;
            }
         else
            base . OnKeyDown ( aArgs ) ;
         }

      # region From Dialog_t

      /// <summary>
      /// Writes the inverse of the check box to ShowRouteCreationDialog, and only when
      /// mUseUserSettings is set: a ticked box stores false and an unticked box stores true. The
      /// base call comes last, so the setting is already written when the FormClosed event reaches
      /// other listeners.
      /// </summary>
      protected override void OnFormClosed ( FormClosedEventArgs e )
         {
         if ( mUseUserSettings )
            GetUserSettings() . ApplicationOptions . ShowRouteCreationDialog = ! mNoShowCheckBox . Checked ;
         base . OnFormClosed ( e ) ;
         }

      # endregion

      /// <summary>
      /// A drag over the start panel updates the drop effect only while no start waypoint is
      /// chosen. Once the start id handle returns non-null, UpdateDragEffect is no longer called
      /// for this panel.
      /// </summary>
      private void HandleStartPanelDragOver ( object aSender , DragEventArgs aArgs )
         {
         if ( mStartWaypointInfo . mWaypointId . Get ()  ==  null )
            UpdateDragEffect ( aArgs ) ;
         }

      /// <summary>
      /// Counterpart of HandleStartPanelDragOver for the end panel, keyed on mEndWaypointInfo
      /// instead.
      /// </summary>
      private void HandleEndPanelDragOver ( object aSender , DragEventArgs aArgs )
         {
         if ( mEndWaypointInfo . mWaypointId . Get () == null )
            UpdateDragEffect ( aArgs ) ;
         }

      /// <summary>
      /// Wired to the form's own MouseMove, so aSender is this dialog; moving the pointer over the
      /// form's surface activates it.
      /// </summary>
      private void HandleMouseMove ( object aSender , MouseEventArgs aArgs )
         {
         ( ( Form ) aSender ) . Activate () ;
         }

      /// <summary>
      /// This is wired to GotFocus of both search boxes, so each time a box gains focus it is
      /// attached to GetQuickSearchController() again.
      /// </summary>
      private void HandleLocationTextBoxEnter( object aSender , EventArgs aArgs )
         {
         // Both search boxes share this handler, so the box comes from aSender; a sender that is
         // not a TextBox is ignored.
         TextBox lTextBox = aSender as TextBox ;

         if ( lTextBox != null )
            GetQuickSearchController() . AttachControl ( this , lTextBox , false , false , true , true , QuickSearchController_t . ScoreType_t . eDefault ) ;
         }

      /// <summary>
      /// Same sequence as the Escape path for the start box, but reached by the small clear button.
      /// It leaves the chosen start waypoint, if any, as it is.
      /// </summary>
      private void HandleClearSearchStartTextClicked( object aSender , EventArgs aArgs )
         {
         GetQuickSearchController() . DetachControl ( mSearchStartTextBox ) ;
         GetQuickSearchController() . SearchCompleted () ;
         mStartFlagBox . Focus () ;
         mSearchStartTextBox . Text  =  string . Empty ;
         }

      /// <summary>
      /// End-box counterpart of HandleClearSearchStartTextClicked; mEndWaypointInfo is not touched.
      /// </summary>
      private void HandleClearSearchEndTextClicked( object aSender , EventArgs aArgs )
         {
         GetQuickSearchController() . DetachControl ( mSearchEndTextBox ) ;
         GetQuickSearchController() . SearchCompleted () ;
         mEndFlagBox . Focus () ;
         mSearchEndTextBox . Text  =  string . Empty ;
         }

      /// <summary>
      /// Returns the start side to its unset state. The chosen-waypoint label and its clear button
      /// are hidden, and the flag box, both drag hint labels, an empty search box and its clear
      /// button are shown again.
      /// </summary>
      private void HandleClearStartClicked ( object aSender , EventArgs aArgs )
         {
         mStartWaypointLabel . Text      =  string . Empty ;
         mStartWaypointLabel . Visible   =  false ;
         mClearStartButton . Visible     =  false ;
         // A fresh SourceInfo_t replaces the old one, so the start id handle is a new object.
         // SetGoButtonEnabled at the end reads that new handle, which is why it must run after
         // this assignment.
         mStartWaypointInfo              =  null ;
         mStartWaypointInfo              =  new SourceInfo_t () ;
         mStartFlagBox . Visible         =  true ;
         mStartFlagBox . Focus () ;
         mDragStartTitleLabel . Visible  =  true ;
         mDragStartBottomLabel . Visible =  true ;
         mSearchStartTextBox . Text      =  string . Empty ;
         mSearchStartTextBox . Visible   =  true ;
         mClearSearchStartTextButton . Visible  =  true;
         SetGoButtonEnabled () ;
         }

      /// <summary>
      /// End-side counterpart of HandleClearStartClicked; keep the two in step, including the
      /// SetGoButtonEnabled call as the last step.
      /// </summary>
      private void HandleClearEndClicked ( object aSender , EventArgs aArgs )
         {
         mEndWaypointLabel . Text             = string . Empty ;
         mEndWaypointLabel . Visible          = false ;
         mClearEndButton . Visible            = false ;
         mEndWaypointInfo                     = null ;
         mEndWaypointInfo                     = new SourceInfo_t () ;
         mEndFlagBox . Visible                = true ;
         mEndFlagBox . Focus () ;
         mDragEndTitleLabel . Visible         = true ;
         mDragEndBottomLabel . Visible        = true ;
         mSearchEndTextBox . Text             = string . Empty ;
         mSearchEndTextBox . Visible          = true ;
         mClearSearchEndTextButton . Visible  = true ;
         SetGoButtonEnabled () ;
         }

      /// <summary>
      /// The route goes into the display group whose id is mTargetDisplayGroupId when the display
      /// group manager reports that it exists, and into qvp().AllData otherwise. The Go button is
      /// normally enabled only when both ends are set, and the same test is repeated here before
      /// CreateRoute is called.
      /// </summary>
      private void HandleGoButtonClick ( object aSender , EventArgs aArgs )
         {
         DisplayGroup_t lDest = qvp() . AllData ;
         if ( GetDisplayGroupManager() . Exists ( mTargetDisplayGroupId ) )
            lDest = GetDisplayGroupManager() . op_Subscript ( mTargetDisplayGroupId ) ;
         if ( mStartWaypointInfo . mWaypointId . Get () != null
         &&   mEndWaypointInfo   . mWaypointId . Get () != null )
            CreateRoute ( lDest ) ;
         }

      /// <summary>
      /// Builds the control tree. TableLayoutPanel.Controls.Add takes (control, column, row), so
      /// the outer table stacks the toolbar area in row 0, the start panel in row 1, the end panel
      /// in row 2, and the check box and Go button in row 3. Layout is suspended on every container
      /// first and resumed at the end, so the tables are laid out once, after all children and
      /// resources are in place.
      /// </summary>
      private void InitializeComponent ()
         {
         // ApplyResources copies the localized properties stored under each name prefix, such as
         // text, sizes and table styles. The string keys passed below must therefore match the
         // entries in the form's resource file.
         ComponentResourceManager resources = new ComponentResourceManager ( typeof( RouteDialog_t ) ) ;
         mActivityProfilesToolBar = new ActivityProfilesSimpleRouteToolBar_t() ;
         mMapLabel = new System.Windows.Forms.Label();
         mActivityLabel = new System.Windows.Forms.Label();
         mMapProductsToolBar = new MapProductsToolBar_t ();
         mEndPointPanel = new System.Windows.Forms.Panel();
         mEndFlagBox = new System.Windows.Forms.PictureBox();
         mDragEndTitleLabel = new System.Windows.Forms.Label();
         mDragEndBottomLabel = new System.Windows.Forms.Label();
         mClearSearchEndTextButton = new System.Windows.Forms.Button();
         mSearchEndTextBox = new System.Windows.Forms.TextBox();
         mClearEndButton = new System.Windows.Forms.Button();
         mEndWaypointLabel = new System.Windows.Forms.Label();
         mStartPointPanel = new System.Windows.Forms.Panel();
         mClearStartButton = new System.Windows.Forms.Button();
         mStartFlagBox = new System.Windows.Forms.PictureBox();
         mDragStartBottomLabel = new System.Windows.Forms.Label();
         mDragStartTitleLabel = new System.Windows.Forms.Label();
         mClearSearchStartTextButton = new System.Windows.Forms.Button();
         mSearchStartTextBox = new System.Windows.Forms.TextBox();
         mStartWaypointLabel = new System.Windows.Forms.Label();
         mGoButton = new System.Windows.Forms.Button();
         mNoShowCheckBox = new System.Windows.Forms.CheckBox();
         // The layout tables are locals, so after this method returns they are reachable only
         // through the control tree.
         System.Windows.Forms.TableLayoutPanel theTopLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theOuterTable = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theEndPointTableLayout = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theEndTextTableLayout = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theStartPointTableLayout = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theStartTextTableLayout = new System.Windows.Forms.TableLayoutPanel();
         System.Windows.Forms.TableLayoutPanel theBottomTableLayout = new System.Windows.Forms.TableLayoutPanel();
         theTopLayoutPanel.SuspendLayout();
         theOuterTable.SuspendLayout();
         mEndPointPanel.SuspendLayout();
         theEndPointTableLayout.SuspendLayout();
         ( ( System.ComponentModel.ISupportInitialize ) ( this.mEndFlagBox ) ).BeginInit();
         theEndTextTableLayout.SuspendLayout();
         mStartPointPanel.SuspendLayout();
         theStartPointTableLayout.SuspendLayout();
         ( ( System.ComponentModel.ISupportInitialize ) ( this.mStartFlagBox ) ).BeginInit();
         theStartTextTableLayout.SuspendLayout();
         theBottomTableLayout.SuspendLayout();
         this.SuspendLayout();
         // 
         // theTopLayoutPanel
         // 
         resources.ApplyResources( theTopLayoutPanel , "theTopLayoutPanel" );
         // The top table is a two-by-two grid with labels in column 0. The map products toolbar
         // sits beside the map label in row 0, and the activity profiles toolbar beside the
         // activity label in row 1.
         theTopLayoutPanel.Controls.Add( this.mActivityProfilesToolBar , 1 , 1 );
         theTopLayoutPanel.Controls.Add( this.mMapLabel , 0 , 0 );
         theTopLayoutPanel.Controls.Add( this.mActivityLabel , 0 , 1 );
         theTopLayoutPanel.Controls.Add( this.mMapProductsToolBar , 1 , 0 );
         theTopLayoutPanel.Name = "theTopLayoutPanel";
         // 
         // mActivityProfilesToolBar
         // 
         resources.ApplyResources( this.mActivityProfilesToolBar , "mActivityProfilesToolBar" );
         this.mActivityProfilesToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.mActivityProfilesToolBar.Name = "mActivityProfilesToolBar";
         this.mActivityProfilesToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
         this.mActivityProfilesToolBar.TabStop = true;
         // 
         // mMapLabel
         // 
         resources.ApplyResources( this.mMapLabel , "mMapLabel" );
         this.mMapLabel.Name = "mMapLabel";
         // 
         // mActivityLabel
         // 
         resources.ApplyResources( this.mActivityLabel , "mActivityLabel" );
         this.mActivityLabel.Name = "mActivityLabel";
         // 
         // mMapProductsToolBar
         // 
         resources.ApplyResources(this.mMapProductsToolBar, "mMapProductsToolBar");
         this.mMapProductsToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.mMapProductsToolBar.Name = "mMapProductsToolBar";
         this.mMapProductsToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
         this.mMapProductsToolBar.TabStop = true;
         // 
         // theOuterTable
         // 
         resources.ApplyResources( theOuterTable , "theOuterTable" );
         theOuterTable.Controls.Add( this.mEndPointPanel , 0 , 2 );
         theOuterTable.Controls.Add( theTopLayoutPanel , 0 , 0 );
         theOuterTable.Controls.Add( this.mStartPointPanel , 0 , 1 );
         theOuterTable.Controls.Add( theBottomTableLayout , 0 , 3 );
         theOuterTable.Name = "theOuterTable";
         // 
         // mEndPointPanel
         // 
         this.mEndPointPanel.AllowDrop = true;
         resources.ApplyResources( this.mEndPointPanel , "mEndPointPanel" );
         this.mEndPointPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.mEndPointPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.mEndPointPanel.Controls.Add( theEndPointTableLayout );
         this.mEndPointPanel.Name = "mEndPointPanel";
         // Both drop panels share HandleDragDrop, but each has its own DragOver handler, which
         // checks only its own end of the route.
         this.mEndPointPanel.DragDrop += new System.Windows.Forms.DragEventHandler ( HandleDragDrop ) ;
         this.mEndPointPanel.DragOver += new System.Windows.Forms.DragEventHandler ( HandleEndPanelDragOver ) ;
         // 
         // theEndPointTableLayout
         // 
         resources.ApplyResources( theEndPointTableLayout , "theEndPointTableLayout" );
         // The end panel's grid puts the flag box in column 0, spanning rows 0 and 1, and the two
         // drag hint labels in column 1. The search row sits in row 2, and row 3 holds the clear
         // button beside the chosen-waypoint label; the start panel uses the same layout.
         theEndPointTableLayout.Controls.Add( this.mEndFlagBox , 0 , 0 );
         theEndPointTableLayout.Controls.Add( this.mDragEndTitleLabel , 1 , 0 );
         theEndPointTableLayout.Controls.Add( this.mDragEndBottomLabel , 1 , 1 );
         theEndPointTableLayout.Controls.Add( theEndTextTableLayout , 1 , 2 );
         theEndPointTableLayout.Controls.Add( this.mClearEndButton , 0 , 3 );
         theEndPointTableLayout.Controls.Add( this.mEndWaypointLabel , 1 , 3 );
         theEndPointTableLayout.Name = "theEndPointTableLayout";
         // 
         // mEndFlagBox
         // 
         resources.ApplyResources( this.mEndFlagBox , "mEndFlagBox" );
         this.mEndFlagBox.Name = "mEndFlagBox";
         theEndPointTableLayout.SetRowSpan( this.mEndFlagBox , 2 );
         this.mEndFlagBox.TabStop = false;
         // 
         // mDragEndTitleLabel
         // 
         resources.ApplyResources( this.mDragEndTitleLabel , "mDragEndTitleLabel" );
         this.mDragEndTitleLabel.AutoEllipsis = true;
         this.mDragEndTitleLabel.Name = "mDragEndTitleLabel";
         // 
         // mDragEndBottomLabel
         // 
         resources.ApplyResources( this.mDragEndBottomLabel , "mDragEndBottomLabel" );
         this.mDragEndBottomLabel.Name = "mDragEndBottomLabel";
         // 
         // theEndTextTableLayout
         // 
         resources.ApplyResources( theEndTextTableLayout , "theEndTextTableLayout" );
         theEndTextTableLayout.Controls.Add( this.mClearSearchEndTextButton , 1 , 0 );
         theEndTextTableLayout.Controls.Add( this.mSearchEndTextBox , 0 , 0 );
         theEndTextTableLayout.Name = "theEndTextTableLayout";
         // 
         // mClearSearchEndTextButton
         // 
         resources.ApplyResources( this.mClearSearchEndTextButton , "mClearSearchEndTextButton" );
         // The small clear buttons have no border and TabStop false, so tabbing through the dialog
         // skips them.
         this.mClearSearchEndTextButton.FlatAppearance.BorderSize = 0;
         this.mClearSearchEndTextButton.Name = "mClearSearchEndTextButton";
         this.mClearSearchEndTextButton.TabStop = false;
         this.mClearSearchEndTextButton.UseVisualStyleBackColor = true;
         this.mClearSearchEndTextButton.Click += new System.EventHandler ( HandleClearSearchEndTextClicked ) ;
         // 
         // mSearchEndTextBox
         // 
         resources.ApplyResources( this.mSearchEndTextBox , "mSearchEndTextBox" );
         this.mSearchEndTextBox.Name = "mSearchEndTextBox";
         this.mSearchEndTextBox.GotFocus += new System.EventHandler ( HandleLocationTextBoxEnter ) ;
         // 
         // mClearEndButton
         // 
         resources.ApplyResources( this.mClearEndButton , "mClearEndButton" );
         this.mClearEndButton.FlatAppearance.BorderSize = 0;
         this.mClearEndButton.Name = "mClearEndButton";
         this.mClearEndButton.TabStop = false;
         this.mClearEndButton.UseVisualStyleBackColor = true;
         this.mClearEndButton.Click += new System.EventHandler ( HandleClearEndClicked ) ;
         // 
         // mEndWaypointLabel
         // 
         this.mEndWaypointLabel.AutoEllipsis = true;
         resources.ApplyResources( this.mEndWaypointLabel , "mEndWaypointLabel" );
         this.mEndWaypointLabel.Name = "mEndWaypointLabel";
         // 
         // mStartPointPanel
         // 
         this.mStartPointPanel.AllowDrop = true;
         resources.ApplyResources( this.mStartPointPanel , "mStartPointPanel" );
         this.mStartPointPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.mStartPointPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.mStartPointPanel.Controls.Add( theStartPointTableLayout );
         this.mStartPointPanel.Name = "mStartPointPanel";
         this.mStartPointPanel.DragDrop += new System.Windows.Forms.DragEventHandler ( HandleDragDrop ) ;
         this.mStartPointPanel.DragOver += new System.Windows.Forms.DragEventHandler ( HandleStartPanelDragOver ) ;
         // 
         // theStartPointTableLayout
         // 
         resources.ApplyResources( theStartPointTableLayout , "theStartPointTableLayout" );
         theStartPointTableLayout.Controls.Add( this.mClearStartButton , 0 , 3 );
         theStartPointTableLayout.Controls.Add( this.mStartFlagBox , 0 , 0 );
         theStartPointTableLayout.Controls.Add( this.mDragStartBottomLabel , 1 , 1 );
         theStartPointTableLayout.Controls.Add( this.mDragStartTitleLabel , 1 , 0 );
         theStartPointTableLayout.Controls.Add( theStartTextTableLayout , 1 , 2 );
         theStartPointTableLayout.Controls.Add( this.mStartWaypointLabel , 1 , 3 );
         theStartPointTableLayout.Name = "theStartPointTableLayout";
         // 
         // mClearStartButton
         // 
         resources.ApplyResources( this.mClearStartButton , "mClearStartButton" );
         this.mClearStartButton.FlatAppearance.BorderSize = 0;
         this.mClearStartButton.Name = "mClearStartButton";
         this.mClearStartButton.TabStop = false;
         this.mClearStartButton.UseVisualStyleBackColor = true;
         this.mClearStartButton.Click += new System.EventHandler ( HandleClearStartClicked ) ;
         // 
         // mStartFlagBox
         // 
         resources.ApplyResources( this.mStartFlagBox , "mStartFlagBox" );
         this.mStartFlagBox.Name = "mStartFlagBox";
         theStartPointTableLayout.SetRowSpan( this.mStartFlagBox , 2 );
         this.mStartFlagBox.TabStop = false;
         // 
         // mDragStartBottomLabel
         // 
         resources.ApplyResources( this.mDragStartBottomLabel , "mDragStartBottomLabel" );
         this.mDragStartBottomLabel.Name = "mDragStartBottomLabel";
         // 
         // mDragStartTitleLabel
         // 
         resources.ApplyResources( this.mDragStartTitleLabel , "mDragStartTitleLabel" );
         this.mDragStartTitleLabel.AutoEllipsis = true;
         this.mDragStartTitleLabel.Name = "mDragStartTitleLabel";
         // 
         // theStartTextTableLayout
         // 
         resources.ApplyResources( theStartTextTableLayout , "theStartTextTableLayout" );
         theStartTextTableLayout.Controls.Add( this.mClearSearchStartTextButton , 1 , 0 );
         theStartTextTableLayout.Controls.Add( this.mSearchStartTextBox , 0 , 0 );
         theStartTextTableLayout.Name = "theStartTextTableLayout";
         // 
         // mClearSearchStartTextButton
         // 
         resources.ApplyResources( this.mClearSearchStartTextButton , "mClearSearchStartTextButton" );
         this.mClearSearchStartTextButton.FlatAppearance.BorderSize = 0;
         this.mClearSearchStartTextButton.Name = "mClearSearchStartTextButton";
         this.mClearSearchStartTextButton.TabStop = false;
         this.mClearSearchStartTextButton.UseVisualStyleBackColor = true;
         this.mClearSearchStartTextButton.Click += new System.EventHandler ( HandleClearSearchStartTextClicked ) ;
         // 
         // mSearchStartTextBox
         // 
         resources.ApplyResources( this.mSearchStartTextBox , "mSearchStartTextBox" );

         this.mSearchStartTextBox.Name = "mSearchStartTextBox";
         this.mSearchStartTextBox.GotFocus += new System.EventHandler ( HandleLocationTextBoxEnter ) ;
         // 
         // mStartWaypointLabel
         // 
         this.mStartWaypointLabel.AutoEllipsis = true;
         resources.ApplyResources( this.mStartWaypointLabel , "mStartWaypointLabel" );
         this.mStartWaypointLabel.Name = "mStartWaypointLabel";
         // 
         // theBottomTableLayout
         // 
         resources.ApplyResources( theBottomTableLayout , "theBottomTableLayout" );
         theBottomTableLayout.Controls.Add( this.mGoButton , 1 , 0 );
         theBottomTableLayout.Controls.Add( this.mNoShowCheckBox , 0 , 0 );
         theBottomTableLayout.Name = "theBottomTableLayout";
         // 
         // mGoButton
         // 
         resources.ApplyResources( this.mGoButton , "mGoButton" );
         // A click on Go sets the form's DialogResult to OK, which closes a modally shown dialog,
         // in addition to running HandleGoButtonClick.
         this.mGoButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mGoButton.Name = "mGoButton";
         this.mGoButton.UseVisualStyleBackColor = true;
         this.mGoButton.Click += new System.EventHandler ( HandleGoButtonClick ) ;
         // 
         // mNoShowCheckBox
         // 
         resources.ApplyResources( this.mNoShowCheckBox , "mNoShowCheckBox" );
         this.mNoShowCheckBox.Name = "mNoShowCheckBox";
         this.mNoShowCheckBox.UseVisualStyleBackColor = true;
         // 
         // RouteDialog_t
         // 
         resources.ApplyResources ( this , "$this" ) ;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add( theOuterTable );
         // MinimizeBox is set after the form's own resources are applied, so this value takes
         // precedence over any value stored there.
         MinimizeBox = false ;
         this.Name = "RouteDialog_t";
         this.MouseMove += new System.Windows.Forms.MouseEventHandler ( this.HandleMouseMove ) ;
         // ResumeLayout(false) re-enables layout without laying out at once; the PerformLayout
         // after each call then lays that container out, and the form itself is resumed last.
         theTopLayoutPanel.ResumeLayout( false );
         theTopLayoutPanel.PerformLayout();
         theOuterTable.ResumeLayout( false );
         theOuterTable.PerformLayout();
         this.mEndPointPanel.ResumeLayout( false );
         this.mEndPointPanel.PerformLayout();
         theEndPointTableLayout.ResumeLayout( false );
         theEndPointTableLayout.PerformLayout();
         ( ( System.ComponentModel.ISupportInitialize ) ( this.mEndFlagBox ) ).EndInit();
         theEndTextTableLayout.ResumeLayout( false );
         theEndTextTableLayout.PerformLayout();
         this.mStartPointPanel.ResumeLayout( false );
         this.mStartPointPanel.PerformLayout();
         theStartPointTableLayout.ResumeLayout( false );
         theStartPointTableLayout.PerformLayout();
         ( ( System.ComponentModel.ISupportInitialize ) ( this.mStartFlagBox ) ).EndInit();
         theStartTextTableLayout.ResumeLayout( false );
         theStartTextTableLayout.PerformLayout();
         theBottomTableLayout.ResumeLayout( false );
         theBottomTableLayout.PerformLayout();
         this.ResumeLayout( false );
         }

      /// <summary>
      /// The search boxes leave the quick search, and the dialog's components go.
      /// </summary>
      private void abcd ()
         {
         // Both boxes are detached regardless of which one, if either, has focus when the dialog
         // is disposed. components may be null, hence the check.
         GetQuickSearchController() . DetachControl ( mSearchStartTextBox ) ;
         GetQuickSearchController() . DetachControl ( mSearchEndTextBox ) ;
         if ( components != null )
            components . Dispose () ;
         }

      /// <summary>
      /// Managed cleanup runs only when aDisposing is true. The finally makes sure the base form is
      /// disposed even if detaching from the quick-search controller throws.
      /// </summary>
      protected override void Dispose ( bool aDisposing )
         {
         if ( aDisposing )
            {
            try
               {
               abcd () ;
               }
            finally
               {
               base . Dispose ( true ) ;
               }
            }
         else
            base . Dispose ( false ) ;
         }

      # region Controls

      private System . Windows . Forms . Label                   mMapLabel ;
      private MapProductsToolBar_t                               mMapProductsToolBar ;
      private System . Windows . Forms . Label                   mActivityLabel ;
      private ActivityProfilesSimpleRouteToolBar_t               mActivityProfilesToolBar ;

      /// <summary>
      /// State for the start of the route. HandleClearStartClicked replaces the whole object rather
      /// than clearing its fields.
      /// </summary>
      private SourceInfo_t                                       mStartWaypointInfo ;
      private System . Windows . Forms . Panel                   mStartPointPanel ;
      private System . Windows . Forms . PictureBox              mStartFlagBox ;
      private System . Windows . Forms . Button                  mClearStartButton ;
      private System . Windows . Forms . Label                   mDragStartTitleLabel ;
      private System . Windows . Forms . Label                   mDragStartBottomLabel ;
      private System . Windows . Forms . TextBox                 mSearchStartTextBox ;
      private System . Windows . Forms . Button                  mClearSearchStartTextButton ;
      private System . Windows . Forms . Label                   mStartWaypointLabel ;

      /// <summary>
      /// State for the end of the route, replaced in the same way by HandleClearEndClicked.
      /// </summary>
      private SourceInfo_t                                       mEndWaypointInfo ;
      private System . Windows . Forms . Panel                   mEndPointPanel ;
      private System . Windows . Forms . PictureBox              mEndFlagBox ;
      private System . Windows . Forms . Button                  mClearEndButton ;
      private System . Windows . Forms . Label                   mDragEndTitleLabel ;
      private System . Windows . Forms . Label                   mDragEndBottomLabel ;
      private System . Windows . Forms . TextBox                 mSearchEndTextBox ;
      private System . Windows . Forms . Button                  mClearSearchEndTextButton ;
      private System . Windows . Forms . Label                   mEndWaypointLabel ;
      private System . Windows . Forms . CheckBox                mNoShowCheckBox ;
      private System . Windows . Forms . Button                  mGoButton ;

      /// <summary>
      /// Id of the display group a new route goes into. HandleGoButtonClick falls back to
      /// qvp().AllData when the manager has no group with this id.
      /// </summary>
      private Guid                                               mTargetDisplayGroupId ;

      /// <summary>
      /// Released in abcd, and only when it is non-null.
      /// </summary>
      private Container                                          components = null;

      # endregion

      # region SourceInfo_t

      /// <summary>
      /// Holds one route end: native handles for the waypoint id and its position, a backup name,
      /// and the id of the display group the waypoint came from. Both handles are created with the
      /// object and are readonly, so they are released only through Dispose.
      /// </summary>
      private class SourceInfo_t : IDisposable
         {
         public readonly NativeInterop . WaypointIdHandle mWaypointId = new NativeInterop . WaypointIdHandle ( ) ;
         public readonly NativeInterop . PositionHandle mWaypointPosition = new NativeInterop . PositionHandle ( ) ;
         public string mBackupWaypointName ;
         public Guid mWaypointSourceDisplayGroupId ;
         public void Reset ( )
            {
            }
         /// <summary>
         /// Disposes the position handle first; the finally makes sure the id handle is disposed
         /// even if that throws.
         /// </summary>
         protected virtual void Dispose ( bool aDisposing )
            {
            if ( aDisposing )
               {
               try
                  {
                  mWaypointPosition . Dispose ( ) ;
                  }
               finally
                  {
                  mWaypointId . Dispose ( ) ;
                  }
               }
            }
         /// <summary>
         /// Public entry point of the dispose pattern. SuppressFinalize tells the runtime that no
         /// finalizer run is needed for this object afterwards.
         /// </summary>
         public void Dispose ()
            {
            Dispose(true);
            System.GC.SuppressFinalize ( this ) ;
            }
         }

      # endregion

      /// <summary>
      /// When false, closing the dialog leaves ShowRouteCreationDialog untouched.
      /// </summary>
      private bool mUseUserSettings ;

      /// <summary>
      /// Example: with a start waypoint chosen and the end cleared, the end handle returns null and
      /// Go is disabled; choosing the end then enables it. Call this after any change to either
      /// SourceInfo_t.
      /// </summary>
      private void SetGoButtonEnabled ()
         {
         mGoButton . Enabled  =  mStartWaypointInfo . mWaypointId . Get () != null
                            &&  mEndWaypointInfo . mWaypointId . Get () != null ;
         }
      }
   }
