/*
 * Numbers the columns 0 to 10. eBegin and eImage share 0, and eEnd (11) follows eDescent.
 */
namespace bv
{
    internal enum ColumnType_t : int
    {
        eBegin,

        eImage = eBegin,
        eName,
        eLength,
        eTime,
        eTotalDistance,
        eTotalTime,
        eHeading,
        ePosition,
        eElevation,
        eAscent,
        eDescent,
        eEnd,

    }

}
