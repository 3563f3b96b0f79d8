/*
 * Event data carrying the filter that changed; the reference is stored as given, null included.
 */
using System;

namespace bc
{
    internal class SearchFiltersChangedEventArgs_t : EventArgs
    {
        private FindFilter_t mFilter;
        public SearchFiltersChangedEventArgs_t(FindFilter_t aFilter)
        {
            this.mFilter = aFilter;
        }

        public FindFilter_t Filter
        {
            get
            {
                return this.mFilter;
            }
        }
    }
}
