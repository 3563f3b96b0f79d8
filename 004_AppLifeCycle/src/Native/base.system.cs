/*
 * AppMetaData_t's 72 bytes hold three 24-byte std.u values in order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace @base.system
{
  [StructLayout(LayoutKind.Sequential, Size = 72)]
  [NativeCppClass]
  internal struct AppMetaData_t
  {
    public std.u mPartNumber;
    public std.u mSupportEmail;
    public std.u mVersion;
  }
}
