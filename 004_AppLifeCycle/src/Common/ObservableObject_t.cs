/*
 * Implements INotifyPropertyChanged with a hand-written event whose handlers live in the ces
 * delegate. RaisePropertyChanged and Set both go through the virtual raise_PropertyChanged, which
 * calls whatever handlers are attached. Set writes to the caller's backing field by ref and raises
 * only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Common
{
    public partial class ObservableObject_t : INotifyPropertyChanged
    {
        //------------------------------------------------------------------------------------------------
 
        //-- EVENT DEFINITION(S) -------------------------------------------------------------------------
        PropertyChangedEventHandler ces = null;
        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
            // handler while the immutable delegate is rebuilt.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ces = (PropertyChangedEventHandler)System.Delegate.Combine(ces, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ces = (PropertyChangedEventHandler)System.Delegate.Remove(ces, value);
            }
        }
 
        //------------------------------------------------------------------------------------------------
 
        //-- EVENT INVOKER(S) ----------------------------------------------------------------------------
        protected virtual void raise_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Copying to a local means a remove on another thread cannot null the delegate between
            // the check and the call.
            PropertyChangedEventHandler handler = this.ces;
            if( handler != null )
            {
                handler(sender, e);
            }
        }
 
        //------------------------------------------------------------------------------------------------

        //-- PROCEDURE(S) --------------------------------------------------------------------------------
        protected void RaisePropertyChanged(string aPropertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
        }

        //-- FUNCTION(S) ---------------------------------------------------------------------------------
        protected bool Set<Type_t>(string aPropertyName, ref Type_t aMember, Type_t aValue)
        {
            bool lhsRtn = false;

            // For example, setting 5 over 5 returns false and raises nothing, while setting 6 over
            // 5 stores 6, raises, and returns true.
            if( !EqualityComparer<Type_t>.Default.Equals( aMember, aValue) )
            {
                // The field is stored before raising, so handlers that read the property see the
                // new value.
                aMember = aValue;
                raise_PropertyChanged(this, new PropertyChangedEventArgs(aPropertyName));
                lhsRtn = true;
            }

            return lhsRtn;
        }
 
        //------------------------------------------------------------------------------------------------
    }

}
