/*
 * Supplies the rows of a virtual list of route directions. Fill makes one empty slot per direction
 * of the active route, and GetItem builds each row on first request and keeps it. Advanced picks
 * the row layout: a full set of text columns, or a single SimpleDirectionSubItem_t that draws the
 * direction itself. While building advanced rows, the cache records which optional columns
 * received text. Nothing here clears those flags, so once set they stay set across Fill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Pairs a direction index with its row; Item stays null until GetItem builds it.
/// </summary>
internal class CacheElement_t {

  private uint                                    mIndex;
  private ListViewItem                            mItem;

  public CacheElement_t(uint aIndex) {
    mIndex = aIndex;
  }

  public uint Index {
    get {
      return mIndex;
    }
  }

  public ListViewItem Item {
    get {
      return mItem;
    }
    set {
      mItem = value;
    }
  }
}

namespace bc {

  internal class RouteDirectionsListCache_t : IDisposable {

    private List<CacheElement_t>                  mRouteDirectionsCache;
    /// <summary>
    /// Each of these flags turns true once any advanced row built so far has text in that column.
    /// </summary>
    private bool                                  mShowTimeColumn;
    private bool                                  mShowTotalTimeColumn;
    private bool                                  mShowElevationColumn;
    private bool                                  mShowAscent;
    private bool                                  mShowDescent;
    /// <summary>
    /// Read only when a row is built, so changing it does not alter rows already cached; Fill drops
    /// those rows.
    /// </summary>
    private bool                                  mAdvanced;

    public RouteDirectionsListCache_t() {
      mRouteDirectionsCache = new List<CacheElement_t>();
      mAdvanced = false;
    }

    public event RouteDirectionsCacheChangedHandler DisplayCacheChanged;

    public event RouteDirectionsCacheChangedHandler BeforeDisplayCacheChanged;

    public int Count {
      get {
        return mRouteDirectionsCache.Count;
      }
    }

    public bool ShowTimeColumn {
      get {
        return mShowTimeColumn;
      }
    }

    public bool ShowTotalTimeColumn {
      get {
        return mShowTotalTimeColumn;
      }
    }

    public bool ShowElevationColumn {
      get {
        return mShowElevationColumn;
      }
    }

    public bool ShowAscent {
      get {
        return mShowAscent;
      }
    }

    public bool ShowDescent {
      get {
        return mShowDescent;
      }
    }

    public bool Advanced {
      get {
        return mAdvanced;
      }
      set {
        mAdvanced = value;
      }
    }

    protected void raise_DisplayCacheChanged() {
      RouteDirectionsCacheChangedHandler lHandler = DisplayCacheChanged;
      if (lHandler != null) {
        lHandler();
      }
    }

    protected void raise_BeforeDisplayCacheChanged() {
      RouteDirectionsCacheChangedHandler lHandler = BeforeDisplayCacheChanged;
      if (lHandler != null) {
        lHandler();
      }
    }

    /// <summary>
    /// One slot per direction of the active route; the rows themselves are built when first
    /// asked for. Listeners hear before the old rows go and after the new slots stand.
    /// </summary>
    public unsafe void Fill() {
      raise_BeforeDisplayCacheChanged();
      mRouteDirectionsCache.Clear();
      // With no active route, the list stays empty and Count is 0, yet both events still fire.
      if (Module1.GetActiveGroup().ActiveRouteIsKnown()) {
        int lCount = RouteTag_t.Route(Module1.GetActiveGroup().ActiveRouteId()).DirectionCount;
        for (int lIndex = 0; lIndex < lCount; lIndex++) {
          mRouteDirectionsCache.Add(new CacheElement_t((uint)lIndex));
        }
      }
      raise_DisplayCacheChanged();
    }

    /// <summary>
    /// aIndex must lie in 0..Count-1, or the List indexer throws. The active route id is read when
    /// the row is built, not when Fill ran.
    /// </summary>
    public unsafe ListViewItem GetItem(int aIndex) {
      CacheElement_t lElement = mRouteDirectionsCache[aIndex];
      if (lElement.Item == null) {
        lElement.Item = CreateListViewItem(Module1.GetActiveGroup().ActiveRouteId(), lElement.Index);
      }
      return lElement.Item;
    }

    private unsafe ListViewItem CreateListViewItem(gdb.RouteId_t* aRoute, uint aIndex) {

      RouteDirectionIntf_t                        lItem;
      List<ListViewItem.ListViewSubItem>          lSubitems;
      ListViewItem.ListViewSubItem                lImageSubItem;
      ListViewItem.ListViewSubItem                lInstructionSubItem;
      ListViewItem.ListViewSubItem                lLegLengthSubItem;
      ListViewItem.ListViewSubItem                lLegTimeSubItem;
      ListViewItem.ListViewSubItem                lTotalDistanceSubItem;
      ListViewItem.ListViewSubItem                lTotalTimeSubItem;
      ListViewItem.ListViewSubItem                lHeadingSubItem;
      ListViewItem.ListViewSubItem                lPositionSubItem;
      ListViewItem.ListViewSubItem                lElevationSubItem;
      ListViewItem.ListViewSubItem                lAscentSubItem;
      ListViewItem.ListViewSubItem                lDescentSubItem;

      ListViewItem                                lListViewItem;

      RouteTag_t lRouteTag = RouteTag_t.Route(aRoute);

      lItem = lRouteTag.GetDirectionDisplayItem((int)aIndex);

      lSubitems = new List<ListViewItem.ListViewSubItem>();

      // The image cell comes first in both layouts, with empty text and the image kept in its Tag.
      // Advanced rows get 11 cells in all, simple rows 2.
      lImageSubItem = new ListViewItem.ListViewSubItem();
      lImageSubItem.Text = string.Empty;
      lImageSubItem.Tag = new ImageSubItem_t(lItem.Image);
      lSubitems.Add(lImageSubItem);

      if (mAdvanced)
      {
        lInstructionSubItem = new ListViewItem.ListViewSubItem();
        lInstructionSubItem.Text = lItem.Text;
        lSubitems.Add(lInstructionSubItem);

        lLegLengthSubItem = new ListViewItem.ListViewSubItem();
        lLegLengthSubItem.Text = lItem.LegLengthString;
        lSubitems.Add(lLegLengthSubItem);

        lLegTimeSubItem = new ListViewItem.ListViewSubItem();
        lLegTimeSubItem.Text = lItem.LegTimeString;
        lSubitems.Add(lLegTimeSubItem);
        if (!string.IsNullOrEmpty(lItem.LegTimeString))
          mShowTimeColumn = true;

        lTotalDistanceSubItem = new ListViewItem.ListViewSubItem();
        lTotalDistanceSubItem.Text = lItem.TotalDistanceString;
        lSubitems.Add(lTotalDistanceSubItem);

        lTotalTimeSubItem = new ListViewItem.ListViewSubItem();
        lTotalTimeSubItem.Text = lItem.TotalTimeString;
        lSubitems.Add(lTotalTimeSubItem);
        if (!string.IsNullOrEmpty(lItem.TotalTimeString))
          mShowTotalTimeColumn = true;

        lHeadingSubItem = new ListViewItem.ListViewSubItem();
        lHeadingSubItem.Text = lItem.HeadingString;
        lSubitems.Add(lHeadingSubItem);

        lPositionSubItem = new ListViewItem.ListViewSubItem();
        lPositionSubItem.Text = lItem.PositionString;
        lSubitems.Add(lPositionSubItem);

        lElevationSubItem = new ListViewItem.ListViewSubItem();
        lElevationSubItem.Text = lItem.ElevationString;
        lSubitems.Add(lElevationSubItem);
        if (!string.IsNullOrEmpty(lItem.ElevationString))
          mShowElevationColumn = true;

        lAscentSubItem = new ListViewItem.ListViewSubItem();
        lAscentSubItem.Text = lItem.AscentString;
        lSubitems.Add(lAscentSubItem);
        if (!string.IsNullOrEmpty(lItem.AscentString))
          mShowAscent = true;

        lDescentSubItem = new ListViewItem.ListViewSubItem();
        lDescentSubItem.Text = lItem.DescentString;
        lSubitems.Add(lDescentSubItem);
        if (!string.IsNullOrEmpty(lItem.DescentString))
          mShowDescent = true;
      }
      else
      {
        SimpleDirectionSubItem_t                  lSimpleSubItem;

        // Given the route so it can draw route totals on the first row.
        lSimpleSubItem = new SimpleDirectionSubItem_t(lRouteTag);
        lSimpleSubItem.Text = lItem.Text;
        lSubitems.Add(lSimpleSubItem);
      }

      // The first subitem becomes the row's own text cell, and image index 0 is set.
      lListViewItem = new ListViewItem(lSubitems.ToArray(), 0);
      // Drawing code reads the direction back from Tag, e.g. SimpleDirectionSubItem_t.Draw casts
      // it to RouteDirectionIntf_t.
      lListViewItem.Tag = lItem;

      return lListViewItem;
    }

    /// <summary>
    /// Releases nothing; cached rows are left to the garbage collector.
    /// </summary>
    protected virtual void Dispose(bool aDisposing) {
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
