/*
 * Creates a street finder by constructing a native finder for the given provider in a newly
 * allocated block and handing it to the base holder.
 */
using bc;
using NativeInterop;

namespace bc
{
    internal class AddressFindStreetFinder_t : AddressFindComponentFinderBase_t
    {
        public unsafe AddressFindStreetFinder_t(Native.AddressFindComponentDataProvider_t* aProvider)
        {
            try
            {
                Native.AddressFindStreetFinder_t* addressFindStreetFinder_t = (Native.AddressFindStreetFinder_t*)global::Module1.@new(28u);
                Native.AddressFindStreetFinder_t* p;
                try
                {
                    p = ((addressFindStreetFinder_t == null) ? null : global::Module1.ConstructStreetFinder(addressFindStreetFinder_t, aProvider));
                }
                catch
                {
                    // Frees the allocated block when construction throws. The rethrow then reaches
                    // the outer catch, which disposes the holder.
                    global::Module1.delete((void*)addressFindStreetFinder_t);
                    throw;
                }
                mFinderImpl.Reset((Native.AddressFindComponentFinderIntf_t*)p);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
