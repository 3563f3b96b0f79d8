/*
 * Captures a native provider's name and numeric id into managed fields when constructed; the
 * pointer itself is not kept, and ToString returns the name for list display.
 */
namespace ap
{
    unsafe class ProviderTag_t
    {
        private string mName;
        private ushort mId;

        public ProviderTag_t(gcs.Provider_t* aProvider)
        {
            mName = Module1.ToManagedStringOrNull(Module1.zbp(aProvider));
            mId = Module1.GetProviderId(aProvider);
        }

        public ushort Id
        {
            get
            {
                return mId;
            }
        }

        public override string ToString()
        {
            return mName;
        }

    } // ProviderTag_t
} // ap
