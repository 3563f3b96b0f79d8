/*
 * Moves a 4-byte value from one holder to another and zeroes the source, so only the target holds
 * it afterwards.
 */
namespace App.Core
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [NativeCppClass]
    internal struct NativePointerHolder
    {
        // Methods
        [SpecialName]
        public unsafe static void TransferFrom(NativePointerHolder* aTarget, NativePointerHolder* aSource)
        {
            // The value is read before the source is zeroed, so it survives when both pointers
            // name the same holder.
            int pointer = *(int*)aSource;
            *(int*)aSource = 0;
            *(int*)aTarget = pointer;
        }
    }
}
