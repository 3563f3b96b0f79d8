// Reading the address search components: each holds its shown value (a native string at 0) and
// the key the finder matched it to (a native string at 24).
namespace fnd
{
	internal unsafe partial struct AddressFindComponentBase_t
	{
		public string Value() { fixed (AddressFindComponentBase_t* vSelf = &this) { return AddressFindComponentText_t.Value(vSelf); } }
		public bool IsEmpty() { fixed (AddressFindComponentBase_t* vSelf = &this) { return AddressFindComponentText_t.IsEmpty(vSelf); } }
		/// <summary>The component as the provider looks it up: by the key it holds.</summary>
		public AddressFindComponentBase_t* Key() { fixed (AddressFindComponentBase_t* vSelf = &this) { return vSelf; } }
	}

	internal unsafe partial struct AddressFindStreetComponent_t
	{
		public string Value() { fixed (AddressFindStreetComponent_t* vSelf = &this) { return AddressFindComponentText_t.Value(vSelf); } }
		public bool IsEmpty() { fixed (AddressFindStreetComponent_t* vSelf = &this) { return AddressFindComponentText_t.IsEmpty(vSelf); } }
	}

	internal unsafe partial struct AddressFindPostalCodeComponent_t
	{
		public string Value() { fixed (AddressFindPostalCodeComponent_t* vSelf = &this) { return AddressFindComponentText_t.Value(vSelf); } }
	}

	internal static unsafe class AddressFindComponentText_t
	{
		public static string Value(void* aComponent)
		{
			return Module1.ToManagedString((Standard.NativeString*)aComponent) ?? string.Empty;
		}

		public static bool IsEmpty(void* aComponent)
		{
			return Value(aComponent).Length == 0 && (Module1.ToManagedString((Standard.NativeString*)((byte*)aComponent + 24)) ?? string.Empty).Length == 0;
		}
	}
}
