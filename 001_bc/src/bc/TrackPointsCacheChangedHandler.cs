/*
 * Parameterless notice that the cached track points changed.
 */
namespace bc
{
    delegate void TrackPointsCacheChangedHandler();
}
