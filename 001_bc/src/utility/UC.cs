namespace utility
{
	/// <summary>
	/// The anchor held by a tool: the map position a rubber band is anchored to. The holder owns a
	/// copy of the position, so the caller's position may go away.
	/// </summary>
	internal static unsafe class UC
	{
		public static void Update(NativeInterop.NativePointerHolder aHolder, App.Core.AnchorHandle* aCurrent, App.Core.AnchorHandle* aNew)
		{
			if (aNew == aCurrent)
			{
				return;
			}
			geo.Position_t* vCopy = null;
			if (aNew != null)
			{
				vCopy = (geo.Position_t*)Module1.@new(8);
				*vCopy = *(geo.Position_t*)aNew;
			}
			aHolder.Reset((App.Core.AnchorHandle*)vCopy);
		}

		public static geo.Position_t* operator_Position(NativeInterop.NativePointerHolder aHolder)
		{
			return (geo.Position_t*)NativeInterop.NativePointerHolder.op_PointerDereference(aHolder);
		}

		public static void DeleteUser(NativeInterop.NativePointerHolder aHolder)
		{
			aHolder.Reset(null);
		}
	}
}
