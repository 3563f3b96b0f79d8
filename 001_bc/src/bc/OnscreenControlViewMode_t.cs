/*
 * Three visibility modes. eAuto is 0, so it is the default value.
 */
namespace bc
{
    enum OnscreenControlViewMode_t
    {
        eAuto,
        eOn,
        eOff
    }
}
