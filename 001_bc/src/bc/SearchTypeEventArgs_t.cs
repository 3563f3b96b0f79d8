/*
 * Event data carrying only a search type, fixed when the arguments are created and readable
 * through SearchType.
 */
using System;

namespace bc
{
    internal class SearchTypeEventArgs_t : EventArgs
    {
        private SearchType_t mSearchType;
        public SearchTypeEventArgs_t(SearchType_t aSearchType)
        {
            this.mSearchType = aSearchType;
        }

        public SearchType_t SearchType
        {
            get
            {
                return this.mSearchType;
            }
        }
    }
}
