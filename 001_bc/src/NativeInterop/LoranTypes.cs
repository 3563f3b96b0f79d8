namespace NativeInterop
{
	/// <summary>The Loran chain of a chain list item; the dialog writes it into the native Loran TD as an int.</summary>
	internal enum LoranChainType_t
	{
	}

	/// <summary>The Loran station of a station list item; the dialog writes it into the native Loran TD as an int.</summary>
	internal enum LoranStationType_t
	{
	}
}
