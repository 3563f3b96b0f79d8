/*
 * Declares a divide tool contract: initialize it with the tool, select or deselect it, get a
 * division line result for a search position, and divide at a position.
 */
namespace bc
{
	internal interface FeatureDivideIntf_t
	{
		void Initialize(FeatureDivideTool_t aTool);

		void Select();

		void Deselect();

		unsafe App.Core.DivisionLineResult* DivisionLine(App.Core.DivisionLineResult* aResult, Geometry.Position_t* aSearchPosition, Tool_t.ToolTarget_t aTarget);

		unsafe void Divide(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);
	}
}
