/*
 * Declares eight callbacks, each receiving the DisplayGroup_t concerned. The added callback also
 * reports whether the user added the group, and the selection check returns a bool instead of
 * nothing.
 */
namespace bc
{
	/// <summary>
	/// aUserAdded separates groups the user added from groups added any other way.
	/// </summary>
	internal delegate void DisplayGroupAddedHandler_t(DisplayGroup_t aDisplayGroup, bool aUserAdded);
	internal delegate void DisplayGroupBeginRenameHandler_t(DisplayGroup_t aDisplayGroup);
	internal delegate void DisplayGroupCollapsedChangedHandler_t(DisplayGroup_t aDisplayGroup);
	internal delegate void DisplayGroupMovedHandler_t(DisplayGroup_t aDisplayGroup);
	internal delegate void DisplayGroupRemovedHandler_t(DisplayGroup_t aDisplayGroup);
	internal delegate void DisplayGroupRenamedHandler_t(DisplayGroup_t aDisplayGroup);
	internal delegate bool DisplayGroupSelectionValid_t(DisplayGroup_t aDisplayGroup);
	internal delegate void DisplayGroupUpdatedHandler_t(DisplayGroup_t aDisplayGroup);
}
