using System;
using System.Text;
using System.Windows.Forms;

namespace bc
{
	public partial class AdventureModeMediaForm_t
	{
		/// <summary>
		/// Set once the media page (its scripts, status and media areas) has been written into the
		/// browser.
		/// </summary>
		private bool mPageWritten;

		public AdventureModeMediaForm_t()
		{
			InitializeComponent();
			mMediaPoints = new NativeInterop.NativePointer();
			mAdventureImageCreator = new AdventureImageCreator_t();
			mWebBrowser.ObjectForScripting = this;
			mPageWritten = false;
		}

		/// <summary>
		/// The blank page that DisplayMedia opens is replaced by the media page; once that is loaded
		/// the status shows while the media's images are made.
		/// </summary>
		private unsafe void HandleWebBrowserDocumentCompleted(object aSender, WebBrowserDocumentCompletedEventArgs aArgs)
		{
			if (!mPageWritten)
			{
				mPageWritten = true;
				mWebBrowser.DocumentText =
					"<html><head><script type=\"text/javascript\">" +
					"function HideElement(id){document.getElementById(id).style.display='none';}" +
					"function ShowElement(id){document.getElementById(id).style.display='block';}" +
					"function SetInnerHTML(id,html){document.getElementById(id).innerHTML=html;}" +
					"</script></head><body style=\"background:black;color:white;margin:0\">" +
					"<div id=\"mBlackOverlay\" style=\"display:none;position:absolute;width:100%;height:100%;background:black\"></div>" +
					"<div id=\"mStatusLayout\" style=\"display:none;position:absolute;width:100%;top:45%;text-align:center\"><span id=\"mStatusLabel\"></span></div>" +
					"<div id=\"mMedia\" style=\"text-align:center\"></div>" +
					"<div style=\"text-align:center\"><a href=\"#\" onclick=\"window.external.HandleStopClicked();return false;\">&#9654;</a> " +
					"<a href=\"#\" onclick=\"window.external.HandleExitClicked();return false;\">&#10006;</a></div>" +
					"</body></html>";
				return;
			}
			ShowStatusMessage("...");
			mAdventureImageCreator.Create(mMediaPoints.Get());
		}

		/// <summary>
		/// The media area gets one image per file the creator made.
		/// </summary>
		private void CreateHtmlPage()
		{
			StringBuilder vHtml = new StringBuilder();
			foreach (string vFile in mAdventureImageCreator.ImageFiles)
			{
				vHtml.Append("<img style=\"max-width:100%;max-height:90%\" src=\"");
				vHtml.Append(new Uri(vFile).AbsoluteUri);
				vHtml.Append("\"/>");
			}
			SetInnerHtml("mMedia", vHtml.ToString());
		}

		/// <summary>
		/// The form leaves its parent and owner and lets go of its fader and image creator.
		/// </summary>
		private void DestroyManaged()
		{
			ParentFollow_t.Stop(mParentControl, Owner, HandleParentMoved);
			if (mFormAnimator != null)
			{
				mFormAnimator.Dispose();
			}
			if (mAdventureImageCreator != null)
			{
				mAdventureImageCreator.AdventureImagesCreated -= HandleAdventureImagesCreated;
				mAdventureImageCreator.Dispose();
			}
		}
	}
}
