/*
 * Seven search kinds numbered 0 to 6, with eUnknown last at 6.
 */
namespace bc
{
    enum SearchType_t
    {
        ePoint,
        eAddress,
        eNamedTrail,
        eUserData,
        eYelp,
        eAdventure,
        eUnknown
    }
}
