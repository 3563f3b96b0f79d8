/*
 * Moves a directory aside on construction and can put it back later. The constructor picks a free
 * timestamped name with TempPath and moves the directory there, so the original path is gone until
 * the caller writes new data. Recover deletes whatever is then at the original path and moves the
 * saved copy back. MoveDirectory does a plain move within one volume and otherwise copies the tree
 * with CopyDirectory, then deletes the source.
 */
using System;
using System.IO;

namespace af
{
    /// <summary>
    /// データ復旧エリアを実装します。
    /// </summary>
    internal class RecoveryArea_t
    {
        private String mPath;
        private String mTempPath;

        /// <summary>
        /// 復旧エリアを生成します。
        /// </summary>
        /// <param name="aPath">
        /// 復旧エリアのパス名を指定します。
        /// </param>
        public RecoveryArea_t(String aPath)
        {
            mPath = aPath;
            // The saved copy's name is fixed here once and reused by Recover.
            mTempPath = TempPath();
            MoveDirectory(mPath, mTempPath);
        }

        /// <summary>
        /// 復旧エリアのデータを復旧します。
        /// </summary>
        public void Recover()
        {
            if (Directory.Exists(mPath))
            {
                // Directory.Move fails when the destination exists, so the data written since
                // construction is removed first; otherwise a copy from another volume would merge
                // into it.
                Directory.Delete(mPath, true);
            }

            MoveDirectory(mTempPath, mPath);
        }

        /// <summary>
        /// 復旧エリアの退避先を生成します。
        /// </summary>
        /// <returns>退避先のパス名を戻します。</returns>
        private String TempPath()
        {
            String theBasePath;
            String theTempPath;
            DateTime theNow;
            const int theMaximum = 100;
            int i = 0;

            theNow = DateTime.Now;
            // The prefix from Module1 is joined to the name with no separator added, giving the
            // prefix, then Restore-, then a yyyyMMdd-HHmmss stamp of local time; two areas made
            // within the same second clash and need a suffix.
            theBasePath = String.Format(
                "{0}Restore-{1:yyyyMMdd-HHmmss}",
                Module1.ToManagedStringOrNull(Module1.xpu()),
                theNow
            );
            theTempPath = theBasePath;

            // On a clash the suffixes (1) to (100) are tried in order, and the first absent one is
            // used; if all 100 exist, the loop ends and the (100) name is returned even though it
            // exists.
            if (Directory.Exists(theBasePath))
            {
                // 既に存在する場合、枝番号を追加して
                // 複製エリア名を生成する。

                for (i = 1; i <= theMaximum; i++)
                {
                    // 枝番号付き複製名を生成する。

                    theTempPath = String.Format(
                        "{0}({1})", theBasePath, i
                    );

                    if (!Directory.Exists(theTempPath))
                    {
                        break;
                    }
                }
            }

            return theTempPath;
        }

        /// <summary>
        /// 指定されたディレクトリを複製します。
        /// </summary>
        /// <param name="aSource">
        /// 複製元のパス名を指定します。
        /// </param>
        /// <param name="aDestination">
        /// 複製先のパス名を指定します。
        /// </param>
        private void CopyDirectory(String aSource, String aDestination)
        {
            // コピー先のディレクトリがなければ作成する

            if (!Directory.Exists(aDestination))
            {
                Directory.CreateDirectory(aDestination);
            }

            int i;
            string aFileName;
            string[] aFiles = Directory.GetFiles(aSource);

            // ファイルをコピーする
            for (i = 0; i < aFiles.Length; ++i)
            {
                aFileName = aFiles[i];
                string theFileName = Path.GetFileName(aFileName);
                string theDestination = Path.Combine(aDestination, theFileName);
                // Files already at the destination are overwritten.
                File.Copy(aFileName, theDestination, true);
            }

            int j;
            String aName;
            String theName;

            // サブディレクトリ下のファイルをコピーする
            string[] aSubDirectories = Directory.GetDirectories(aSource);
            for (j = 0; j < aSubDirectories.Length; ++j)
            {
                aName = aSubDirectories[j];
                theName = Path.GetFileName(aName);
                string theSubDirectory = Path.Combine(aDestination, theName);
                // Each call handles one level, and recursion covers every nested subdirectory.
                CopyDirectory(aName, theSubDirectory);
            }
        }

        /// <summary>
        /// 指定された複製を移動します。
        /// </summary>
        /// <param name="aSource">
        /// 複製元のパス名を指定します。
        /// </param>
        /// <param name="aDestination">
        /// 複製先のパス名を指定します。
        /// </param>
        private void MoveDirectory(String aSource, String aDestination)
        {
            // Directory.Move cannot cross volumes, so the roots of both paths are compared
            // ignoring case; across volumes the source is deleted only after the whole copy has
            // finished.
            Boolean theSameVolume = Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase);

            if (theSameVolume){ Directory.Move(aSource, aDestination); } 
            else 
            {
                CopyDirectory(aSource, aDestination);
                Directory.Delete(aSource, true);
            }
        }
    }
}
