/*
 * Copies a provider's name and 16-bit id out of a native gcs.Provider_t pointer when the object is
 * built. After that, the object is used without the pointer. ToString returns the name, and Id
 * returns the id.
 */
using System;
using System.Windows.Forms;

namespace bq
{
    class ProviderTag_t
    {
        #region -------------------------------- Public Methods ------------------------------
        /// <summary>
        /// aProvider must point to a valid provider while the constructor runs. The pointer itself
        /// is not kept, so the stored values stay as they were read here even if the provider
        /// changes later.
        /// </summary>
        public unsafe ProviderTag_t(gcs.Provider_t* aProvider)
        {
            mName = Module1.sdw(Module1.auzz(aProvider));
            mId = Module1.avdv(aProvider);
        }

        public override String ToString()
        {
            return mName;
        }
        #endregion ----------------------------- Public Methods -------------------------------

        #region -------------------------------- Public Properties ---------------------------
        public UInt16 Id
        {
            get
            {
                return mId;
            }
        }
        #endregion ----------------------------- Public Properties ----------------------------

        #region -------------------------------- Private Data --------------------------------
        private string mName;
        private UInt16 mId;
        #endregion ----------------------------- Private Data ---------------------------------
    }
}
