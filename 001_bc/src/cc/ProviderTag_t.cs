namespace cc
{
    internal class ProviderTag_t
    {
        private string mName;
        private ushort mId;

        public unsafe ProviderTag_t(GeoServiceContracts.Provider_t* aProvider)
        {
            this.mName = Module1.ToManagedString((Standard.NativeString*)aProvider);
            // Reads a ushort at byte offset 24 of the native struct, so this depends on that
            // struct's layout staying fixed.
            this.mId = *(ushort*)((byte*)aProvider + 24);
        }

        public ushort Id
        {
            get
            {
                return this.mId;
            }
        }

        public override string ToString()
        {
            return this.mName;
        }
    }
}
