/*
 * Keeps one properties window in step with whatever the user has made active or selected: a route,
 * a track, a waypoint, a Kml or Jnx overlay, or several items of one kind. Events for active data,
 * selection and key changes reach handlers here. Each handler binds the shared page objects to the
 * item, passes the wanted pages to DisplayTabPages, records the item's kind in mCurrentDataType
 * and applies that kind's stored dialog size. The dialog is built on first show around one
 * long-lived TabControl, and SaveDialogProperties writes its size, position and window state back
 * before each change of kind and on closing. mSuspendUpdate keeps selection events out while a
 * handler rebuilds pages, and SuspendPageDisplay and ResumePageDisplay detach and reattach every
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  using NativeInterop;
  using Standard;
  using gdb;
  using System.Drawing;
  using System.Xml.Serialization;

  internal partial class PageManager_t : NativeInterop.Singleton_t<PageManager_t>, System.IDisposable
  {
    /// <summary>
    /// Raised after DisplayTabPages rearranges the tabs, after ShowPropertiesPage or ShowGraphPage
    /// opens the dialog, and after a user close hides the dialog, so listeners can recheck which
    /// pages are visible.
    /// </summary>
    public event EventHandler TabDisplayChanged = null;

    /// <summary>
    /// Each kind picks its own stored dialog size in SaveDialogProperties and
    /// UpdateDialogProperties. HandleSelectionChanged tests for a bulk kind as the range
    /// eBulkWaypoint through eBulkOverlay, so the order of members matters: a new member inside
    /// that range would count as bulk.
    /// </summary>
    enum DataType_t
    {
      eNone,
      eWaypoint,
      eVideoWaypoint,
      eAnnotation,
      eGeoTaggedPhoto,
      eGeoCache,
      eTrack,
      eRoute,
      Kml,
      Jnx,
      eBulkWaypoint,
      eBulkTrack,
      eBulkRoute,
      eBulkOverlay,
      eBaseStation
    }

    /// <summary>
    /// Standard dispose pattern: only an explicit Dispose, with disposing true, reaches
    /// ReleaseResources.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.ReleaseResources();
      }
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Public entry of the dispose pattern; suppressing finalization follows because the resources
    /// are released here.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Makes the tab control hold exactly aTabPages, in order, while reusing pages that are already
    /// present. At position i it removes controls until the wanted page sits there; if none is
    /// found the page is appended, which lands it at i. Example: tabs [A,B], wanted [B,A]: A is
    /// removed without clearing because it is still wanted, B is then in place, and A is appended,
    /// giving [B,A]. Only pages that are not wanted are cleared. A null or empty list clears and
    /// removes every tab.
    /// </summary>
    private void DisplayTabPages(IList<TabPage> aTabPages)
    {
      int i;
      TabPage current;
      // Layout is held off while tabs are added and removed one at a time, and resumed once below.
      this.mTabControl.SuspendLayout();
      using (PreserveFocus_t preserveFocus = new PreserveFocus_t())
      {
        if (aTabPages != null && aTabPages.Count > 0)
        {
          i = 0;
          TabPage selectedTab = null;
          // SelectedTab is read only when tabs exist; the same tab is selected again after the
          // rebuild if it survived.
          if (this.mTabControl.TabCount > 0)
          {
            selectedTab = this.mTabControl.SelectedTab;
          }
          while (i < aTabPages.Count)
          {
            TabPage tabPage = aTabPages[i];
            bool isInPlace = false;
            // Each removal at i moves the next control into position i, so the loop keeps testing
            // the same index until it finds the page or runs out of controls.
            while (i < this.mTabControl.Controls.Count)
            {
              current = (TabPage)this.mTabControl.Controls[i];
              if (current == tabPage)
              {
                isInPlace = true;
                break;
              }
              // A page that appears later in the wanted list is taken out unchanged and re-added
              // at its proper place; only a page that is leaving gets ClearControl.
              if (!aTabPages.Contains(current))
              {
                ClearableTabPage_t clearableTabPage_t = current as ClearableTabPage_t;
                if (clearableTabPage_t != null)
                {
                  clearableTabPage_t.ClearControl();
                }
              }
              this.mTabControl.Controls.RemoveAt(i);
            }
            if (!isInPlace)
            {
              this.mTabControl.Controls.Add(tabPage);
            }
            i++;
          }
          // After the main loop the first aTabPages.Count controls match the list, so any controls
          // left over are trimmed from the end, each cleared first.
          while (aTabPages.Count < this.mTabControl.Controls.Count)
          {
            ClearableTabPage_t clearableTabPage_t2 = this.mTabControl.Controls[this.mTabControl.Controls.Count - 1] as ClearableTabPage_t;
            if (clearableTabPage_t2 != null)
            {
              clearableTabPage_t2.ClearControl();
            }
            this.mTabControl.Controls.RemoveAt(this.mTabControl.Controls.Count - 1);
          }
          if (selectedTab != null && this.mTabControl.Controls.Contains(selectedTab))
          {
            this.mTabControl.SelectTab(selectedTab);
          }
        }
        else
        {
          for (i = 0; i < this.mTabControl.Controls.Count; i++)
          {
            ClearableTabPage_t clearableTabPage_t3 = this.mTabControl.Controls[i] as ClearableTabPage_t;
            if (clearableTabPage_t3 != null)
            {
              clearableTabPage_t3.ClearControl();
            }
          }
          this.mTabControl.Controls.Clear();
        }
        // When the trial-version object reports open, the tag page is removed again even if a
        // handler asked for it, after the list has been applied.
        if (Module1.GetTrialVersion().IsOpen())
        {
          int num = this.mTabControl.Controls.IndexOf(this.mTagPage);
          if (num > -1)
          {
            ClearableTabPage_t clearableTabPage_t4 = this.mTabControl.Controls[num] as ClearableTabPage_t;
            if (clearableTabPage_t4 != null)
            {
              clearableTabPage_t4.ClearControl();
            }
            this.mTabControl.Controls.RemoveAt(num);
          }
        }
        // Layout resumes before TabDisplayChanged is raised, so listeners see the finished set of
        // tabs.
        this.mTabControl.ResumeLayout(true);
        EventArgs eventArgs = EventArgs.Empty;
        EventHandler eventHandler = this.TabDisplayChanged;
        if (eventHandler != null)
        {
          eventHandler(this, eventArgs);
        }
      }
    }

    /// <summary>
    /// The title of the shown item. It is kept even while no dialog exists, and InitializeDialog
    /// copies it into the title of a new dialog.
    /// </summary>
    private string UserDataName
    {
      set
      {
        // The dialog title is written only when the value really changes, so repeated key-change
        // or selection events with the same name leave the form alone.
        if (this.mUserDataName != value)
        {
          this.mUserDataName = value;
          Form form = this.mDialog;
          if (form != null)
          {
            form.Text = value;
          }
        }
      }
      get
      {
        return this.mUserDataName;
      }
    }

    /// <summary>
    /// Stores the dialog's geometry under the kind of item being shown. It does nothing without a
    /// dialog or with eNone, so it must run before mCurrentDataType changes, or the size would be
    /// filed under the new kind. Size and the shared position are taken only in the Normal window
    /// state, so maximized or minimized bounds never overwrite them. The options are saved only
    /// when something changed. Example: a dialog maximized while Normal is stored has its state
    /// written and saved, and its sizes are left as they were.
    /// </summary>
    private void SaveDialogProperties()
    {
      if (this.mDialog != null && this.mCurrentDataType != PageManager_t.DataType_t.eNone)
      {
        ApplicationOptions_t applicationOptions = Module1.GetUserSettings().ApplicationOptions;
        bool flag = false;
        if (this.mDialog.WindowState == FormWindowState.Normal)
        {
          // Each case writes only its own kind's size field; eNone is excluded by the outer test.
          switch (this.mCurrentDataType)
          {
            case PageManager_t.DataType_t.eWaypoint:
              {
                Size size = this.mDialog.Size;
                if (applicationOptions.WaypointPropertiesDialogSize != size)
                {
                  applicationOptions.WaypointPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eVideoWaypoint:
              {
                Size size2 = this.mDialog.Size;
                if (applicationOptions.VideoWaypointPropertiesDialogSize != size2)
                {
                  applicationOptions.VideoWaypointPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eAnnotation:
              {
                Size size3 = this.mDialog.Size;
                if (applicationOptions.AnnotationPropertiesDialogSize !=size3)
                {
                  applicationOptions.AnnotationPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eGeoTaggedPhoto:
              {
                Size size4 = this.mDialog.Size;
                if (applicationOptions.GeoTagPhotoPropertiesDialogSize !=size4)
                {
                  applicationOptions.GeoTagPhotoPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eGeoCache:
              {
                Size size5 = this.mDialog.Size;
                if (applicationOptions.GeoCachePropertiesDialogSize !=size5)
                {
                  applicationOptions.GeoCachePropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eTrack:
              {
                Size size6 = this.mDialog.Size;
                if (applicationOptions.TrackPropertiesDialogSize != size6)
                {
                  applicationOptions.TrackPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eRoute:
              {
                Size size7 = this.mDialog.Size;
                if (applicationOptions.RoutePropertiesDialogSize != size7)
                {
                  applicationOptions.RoutePropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.Kml:
              {
                Size size8 = this.mDialog.Size;
                if (applicationOptions.KmlPropertiesDialogSize != size8)
                {
                  applicationOptions.KmlPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.Jnx:
              {
                Size size9 = this.mDialog.Size;
                if (applicationOptions.JnxPropertiesDialogSize != size9)
                {
                  applicationOptions.JnxPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eBulkWaypoint:
              {
                Size size10 = this.mDialog.Size;
                if (applicationOptions.BulkWaypointPropertiesDialogSize !=size10)
                {
                  applicationOptions.BulkWaypointPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eBulkTrack:
              {
                Size size11 = this.mDialog.Size;
                if (applicationOptions.BulkTrackPropertiesDialogSize !=size11)
                {
                  applicationOptions.BulkTrackPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eBulkRoute:
              {
                Size size12 = this.mDialog.Size;
                if (applicationOptions.BulkRoutePropertiesDialogSize !=size12)
                {
                  applicationOptions.BulkRoutePropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eBulkOverlay:
              {
                Size size13 = this.mDialog.Size;
                if (applicationOptions.BulkOverlayPropertiesDialogSize !=size13)
                {
                  applicationOptions.BulkOverlayPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
            case PageManager_t.DataType_t.eBaseStation:
              {
                Size size14 = this.mDialog.Size;
                if (applicationOptions.BaseStationPropertiesDialogSize !=size14)
                {
                  applicationOptions.BaseStationPropertiesDialogSize = this.mDialog.Size;
                  flag = true;
                }
                break;
              }
          }
          // Unlike the sizes, the position is one value shared by every kind.
          Point location = this.mDialog.Location;
          if (applicationOptions.PropertiesDialogPosition != location)
          {
            applicationOptions.PropertiesDialogPosition = this.mDialog.Location;
            flag = true;
          }
        }
        // A changed window state alone is enough to save. Otherwise the early return skips the
        // save when neither the size nor the position differed.
        if (applicationOptions.PropertiesDialogWindowState != this.mDialog.WindowState)
        {
          applicationOptions.PropertiesDialogWindowState = this.mDialog.WindowState;
        }
        else
        {
          if (!flag)
          {
            return;
          }
        }
        applicationOptions.Save();
      }
    }

    /// <summary>
    /// Every handler attached here has a matching removal in UnregisterFromEvents, and the two
    /// lists must be kept in step. Five "before change" events share BeforeActiveDataChange.
    /// </summary>
    private unsafe void RegisterForEvents()
    {
      Module1.GetActiveData().Events().ActiveRouteChanged += new ActiveDataEventHandler_t(this.ActiveRouteChanged);
      Module1.GetActiveData().Events().ActiveTrackChanged += new ActiveDataEventHandler_t(this.ActiveTrackChanged);
      Module1.GetActiveData().Events().ActiveWaypointChanged += new ActiveDataEventHandler_t(this.ActiveWaypointChanged);
      Module1.GetActiveData().Events().ActiveKmlOverlayDataChanged += new ActiveDataEventHandler_t(this.ActiveKmlOverlayDataChanged);
      Module1.GetActiveData().Events().ActiveJnxOverlayDataChanged += new ActiveDataEventHandler_t(this.ActiveJnxOverlayDataChanged);
      Module1.GetSelection().Events().SelectionChanged += new SelectionEventHandler_t(this.HandleSelectionChanged);
      Module1.GetActiveData().Events().BeforeActiveKmlOverlayDataChange += new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveJnxOverlayDataChange += new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveRouteChange += new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveTrackChange += new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveWaypointChange += new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey += new DatabaseJnxOverlayDataChangeKeyEventHandler_t(this.HandleJnxOverlayDataChangeKey);
      Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey += new DatabaseKmlOverlayDataChangeKeyEventHandler_t(this.HandleKmlOverlayDataChangeKey);
      Module1.GetSelection().DatabaseEvents().RouteChangeKey += new DatabaseRouteChangeKeyEventHandler_t(this.HandleRouteChangeKey);
      Module1.GetSelection().DatabaseEvents().TrackChangeKey += new DatabaseTrackChangeKeyEventHandler_t(this.HandleTrackChangeKey);
      Module1.GetSelection().DatabaseEvents().WaypointChangeKey += new DatabaseWaypointChangeKeyEventHandler_t(this.HandleWaypointChangeKey);
    }

    /// <summary>
    /// A newly built delegate removes the one attached earlier because delegates of the same method
    /// and target compare equal.
    /// </summary>
    private unsafe void UnregisterFromEvents()
    {
      Module1.GetActiveData().Events().ActiveRouteChanged -= new ActiveDataEventHandler_t(this.ActiveRouteChanged);
      Module1.GetActiveData().Events().ActiveTrackChanged -= new ActiveDataEventHandler_t(this.ActiveTrackChanged);
      Module1.GetActiveData().Events().ActiveWaypointChanged -= new ActiveDataEventHandler_t(this.ActiveWaypointChanged);
      Module1.GetActiveData().Events().ActiveKmlOverlayDataChanged -= new ActiveDataEventHandler_t(this.ActiveKmlOverlayDataChanged);
      Module1.GetActiveData().Events().ActiveJnxOverlayDataChanged -= new ActiveDataEventHandler_t(this.ActiveJnxOverlayDataChanged);
      Module1.GetSelection().Events().SelectionChanged -= new SelectionEventHandler_t(this.HandleSelectionChanged);
      Module1.GetActiveData().Events().BeforeActiveKmlOverlayDataChange -= new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveJnxOverlayDataChange -= new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveRouteChange -= new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveTrackChange -= new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetActiveData().Events().BeforeActiveWaypointChange -= new ActiveDataEventHandler_t(this.BeforeActiveDataChange);
      Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey -= new DatabaseJnxOverlayDataChangeKeyEventHandler_t(this.HandleJnxOverlayDataChangeKey);
      Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey -= new DatabaseKmlOverlayDataChangeKeyEventHandler_t(this.HandleKmlOverlayDataChangeKey);
      Module1.GetSelection().DatabaseEvents().RouteChangeKey -= new DatabaseRouteChangeKeyEventHandler_t(this.HandleRouteChangeKey);
      Module1.GetSelection().DatabaseEvents().TrackChangeKey -= new DatabaseTrackChangeKeyEventHandler_t(this.HandleTrackChangeKey);
      Module1.GetSelection().DatabaseEvents().WaypointChangeKey -= new DatabaseWaypointChangeKeyEventHandler_t(this.HandleWaypointChangeKey);
    }

    /// <summary>
    /// Clears and removes every tab from the last one backwards. Unlike DisplayTabPages with an
    /// empty list, it neither raises TabDisplayChanged nor runs the trial check.
    /// </summary>
    private void ClearAllTabPages()
    {
      while (this.mTabControl.Controls.Count > 0)
      {
        ClearableTabPage_t clearableTabPage_t = this.mTabControl.Controls[this.mTabControl.Controls.Count - 1] as ClearableTabPage_t;
        if (clearableTabPage_t != null)
        {
          clearableTabPage_t.ClearControl();
        }
        this.mTabControl.Controls.RemoveAt(this.mTabControl.Controls.Count - 1);
      }
    }

    /// <summary>
    /// Does nothing while no tabs exist, so the dialog is never opened empty. Otherwise it selects
    /// the data page when present, builds the dialog on first use and shows it modelessly.
    /// </summary>
    public void ShowPropertiesPage()
    {
      if (this.mTabControl.TabCount != 0)
      {
        if (this.mTabControl.Contains(this.mDataPropertiesPage))
        {
          this.mTabControl.SelectTab(this.mDataPropertiesPage);
        }
        this.InitializeDialog();
        // The dialog's current location and size are assigned back as one Bounds value just before
        // it is shown.
        Rectangle bounds = new Rectangle(this.mDialog.Location.X, this.mDialog.Location.Y, this.mDialog.Size.Width, this.mDialog.Size.Height);
        this.mDialog.Bounds = bounds;
        this.mDialog.Show();
        EventArgs eventArgs = EventArgs.Empty;
        EventHandler eventHandler = this.TabDisplayChanged;
        if (eventHandler != null)
        {
          eventHandler(this, eventArgs);
        }
      }
    }

    /// <summary>
    /// Close runs HandleFormClosing, which saves the geometry and decides whether the form is only
    /// hidden or taken apart.
    /// </summary>
    public void HideProperties()
    {
      Form form = this.mDialog;
      if (form != null && form.Visible)
      {
        this.mDialog.Close();
      }
    }

    /// <summary>
    /// Same steps as ShowPropertiesPage, selecting the profile page instead of the data page.
    /// </summary>
    public void ShowGraphPage()
    {
      if (this.mTabControl.TabCount != 0)
      {
        if (this.mTabControl.Contains(this.mProfilePage))
        {
          this.mTabControl.SelectTab(this.mProfilePage);
        }
        this.InitializeDialog();
        Rectangle bounds = new Rectangle(this.mDialog.Location.X, this.mDialog.Location.Y, this.mDialog.Size.Width, this.mDialog.Size.Height);
        this.mDialog.Bounds = bounds;
        this.mDialog.Show();
        EventArgs eventArgs = EventArgs.Empty;
        EventHandler eventHandler = this.TabDisplayChanged;
        if (eventHandler != null)
        {
          eventHandler(this, eventArgs);
        }
      }
    }

    /// <summary>
    /// Unlike the two Show methods, it neither checks that the page is present nor opens the
    /// dialog, so it is meant for times when route pages are on display.
    /// </summary>
    public void ShowRouteOptionsPage()
    {
      this.mTabControl.SelectTab(this.mRouteOptionsPage);
    }

    /// <summary>
    /// Handlers are detached first, so no active-data or selection event can rebuild pages while
    /// the dialog is being closed and the tabs cleared.
    /// </summary>
    public void SuspendPageDisplay()
    {
      this.UnregisterFromEvents();
      this.HideProperties();
      this.ClearAllTabPages();
    }

    /// <summary>
    /// After reattaching, each handler is called once to catch up with data that became active
    /// while display was suspended. Every handler whose item is known rebuilds the pages, so the
    /// last known one in this order wins: for example, with both a route and a waypoint active, the
    /// waypoint's pages and kind remain.
    /// </summary>
    public void ResumePageDisplay()
    {
      this.RegisterForEvents();
      this.ActiveRouteChanged();
      this.ActiveTrackChanged();
      this.ActiveWaypointChanged();
      this.ActiveKmlOverlayDataChanged();
      this.ActiveJnxOverlayDataChanged();
    }

    /// <summary>
    /// mSuspendUpdate shields HandleSelectionChanged during the rebuild. The geometry of the
    /// previous kind is saved before anything switches. DisplaySeveral runs only when a route is
    /// known; when several items of one kind are selected it builds the bulk view itself and
    /// returns true, which skips the single-route pages.
    /// </summary>
    private unsafe void ActiveRouteChanged()
    {
      this.mSuspendUpdate = true;
      this.SaveDialogProperties();
      if (Module1.GetActiveData().ActiveRouteIsKnown() && !this.DisplaySeveral())
      {
        RouteTag_t routeTag_t = RouteTag_t.Route(Module1.GetActiveData().ActiveRouteId());
        this.UserDataName = routeTag_t.Name;
        List<TabPage> list = new List<TabPage>();
        list.Add(this.mDataPropertiesPage);
        list.Add(this.mRouteDirectionsPage);
        list.Add(this.mRouteOptionsPage);
        list.Add(this.mProfilePage);
        list.Add(this.mNotesPage);
        // The tag page is offered only when the selected display group lies under the library
        // root.
        if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group))
        {
          list.Add(this.mTagPage);
          this.mTagPage.Bind(routeTag_t);
        }
        // Pages are bound and filled before DisplayTabPages places them, and the kind is set only
        // afterwards, so UpdateDialogProperties applies the route size.
        this.mNotesPage.Bind(routeTag_t);
        this.mDataPropertiesPage.Display(routeTag_t);
        this.mRouteDirectionsPage.Display(routeTag_t);
        this.mRouteOptionsPage.Display(routeTag_t);
        Module1.GetDeviceCharacteristics().Display(routeTag_t);
        this.DisplayTabPages(list);
        this.mCurrentDataType = PageManager_t.DataType_t.eRoute;
        this.UpdateDialogProperties();
      }
      // Cleared even when no route was known; by then SaveDialogProperties has already run.
      this.mSuspendUpdate = false;
    }

    /// <summary>
    /// Same sequence as ActiveRouteChanged, with only the data, profile, notes and optional tag
    /// pages.
    /// </summary>
    private unsafe void ActiveTrackChanged()
    {
      this.mSuspendUpdate = true;
      this.SaveDialogProperties();
      if (Module1.GetActiveData().ActiveTrackIsKnown() && !this.DisplaySeveral())
      {
        TrackTag_t trackTag_t = TrackTag_t.Track(Module1.GetActiveData().ActiveTrackId());
        this.UserDataName = trackTag_t.Name;
        List<TabPage> list = new List<TabPage>();
        list.Add(this.mDataPropertiesPage);
        list.Add(this.mProfilePage);
        list.Add(this.mNotesPage);
        if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group))
        {
          list.Add(this.mTagPage);
          this.mTagPage.Bind(trackTag_t);
        }
        this.mNotesPage.Bind(trackTag_t);
        this.mDataPropertiesPage.Display(trackTag_t);
        Module1.GetDeviceCharacteristics().Display(trackTag_t);
        this.DisplayTabPages(list);
        this.mCurrentDataType = PageManager_t.DataType_t.eTrack;
        this.UpdateDialogProperties();
      }
      this.mSuspendUpdate = false;
    }

    /// <summary>
    /// Overlays skip the DisplaySeveral check, so a Kml overlay always gets its own single view
    /// with the data page and, under the library root, the tag page.
    /// </summary>
    private unsafe void ActiveKmlOverlayDataChanged()
    {
      this.mSuspendUpdate = true;
      this.SaveDialogProperties();
      if (Module1.GetActiveData().ActiveKmlOverlayDataIsKnown())
      {
        KmlOverlayTag_t kmlOverlayTag_t = KmlOverlayTag_t.Overlay(Module1.GetActiveData().ActiveKmlOverlayDataId());
        this.UserDataName = kmlOverlayTag_t.Name;
        List<TabPage> list = new List<TabPage>();
        list.Add(this.mDataPropertiesPage);
        this.mDataPropertiesPage.Display(kmlOverlayTag_t);
        if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group))
        {
          list.Add(this.mTagPage);
          this.mTagPage.Bind(kmlOverlayTag_t);
        }
        this.DisplayTabPages(list);
        this.mCurrentDataType = PageManager_t.DataType_t.Kml;
        this.UpdateDialogProperties();
      }
      this.mSuspendUpdate = false;
    }

    /// <summary>
    /// Like the Kml handler; under the library root the subscription page is also filled and shown,
    /// ahead of the tag page.
    /// </summary>
    private unsafe void ActiveJnxOverlayDataChanged()
    {
      this.mSuspendUpdate = true;
      this.SaveDialogProperties();
      if (Module1.GetActiveData().ActiveJnxOverlayDataIsKnown())
      {
        JnxOverlayTag_t jnxOverlayTag_t = JnxOverlayTag_t.Overlay(Module1.GetActiveData().ActiveJnxOverlayDataId());
        this.UserDataName = jnxOverlayTag_t.Name;
        List<TabPage> list = new List<TabPage>();
        list.Add(this.mDataPropertiesPage);
        this.mDataPropertiesPage.Display(jnxOverlayTag_t);
        if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group))
        {
          list.Add(this.mBirdsEyeSubscriptionPage);
          this.mBirdsEyeSubscriptionPage.Display(jnxOverlayTag_t);
          list.Add(this.mTagPage);
          this.mTagPage.Bind(jnxOverlayTag_t);
        }
        this.DisplayTabPages(list);
        this.mCurrentDataType = PageManager_t.DataType_t.Jnx;
        this.UpdateDialogProperties();
      }
      this.mSuspendUpdate = false;
    }

    /// <summary>
    /// Follows key changes of stored items: when the active overlay's id equals the new key, the
    /// title is refreshed from the item under that key.
    /// </summary>
    private unsafe void HandleJnxOverlayDataChangeKey(JnxOverlayDataId_t* aOldKey, JnxOverlayDataId_t* aNewKey)
    {
      if (Module1.GetActiveData().ActiveJnxOverlayDataIsKnown() && Module1.AreJnxOverlayDataIdsEqual(Module1.GetActiveData().ActiveJnxOverlayDataId(), aNewKey))
      {
        this.UserDataName = JnxOverlayTag_t.Overlay(aNewKey).Name;
      }
    }

    private unsafe void HandleKmlOverlayDataChangeKey(KmlOverlayDataId_t* aOldKey, KmlOverlayDataId_t* aNewKey)
    {
      if (Module1.GetActiveData().ActiveKmlOverlayDataIsKnown() && Module1.AreKmlOverlayDataIdsEqual(Module1.GetActiveData().ActiveKmlOverlayDataId(), aNewKey))
      {
        this.UserDataName = KmlOverlayTag_t.Overlay(aNewKey).Name;
      }
    }

    /// <summary>
    /// Routes, tracks and waypoints are matched by comparing the native strings found 28 bytes into
    /// the active id and into aNewKey.
    /// </summary>
    private unsafe void HandleRouteChangeKey(RouteId_t* aOldKey, RouteId_t* aNewKey)
    {
      if (Module1.GetActiveData().ActiveRouteIsKnown() && Module1.AreStringsEqual((NativeString*)((byte*)Module1.GetActiveData().ActiveRouteId() + 28), (NativeString*)((byte*)aNewKey + 28)))
      {
        this.UserDataName = RouteTag_t.Route(aNewKey).Name;
      }
    }

    private unsafe void HandleTrackChangeKey(TrackId_t* aOldKey, TrackId_t* aNewKey)
    {
      if (Module1.GetActiveData().ActiveTrackIsKnown() && Module1.AreStringsEqual((NativeString*)((byte*)Module1.GetActiveData().ActiveTrackId() + 28), (NativeString*)((byte*)aNewKey + 28)))
      {
        this.UserDataName = TrackTag_t.Track(aNewKey).Name;
      }
    }

    /// <summary>
    /// A waypoint that has geocache data is titled with the geocache name, as in
    /// ActiveWaypointChanged.
    /// </summary>
    private unsafe void HandleWaypointChangeKey(WaypointId_t* aOldKey, WaypointId_t* aNewKey)
    {
      if (Module1.GetActiveData().ActiveWaypointIsKnown() && Module1.AreStringsEqual((NativeString*)((byte*)Module1.GetActiveData().ActiveWaypointId() + 28), (NativeString*)((byte*)aNewKey + 28)))
      {
        WaypointTag_t waypointTag_t = WaypointTag_t.Waypoint(aNewKey);
        if (waypointTag_t.HasGeocacheData)
        {
          this.UserDataName = waypointTag_t.GeoCache.Name;
        }
        else
        {
          this.UserDataName = waypointTag_t.Name;
        }
      }
    }

    /// <summary>
    /// Same sequence as ActiveRouteChanged for a waypoint. The kind of waypoint picks the size the
    /// dialog takes: base station, geocache, photo, video, annotation or plain, as the properties
    /// page tells them apart.
    /// </summary>
    private unsafe void ActiveWaypointChanged()
    {
      this.mSuspendUpdate = true;
      this.SaveDialogProperties();
      if (Module1.GetActiveData().ActiveWaypointIsKnown() && !this.DisplaySeveral())
      {
        WaypointTag_t waypointTag_t = WaypointTag_t.Waypoint(Module1.GetActiveData().ActiveWaypointId());
        // The symbol is read once and used below to choose the kind.
        int symbol = waypointTag_t.Id->Symbol_Id();
        this.UserDataName = waypointTag_t.HasGeocacheData ? waypointTag_t.GeoCache.Name : waypointTag_t.Name;
        List<WaypointTag_t> waypoints = new List<WaypointTag_t>();
        waypoints.Add(waypointTag_t);
        List<TabPage> list = new List<TabPage>();
        list.Add(this.mDataPropertiesPage);
        list.Add(this.mNotesPage);
        list.Add(this.mUserCategoriesPage);
        if (Module1.GetSelection().SelectedDisplayGroup().DescendsFrom(Module1.GetLibraryRoot().Group))
        {
          list.Add(this.mTagPage);
          this.mTagPage.Bind(waypointTag_t);
        }
        this.mNotesPage.Bind(waypointTag_t);
        // The categories page takes a list even for one waypoint, the same form DisplaySeveral
        // builds for bulk work.
        this.mUserCategoriesPage.Bind(waypoints);
        this.mDataPropertiesPage.Display(waypointTag_t);
        Module1.GetDeviceCharacteristics().Display(waypointTag_t);
        this.DisplayTabPages(list);
        // The tests run in order and the first match wins. Example: a geotagged photo that carries
        // the annotation symbol becomes eGeoTaggedPhoto, and the base-station symbol wins over
        // geocache data.
        if (symbol == (int)DorlerenSymbol_t.BaseCamp_Basecamp_Basecamp_Ba)
          this.mCurrentDataType = PageManager_t.DataType_t.eBaseStation;
        else if (waypointTag_t.HasGeocacheData)
          this.mCurrentDataType = PageManager_t.DataType_t.eGeoCache;
        else if (waypointTag_t.IsGeotaggedPhoto)
          this.mCurrentDataType = PageManager_t.DataType_t.eGeoTaggedPhoto;
        else if (symbol == (int)DorlerenSymbol_t.BaseCamp_Waypoint_Video)
          this.mCurrentDataType = PageManager_t.DataType_t.eVideoWaypoint;
        else if (symbol == (int)DorlerenSymbol_t.BaseCamp_Annotation)
          this.mCurrentDataType = PageManager_t.DataType_t.eAnnotation;
        else
          this.mCurrentDataType = PageManager_t.DataType_t.eWaypoint;
        this.UpdateDialogProperties();
      }
      this.mSuspendUpdate = false;
    }

    /// <summary>
    /// A selected item is shown by the active-data handlers; a selection emptied of everything
    /// empties the window too, so it shows nothing that is no longer selected.
    /// </summary>
    private void HandleSelectionChanged()
    {
      // Both branches are skipped while a handler is rebuilding. In the empty case the geometry is
      // saved before mCurrentDataType becomes eNone, because SaveDialogProperties ignores eNone.
      if (!this.mSuspendUpdate && Module1.GetSelection().Empty())
      {
        this.SaveDialogProperties();
        this.UserDataName = string.Empty;
        this.DisplayTabPages(null);
        this.mCurrentDataType = PageManager_t.DataType_t.eNone;
      }
      else if (!this.mSuspendUpdate && !this.DisplaySeveral() && this.mCurrentDataType >= PageManager_t.DataType_t.eBulkWaypoint && this.mCurrentDataType <= PageManager_t.DataType_t.eBulkOverlay)
      {
        // Down to one item: its own pages again.
        this.ActiveRouteChanged();
        // All three handlers run, and each acts only if its kind of data is active.
        this.ActiveTrackChanged();
        this.ActiveWaypointChanged();
      }
    }

    /// <summary>
    /// Several items of one kind selected show together on the data page's bulk tab (waypoints
    /// with their shared notes too), under the size kept for bulk editing; false otherwise.
    /// </summary>
    private bool DisplaySeveral()
    {
      // Tags are split by type, and the count comes from the selection size. Example: three
      // selected waypoints give the bulk waypoint view; two waypoints and a route match no kind
      // and return false. Kinds are tested in the order waypoints, routes, tracks.
      List<object> tags = Module1.GetSelection().SelectedTags();
      List<WaypointTag_t> waypoints = tags.FindAll(tag => tag is WaypointTag_t).ConvertAll(tag => (WaypointTag_t)tag);
      List<RouteTag_t> routes = tags.FindAll(tag => tag is RouteTag_t).ConvertAll(tag => (RouteTag_t)tag);
      List<TrackTag_t> tracks = tags.FindAll(tag => tag is TrackTag_t).ConvertAll(tag => (TrackTag_t)tag);
      int count = (int)Module1.GetSelection().size();
      if (count < 2 || (waypoints.Count != count && routes.Count != count && tracks.Count != count))
      {
        return false;
      }
      // Runs only once a bulk view is certain, so the previous kind's geometry is filed before
      // mCurrentDataType changes.
      this.SaveDialogProperties();
      this.UserDataName = Module1.GetSelection().StatusString();
      List<TabPage> list = new List<TabPage>();
      list.Add(this.mDataPropertiesPage);
      if (waypoints.Count == count)
      {
        this.mDataPropertiesPage.Display(waypoints, false);
        // The bulk notes page is cleared before Init so that no notes from an earlier group
        // remain.
        this.mBulkNotesPage.ClearControl();
        this.mBulkNotesPage.Init(waypoints);
        list.Add(this.mBulkNotesPage);
        this.mCurrentDataType = PageManager_t.DataType_t.eBulkWaypoint;
      }
      else if (routes.Count == count)
      {
        this.mDataPropertiesPage.Display(routes);
        this.mCurrentDataType = PageManager_t.DataType_t.eBulkRoute;
      }
      else
      {
        this.mDataPropertiesPage.Display(tracks);
        this.mCurrentDataType = PageManager_t.DataType_t.eBulkTrack;
      }
      // Routes and tracks in bulk show only the data page; waypoints also get the bulk notes page.
      this.DisplayTabPages(list);
      this.UpdateDialogProperties();
      return true;
    }

    /// <summary>
    /// Builds the properties window on first use around the tab control, with a close button,
    /// owned by the main form; later calls keep the one window.
    /// </summary>
    private void InitializeDialog()
    {
      // The dialog is built only once; it is reset to null only when HandleFormClosing takes it
      // apart, and the next call then builds a new one around the same tab control.
      if (this.mDialog != null)
      {
        return;
      }
      // The properties window: Ctrl+Z and Ctrl+Y out of its text boxes undo and redo edits of the data.
      Form dialog = new PropertiesForm_t();
      // The window is owned by the main form, stays out of the taskbar, and is placed by
      // UpdateDialogProperties rather than by Windows Forms.
      dialog.Owner = this.mOwner;
      dialog.ShowInTaskbar = false;
      dialog.MinimizeBox = false;
      dialog.StartPosition = FormStartPosition.Manual;
      dialog.Text = this.mUserDataName;
      Button closeButton = new Button();
      closeButton.Text = "Close";
      closeButton.Dock = DockStyle.Bottom;
      closeButton.Click += new EventHandler(this.HandleCloseButtonClick);
      // The tab control moves into the dialog to fill the space left above the close button, which
      // is docked to the bottom.
      this.mTabControl.Dock = DockStyle.Fill;
      dialog.Controls.Add(this.mTabControl);
      dialog.Controls.Add(closeButton);
      // As CancelButton, the close button also answers the Escape key, so both paths end in
      // HandleCloseButtonClick.
      dialog.CancelButton = closeButton;
      dialog.FormClosing += new FormClosingEventHandler(this.HandleFormClosing);
      this.mDialog = dialog;
      // Applies the stored size for the kind already shown, or nothing when the kind is still
      // eNone.
      this.UpdateDialogProperties();
    }

    /// <summary>
    /// Gives the dialog the size stored for the kind of item now shown, and the shared position and
    /// window state, the counterpart of SaveDialogProperties.
    /// </summary>
    private void UpdateDialogProperties()
    {
      // Without a dialog or a kind nothing is applied, and the next InitializeDialog or handler
      // call tries again.
      if (this.mDialog == null || this.mCurrentDataType == PageManager_t.DataType_t.eNone)
      {
        return;
      }
      ApplicationOptions_t applicationOptions = Module1.GetUserSettings().ApplicationOptions;
      Size size;
      switch (this.mCurrentDataType)
      {
        case PageManager_t.DataType_t.eWaypoint: size = applicationOptions.WaypointPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eVideoWaypoint: size = applicationOptions.VideoWaypointPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eAnnotation: size = applicationOptions.AnnotationPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eGeoTaggedPhoto: size = applicationOptions.GeoTagPhotoPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eGeoCache: size = applicationOptions.GeoCachePropertiesDialogSize; break;
        case PageManager_t.DataType_t.eTrack: size = applicationOptions.TrackPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eRoute: size = applicationOptions.RoutePropertiesDialogSize; break;
        case PageManager_t.DataType_t.Kml: size = applicationOptions.KmlPropertiesDialogSize; break;
        case PageManager_t.DataType_t.Jnx: size = applicationOptions.JnxPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eBulkWaypoint: size = applicationOptions.BulkWaypointPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eBulkTrack: size = applicationOptions.BulkTrackPropertiesDialogSize; break;
        case PageManager_t.DataType_t.eBulkRoute: size = applicationOptions.BulkRoutePropertiesDialogSize; break;
        case PageManager_t.DataType_t.eBulkOverlay: size = applicationOptions.BulkOverlayPropertiesDialogSize; break;
        // The default covers eBaseStation, the only kind left once eNone is excluded above.
        default: size = applicationOptions.BaseStationPropertiesDialogSize; break;
      }
      // The window state is set first, and size and location are applied only when it is Normal,
      // matching what SaveDialogProperties stores.
      this.mDialog.WindowState = applicationOptions.PropertiesDialogWindowState;
      if (this.mDialog.WindowState == FormWindowState.Normal)
      {
        // An empty stored size, such as before any size was saved, leaves the dialog's current
        // size untouched, while the position is still applied.
        if (!size.IsEmpty)
        {
          this.mDialog.Size = size;
        }
        this.mDialog.Location = applicationOptions.PropertiesDialogPosition;
      }
    }

    /// <summary>
    /// Attached to all five "before change" events: both converter singletons reset their error
    /// value before the active item changes.
    /// </summary>
    private void BeforeActiveDataChange()
    {
      Singleton_t<DataBindingConverter_t>.Instance.ResetErrorValue();
      Singleton_t<UserDataNamingConverter_t>.Instance.ResetErrorValue();
    }

    /// <summary>
    /// Geometry is saved and the pages get their Closing calls on every close. A user close is
    /// cancelled and the dialog only hidden, so the same form reappears on the next show. Any other
    /// close reason detaches this handler, hides the form, removes the tab control and button and
    /// drops mDialog, so InitializeDialog builds a new form.
    /// </summary>
    private void HandleFormClosing(object sender, FormClosingEventArgs e)
    {
      this.SaveDialogProperties();
      this.mDataPropertiesPage.Closing();
      CategoriesPropertyPage_t categoriesPropertyPage_t = this.mUserCategoriesPage;
      if (categoriesPropertyPage_t != null)
      {
        categoriesPropertyPage_t.Closing();
      }
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        // The owner is activated before hiding, so focus goes back to the main window.
        if (this.mDialog.Owner != null)
        {
          this.mDialog.Owner.Activate();
        }
        this.mDialog.Hide();
        EventArgs eventArgs = EventArgs.Empty;
        EventHandler eventHandler = this.TabDisplayChanged;
        if (eventHandler != null)
        {
          eventHandler(this, eventArgs);
          return;
        }
        return;
      }
      else
      {
        this.mDialog.FormClosing -= new FormClosingEventHandler(this.HandleFormClosing);
        this.mDialog.Hide();
        // Removing the controls takes the shared tab control out of the old form so it can be
        // placed in a new one.
        this.mDialog.Controls.Clear();
        this.mDialog = null;
        return;
      }
    }

    /// <summary>
    /// Routes the close button through Close so that it takes the same path as any other close.
    /// </summary>
    private void HandleCloseButtonClick(object sender, EventArgs e)
    {
      this.mDialog.Close();
    }

    /// <summary>
    /// Private, so the one instance comes from the Singleton_t base. The pages are made once here
    /// and reused by every handler, while the dialog waits for the first Show call.
    /// </summary>
    private PageManager_t()
    {
      this.mCurrentDataType = PageManager_t.DataType_t.eNone;
      // The window belongs to the main window; each kind of item picks its pages from these.
      this.mOwner = Module1.GetApplication().MainWindowHandle;
      this.mTabControl = new TabControl();
      this.mDataPropertiesPage = new DataPropertiesPage_t();
      this.mRouteDirectionsPage = new RouteDirectionsTab_t();
      this.mProfilePage = new ProfilePage_t();
      this.mGeoCacheLogsPage = new GeoCacheLogsPage_t();
      this.mNotesPage = new NotesPropertyPage_t();
      this.mBulkNotesPage = new BulkNotesPropertyPage_t();
      this.mTagPage = new TagPage_t();
      this.mUserCategoriesPage = new CategoriesPropertyPage_t();
      this.mRouteOptionsPage = new RouteOptionsPage_t();
      this.mBirdsEyeSubscriptionPage = new BirdsEyeSubscriptionPage_t();
      // Made on first use: the pages catch up with what is already active.
      this.ResumePageDisplay();
    }

    private Form mOwner;

    private string mUserDataName;

    /// <summary>
    /// Null until the first ShowPropertiesPage or ShowGraphPage, and again after a close that was
    /// not a user close.
    /// </summary>
    private Form mDialog;

    /// <summary>
    /// Outlives any single dialog; its tabs are the page objects below, added and removed by
    /// DisplayTabPages.
    /// </summary>
    private TabControl mTabControl;

    private DataPropertiesPage_t mDataPropertiesPage;

    private RouteDirectionsTab_t mRouteDirectionsPage;

    private ProfilePage_t mProfilePage;

    private GeoCacheLogsPage_t mGeoCacheLogsPage;

    private NotesPropertyPage_t mNotesPage;

    private BulkNotesPropertyPage_t mBulkNotesPage;

    private TagPage_t mTagPage;

    private CategoriesPropertyPage_t mUserCategoriesPage;

    private RouteOptionsPage_t mRouteOptionsPage;

    private BirdsEyeSubscriptionPage_t mBirdsEyeSubscriptionPage;

    /// <summary>
    /// Selects which stored dialog size is read and written; eNone means nothing is shown and
    /// blocks both.
    /// </summary>
    private PageManager_t.DataType_t mCurrentDataType;

    /// <summary>
    /// True only while an active-data handler runs, so selection events raised during the rebuild
    /// are ignored by HandleSelectionChanged.
    /// </summary>
    private bool mSuspendUpdate;
  }
}
