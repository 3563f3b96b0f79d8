namespace clr
{
	/// <summary>
	/// The native code string embedded in a bw cipher code object.
	/// </summary>
	internal class arx : Embedded_t<Standard.NativeString>
	{
	}
}
