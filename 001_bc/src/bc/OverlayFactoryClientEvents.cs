/*
 * Passes completion callbacks for overlay factory requests on to managed subscribers. Each On…
 * method raises its matching event with the arguments unchanged, and does nothing when no handler
 * is attached. The delegates define each callback's payload: a ServiceStatus_t plus success flags,
 * status enums or pointers to native subscription data. Handlers run on whichever thread calls the
 * On… method, one after another in the order they subscribed; an exception from one handler stops
 * the rest from running.
 */
#nullable enable
//============================================================================
//
//                      OverlayFactoryClientEvents.cs
//          Part of BaseCamp++ project.
// 
// Used by classes associated with overlay purchase/download wizard.  This
// is a wrapper around the GCS OverlayFactoryClient.
//============================================================================
using System.Runtime.InteropServices;
using gcs;
using Standard;

namespace bc 
{
    //========================================================
    public delegate void OverlayFactoryClientSessionStartedHandler_t(ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientProviderMetadataRequestCompleteHandler_t(ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientTileMetaDataRequestHandler_t(ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientSubscriptionStatusRequestHandler_t(ServiceStatus_t aServiceStatus);
    /// <summary>
    /// The bool is marshalled as a one-byte I1 value if this delegate crosses into native code.
    /// Handlers receive the raw BirdsEyeSubscriptionInfo_t pointer, not a copy of the data, so they
    /// must use unsafe code to read it.
    /// </summary>
    public unsafe delegate void OverlayFactoryClientSubscriptionActivationRequestCompleteHandler_t([MarshalAs(UnmanagedType.I1)] bool aSucceeded, OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, BirdsEyeSubscriptionInfo_t* aActivatedSubscriptionInfo, ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientConsumeCreditRequestHandler_t(OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientValidationRequestHandler_t([MarshalAs(UnmanagedType.I1)] bool aSucceeded, ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientRefundRequestHandler_t([MarshalAs(UnmanagedType.I1)] bool aSucceeded, ServiceStatus_t aServiceStatus);
    public delegate void OverlayFactoryClientUnitExchangeRequestHandler_t([MarshalAs(UnmanagedType.I1)] bool aSucceeded, ServiceStatus_t aServiceStatus);
    /// <summary>
    /// As above, the subscription list arrives as a native pointer rather than a managed copy.
    /// </summary>
    public unsafe delegate void OverlayFactoryClientSubscriptionListRequestCompleteHandler_t(OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, SubscriptionInfoList* aSubscriptionInfos, ServiceStatus_t aServiceStatus);
    /// <summary>
    /// Both ConnectionFailed and ConnectionTimedOut use this handler type. It carries no data, so a
    /// handler can only tell the two apart by which event it subscribed to.
    /// </summary>
    public delegate void OverlayFactoryClientConnectionStatusHandler_t();

    //========================================================
    internal class OverlayFactoryClientEvents_t 
    //========================================================
    {
        /// <summary>
        /// Each event stays null until a handler is added, which is why every On… method raises it
        /// with ?.Invoke.
        /// </summary>
        public event OverlayFactoryClientSessionStartedHandler_t? SessionStarted;
        public event OverlayFactoryClientProviderMetadataRequestCompleteHandler_t? ProviderMetadataRequestComplete;
        public event OverlayFactoryClientTileMetaDataRequestHandler_t? TileMetadataRequestComplete;
        public event OverlayFactoryClientSubscriptionStatusRequestHandler_t? SubscriptionStatusRequestComplete;
        public event OverlayFactoryClientSubscriptionActivationRequestCompleteHandler_t? SubscriptionActivationRequestComplete;
        public event OverlayFactoryClientConsumeCreditRequestHandler_t? ConsumeCreditComplete;
        public event OverlayFactoryClientValidationRequestHandler_t? ValidationComplete;            
        public event OverlayFactoryClientRefundRequestHandler_t? RefundCreditComplete;            
        public event OverlayFactoryClientUnitExchangeRequestHandler_t? ConfirmUnitExchangeComplete;            
        public event OverlayFactoryClientSubscriptionListRequestCompleteHandler_t? SubscriptionListRequestComplete;            
        public event OverlayFactoryClientConnectionStatusHandler_t? ConnectionFailed;
        public event OverlayFactoryClientConnectionStatusHandler_t? ConnectionTimedOut;
        

        //====================================================
        // ACCESSIBLE METHODS:
        //====================================================
        public void OnSessionStarted(ServiceStatus_t aServiceStatus)
        {
            // ?.Invoke reads the event field once, so if the last handler is removed on another
            // thread between the null check and the call, no null reference can occur.
            SessionStarted?.Invoke(aServiceStatus);
        }

        public void OnProviderMetadataRequestComplete(ServiceStatus_t aServiceStatus)
        {
            ProviderMetadataRequestComplete?.Invoke(aServiceStatus);
        }

        public void OnTileMetadataRequestComplete(ServiceStatus_t aServiceStatus)
        {
            TileMetadataRequestComplete?.Invoke(aServiceStatus);
        }

        public void OnSubscriptionStatusRequestComplete(ServiceStatus_t aServiceStatus)
        {
            SubscriptionStatusRequestComplete?.Invoke(aServiceStatus);
        }

        public void OnConsumeCreditComplete(OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus, ServiceStatus_t aServiceStatus)
        {
            ConsumeCreditComplete?.Invoke(aCreditConsumptionStatus, aServiceStatus);
        }

        /// <summary>
        /// MarshalAs on this parameter matters only if the method is called across a native
        /// boundary; U1 and the delegates' I1 both marshal the bool as one byte.
        /// </summary>
        public void OnValidationComplete([MarshalAs(UnmanagedType.U1)] bool aSucceeded, ServiceStatus_t aServiceStatus)
        {
            ValidationComplete?.Invoke(aSucceeded, aServiceStatus);
        }

        public void OnConfirmUnitExchangeComplete([MarshalAs(UnmanagedType.U1)] bool aSucceeded, ServiceStatus_t aServiceStatus)
        {
            ConfirmUnitExchangeComplete?.Invoke(aSucceeded, aServiceStatus);
        }

        public unsafe void OnSubscriptionListRequestComplete(OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, SubscriptionInfoList* aSubscriptionInfos, ServiceStatus_t aServiceStatus)
        {
            // Every handler receives the same list pointer, so all subscribers read the same
            // native list.
            SubscriptionListRequestComplete?.Invoke(aSubscriptionActivationStatus, aSubscriptionInfos, aServiceStatus);
        }

        public unsafe void OnSubscriptionActivationRequestComplete([MarshalAs(UnmanagedType.U1)] bool aSucceeded, OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, BirdsEyeSubscriptionInfo_t* aActivatedSubscriptionInfo, ServiceStatus_t aServiceStatus)
        {
            SubscriptionActivationRequestComplete?.Invoke(aSucceeded, aSubscriptionActivationStatus, aActivatedSubscriptionInfo, aServiceStatus);
        }

        public void OnConnectionFailed()
        {
            ConnectionFailed?.Invoke();
        }

        public void OnConnectionTimedOut()
        {
            ConnectionTimedOut?.Invoke();
        }
    }
}

//============================================================================
//                           END OF FILE
//============================================================================
