/*
 * Read-write Name contract; RouteIntf_t inherits it.
 */
using NativeInterop;

namespace bc
{
    interface NamedIntf_t
    {
        string Name
        {
            get;
            set;
        }
    }
}
