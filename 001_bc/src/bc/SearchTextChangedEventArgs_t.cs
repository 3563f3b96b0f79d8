/*
 * Event data carrying the new search text, which is stored as given, null included, and read
 * through SearchText.
 */
using System;

namespace bc
{
    internal class SearchTextChangedEventArgs_t : EventArgs
    {
        private string mSearchText;
        public SearchTextChangedEventArgs_t(string aSearchText)
        {
            this.mSearchText = aSearchText;
        }

        public string SearchText
        {
            get
            {
                return this.mSearchText;
            }
        }
    }
}
