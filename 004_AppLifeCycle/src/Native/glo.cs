/*
 * Native types known only by their size: three of 2 bytes and three of 28. Having no fields,
 * same-sized types differ only by type, so a pointer to one needs a cast before it can be passed
 * where another is expected.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace glo
{
  [StructLayout(LayoutKind.Sequential, Size = 2)]
  [NativeCppClass]
  internal struct cs
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 2)]
  [NativeCppClass]
  internal struct dl
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 2)]
  [NativeCppClass]
  internal struct gl
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 28)]
  [NativeCppClass]
  internal struct dg
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 28)]
  [NativeCppClass]
  internal struct dh
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 28)]
  [NativeCppClass]
  internal struct dz
  {
  }
}
