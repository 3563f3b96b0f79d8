using System;
namespace bc
{
	internal class UserDataKey_t
	{
		public enum Type_t
		{
			eWaypoint,
			eGeoCache,
			eGeotaggedPhoto,
			eRoute,
			eTrack,
			Kml,
			Jnx,
			/// <summary>
			/// eMax is an alias of the last type, Jnx, with the same value. A type added after Jnx needs eMax moved to it.
			/// </summary>
			eMax = 6
		}

		private string mName;

		private UserDataKey_t.Type_t mType;

		public string Name
		{
			get
			{
				return this.mName;
			}
		}

		public UserDataKey_t.Type_t Type
		{
			get
			{
				return this.mType;
			}
		}

		/// <summary>
		/// Name and type cannot change after construction.
		/// </summary>
		public UserDataKey_t(string aName, UserDataKey_t.Type_t aType)
		{
			this.mName = aName;
			this.mType = aType;
		}
	}
}
