/*
 * Holds a reference-counted native device. Every constructor, and Set, that stores a non-null
 * pointer increments its count through IncrementReference, so each wrapper owns a reference of its
 * own and the source keeps its own. The handle constructors all cast the handle's Get result to a
 * device pointer. The DeviceRef constructor reads the device pointer stored at the start of the
 * ref. Get returns the pointer without touching the count, and disposal goes to Destroy or, on the
 * finalizer path, to DestroyOnFinalize.
 */
namespace NativeInterop
{
    internal partial class DevicePointer : System.IDisposable
    {
        private unsafe gdx.Device_t* mPtr;
        /// <summary>
        /// Unlike the database and data store wrappers, the copy leaves rhs holding its pointer, so
        /// afterward both wrappers hold one reference each.
        /// </summary>
        public unsafe DevicePointer(DevicePointer rhs)
        {
            this.mPtr = rhs.mPtr;
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe gdx.Device_t* Get() { return this.mPtr; }
        /// <summary>
        /// Adds one reference for whatever mPtr currently holds. Nothing is counted when mPtr is
        /// null.
        /// </summary>
        private unsafe void Init()
        {
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
            }
            else
            {
                this.DestroyOnFinalize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        public unsafe DevicePointer() { this.mPtr = null; }
        /// <summary>
        /// The same-pointer check matters: if aPtr equals mPtr, decrementing first could drop the
        /// device's last reference before the increment. Otherwise the old device loses one
        /// reference and the new one gains one. Passing null only releases the old device.
        /// </summary>
        public unsafe void Set(gdx.Device_t* aPtr)
        {
            gdx.Device_t* ptr = this.mPtr;
            if ((nint)ptr != (nint)aPtr)
            {
                if (ptr != null)
                {
                    Module1.DecrementReference((App.Core.ThreadSafeRefCounter_t*)ptr);
                }

                this.mPtr = aPtr;
                if (aPtr != null)
                {
                    Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)aPtr);
                }
            }
        }
        public unsafe DevicePointer(TransferControlHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(NativeDeviceHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(RemovableMediaHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(ManagedDeviceHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        /// <summary>
        /// p is read as a pointer to a device pointer, so the first pointer-sized field of the ref
        /// is taken as the device.
        /// </summary>
        public unsafe DevicePointer(App.Core.DeviceRef* p)
        {
            this.mPtr = *(gdx.Device_t**)p;
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(DatabaseDeviceHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(MassStorageHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(UsbGpsHandle rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
        public unsafe DevicePointer(MtpRemovableMediaRef rhs)
        {
            this.mPtr = (gdx.Device_t*)rhs.Get();
            gdx.Device_t* device = this.mPtr;
            if (device != null)
            {
                Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)device);
            }
        }
    }
}
