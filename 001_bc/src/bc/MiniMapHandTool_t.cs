namespace bc
{
	/// <summary>
	/// The hand tool of the mini map: dragging the mini map pans it as the hand tool pans the main
	/// map, through the view controller of the mini map panel it is given as its target.
	/// </summary>
	internal class MiniMapHandTool_t : HandTool_t
	{
		/// <summary>The mini map is the tool's only target, and the tool is selected on it.</summary>
		public unsafe MiniMapHandTool_t(MiniMap_t aMiniMap)
		{
			AddTarget(new ToolTarget_t(aMiniMap, aMiniMap, aMiniMap.ViewController(), (MapDisplay.NearestSearchIntf_t*)aMiniMap.Display()));
			Select();
		}
	}
}
