namespace ax
{
    /// <summary>
    /// Immutable holder of a detail level, set once at construction.
    /// </summary>
    internal class DetailTag_t
    {
        private GeoServiceContracts.DetailLevel_t mDetailLevel;

        public DetailTag_t(GeoServiceContracts.DetailLevel_t aDetailLevel)
        {
            this.mDetailLevel = aDetailLevel;
        }

        public GeoServiceContracts.DetailLevel_t DetailLevel
        {
            get
            {
                return this.mDetailLevel;
            }
        }
    }
}
