/*
 * Keeps the transfer options on show for one device chosen from a native device registry list,
 * loading them from that device's entry and writing them back. Initialize reads the list into
 * mDevices and picks a selection. Setting SelectedDeviceIndex raises SelectedDeviceChanged and
 * then copies the entry's five stored settings into the fields through the property setters, each
 * of which raises its own event. HasChanges compares the fields with the selected entry, and
 * SaveSettings or SaveSettingsForAllDevices write them out through Module1's commit calls. Entries
 * are reached by raw pointer arithmetic over a start/end pair held by mDevices, so every count and
 * address assumes 732-byte entries.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal unsafe partial class DeviceTransferOptionPanelController_t : IDisposable
    {
        /// <summary>
        /// One parameterless signature shared by all six change events; handlers get neither sender
        /// nor value and must read the property back.
        /// </summary>
        public delegate void DeviceTransferOptionChangedHandler_t();

        /// <summary>
        /// Backing delegates for the six events; each is null while no handler is attached.
        /// </summary>
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mSelectedDeviceChanged;
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mStripShapingPointsUpdated;
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mSendOriginalRouteUpdated;
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mAlwaysMatchMapUpdated;
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mSimplifyTracksUpdated;
        private DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t mMaximumTrackPointsUpdated;

        /// <summary>
        /// The block returned by op_MemberSelection holds the address of the first entry in its
        /// first int and the end address 4 bytes on; GetDevice and every count read these two ints.
        /// </summary>
        private readonly NativeInterop.NativeWrapper mDevices;

        /// <summary>
        /// -1 means no selection; the setter stores any int, so only HasSelectedDeviceSettings
        /// tells whether the index is in range.
        /// </summary>
        private int mSelectedDeviceIndex;

        /// <summary>
        /// The five option fields are working copies; they differ from the selected entry until
        /// SaveSettings writes them back.
        /// </summary>
        private bool mStripShapingPoints;

        private bool mSendOriginalRoute;

        private bool mAlwaysMatchMap;

        private bool mSimplifyTracks;

        /// <summary>
        /// Copied into and out of the entry's int slot without any range check.
        /// </summary>
        private int mMaximumTrackPoints;

        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            SelectedDeviceChanged
        {
            // Synchronized locks the instance, so add and remove on all six events serialize
            // against one another.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine with a null field returns the new handler itself, so the first
                // subscription needs no special case.
                mSelectedDeviceChanged =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mSelectedDeviceChanged,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the field unchanged; removing the
                // last one sets it back to null.
                mSelectedDeviceChanged =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mSelectedDeviceChanged,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_SelectedDeviceChanged()
        {
            // Copying the field to a local before the null test keeps a concurrent remove from
            // nulling it between the check and the call.
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mSelectedDeviceChanged;
            if ((object)value != null) value.Invoke();
        }

        /// <summary>
        /// Raised by the StripShapingPoints setter, including from UpdateSettings when a device is
        /// selected.
        /// </summary>
        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            StripShapingPointsUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mStripShapingPointsUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mStripShapingPointsUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mStripShapingPointsUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mStripShapingPointsUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_StripShapingPointsUpdated()
        {
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mStripShapingPointsUpdated;
            if ((object)value != null) value.Invoke();
        }

        /// <summary>
        /// Also raised when clearing StripShapingPoints forces SendOriginalRoute to false.
        /// </summary>
        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            SendOriginalRouteUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSendOriginalRouteUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mSendOriginalRouteUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSendOriginalRouteUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mSendOriginalRouteUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_SendOriginalRouteUpdated()
        {
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mSendOriginalRouteUpdated;
            if ((object)value != null) value.Invoke();
        }

        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            AlwaysMatchMapUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAlwaysMatchMapUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mAlwaysMatchMapUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAlwaysMatchMapUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mAlwaysMatchMapUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_AlwaysMatchMapUpdated()
        {
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mAlwaysMatchMapUpdated;
            if ((object)value != null) value.Invoke();
        }

        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            SimplifyTracksUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mSimplifyTracksUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mSimplifyTracksUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mSimplifyTracksUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mSimplifyTracksUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_SimplifyTracksUpdated()
        {
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mSimplifyTracksUpdated;
            if ((object)value != null) value.Invoke();
        }

        public event DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t
            MaximumTrackPointsUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mMaximumTrackPointsUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Combine(mMaximumTrackPointsUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mMaximumTrackPointsUpdated =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)
                    Delegate.Remove(mMaximumTrackPointsUpdated,
                        (Delegate)(object)
                        (value as DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t));
            }
        }

        [SpecialName]
        protected void raise_MaximumTrackPointsUpdated()
        {
            var value =
                (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                mMaximumTrackPointsUpdated;
            if ((object)value != null) value.Invoke();
        }

        /// <summary>
        /// Empty hook that Dispose(true) runs before releasing the device list.
        /// </summary>
        private void OnDispose()
        {
        }

        /// <summary>
        /// The settings of the device at aIndex in the list built by Initialize (732-byte entries).
        /// </summary>
        private gdx.DeviceRegistry_t* GetDevice(int aIndex)
        {
            // Address is start + aIndex × 732, so index 2 lies 1464 bytes past the start; there is
            // no bounds check, so a negative or too large index points outside the list.
            return (gdx.DeviceRegistry_t*)(*(int*)mDevices.op_MemberSelection() + aIndex * 732);
        }

        /// <summary>
        /// Writes the options on show into every listed device, not only the selected one.
        /// </summary>
        public void SaveSettingsForAllDevices()
        {
            var devices = mDevices.op_MemberSelection();
            // Count is the byte span divided by the entry size: a span of 2196 gives 3 entries, an
            // empty list gives 0 and the loop does nothing.
            var count = (*(int*)((byte*)devices + 4) - *(int*)devices) / 732;
            // Every entry receives the same five values and its own commits; the selection is not
            // changed and no events fire.
            for (var index = 0; index < count; ++index)
                SaveSettings(GetDevice(index));
        }

        public void Initialize(uint? aUnitId)
        {
            // The list object is built in a 12-byte native allocation that ReadDeviceRegistry
            // fills.
            var entries = (Standard.DeviceEntry*)Module1.@new(12u);
            Standard.DeviceEntry* list;
            var constructed = false;
            // If ReadDeviceRegistry throws, constructed stays false and the finally frees the
            // allocation before the exception leaves; on success the list passes to mDevices, and
            // a null allocation leaves list null.
            try
            {
                list = entries != null ? Module1.ReadDeviceRegistry(entries) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed) Module1.delete((void*)entries);
            }

            mDevices.Reset(list);

            // With no unit id the current selection stays as it is until the fallback below.
            if (aUnitId.HasValue)
            {
                var devices = mDevices.op_MemberSelection();
                var index = 0U;
                var offset = 0;
                // Count and devices are read again on every pass because the setter runs handlers
                // and UpdateSettings between passes.
                while (index < (uint)((*(int*)((byte*)devices + 4) - *(int*)devices) / 732))
                {
                    var deviceList = NativeInterop.NativeWrapper.op_PointerDereference(mDevices);
                    // offset advances by 732 per entry, so this reads the int 188 bytes into entry
                    // index through Module1.nqs and compares it with the unit id cast to int. Each
                    // match sets the index, so with duplicate ids the last matching entry wins and
                    // events fire once per match.
                    if (*(int*)Module1.nqs(offset + *(int*)deviceList + 188) == (int)aUnitId.Value)
                        SelectedDeviceIndex = (int)index;

                    index += 1U;
                    offset += 732;
                    devices = mDevices.op_MemberSelection();
                }
            }

            var current = mDevices.op_MemberSelection();
            // A non-empty list still without a selection (no id given or no match) selects entry
            // 0, which loads its settings; an empty list leaves the index at -1.
            if (*(int*)current != *(int*)((byte*)current + 4) && mSelectedDeviceIndex < 0)
                SelectedDeviceIndex = 0;
        }

        private void SaveSettings(gdx.DeviceRegistry_t* aDeviceRegistry)
        {
            // Bool slots sit 88 bytes apart at 284, 372, 460 and 548, with the int slot at 636. In
            // each slot the value goes at byte 80, a 1 goes into the byte just after it, and the
            // slot is then committed.
            var ptr = (win.BoolSettingSlot*)((byte*)aDeviceRegistry + 284);
            *(bool*)((byte*)ptr + 80) = mStripShapingPoints;
            *((sbyte*)ptr + 80 + 1) = 1;
            Module1.CommitBoolSettingSlot(ptr);
            var ptr2 = (win.BoolSettingSlot*)((byte*)aDeviceRegistry + 372);
            *(bool*)((byte*)ptr2 + 80) = mSendOriginalRoute;
            *((sbyte*)ptr2 + 80 + 1) = 1;
            Module1.CommitBoolSettingSlot(ptr2);
            var ptr3 = (win.BoolSettingSlot*)((byte*)aDeviceRegistry + 460);
            *(bool*)((byte*)ptr3 + 80) = mAlwaysMatchMap;
            *((sbyte*)ptr3 + 80 + 1) = 1;
            Module1.CommitBoolSettingSlot(ptr3);
            var ptr4 = (win.BoolSettingSlot*)((byte*)aDeviceRegistry + 548);
            *(bool*)((byte*)ptr4 + 80) = mSimplifyTracks;
            *((sbyte*)ptr4 + 80 + 1) = 1;
            Module1.CommitBoolSettingSlot(ptr4);
            // For the int slot the 1 goes at byte 84, just past the 4-byte value.
            var ptr5 = (win.IntSettingSlot*)((byte*)aDeviceRegistry + 636);
            *(int*)((byte*)ptr5 + 80) = mMaximumTrackPoints;
            *((sbyte*)ptr5 + 80 + 4) = 1;
            Module1.CommitIntSettingSlot(ptr5);
        }

        public void SaveSettings()
        {
            // Without a valid selection nothing is written and no error is raised.
            if (!HasSelectedDeviceSettings()) return;
            var aDevice = GetDevice(mSelectedDeviceIndex);
            SaveSettings(aDevice);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasChanges()
        {
            // With no valid selection the answer is false, whatever the fields hold.
            if (!HasSelectedDeviceSettings()) return false;
            var device = GetDevice(mSelectedDeviceIndex);
            // Each bool field as 0 or 1 is compared with the stored byte read through GetBoolValue
            // at the same slot offsets SaveSettings writes.
            var flag = (mStripShapingPoints ? 1 : 0) !=
                       *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)device + 284));
            var flag2 = (mSendOriginalRoute ? 1 : 0) !=
                        *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)device + 372));
            var flag3 = (mAlwaysMatchMap ? 1 : 0) !=
                        *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)device + 460));
            var flag4 = (mSimplifyTracks ? 1 : 0) !=
                        *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)device + 548));
            // The maximum is compared as a signed int read through Module1.nqs.
            var result = mMaximumTrackPoints !=
                         *(int*)Module1.nqs((win.IntSettingView*)((byte*)device + 636));
            // All five comparisons are evaluated first; any single difference makes the result
            // true.
            return flag || flag2 || flag3 || flag4 || result;
        }

        public gdx.DeviceRegistry_t* GetSelectedDeviceSettings()
        {
            // The index is not checked here; HasSelectedDeviceSettings reports whether it is in
            // range.
            return GetDevice(mSelectedDeviceIndex);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasSelectedDeviceSettings()
        {
            var devices = mDevices.op_MemberSelection();
            // With 3 entries, indexes 0 to 2 give true; -1, 3 or an empty list give false.
            if (*(int*)devices == *(int*)((byte*)devices + 4) || mSelectedDeviceIndex < 0)
                return false;
            var current = mDevices.op_MemberSelection();
            return mSelectedDeviceIndex < (*(int*)((byte*)current + 4) - *(int*)current) / 732;
        }

        /// <summary>
        /// The listed devices' names, in the list's order.
        /// </summary>
        public string[] DeviceNames()
        {
            var devices = mDevices.op_MemberSelection();
            // Array length equals the entry count, so an empty list yields an empty array; names
            // come from GetDeviceRegistryName in entry order.
            var names = new string[(*(int*)((byte*)devices + 4) - *(int*)devices) / 732];
            for (var index = 0; index < names.Length; ++index)
                names[index] = Module1.GetDeviceRegistryName(GetDevice(index));
            return names;
        }

        public Standard.DeviceEntry* DeviceList
        {
            get { return NativeInterop.NativeWrapper.op_PointerDereference(mDevices); }
        }

        public int SelectedDeviceIndex
        {
            get { return mSelectedDeviceIndex; }
            set
            {
                // The index is stored before the event, and the event fires even when the value is
                // unchanged. Handlers run before UpdateSettings, so during SelectedDeviceChanged
                // the option properties still hold the previous values.
                mSelectedDeviceIndex = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mSelectedDeviceChanged;
                if ((object)value2 != null) value2.Invoke();
                // Reloads the fields through the setters, so the option events follow; an
                // out-of-range index leaves the fields as they were.
                UpdateSettings();
            }
        }

        public bool StripShapingPoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mStripShapingPoints; }
            [param: MarshalAs(UnmanagedType.U1)] set
            {
                // The event fires on every set, equal values included.
                mStripShapingPoints = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mStripShapingPointsUpdated;
                if ((object)value2 != null) value2.Invoke();
                // Clearing this option also clears SendOriginalRoute and raises its event; setting
                // it true leaves SendOriginalRoute alone.
                if (!mStripShapingPoints) SendOriginalRoute = false;
            }
        }

        public bool SendOriginalRoute
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mSendOriginalRoute; }
            [param: MarshalAs(UnmanagedType.U1)] set
            {
                // No check against StripShapingPoints here, so this can be set true while
                // StripShapingPoints is false.
                mSendOriginalRoute = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mSendOriginalRouteUpdated;
                if ((object)value2 != null) value2.Invoke();
            }
        }

        public bool AlwaysMatchMap
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mAlwaysMatchMap; }
            [param: MarshalAs(UnmanagedType.U1)] set
            {
                mAlwaysMatchMap = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mAlwaysMatchMapUpdated;
                if ((object)value2 != null) value2.Invoke();
            }
        }

        public bool SimplifyTracks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mSimplifyTracks; }
            [param: MarshalAs(UnmanagedType.U1)] set
            {
                mSimplifyTracks = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mSimplifyTracksUpdated;
                if ((object)value2 != null) value2.Invoke();
            }
        }

        public int MaximumTrackPoints
        {
            get { return mMaximumTrackPoints; }
            set
            {
                mMaximumTrackPoints = value;
                var value2 =
                    (DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t)(object)
                    mMaximumTrackPointsUpdated;
                if ((object)value2 != null) value2.Invoke();
            }
        }

        private void UpdateSettings()
        {
            // Without a valid selection the fields and events are left untouched.
            if (!HasSelectedDeviceSettings()) return;
            var pointer = GetDevice(mSelectedDeviceIndex);
            // StripShapingPoints loads first; if stored false it clears SendOriginalRoute, and the
            // next line then loads the stored SendOriginalRoute, which becomes the final value.
            StripShapingPoints =
                *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)pointer + 284)) != 0;
            SendOriginalRoute =
                *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)pointer + 372)) != 0;
            AlwaysMatchMap =
                *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)pointer + 460)) != 0;
            SimplifyTracks =
                *(byte*)Module1.GetBoolValue((win.BoolSettingView*)((byte*)pointer + 548)) != 0;
            // The int is read through Module1.nqs; the uint round trip keeps its bits, so the
            // stored value arrives unchanged.
            MaximumTrackPoints =
                (int)((uint)*(int*)Module1.nqs((win.IntSettingView*)((byte*)pointer + 636)));
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally releases mDevices even if OnDispose throws; with disposing false nothing
            // is released.
            if (disposing)
                try
                {
                    OnDispose();
                }
                finally
                {
                    ((IDisposable)mDevices).Dispose();
                }
        }

        /// <summary>
        /// No device list and no selection until Initialize.
        /// </summary>
        public DeviceTransferOptionPanelController_t()
        {
            mDevices = new NativeInterop.NativeWrapper();
            // -1 is what HasSelectedDeviceSettings treats as no selection and what Initialize
            // replaces with 0 when the list is non-empty.
            mSelectedDeviceIndex = -1;
        }

        public void Dispose()
        {
            // Everything is released here, so the finalizer is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
