/*
 * Moves a directory aside to a timestamped restore location when constructed, and moves it back
 * when Recover is called. Recover first deletes whatever now sits at the original path.
 * MoveDirectory renames the directory when both paths share a root. Otherwise it copies the tree
 * recursively and then deletes the source.
 */
using System;
using System.IO;

namespace bm
{
   class RecoveryArea_t
   {
      string mPath;
      string mTempPath;

      public RecoveryArea_t(string aPath)
      {
         mPath = aPath;
         // The temp path is chosen before the move; if aPath does not exist, the move throws and
         // no object is created.
         mTempPath = TempPath();
         MoveDirectory(mPath, mTempPath);
      }
      public void Recover()
      {
         if (Directory.Exists(mPath))
         {
            // This delete is needed because Directory.Move fails when the destination already
            // exists.
            Directory.Delete(mPath, true);
         }
         MoveDirectory(mTempPath, mPath);
      }
      unsafe string TempPath()
      {
         string path = null;
         DateTime now = DateTime.Now;
         // The base string and "Restore-" are joined with no separator, so the base must end with
         // one for the name to fall inside it.
         path = String.Format(@"{0}Restore-{1:yyyyMMdd-HHmmss}", Module1.rsp(Module1.avdx()), now);
         string ext = path;
         int num = 0;
         // Suffixes "(1)" to "(100)" are tried in turn; after 100 tries the loop stops and returns
         // "(100)" whether or not that directory exists.
         while (Directory.Exists(ext) && num < 100)
         {
            num++;
            ext = String.Format("{0}({1})", path, num);
         }
         return ext;
      }
      void CopyDirectory(string aSource, string aDestination)
      {
         if (!Directory.Exists(aDestination))
            Directory.CreateDirectory(aDestination);

         // Copy all the files
         string[] files = Directory.GetFiles(aSource);
         foreach(string file in files)
         {
            string name = Path.GetFileName(file);
            string dest = Path.Combine(aDestination, name);
            // Files already at the destination are overwritten because the overwrite flag is true.
            File.Copy(file, dest, true);
         }

         // Process directories
         string[] folders = Directory.GetDirectories(aSource);
         foreach(string folder in folders)
         {
            string name = Path.GetFileName(folder);
            string dest = Path.Combine(aDestination, name);
            CopyDirectory(folder, dest);
         }
      }

      void MoveDirectory(string aSource, string aDestination)
      {
                // Roots are compared ignoring case, so "C:\" and "c:\" count as one volume;
                // Directory.Move cannot cross volumes, hence the copy branch.
                if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase))
                {
                    Directory.Move(aSource, aDestination);
                }
                else
                {
                    // copy and delete
                    CopyDirectory(aSource, aDestination);
                    // The source is deleted only after the whole copy succeeds; if the copy
                    // throws, the source stays and the destination is left partly filled.
                    Directory.Delete(aSource, true);
                }
      }
   }
}
