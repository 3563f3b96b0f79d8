/*
 * Copies the one 8-byte double a DoubleValue holds from source to target through raw pointers.
 */
using System.Runtime.InteropServices;

namespace App.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct DoubleValue
    {
        public static unsafe void CopyFrom(DoubleValue* target, DoubleValue* source)
        {
            *(double*)target = *(double*)source;
        }
    }
}
