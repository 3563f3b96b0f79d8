namespace bc
{
	/// <summary>
	/// The program's notifier as Module1.GetNotifier hands it out: one instance, made by
	/// Singleton_t through its private constructor. Nothing asks more of it yet.
	/// </summary>
	internal class Notifier_t : NativeInterop.Singleton_t<Notifier_t>
	{
		private Notifier_t()
		{
		}
	}
}
