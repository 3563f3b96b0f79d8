/*
 * Copies a provider's description and id out of a native provider pointer when constructed.
 */
using System;

using ClrWrapper;

namespace an
{
	class ProviderTag_t
	{
		string mName;
		UInt16 mId;
		/// <summary>
		/// The pointer must be valid and non-null; it is dereferenced without any check.
		/// </summary>
		public unsafe ProviderTag_t(gcs.Provider_t * aProvider)
		{
			mName = aProvider->GetDescription();
			mId = aProvider->GetId();
		}
		public UInt16 Id
		{
			get {
				return(mId);
			}
		}
		public override string ToString()
		{
			return(mName);
		}
	}
}
