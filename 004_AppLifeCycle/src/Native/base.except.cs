/*
 * Fieldless native exception types. Only the public Exception_t sets a size, 132 bytes; the others
 * take the default.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace @base.except
{
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct ExceptionBase_t
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 132)]
  [NativeCppClass]
  public struct Exception_t
  {
  }
  [StructLayout(LayoutKind.Sequential)]
  [NativeCppClass]
  internal struct WinFileError_t
  {
  }
}
