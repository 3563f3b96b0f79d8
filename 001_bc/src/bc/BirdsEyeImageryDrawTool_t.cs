/*
 * Builds on the feature draw tool, given a new BirdsEyeImageryDraw_t, and republishes drawing
 * progress as three events. Start raises SelectionAreaStarted with a null region, Updated raises
 * SelectionAreaChanged, and Finish raises SelectionAreaFinished, each passing the region pointer
 * on unchanged. The mEnabled flag is added to the base inhibition test, so Disable stops the tool
 * on every panel without unregistering anything. Handlers are kept in private delegate fields that
 * are changed under the instance lock, and each field is read once before its handlers are called.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal class BirdsEyeImageryDrawTool_t : FeatureDrawTool_t, BirdsEyeImageryToolIntf_t, BirdsEyeDrawingUpdateIntf_t
    {
        /// <summary>
        /// These are the handler chains behind the three events; each is null until a handler is
        /// added and becomes null again once all handlers are removed.
        /// </summary>
        private AreaChangedHandler_t SelectionAreaChanged_EventDelegate;
        private AreaChangedHandler_t SelectionAreaFinished_EventDelegate;
        private AreaChangedHandler_t SelectionAreaStarted_EventDelegate;

        /// <summary>
        /// This is public and true by default, and every IsInhibited call reads it, so a change
        /// takes effect on the next check.
        /// </summary>
        public bool mEnabled = true;

        public BirdsEyeImageryDrawTool_t() : base(new BirdsEyeImageryDraw_t())
        {
        }

        public void Disable()
        {
            mEnabled = false;
        }

        public void Enable()
        {
            mEnabled = true;
        }

        /// <summary>
        /// Reapplies the cursor to each panel key in mTargets through the overridable SetCursor, so
        /// a subclass's cursor choice is used.
        /// </summary>
        public void SetDefaultCursor()
        {
            foreach (Panel p in mTargets.Keys)
            {
                SetCursor(p);
            }
        }

        public override bool IsInhibited(Control aControl)
        {
            // The base rule is checked first; a disabled tool is inhibited even where the base
            // would allow it, and an enabled one adds no restriction.
            return base.IsInhibited(aControl) || !mEnabled;
        }

        public unsafe virtual void Updated(geo.Region_t* aRegion)
        {
            raise_SelectionAreaChanged(aRegion);
        }

        public unsafe virtual void Finish(geo.Region_t* aRegion)
        {
            raise_SelectionAreaFinished(aRegion);
        }

        /// <summary>
        /// A new area has begun; it has no region yet.
        /// </summary>
        public unsafe virtual void Start()
        {
            // Handlers of SelectionAreaStarted must accept a null region pointer.
            raise_SelectionAreaStarted(null);
        }


        #region BirdsEyeDrawingUpdateIntf_t
     
        //----------------------------------------------------------
	    //  SelectionAreaChanged
	    //----------------------------------------------------------
	
        /// <summary>
        /// Event fired when the selection area changes.
        /// </summary>
        public virtual event AreaChangedHandler_t SelectionAreaChanged
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose a
            // handler; raising the event does not take this lock.
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    add
            {
                // Delegate.Combine with a null field simply returns the new handler, so the first
                // subscription needs no special case.
                SelectionAreaChanged_EventDelegate = (AreaChangedHandler_t)Delegate.Combine(SelectionAreaChanged_EventDelegate, value);
		    }
    	    [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	        remove
            {
                // Removing a handler that was never added leaves the chain unchanged, and removing
                // the last one sets the field back to null.
                SelectionAreaChanged_EventDelegate = (AreaChangedHandler_t)Delegate.Remove(SelectionAreaChanged_EventDelegate, value);
		    }
	    }
	
        /// <summary>
        /// Fires events handlers registered on <see cref="SelectionAreaChanged"/>.
        /// </summary>
        protected virtual unsafe void raise_SelectionAreaChanged(geo.Region_t* value0)
        {
            // The field is copied to a local first, so a handler removed on another thread between
            // the check and the call cannot cause a null call.
            AreaChangedHandler_t handler = SelectionAreaChanged_EventDelegate;
		    if (handler != null)
            {
			    // Handlers run in subscription order on the caller's thread, and an exception from
			    // one skips the rest and propagates out to Updated.
			    handler(value0);
            }
	    }
	    
	    //----------------------------------------------------------
	    //  SelectionAreaFinished
	    //----------------------------------------------------------
	    
        /// <summary>
        /// Event fired when the selection has finished.
        /// </summary>
        public virtual event AreaChangedHandler_t SelectionAreaFinished
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    add
            {
                SelectionAreaFinished_EventDelegate = (AreaChangedHandler_t)Delegate.Combine(SelectionAreaFinished_EventDelegate, value);
		    }
    	    [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	        remove
            {
                SelectionAreaFinished_EventDelegate = (AreaChangedHandler_t)Delegate.Remove(SelectionAreaFinished_EventDelegate, value);
		    }
	    }
	
        /// <summary>
        /// Fires events handlers registered on <see cref="SelectionAreaFinished"/>.
        /// </summary>
        protected virtual unsafe void raise_SelectionAreaFinished(geo.Region_t* value0)
        {
            // This uses the same local-copy pattern as raise_SelectionAreaChanged, and Finish
            // reaches it with the finished region.
            AreaChangedHandler_t handler = SelectionAreaFinished_EventDelegate;
		    if (handler != null)
            {
			    handler(value0);
            }
	    }
	    
	    //----------------------------------------------------------
	    //  SelectionAreaStarted
	    //----------------------------------------------------------
	    
        /// <summary>
        /// Event fired when the selection has started.
        /// </summary>
        public virtual event AreaChangedHandler_t SelectionAreaStarted
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		    add
            {
                SelectionAreaStarted_EventDelegate = (AreaChangedHandler_t)Delegate.Combine(SelectionAreaStarted_EventDelegate, value);
		    }
    	    [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	        remove
            {
                SelectionAreaStarted_EventDelegate = (AreaChangedHandler_t)Delegate.Remove(SelectionAreaStarted_EventDelegate, value);
		    }
	    }
	
        /// <summary>
        /// Fires events handlers registered on <see cref="SelectionAreaStarted"/>.
        /// </summary>
        protected virtual unsafe void raise_SelectionAreaStarted( geo.Region_t* value0)
        {
            // Start calls this with null, so here value0 carries no region.
            AreaChangedHandler_t handler = SelectionAreaStarted_EventDelegate;
		    if (handler != null)
            {
			    handler(value0);
            }
	    }
	    

        #endregion
    }
}
