namespace bc
{
	/// <summary>
	/// A data device that holds one adventure: the selection tests and list merges tell it from
	/// other devices and read its adventure. No device kind in this program creates one yet.
	/// </summary>
	internal abstract class AdventureDevice_t : DataDevice_t
	{
		public abstract unsafe adv.Adventure_t* Adventure { get; }
	}
}
