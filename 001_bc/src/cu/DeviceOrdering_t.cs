/*
 * Numbers data 0, adventure 1, map 2 and update 3. eMaxOrder equals 4, the count.
 */
namespace cu
{
    enum DeviceOrdering_t : int
    {
        eData = 0,
        eAdventure,
        eMap,
        eUpdate,

        eMaxOrder
    }
}
