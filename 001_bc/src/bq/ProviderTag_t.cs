/*
 * Copies a provider's name and numeric id out of the native provider at construction, so the tag
 * holds no pointer to it and shows the name in lists.
 */
using gcs;

namespace bq
{
    internal class ProviderTag_t
    {
        private string mName;
        private ushort mId;
        public unsafe ProviderTag_t(gcs.Provider_t* aProvider)
        {
            mName = Module1.ToManagedStringOrNull(Module1.asdd(aProvider));
            mId = Module1.asfu(aProvider);
        }

        public ushort Id
        {
            get
            {
                ushort ret_ = mId;
                return ret_;
            }
        }

        public override string ToString()
        {
            string ret_ = mName;
            return ret_;
        }
    }
}
