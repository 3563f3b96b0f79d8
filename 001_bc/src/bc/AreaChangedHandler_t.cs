/*
 * Declares an unsafe callback that receives a pointer to a geometry region.
 */
namespace bc
{
	internal unsafe delegate void AreaChangedHandler_t(Geometry.Region_t *aRegion);
}
