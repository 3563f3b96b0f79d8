using System.Collections.Generic;
using System;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// Describes a collection of route tags
  /// </summary>
  unsafe partial class RouteTagList_t : UserControl
  {
    /// <summary>
    /// Tab control this list belongs to; it is never assigned in this constructor.
    /// </summary>
    private TabControl mParent;
    private WaypointTag_t mWaypoint;
    private TableLayoutPanel mLayout;
    private Label mRouteListLabel;
    private TagBox_t mRouteTagBox;

    public RouteTagList_t()
    {
      // Null means unbound; ClearControl checks this to decide whether any handlers need removing.
      mWaypoint = null;

      // Initialize
      mLayout = new TableLayoutPanel();
      mRouteListLabel = new Label();
      mRouteTagBox = new TagBox_t();
      // If any setup step throws, the partly built control is disposed before the exception
      // propagates, so no half-initialized window handle is left behind.
      try
      {
        //
        // mRouteListLabel
        //
        mRouteListLabel.AutoSize = true;
        mRouteListLabel.Margin = new Padding(3, 9, 3, 3);
        mRouteListLabel.Name = "mRouteListLabel";
        mRouteListLabel.Text = String.Empty;

        //
        // mRouteTagBox
        //
        mRouteTagBox.AutoScroll = true;
        mRouteTagBox.BorderStyle = BorderStyle.FixedSingle;
        mRouteTagBox.Dock = DockStyle.Fill;
        mRouteTagBox.Padding = new Padding(3);
        mRouteTagBox.Margin = new Padding(3);
        mRouteTagBox.Name = "mRouteTagBox";

        //
        // Layout
        //
        mLayout.ColumnCount = 1;
        mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.000000F));
        mLayout.Dock = DockStyle.Fill;
        mLayout.Name = "mLayout";
        mLayout.RowCount = 2;
        mLayout.RowStyles.Add(new RowStyle());
        mLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100.000000F));
        mLayout.Controls.Add(mRouteListLabel, 0, 0);
        mLayout.Controls.Add(mRouteTagBox, 0, 1);

        //
        // RouteTagList_t
        //
        Controls.Add(mLayout);
      }
      catch(Exception)
      {
        base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Rebinding is allowed: the previous waypoint's handlers are removed first, so calling Bind
    /// twice never leaves two TagClick or TransactionComplete subscriptions.
    /// </summary>
    public void Bind(WaypointTag_t aWaypoint)
    {
      // If we are currently bound to a waypoint, unbind out
      ClearControl();

      // Save the waypoint
      mWaypoint = aWaypoint;

      // Reinitialize ourselves
      Reinitialize();

      // Register our event's on the route tag box
      mRouteTagBox.TagClick += new EventHandler(HandleRouteTagClick);

      // Register our event's on the transaction complete event
      Module1.GetSelection().DatabaseEvents().TransactionComplete +=
        new DatabaseTransactionCompleteEventHandler_t(
          HandleTransactionComplete
      );
    }

    /// <summary>
    /// Does nothing when unbound, so it can be called repeatedly, including before the first Bind.
    /// </summary>
    public void ClearControl()
    {
      // If we are bound w/ a waypoint
      if(mWaypoint != null)
      {
        // Release our reference to the waypoint
        mWaypoint = null;

        // Unregister the event
        mRouteTagBox.TagClick -= new EventHandler(
          HandleRouteTagClick
        );

        // Perform the control cleansing
        mRouteTagBox.Clear();

        // Unregister the transaction complete event
        Module1.GetSelection().DatabaseEvents().TransactionComplete -=
          new DatabaseTransactionCompleteEventHandler_t(
            HandleTransactionComplete
        );
      }
    }

    /// <summary>
    /// One tag per route through the bound waypoint: its route info and its name.
    /// </summary>
    private void Reinitialize()
    {
      List<NativeInterop.TagPair> lTags = new List<NativeInterop.TagPair>();
      if(mWaypoint != null)
      {
        Module1.GetRoutesThroughWaypoint(mWaypoint, lTags);
      }
      mRouteTagBox.Set(lTags);
    }

    private void HandleRouteTagClick(
      object   sender,
      EventArgs e
    )
    {
      object                      lTag;
      NativeInterop.TagPair  lTagBox;

      // Retrieve the tag box
      lTagBox = (NativeInterop.TagPair)sender;
      // Only the first tag in the box is used; the sender must be a TagPair whose first item
      // is a RouteInfoTag_t, or these casts throw.
      lTag = lTagBox.First;

      // Get the route tag
      Routing.RouteInfoTag_t lRouteTag = (Routing.RouteInfoTag_t)lTag;
      // The display group is checked before selection because a route tag can reference a group
      // that no longer exists.
      System.Guid lDisplayGroupId = lRouteTag.DisplayGroupId;

      // If the route display group exists
      //
      // Note: this is necessary because we surface route info tags
      // representing ALL error states
      //
      if(Module1.GetDisplayGroupManager().Exists(lDisplayGroupId))
        {
        // Activate the display group
        Module1.GetSelection().SelectDisplayGroup(lDisplayGroupId);

        // Activate the route
        Module1.GetSelection().Set(lRouteTag.RouteId);

        // If we're viewing the Properties page
        if(Module1.GetUserDataEditor().PropertiesEnabled())
        {
          // If we're viewing the properties page, switch to the routing page
          Module1.GetUserDataEditor().ShowProperties();
        }
      }
    }

    /// <summary>
    /// Any database transaction rebuilds the list, whatever tables it touched; the change set is
    /// ignored.
    /// </summary>
    private unsafe void HandleTransactionComplete(
      Standard.TableChanges* aTableChanges
    )
    {
      // Perform re-initialize of ourselves
      Reinitialize();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    private void ReleaseResources()
    {
      ClearControl();
    }

    protected override void Dispose(bool disposing)
    {
      // If disposing is true, dispose all managed resources.
      if(disposing)
      {
        // Base disposal runs in the finally block, so it still happens even if releasing our own
        // resources throws.
        try
        {
          ReleaseResources();
        }
        finally
        {
          // Call the parent
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }//End: RouteTagList_t
}
