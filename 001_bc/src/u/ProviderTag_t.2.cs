/*
 * Reads a provider's name and id from an unmanaged Provider_t pointer and stores both in fields.
 */
using System;
using gcs;

namespace u
{
    class ProviderTag_t
    {
        private string mName;
        private ushort mId;

        /// <summary>
        /// The pointer must be valid only during construction, because Id and ToString later read
        /// only the stored fields.
        /// </summary>
        public unsafe ProviderTag_t( Provider_t* aProvider )
        {
            mName = Module1.rsp( Module1.aube( aProvider ) );
            mId   = Module1.aufa( aProvider );
        }
        
        public ushort Id
        {
            get
            {
                return( mId );
            }
        }

        public override String ToString( )
        {
            return( mName );
        }
    }
}
