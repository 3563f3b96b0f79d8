namespace bc
{
	/// <summary>
	/// A named trail found on the map: a route can be made from it, but it is not dropped into a
	/// route's stops.
	/// </summary>
	internal class TrailResult_t : FindResult_t
	{
		public unsafe TrailResult_t(fnd.ResultIntf_t* aResult)
			: base(aResult, ResultType_t.eNamedTrail)
		{
		}
	}
}
