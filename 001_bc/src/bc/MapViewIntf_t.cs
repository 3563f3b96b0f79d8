/*
 * A map view that exposes native display and projector pointers, shutdown, and enabling or
 * disabling of the display. DisplayEnabled is marshalled as one byte.
 */
using System.Runtime.InteropServices;

using map;

namespace bc
{
    interface MapViewIntf_t
    {
        unsafe DisplayIntf_t* Display();
        unsafe GeoProjectorIntf_t* Projector();
        void Shutdown();
        void EnableDisplay();
        void DisableDisplay();

        string DisplayLabel { get;}
        bool   DisplayEnabled { [return: MarshalAs(UnmanagedType.U1)] get;}
    }
}
