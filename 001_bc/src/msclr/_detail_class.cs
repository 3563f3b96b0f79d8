namespace msclr
{
	/// <summary>
	/// The C++/CLI helper library's safe-bool values: a handle that holds something converts to
	/// _safe_true, which is not null, and an empty one to _safe_false, which is null.
	/// </summary>
	internal static class _detail_class
	{
		public static readonly string _safe_true = "true";
		public static readonly string _safe_false = null;
	}
}
