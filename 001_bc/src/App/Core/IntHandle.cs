/*
 * A four-byte native cell handled through raw pointers: MoveAssign passes the move to
 * Module1.MoveCell, and ReleaseHandle passes the stored int to Module1.delete and then zeroes the
 * cell.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace App.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct IntHandle
    {
        [SpecialName]
        public static unsafe void MoveAssign(IntHandle* aTarget, IntHandle* aSource)
        {
            Module1.MoveCell((NativeCell*)aTarget, (NativeCell*)aSource);
        }

        [SpecialName]
        public static unsafe void ReleaseHandle(IntHandle* aHandle)
        {
            Module1.delete(*(int*)aHandle);
            *(int*)aHandle = 0;
        }
    }
}
