/*
 * Declares an unsafe callback that receives a pointer to a geometry box.
 */
namespace bc
{
	internal unsafe delegate void AvoidanceAreaChangedHandler_t(Geometry.Box_t *aBox);
}
