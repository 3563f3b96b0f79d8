/*
 * Declares a void delegate that receives a single device id.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

using ClrWrapper;

namespace bv
{
	delegate void UpdateDatabaseDelegate_t(clr.DeviceId_t aDeviceId);
}
