/*
 * Callback interface that a search client implements. Through it, a finder reports that
 * initialization has completed and delivers each result as an unmanaged pointer: points of
 * interest, areas, geocaches, adventures, adventure outlines, addresses and trails. It also
 * reports a new search radius or search centre, and brackets each search with StartingNewSearch
 * and SearchCompleted.
 */
using fnd;
using occ;
using gcs;
using std;

namespace bc
{
    interface FinderClientInf_t
    {
        unsafe void InitializationCompleted( );
        unsafe void POIFound( fnd.PointResult_t *aPOI );
        unsafe void AreaFound( fnd.AreaResult_t *aArea );
        unsafe void GeocacheFound( occ.GeocacheResult_t *aGeocache );
        unsafe void AdventureFound( AdventureResultItem_t* aAdventureResult );
        unsafe void AdventureOutlineDownloaded( std.ij* aAdventureId );
        unsafe void AddressFound( fnd.StreetResult_t *aAddress );
        unsafe void TrailFound( glo.xt *aTrailResult );
        unsafe void NewSearchRadius( geo.Semidiff_t *aRadius );
        unsafe void NewCenterOfSearch( std.xu *aCenterOfSearch );
        void StartingNewSearch();
        void SearchCompleted();
    }
}
