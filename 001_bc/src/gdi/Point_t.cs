/*
 * Copies a point as two 4-byte floats, at offsets 0 and 4, from source to target through raw
 * pointers.
 */
using System.Runtime.InteropServices;

namespace gdi
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal partial struct Point_t
    {
        public static unsafe void CopyFrom(Point_t* target, Point_t* source)
        {
            *(float*)target = *(float*)source;
            *(float*)((byte*)target + 4) = *(float*)((byte*)source + 4);
        }
    }
}
