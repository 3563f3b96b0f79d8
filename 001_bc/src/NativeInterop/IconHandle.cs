/*
 * Holds one System.Drawing.Icon and disposes it when this holder is disposed, or when Reset
 * replaces it with a different icon. Get returns the held icon while this holder still owns it, so
 * callers should not keep using it after Dispose or Reset.
 */
using System;

namespace NativeInterop
{
	/// <summary>
	/// Owns an icon and disposes it.
	/// </summary>
	class IconHandle : IDisposable
	{
		private System.Drawing.Icon mHandle;

		public IconHandle(System.Drawing.Icon aHandle)
		{
			mHandle = aHandle;
		}
		//---------------------------------------------------------------------
		public System.Drawing.Icon Get()
		{
			return mHandle;
		}
		//---------------------------------------------------------------------
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (mHandle != null)
				{
					mHandle.Dispose();
				}
			}
			else
			{
				if (mHandle != null)
				{
					mHandle.Dispose();
				}
			}
		}
		//---------------------------------------------------------------------
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		public IconHandle()
		{
		}
		public void Reset(System.Drawing.Icon aHandle)
		{
			System.Drawing.Icon lHandle = mHandle;
			// Passing the icon that is already held skips disposal, so re-setting the current icon
			// leaves it usable; a null current icon is simply replaced.
			if ((aHandle != lHandle) && (lHandle != null))
			{
				lHandle.Dispose();
			}
			mHandle = aHandle;
		}
	}
}
