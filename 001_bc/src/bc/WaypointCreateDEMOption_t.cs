/*
 * Four elevation and depth choices. eFavorDepth is 0 and is the default.
 */
namespace bc
{
    enum WaypointCreateDEMOption_t
    {
        eFavorDepth,
        eFavorElevation,
        eSaveBoth,
        eOnlyElevation
    }
}
