/*
 * Hosts a borderless WebBrowser form laid exactly over a parent control to play adventure media.
 * Initialize must run first: it attaches the form to its owner, keeps it aligned whenever the
 * control or owner moves or resizes, and makes it fully opaque. DisplayMedia copies the native
 * media points into mMediaPoints, waits for the image creator to report its images, and loads a
 * blank page. Once the images exist, the page's status overlay is hidden and the HTML page is
 * built through script calls. Stop and Exit clicks are turned into the two public events.
 */
using NativeModule = Module1;
using bc;
using NativeInterop;
using Standard;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Windows.Forms;

namespace bc
{
	[ComVisible(true)]
	public partial class AdventureModeMediaForm_t : Form
	{
		public event EventHandler MediaPlaybackCompleted;

		public event EventHandler MediaPlaybackExitClicked;

		private WebBrowser mWebBrowser;

		private Control mParentControl;

		private FormAnimator_t mFormAnimator;

		private readonly NativePointer mMediaPoints;

		private AdventureImageCreator_t mAdventureImageCreator;

		/// <summary>
		/// The owner's move events are needed as well, because the control's LocationChanged is
		/// relative to its container and doesn't fire when the whole owner window moves.
		/// </summary>
		public void Initialize(Form aOwner, Control aParentControl)
		{
			base.Owner = aOwner;
			this.mParentControl = aParentControl;
			this.mParentControl.LocationChanged += new EventHandler(this.HandleParentMoved);
			this.mParentControl.SizeChanged += new EventHandler(this.HandleParentMoved);
			base.Owner.LocationChanged += new EventHandler(this.HandleParentMoved);
			base.Owner.SizeChanged += new EventHandler(this.HandleParentMoved);
			FormAnimator_t formAnimator = new FormAnimator_t(this);
			this.mFormAnimator = formAnimator;
			formAnimator.SetFixedOpacity(255);
			this.RepositionForm();
		}

		/// <summary>
		/// The copy lives in a fresh 12-byte native block. If copying throws, the block is freed
		/// and the exception rethrown, and a failed allocation hands null to Reset.
		/// </summary>
		public unsafe void DisplayMedia(MediaPointList* aMediaPoints)
		{
			MediaPointList* ptr = (MediaPointList*)NativeModule.OperatorNew(12u);
			MediaPointList* ptr3;
			try
			{
				if (ptr != null)
				{
					ptr3 = NativeModule.CopyMediaPointList(ptr, aMediaPoints);
				}
				else
				{
					ptr3 = null;
				}
			}
			catch
			{
				NativeModule.OperatorDelete((void*)ptr);
				throw;
			}
			this.mMediaPoints.Reset(ptr3);
			this.mAdventureImageCreator.AdventureImagesCreated += new AdventureImageCreator_t.AdventureImageCreatorHandler_t(this.HandleAdventureImagesCreated);
			this.mWebBrowser.Url = new Uri("about:blank");
		}

		protected void RaiseMediaPlaybackCompleted(object sender, EventArgs e)
		{
			EventHandler handler = this.MediaPlaybackCompleted;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		protected void RaiseMediaPlaybackExitClicked(object sender, EventArgs e)
		{
			EventHandler handler = this.MediaPlaybackExitClicked;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AdventureModeMediaForm_t));
			this.mWebBrowser = new WebBrowser();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.mWebBrowser, "mWebBrowser");
			this.mWebBrowser.MinimumSize = new Size(20, 20);
			this.mWebBrowser.Name = "mWebBrowser";
			this.mWebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.HandleWebBrowserDocumentCompleted);
			base.BackColor = SystemColors.WindowText;
			base.CausesValidation = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.Controls.Add(this.mWebBrowser);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "AdventureModeMediaForm_t";
			base.ShowInTaskbar = false;
			base.ResumeLayout(false);
		}

		private void HandleParentMoved(object sender, EventArgs e)
		{
			this.RepositionForm();
		}

		public void HandleStopClicked()
		{
			this.RaiseMediaPlaybackCompleted(this, EventArgs.Empty);
		}

		public void HandleExitClicked()
		{
			this.RaiseMediaPlaybackExitClicked(this, EventArgs.Empty);
		}

		/// <summary>
		/// Runs once the adventure images are ready; both HideElement calls need the page already
		/// loaded, since InvokeScript goes through Document.
		/// </summary>
		private void HandleAdventureImagesCreated()
		{
			object[] mBlackOverlay = new object[] { "mBlackOverlay" };
			this.InvokeScript("HideElement", mBlackOverlay);
			object[] mStatusLayout = new object[] { "mStatusLayout" };
			this.InvokeScript("HideElement", mStatusLayout);
			this.CreateHtmlPage();
		}

		private void InvokeScript(string aFunctionName, params object[] aParameters)
		{
			this.mWebBrowser.Document.InvokeScript(aFunctionName, aParameters);
		}

		private void SetInnerHtml(string aId, string aHtml)
		{
			object[] aId0 = new object[] { aId, aHtml };
			this.mWebBrowser.Document.InvokeScript("SetInnerHTML", aId0);
		}

		/// <summary>
		/// Covers the control's client area in screen coordinates: an 800x600 client area whose
		/// top-left is at screen (100, 50) gives Bounds (100, 50, 800, 600).
		/// </summary>
		private void RepositionForm()
		{
			Control mParentControl = this.mParentControl;
			if (mParentControl != null)
			{
				Rectangle clientRectangle = mParentControl.ClientRectangle;
				Rectangle rectangle = this.mParentControl.RectangleToScreen(clientRectangle);
				base.Bounds = rectangle;
			}
		}

		private void ShowStatusMessage(string aMessage)
		{
			this.SetInnerHtml("mStatusLabel", aMessage);
			object[] mBlackOverlay = new object[] { "mBlackOverlay" };
			this.InvokeScript("ShowElement", mBlackOverlay);
			object[] mStatusLayout = new object[] { "mStatusLayout" };
			this.InvokeScript("ShowElement", mStatusLayout);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				this.DestroyManaged();
			}
			finally
			{
				// The nested finally releases the native media points even when base disposal
				// throws.
				try
				{
					base.Dispose(true);
				}
				finally
				{
					this.mMediaPoints.Dispose();
				}
			}
		}
	}
}
