using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace gcs
{
	/// <summary>
	/// Native callback interface of the overlay factory client; the managed code uses only its
	/// status enums.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	public partial struct OverlayFactoryClientIntf_t
	{
		public enum CreditConsumptionStatus_t
		{
			SUCCEEDED = 0,
			FAILED = 1
		}

		public enum SubscriptionActivationStatus_t
		{
			FAILED = 1
		}
	}
}
