/*
 * Creates a state finder whose native implementation is built on the given data provider and kept
 * in the base class's finder holder.
 */
using bc;
using NativeInterop;

namespace bc
{
    internal class AddressFindStateFinder_t : AddressFindComponentFinderBase_t
    {
        public unsafe AddressFindStateFinder_t(Native.AddressFindComponentDataProvider_t* aProvider)
        {
            try
            {
                Native.AddressFindStateFinder_t* addressFindStateFinder_t = (Native.AddressFindStateFinder_t*)global::Module1.@new(28u);
                Native.AddressFindStateFinder_t* p;
                try
                {
                    // Only a non-null allocation is constructed; otherwise p is null and the
                    // holder receives null.
                    p = ((addressFindStateFinder_t == null) ? null : global::Module1.ConstructStateFinder(addressFindStateFinder_t, aProvider));
                }
                catch
                {
                    global::Module1.delete((void*)addressFindStateFinder_t);
                    throw;
                }
                mFinderImpl.Reset((Native.AddressFindComponentFinderIntf_t*)p);
            }
            catch
            {
                base.Dispose(true);
                // Rethrows, so a failed construction never yields a finder object.
                throw;
            }
        }
    }
}
