namespace bc
{
	abstract partial class TripPlannerItineraryItemControllerBase_t
	{
		/// <summary>
		/// The children made for the trip's folders and lists go before they are made again.
		/// </summary>
		protected void DisposeChildren()
		{
			foreach (TripPlannerItineraryItemControllerBase_t vChild in mChildren.ToArray())
			{
				UnRegisterChild(vChild);
				vChild.Dispose();
			}
		}

		/// <summary>
		/// A child made below this item is linked both ways, filled and shown in aList.
		/// </summary>
		protected void AddChild(TripPlannerItineraryItemControllerBase_t aChild, ControlListIntf aList)
		{
			aChild.RegisterParent(this);
			RegisterChild(aChild);
			aChild.Refresh();
			aChild.AddViewToControlList(aList);
		}
	}
}
