/*
 * Keeps the map's overlay layer in step with overlay downloads, database edits and display-group
 * changes. Initialize hooks database and application events, which queue or cancel downloads or
 * ask for a refresh; downloader progress and completion events lead to RefreshMapOverlays, either
 * at once or after a 3-second timer that batches progress. Handlers and the refresh share two
 * pieces of state: mRefreshAllOverlays, which forces a full replace, and mChangedJnxTiles, a
 * native list of changed tiles for a partial update. Completion events reach subscribers only
 * after the refresh has been attempted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Microsoft.Win32;
using System.Security;


namespace bc
{
    partial class OverlayManager_t : NativeInterop.Singleton_t<OverlayManager_t>, IDisposable
    {
        #region Event Delegate Objects

        /// <summary>
        /// Backing delegates for the public events below; the add and remove accessors combine into
        /// them, and the raise_ methods call them when non-null.
        /// </summary>
        KmlOverlayProgressHandler_t mKmlOverlayProgressChanged;
        JnxOverlayDownloadHandler_t mJnxOverlayCompleted;
        KmlOverlayDownloadHandler_t mKmlOverlayCompleted;

        #endregion

        #region Private Data

        OverlayDataDownloader_t mOverlayDataDownloader;
        /// <summary>
        /// Batches progress refreshes: created in Initialize, started by both progress handlers and
        /// stopped at the start of every refresh.
        /// </summary>
        System.Windows.Forms.Timer mRefreshTimer;

        readonly NativeInterop.RegionShapeOverlayHandle mDownloadOverlay;
        readonly NativeInterop.SharedObjectHandle mChangedJnxTiles;
        readonly NativeInterop.ServiceFailureReporterHandle mServiceFailureReporter;

        /// <summary>
        /// Set by any change that cannot be described tile by tile; the next refresh that is not
        /// held back replaces every overlay and then clears it.
        /// </summary>
        bool mRefreshAllOverlays;

        readonly NativeInterop.ResourceHandle mQueuedJovlTransfers;
        #endregion

        #region Public Methods

        public unsafe void Initialize()
        {
            // Initialize must run once before any downloader or database event arrives, since the
            // progress handlers use this timer.
            mRefreshTimer = new System.Windows.Forms.Timer();
            mRefreshTimer.Enabled = false;
            // 3000 ms, so the first progress event after a refresh is followed by one refresh
            // three seconds later; events at 0, 1 and 2 seconds all land in that single refresh at
            // 3 seconds.
            mRefreshTimer.Interval = 3000;
            mRefreshTimer.Tick += new EventHandler(HandleTick);

            // The Kml and Jnx handlers share names; the delegate type picks the matching overload.
            mOverlayDataDownloader.KmlOverlayProgressChanged += new KmlOverlayProgressHandler_t(HandleOverlayProgressChanged);
            mOverlayDataDownloader.KmlOverlayCompleted += new KmlOverlayDownloadHandler_t(HandleOverlayCompleted);

            mOverlayDataDownloader.JnxOverlayProgressChanged += new JnxOverlayProgressHandler_t(HandleOverlayProgressChanged);
            mOverlayDataDownloader.JnxOverlayCompleted += new JnxOverlayDownloadHandler_t(HandleOverlayCompleted);

            mOverlayDataDownloader.DownloadsCanceled += new EventHandler(HandleCanceledDownloads);

            //
            // Connect database events.
            //
            Module1.GetSelection().DatabaseEvents().KmlOverlayDataChangeKey += new DatabaseKmlOverlayDataChangeKeyEventHandler_t(HandleKmlOverlayDataChangeKey);
            Module1.GetSelection().DatabaseEvents().KmlOverlayDatasCleared += new DatabaseEventHandler_t(HandleKmlOverlayDatasCleared);
            Module1.GetSelection().DatabaseEvents().KmlOverlayDataErase += new DatabaseKmlOverlayDataEraseEventHandler_t(HandleKmlOverlayDataErase);
            Module1.GetSelection().DatabaseEvents().KmlOverlayDataInsert += new DatabaseKmlOverlayDataInsertEventHandler_t(HandleKmlOverlayDataInsert);
            Module1.GetSelection().DatabaseEvents().KmlOverlayDataUpdate += new DatabaseKmlOverlayDataUpdateEventHandler_t(HandleKmlOverlayDataUpdate);

            Module1.GetSelection().DatabaseEvents().JnxOverlayDataChangeKey += new DatabaseJnxOverlayDataChangeKeyEventHandler_t(HandleJnxOverlayDataChangeKey);
            Module1.GetSelection().DatabaseEvents().JnxOverlayDatasCleared += new DatabaseEventHandler_t(HandleJnxOverlayDatasCleared);
            Module1.GetSelection().DatabaseEvents().JnxOverlayDataErase += new DatabaseJnxOverlayDataEraseEventHandler_t(HandleJnxOverlayDataErase);
            Module1.GetSelection().DatabaseEvents().JnxOverlayDataInsert += new DatabaseJnxOverlayDataInsertEventHandler_t(HandleJnxOverlayDataInsert);
            Module1.GetSelection().DatabaseEvents().JnxOverlayDataUpdate += new DatabaseJnxOverlayDataUpdateEventHandler_t(HandleJnxOverlayDataUpdate);
            // Bulk erase is hooked too, but it only refreshes when overlays were among the erased
            // items.
            Module1.GetSelection().DatabaseEvents().BulkErase += new DatabaseBulkEraseHandler_t(HandleBulkErase);

            //
            // Connect application events.
            //
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);

            // Downloads are resumed only after the progress and completion handlers above are in
            // place to receive their events.
            Module1.GetUserDataEditor().ResumeAllDownloads();

            // Draws the current overlays once at start-up; with no tiles listed this takes the
            // full-replace path.
            RefreshMapOverlays();
        }

         void Cleanup()
         {
         }

        /// <summary>
        /// The singleton starts with its downloader, an empty set of changed tiles and no download
        /// overlay; Initialize connects it.
        /// </summary>
        private unsafe OverlayManager_t()
        {
            mOverlayDataDownloader = new OverlayDataDownloader_t();
            mDownloadOverlay = new NativeInterop.RegionShapeOverlayHandle();
            mChangedJnxTiles = new NativeInterop.SharedObjectHandle();
            // Native storage for the changed-tile list, zeroed so its first and last pointers are
            // equal and the list starts empty; the handle holds it until Dispose.
            Standard.aih* changedTiles = (Standard.aih*)Module1.@new(12);
            *changedTiles = default(Standard.aih);
            mChangedJnxTiles.Reset(changedTiles);
            mServiceFailureReporter = new NativeInterop.ServiceFailureReporterHandle(null);
            mQueuedJovlTransfers = new NativeInterop.ResourceHandle(null);
        }

        public unsafe void AddOverlayDownloads(gdb.JnxOverlayDataId_t* aId)
        {
            // Queues the overlay on the downloader; its progress and completion come back through
            // the handlers hooked in Initialize.
            mOverlayDataDownloader.QueueDownload(aId);
        }

        public unsafe void RemoveOverlayDownloads(gdb.KmlOverlayDataId_t* aId)
        {
            mOverlayDataDownloader.CancelDownload(aId);
        }


        public unsafe void AddOverlayDownloads(gdb.KmlOverlayDataId_t* aId)
        {
            mOverlayDataDownloader.QueueDownload(aId);
        }

        public unsafe void RemoveOverlayDownloads(gdb.JnxOverlayDataId_t* aId)
        {
            mOverlayDataDownloader.CancelDownload(aId);
        }

        public void AbortAllDownloads()
        {
            mOverlayDataDownloader.Abort();
        }

        public unsafe void UpdateOverlay(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
        {
            // Hands the changed Jnx overlay to the map layer at once, without queueing a download.
            Module1.UpdateJnxOverlay(aId, aOverlay);
        }

       
        #endregion

        #region Overlay Download Events

        public event KmlOverlayProgressHandler_t KmlOverlayProgressChanged
        {
            // Synchronized locks on this instance for each add and remove, so subscriptions made
            // on different threads do not overwrite one another.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mKmlOverlayProgressChanged = (KmlOverlayProgressHandler_t)Delegate.Combine(mKmlOverlayProgressChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mKmlOverlayProgressChanged = (KmlOverlayProgressHandler_t)Delegate.Remove(mKmlOverlayProgressChanged, value);
            }
        }

        protected unsafe void raise_KmlOverlayProgressChanged(gdb.KmlOverlayDataId_t* value0, gdb.KmlGroundOverlayId_t* value1, int value2)
        {
            if (mKmlOverlayProgressChanged != null)
            {
                mKmlOverlayProgressChanged(value0, value1, value2);
            }
        }

        public event JnxOverlayDownloadHandler_t JnxOverlayCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mJnxOverlayCompleted = (JnxOverlayDownloadHandler_t)Delegate.Combine(mJnxOverlayCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mJnxOverlayCompleted = (JnxOverlayDownloadHandler_t)Delegate.Remove(mJnxOverlayCompleted, value);
            }
        }

        protected unsafe void raise_JnxOverlayCompleted(gdb.JnxOverlayDataId_t* value0, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool value1)
        {
            if (mJnxOverlayCompleted != null)
            {
                mJnxOverlayCompleted(value0, value1);
            }
        }

        public event KmlOverlayDownloadHandler_t KmlOverlayCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mKmlOverlayCompleted = (KmlOverlayDownloadHandler_t)Delegate.Combine(mKmlOverlayCompleted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mKmlOverlayCompleted = (KmlOverlayDownloadHandler_t)Delegate.Remove(mKmlOverlayCompleted, value);
            }
        }

        protected unsafe void raise_KmlOverlayCompleted(gdb.KmlOverlayDataId_t* value0)
        {
            if (mKmlOverlayCompleted != null)
            {
                mKmlOverlayCompleted(value0);
            }
        }

        private unsafe void HandleOverlayProgressChanged(gdb.KmlOverlayDataId_t* aOverlayDataId, gdb.KmlGroundOverlayId_t* aGroundOverlayId, int aProgress)
        {
            // Kml progress carries no tile change info, so the whole overlay set is marked for
            // replacement and the refresh waits for the timer.
            mRefreshAllOverlays = true;
            StartRefreshTimer();

            raise_KmlOverlayProgressChanged(aOverlayDataId, aGroundOverlayId, aProgress);
        }

        private unsafe void HandleOverlayCompleted(gdb.KmlOverlayDataId_t* aOverlayDataId)
        {
            // The refresh comes before subscribers hear of the completion, so unless it is held
            // back they see the finished overlay already drawn.
            RefreshMapOverlays();

            raise_KmlOverlayCompleted(aOverlayDataId);
        }

        /// <summary>
        /// Each changed tile is kept, so the next refresh hands the map only what changed.
        /// </summary>
        private unsafe void HandleOverlayProgressChanged(gdb.JnxOverlayDataId_t* aOverlayDataId, map.OverlayChangeInfo_t* aChange, Standard.NativeString* aUrl, jnx.DownloadState_t aState)
        {
            // A report without change info adds nothing to the list but still arms the timer; this
            // handler raises no event of its own.
            if (aChange != null)
            {
                Module1.AppendOverlayChange(mChangedJnxTiles.op_MemberSelection(), aChange);
            }
            StartRefreshTimer();
        }

        private unsafe void HandleOverlayCompleted(gdb.JnxOverlayDataId_t* aOverlayDataId, bool aHasFailedDownloads)
        {
            RefreshMapOverlays();

            raise_JnxOverlayCompleted(aOverlayDataId, aHasFailedDownloads);
        }

        private void HandleCanceledDownloads(Object aSender, EventArgs aArgs)
        {
            // Whatever progress was batched is flushed now instead of on the next tick.
            StopRefreshTimer();
            RefreshMapOverlays();
        }

        #endregion

        #region DatabaseEvents_t Implementation

        private unsafe void HandleKmlOverlayDataChangeKey(gdb.KmlOverlayDataId_t* aOldKey, gdb.KmlOverlayDataId_t* aNewKey)
        {
        }

        private void HandleKmlOverlayDatasCleared()
        {
            // Cancels on the downloader first, then forces a full replace, since no tile list can
            // describe a whole clear.
            mOverlayDataDownloader.Cancel();
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }

        private unsafe void HandleKmlOverlayDataErase(gdb.KmlOverlayDataId_t* aId)
        {
            // Only this overlay's download is cancelled; the full replace then drops it from the
            // map.
            RemoveOverlayDownloads(aId);
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }
      
        /// <summary>
        /// A new custom overlay is downloaded before it shows on the map.
        /// </summary>
        private unsafe void HandleKmlOverlayDataInsert(gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay, Standard.KmlOverlayDataList* aGroundOverlays)
        {
            AddOverlayDownloads(aId);
        }

        private unsafe void HandleKmlOverlayDataUpdate(gdb.KmlOverlayDataId_t* aId, gdb.KmlOverlayData_t* aOverlay)
        {
            // A Kml update queues no new download; the map is simply rebuilt with the new data.
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }

        private unsafe void HandleJnxOverlayDataUpdate(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
        {
            // The overlay is pushed to the map layer first, then a full replace redraws everything
            // from the display database.
            UpdateOverlay(aId, aOverlay);
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }

        private unsafe void HandleJnxOverlayDataChangeKey(gdb.JnxOverlayDataId_t* aOldKey, gdb.JnxOverlayDataId_t* aNewKey)
        {
        }

        private void HandleJnxOverlayDatasCleared()
        {
            mOverlayDataDownloader.Cancel();
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }

        private unsafe void HandleJnxOverlayDataErase(gdb.JnxOverlayDataId_t* aId)
        {
            // Calls the downloader directly, the same step RemoveOverlayDownloads takes for a Jnx
            // id.
            mOverlayDataDownloader.CancelDownload(aId);
            mRefreshAllOverlays = true;
            RefreshMapOverlays();
        }

        private unsafe void HandleJnxOverlayDataInsert(gdb.JnxOverlayDataId_t* aId, gdb.JnxOverlayData_t* aOverlay)
        {
           bool queueDownload = false;

           // The type decides whether the new overlay needs a download: the three Predefined_
           // types listed go straight to the map layer, and every other type is queued.
           int overlayType = aOverlay->type;

           switch (overlayType)
           {
               case (int)gdb.JnxOverlayData_t.Type_t.Predefined_Google:
               case (int)gdb.JnxOverlayData_t.Type_t.Predefined_Google_MapsMe:
               case (int)gdb.JnxOverlayData_t.Type_t.Predefined_Google_MapsWithIdsFromOtherDevices:
                   queueDownload = false;
                   break;
               default:
                   queueDownload = true;
                   break;
           }

            if (queueDownload)
            {
                AddOverlayDownloads(aId);
            }
            else
            {
                Module1.UpdateJnxOverlay(aId, aOverlay);
            }
        }
        #endregion

        #region GlobalModuleEvents_t implementation

        unsafe void HandleDisplayGroupSelectionChanged(DisplayGroup_t aDisplayGroup)
        {
            mRefreshAllOverlays = true;
            RefreshMapOverlays();

            // Get returns null until a download overlay exists; only then is its area redrawn for
            // the newly selected group.
            if (mDownloadOverlay.Get() != null)
            {
                UpdateSelectedArea(Module1.GetOverlayArea(mDownloadOverlay.op_MemberSelection()));
            }
        }

        #endregion
    
        #region IDisposable Implementation

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool aDisposing)
        {
            // Native handles are released only on an explicit Dispose; with aDisposing false
            // nothing is done.
            if(aDisposing)
            {
                // Cleanup runs first, and each handle release sits in the finally of the one
                // before, so a throw still lets every later handle be disposed; the order is
                // queued transfers, failure reporter, changed tiles, download overlay.
                try
                {
                    Cleanup();
                }
                finally
                {
                    try
                    {
                        mQueuedJovlTransfers.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            mServiceFailureReporter.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mChangedJnxTiles.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    mDownloadOverlay.Dispose();
                                }
                                finally
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Methods

        private unsafe void RefreshMapOverlays()
        {
            // The timer is stopped first, so a refresh from any caller also cancels a pending
            // tick; if the refresh is then held back, nothing rearms the timer until the next
            // progress event.
            StopRefreshTimer();

            gdb.Database_t* DisplayDatabase = Module1.GetSelection().DisplayDatabase();

            // The refresh runs while the map is still, or while either of two integer fields in
            // the display database is non-zero; otherwise it is skipped, and the flag and changed
            // tiles wait for a later call.
            if ((Module1.IsMapMoving(Module1.GetMapInterface()) == false) || (*(int*)((byte*)DisplayDatabase + 188) != 0) || (*(int*)((byte*)DisplayDatabase + 228) != 0))
            {
                // Full replace when asked for or when no tile changed; otherwise only the listed
                // tiles are updated. For example, two Jnx progress events with change info leave
                // two entries and the flag false, so UpdateMapOverlays runs; one Kml progress
                // event in between sets the flag and turns the same refresh into a full replace.
                if ((mRefreshAllOverlays == true) || (mChangedJnxTiles.op_MemberSelection()->_Myfirst == mChangedJnxTiles.op_MemberSelection()->_Mylast))
                {
                    Module1.ReplaceMapOverlays(Module1.GetMapInterface(), DisplayDatabase);
                    // The downloader gets the same display database the map was rebuilt from.
                    mOverlayDataDownloader.ReplaceOverlays(DisplayDatabase);
                }
                else
                {
                   Module1.UpdateMapOverlays(Module1.GetMapInterface(), NativeInterop.SharedObjectHandle.op_PointerDereference(mChangedJnxTiles));
                }

                // Cleared after either path, as the map has now been given every change so far.
                mRefreshAllOverlays = false;

                //
                // Clear our set of changed tiles, something probably changed now, and the
                // map is aware of it.
                //
                Standard.OverlayChangeInfoList* changedTiles = (Standard.OverlayChangeInfoList*)mChangedJnxTiles.op_MemberSelection();

                // The list is emptied in place rather than freed: its bookkeeping is released, the
                // entries are destroyed, and last is reset to first so the empty check above holds
                // next time.
                Module1.ReleaseContainerBase((Standard._Container_base0*)changedTiles);
                Module1.DestroyOverlayChangeRange(changedTiles, changedTiles->_Myfirst, changedTiles->_Mylast);
                changedTiles->_Mylast = changedTiles->_Myfirst;
            }
        }

        /// <summary>
        /// The download overlay is drawn again over the area of the selected overlays.
        /// </summary>
        private unsafe void UpdateSelectedArea(void* aArea)
        {
            Module1.SetOverlayArea(mDownloadOverlay.op_MemberSelection(), aArea);
        }

        private void HandleTick(Object sender, EventArgs e)
        {
            RefreshMapOverlays();
        }

        private void StartRefreshTimer()
        {
            // Starting only when stopped keeps the first event's deadline; later events do not
            // push a running timer back.
            if (mRefreshTimer.Enabled == false)
            {
                mRefreshTimer.Start();
            }
        }

        private void StopRefreshTimer()
        {
            if (mRefreshTimer.Enabled == true)
            {
                mRefreshTimer.Stop();
            }
        }

        private unsafe void HandleBulkErase(Standard.WaypointList2* aWpts,
                                     Standard.RouteList* aRtes,
                                     Standard.TrackList* aTrks,
                                     Standard.CustomOverlayList* aKovls,
                                     Standard.JnxOverlaysSet* aJovls,
                                     Standard.GroundOverlayList* aGovls)
        {
            // Waypoints, routes, tracks and ground overlays are ignored here; only a non-empty
            // custom overlay list or Jnx overlay set triggers the full refresh.
            if ((aKovls->_Mysize != 0) || (aJovls->_Mysize != 0))
            {
                mRefreshAllOverlays = true;
                RefreshMapOverlays();
            }
        }

        #endregion

    }
}
