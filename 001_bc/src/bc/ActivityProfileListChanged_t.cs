/*
 * Declares a callback that receives a single int profile id.
 */
using System.Windows.Forms;

namespace bc
{
	internal delegate void ActivityProfileListChanged_t(int aProfileId);
}
