/*
 * Fieldless native types known only by their size: bad_weak_ptr takes 12 bytes, and mc and md take
 * 8 each.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
  [StructLayout(LayoutKind.Sequential, Size = 12)]
  [NativeCppClass]
  internal struct bad_weak_ptr
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct mc
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 8)]
  [NativeCppClass]
  internal struct md
  {
  }
}
