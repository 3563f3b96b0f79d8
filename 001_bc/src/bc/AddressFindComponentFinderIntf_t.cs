/*
 * Declares an interface that fills a caller-supplied string list with results for a search string
 * and a requested item count. It also keeps one selected address component, set by unsigned index.
 */
using System.Collections.Generic;

namespace bc
{
	internal interface AddressFindComponentFinderIntf_t
	{
		void GetAddressFinderResults(IList<string> aResultList, int aNumberOfItems, string aSearchString);

		bool HasAddressComponentSelection();
		void ClearAddressComponentSelection();
		void SetSelectedAddressComponentIndex(uint aIndex);
	}
}
