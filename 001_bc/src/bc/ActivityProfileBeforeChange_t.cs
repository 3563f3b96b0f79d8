/*
 * Declares a veto callback that receives the current profile id and a CancelEventArgs whose Cancel
 * flag a handler can set.
 */
using System.ComponentModel;

namespace bc
{
	internal delegate void ActivityProfileBeforeChangeHandler_t(int aCurrentProfileId, CancelEventArgs e);
}
