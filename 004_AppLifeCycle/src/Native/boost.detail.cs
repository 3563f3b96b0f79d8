/*
 * Native types with no fields. shared_count takes 4 bytes and sp_counted_base 12, while
 * sp_any_pointer, mn and mo set no size and take the default.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.detail
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct shared_count
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 12)]
  [NativeCppClass]
  internal struct sp_counted_base
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct sp_any_pointer
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct mn
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct mo
  {
  }
}
