/*
 * Copies and destroys a four-byte native handle in place: CopyValue moves the int from source to
 * target and, when it is nonzero, passes it to Module1.xcu; Destroy hands the target to
 * Module1.DestroyNativeRefHandle.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using win;

namespace App.Core
{
    [StructLayoutAttribute(LayoutKind.Sequential, Size=4)]
    [NativeCppClassAttribute]
    internal unsafe struct NativeRefHandle
    {
        [SpecialNameAttribute()]
        public static void CopyValue(NativeRefHandle* aTarget, NativeRefHandle* aSource)
        {
            int value;
            value = *(int*)(aSource);
            *(int*)(aTarget) = value;
            if (value != 0)
            {
                Module1.xcu(value);
            }
        }
        
        [SpecialNameAttribute()]
        public static void Destroy(NativeRefHandle* aTarget)
        {
            Module1.DestroyNativeRefHandle(aTarget);
        }
    }
}
