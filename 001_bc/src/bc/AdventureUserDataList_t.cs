/*
 * A ListView that lists the user data of one adventure. DisplayContent attaches a native observer
 * to that adventure, and each completed transaction it reports reloads the whole list. Thumbnails
 * are made one at a time on a BackgroundWorker: requests that arrive while it is busy wait in a
 * first-in, first-out queue, and each completion starts the next one. Keys and a context menu
 * built on demand lead to properties, deletion, paste, undo and redo. Disposal stops following the
 * adventure, cancels the worker and frees the queued requests and menu items, and only then
 * disposes the observer handle.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using NativeInterop;
using Standard;

namespace bc{
  partial class AdventureUserDataList_t: ListView{
    public unsafe void DisplayContent(Adventure_t aAdventure) {
      // Passing the adventure already shown does nothing, so the observer is never attached twice.
      // Passing null clears the rows and shows the loading image.
      if (mAdventure != aAdventure) {
        mAdventure = aAdventure;
        if (aAdventure != null) {
          Module1.AttachObserver(mObserver.op_MemberSelection(), aAdventure);
          RefreshList();
        } else {
          ClearContent();
          mLoadingImage.Visible = true;
        }
      }
    }

    public unsafe void ClearContent() {
      // The observer is reset before the rows go. ReleaseResources also relies on this during
      // disposal.
      Module1.ResetObserver(mObserver.op_MemberSelection());
      this.SelectedIndices.Clear();
      this.Items.Clear();
    }


    protected override void OnDoubleClick(EventArgs aEventArgs){
      base.OnDoubleClick(aEventArgs);
      ShowProperties();
    }


    protected override void OnKeyUp(KeyEventArgs e){
      base.OnKeyUp(e);

      // Only Ctrl+V, Ctrl+Z and Ctrl+Y are taken, and they act on key up. Other keys pass on
      // untouched.
      if(e.Control){
        switch(e.KeyCode){
          case Keys.V:
            e.Handled = true;
            Paste();
          break;
          case Keys.Z:
            e.Handled = true;
            Module1.GetUserDataEditor().Undo();
          break;
          case Keys.Y:
            e.Handled = true;
            Module1.GetUserDataEditor().Redo();
          break;
        }
      }
    }


    void Add(ImageRequest_t aRequest){
      // Only one image is made at a time. For example, if three requests arrive together, the
      // first runs and the other two wait in arrival order.
      if(mImageCreator.IsBusy){
        mPendingImageRequests.Add(aRequest);
      } else {
        mImageCreator.RunWorkerAsync(aRequest);
      }
    }


    unsafe void HandleTransactionComplete(Standard.TableChanges* aTableChanges){
      // The change set is not read; any change reloads everything.
      RefreshList();
    }


    void HandleDeleteMenuClick(object sender, EventArgs e){
      PerformDeletion();
    }


    void HandleImageCreateCompleted(object sender, RunWorkerCompletedEventArgs e){
      // After a cancellation neither the result nor the queue is handled, so queued requests stay
      // until ReleaseResources disposes them.
      if(!e.Cancelled){
        if(e.Result != null){
          ImageRequest_t result = (ImageRequest_t) e.Result;
          if(result.Image != null){
            LargeImageList.Images.Add(result.Image);
            // The image was just appended, so its index is Count - 1. With three images already in
            // the list, the new one gets index 3.
            result.ListViewItem.ImageIndex = LargeImageList.Images.Count - 1;
          }
          if(result != null){
            result.Dispose();
          }
        }

        if(mPendingImageRequests.Count != 0){
          // Takes the oldest waiting request, keeping first-in, first-out order.
          ImageRequest_t aRequest = mPendingImageRequests[0];
          mPendingImageRequests.RemoveAt(0);
          mImageCreator.RunWorkerAsync(aRequest);
        }
      }
    }


    void HandleKeyDown(object sender, KeyEventArgs e){
      if(e.KeyCode == Keys.Return){
        e.Handled = true;
        ShowProperties();
      }

      if(e.KeyCode == Keys.Delete){
        // Delete deletes unless Ctrl and Alt are both held.
        if(!e.Control || !e.Alt){
          e.Handled = true;
          PerformDeletion();
        }
      }
    }


    void HandleMenuOpening(object sender, CancelEventArgs e){
      // The menu is rebuilt on every opening. One selected item gives Open, then Set as main track
      // (for a track whose ImageIndex is not 0), then Delete. Several selected items give Delete
      // only. When at most one item is selected, Paste is added if the clipboard holds a file drop
      // list.
      this.ContextMenuStrip.Items.Clear();

      if(this.SelectedItems.Count == 1){
        this.ContextMenuStrip.Items.Add(mOpenMenu);
        this.ContextMenuStrip.Items.Add(new ToolStripSeparator());

        if((this.SelectedItems[0].Group == mTrackGroup) &&
            (this.SelectedItems[0].ImageIndex != 0)){
          this.ContextMenuStrip.Items.Add(mSetAsMainTrackItem);
          this.ContextMenuStrip.Items.Add(new ToolStripSeparator());
        }

        this.ContextMenuStrip.Items.Add(mDeleteMenu);
      }

      if(this.SelectedItems.Count > 1){
        this.ContextMenuStrip.Items.Add(mDeleteMenu);
      } else if(Clipboard.ContainsFileDropList()){
        this.ContextMenuStrip.Items.Add(mPasteMenu);
      }

      // An empty menu, such as with nothing selected and no files on the clipboard, is not shown.
      e.Cancel = this.ContextMenuStrip.Items.Count == 0;
    }


    void HandleOpenMenuClick(object sender, EventArgs e){
      ShowProperties();
    }


    void HandlePasteClicked(object sender, EventArgs e){
      Paste();
    }


    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing){
      if (aDisposing) {
        // The nested finally blocks make the base disposal and then the observer disposal run even
        // if an earlier step throws. The observer goes last, after ClearContent has reset it.
        try {
          ReleaseResources();
        }
        finally {
          try {
            base.Dispose(true);
          }
          finally {
            mObserver.Dispose();
          }
        }
      }
      else base.Dispose(false);
    }


    /// <summary>
    /// The list stops following its adventure; the image worker is asked to stop, the requests
    /// still waiting and the menu items (not always in the menu) go.
    /// </summary>
    private void ReleaseResources(){
      ClearContent();
      // The null checks let disposal work on fields that were never assigned.
      if(mImageCreator != null){
        mImageCreator.CancelAsync();
        // Unhooked so that a completion arriving after disposal does not run
        // HandleImageCreateCompleted or start another request.
        mImageCreator.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(HandleImageCreateCompleted);
        mImageCreator.Dispose();
      }
      if(mPendingImageRequests != null){
        foreach(ImageRequest_t request in mPendingImageRequests){
          request.Dispose();
        }
        mPendingImageRequests.Clear();
      }
      foreach(ToolStripMenuItem item in new ToolStripMenuItem[]{ mOpenMenu, mSetAsMainTrackItem, mDeleteMenu, mPasteMenu }){
        if(item != null){
          item.Dispose();
        }
      }
    }

    private BackgroundWorker mImageCreator;
    /// <summary>
    /// Requests waiting for the worker, oldest first.
    /// </summary>
    private System.Collections.Generic.List<ImageRequest_t> mPendingImageRequests;
    private ToolStripMenuItem mOpenMenu;
    private ToolStripMenuItem mSetAsMainTrackItem;
    private ToolStripMenuItem mDeleteMenu;
    private ToolStripMenuItem mPasteMenu;

    private ListViewGroup mTrackGroup;
    private ListViewGroup mPhotoGroup;
    private ListViewGroup mVideoGroup;
    private ListViewGroup mAnnotationGroup;
    private ListViewGroup mWaypointGroup;
    private ListViewGroup mGeocacheGroup;
    private ListViewGroup mBirdseyeGroup;
    private ListViewGroup mOverlayGroup;
    private ListViewGroup mRouteGroup;

    private Adventure_t mAdventure;
    private readonly NativeInterop.ObserverHandle2 mObserver;
    private PictureBox mLoadingImage;

    private partial class ImageRequest_t: IDisposable{
      public ImageRequest_t(ListViewItem aListViewItem, string aImagePath, int aImageSize){
        mListViewItem = aListViewItem;
        mImagePath = aImagePath;
        mImageSize = aImageSize;
        mImage = null;
      }


      public ListViewItem ListViewItem{
        get{
          return mListViewItem;
        }
      }


      public string ImagePath{
        get {
          return mImagePath;
        }
      }


      public int ImageSize {
        get {
          return mImageSize;
        }
      }


      public Image Image {
        get {
          return mImage;
        }
        set {
          mImage = value;
        }
      }

      /// <summary>
      /// The image made for the row is the request's own (the list keeps a copy).
      /// </summary>
      private void ReleaseResources(){
        if(mImage != null){
          mImage.Dispose();
          mImage = null;
        }
      }

      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool aDisposing){
        if (aDisposing) {
          ReleaseResources();
        }
      }


      public void Dispose(){
        Dispose(true);
        System.GC.SuppressFinalize(this);
      }


      private ListViewItem mListViewItem;
      private string mImagePath;
      private int mImageSize;
      private Image mImage;
    }
  }
}
