using System;
using System.IO;

namespace ab
{
    /// <summary>
    /// Handles the backup and restore of a selected area of the application data
    /// </summary>
    class RecoveryArea_t
    {
        private string mPath = null;
        private string mTempPath = null;
        
        /// <summary>
        /// Backs up the application data to a newly created temp directory
        /// by moving the contents of the Content area. Client should take care
        /// to ensure the Content area is empty before trying to use it.
        /// All exceptions are propagated to the caller.
        /// </summary>
        /// <param name="aPath">The path to the base folder where area will be backed up to/restored from</param>
        public RecoveryArea_t(String aPath)
        {
            mPath = aPath;
            mTempPath = TempPath();
            MoveDirectory(mPath, mTempPath);
        }
                    
        private unsafe String TempPath()
        {
            String result = null;
            int count = 0;
            String path = null;
            DateTime now = DateTime.Now;
            // The folder name carries the current time to the second; when that name is taken,
            // "(1)", "(2)" and so on are appended, up to "(100)".
            path = result = String.Format("{0}Restore-{1:yyyyMMdd-HHmmss}", Module1.ToManagedStringOrNull(Module1.augi()), now);
            // After 100 taken names the loop stops and returns the last candidate even if it
            // exists, so the later move can then fail.
            while (Directory.Exists(path) && count < 100)
            {
                count += 1;
                path = String.Format("{0}({1})", result, count);
            }
            return path;
        }

        /// <summary>
        /// Copies all of the contents in the source directory to the destination
        /// </summary>
        /// <param name="aSource">The directory</param>
        /// <param name="aDestination">The destination folder; it will be created if it does not exist</param>
        private void CopyDirectory(String aSource, String aDestination)
        {
            string[] files;
            string[] directories;
            string file;
            string directory;
            string subSource;
            string subDestination;
            string fileName;
            string directoryName;
            files = null;
            directories = null;
            file = null;
            directory = null;
            subSource = null;
            subDestination = null;
            fileName = null;
            directoryName = null;
                   
            // Create the destination if it does not exist
            if (!Directory.Exists(aDestination))
            {
                Directory.CreateDirectory(aDestination);
            }

            // Copy all of the child files
            files = Directory.GetFiles(aSource);
            // Files that already exist at the destination are overwritten, so a partly filled
            // destination is simply brought up to date.
            for (int x = 0; x < files.Length; ++x)
            {
                file = files[x];
                fileName = Path.GetFileName(file);
                subDestination = Path.Combine(aDestination, fileName);
                bool overwrite = true;
                File.Copy(file, subDestination, overwrite);
            }

            // Copy all of the child directories
            directories = Directory.GetDirectories(aSource);
            for (int x = 0; x < directories.Length; ++x)
            {
                directory = directories[x];
                directoryName = Path.GetFileName(directory);
                subDestination = Path.Combine(aDestination, directoryName);
                CopyDirectory(directory, subDestination);
            }
        }

        /// <summary>
        /// Moves the source directory to the destination; when they are on different roots,
        /// copies all of the contents to the destination, then deletes the source
        /// </summary>
        /// <param name="aSource">The directory</param>
        /// <param name="aDestination">The destination folder</param>
        private void MoveDirectory(String aSource, String aDestination)
        {
            // Directory.Move cannot cross volumes, so it is used only when both paths share a
            // root; otherwise the data is copied and the source deleted afterwards, and a failed
            // copy leaves the source in place.
            if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase)) Directory.Move(aSource, aDestination);
            else
            {
                CopyDirectory(aSource, aDestination);
                bool recursive = true;
                Directory.Delete(aSource, recursive);
            } // else
        }

        /// <summary>
        /// Deletes the original content folder and re-establishes it; this assumes the client
        /// has cleaned-up the area so that a clean restore can be made
        /// </summary>
        public void Recover()
        {
            if (Directory.Exists(mPath)) Directory.Delete(mPath, true);
            MoveDirectory(mTempPath, mPath);
        }

    } // RecoveryArea_t
} // ab
