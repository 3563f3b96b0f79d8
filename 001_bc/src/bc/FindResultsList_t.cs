/*
 * Adds drag-out and a context menu to the find-results list. A mouse press on an item records a
 * small box around the point. Moving with the left button held outside that box starts a drag of
 * the selected results, and releasing the button clears the box. Each time the menu opens, its
 * items are shown or enabled from the selection and the controller's permissions, and each click
 * handler forwards to a single action.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace bc
{
   internal partial class FindResultsList_t : FindListBase_t
   {
      public FindResultsList_t()
      {
         Initialize();

         MouseDown += HandleMouseDown;
         MouseMove += HandleMouseMove;
         MouseUp += HandleMouseUp;
      }

      /// <summary>
      /// Acts only when exactly one item is selected and its Tag is a TrailResult_t; otherwise it
      /// does nothing.
      /// </summary>
      public void CreateRouteFromNamedTrail()
      {
         if ( SelectedItems.Count == 1 )
         {
            TrailResult_t named = SelectedItems[ 0 ].Tag as TrailResult_t;
            if ( named != null )
            {
               Controller_t.Instance.CreateRouteFromNamedTrail( named );
            }
         }
      }

      void HandleMouseDown( object aSender, MouseEventArgs aArgs )
      {
         if ( GetItemAt( aArgs.X, aArgs.Y ) != null )
         {
            Size dragSize = SystemInformation.DragSize;
            // Centres a box of the system drag size on the press. For example, a 4x4 size at
            // (100,50) gives (98,48,4,4). Pressing on empty space empties the box, so no drag can
            // start.
            var dragPoint = new Point( aArgs.X - dragSize.Width / 2, aArgs.Y - dragSize.Height / 2 );
            var dragRect = new Rectangle( dragPoint, dragSize );
            mDragDropBox = dragRect;
         }
         else
         {
            mDragDropBox = Rectangle.Empty;
         }
      }

      void HandleMouseMove( object aSender, MouseEventArgs aArgs )
      {
         object data = null;
         // A drag starts only after the pointer leaves the box, so a small jitter during a click
         // does not start one.
         if ( ( aArgs.Button & MouseButtons.Left ) == MouseButtons.Left && SelectedItems.Count != 0 && !mDragDropBox.IsEmpty && !mDragDropBox.Contains( aArgs.X, aArgs.Y ) )
         {
            DragDropEffects effects = DragDropEffects.Copy | DragDropEffects.Link;
            // DoDragDrop runs its own loop and does not return until the drop ends or is
            // cancelled.
            data = FindResults_t.ToCmcStream( SelectedItems );
            DoDragDrop( data, effects );
         }
      }

      void HandleMouseUp( object aSender, MouseEventArgs aArgs )
      {
         // Clearing the box means a later move with the button up, or a fresh press, cannot reuse
         // an old drag start.
         mDragDropBox = Rectangle.Empty;
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FindResultsList_t ) );
         this.components = new System.ComponentModel.Container();
         this.mMenuImages = new System.Windows.Forms.ImageList( this.components );
         this.SuspendLayout();
         // 
         // mMenuImages
         // 
         this.mMenuImages.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "mMenuImages.ImageStream" ) ) );
         this.mMenuImages.TransparentColor = System.Drawing.Color.Transparent;
         this.mMenuImages.Images.SetKeyName( 0, "PropertiesItem.png" );
         this.mMenuImages.Images.SetKeyName( 1, "Print.png" );
         this.mMenuImages.Images.SetKeyName( 2, "WaypointItem.png" );
         this.mMenuImages.Images.SetKeyName( 3, "ShowOnMap.png" );
         this.mMenuImages.Images.SetKeyName( 4, "CreateRouteFromTrail.png" );
         this.mMenuImages.Images.SetKeyName( 5, "AddRouteItem.png" );
         this.mMenuImages.Images.SetKeyName( 6, "SmallDownload.png" );
         this.ResumeLayout( false );

      }

      /// <summary>
      /// Recomputes the menu on every opening. Waypoint and route creation need modify rights, and
      /// the adventure download needs exactly one AdventureResult_t. Chart and print stay visible
      /// but are enabled only when something is selected.
      /// </summary>
      private void HandleMenuOpening( object sender, System.ComponentModel.CancelEventArgs e )
      {
         bool canModify = Controller_t.Instance.CanModifyData();
         bool allowWaypoint = canModify && SelectedItems.Count > 0;
         mCreateWptMenuItem.Visible = allowWaypoint;

         bool singleTrail = false;
         bool singleAdventure = false;
         TrailResult_t namedTrail = null;
         AdventureResult_t adventure;

         // Both casts are tried on the same tag, so at most one of the two single-selection flags
         // can be true.
         if ( SelectedItems.Count == 1 )
         {
            namedTrail = SelectedItems[ 0 ].Tag as TrailResult_t;
            singleTrail = namedTrail != null;

            adventure = SelectedItems[ 0 ].Tag as AdventureResult_t;
            singleAdventure = adventure != null;
         }
         mDownloadAdventureMenuItem.Visible = singleAdventure;

         bool allowRoute = false;
         if ( canModify && singleTrail )
         {
            allowRoute = true;
         }
         mCreateRouteFromTrailMenuItem.Visible = allowRoute;

         bool allowAddToRoute = false;
         // Adding a trail to a route does not check CanModifyData here; it relies only on the
         // controller's own check.
         if ( singleTrail && Controller_t.Instance.CanAddNamedTrailToActiveRoute() )
         {
            allowAddToRoute = true;
         }
         mAddNamedTrailToSelectedRoutelMenuItem.Visible = allowAddToRoute;

         bool allowChart = false;
         if ( SelectedItems.Count > 0 )
         {
            allowChart = true;
         }
         mShowOnChartMenuItem.Enabled = allowChart;
         mShowOnChartMenuItem.Visible = true;

         bool allowPrint = false;
         if ( SelectedItems.Count > 0 )
         {
            allowPrint = true;
         }
         mPrintMenuItem.Enabled = allowPrint;
         mPrintMenuItem.Visible = true;
      }

      void HandleCreateWptClicked( object sender, EventArgs e )
      {
         CreateWaypoints();
      }

      void HandleDownloadAdventureClicked( object aSender, EventArgs aArgs )
      {
         DownloadAdventure();
      }

      void HandleCreateRouteFromNamedTrailClicked( object sender, EventArgs e )
      {
         CreateRouteFromNamedTrail();
      }

      void HandleAddNamedTrailToSelectedRouteClicked( object sender, EventArgs e )
      {
         AddNamedTrailToSelectedRoute();
      }

      void HandleShowChartClicked( object sender, EventArgs e )
      {
         ShowOnMap();
      }

      void HandlePrintClicked( object sender, EventArgs e )
      {
         PrintSelected();
      }

      void HandlePropertiesClicked( object sender, EventArgs e )
      {
         ShowProperties();
      }

      protected override void Dispose( bool aDisposing )
      {
         if ( aDisposing )
         {
            try
            {
               // The finally block makes base disposal run even if DisposeManaged throws.
               DisposeManaged();
            }
            finally
            {
               base.Dispose( true );
            }
         }
         else
         {
            base.Dispose( false );
         }
      }

      /// <summary>
      /// Empty means no press on an item is pending, so mouse moves cannot start a drag.
      /// </summary>
      Rectangle mDragDropBox;

      /// <summary>
      /// The Visible and Enabled states of these items are reset in HandleMenuOpening each time the
      /// menu opens.
      /// </summary>
      ContextMenuStrip mContextMenu;
      ToolStripMenuItem mCreateWptMenuItem;
      ToolStripMenuItem mDownloadAdventureMenuItem;
      ToolStripMenuItem mCreateRouteFromTrailMenuItem;
      ToolStripMenuItem mAddNamedTrailToSelectedRoutelMenuItem;
      ToolStripMenuItem mShowOnChartMenuItem;
      ToolStripMenuItem mPrintMenuItem;
      ImageList mMenuImages;
      private System.ComponentModel.IContainer components;
   }
}
