/*
 * These are separate pieces that share one file. A list-cache key supplies the columns and
 * equality for an overlay looked up from its Key. An intro dialog writes its "do not show again"
 * choice back to the user settings when it closes. An exception wraps a native exception and
 * either records the native minidump or creates one. A startup module loads activity profiles. A
 * user control binds an overlay's name to a text box and raises PositionChanged when its position
 * is replaced.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using glo;
using clr;
using NativeInterop;
using cr;
using System.Text;
using bc;
namespace cr
{
	internal class JovlKey_t : bc.FolderDataListCache_t.KeyTag_t
	{
		public override object Tag
		{
			get
			{
				// The overlay is looked up from Key on every read; nothing is cached in this key.
				object Tag = bc.JnxOverlayTag_t.Overlay(Key);
				return Tag; }
		}


    #region Data Members
		private string mDownloadStatusString;
		private string mProviderName;
		private int mDrawOrder;
		private double mArea;
		private clr.TimeStamp_t mTime;
    #endregion


    [return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object aOther)
		{
			// Any object that is not a JovlKey_t, null included, falls back to base equality. Two
			// keys are equal when CompareTo reports 0.
			JovlKey_t aKey = aOther as JovlKey_t;
			bool retVal;
			if (aKey == null)
			{
				retVal = base.Equals(aOther);
			}
			else
			{
				retVal = (CompareTo(aKey) == 0);
			}
			return retVal;
		}

    #region Properties
		public string DownloadStatusString
		{
			get { return mDownloadStatusString; }
		}

		public string ProviderName
		{
			get { return mProviderName; }
		}

		public int DrawOrder
		{
			get { return mDrawOrder; }
		}

		public double Area
		{
			get { return mArea; }
		}
    #endregion

		public override ListViewItem CreateListViewItem(ColumnHeader[] aColumns, bc.FolderDataListImageList_t aFolderDataListImageList)
		{
			// The row uses the JNX image sub-item and takes its cell text from ColumnText, one
			// call per column.
			return bc.FolderDataListCache_t.CreateRow(this, aColumns, aFolderDataListImageList.GetImageSubItem(bc.FolderDataListImageList_t.ImageTypes_t.eJnx), ColumnText);
		}

		public override string ColumnText(bc.DataColumnType_t aColumn)
		{
			// Only three columns have text. Every other column, including any for area or time,
			// shows an empty string.
			switch (aColumn)
			{
				case bc.DataColumnType_t.eDownloadStatus: return mDownloadStatusString;
				case bc.DataColumnType_t.eProvider: return mProviderName;
				case bc.DataColumnType_t.eDrawOrder: return mDrawOrder.ToString();
				default: return string.Empty;
			}
		}

		/// <summary>
		/// Holds nothing beyond its fields, so leaving the cache frees nothing.
		/// </summary>
		public override void RemovedFromCache()
		{
		}
	}
}

namespace bc
{
	internal class GeocacheVisitsDialog_t : DontShowThisMessageAgainDialog_t
	{
		protected override void SaveSettings()
		{
		}
	}

	internal class GeocacheVisitsReporterNotification_t : Notification_t
	{
		private void DisposeManaged()
		{
		}

    #region Data Members
		private ToolStripMenuItem mClose;
    #endregion

		private void HandleCloseClick(System.Object sender, EventArgs e)
		{
			// The Close menu item does not close anything itself; it raises Closing with this
			// notification as the sender.
			raise_Closing(this, EventArgs.Empty);
		}

    #region IDisposable
		/// <summary>
		/// The finally block makes sure base.Dispose(true) still runs if DisposeManaged throws. The
		/// finalizer path only calls the base.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
        try
        {
				  DisposeManaged();
        }
        finally
        {
				  base.Dispose(true);
			  }
			}
			else
			{
				base.Dispose(false);
			}

		}
    #endregion
	}

	internal partial class IntroDialog_t : BaseAppForm_t
	{
    #region Data Members
		private Container components;
		private TableLayoutPanel mTutorialHelpControl;
		private Label mWelcomeLabel;
		private PictureBox mAppPictureBox;
		private Label mSeeInActionLabel;
		private Label mIntroLabel;
		private Button mPlayButton;
		private Label mHelpLabel;
		private PictureBox mHelpPictureBox;
		private LinkLabel mViewHelpLink;
		private Label mTutorialLabel;
		private PictureBox mTutorialPictureBox;
		private LinkLabel mViewTutorialsLink;
		private TabPage mWhatsNewTabPage;
		private CheckBox mDoNotShowAgainCheckBox;
		private PictureBox mYelpSearchLogo;
		private Label mTripPlannerTitle;
		private PictureBox mTripPlannerLogo;
		private Label mYelpSearchTitle;
		private Label mTripPlannerDescription;
		private Label mYelpSearchDescription;
    #endregion

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ShouldDisplay()
		{
			// The user setting is read again on each call, so a change made while the dialog was
			// open takes effect the next time this is asked.
			bool retVal = Module1.GetUserSettings().ApplicationOptions.ShowIntroDialog;
			return retVal;
		}

    #region Properties
		/// <summary>
		/// Write-only property: callers can hide the checkbox, and OnFormClosing then leaves the
		/// stored choice alone.
		/// </summary>
		public bool DisplayDoNotShowAgainCheckBox
		{
			set {
				mDoNotShowAgainCheckBox.Visible = value;
			}
		}
    #endregion

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// When the checkbox is hidden the setting is not touched. When it is visible, checking
			// it stores ShowIntroDialog as false.
			if (mDoNotShowAgainCheckBox.Visible)
			{
				Module1.GetUserSettings().ApplicationOptions.ShowIntroDialog = !(mDoNotShowAgainCheckBox.Checked);
			}
		}

		/// <summary>
		/// Each layout is suspended before its children are added and resumed at the end. Text and
		/// images come from resources by name. The main layout stacks five rows: welcome label,
		/// picture, intro, tutorial/help tabs, then the checkbox and close button. The close button
		/// is both DialogResult.Cancel and the CancelButton, so pressing Escape closes the dialog
		/// too.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(IntroDialog_t));

			TableLayoutPanel tableLayoutPanel7 = null, mWhatsNewLayout = null, tableLayoutPanel9 = null, theMainLayout = null;
			TabPage mPage1 = null;
			TabControl theGettingStartedTab = null;
			TableLayoutPanel mIntroLayout = null;
			Button theCloseButton = null;

			this.mWhatsNewTabPage = new TabPage();
			this.mYelpSearchTitle = new Label();
			this.mTripPlannerDescription = new Label();
			this.mTripPlannerTitle = new Label();
			this.mTripPlannerLogo = new PictureBox();
			this.mYelpSearchDescription = new Label();
			this.mYelpSearchLogo = new PictureBox();
			this.mHelpLabel = new Label();
			this.mHelpPictureBox = new PictureBox();
			this.mTutorialLabel = new Label();
			this.mTutorialPictureBox = new PictureBox();
			this.mViewTutorialsLink = new LinkLabel();
			this.mViewHelpLink = new LinkLabel();
			this.mDoNotShowAgainCheckBox = new CheckBox();
			this.mPlayButton = new Button();
			this.mSeeInActionLabel = new Label();
			this.mIntroLabel = new Label();
			this.mWelcomeLabel = new Label();
			this.mTutorialHelpControl = new TableLayoutPanel();
			this.mAppPictureBox = new PictureBox();
			theGettingStartedTab = new TabControl();
			mWhatsNewLayout = new TableLayoutPanel();
			mPage1 = new TabPage();
			tableLayoutPanel9 = new TableLayoutPanel();
			theCloseButton = new Button();
			tableLayoutPanel7 = new TableLayoutPanel();
			theMainLayout = new TableLayoutPanel();
			mIntroLayout = new TableLayoutPanel();
			theGettingStartedTab.SuspendLayout();
			this.mWhatsNewTabPage.SuspendLayout();
			mWhatsNewLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.mTripPlannerLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.mYelpSearchLogo)).BeginInit();
			mPage1.SuspendLayout();
			tableLayoutPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.mHelpPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.mTutorialPictureBox)).BeginInit();
			tableLayoutPanel7.SuspendLayout();
			theMainLayout.SuspendLayout();
			mIntroLayout.SuspendLayout();
			this.mTutorialHelpControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.mAppPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// theGettingStartedTab
			// 
			theGettingStartedTab.Controls.Add(this.mWhatsNewTabPage);
			theGettingStartedTab.Controls.Add(mPage1);
			resources.ApplyResources(theGettingStartedTab, "theGettingStartedTab");
			theGettingStartedTab.Name = "theGettingStartedTab";
			theGettingStartedTab.SelectedIndex = 0;
			// 
			// mWhatsNewTabPage
			// 
			resources.ApplyResources(this.mWhatsNewTabPage, "mWhatsNewTabPage");
			this.mWhatsNewTabPage.Controls.Add(mWhatsNewLayout);
			this.mWhatsNewTabPage.Name = "mWhatsNewTabPage";
			this.mWhatsNewTabPage.UseVisualStyleBackColor = true;
			// 
			// mWhatsNewLayout
			// 
			resources.ApplyResources(mWhatsNewLayout, "mWhatsNewLayout");
			mWhatsNewLayout.BackColor = System.Drawing.SystemColors.Window;
			mWhatsNewLayout.Controls.Add(this.mYelpSearchTitle, 3, 0);
			mWhatsNewLayout.Controls.Add(this.mTripPlannerDescription, 1, 1);
			mWhatsNewLayout.Controls.Add(this.mTripPlannerTitle, 1, 0);
			mWhatsNewLayout.Controls.Add(this.mTripPlannerLogo, 0, 0);
			mWhatsNewLayout.Controls.Add(this.mYelpSearchDescription, 3, 1);
			mWhatsNewLayout.Controls.Add(this.mYelpSearchLogo, 2, 0);
			mWhatsNewLayout.Name = "mWhatsNewLayout";
			// 
			// mYelpSearchTitle
			// 
			resources.ApplyResources(this.mYelpSearchTitle, "mYelpSearchTitle");
			this.mYelpSearchTitle.MaximumSize = new System.Drawing.Size(181, 0);
			this.mYelpSearchTitle.Name = "mYelpSearchTitle";
			// 
			// mTripPlannerDescription
			// 
			resources.ApplyResources(this.mTripPlannerDescription, "mTripPlannerDescription");
			this.mTripPlannerDescription.MaximumSize = new System.Drawing.Size(181, 0);
			this.mTripPlannerDescription.Name = "mTripPlannerDescription";
			// 
			// mTripPlannerTitle
			// 
			resources.ApplyResources(this.mTripPlannerTitle, "mTripPlannerTitle");
			this.mTripPlannerTitle.MaximumSize = new System.Drawing.Size(181, 0);
			this.mTripPlannerTitle.Name = "mTripPlannerTitle";
			// 
			// mTripPlannerLogo
			// 
			resources.ApplyResources(this.mTripPlannerLogo, "mTripPlannerLogo");
			this.mTripPlannerLogo.Name = "mTripPlannerLogo";
			mWhatsNewLayout.SetRowSpan(this.mTripPlannerLogo, 2);
			this.mTripPlannerLogo.TabStop = false;
			// 
			// mYelpSearchDescription
			// 
			resources.ApplyResources(this.mYelpSearchDescription, "mYelpSearchDescription");
			this.mYelpSearchDescription.MaximumSize = new System.Drawing.Size(181, 0);
			this.mYelpSearchDescription.Name = "mYelpSearchDescription";
			// 
			// mYelpSearchLogo
			// 
			resources.ApplyResources(this.mYelpSearchLogo, "mYelpSearchLogo");
			this.mYelpSearchLogo.Name = "mYelpSearchLogo";
			mWhatsNewLayout.SetRowSpan(this.mYelpSearchLogo, 2);
			this.mYelpSearchLogo.TabStop = false;
			// 
			// mPage1
			// 
			resources.ApplyResources(mPage1, "Page1");
			mPage1.Controls.Add(tableLayoutPanel9);
			mPage1.Name = "Page1";
			mPage1.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel9
			// 
			resources.ApplyResources(tableLayoutPanel9, "theTutorialHelpLayout");
			tableLayoutPanel9.BackColor = System.Drawing.SystemColors.Window;
			tableLayoutPanel9.Controls.Add(this.mHelpLabel, 3, 0);
			tableLayoutPanel9.Controls.Add(this.mHelpPictureBox, 2, 0);
			tableLayoutPanel9.Controls.Add(this.mTutorialLabel, 1, 0);
			tableLayoutPanel9.Controls.Add(this.mTutorialPictureBox, 0, 0);
			tableLayoutPanel9.Controls.Add(this.mViewTutorialsLink, 1, 1);
			tableLayoutPanel9.Controls.Add(this.mViewHelpLink, 3, 1);
			tableLayoutPanel9.Name = "theTutorialHelpLayout";
			// 
			// mHelpLabel
			// 
			resources.ApplyResources(this.mHelpLabel, "mHelpLabel");
			this.mHelpLabel.MaximumSize = new System.Drawing.Size(181, 0);
			this.mHelpLabel.Name = "mHelpLabel";
			// 
			// mHelpPictureBox
			// 
			resources.ApplyResources(this.mHelpPictureBox, "mHelpPictureBox");
			this.mHelpPictureBox.Name = "mHelpPictureBox";
			tableLayoutPanel9.SetRowSpan(this.mHelpPictureBox, 2);
			this.mHelpPictureBox.TabStop = false;

			// 
			// mTutorialLabel
			// 
			resources.ApplyResources(this.mTutorialLabel, "mTutorialLabel");
			this.mTutorialLabel.MaximumSize = new System.Drawing.Size(181, 0);
			this.mTutorialLabel.Name = "mTutorialLabel";
			// 
			// mTutorialPictureBox
			// 
			resources.ApplyResources(this.mTutorialPictureBox, "mTutorialPictureBox");
			this.mTutorialPictureBox.Name = "mTutorialPictureBox";
			tableLayoutPanel9.SetRowSpan(this.mTutorialPictureBox, 2);
			this.mTutorialPictureBox.TabStop = false;
			// 
			// mViewTutorialsLink
			// 
			resources.ApplyResources(this.mViewTutorialsLink, "mViewTutorialsLink");
			this.mViewTutorialsLink.Name = "mViewTutorialsLink";
			this.mViewTutorialsLink.TabStop = true;
			this.mViewTutorialsLink.Click += new System.EventHandler(this.HandleViewTutorialClicked);
			// 
			// mViewHelpLink
			// 
			resources.ApplyResources(this.mViewHelpLink, "mViewHelpLink");
			this.mViewHelpLink.Name = "mViewHelpLink";
			this.mViewHelpLink.TabStop = true;
			this.mViewHelpLink.Click += new System.EventHandler(this.HandleViewHelpClicked);
			// 
			// theCloseButton
			// 
			resources.ApplyResources(theCloseButton, "theCloseButton");
			theCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			theCloseButton.Name = "theCloseButton";
			theCloseButton.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel7
			//
			resources.ApplyResources(tableLayoutPanel7, "theBottomLayout");
			tableLayoutPanel7.BackColor = System.Drawing.SystemColors.Window;
			tableLayoutPanel7.Controls.Add(theCloseButton, 1, 0);
			tableLayoutPanel7.Controls.Add(this.mDoNotShowAgainCheckBox, 0, 0);
			tableLayoutPanel7.Name = "theBottomLayout";
			// 
			// mDoNotShowAgainCheckBox
			//
			resources.ApplyResources(this.mDoNotShowAgainCheckBox, "mDoNotShowAgainCheckBox");
			this.mDoNotShowAgainCheckBox.Name = "mDoNotShowAgainCheckBox";
			this.mDoNotShowAgainCheckBox.UseVisualStyleBackColor = true;
			// 
			// theMainLayout
			//
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(mIntroLayout, 0, 2);
			theMainLayout.Controls.Add(this.mWelcomeLabel, 0, 0);
			theMainLayout.Controls.Add(this.mTutorialHelpControl, 0, 3);
			theMainLayout.Controls.Add(tableLayoutPanel7, 0, 4);
			theMainLayout.Controls.Add(this.mAppPictureBox, 0, 1);
			theMainLayout.Name = "theMainLayout";
			// 
			// theIntroLayout
			//
			resources.ApplyResources(mIntroLayout, "theIntroLayout");
			mIntroLayout.Controls.Add(this.mPlayButton, 0, 2);
			mIntroLayout.Controls.Add(this.mSeeInActionLabel, 0, 0);
			mIntroLayout.Controls.Add(this.mIntroLabel, 0, 1);
			mIntroLayout.Name = "theIntroLayout";
			// 
			// mPlayButton
			//
			resources.ApplyResources(this.mPlayButton, "mPlayButton");
			this.mPlayButton.Name = "mPlayButton";
			this.mPlayButton.UseVisualStyleBackColor = true;
			this.mPlayButton.Click += new System.EventHandler(this.HandlePlayVideoClicked);
			// 
			// mSeeInActionLabel
			// 
			resources.ApplyResources(this.mSeeInActionLabel, "mSeeInActionLabel");
			this.mSeeInActionLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.mSeeInActionLabel.Name = "mSeeInActionLabel";
			// 
			// mIntroLabel
			// 
			this.mIntroLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mIntroLabel, "mIntroLabel");
			this.mIntroLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.mIntroLabel.Name = "mIntroLabel";
			// 
			// mWelcomeLabel
			// 
			resources.ApplyResources(this.mWelcomeLabel, "mWelcomeLabel");
			this.mWelcomeLabel.ForeColor = System.Drawing.SystemColors.Window;
			this.mWelcomeLabel.MaximumSize = new System.Drawing.Size(700, 0);
			this.mWelcomeLabel.MinimumSize = new System.Drawing.Size(564, 30);
			this.mWelcomeLabel.Name = "mWelcomeLabel";
			// 
			// mTutorialHelpControl
			//
			resources.ApplyResources(this.mTutorialHelpControl, "mTutorialHelpControl");
			this.mTutorialHelpControl.BackColor = System.Drawing.SystemColors.Window;
			this.mTutorialHelpControl.Controls.Add(theGettingStartedTab, 0, 1);
			this.mTutorialHelpControl.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.mTutorialHelpControl.MinimumSize = new System.Drawing.Size(591, 0);
			this.mTutorialHelpControl.Name = "mTutorialHelpControl";
			// 
			// mAppPictureBox
			// 
			resources.ApplyResources(this.mAppPictureBox, "mAppPictureBox");
			this.mAppPictureBox.Name = "mAppPictureBox";
			this.mAppPictureBox.TabStop = false;
			// 
			// IntroDialog_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = theCloseButton;
			this.Controls.Add(theMainLayout);
			this.Name = "IntroDialog_t";
			theGettingStartedTab.ResumeLayout(false);
			this.mWhatsNewTabPage.ResumeLayout(false);
			this.mWhatsNewTabPage.PerformLayout();
			mWhatsNewLayout.ResumeLayout(false);
			mWhatsNewLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.mTripPlannerLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.mYelpSearchLogo)).EndInit();
			mPage1.ResumeLayout(false);
			mPage1.PerformLayout();
			tableLayoutPanel9.ResumeLayout(false);
			tableLayoutPanel9.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.mHelpPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.mTutorialPictureBox)).EndInit();
			tableLayoutPanel7.ResumeLayout(false);
			tableLayoutPanel7.PerformLayout();
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			mIntroLayout.ResumeLayout(false);
			mIntroLayout.PerformLayout();
			this.mTutorialHelpControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.mAppPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void HandleViewTutorialClicked(Object sender, EventArgs e)
		{
			// The URL comes from the application features and is opened through Module1.OpenUrl.
			Module1.OpenUrl(Module1.GetApplicationFeatures().TutorialVideosUrl());
		}

		private void HandleViewHelpClicked(Object sender, EventArgs e)
		{
			Module1.OpenUrl(Module1.GetApplicationFeatures().HelpUrl());
		}

		private void DisposeManaged()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Each click builds a new browser inside a new window. Show is not modal, so the intro
		/// dialog stays usable and several video windows can be open at once.
		/// </summary>
		private void HandlePlayVideoClicked(Object sender, EventArgs e)
		{
			WebBrowser web = new WebBrowser();
			web.Dock = DockStyle.Fill;
			web.IsWebBrowserContextMenuEnabled = false;
			web.ScriptErrorsSuppressed = true;
			web.Navigate(Module1.GetApplicationFeatures().GettingStartedVideoUrl());
			BaseAppForm_t videoDialog = new BaseAppForm_t();
			videoDialog.Width = 700 + 3;
			videoDialog.Height = 500 + 30;
			videoDialog.Controls.Add(web);
			videoDialog.Show();
		}

    #region IDisposable
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
        try
        {
				  DisposeManaged();
        }
        finally
        {
				  base.Dispose(true);
			  }
			}
			else
			{
				base.Dispose(false);
			}

		}
    #endregion

	}
}

namespace clr
{
	internal class FatalNativeException_t : Exception_t
	{
		/// <summary>
		/// The base is built from the native reason and sub id, but mReason is then replaced. For
		/// example, location stack "A" with sub id "7" becomes "A\r\nSubId: 7". NowExiting turns
		/// true only after either minidump branch finishes. If an earlier step throws, the finally
		/// block disposes the base.
		/// </summary>
		public unsafe FatalNativeException_t(glo.Exception_t* aNativeException) : base(aNativeException->Reason(), aNativeException->SubId())
		{
			StringBuilder ExceptionBuilder = null;
			bool NowExiting = false;

			try
			{
				ExceptionBuilder = new StringBuilder();
				ExceptionBuilder.Append(((string) (aNativeException->LocationStack())));
				if (aNativeException->WasCreatedWithSubId())
				{
					ExceptionBuilder.Append("\r\nSubId: ");
					ExceptionBuilder.Append(((string) (aNativeException->SubId())));
				}
				mReason = ExceptionBuilder.ToString();
				if (glo.ExceptionBase_t.WasCreatedWithMiniDump(aNativeException))
				{
					mMiniDumpFile = ((string) (glo.ExceptionBase_t.MiniDumpFile(aNativeException)));
					NowExiting = true;
				}
				else
				{
					CreateMiniDump(0);
					NowExiting = true;
				}
			}
			finally
			{
				if (NowExiting == false)
				{
					base.Dispose(true);
				}
			}
		}
	}
}

namespace bc
{
	internal class InitializeActivityProfileModule_t : InitializerBase_t.Module_t
	{
    #region Construction/Destruction
		public InitializeActivityProfileModule_t()
		{
			// This produces the descriptions "Settings" and "Checking - Settings" from the
			// resource manager.
			string settings = Module1.GetResourceManager().GetString("Settings");
			SetDescriptors(settings, Module1.GetResourceManager().GetString("Checking") + " - " + settings, string.Empty);
		}
    #endregion


		/// <summary>
		/// Loads the activity profiles into their store; there is nothing for Fix to repair.
		/// </summary>
		public override unsafe void Run(System.ComponentModel.BackgroundWorker aWorker)
		{
			// SetAllOk is reached only if loading returns normally; an exception from loading
			// propagates and skips it.
			Module1.LoadActivityProfiles(Module1.GetActivityProfileStore());
			SetAllOk();
		}

		/// <summary>
		/// Run never reports a problem, so Fix has nothing to do.
		/// </summary>
		public override void Fix(System.ComponentModel.BackgroundWorker aWorker)
		{
		}
	}

	internal partial class JnxOverlayProperties_t : System.Windows.Forms.UserControl, PositionableIntf_t
	{
		public virtual event EventHandler PositionChanged;
		public JnxOverlayTag_t JnxOverlay
		{
			get
			{
				return mOverlay;
			}
		}

		#region Positionable
		public virtual PositionTag_t Position
		{
			get
			{
				return mPosition;
			}
			set
			{
				// The event fires only when the position actually changes, or on any set while no
				// position is held yet.
				if (mPosition == null || !mPosition.Equals(value))
				{
					mPosition = value;
					OnPositionChanged(EventArgs.Empty);
				}
			}
		}
		#endregion


    #region Data Members
		private JnxOverlayTag_t mOverlay;
		private PositionTag_t mPosition;
		private System.ComponentModel.Container mComponents;
		private ResizableTextBox_t mName;
		private System.Windows.Forms.PictureBox mOverlayPicture;
		private System.Windows.Forms.Label mWarningLabel;
		private readonly clr.SelectionObserver_t mSelectionObserver;
    #endregion

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel theMainLayout = null;

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JnxOverlayProperties_t));

			theMainLayout = new TableLayoutPanel();
			mName = new ResizableTextBox_t();
			mOverlayPicture = new System.Windows.Forms.PictureBox();
			mWarningLabel = new System.Windows.Forms.Label();
			theMainLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.mOverlayPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// theMainLayout
			// 

			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(this.mName, 1, 0);
			theMainLayout.Controls.Add(this.mOverlayPicture, 0, 0);
			theMainLayout.Controls.Add(this.mWarningLabel, 0, 1);
			theMainLayout.Name = "theMainLayout";
			// 
			// mName
			// 

			resources.ApplyResources(this.mName, "mName");
			this.mName.BackColor = System.Drawing.SystemColors.Window;
			this.mName.BorderStyle = BorderStyle.None;
			this.mName.MaximumSize = new System.Drawing.Size(175, 0);
			this.mName.MinimumSize = new System.Drawing.Size(50, 22);
			this.mName.Name = "mName";
			// 
			// mOverlayPicture
			// 
			resources.ApplyResources(this.mOverlayPicture, "mOverlayPicture");
			this.mOverlayPicture.Name = "mOverlayPicture";
			this.mOverlayPicture.TabStop = false;
			// 
			// mWarningLabel
			// 
			resources.ApplyResources(this.mWarningLabel, "mWarningLabel");
			theMainLayout.SetColumnSpan(this.mWarningLabel, 2);
			this.mWarningLabel.MaximumSize = new System.Drawing.Size(200, 0);
			this.mWarningLabel.Name = "mWarningLabel";
			// 
			// JnxOverlayProperties_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theMainLayout);
			this.Name = "JnxOverlayProperties_t";
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.mOverlayPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void Display()
		{
			// The text box shows the overlay's Name, with formatting enabled. Edits are written
			// back on validation, after the Parse handler converts the entered text.
			Binding NameBinding = new Binding("Text", mOverlay, "Name", true, DataSourceUpdateMode.OnValidation);
			NameBinding.Parse += new ConvertEventHandler(Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse);
			mName.DataBindings.Add(NameBinding);
			// Registering with the delayed binding is done after the binding is added, so mName is
			// registered with its binding already in place.
			Module1.GetDelayedBinding().Register(mName);
		}

		private void OnPositionChanged(EventArgs aArgs)
		{
			// With no subscribers the event is null, and raising it would throw.
			if (PositionChanged != null)
			{
				PositionChanged(this, aArgs);
			}
		}

		private void HandleDownloadChanged(System.Object aSender, System.EventArgs aArgs)
		{
			// This is re-evaluated on every download change, so the box follows the user data
			// editor's current rename permission, as the overlay properties tab's does.
			mName.ReadOnly = !(Module1.GetUserDataEditor().RenameEnabled());
		}

		/// <summary>
		/// CalculateBalloonPosition returns the current Position, so the setter's equality check
		/// raises no event unless no position has been set yet.
		/// </summary>
		private void HandleScaleUpdated()
		{
			Position = CalculateBalloonPosition();
		}

		/// <summary>
		/// The overlay's balloon stays where it was placed, as SimpleJnxOverlayProperties_t's does.
		/// </summary>
		private PositionTag_t CalculateBalloonPosition()
		{
			return Position;
		}

		private void DisposeManaged()
		{
			if (mComponents != null)
			{
				mComponents.Dispose();
			}
		}

		/// <summary>
		/// Same recomputation as on a scale update; it notifies listeners only if the position
		/// differs.
		/// </summary>
		private void HandleScreenSizeChanged()
		{
			Position = CalculateBalloonPosition();
		}

		/// <summary>
		/// Same recomputation once the map has finished drawing.
		/// </summary>
		private void HandleMapFinishedDrawing()
		{
			Position = CalculateBalloonPosition();
		}

    #region IDisposable
		/// <summary>
		/// The nested finally blocks dispose mSelectionObserver even if DisposeManaged or
		/// base.Dispose throws. The finalizer path leaves the observer alone.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
		{
			if (aDisposing)
			{
        try
        {
				  DisposeManaged();
        }
        finally
        {
  				try
  				{
  					base.Dispose(true);
  				}
  				finally
  				{
  				  mSelectionObserver.Dispose();
  				}
			  }
			}
			else
			{
				base.Dispose(false);
			}

		}
    #endregion
	}
}
