using ClrWrapper;

namespace ao
{
	/// <summary>
	/// No arguments, so handlers must read any new size themselves.
	/// </summary>
	delegate void ResizeChangedHandler_t();
}
