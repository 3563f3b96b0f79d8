/*
 * Declares a callback that receives the overlay factory client's credit consumption status.
 */
namespace bc
{
	internal delegate void ConsumeCreditComplete_t(GeoServiceContracts.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus);
}
