using System.Windows.Forms;

namespace bc
{
    internal partial class BirdsEyeUnlockDialog_t
    {
        /// <summary>
        /// The overlay factory answers for the current overlay of the JNX file and the device:
        /// the overlay joins the unlocked or the locked queue (the unlock service's stand-in
        /// refuses every unlock). Then the next one is taken.
        /// </summary>
        private unsafe void ProcessCurrentJnx()
        {
            Module1.ProcessJnxOverlayUnlock(mOverlayFactory.op_MemberSelection(), mOverlayInfos.op_MemberSelection(), mCurrentOverlayInfoIndex, mCurrentDevice, mUnlockedOverlays.op_MemberSelection(), mLockedOverlays.op_MemberSelection());
            ProcessTheNextJnx();
        }

        /// <summary>
        /// Without a device id nothing can be unlocked yet: every overlay of the JNX file is locked.
        /// </summary>
        private unsafe void AddLockedJnx()
        {
            Module1.QueueLockedJnxOverlays(mOverlayInfos.op_MemberSelection(), mLockedOverlays.op_MemberSelection());
        }

        private unsafe bool HasOnlyLockedALaCarteOverlays()
        {
            return Module1.AreALaCarteOverlays(mLockedOverlays.op_MemberSelection());
        }

        /// <summary>
        /// The user picks the device to unlock for among those that take a JNX file; Next goes on.
        /// </summary>
        private void ShowDeviceSelectionLayout()
        {
            mDeviceComboxBox.Items.Clear();
            foreach (Device_t vDevice in Module1.GetDeviceManager().Devices)
            {
                DataDevice_t vDataDevice = vDevice as DataDevice_t;
                if (vDataDevice != null && Module1.GetUserDataEditor().CanSendJnxToDevice(vDataDevice))
                {
                    mDeviceComboxBox.Items.Add(vDataDevice);
                }
            }
            if (mDeviceComboxBox.Items.Count > 0)
            {
                mDeviceComboxBox.SelectedIndex = 0;
            }
            mPleaseWaitLayout.Visible = false;
            mSubscriptionLabel.Visible = false;
            mDeviceSelectionLayout.Visible = true;
            mOK.Visible = false;
            mNext.Visible = true;
            AcceptButton = mNext;
        }

        private void ShowJnxUnlockedLayout()
        {
            ShowResultLayout("The BirdsEye imagery is unlocked for the device.");
        }

        private void ShowSendDemoLayout()
        {
            ShowResultLayout("The BirdsEye imagery could not be unlocked for the device; it is sent as a demo.");
        }

        private void ShowJnxUnlockDemoMixLayout()
        {
            ShowResultLayout("Part of the BirdsEye imagery is unlocked for the device; the rest is sent as a demo.");
        }

        private void ShowUnableToUnlockALaCarteLayout()
        {
            ShowResultLayout("The BirdsEye imagery bought for another device cannot be unlocked for this device.");
        }

        /// <summary>
        /// The outcome replaces the progress: its message shows and OK closes the dialog.
        /// </summary>
        private void ShowResultLayout(string aMessage)
        {
            mDeviceSelectionLayout.Visible = false;
            mPleaseWaitLayout.Visible = false;
            mSubscriptionLabel.Text = aMessage;
            mSubscriptionLabel.Visible = true;
            mNext.Visible = false;
            mOK.Visible = true;
            AcceptButton = mOK;
        }

        /// <summary>
        /// The dialog's own part of disposal: its designer components go.
        /// </summary>
        private void ownmemd_bc_BirdsEyeUnlockDialog_t()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
