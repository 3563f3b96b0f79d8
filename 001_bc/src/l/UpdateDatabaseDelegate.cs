/*
 * Declares a void callback type that takes one clr.atv update packet.
 */
using System.Windows.Forms;

namespace l
{
    delegate void UpdateDatabaseDelegate_t(clr.atv aUpdatePacket);
}
