/*
 * Column kinds; eImage shares value 0 with eBegin, and eEnd comes after the last column.
 */
namespace cg {

  internal enum ColumnType_t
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

    eEnd
  }

}
