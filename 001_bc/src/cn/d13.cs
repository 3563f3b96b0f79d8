/*
 * Ties WinForms menus, a toolbar and managed device objects to native, reference-counted objects
 * reached through Module1. The handle classes each hold one raw native pointer and add a reference
 * whenever they store a non-null one. Dispose(true) routes to __Dispose and Dispose(false) to
 * __DisposeFinal. The menu and toolbar build their items from resources and send clicks to the
 * user data editor returned by Module1; the toolbar also refreshes its buttons on selection,
 * itinerary and group-state events. UsbGps_t runs a receive or send by building native databases,
 * observers and transfer objects with a guarded allocate-then-construct step, keeps them in
 * readonly handles and disposes those handles in a fixed order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace cn {
    /// <summary>
    /// Wraps a device id so it can be passed wherever a Predicate&lt;bc.Device_t&gt; is expected,
    /// such as List.Find over a device list.
    /// </summary>
    internal class DeviceIdsMatchPredicate_t {
        /// <summary>
        /// The id every candidate device is compared with; set only by the constructor.
        /// </summary>
        public string mDeviceId;
        public DeviceIdsMatchPredicate_t(string aDeviceId) {
            mDeviceId = aDeviceId;
        }

        /// <summary>
        /// Compares case-insensitively under the current culture, so "ABC" matches "abc". A device
        /// whose DeviceId is null throws NullReferenceException, while a null mDeviceId simply
        /// gives false.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Match(bc.Device_t aDevice) {
            return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Each call makes a new instance and returns its bound Match method, so the delegate keeps
        /// that instance, and with it the id, alive for as long as the delegate is held.
        /// </summary>
        public static Predicate<bc.Device_t> Create(string aDeviceId) {
            return (new DeviceIdsMatchPredicate_t(aDeviceId)).Match;
        }
    }
}


namespace NativeInterop {
    internal partial class MassStorageHandle : global::System.IDisposable 
    {
        #region Member Data
        /// <summary>
        /// Raw native pointer on which this handle holds one reference while it is non-null; null
        /// means the handle is empty.
        /// </summary>
        private unsafe gdx.DorlerenMassStorage_t* mPtr;
        #endregion
        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets corrupted-state exceptions raised in native
        /// code reach handlers in this path on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                __Dispose();
            }
            else
            {
                __DisposeFinal();
            }
        }

        #region Dispose Methods
        /// <summary>
        /// Frees the memory associated in this class, such as managed and unmanaged objects
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            // Comes after Dispose(true), so the runtime never runs finalization for an object that
            // has already been cleaned up.
            global::System.GC.SuppressFinalize(this);
        }
        #endregion
        #region Class Constructors

        /// <summary>
        /// Adds its own reference to a non-null pointer, so the caller keeps the reference it
        /// already had and must still release it. A null pointer gives an empty handle and no
        /// AddRef.
        /// </summary>
        public unsafe MassStorageHandle(gdx.DorlerenMassStorage_t* p)
        {
            mPtr = p;
            if (mPtr != null)
            {
                // The count is raised through the ThreadSafeRefCounter_t view of the same address.
                Module1.AddRef( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
            }
        }


        /// <summary>
        /// Empty handle; Set or a later assignment is needed before Get returns anything usable.
        /// </summary>
        public unsafe MassStorageHandle()
        {
            mPtr = null;
        }
        #endregion Class Constructors
        #region Accessors (excluding virtuals)
        /// <summary>
        /// Returns the pointer without adding a reference. The caller must not release it, and it
        /// stays valid only while some owner, such as this handle, holds a reference.
        /// </summary>
        public unsafe gdx.DorlerenMassStorage_t* Get()
        {
            return mPtr;
        }
        #endregion Accessors (excluding virtuals)
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Assigning the pointer already held does nothing, so the object is never released (and
        /// perhaps freed) just before being re-added. Example: with mPtr == p, Set(p) is a no-op;
        /// Set(q) releases p, then adds a reference to q; Set(null) only releases p.
        /// </summary>
        public unsafe void Set (gdx.DorlerenMassStorage_t* aPtr)
        {
            if (mPtr != aPtr)
            {
                if (mPtr != null)
                {
                     Module1.Release( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
                    
                }
                mPtr = aPtr;
                if (mPtr != null)
                {
                     Module1.AddRef( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
                    
                }
            }
        }


        /// <summary>
        /// Adds one more reference to whatever pointer is already stored and releases nothing; a
        /// null pointer is skipped.
        /// </summary>
        private unsafe void Init()
        {
            if (mPtr != null)
            {
                Module1.AddRef( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
            }
        }

        /// <summary>
        /// Builds a new DevicePointer around this handle and writes it through the ref parameter,
        /// replacing what the caller's variable held.
        /// </summary>
        [SpecialName()]
        public void op_Implicit (ref DevicePointer arg1) 
        {
            arg1 = new DevicePointer(this);
        }
        #endregion Mutators (excluding virtuals)
    }
}


namespace bc {
    internal partial class DeviceMenu_t : global::System.Windows.Forms.ToolStripMenuItem
    {
        #region Member Data
        /// <summary>
        /// Built in InitializeComponent; the library and selection items sit in
        /// mSendToDeviceMenuItem's drop-down, and the other items hang directly under this menu.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem mSendToDeviceMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem mSendLibraryMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem mSendSelectionMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem mReceiveFromDeviceMenuItem;
        private global::System.Windows.Forms.ToolStripSeparator mDeviceUpdateSeparator;
        private global::System.Windows.Forms.ToolStripMenuItem mUpdateDeviceMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem mDeviceInformationMenuItem;
        /// <summary>
        /// Disposed by __Dispose only when non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Class Constructors

        /// <summary>
        /// If InitializeComponent throws, the flag stays false and the finally disposes the base
        /// item before the exception propagates, so a half-built menu is not left holding its
        /// partly made children.
        /// </summary>
        public DeviceMenu_t() 
            : base ()
        {
           global::System.Boolean __setupSehe__ = false;
            try
            {
                InitializeComponent();
                __setupSehe__ = true;
            }
            finally
            {
                if (!__setupSehe__)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion Class Constructors
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Reached only through Dispose(true).
        /// </summary>
        private void __Dispose() 
        {
            if(components != null) 
            {
                ((global::System.IDisposable)(components)).Dispose();  
            }
        }


        /// <summary>
        /// Each name passed to ApplyResources must match an entry in this class's resource file,
        /// and "$this" applies entries to the menu itself. The AddRange order sets the display
        /// order: the send submenu, receive, separator, update, then information. HandleOpening
        /// runs on every DropDownOpening, so item state can be refreshed each time the menu opens.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::bc.DeviceMenu_t));
            this.mSendToDeviceMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mSendLibraryMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mSendSelectionMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mReceiveFromDeviceMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceUpdateSeparator = new global::System.Windows.Forms.ToolStripSeparator();
            this.mUpdateDeviceMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mDeviceInformationMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mSendToDeviceMenuItem.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mSendLibraryMenuItem,
            this.mSendSelectionMenuItem});
            resources.ApplyResources(this.mSendToDeviceMenuItem, "mSendToDeviceMenuItem");
            this.mSendToDeviceMenuItem.Name = "mSendToDeviceMenuItem";
            this.mSendLibraryMenuItem.Name = "mSendLibraryMenuItem";
            resources.ApplyResources(this.mSendLibraryMenuItem, "mSendLibraryMenuItem");
            this.mSendLibraryMenuItem.Click += new global::System.EventHandler(this.HandleSendLibraryToDeviceMenuItemClicked);
            this.mSendSelectionMenuItem.Name = "mSendSelectionMenuItem";
            resources.ApplyResources(this.mSendSelectionMenuItem, "mSendSelectionMenuItem");
            this.mSendSelectionMenuItem.Click += new global::System.EventHandler(this.HandleSendSelectionToDeviceMenuItemClicked);
            resources.ApplyResources(this.mReceiveFromDeviceMenuItem, "mReceiveFromDeviceMenuItem");
            this.mReceiveFromDeviceMenuItem.Name = "mReceiveFromDeviceMenuItem";
            this.mReceiveFromDeviceMenuItem.Click += new global::System.EventHandler(this.HandleReceiveFromDeviceMenuItemClicked);
            this.mDeviceUpdateSeparator.Name = "mDeviceUpdateSeparator";
            resources.ApplyResources(this.mDeviceUpdateSeparator, "mDeviceUpdateSeparator");
            this.mUpdateDeviceMenuItem.Name = "mUpdateDeviceMenuItem";
            resources.ApplyResources(this.mUpdateDeviceMenuItem, "mUpdateDeviceMenuItem");
            this.mUpdateDeviceMenuItem.Click += new global::System.EventHandler(this.HandleUpdateDeviceClicked);
            this.mDeviceInformationMenuItem.Name = "mDeviceInformationMenuItem";
            resources.ApplyResources(this.mDeviceInformationMenuItem, "mDeviceInformationMenuItem");
            this.mDeviceInformationMenuItem.Click += new global::System.EventHandler(this.HandleDeviceInformationClicked);
            this.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mSendToDeviceMenuItem,
            this.mReceiveFromDeviceMenuItem,
            this.mDeviceUpdateSeparator,
            this.mUpdateDeviceMenuItem,
            this.mDeviceInformationMenuItem});
            resources.ApplyResources(this, "$this");
            this.DropDownOpening += new global::System.EventHandler(this.HandleOpening);
        }


        /// <summary>
        /// Runs the same editor call as the toolbar's send button.
        /// </summary>
        private void HandleSendLibraryToDeviceMenuItemClicked (object sender, global::System.EventArgs e) 
        {
            Module1.GetUserDataEditor().SendDisplayGroupToDevice();
        }


        /// <summary>
        /// Sends the editor's current selection rather than the whole group.
        /// </summary>
        private void HandleSendSelectionToDeviceMenuItemClicked (object sender, global::System.EventArgs e) 
        {
            Module1.GetUserDataEditor().SendDataToDevice();
        }


        /// <summary>
        /// Passes null to ShowDeviceUpdate rather than a chosen device.
        /// </summary>
        private void HandleUpdateDeviceClicked (object sender, global::System.EventArgs e) 
        {
            Module1.ShowDeviceUpdate(null);
        }


        /// <summary>
        /// DeviceInformation_t is resolved from the global ServiceLocator at click time, so it must
        /// be registered by then, or GetInstance throws. The dialog parent comes from
        /// FindParentForm applied to the menu's Owner.
        /// </summary>
        private void HandleDeviceInformationClicked (object sender, global::System.EventArgs e) 
        {
            ((global::bc.DeviceInformation_t)(Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<global::bc.DeviceInformation_t>()))
            .ShowDeviceInformation(Module1.FindParentForm(((global::System.Windows.Forms.Control)(this.Owner))), null)
            ;
        }
        #endregion Mutators (excluding virtuals)
        #region Virtual Methods
        /// <summary>
        /// base.Dispose(true) sits in the finally, so the base menu item is disposed even when
        /// __Dispose throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try 
                {
                    __Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Virtual Methods
    }
}


namespace bc {
    internal partial class DeviceSendReceiveToolbar_t : NativeInterop.ClickThroughToolStrip_t
    {
        #region Member Data
        /// <summary>
        /// Image-only buttons created in InitializeComponent and enabled or disabled through
        /// UpdateButtons.
        /// </summary>
        private global::System.Windows.Forms.ToolStripButton mSendDisplayGroupToDeviceButton;
        private global::System.Windows.Forms.ToolStripButton mRecieveFromDeviceButton;
        private System.ComponentModel.Container components = null;
        #endregion
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Must be called after construction: it subscribes to four sources reached through
        /// Module1, then syncs the buttons once. Each call adds another set of subscriptions.
        /// </summary>
        public void Initialize () 
        {

            // The selection event passes the newly selected DisplayGroup_t, which the handler
            // ignores.
            Module1.GetSelection().Events().DisplayGroupSelectionChanged += (new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged))
            ;

            // Showing the trip itinerary can change which buttons apply, so it triggers a refresh
            // too.
            Module1.GetTripView().IteniraryShown += new global::System.EventHandler(this.HandleTripIteniraryShown);
            // A device's group that gets ready (a unit found and read) or goes changes where the group can be sent.
            Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged += new DisplayGroupReadyStateChangedHandler_t(HandleDisplayGroupSelectionChanged);
            // Removal uses the same handler, since only the current state matters, not which group
            // changed.
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(HandleDisplayGroupSelectionChanged);
            // Initial sync, so the buttons are right before any event fires.
            UpdateButtons();
        }


        /// <summary>
        /// SuspendLayout and ResumeLayout(false) wrap the item setup, so adding the buttons
        /// triggers no layout pass. Both buttons are 23x22, unscaled, and treat magenta pixels as
        /// transparent.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::bc.DeviceSendReceiveToolbar_t));
            this.mSendDisplayGroupToDeviceButton = new global::System.Windows.Forms.ToolStripButton();
            this.mRecieveFromDeviceButton = new global::System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            this.mSendDisplayGroupToDeviceButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSendDisplayGroupToDeviceButton.Image = ((global::System.Drawing.Image)(resources.GetObject("mSendDisplayGroupToDeviceButton.Image")));
            this.mSendDisplayGroupToDeviceButton.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mSendDisplayGroupToDeviceButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mSendDisplayGroupToDeviceButton.Name = "mSendDisplayGroupToDeviceButton";
            this.mSendDisplayGroupToDeviceButton.Size = new global::System.Drawing.Size(23, 22);
            this.mSendDisplayGroupToDeviceButton.ToolTipText = resources.GetString("mSendDisplayGroupToDeviceButton.ToolTipText");
            this.mSendDisplayGroupToDeviceButton.Click += new global::System.EventHandler(this.HandleSendDisplayGroupToDeviceClicked);
            this.mRecieveFromDeviceButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRecieveFromDeviceButton.Image = ((global::System.Drawing.Image)(resources.GetObject("mRecieveFromDeviceButton.Image")));
            this.mRecieveFromDeviceButton.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mRecieveFromDeviceButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.mRecieveFromDeviceButton.Name = "mRecieveFromDeviceButton";
            this.mRecieveFromDeviceButton.Size = new global::System.Drawing.Size(23, 22);
            this.mRecieveFromDeviceButton.ToolTipText = resources.GetString("mRecieveFromDeviceButton.ToolTipText");
            this.mRecieveFromDeviceButton.Click += new global::System.EventHandler(this.HandleRecieveFromDeviceClicked);
            this.ImageScalingSize = new global::System.Drawing.Size(19, 19);
            this.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mSendDisplayGroupToDeviceButton,
            this.mRecieveFromDeviceButton});
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Forwards to the editor; the toolbar itself holds no transfer state.
        /// </summary>
        private void HandleRecieveFromDeviceClicked (object sender, global::System.EventArgs e) 
        {
            Module1.GetUserDataEditor().ReceiveFromDevice();
        }


        /// <summary>
        /// Same editor call as the menu's "send library" item.
        /// </summary>
        private void HandleSendDisplayGroupToDeviceClicked (object sender, global::System.EventArgs e) 
        {
            Module1.GetUserDataEditor().SendDisplayGroupToDevice();
        }


        /// <summary>
        /// The argument is unused; UpdateButtons recomputes everything from the current state.
        /// </summary>
        private void HandleDisplayGroupSelectionChanged (DisplayGroup_t aNewSelectedGroup) 
        {
            UpdateButtons();
        }


        /// <summary>
        /// Event arguments are unused for the same reason.
        /// </summary>
        private void HandleTripIteniraryShown (object aSender, global::System.EventArgs aArgs) 
        {
            UpdateButtons();
        }
        #endregion Mutators (excluding virtuals)

        #region Virtual Methods
        /// <summary>
        /// base.Dispose(true) runs in the finally, so the tool strip is disposed even when
        /// __Dispose throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try 
                {
                    __Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Virtual Methods
    }
}


namespace bc {
    internal partial class DeviceUpdateNotification_t : Notification_t
    {
        #region Events
        /// <summary>
        /// Backing delegate for ShowDetailsClick, changed only through the synchronized accessors.
        /// </summary>
        private global::System.EventHandler mShowDetailsClick;
        #endregion
        #region Member Data
        /// <summary>
        /// May be set to null by HandleDeviceDeleted. mDeviceName keeps the name read at
        /// construction, so the name stays available after that.
        /// </summary>
        private Device_t mDevice;
        private string mDeviceName;
        private global::System.Windows.Forms.ToolStripMenuItem mShowDetails;
        #endregion
        #region Event Invokers

        /// <summary>
        /// Copies the delegate to a local before the null test, so a concurrent remove between the
        /// test and the call cannot leave it null.
        /// </summary>
        [SpecialName]
        protected void raise_ShowDetailsClick(object value0, global::System.EventArgs value1) 
        {
            var tmp = mShowDetailsClick;
            if (tmp != null)
            {
                tmp(value0, value1);
            }
        }

        #endregion Event Invokers
        #region Class Constructors

        /// <summary>
        /// aDevice must be non-null because ShortName is read straight away. mShowDetails is
        /// created before Init, so Init can use it. If Init throws, the base notification is
        /// disposed before the exception propagates.
        /// </summary>
        public DeviceUpdateNotification_t(Device_t aDevice, [MarshalAs(UnmanagedType.U1)] bool aUseWebUpdater) 
            : base ()
        {
            mDevice = aDevice;
            mDeviceName = aDevice.ShortName;
            mShowDetails = new global::System.Windows.Forms.ToolStripMenuItem();
            global::System.Boolean __setupSehe__ = false;
            try
            {
                Init(aUseWebUpdater);
                __setupSehe__ = true;
            }
            finally
            {
                if (!__setupSehe__)
                {
                    base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// Same as the other constructor with aUseWebUpdater set to false.
        /// </summary>
        public DeviceUpdateNotification_t(Device_t aDevice) 
            : base ()
        {
            mDevice = aDevice;
            mDeviceName = aDevice.ShortName;
            mShowDetails = new global::System.Windows.Forms.ToolStripMenuItem();
            global::System.Boolean __setupSehe__ = false;
            try
            {
                Init(false);
                __setupSehe__ = true;
            }
            finally
            {
                if (!__setupSehe__)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion Class Constructors
        #region Event Accessors

        /// <summary>
        /// Synchronized accessors lock on the instance, so concurrent subscribes or unsubscribes
        /// cannot lose a handler; Combine and Remove each build a new delegate.
        /// </summary>
        public event global::System.EventHandler ShowDetailsClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                mShowDetailsClick = (global::System.EventHandler)global::System.Delegate.Combine(mShowDetailsClick, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                mShowDetailsClick = (global::System.EventHandler)global::System.Delegate.Remove (mShowDetailsClick, value);
            }
        }

        #endregion Event Accessors
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Compares object identity, not Equals, so mDevice is cleared only when the very object
        /// held here is the one removed.
        /// </summary>
        private void HandleDeviceDeleted (DisplayGroup_t aDevice) 
        {
            if ((object) aDevice == (object)mDevice)
            {
                mDevice = null;
            }
        }
        #endregion Mutators (excluding virtuals)
        #region Virtual Methods
        /// <summary>
        /// ReleaseResources runs first, and base.Dispose(true) runs in the finally even if it
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try 
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Virtual Methods
    }
}


namespace bc {
    internal partial class MassStorageFactory_t
    {
        #region Member Data
        /// <summary>
        /// Created with the object and never replaced, so every caller of Devices() shares and can
        /// change this one list.
        /// </summary>
        private global::System.Collections.Generic.List<bc.Device_t> mDevices = new global::System.Collections.Generic.List<bc.Device_t>();
        #endregion
        #region Class Constructors

        public MassStorageFactory_t() 
            : base ()
        {
        }
        #endregion Class Constructors
        #region Accessors (excluding virtuals)
        /// <summary>
        /// Returns the live list, not a copy; changes made by callers show up for everyone.
        /// </summary>
        public global::System.Collections.Generic.List<bc.Device_t> Devices()
        {
            return mDevices;
        }
        #endregion Accessors (excluding virtuals)
    }
}


namespace NativeInterop {
    internal unsafe partial class NonsyncTransferHandle : global::System.IDisposable 
    {
        #region Member Data
        /// <summary>
        /// Static pointer set once by the static constructor to (void*)-1, a value that differs
        /// from null.
        /// </summary>
        private static void* mcFinalizedPtr;
        /// <summary>
        /// Native transfer object held by this handle; null when empty.
        /// </summary>
        private bc.NonsyncTransfer_t* mPtr;
        #endregion

        /// <summary>
        /// Dispose(true) routes to __Dispose, and Dispose(false) to __DisposeFinal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                __Dispose();
            }
            else
            {
                __DisposeFinal();
            }
        }

        #region Dispose Methods
        /// <summary>
        /// Frees the memory associated in this class, such as managed and unmanaged objects
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
        #endregion
        #region Class Constructors

        /// <summary>
        /// Runs once, before the type is first used.
        /// </summary>
        static NonsyncTransferHandle() 
        {
            mcFinalizedPtr = (void*)(-1); 
        }


        public NonsyncTransferHandle()
        {
            mPtr = null;
        }
        #endregion Class Constructors
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Shorthand for the overload with null, which empties the handle.
        /// </summary>
        public void Reset() 
        {
            Reset(null);
        }
        #endregion Mutators (excluding virtuals)
    }
}


namespace bc {
    internal unsafe partial class UsbGps_t : bc.DataDevice_t
    {
        #region Member Data
        /// <summary>
        /// Returned unchanged by UnitId, SoftwareVersion and PartNumber, which match the true Has*
        /// properties below.
        /// </summary>
        private uint mUnitId;
        private ushort mSoftwareVersion;
        private string mPartNumber;
        /// <summary>
        /// The readonly handles are created once per device and disposed, in reverse order of this
        /// list, at the end of Dispose(true).
        /// </summary>
        private readonly NativeInterop.GeocacheVisitLog mDeviceId;
        private readonly NativeInterop.GpsObserverHandle mDeviceObserver;
        private readonly NativeInterop.NonsyncTransferHandle mTransferAlgorithm;
        private readonly NativeInterop.DatabasePointer mReceivingDB;
        #endregion
        #region Properties
        /// <summary>
        /// This device never creates data; it only reports identity values and transfers.
        /// </summary>
        public override bool CanCreateData
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            { return false; }
        }


        public override bool HasUnitId
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            { return true; }
        }


        public override bool HasSoftwareVersion
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            { return true; }
        }


        public override bool HasPartNumber
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get
            { return true; }
        }
        #endregion

        #region Accessors (excluding virtuals)
        public override uint UnitId() 
        {
            return mUnitId;
        }


        public override ushort SoftwareVersion() 
        {
            return mSoftwareVersion;
        }


        public override string PartNumber() 
        {
            return mPartNumber;
        }


        /// <summary>
        /// Always reports the GPS device type, whatever unit is attached.
        /// </summary>
        public override gdx.DeviceType_t DeviceType() 
        {
            return (gdx.DeviceType_t.DeviceTypeGps);
        }
        #endregion Accessors (excluding virtuals)
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Does nothing after shutdown. The order matters: the old observer is dropped first, the
        /// received database is installed, and only then is a new observer built on GdbDatabase(),
        /// so it watches the new data before the base class finishes.
        /// </summary>
        public override void FinishedReceiving () 
        {
            if (!HasShutdown())
            {
                mDeviceObserver.Reset(null);
                Database(mReceivingDB);

                // Raw memory comes first and construction second. If @new returns null,
                // dataObserver stays null and the handle is left empty.
                GpsDataObserver_t* rawObserver = (GpsDataObserver_t*)Module1.@new(28u);
                GpsDataObserver_t* dataObserver = null;
                bool constructed = false;
                try
                {
                    if (rawObserver != null)
                    {
                        dataObserver = Module1.ConstructGpsDataObserver(rawObserver, this.GdbDatabase(), this);
                    }
                    constructed = true;
                }
                finally
                {
                    // Frees the raw block only when construction threw; after success the observer
                    // handle owns the object.
                    if (!constructed)
                    {
                        Module1.delete((void*)rawObserver);
                    }
                }
                mDeviceObserver.Reset(dataObserver);

                base.FinishedReceiving();
            }
        }


        /// <summary>
        /// Runs with no shutdown check. It clears the database object stored 76 bytes into the
        /// receiving database and installs nothing. Then it rebuilds the observer on the device's
        /// current database, and Reset drops the previous observer only after the new one exists.
        /// </summary>
        public override void FinishedReceivingWithError () 
        {
            Module1.ClearDatabase(*(gdb.Database_t**)((byte*)mReceivingDB.op_MemberSelection() + 76));

            GpsDataObserver_t* rawObserver = (GpsDataObserver_t*)Module1.@new(28u);
            GpsDataObserver_t* dataObserver = null;
            bool constructed = false;
            try
            {
                if (rawObserver != null)
                {
                    dataObserver = Module1.ConstructGpsDataObserver(rawObserver, this.GdbDatabase(), this);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)rawObserver);
                }
            }
            mDeviceObserver.Reset(dataObserver);

            base.FinishedReceivingWithError();
        }


        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void FinishedSendingWithError () 
        {
            base.FinishedSendingWithError();
        }


        /// <summary>
        /// Builds a NonsyncTransfer_t bound to this device with the same guarded allocation, then
        /// Reset replaces any earlier transfer object held by the handle.
        /// </summary>
        protected override void CreateTransferAlgorithm () 
        {
            NonsyncTransfer_t* rawTransfer = (NonsyncTransfer_t*)Module1.@new(132u);
            NonsyncTransfer_t* transfer = null;
            bool constructed = false;
            try
            {
                if (rawTransfer != null)
                {
                    transfer = Module1.ConstructNonsyncTransfer(rawTransfer, this);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)rawTransfer);
                }
            }
            mTransferAlgorithm.Reset(transfer);
        }
        #endregion Mutators (excluding virtuals)
        #region Accessors (excluding virtuals)
        /// <summary>
        /// Returns the handle's pointer cast to the base transfer type; no reference is added, so
        /// the handle stays the owner.
        /// </summary>
        protected override GpsDataTransfer_t* TransferAlgorithm() 
        {
            return (GpsDataTransfer_t*)NativeInterop.NonsyncTransferHandle.op_PointerDereference(mTransferAlgorithm);
        }
        #endregion Accessors (excluding virtuals)
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Makes a fresh, empty database for each receive and replaces the previous one through
        /// Reset; if allocation returns null, the handle ends up empty.
        /// </summary>
        protected override void PrepareForReceive () 
        {
            global::gfi.Database_t* rawDatabase = (global::gfi.Database_t*)Module1.@new(276u);
            global::gfi.Database_t* __p0 = null;
            bool constructed = false;
            try
            {
                if (rawDatabase != null)
                {
                    __p0 = Module1.ConstructDatabase(rawDatabase);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete((void*)rawDatabase);
                }
            }

            mReceivingDB.Reset(__p0);
        }


        /// <summary>
        /// Needs PrepareForReceive and CreateTransferAlgorithm to have run first. It reads the
        /// database pointer stored 76 bytes into the prepared object and starts a receive into it,
        /// passing false where a send passes true.
        /// </summary>
        protected override void StartReceiveTransfer () 
        {
            global::gdb.Database_t* __p0 = *(gdb.Database_t**)((byte*)mReceivingDB.op_MemberSelection() + 76);

            Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), __p0, gdx.XferDirection_t.XferDirectionReceive, false);
        }


        /// <summary>
        /// Sending reads the device's current database directly, so there is nothing to build
        /// first.
        /// </summary>
        protected override void PrepareForSend () 
        {
        }


        /// <summary>
        /// Transfers from GdbDatabase() in the send direction, using the object made by
        /// CreateTransferAlgorithm.
        /// </summary>
        protected override void StartSendTransfer () 
        {
            Module1.StartTransfer(mTransferAlgorithm.op_MemberSelection(), this.GdbDatabase(), gdx.XferDirection_t.XferDirectionSend, true);
        }
        #endregion Mutators (excluding virtuals)
        #region Virtual Methods
        /// <summary>
        /// Each try/finally level makes sure the later steps still run when an earlier one throws:
        /// ReleaseResources, then base, then the receiving database, transfer, observer and
        /// device-id handles. With disposing false, only base.Dispose(false) runs and the handle
        /// fields are not touched.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try 
                {
                    ReleaseResources();
                }
                finally
                {
	                try
	                {
                        base.Dispose(true);
	                }
	                finally
	                {
	                    try
	                    {
                            mReceivingDB.Dispose();
	                    }
	                    finally
	                    {
	                        try
	                        {
                                mTransferAlgorithm.Dispose();
	                        }
	                        finally
	                        {
	                            try
	                            {
                                    mDeviceObserver.Dispose();
	                            }
	                            finally
	                            {
                                    mDeviceId.Dispose();
	                            }
	                        }
	                    }
	                }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Virtual Methods
    }
}


namespace NativeInterop {
    internal unsafe partial class UsbGpsHandle : global::System.IDisposable 
    {
        #region Member Data
        /// <summary>
        /// Native device pointer on which this handle holds one reference while it is non-null.
        /// </summary>
        private gdx.UsbGps_t* mPtr;
        #endregion
        #region Class Constructors

        /// <summary>
        /// Adds its own reference to a non-null pointer; the caller's reference is unaffected.
        /// </summary>
        public UsbGpsHandle(gdx.UsbGps_t* p)
        {
            mPtr = p;
            if (mPtr != null)
            {
                  Module1.AddRef( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
                 
            }
            
        }

        #endregion Class Constructors
        #region Accessors (excluding virtuals)
        /// <summary>
        /// Returns the pointer without adding a reference, so it is valid only while a reference is
        /// held elsewhere.
        /// </summary>
        public gdx.UsbGps_t* Get() 
        {
            return mPtr;
        }
        #endregion Accessors (excluding virtuals)
        #region Mutators (excluding virtuals)
        /// <summary>
        /// Adds one more reference to the stored pointer and skips null.
        /// </summary>
        private void Init()
        {
            if (mPtr != null)
            {
                Module1.AddRef( ((App.Core.ThreadSafeRefCounter_t*)mPtr) );
            }
        }

        /// <summary>
        /// Writes a new DevicePointer wrapping this handle into the caller's variable.
        /// </summary>
        [SpecialName()]
        public void op_Implicit (ref DevicePointer arg1) 
        {
            arg1 = new DevicePointer(this);
        }
        #endregion Mutators (excluding virtuals)

        /// <summary>
        /// Dispose(true) routes to __Dispose, and Dispose(false) to __DisposeFinal.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                __Dispose();
            }
            else
            {
                __DisposeFinal();
            }
        }

        #region Dispose Methods
        /// <summary>
        /// Frees the memory associated in this class, such as managed and unmanaged objects
        /// </summary>
        public void Dispose() 
        {
            Dispose(true);
            // Keeps the finalization path from running again for an object already disposed.
            global::System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
