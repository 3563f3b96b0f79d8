/*
 * View of a 16-byte native structure.
 */
using System.Runtime.InteropServices;

namespace unl
{
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    // Complier generated value structure.
    internal unsafe struct Expire_t
    {
        #region public methods
        /// <summary>
        /// ResetExpiry clears the single signed byte at ExpiryFlagOffset (8) and leaves the other
        /// 15 bytes unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void ResetExpiry(Expire_t* pThis)
        {
            *((sbyte*)pThis + ExpiryFlagOffset) = 0;
        }

        #endregion

        #region private data

        private const int ExpiryFlagOffset = 8;

        #endregion

    } // class
} // namespace
