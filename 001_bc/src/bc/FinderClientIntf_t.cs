/*
 * Declares the callbacks a search reports to. There is one callback per result type, each taking a
 * native pointer. There is also a callback for a new search center, plus start, overall completion
 * and per-category completion signals.
 */
namespace bc
{
	internal interface FinderClientIntf_t
	{
		unsafe void POIFound(Native.PointResult_t *aPOI);

		unsafe void AreaFound(Native.AreaResult_t *aArea);

		unsafe void YelpResultFound(Native.YelpResult_t *aYelpResult);

		unsafe void AddressFound(Native.StreetResult_t *aAddress);

		/// <summary>
		/// Trail and GPI file results use App.Core types, while the other results use Native types.
		/// </summary>
		unsafe void TrailFound(App.Core.NativeTrailResult* aTrailResult);

		unsafe void UserDataFound(Native.UserDataResult_t *aUserDataResult);

		unsafe void GpiFileDataFound(App.Core.NativeGpiFileData *aGpiFileDataResult);

		unsafe void NewCenterOfSearch(Standard.NativeCenter *aCenterOfSearch);

		void SearchStarted();

		void SearchCompleted();

		void POISearchComplete();
		
		void AddressSearchComplete();

		void NamedTrailsSearchComplete();

		void UserDataSearchComplete();
		/// <summary>
		/// The Yelp completion is the only per-category signal without a blank line before it; it
		/// is otherwise declared like the others.
		/// </summary>
		void YelpSearchComplete();
	}
}
