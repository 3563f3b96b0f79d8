/*
 * Extends the insert interface and redeclares several of its members with identical signatures, so
 * one public method in an implementation satisfies both declarations.
 */
namespace bc
{
	internal interface FeatureDrawIntf_t : FeatureInsertIntf_t
	{
		void Initialize(FeatureDrawingUpdateIntf_t aTool);

		ToolDomain_t ToolDomain();

		unsafe bool CanInsert(Geometry.Position_t* aSearchPosition, Geometry.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget);

		void Select();

		void Deselect();

		bool SupportsDragging();

		/// <summary>
		/// Start begins a polyline and AddPoints extends it, each returning a bool, and Finish ends
		/// the drawing.
		/// </summary>
		unsafe bool Start(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf);

		unsafe bool AddPoints(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf);

		void Finish();

		bool DisplayAnnotatedRubberBand();

		bool DisplayPopupList();
	}
}
