/*
 * Declares three region-pointer events for a selection area: started, changed and finished.
 */
namespace bc
{
	internal interface BirdsEyeImageryToolIntf_t
	{
		event AreaChangedHandler_t SelectionAreaChanged;

		event AreaChangedHandler_t SelectionAreaFinished;

		event AreaChangedHandler_t SelectionAreaStarted;
	}
}
