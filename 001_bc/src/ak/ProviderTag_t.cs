/*
 * Holds a provider's name and mPcbId value, both copied out of a native provider record when the
 * tag is built, so a list shows the name and callers read the id.
 */
using System;
using System.Windows.Forms;

namespace ak
{
    unsafe class ProviderTag_t
    {
        private string mName;
        UInt16 mId;

        /// <summary>
        /// The pointer is read only here and is not stored, so it must stay valid just for the
        /// constructor.
        /// </summary>
        public ProviderTag_t (gcs.Provider_t* aProvider) {
            mName = Marshal.Ptr2Str(&aProvider->mName);
            mId   = aProvider->mPcbId;
        }

        public UInt16 Id {
            get {
                return mId;
            }
        }

        public override string ToString() {
            return mName;
        }

    }
}
