/*
 * Creates a city finder whose searches run on a native finder. That finder is built for the given
 * data provider and stored in the base class's holder.
 */
using bc;
using NativeInterop;

namespace bc
{
    internal class AddressFindCityFinder_t : AddressFindComponentFinderBase_t
    {
        public unsafe AddressFindCityFinder_t(Native.AddressFindComponentDataProvider_t* aProvider)
        {
            try
            {
                Native.AddressFindCityFinder_t* addressFindCityFinder_t = (Native.AddressFindCityFinder_t*)global::Module1.@new(28u);
                Native.AddressFindCityFinder_t* p;
                try
                {
                    // When the 28-byte allocation returns null, p stays null and the holder is
                    // reset to null.
                    p = ((addressFindCityFinder_t == null) ? null : global::Module1.ConstructCityFinder(addressFindCityFinder_t, aProvider));
                }
                catch
                {
                    // Frees the raw block if construction throws, before the holder has received
                    // it.
                    global::Module1.delete((void*)addressFindCityFinder_t);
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
