/*
 * Declares a parameterless callback type that returns nothing.
 */
using System.Windows.Forms;

namespace co
{
    internal delegate void DownloadDelegate_t();
}
