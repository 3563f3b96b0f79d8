/*
 * Parameterless callback used by both selection events in SelectionEvents_t.
 */
namespace bc
{
    delegate void SelectionEventHandler_t();
}
