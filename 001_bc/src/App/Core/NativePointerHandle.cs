/*
 * Four-byte struct around one int; TransferFrom moves that int into the target handle and zeroes
 * the source.
 */
using System.Runtime.InteropServices;

namespace App.Core
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  internal struct NativePointerHandle
  {
    public static unsafe void TransferFrom(NativePointerHandle* aTarget, NativePointerHandle* aSource)
    {
      // The value is read before the source is zeroed, so passing the same handle as both target
      // and source keeps its value.
      int lPointer = aSource->mPointer;
      aSource->mPointer = 0;
      aTarget->mPointer = lPointer;
    }

    private int mPointer;
  }
}
