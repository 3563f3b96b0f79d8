/*
 * Wraps a native Provider_t as a managed object holding its name and id; ToString returns the
 * name.
 */
using System;
using gcs;
using bc;

namespace ak
{
	unsafe internal class ProviderTag_t
	{
        string mName;
        UInt16 mId;

		/// <summary>
		/// Only the name and id are copied out; the pointer itself is not kept.
		/// </summary>
		unsafe public ProviderTag_t(Provider_t *aProvider )
		{
            mName = Module1.ToManagedStringOrNull( (std.hg*)aProvider );
            mId = aProvider->mId;
		}

        public UInt16 Id 
        {
            get
            {
                return mId;
            }
        }

        public override String ToString()
        {
            return mName;
        }
	}
}
