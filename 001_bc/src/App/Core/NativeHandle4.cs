/*
 * Holds one 4-byte int field, m_pIObj, for a native object. Copying goes through
 * Module1.AssignNativeHandleData, and Release passes the field to Module1.delete and then clears
 * it.
 */
namespace App.Core
{
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 4)]
  internal unsafe struct NativeHandle4
  {
    public static void AssignFrom(NativeHandle4* target, NativeHandle4* source)
    {
      Module1.AssignNativeHandleData((NativeHandleData*)target, (NativeHandleData*)source);
    }

    public static void Release(NativeHandle4* handle)
    {
      Module1.delete(handle->m_pIObj);
      // After zeroing, a later Release passes 0 instead of the old value.
      handle->m_pIObj = 0;
    }

    public int m_pIObj;
  }
}
