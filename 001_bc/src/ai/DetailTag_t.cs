/*
 * Wraps a single gcs.DetailLevel_t value in a reference-type object. The constructor sets the
 * value once, and the read-only DetailLevel property returns it.
 */
using System.Windows.Forms;

namespace ai
{
    class DetailTag_t
    {
        #region -------------------------------- Public Methods ------------------------------
        public DetailTag_t(gcs.DetailLevel_t aDetailLevel)
        {
            mDetailLevel = aDetailLevel;
        }
        #endregion ----------------------------- Public Methods -------------------------------

        #region -------------------------------- Public Properties ---------------------------
        public gcs.DetailLevel_t DetailLevel
        {
            get
            {
                return mDetailLevel;
            }
        }
        #endregion ----------------------------- Public Properties ----------------------------

        #region -------------------------------- Private Data --------------------------------
        /// <summary>
        /// Written only by the constructor, so the level a tag holds never changes after
        /// construction.
        /// </summary>
        private gcs.DetailLevel_t mDetailLevel;
        #endregion ----------------------------- Private Data ---------------------------------
    }
}
