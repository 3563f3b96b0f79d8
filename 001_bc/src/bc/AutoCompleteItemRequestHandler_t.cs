namespace bc
{
	/// <summary>
	/// Handles requests by a client for the actual string to display for an item in the list.  This allows the
	/// AutoCompleteComboBoxIntf_t to store IDs and display something else without confusing the client.
	/// </summary>
	/// <param name="aRequestArgs">Contains the item and output string.</param>
	internal delegate void AutoCompleteItemRequestHandler_t(AutoCompleteItemRequestArgs_t aRequestArgs);
}
