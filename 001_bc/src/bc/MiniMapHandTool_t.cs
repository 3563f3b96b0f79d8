namespace bc
{
	/// <summary>
	/// The hand tool of the mini map: dragging the mini map pans it as the hand tool pans the main
	/// map, through the view controller of the mini map panel it is given as its target.
	/// </summary>
	internal class MiniMapHandTool_t : HandTool_t
	{
	}
}
