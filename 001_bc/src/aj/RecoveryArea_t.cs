/*
 * Sets a directory aside when constructed and can put it back later. The constructor moves the
 * directory at aPath to a fresh temporary path. Recover deletes whatever now sits at aPath and
 * moves the saved tree back, so it depends on the temporary directory still existing.
 */
using System;
using System.IO;
using clr;

namespace aj
{
   class RecoveryArea_t
   {
   private string mPath;
   private string mTempPath;
   public RecoveryArea_t(string aPath)
   {
   mPath = aPath;
   mTempPath = TempPath();
   MoveDirectory(mPath, mTempPath);
   }
   public void Recover()
   {
   if (Directory.Exists(mPath))
      Directory.Delete(mPath, true);
   MoveDirectory(mTempPath, mPath);
   }
   /// <summary>
   /// The name is the Module1.xov() string followed by "Restore-" and the current time as
   /// yyyyMMdd-HHmmss. If that exists, "(1)" through "(100)" are appended in turn, and after
   /// "(100)" that candidate is returned even if it exists.
   /// </summary>
   private unsafe string TempPath()
   {
   var app_data = Module1.ToManagedStringOrNull(Module1.xov());
   var now = DateTime.Now;
   var name_base = string.Format(("{0}"+"Restore"+"-"+"{1:yyyyMMdd-HHmmss}"), app_data, now);
   var candidate = name_base;
   var count = 0;
   while (Directory.Exists(candidate))
      {
   if (100 <= count)
      break;
   count++;
   candidate = string.Format(("{0}"+"("+"{1}"+")"), name_base, count);
      }
   return candidate;
   }
   private void CopyDirectory(string aSource, string aDestination)
   {
   if (!Directory.Exists(aDestination))
      Directory.CreateDirectory(aDestination);
   var source_files = Directory.GetFiles(aSource);
   for (var i=0;i<source_files.Length;++i)
      {
   var source_file = source_files[i];
   var filename = Path.GetFileName(source_file);
   var destination_file = Path.Combine(aDestination, filename);
   File.Copy(source_file, destination_file, true);
      }
   var source_directories = Directory.GetDirectories(aSource);
   for (var i=0;i<source_directories.Length;++i)
      {
   var source_directory = source_directories[i];
   var directory = Path.GetFileName(source_directory);
   var destination_directory = Path.Combine(aDestination, directory);
   CopyDirectory(source_directory, destination_directory);
      }
   }
   /// <summary>
   /// Directory.Move cannot cross volumes. When the roots differ (compared ignoring case), the tree
   /// is copied instead, overwriting same-named files, and the source is then deleted.
   /// </summary>
   private void MoveDirectory(string aSource, string aDestination)
   {
   if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase))
      Directory.Move(aSource, aDestination);
   else
      {
   CopyDirectory(aSource, aDestination);
   Directory.Delete(aSource, true);
      }
   }
   }
}
