/*
 * Process-wide manager of GPI files, created lazily through Instance and shared by every caller.
 * Each query and change is forwarded to the native implementation behind mImpl. These include the
 * item and unique-index maps, enabling or disabling one item by id, removing a device's files and
 * reading the events object. Disposal runs only the empty managed cleanup.
 */
namespace bc
{

internal partial class GpiFileManager_t : System.IDisposable
{
    public unsafe Standard.GpiFileItemMap* GpiFileItems()
    {
        return Module1.GetGpiFileItemsPtr(this.mImpl);
    }

    public unsafe Standard.GpiFileIndexMap* UniqueGpiFileItems()
    {
        return Module1.GetGpiFileIndexPtr(this.mImpl);
    }

    public unsafe void EnableGpiFile(Standard.NativeString* aGpiFileItemId)
    {
        Module1.EnableGpiFileItem(this.mImpl, aGpiFileItemId);
    }

    public unsafe void DisableGpiFile(Standard.NativeString* aGpiFileItemId)
    {
        Module1.DisableGpiFileItem(this.mImpl, aGpiFileItemId);
    }

    public unsafe void RemoveFiles(win.UniqueDeviceId_t* aKey)
    {
        Module1.RemoveDeviceGpiFiles(this.mImpl, aKey);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe bool CustomPOIsAvailable()
    {
        // Reads the 32-bit field at byte offset 4 of the item map; any nonzero value counts as
        // custom POIs being available.
        var itemsEnd = *(int*)((byte*)Module1.GetGpiFileItemsPtr(this.mImpl) + 4);
        return itemsEnd != 0;
    }

    public unsafe GpiFileManagerEvents_t Events()
    {
        return Module1.GetGpiFileManagerEvents(this.mImpl);
    }

    public static GpiFileManager_t Instance
    {
        get
        {
            // Checked once without the lock so later calls skip locking, and again inside it so
            // two racing callers build only one instance.
            if (mInstance == null)
            {
                using (new msclr.LockScope(mSyncLock))
                {
                    if (mInstance == null)
                    {
                        mInstance = new GpiFileManager_t();
                    }
                }
            }
            return mInstance;
        }
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            this.DisposeManaged();
        }
    }

    private void DisposeManaged()
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    private unsafe GpiFileManagerImpl_t* mImpl;
    private static readonly object mSyncLock = new object();
    private static GpiFileManager_t mInstance;
}

}
