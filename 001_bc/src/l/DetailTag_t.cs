namespace l
{
    /// <summary>
    /// Represents a single field in the DetailLevelCombo_t "tag"
    /// that is the combobox.
    /// </summary>
    class DetailTag_t
    {
        private gcs.DetailLevel_t mDetailLevel;

        public DetailTag_t(gcs.DetailLevel_t aDetailLevel)
        {
            mDetailLevel = aDetailLevel;
        }

        public gcs.DetailLevel_t DetailLevel
        {
            get
            {
                return mDetailLevel;
            }
        }

    } // DetailTag_t
} // l
