/*
 * Fills a large-icon list view with an adventure's data in nine groups and turns its context menu
 * and keys into open, delete, paste and main-track actions. RefreshList clears the items and
 * disposes the pending thumbnail requests, then walks the adventure's database with the Module1
 * enumerators. Waypoints go through AddWaypoint, which picks a group and image for each. Every
 * item is built by AddItem and carries its tag object, which ShowProperties, PerformDeletion and
 * HandleSetAsMainTrackClick read back. A photo item starts with the plain waypoint image and is
 * handed to Add as an ImageRequest_t; the background worker's DoWork draws its thumbnail off the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  partial class AdventureUserDataList_t
  {
    /// <summary>
    /// Indexes of the images LoadAdventureImages puts in the list's image list; photo thumbnails
    /// are added after them.
    /// </summary>
    private const int gcMainTrackImage = 0;
    private const int gcTrackImage = 1;
    private const int gcVideoImage = 2;
    private const int gcAnnotationImage = 3;
    private const int gcWaypointImage = 4;
    private const int gcGeocacheImage = 5;
    private const int gcBirdseyeImage = 6;
    private const int gcOverlayImage = 7;
    private const int gcRouteImage = 8;
    /// <summary>
    /// Width and height in pixels of every image in the list's image list, and of each square photo
    /// thumbnail the worker draws.
    /// </summary>
    private const int gcImageSize = 48;

    /// <summary>
    /// The list of an adventure's data, grouped by kind, with thumbnails of its photos. It follows
    /// the adventure's database through a native observer and refreshes after each change.
    /// </summary>
    public unsafe AdventureUserDataList_t()
    {
      // Large-icon view is what shows the groups and image list below. MultiSelect lets
      // PerformDeletion act on several items at once. HideSelection false keeps the selection
      // drawn while focus is in a menu or dialog.
      View = View.LargeIcon;
      MultiSelect = true;
      HideSelection = false;
      LargeImageList = new ImageList();
      LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
      LargeImageList.ImageSize = new Size(gcImageSize, gcImageSize);
      // Runs after ColorDepth and ImageSize are set, so the loaded images take 32-bit depth and
      // the 48 by 48 size.
      Module1.LoadAdventureImages(LargeImageList);

      mTrackGroup = new ListViewGroup("Tracks");
      mPhotoGroup = new ListViewGroup("Photos");
      mVideoGroup = new ListViewGroup("Videos");
      mAnnotationGroup = new ListViewGroup("Notes");
      mWaypointGroup = new ListViewGroup("Waypoints");
      mGeocacheGroup = new ListViewGroup("Geocaches");
      mBirdseyeGroup = new ListViewGroup("BirdsEye imagery");
      mOverlayGroup = new ListViewGroup("Overlays");
      mRouteGroup = new ListViewGroup("Routes");
      // Groups show in the order of this array, whatever order RefreshList adds items in.
      Groups.AddRange(new ListViewGroup[] { mTrackGroup, mPhotoGroup, mVideoGroup, mAnnotationGroup, mWaypointGroup, mGeocacheGroup, mBirdseyeGroup, mOverlayGroup, mRouteGroup });

      // The four items are kept in fields and are not put in the strip here; the strip starts
      // empty and its Opening event goes to HandleMenuOpening.
      mOpenMenu = new ToolStripMenuItem("Open", null, HandleOpenMenuClick);
      mSetAsMainTrackItem = new ToolStripMenuItem("Set as main track", null, HandleSetAsMainTrackClick);
      mDeleteMenu = new ToolStripMenuItem("Delete", null, HandleDeleteMenuClick);
      mPasteMenu = new ToolStripMenuItem("Paste", null, HandlePasteClicked);
      ContextMenuStrip = new ContextMenuStrip();
      ContextMenuStrip.Opening += HandleMenuOpening;
      KeyDown += HandleKeyDown;

      // The list owns its pending thumbnail requests: RefreshList disposes every one before
      // emptying the list.
      mPendingImageRequests = new List<ImageRequest_t>();
      mImageCreator = new BackgroundWorker();
      // Cancellation support is what lets DoWork read CancellationPending at its end.
      mImageCreator.WorkerSupportsCancellation = true;
      mImageCreator.DoWork += HandleImageCreateDoWork;
      mImageCreator.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleImageCreateCompleted);

      // Docked over the whole list, the picture box shows the loading image; it starts hidden, and
      // RefreshList hides it again once an adventure is set.
      mLoadingImage = new PictureBox();
      mLoadingImage.Dock = DockStyle.Fill;
      mLoadingImage.SizeMode = PictureBoxSizeMode.CenterImage;
      mLoadingImage.Image = Resources.AdventureWizard.Loading.Get();
      mLoadingImage.Visible = false;
      Controls.Add(mLoadingImage);

      // Database transactions reach HandleTransactionComplete through this events object, which is
      // passed to the native observer built next.
      DatabaseEventsImpl_t events = new DatabaseEventsImpl_t();
      events.TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
      AdventureUserDataListObserver_t* memory = (AdventureUserDataListObserver_t*)Module1.@new(12u);
      // When the native allocation returns null, no observer is constructed and the handle wraps
      // null.
      mObserver = new NativeInterop.ObserverHandle2(memory == null ? null : Module1.ConstructAdventureUserDataListObserver(memory, events));
    }

    /// <summary>
    /// The list is made again from the adventure's database: tracks (the main one marked),
    /// waypoints by kind (photos get thumbnails), routes and overlays.
    /// </summary>
    private unsafe void RefreshList()
    {
      SelectedIndices.Clear();
      Items.Clear();
      // Requests from the previous fill point at items that were just removed, so each is disposed
      // before new ones are queued.
      foreach (ImageRequest_t request in mPendingImageRequests)
      {
        request.Dispose();
      }
      mPendingImageRequests.Clear();
      Module1.LoadAdventureImages(LargeImageList);
      // With no adventure the list stays empty, and the loading image keeps whatever visibility it
      // had.
      if (mAdventure == null)
      {
        return;
      }
      mLoadingImage.Visible = false;
      adv.Adventure_t* adventure = mAdventure.Adventure;
      gdb.Database_t* data = Module1.GetAdventureDatabase(adventure);
      // BeginUpdate stops redrawing while many items are added. The finally makes EndUpdate run
      // even if an enumerator throws; without it the list would stay frozen.
      BeginUpdate();
      try
      {
        // A tag that cannot be made from the id comes back null and is skipped. The adventure's
        // main track gets image 0; every other track gets image 1.
        Module1.ForEachTrack(data, (aId, aTrack) =>
        {
          TrackTag_t tag = TrackTag_t.Track((gdb.TrackId_t*)aId);
          if (tag != null)
          {
            AddItem(tag, tag.Name, mTrackGroup, Module1.IsAdventureMainTrack(adventure, (gdb.TrackId_t*)aId) ? gcMainTrackImage : gcTrackImage);
          }
        });
        // AddWaypoint returns early on a null tag, so no check is needed here.
        Module1.ForEachWaypoint(data, (aId, aWaypoint) => AddWaypoint(WaypointTag_t.Waypoint((gdb.WaypointId_t*)aId)));
        Module1.ForEachRoute(data, (aId, aRoute) =>
        {
          RouteTag_t tag = RouteTag_t.Route((gdb.RouteId_t*)aId);
          if (tag != null)
          {
            AddItem(tag, tag.Name, mRouteGroup, gcRouteImage);
          }
        });
        // KML overlays go to the Overlays group; the JNX overlay data below goes to BirdsEye
        // imagery.
        Module1.ForEachKmlOverlayData(data, (aId, aOverlay) =>
        {
          KmlOverlayTag_t tag = KmlOverlayTag_t.Overlay((gdb.KmlOverlayDataId_t*)aId);
          if (tag != null)
          {
            AddItem(tag, tag.Name, mOverlayGroup, gcOverlayImage);
          }
        });
        Module1.ForEachJnxOverlayData(data, (aId, aOverlay) =>
        {
          JnxOverlayTag_t tag = JnxOverlayTag_t.Overlay((gdb.JnxOverlayDataId_t*)aId);
          if (tag != null)
          {
            AddItem(tag, tag.Name, mBirdseyeGroup, gcBirdseyeImage);
          }
        });
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// The tests run in order and the first match wins. A geocache that is also a photo lands in
    /// Geocaches, and only a waypoint that matches none of the first four tests goes to Waypoints.
    /// </summary>
    private void AddWaypoint(WaypointTag_t aTag)
    {
      if (aTag == null)
      {
        return;
      }
      if (aTag.HasGeocacheData)
      {
        AddItem(aTag, aTag.Name, mGeocacheGroup, gcGeocacheImage);
      }
      else if (aTag.IsVideoWaypoint)
      {
        AddItem(aTag, aTag.Name, mVideoGroup, gcVideoImage);
      }
      else if (aTag.IsGeotaggedPhoto)
      {
        // A photo keeps the plain waypoint image unless it has a file path; only then is a
        // thumbnail request made.
        ListViewItem item = AddItem(aTag, aTag.Name, mPhotoGroup, gcWaypointImage);
        if (aTag.PhotoWaypoint != null && !string.IsNullOrEmpty(aTag.PhotoWaypoint.FilePath))
        {
          Add(new ImageRequest_t(item, aTag.PhotoWaypoint.FilePath, gcImageSize));
        }
      }
      else if ((int)aTag.Symbol == (int)DorlerenSymbol_t.BaseCamp_Annotation)
      {
        AddItem(aTag, aTag.Name, mAnnotationGroup, gcAnnotationImage);
      }
      else
      {
        AddItem(aTag, aTag.Name, mWaypointGroup, gcWaypointImage);
      }
    }

    /// <summary>
    /// The item is created with its group, so it shows in that group as soon as it is added. It is
    /// returned so a caller can tie a thumbnail request to it.
    /// </summary>
    private ListViewItem AddItem(object aTag, string aName, ListViewGroup aGroup, int aImageIndex)
    {
      ListViewItem item = new ListViewItem(aName, aImageIndex, aGroup);
      item.Tag = aTag;
      Items.Add(item);
      return item;
    }

    /// <summary>
    /// The one selected item becomes the program's selection and its properties open.
    /// </summary>
    private void ShowProperties()
    {
      // With no item or several items selected, nothing happens.
      if (SelectedItems.Count == 1)
      {
        Module1.GetSelection().Set(SelectedItems[0].Tag);
        Module1.GetUserDataEditor().ShowProperties();
      }
    }

    /// <summary>
    /// After one confirmation the selected items are deleted from the adventure's data.
    /// </summary>
    public unsafe void PerformDeletion()
    {
      // An empty selection returns before the dialog, so no confirmation is asked for.
      if (SelectedItems.Count == 0 || !Module1.ShowDeleteConfirmation(false, false, DeleteConfirmationDialog_t.Mode_t.eData))
      {
        return;
      }
      // The tags are copied out first, so the loop below does not walk SelectedItems while
      // deletions are being made.
      List<object> tags = new List<object>();
      foreach (ListViewItem item in SelectedItems)
      {
        tags.Add(item.Tag);
      }
      foreach (object tag in tags)
      {
        // Deletion works through the program's selection. Each tag is made the selection in turn
        // and deleted on its own, and the selection is cleared at the end.
        Module1.GetSelection().Set(tag);
        Module1.DeleteSelectedData(Module1.GetSelection().DataStore(), Module1.GetSelection().DisplayDatabase());
      }
      Module1.GetSelection().Clear();
    }

    /// <summary>
    /// Files on the clipboard (photos, videos, data files) are imported into the adventure.
    /// </summary>
    private void Paste()
    {
      // Only a file-drop list is pasted. Text or images on the clipboard are ignored, and so is a
      // paste with no adventure set.
      if (mAdventure != null && Clipboard.ContainsFileDropList())
      {
        System.Collections.Specialized.StringCollection files = Clipboard.GetFileDropList();
        // The StringCollection is copied into a string array because that is what ImportFiles
        // takes.
        string[] paths = new string[files.Count];
        files.CopyTo(paths, 0);
        Module1.GetUserDataEditor().ImportFiles(paths, mAdventure);
      }
    }

    private unsafe void HandleSetAsMainTrackClick(object aSender, EventArgs aArgs)
    {
      // Only a single selected track counts; any other selection does nothing.
      TrackTag_t tag = SelectedItems.Count == 1 ? SelectedItems[0].Tag as TrackTag_t : null;
      if (tag != null && mAdventure != null)
      {
        Module1.SetAdventureMainTrack(mAdventure.Adventure, tag.Id);
        // The list is refreshed at once so the main-track image moves to the new track.
        RefreshList();
      }
    }

    /// <summary>
    /// The worker makes a thumbnail of the request's photo, no larger than its image size.
    /// </summary>
    private void HandleImageCreateDoWork(object aSender, DoWorkEventArgs aArgs)
    {
      // Result is set before the work, so the completed handler gets the request even when loading
      // fails and no image is set.
      ImageRequest_t request = (ImageRequest_t)aArgs.Argument;
      aArgs.Result = request;
      try
      {
        using (Image photo = Image.FromFile(request.ImagePath))
        {
          // The smaller of the two ratios fits the photo inside the square and keeps its aspect.
          // For example, a 480 by 320 photo gives min(48/480, 48/320) = 0.1, so it is drawn 48 by
          // 32 at offset (0, 8).
          double scale = Math.Min((double)request.ImageSize / photo.Width, (double)request.ImageSize / photo.Height);
          Bitmap thumbnail = new Bitmap(request.ImageSize, request.ImageSize);
          using (Graphics graphics = Graphics.FromImage(thumbnail))
          {
            // Max(1, ...) keeps a very thin photo at least one pixel wide or high.
            int width = Math.Max(1, (int)(photo.Width * scale));
            int height = Math.Max(1, (int)(photo.Height * scale));
            graphics.DrawImage(photo, (request.ImageSize - width) / 2, (request.ImageSize - height) / 2, width, height);
          }
          request.Image = thumbnail;
        }
      }
      catch (System.IO.IOException)
      {
        // A photo that is gone keeps the waypoint image.
      }
      catch (OutOfMemoryException)
      {
        // So does a file that is no image (Image.FromFile's answer to it).
      }
      // When cancellation was asked for, the run is marked cancelled; reading Result in
      // RunWorkerCompleted then throws.
      aArgs.Cancel = mImageCreator.CancellationPending;
    }
  }
}
