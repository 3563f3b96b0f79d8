/*
 * Extends the drawing-update interface with start, update and finish steps, the last two receiving
 * region pointers.
 */
namespace bc
{
	internal interface BirdsEyeDrawingUpdateIntf_t : FeatureDrawingUpdateIntf_t
	{
		void Start();
		unsafe void Updated(Geometry.Region_t *aRegion);
		unsafe void Finish(Geometry.Region_t *aRegion);
	}
}
