/*
 * Declares parameterless or small-argument delegate types with no return value, and a few enums.
 * Several namespaces reuse the same delegate or enum name; these stay distinct types because each
 * lives in its own namespace.
 */
using System.Windows.Forms;

namespace q
{
  internal delegate void CheckForDownloadsDelegate_t();
}

namespace w
{
  /// <summary>
  /// eInvalid follows the three real modes, with value 3.
  /// </summary>
  internal enum SearchMode_t { eCenterOfView, eCenterOfSelected, eCenterOnCity, eInvalid  };
}

namespace ah
{
  /// <summary>
  /// eImage shares 0 with eBegin, and eEnd comes after the last column. Looping from eBegin up to
  /// but not including eEnd therefore visits every column, and eEnd, 11, equals the column count.
  /// </summary>
  internal enum ColumnType_t { eBegin = 0, eImage = eBegin, eName, eLength, eTime, eTotalDistance, eTotalTime, eHeading, ePosition, eElevation, eAscent, eDescent, eEnd }
}
namespace am
{
  internal delegate void ResizeColumnsDelegate_t();
}
namespace an
{
  internal unsafe delegate void InvokeDelegate();
}

namespace ap
{
  internal delegate void SelectTextDelegate_t(NumericUpDown aControl);
}

namespace at
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace au
{
  internal unsafe delegate void InvokeDelegate();
}

namespace aw
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace bd
{
  internal delegate void InvokeDelegate();
}

namespace be
{
    internal delegate void DownloadDelegate_t();
}

namespace bf
{
  internal delegate void UpdateDatabaseDelegate_t(clr.atv aSender);
}

namespace bl
{
    internal delegate void InvokeScript_t(string aFunctionName, object[] aParameters);

}

namespace bm
{
    /// <summary>
    /// eData is 0, so eMaxOrder, 4, equals the number of orderings listed before it.
    /// </summary>
    internal enum DeviceOrdering_t {eData = 0, eAdventure, eMap, eUpdate, eMaxOrder};

}

namespace br
{
  internal unsafe delegate void InvokeDelegate();
}

namespace bw
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace bx
{
  internal unsafe delegate void ResizeChangedHandler_t();
}

namespace cb
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace cd
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace ci
{
  internal delegate void InvokeDelegate();
}

namespace cn
{
  internal delegate void ProcessCurrentJnxDelegate_t();
  internal delegate void ProcessNextJnxDelegate_t();
}

namespace cr
{
  internal unsafe delegate void ProductChangeErrorDelegate_t(string aErrorString);
}

namespace cs
{
  /// <summary>
  /// Same layout as the other ColumnType_t, with eDirections in the second slot; eEnd is again 11.
  /// </summary>
  internal enum ColumnType_t { eBegin = 0, eImage = eBegin, eDirections, eLength, eTime, eTotalDistance, eTotalTime, eHeading, ePosition, eElevation, eAscent, eDescent, eEnd };
}

namespace ct
{
  internal delegate void Delegate_t();

}

namespace cu
{
  internal unsafe delegate void FinishedReceiving_t();
}

namespace cv
{
  internal delegate void InvokeDelegate();
}
