/*
 * Column kinds like cg's, with eDirections where cg has eName; eEnd comes after the last column.
 */
namespace o {

  internal enum ColumnType_t {
    eBegin,

    eImage = eBegin,
    eDirections,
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
