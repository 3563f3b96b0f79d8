/*
 * Any type implementing this interface exposes a FindExtentsChanged event of that handler type.
 */
namespace bc
{
    interface FindExtentsEvents_t
    {
        event FindExtentsChangedHandler_t FindExtentsChanged;
    }
}
