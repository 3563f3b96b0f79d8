/*
 * Runs a notification offering to launch the adventure creation wizard for a device. It also lets
 * the user turn the offer off. ShouldDisplay reads the same user option that the "don't show"
 * handler clears. Each click handler raises Closing, and disposal releases the menu items, the
 * base and the possible adventures in turn.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc {

    internal partial class DeviceAdventureNotification_t : Notification_t {
        //  Variables
        private DataDevice_t mDevice;
        /// <summary>
        /// This is owned here and released last in Dispose.
        /// </summary>
        private readonly clr.arz mPossibleAdventures;
        private ToolStripMenuItem mLaunchWizard;
        private ToolStripMenuItem mDontShowMeAgain;

        [return: MarshalAs( UnmanagedType.U1 )]
        public static bool ShouldDisplay() {
            // Once HandleDontShowMeAgainClick sets the option to false, this returns false from
            // then on.
            return Module1.GetUserSettings().ApplicationOptions.ShowDeviceAdventureCreateDialog;
        }

        //  Event handlers
        private void HandleLaunchWizardClick( object sender, EventArgs e ) {
            // The wizard opens only if the device is still in the device manager's list. Closing
            // is raised either way.
            if ( Module1.GetDeviceManager().Devices.Contains( mDevice ) ) Module1.GetAdventureManager().CreationWizard( mDevice, mPossibleAdventures );
            raise_Closing( this, EventArgs.Empty );
            return;
        }

        private void HandleDontShowMeAgainClick( object sender, EventArgs e ) {
            Module1.GetUserSettings().ApplicationOptions.ShowDeviceAdventureCreateDialog = false;
            raise_Closing( this, EventArgs.Empty );
            return;
        }

        /// <summary>
        /// Releases the notification's own menu items; the base disposes the rest.
        /// </summary>
        private void absz() {
            if ( mLaunchWizard != null ) mLaunchWizard.Dispose();
            if ( mDontShowMeAgain != null ) mDontShowMeAgain.Dispose();
        }

        //  Virtual functions
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool aDisposing ) {
            // The order is the menu items, then the base, then mPossibleAdventures. Nested finally
            // blocks reach each later step even if an earlier one throws. When not disposing, only
            // the base is called.
            if ( aDisposing ) {
                try {
                    absz();
                } finally {
                    try {
                        base.Dispose( true );
                    } finally {
                        mPossibleAdventures.Dispose();
                    }
                }
            } else {
                base.Dispose( false );
            }
            return;
        }
    }
}
