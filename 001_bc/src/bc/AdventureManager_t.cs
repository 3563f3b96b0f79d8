/*
 * Process-wide singleton that forwards adventure operations to a native AdventureManagerImpl_t
 * through Module1 and owns one lazily created wizard controller. Initialize registers the
 * annotation, photo-waypoint and video-waypoint creation tools and adds mGroup to the display
 * group manager. It then initializes the native manager and stores the main form and folder list.
 * The dirty-adventure methods pass straight through to the native manager.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using adv;
using App.Core;

namespace bc
{
    partial class AdventureManager_t : IDisposable
    {
        #region public methods
        public unsafe Adventure_t Add(NativeHandle5* aAdventure)
        {
            return Module1.AddAdventure(mImpl,aAdventure);
        }

        /// <summary>
        /// Passes the address that lies OverlayIdOffset (960) bytes into the native adventure as
        /// its overlay id, so aAdventure must point to a valid adventure.
        /// </summary>
        public unsafe void Delete(adv.Adventure_t* aAdventure)
        {
            Module1.UnregisterAdventure(mImpl,(Standard.NativeOverlayId*)((byte*)aAdventure + OverlayIdOffset));
        }

        public bool HasAdventureSources()
        {
            return AdventureCreationWizardController_t.HasAdventureSources();
        }

        /// <summary>
        /// Every CreationWizard overload and Edit creates the controller on first use and reuses it
        /// afterwards, so one controller serves all wizard requests.
        /// </summary>
        public void CreationWizard(DisplayGroup_t aDisplayGroup,NativeInterop.AdventureList aPossibleAdventures)
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard(aDisplayGroup,aPossibleAdventures);
        }

        public unsafe void CreationWizard(DisplayGroup_t aDisplayGroup,Standard.TrackList* aTrackIds)
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard(aDisplayGroup,aTrackIds);
        }

        public unsafe void CreationWizard(DisplayGroup_t aDisplayGroup,gdb.TrackId_t* aTrackId)
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard(aDisplayGroup,aTrackId);
        }

        public void CreationWizard(DisplayGroup_t aDisplayGroup)
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard(aDisplayGroup);
        }

        public void CreationWizard()
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard();
        }

        /// <summary>
        /// Does nothing if no wizard has been requested yet, because the controller exists only
        /// after a CreationWizard or Edit call.
        /// </summary>
        public void CloseCreationWizard()
        {
            if (this.mCreationWizardController != null)
            {
                this.mCreationWizardController.CloseWizard();
            }
        }

        public void Edit(Adventure_t aAdventure)
        {
            if (this.mCreationWizardController == null)
            {
                this.mCreationWizardController = new AdventureCreationWizardController_t();
            }
            this.mCreationWizardController.ShowWizard(aAdventure);
        }

        /// <summary>
        /// The false argument is passed as given when mGroup is registered with the display group
        /// manager. mMainForm and mFolderList are set only after the native manager is initialized.
        /// </summary>
        public unsafe void Initialize(Form aMainForm, FolderList_t aFolderList)
        {
            Module1.GetApplicationManager().AddTool(
                    ToolType_t.eAnnotationCreate,
                    new AnnotationCreateTool_t());

            Module1.GetApplicationManager().AddTool(
                    ToolType_t.ePhotoWaypointCreate,
                    new PhotoWaypointCreateTool_t());

            Module1.GetApplicationManager().AddTool(
                    ToolType_t.eVideoWaypointCreate,
                    new VideoWaypointCreateTool_t());

            Module1.GetDisplayGroupManager().AddDisplayGroup(mGroup, false);

            Module1.InitializeAdventureManager(mImpl);
            mMainForm = aMainForm;
            mFolderList = aFolderList;
        }

        public unsafe List<NativeInterop.AdventureItem> GetDirtyAdventures()
        {
            return Module1.GetDirtyAdventures(mImpl);
        }

        /// <summary>
        /// This overload only pauses the native manager through Module1.PauseAdventureManager. The
        /// list overload is the one that forwards to Module1.WriteDirtyAdventures.
        /// </summary>
        public unsafe void WriteDirtyAdventures()
        {
            Module1.PauseAdventureManager(mImpl);
        }

        public unsafe void WriteDirtyAdventures(List<NativeInterop.AdventureItem> aList)
        {
            Module1.WriteDirtyAdventures(mImpl,aList);
        }

        /// <summary>
        /// Resumes the native manager, undoing the pause made by the parameterless
        /// WriteDirtyAdventures.
        /// </summary>
        public unsafe void ResetDirtyFlags()
        {
            Module1.ResumeAdventureManager(mImpl);
        }

        #endregion

        #region accessor methods
        private static readonly object mSyncLock = new Object();
        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists. The
        /// inner test under mSyncLock stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static AdventureManager_t Instance
        {
            get
            {
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new AdventureManager_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        public DisplayGroup_t Group
        {
            get
            {
                return mGroup;
            }
        }

        /// <summary>
        /// Queried from the native manager on every access rather than cached.
        /// </summary>
        public unsafe AdventureEvents_t AdventureEvents
        {
            get
            {
                return Module1.GetAdventureEvents(mImpl);
            }
        }

        #endregion

        #region Finalizer and Dispose methods

        private void Cleanup()
        {
        }
        /// <summary>
        /// Cleanup has no body, so Dispose only suppresses finalization.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private data

        static AdventureManager_t mInstance = null;

        /// <summary>
        /// Byte offset of the overlay id within adv.Adventure_t, which must match the native
        /// layout.
        /// </summary>
        private const int OverlayIdOffset = 960;

        #endregion
        #region private data

        System.Windows.Forms.Form mMainForm;

        FolderList_t mFolderList;

        DisplayGroup_t mGroup;

        /// <summary>
        /// Native manager handle passed to every Module1 forwarding call.
        /// </summary>
        unsafe AdventureManagerImpl_t* mImpl;

        AdventureCreationWizardController_t mCreationWizardController;

        #endregion

    } // class
} // namespace
