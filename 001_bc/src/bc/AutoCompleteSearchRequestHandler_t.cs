namespace bc
{
	/// <summary>
	/// Handle requests for autocomplete search contents
	/// </summary>
	/// <param name="aSearchArgs">Parameters associated with the event</param>
	internal delegate void AutoCompleteSearchRequestHandler_t(AutoCompleteSearchRequestArgs_t aSearchArgs);
}
