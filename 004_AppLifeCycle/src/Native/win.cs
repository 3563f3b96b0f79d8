/*
 * Native types known only by their size: Duration_t and Handle_t take 4 bytes, mi and mj 84, and
 * mf and mw 108. RegKey_t and the public StructuredException_t set no size and take the default.
 * None of them has fields readable from managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace win
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct Duration_t
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct Handle_t
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct RegKey_t
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  public struct StructuredException_t
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 108)]
  [NativeCppClass]
  internal struct mf
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 84)]
  [NativeCppClass]
  internal struct mi
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 84)]
  [NativeCppClass]
  internal struct mj
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 108)]
  [NativeCppClass]
  internal struct mw
  {
  }
}
