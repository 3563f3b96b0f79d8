using System.Windows.Forms;

namespace bc
{
    internal partial class MainForm_t
    {
        private const int WM_DEVICECHANGE = 0x219;

        /// <summary>
        /// A device-change broadcast (a volume arriving or going away) goes to the device manager.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            if (aMessage.Msg == WM_DEVICECHANGE)
            {
                Module1.GetDeviceManager().HandleDeviceBroadcastMessage(ref aMessage);
            }
            base.WndProc(ref aMessage);
        }
    }
}
