using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace upd
{
  [StructLayout(LayoutKind.Sequential, Size = 532)]
  [NativeCppClass]
  internal struct Registry_t
  {
  }
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  [NativeCppClass]
  internal struct UnitRegion_t
  {
  }
  /// <summary>
  /// One update found by a check: version (wide string at 0), release notes (24), installer
  /// path once downloaded (48), whether it is optional (72) and its size in bytes (76).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 84)]
  [NativeCppClass]
  internal partial struct SoftwareUpdateManager_t
  {
  }
  /// <summary>
  /// The unit id whose updates it reports (word at 0), 0 for the application.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [NativeCppClass]
  internal struct UpdateObserver_t
  {
  }
}

namespace upd
{
  internal unsafe partial struct SoftwareUpdateManager_t
  {
    public string GetVersion()
    {
      fixed (SoftwareUpdateManager_t* self = &this)
      {
        return Module1.ToManagedString((std.u*)self);
      }
    }

    public string GetInstaller()
    {
      fixed (SoftwareUpdateManager_t* self = &this)
      {
        return Module1.ToManagedString((std.u*)((nint)self + 48));
      }
    }
  }
}
