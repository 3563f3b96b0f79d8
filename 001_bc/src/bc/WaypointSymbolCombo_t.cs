/*
 * Fills the image chooser with waypoint symbol images, with one group per symbol group and one
 * picture per symbol, and offers the choice as a symbol instead of an index. Each picture's index
 * is its symbol's numeric value. Symbol therefore converts a symbol to an index with a cast and
 * converts back through the waypoint image set. SymbolChanged is raised after ImageIndexChanged on
 * every change.
 */
using System;

namespace bc {

    // ImageChooserCombo_t customized to display waypoint symbols
    internal class WaypointSymbolCombo_t : ImageChooserCombo_t {

        protected unsafe gdb.WaypointImages_t* mWaypointImages;

        private event EventHandler SymbolChangedEvent;

        public unsafe WaypointSymbolCombo_t()
            : base() {
            gdb.ImageBroadcaster_t* broadcaster = gdb.WaypointImages_t.Instance;
            mWaypointImages = (gdb.WaypointImages_t*) broadcaster;

            // The panel offers each symbol's image, by group.
            foreach( var group in Module1.WaypointSymbolGroups( mWaypointImages ) ) {
                NativeInterop.ImageGroup_t images = new NativeInterop.ImageGroup_t( group.Key );

                foreach( var symbol in group.Value ) {
                    // The temporary handle is disposed at the end of each pass; the picture box
                    // took its own reference in its constructor, so the image stays alive.
                    using( NativeInterop.SharedImageHandle image = new NativeInterop.SharedImageHandle() ) {
                        image.Set( Module1.GetSymbolImageItem( symbol.Key ) );
                        images.AddImage( new NativeInterop.IndexedPictureBox_t( (int)symbol.Key, image ), symbol.Value );
                    }
                }

                mPanel.AddImageGroup( images );
            }
        }

        #region Properties
        // -----------------

        public unsafe gdb.Symbol_t Symbol {
            get {
                int index = mPanel.ImageIndex;

                // An index of -1 means nothing is chosen and maps to the invalid symbol.
                return ( index != -1 ) ? mWaypointImages->Symbol( index ) : gdb.Symbol_t.invalid;
            }
            // The images stand in symbol order, so a symbol's image has the symbol's index.
            set { ImageIndex = (int)value; }
        }

        public event EventHandler SymbolChanged {
            add { SymbolChangedEvent = (EventHandler) Delegate.Combine( SymbolChangedEvent, value ); }
            remove { SymbolChangedEvent = (EventHandler) Delegate.Remove( SymbolChangedEvent, value ); }
        }

        // -----------------
        #endregion


        #region Event Helpers
        // -----------------

        protected override void HandleImageIndexChanged(object aSender, EventArgs aArgs) {
            base.HandleImageIndexChanged(aSender, aArgs);

            if( SymbolChangedEvent != null )
                SymbolChangedEvent( aSender, aArgs );
        }

        // -----------------
        #endregion
    }
}
