using System;
using System.Runtime.ExceptionServices;
using NativeInterop;
namespace bc
{
	internal partial class ImportWorkerData_t : IDisposable
	{
		public readonly ImportDataHandle mImportData;

		public Guid? mDisplayGroupId;

		/// <summary>
		/// Holds one file's native import result, and the group its data went into.
		/// </summary>
		public unsafe ImportWorkerData_t(ImportData_t* aImportData, Guid? aDisplayGroupId)
		{
			mImportData = new ImportDataHandle(aImportData);
			mDisplayGroupId = aDisplayGroupId;
		}


		/// <summary>
		/// Only the native import data is held, and Dispose frees it: the target group is
		/// forgotten.
		/// </summary>
		private void DisposeManaged()
		{
			mDisplayGroupId = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// The finalizer path releases nothing here.
			if (A_0)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					// In finally, so the native import data is freed even if DisposeManaged
					// throws.
					this.mImportData.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
