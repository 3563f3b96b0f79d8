/*
 * Moves a directory aside to a uniquely named restore location as soon as the object is
 * constructed, and moves it back on Recover. Recover first deletes whatever now sits at the
 * original path, then moves the saved copy back. Moves within one drive root use Directory.Move.
 * Moves across roots copy the tree and then delete the source, because Directory.Move cannot cross
 * volumes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace cn
{
    class RecoveryArea_t
    {
        private string mPath;
        private string mTempPath;

        /// <summary>
        /// Construction itself moves aPath away, so aPath must exist, and any exception from the
        /// move propagates out of the constructor.
        /// </summary>
        public RecoveryArea_t(string aPath)
        {
            mPath = aPath;
            mTempPath = TempPath();
            MoveDirectory(mPath, mTempPath);
        }

        public void Recover()
        {
            if(Directory.Exists(mPath))
            {
                Directory.Delete(mPath, true);
            }
            MoveDirectory(mTempPath, mPath);
        }

        unsafe string TempPath()
        {
            int Suffix;
            string NewName;
            string Path = null;

            NewName = null;
            DateTime Now = DateTime.Now;
            // The prefix from Module1.atrl() is joined to Restore- with no separator, giving that
            // prefix followed by Restore-yyyyMMdd-HHmmss in local time.
            Path = String.Format("{0}Restore-{1:yyyyMMdd-HHmmss}", Module1.ToManagedStringOrNull(Module1.atrl()), Now);
            NewName = Path;
            Suffix = 0;
            // If that name exists, tries (1), (2) and so on up to (100). After 100 taken names,
            // the last candidate is returned even though it exists.
            while (Directory.Exists(NewName) && Suffix < 100)
            {
                Suffix += 1;
                NewName = String.Format("{0}({1})", Path, Suffix);
            }
            return NewName;
        }

        void CopyDirectory(string aSource, string aDestination)
        {
            if (!Directory.Exists(aDestination))
            {
                Directory.CreateDirectory(aDestination);
            }
            string[] Files = Directory.GetFiles(aSource);
            for (int FileIndex = 0; FileIndex < Files.Length; ++FileIndex)
            {
                string SourceFile = Files[FileIndex];
                string FileName = Path.GetFileName(SourceFile);
                string TargetFile = Path.Combine(aDestination, FileName);
                // An existing file at the target is overwritten.
                File.Copy(SourceFile, TargetFile, true);
            }
            string[] Directories = Directory.GetDirectories(aSource);
            for (int DirectoryIndex = 0; DirectoryIndex < Directories.Length; ++DirectoryIndex)
            {
                string SubDirectory = Directories[DirectoryIndex];
                string DirectoryName = Path.GetFileName(SubDirectory);
                string TargetDirectory = Path.Combine(aDestination, DirectoryName);
                CopyDirectory(SubDirectory, TargetDirectory);
            }
        }

        void MoveDirectory(string aSource, string aDestination)
        {
            // Roots are compared ignoring case, so C:\ and c:\ count as the same root.
            if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase))
            {
                Directory.Move(aSource, aDestination);
            }
            else
            {
                // The source is deleted only after the whole copy succeeds, so a failed copy
                // leaves the source in place.
                CopyDirectory(aSource, aDestination);
                Directory.Delete(aSource, true);
            }
        }

    }

}
