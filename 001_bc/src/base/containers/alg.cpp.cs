/*
 * Copies and clears a 16-byte optional int, with a flag byte at offset 0 and the value at offset
 * 8. CopyFrom first clears the target flag. It copies the value only when the source flag is
 * non-zero, and sets the target flag to 1 only after the copy.
 */
namespace @base.containers
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    [StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
    internal unsafe struct NativeOptional
    {

        [SpecialName]
        public static void CopyFrom(NativeOptional* aTarget, NativeOptional* aSource)
        {
        *(sbyte*)aTarget = unchecked((sbyte)(0));
        byte hasValue = *(byte*)(aSource);
        if (hasValue != unchecked((byte)(0)))
        {
        int* value = (int*)((byte*)aTarget + 8);
        bool copied = false;
        try
        {
        if (value != null)
        {
        *value = *(int*)((byte*)aSource + 8);
        }
        copied = true;
        }
        finally
        {
        if (!copied)
        {
            Module1.delete(value, (byte*)aTarget + 8);
        }
        }
        *(sbyte*)aTarget = unchecked((sbyte)(1));
        }
        }

        [SpecialName]
        public static void ReleaseValue(NativeOptional* aOptional)
        {
        // Only the flag byte is cleared; the bytes at offset 8 keep their old value.
        if (*(byte*)(aOptional) != unchecked((byte)(0)))
        {
        *(sbyte*)aOptional = unchecked((sbyte)(0));
        }
        }
    
    }


}
