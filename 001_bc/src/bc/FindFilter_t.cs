/*
 * Base of the search filters: it records the search type given at construction and exposes it
 * read-only.
 */
namespace bc
{
    internal class FindFilter_t
    {
        private SearchType_t mSearchType;
        public FindFilter_t(SearchType_t aSearchType)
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
