using System;
using NativeInterop;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Common base for the address component finders; the native finder lives in mFinderImpl.
    /// </summary>
    internal abstract class AddressFindComponentFinderBase_t : AddressFindComponentFinderIntf_t, IDisposable
    {
        protected readonly FinderHandle mFinderImpl;

        /// <summary>
        /// Starts with an empty holder; the derived finder resets it to its native finder.
        /// </summary>
        protected AddressFindComponentFinderBase_t()
        {
            this.mFinderImpl = new FinderHandle();
        }

        /// <summary>
        /// Fills aResultList with at most aNumberOfItems names the native finder matches to
        /// aSearchString.
        /// </summary>
        public unsafe void GetAddressFinderResults(System.Collections.Generic.IList<string> aResultList, int aNumberOfItems, string aSearchString)
        {
            global::Module1.GetAddressFinderResults(this.mFinderImpl.op_MemberSelection(), aResultList, aNumberOfItems, aSearchString);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasAddressComponentSelection()
        {
            return global::Module1.HasAddressComponentSelection(this.mFinderImpl.op_MemberSelection());
        }

        public unsafe void ClearAddressComponentSelection()
        {
            global::Module1.ClearAddressComponentSelection(this.mFinderImpl.op_MemberSelection());
        }

        /// <summary>Selects the result at aIndex of the last result list.</summary>
        public unsafe void SetSelectedAddressComponentIndex(uint aIndex)
        {
            global::Module1.SetSelectedAddressComponentIndex(this.mFinderImpl.op_MemberSelection(), aIndex);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.mFinderImpl.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Stops the finalizer after explicit release.
            GC.SuppressFinalize(this);
        }
    }
}
