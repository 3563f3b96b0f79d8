namespace clr
{
	/// <summary>
	/// The native cipher code embedded in a cipher code object.
	/// </summary>
	internal class ayi : Embedded_t<std.gd>
	{
	}
}
