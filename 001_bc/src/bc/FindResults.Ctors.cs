using System.Drawing;

namespace bc
{
	/// <summary>Map points, areas and addresses.</summary>
	internal partial class MapResult_t
	{
		public unsafe MapResult_t(fnd.ResultIntf_t* aResult, ResultType_t aResultType)
			: base(aResult, aResultType)
		{
		}
	}

	/// <summary>GPI file waypoints and tracks; the result owns the image it shows.</summary>
	internal partial class GpiFileDataResult_t
	{
		public unsafe GpiFileDataResult_t(fnd.ResultIntf_t* aResult, ResultType_t aResultType, Image aImage)
			: base(aResult, aResultType)
		{
			mImageOwner = new NativeInterop.ImageHandle(aImage);
			UpdateImage(aImage);
		}
	}

	/// <summary>A geocache found on the map; its properties balloon shows the cache and its page.</summary>
	internal partial class GeoCacheResult_t
	{
		public unsafe GeoCacheResult_t(fnd.ResultIntf_t* aResult, GeoCacheTag_t aGeoCacheTag, string aUrl)
			: base(aResult, ResultType_t.ePoint)
		{
			mGeoCacheTag = aGeoCacheTag;
			mUrl = aUrl;
		}
	}

	/// <summary>A user data item found in a database, selected by its key for its properties.</summary>
	internal partial class UserResult_t
	{
		public unsafe UserResult_t(fnd.ResultIntf_t* aResult, gdb.Database_t* aDatabase, UserDataKey_t aKey)
			: base(aResult, ResultType_t.eUserData)
		{
			mDatabase = aDatabase;
			mKey = aKey;
		}
	}
}
