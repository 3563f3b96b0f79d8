/*
 * Callback that is handed the newly selected DisplayGroup_t.
 */
namespace bc
{
    delegate void SelectedDisplayGroupChangedHandler_t( DisplayGroup_t aNewSelectedGroup );
}
