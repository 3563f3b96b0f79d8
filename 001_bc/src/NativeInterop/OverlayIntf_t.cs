using System.Drawing;

namespace NativeInterop
{
    /// <summary>
    /// Positioned in screen coordinates, unlike WorldOverlayIntf_t.
    /// </summary>
    interface OverlayIntf_t
    {
        /// <summary>
        /// Moves the overlay to the requested location.
        /// </summary>
        /// <param name="aPoint">Requested point.</param>
        void Position( Point aPoint );
    }
}
