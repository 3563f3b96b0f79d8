using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace err
{
  /// <summary>
  /// The error report of one fault: the path of the report file, a wide string at offset 0.
  /// Module1.ConstructLogFile builds it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal unsafe struct LogFile_t
  {
    public string Path()
    {
      fixed (LogFile_t* self = &this)
      {
        return Module1.ToManagedString((std.u*)self);
      }
    }

    /// <summary>
    /// Records the application fault at the end of the report; false when no fatal error was
    /// logged, so there is no fault to report.
    /// </summary>
    public bool ReportAppFault()
    {
      return Module1.ErrorManager().ReportAppFault(Path());
    }

    public long GetErrorFileSize()
    {
      FileInfo aFile = new FileInfo(Path());
      return aFile.Exists ? aFile.Length : 0;
    }
  }
}
