/*
 * Declares the insert tool contract. It covers initialization with an update callback, selection,
 * an insert check, starting and extending a polyline, and finishing. It also covers display flags
 * for the rubber band and the popup list, and a map tooltip for a position.
 */
namespace bc
{
	internal interface FeatureInsertIntf_t
	{
		void Initialize(FeatureDrawingUpdateIntf_t aTool);

		ToolDomain_t ToolDomain();

		void Select();

		void Deselect();

		bool SupportsDragging();

		unsafe bool CanInsert(Geometry.Position_t* aSearchPosition, Geometry.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget);

		unsafe bool Start(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf);

		/// <summary>
		/// Declared only here and not in FeatureDrawIntf_t, which is also true of CreateTooltip.
		/// </summary>
		bool CanContinueAdding();

		unsafe bool AddPoints(Geometry.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf);

		void Finish();

		bool DisplayAnnotatedRubberBand();

		bool DisplayPopupList();

		unsafe NativeInterop.MapTooltipIntf_t CreateTooltip(Geometry.Position_t* aPosition, Tool_t.ToolTarget_t aTarget);
	}
}
