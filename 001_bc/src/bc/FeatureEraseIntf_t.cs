/*
 * Declares an erase tool contract that works between a start position and a stop position.
 * EraseSegment fills a result for the two search positions, and Erase acts on the chosen
 * positions.
 */
namespace bc
{
	internal interface FeatureEraseIntf_t
	{
		void Initialize(FeatureEraseTool_t aTool);

		void Select();

		void Deselect();

		unsafe App.Core.EraseSegmentResult* EraseSegment(App.Core.EraseSegmentResult* aResult, Geometry.Position_t* aStartSearchPosition, Geometry.Position_t* aStopSearchPosition, Tool_t.ToolTarget_t aTarget);

		unsafe void Erase(Geometry.Position_t* aStartPosition, Geometry.Position_t* aStopPosition, Tool_t.ToolTarget_t aTarget);
	}
}
