/*
 * Declares two profile-change callbacks, one passing the new profile id and one passing nothing.
 */
using System.Windows.Forms;

namespace bc
{
	internal delegate void ActivityProfileChangedHandler_t(int aNewProfileId);
	internal delegate void ActivityProfileChanged_t();
}
