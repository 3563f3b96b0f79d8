/*
 * Order values for device items; eMaxOrder is 4, the count of entries before it.
 */
namespace ad
{
    enum DeviceOrdering_t
    {
        eData,
        eAdventure,
        eMap,
        eUpdate,

        eMaxOrder
    }
}
