/*
 * Two fieldless native types: mk of 4 bytes, and error_info_container with the default size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.exception_detail
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct mk
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct error_info_container
  {
  }
}
