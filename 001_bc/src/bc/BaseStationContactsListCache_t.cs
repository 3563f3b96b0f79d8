using System;
using System.Collections.Generic;

namespace bc
{
    /// <summary> 
    /// The cache where the display list stores contacts so that
    /// they can be displayed in a performance oriented manner.
    /// </summary>
    partial class BaseStationContactsListCache_t : IDisposable
    {
        #region constructor
        public BaseStationContactsListCache_t()
        {
            // The list is created here so Count and Find are usable before the first Fill.
            mCache = new List<BaseStationContactListItem_t>();
        }
        #endregion

        #region methods

        /// <summary>
        /// releases the resources held by the cache
        /// </summary>
        private void ReleaseResources() {
            ClearItems();
        }

        private void ClearItems() {
            foreach ( var lContact in mCache ) {
                lContact.Dispose();
            }
            mCache.Clear();
        }

        /// <summary>
        /// gets the cached item at a display index
        /// </summary>
        public BaseStationContactListItem_t GetItem( int aIndex ) {
            return ( mCache[ aIndex ] );
        }

        /// <summary>
        /// rebuilds the cache from the contacts of the selected base station, if one is selected
        /// </summary>
        public unsafe void Fill() {
            RaiseBeforeDisplayCacheChanged();
            ClearItems();
            BaseStationGps_t lBaseStation = Module1.GetSelectedGpsGroup();
            if ( lBaseStation != null ) {
                mIsDog = lBaseStation.HasExtendedStatus;
                AddItems( lBaseStation.Contacts );
            }
            RaiseDisplayCacheChanged();
        }

        /// <summary>
        /// adds an item for each contact of the list that the cache does not hold yet
        /// </summary>
        public unsafe void AddItems( Standard.NativeContactList* aContacts ) {
            Module1.ForEachContact( aContacts, delegate( bsm.ContactSnapshot_t* aContact ) {
                if ( Find( &aContact->sgeWaypointName ) == null ) {
                    mCache.Add( new BaseStationContactListItem_t( aContact ) );
                }
            } );
        }

        /// <summary>
        /// drops the items of the contacts in the list
        /// </summary>
        public unsafe void RemoveItems( Standard.NativeContactList* aContacts ) {
            Module1.ForEachContact( aContacts, delegate( bsm.ContactSnapshot_t* aContact ) {
                BaseStationContactListItem_t lContact = Find( &aContact->sgeWaypointName );
                if ( lContact != null ) {
                    mCache.Remove( lContact );
                    lContact.Dispose();
                }
            } );
        }

        /// <summary>
        /// refreshes the columns of every item from its contact, in the current units
        /// </summary>
        public void UpdateItems() {
            foreach ( var lContact in mCache ) {
                lContact.Update();
            }
        }

        /// <summary>
        /// finds the cached item for one contact by its name
        /// </summary>
        public unsafe BaseStationContactListItem_t Find( Standard.NativeString* aContactName ) {
	        foreach ( var lContact in mCache ) {
                // The name is converted to a managed string on every pass, so a lookup costs one
                // conversion per cached item; the first match wins when names repeat.
                if ( lContact.ContactName == Module1.ToManagedString( aContactName ) ) {
                    return lContact;
                }
	        }


	        // Null means no cached item carries that name, and callers must test for it.
	        return ( null );
	    }

        /// <summary>
        /// gets the number of items in the cache
        /// </summary>
        public int Count {
            get {
                return ( mCache.Count );
            }
        }

        /// <summary>
        /// gets whether the current display is for a dog device
        /// </summary>
        public bool HasExtendedStatus {
            get {
                // The flag starts true and nothing in this class changes it, so the extended
                // status columns are shown unless another part of the class clears it.
                return ( mIsDog );
            }
        }


        /// <summary>
        /// the event that identifies the display cache has been changed so it 
        /// can be displayed by a handler as the fact that the underlying collection has 
        /// changed is something that we have to fully communicate via our own mechanism.
        /// </summary>
        public event BaseStationContactsCacheChangedHandler DisplayCacheChanged;
    
        /// <summary>
        /// event handler which identifies the cache has changed... this should
        /// be called any time after the display cache has been updated by a call
        /// to Fill().
        /// </summary>
        protected void RaiseDisplayCacheChanged() {
            var lDisplayCacheChanged = DisplayCacheChanged;
            if ( null != lDisplayCacheChanged ) {
                lDisplayCacheChanged();
            }
        }

        /// <summary>
        /// the event that identifies the display cache is about to changed so it 
        /// can be displayed by a handler as the fact that the underlying collection has 
        /// changed is something that we have to fully communicate via our own mechanism.
        /// </summary>
        public event BaseStationContactsCacheChangedHandler BeforeDisplayCacheChanged;
    
        /// <summary>
        /// event handler which identifies the cache is about to change... this should
        /// be called any time before the display cache has is about to be updated by a call
        /// to Fill().
        /// </summary>
        protected void RaiseBeforeDisplayCacheChanged() {
            var lBeforeDisplayCacheChanged = BeforeDisplayCacheChanged;
            if ( null != lBeforeDisplayCacheChanged ) {
                lBeforeDisplayCacheChanged();
            }
        }

        /// <summary>
        /// the dispose method which can be used to clean up resources
        /// </summary>
        protected virtual void Dispose( bool aDisposing ) {
            // shutdown runtime resources under normal circumstances
            if ( aDisposing ) {
                // Cleanup runs only on explicit disposal; from a finalizer the managed list may
                // already be collected.
                ReleaseResources();
            }
        }
        #endregion

        #region fields
        //! all devices within the display collection
        private List<BaseStationContactListItem_t> mCache = null;

        //! identifies whether the contacts are dog devices
        private bool mIsDog = true;

        #endregion

        #region IDisposable Members

        public void Dispose() {
            // Finalization is suppressed because the managed cleanup has already run here.
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion
    }
}
