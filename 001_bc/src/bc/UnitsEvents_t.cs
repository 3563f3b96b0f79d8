/*
 * Republishes units notifications as two managed events, UnitsUpdated and UnitsOptionsChanged. The
 * second event carries the eight unit selections in a fixed order. The private constructor
 * allocates 8 bytes of native memory and builds an observer around this instance through
 * Module1.ConstructUnitsEventsObserver, keeping the result in mObserver.
 */
namespace bc
{
    using NativeInterop;
    using measurement;
    using System;
    using System.Runtime.CompilerServices;


    internal class UnitsEvents_t : Singleton_t<UnitsEvents_t>, UnitsOptionsBroadcastIntf_t
    {

        private UnitsUpdatedHandler_t mUnitsUpdated;
        private UnitsOptionsChangedHandler_t mUnitsOptionsChanged;
        /// <summary>
        /// Null when the 8-byte allocation returned null.
        /// </summary>
        private unsafe UnitsEventsObserver_t* mObserver;

        public event UnitsUpdatedHandler_t UnitsUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mUnitsUpdated = ((UnitsUpdatedHandler_t)(Delegate.Combine(mUnitsUpdated, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mUnitsUpdated = ((UnitsUpdatedHandler_t)(Delegate.Remove(mUnitsUpdated, value)));
            }
        }

        [SpecialName]
        protected internal void raise_UnitsUpdated()
        {
                // The delegate is copied before the test, so a concurrent remove cannot make it
                // null between the test and the call.
                UnitsUpdatedHandler_t handler = mUnitsUpdated;
                if (handler != null)
                {
                    handler();
                }
            }
    
        public virtual event UnitsOptionsChangedHandler_t UnitsOptionsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mUnitsOptionsChanged = ((UnitsOptionsChangedHandler_t)(Delegate.Combine(mUnitsOptionsChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mUnitsOptionsChanged = ((UnitsOptionsChangedHandler_t)(Delegate.Remove(mUnitsOptionsChanged, value)));
            }
        }

        /// <summary>
        /// Arguments follow the handler's order: area, depth, distance, elevation, liquid volume,
        /// temperature, weight and pressure. StatusLabelController_t subscribes to this event.
        /// </summary>
        [SpecialName]
        protected internal virtual void raise_UnitsOptionsChanged(AreaUnits_t value0, DepthUnits_t value1, DistUnitsTypes_t value2, ElevationUnits_t value3, LiquidVolumeUnits_t value4, TemperatureUnits_t value5, WeightUnitsTypes_t value6, PressureUnits_t value7)
        {
                UnitsOptionsChangedHandler_t handler = mUnitsOptionsChanged;
                if (handler != null)
                {
                    handler(value0, value1, value2, value3, value4, value5, value6, value7);
                }
            }
    
        private unsafe UnitsEvents_t()
        {
        UnitsEventsObserver_t* memory = (UnitsEventsObserver_t*)Module1.@new(8u);
        UnitsEventsObserver_t* observer;
        // Stays false only if ConstructUnitsEventsObserver throws; the finally then frees the raw
        // memory and the exception propagates, so mObserver is never assigned.
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                observer = Module1.ConstructUnitsEventsObserver(memory, this);
            }
            else
            {
                observer = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(memory);
            }
        }
        mObserver = observer;
        }
    
    }

}
