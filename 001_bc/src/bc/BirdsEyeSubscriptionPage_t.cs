using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The properties page of a BirdsEye overlay in the library: who provides it, how far its
	/// download has come and the area it covers, shown again as the download or unlock changes.
	/// </summary>
	internal class BirdsEyeSubscriptionPage_t : NativeInterop.ClearableTabPage_t
	{
		private readonly Label mDetails;
		private JnxOverlayTag_t mOverlay;

		public BirdsEyeSubscriptionPage_t()
		{
			Text = "Subscription";
			UseVisualStyleBackColor = true;
			mDetails = new Label();
			mDetails.AutoSize = true;
			mDetails.Dock = DockStyle.Top;
			mDetails.Padding = new Padding(6);
			Controls.Add(mDetails);
		}

		public void Display(JnxOverlayTag_t aOverlay)
		{
			ClearControl();
			mOverlay = aOverlay;
			mOverlay.DownloadChanged += HandleOverlayChanged;
			mOverlay.UnlockStatusChanged += HandleOverlayChanged;
			ShowDetails();
		}

		public override void ClearControl()
		{
			if (mOverlay != null)
			{
				mOverlay.DownloadChanged -= HandleOverlayChanged;
				mOverlay.UnlockStatusChanged -= HandleOverlayChanged;
				mOverlay = null;
			}
			mDetails.Text = string.Empty;
		}

		private unsafe void ShowDetails()
		{
			gdb.JnxOverlayData_t* vData = Module1.FindJnxOverlayData(Module1.GetSelection().DisplayDatabase(), mOverlay.Id);
			if (vData == null)
			{
				mDetails.Text = string.Empty;
				return;
			}
			mDetails.Text = string.Join(Environment.NewLine, new string[] {
				"Provider: " + Module1.GetJnxOverlayProviderName(vData),
				"Download: " + Module1.GetJnxOverlayDownloadStatusString(vData),
				"Area: " + Module1.FormatArea(Module1.GetJnxOverlayArea(vData)) });
		}

		private void HandleOverlayChanged(object aSender, EventArgs aArgs)
		{
			if (mOverlay != null)
			{
				ShowDetails();
			}
		}
	}
}
