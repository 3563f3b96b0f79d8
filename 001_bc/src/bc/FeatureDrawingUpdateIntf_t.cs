/*
 * Declares the update callbacks given to a feature tool at Initialize, used to abort or complete a
 * drawing or re-anchor it at a position.
 */
namespace bc
{
	internal interface FeatureDrawingUpdateIntf_t
	{
		void AbortDrawing();
		void CompleteDrawing();
		unsafe void ReAnchor(Geometry.Position_t *aPosition);
	}
}
