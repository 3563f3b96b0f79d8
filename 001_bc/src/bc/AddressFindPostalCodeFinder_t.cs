/*
 * Creates a postal code finder: a 28-byte native block is allocated, constructed for the given
 * provider and passed to the base holder.
 */
using bc;
using NativeInterop;

namespace bc
{
    internal class AddressFindPostalCodeFinder_t : AddressFindComponentFinderBase_t
    {
        public unsafe AddressFindPostalCodeFinder_t(Native.AddressFindComponentDataProvider_t* aProvider)
        {
            try
            {
                Native.AddressFindPostalCodeFinder_t* addressFindPostalCodeFinder_t = (Native.AddressFindPostalCodeFinder_t*)global::Module1.@new(28u);
                Native.AddressFindPostalCodeFinder_t* p;
                try
                {
                    p = ((addressFindPostalCodeFinder_t == null) ? null : global::Module1.ConstructPostalCodeFinder(addressFindPostalCodeFinder_t, aProvider));
                }
                catch
                {
                    // Construction threw, so the block is freed here, and the holder never
                    // receives it.
                    global::Module1.delete((void*)addressFindPostalCodeFinder_t);
                    throw;
                }
                mFinderImpl.Reset((Native.AddressFindComponentFinderIntf_t*)p);
            }
            catch
            {
                // Disposes the holder before the exception moves on to the caller.
                base.Dispose(true);
                throw;
            }
        }
    }
}
