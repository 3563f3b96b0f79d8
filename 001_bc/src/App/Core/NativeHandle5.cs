/*
 * Wraps one four-byte integer handle that is copied or released through raw pointers. Copying a
 * nonzero handle also calls AddReference, and releasing passes the pointer straight to
 * ReleaseNativeHandle.
 */
using System.Runtime.InteropServices;
using NativeGlobals = Module1;

namespace App.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  public struct NativeHandle5
  {
    private int mHandle;

    public static unsafe void CopyHandle(NativeHandle5* aTarget, NativeHandle5* aSource)
    {
      int lHandle = aSource->mHandle;
      aTarget->mHandle = lHandle;
      if (lHandle != 0)
      {
        NativeGlobals.AddReference(lHandle + 8);
      }
    }

    public static unsafe void ReleaseHandle(NativeHandle5* aHandle)
    {
      NativeGlobals.ReleaseNativeHandle(aHandle);
    }
  }
}
