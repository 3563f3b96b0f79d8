/*
 * Two fieldless native data types, fixed at 124 and 172 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace usg
{
  [StructLayout(LayoutKind.Sequential, Size = 124)]
  [NativeCppClass]
  internal struct DevicesInfoData_t
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 172)]
  [NativeCppClass]
  internal struct MapsInfoData_t
  {
  }
}
