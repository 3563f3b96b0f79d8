/*
 * Declares a parameterless void delegate for checking whether downloads are available.
 */
using System.Windows.Forms;
using clr = ClrWrapper;

using ClrWrapper;

namespace bn
{
	delegate void CheckForDownloadsDelegate_t();
}
