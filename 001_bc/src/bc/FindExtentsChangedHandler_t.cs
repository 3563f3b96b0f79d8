/*
 * Declares a parameterless void delegate that handlers of find-extent changes must match.
 */
namespace bc
{
    delegate void FindExtentsChangedHandler_t();
}
