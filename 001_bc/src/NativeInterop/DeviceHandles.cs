namespace NativeInterop
{
	using System;

	/// <summary>
	/// Handles that hold one reference on a native device (a managed device, the device of a
	/// database, the device of a transfer): DevicePointer shares the device through Get, and
	/// Dispose gives the handle's own reference back.
	/// </summary>
	internal unsafe class DeviceReferenceHandle_t : IDisposable
	{
		private gdx.Device_t* mPtr;

		protected DeviceReferenceHandle_t(gdx.Device_t* aPtr)
		{
			mPtr = aPtr;
			if (aPtr != null)
			{
				Module1.IncrementReference((App.Core.ThreadSafeRefCounter_t*)aPtr);
			}
		}

		public gdx.Device_t* Get()
		{
			return mPtr;
		}

		public void Dispose()
		{
			gdx.Device_t* vOld = mPtr;
			mPtr = null;
			if (vOld != null)
			{
				Module1.ReleaseReference((App.Core.ThreadSafeRefCounter_t*)vOld);
			}
			GC.SuppressFinalize(this);
		}
	}

	internal unsafe class ManagedDeviceHandle : DeviceReferenceHandle_t
	{
		public ManagedDeviceHandle(gdx.Device_t* aPtr) : base(aPtr) { }
	}

	internal unsafe class DatabaseDeviceHandle : DeviceReferenceHandle_t
	{
		public DatabaseDeviceHandle(gdx.Device_t* aPtr) : base(aPtr) { }
	}

	internal unsafe class TransferControlHandle : DeviceReferenceHandle_t
	{
		public TransferControlHandle(gdx.Device_t* aPtr) : base(aPtr) { }
	}
}
