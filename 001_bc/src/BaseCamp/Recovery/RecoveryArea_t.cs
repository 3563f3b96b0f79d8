using System;
using Globals = Module1;
using System.IO;

namespace BaseCamp.Recovery {
// Begin class RecoveryArea_t
  internal class RecoveryArea_t {
// Begin field String RecoveryArea_t::mPath
    private string mPath;
// End field String RecoveryArea_t::mPath

// Begin field String RecoveryArea_t::mTempPath
    private string mTempPath;
// End field String RecoveryArea_t::mTempPath

// Begin constructor
    public RecoveryArea_t(string aPath)
    {
      // Building this object moves the folder away at once, so aPath no longer exists until
      // Recover is called.
      mPath = aPath;
      mTempPath = TempPath();
      MoveDirectory(mPath, mTempPath);
    }
// End constructor

// Begin method RecoveryArea_t::Recover
    public void Recover()
    {
      // Anything created at the original path since the backup is deleted before the backup is
      // moved back.
      if (Directory.Exists(mPath)) {
        Directory.Delete(mPath, true);
      }
      MoveDirectory(mTempPath, mPath);
    }
// End method RecoveryArea_t::Recover

// Begin method RecoveryArea_t::TempPath
    private unsafe string TempPath()
    {
      DateTime rightNow = DateTime.Now;
      string sStringFormatResult = string.Format("{0}Restore-{1:yyyyMMdd-HHmmss}", Globals.ToManagedString(Globals.TempDirectory()), rightNow);
      string candidate = sStringFormatResult;
      int n = 0;
      // Name clashes get "(1)" up to "(100)", for example Restore-20240101-120000(1). If all are
      // taken, the last name is returned and the move will fail.
      if (Directory.Exists(candidate)) {
        while (n < 100) {
          n++;
          candidate = string.Format("{0}({1})", sStringFormatResult, n);
          if (!Directory.Exists(candidate))
            break;
        }
      }
      return candidate;
    }
// End method RecoveryArea_t::TempPath

// Begin method RecoveryArea_t::CopyDirectory
    private void CopyDirectory(string aSource, string aDestination)
    {
      if (!Directory.Exists(aDestination)) {
        Directory.CreateDirectory(aDestination);
      }

      string[] files = Directory.GetFiles(aSource);
      for (int i = 0;i < files.Length;i = i + 1)
      {
        string sourceFile = files[i];
        string fileName = Path.GetFileName(sourceFile);
        string destinationFile = Path.Combine(aDestination, fileName);
        File.Copy(sourceFile, destinationFile, true);
      }

      string[] directories = Directory.GetDirectories(aSource);
      for (int j = 0;j < directories.Length;j = j + 1)
      {
        string sourceDirectory = directories[j];
        string directoryName = Path.GetFileName(sourceDirectory);
        string destinationDirectory = Path.Combine(aDestination, directoryName);
        CopyDirectory(sourceDirectory, destinationDirectory);
      }

    }
// End method RecoveryArea_t::CopyDirectory

// Begin method RecoveryArea_t::MoveDirectory
    private void MoveDirectory(string aSource, string aDestination)
    {
      // Directory.Move works only on the same volume, so a different root falls back to copying
      // and then deleting.
      if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase)) {
        Directory.Move(aSource, aDestination);
      }
      else {
        CopyDirectory(aSource, aDestination);
        Directory.Delete(aSource, true);
      }
    }
// End method RecoveryArea_t::MoveDirectory
  }
// End class RecoveryArea_t
} //end of namespace BaseCamp.Recovery
