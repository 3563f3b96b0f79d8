/*
 * Declares delegates and enums for separate namespaces. Several namespaces declare a delegate with
 * the same name and signature, such as InvokeDelegate or FinishedReceiving_t. Each one is still
 * its own type, so an instance of one cannot be assigned to another without wrapping it.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace o
{
    internal delegate void InvokeDelegate();
}

namespace u
{
    internal delegate void Delegate_t();
}

namespace ab
{
    internal delegate void ProcessCurrentJnxDelegate_t();

    internal delegate void ProcessNextJnxDelegate_t();
}

namespace ag
{
    internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
}

namespace aj
{
    internal delegate void FinishedReceiving_t();
}

namespace an
{
    internal delegate void SelectTextDelegate_t(NumericUpDown p0);
}

namespace at
{
    internal enum ColumnType_t
    {
        /// <summary>
        /// eBegin and eImage share 0, and eEnd is one past the last column, so a loop from eBegin
        /// while below eEnd visits all 11 columns, 0 through 10.
        /// </summary>
        eTime = 3,
        eEnd = 11,
        eDescent = 10,
        eAscent = 9,
        eElevation = 8,
        ePosition = 7,
        eHeading = 6,
        eTotalTime = 5,
        eTotalDistance = 4,
        eLength = 2,
        eDirections = 1,
        eImage = 0,
        eBegin = 0,
    }
}

namespace ax
{
    internal delegate void UpdateDatabaseDelegate_t(clr.akj p0);
}

namespace ba
{
    internal delegate void CheckForDownloadsDelegate_t();
}

namespace bd
{
    internal delegate void ResizeChangedHandler_t();
}

namespace bf
{
    internal delegate void InvokeScript_t(string aFunctionName, object[] aParameters);
}

namespace bi
{
    internal delegate void FinishedReceiving_t();
}

namespace bk
{
    internal delegate void InvokeDelegate();
}

namespace bm
{
    internal delegate void FinishedReceiving_t();
}

namespace bp
{
    internal delegate void DownloadDelegate_t();
}

namespace bt
{
    internal enum ColumnType_t
    {
        /// <summary>
        /// Same layout as at.ColumnType_t except that 1 is eName. eBegin is 0 and eEnd, 11, equals
        /// the column count.
        /// </summary>
        eEnd = 11,
        eDescent = 10,
        eAscent = 9,
        eElevation = 8,
        ePosition = 7,
        eHeading = 6,
        eTotalTime = 5,
        eTotalDistance = 4,
        eTime = 3,
        eName = 1,
        eImage = 0,
        eBegin = 0,
        eLength = 2,
    }
}

namespace bu
{
    internal delegate void InvokeDelegate();
}

namespace ci
{
    internal delegate void FinishedReceiving_t();
}

namespace cj
{
    internal delegate void FinishedReceiving_t();
}

namespace cq
{
    /// <summary>
    /// The return value is marshaled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal delegate bool RemoveItemsDel();
}

namespace cr
{
    internal delegate void InvokeDelegate();
}

namespace cs
{
    internal enum DeviceOrdering_t
    {
        eData = 0,
        eUpdate = 3,
        eMap = 2,
        /// <summary>
        /// eMaxOrder, 4, is one past the last order and equals the count of the four orders.
        /// </summary>
        eMaxOrder = 4,
        eAdventure = 1,
    }
}

namespace ct
{
     internal delegate void InvokeDelegate();
}
