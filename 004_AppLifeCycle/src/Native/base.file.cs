/*
 * One fieldless native exception type with the default size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace @base.@file
{
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct Exception_t
  {
  }
}
