/*
 * Reports the credit consumption status from OverlayFactoryClientIntf_t together with the service
 * status.
 */
using gcs;

namespace bc
{
    delegate void OverlayFactoryClientConsumeCreditRequestHandler_t( OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, ServiceStatus_t aServiceStatus );
}
