/*
 * Native standard-library types declared for managed code. Most have no fields and carry only the
 * byte size they are given, or the default size where none is set. The one exception is u: its 24
 * bytes are laid out in order as a 16-byte inline buffer at offset 0, a public int count at 16 and
 * a private int capacity at 20. AppMetaData_t and UpdateManagerHandle's teardown both rely on that
 * 24-byte size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal unsafe struct u
  {
    /// <summary>
    /// A fixed buffer lies inside the struct itself, so its 16 bytes are copied along with the
    /// value rather than referenced.
    /// </summary>
    private fixed byte mBuffer[16];
    public int mSize;
    private int mCapacity;
  }
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal struct bd
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct n
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct cq
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 12)]
  [NativeCppClass]
  internal struct exception
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct _Container_base0
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct jn
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct jo
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal struct ju
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 12)]
  [NativeCppClass]
  internal struct ov
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 48)]
  [NativeCppClass]
  internal struct pg
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct pd
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct pe
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct pf
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 56)]
  [NativeCppClass]
  internal struct fg
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 56)]
  [NativeCppClass]
  internal struct fh
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  internal struct pi
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 64)]
  [NativeCppClass]
  internal struct pj
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct pl
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 12)]
  [NativeCppClass]
  internal struct pm
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct po
  {
  }
}
