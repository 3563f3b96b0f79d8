/*
 * Selection notifications before and after a change, plus one that passes the newly selected
 * display group.
 */
namespace bc
{
    interface SelectionEvents_t
    {
        event SelectionEventHandler_t SelectionChanged;

        event SelectionEventHandler_t BeforeSelectionChanged;

        event SelectedDisplayGroupChangedHandler_t DisplayGroupSelectionChanged;
    }
}
