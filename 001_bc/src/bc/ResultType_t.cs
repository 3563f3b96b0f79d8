/*
 * Nine result kinds numbered 0 to 8. Names it shares with SearchType_t do not share numbers; for
 * example, eAddress is 2 here and 1 there.
 */
using System.Windows.Forms;

namespace bc
{
    enum ResultType_t
    {
        ePoint,
        eArea,
        eAddress,
        eGpiWpt,
        eGpiTrk,
        eNamedTrail,
        eUserData,
        eYelp,
        eAdventure
    }
}
