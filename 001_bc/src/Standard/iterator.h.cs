/*
 * Declares a native-layout struct whose AssignFrom helper has an empty body, so the target is left
 * unchanged.
 */
using System.Runtime.CompilerServices;

namespace Standard
{
    [NativeCppClass]
    internal struct NativeTypeInfo
    {
        [SpecialName]
        public static unsafe void AssignFrom(NativeTypeInfo* target, NativeTypeInfo* source)
        {
        }
    }
    
}
