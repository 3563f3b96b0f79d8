/*
 * Creates a country finder backed by a native finder that is built for the given data provider and
 * kept in the base class's holder.
 */
using bc;
using NativeInterop;

namespace bc
{
    internal class AddressFindCountryFinder_t : AddressFindComponentFinderBase_t
    {
        public unsafe AddressFindCountryFinder_t(Native.AddressFindComponentDataProvider_t* aProvider)
        {
            try
            {
                Native.AddressFindCountryFinder_t* addressFindCountryFinder_t = (Native.AddressFindCountryFinder_t*)global::Module1.@new(28u);
                Native.AddressFindCountryFinder_t* p;
                try
                {
                    // A null allocation skips construction, so p is null.
                    p = ((addressFindCountryFinder_t == null) ? null : global::Module1.ConstructCountryFinder(addressFindCountryFinder_t, aProvider));
                }
                catch
                {
                    global::Module1.delete((void*)addressFindCountryFinder_t);
                    throw;
                }
                mFinderImpl.Reset((Native.AddressFindComponentFinderIntf_t*)p);
            }
            catch
            {
                // Disposes the base holder when any step fails, then rethrows so the caller sees
                // the original exception.
                base.Dispose(true);
                throw;
            }
        }
    }
}
