/*
 * Event data carrying a results object, readable through Results. SearchType is not stored
 * separately; it is read from those results each time it is requested.
 */
using System;

namespace bc
{
    internal class SearchTypeChangedEventArgs_t : EventArgs
    {
        private FindResults_t mResults;
        public SearchTypeChangedEventArgs_t(FindResults_t aResults)
        {
            this.mResults = aResults;
        }

        public FindResults_t Results
        {
            get
            {
                return this.mResults;
            }
        }

        public SearchType_t SearchType
        {
            get
            {
                return this.mResults.SearchType;
            }
        }
    }
}
