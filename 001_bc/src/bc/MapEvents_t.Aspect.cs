namespace bc
{
	/// <summary>
	/// The display's aspect (its heading and tilt) as a map event beside size, scale and drawing:
	/// the properties balloons re-place themselves on it. The display's observer reports it
	/// through OnUpdateAspect.
	/// </summary>
	internal abstract partial class MapEvents_t
	{
		public virtual event UpdateAspectHandler_t UpdateAspect;

		public unsafe void OnUpdateAspect(map.Aspect_t* aAspect)
		{
			UpdateAspectHandler_t handler = UpdateAspect;
			if (handler != null)
			{
				handler(aAspect);
			}
		}
	}
}
