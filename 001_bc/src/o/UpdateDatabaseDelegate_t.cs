/*
 * Declares a void delegate that takes one aty argument named aDatabase.
 */
using clr;

namespace o
{
    delegate void UpdateDatabaseDelegate_t( aty aDatabase );
}
