/*
 * Builds the Help drop-down from resources and maps each item to an action. Most items open an
 * address from the application features through Module1.OpenUrl; feedback opens a mail link, and
 * about shows the about box and then the slide show. Welcome, map error report and install update
 * are not handled here; they are raised as events for the owner to subscribe to.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using AppLifeCycle;

namespace bc
{
	internal partial class HelpMenu_t : ToolStripMenuItem
	{
		#region Public Methods
		/// <summary>
		/// Only ever turns the item on. Its starting visibility comes from the resources applied in
		/// InitializeComponent.
		/// </summary>
		public void SetInstallUpdateAvailable()
		{
			mInstallUpdateMenuItem.Visible = true;
		}
		#endregion

		#region Events
		/// <summary>
		/// These events carry the three clicks this menu does not act on itself; with no
		/// subscriber, those clicks do nothing.
		/// </summary>
		public event EventHandler SendMapErrorReportClicked;
		public event EventHandler InstallSoftwareUpdateClicked;
		public event EventHandler WelcomeToClicked;

		protected void RaiseSendMapErrorReportClicked( object aSender, EventArgs aArgs )
		{
			// Copying the delegate to a local before the null test means a handler removed on
			// another thread between the test and the call cannot cause a null invocation.
			EventHandler _handler = SendMapErrorReportClicked;
			if ( _handler != null )
				_handler( aSender, aArgs );
		}

		protected void RaiseInstallSoftwareUpdateClicked( object aSender, EventArgs aArgs )
		{
			EventHandler _handler = InstallSoftwareUpdateClicked;
			if ( _handler != null )
				_handler( aSender, aArgs );
		}

		protected void RaiseWelcomeToClicked( object aSender, EventArgs aArgs )
		{
			EventHandler _handler = WelcomeToClicked;
			if ( _handler != null )
				_handler( aSender, aArgs );
		}
		#endregion
		
		#region Dispose Method

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			// components may be null here, so the check guards that case.
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Private Methods
		#region InitializeComponent

		/// <summary>
		/// The order in the AddRange call below is the order the items appear in the drop-down.
		/// Install update sits between the third separator and the license item.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager( typeof( HelpMenu_t ) );
			this.mHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSeperator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mWelcomeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mViewVideoTutorialsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSeperator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mDorlerenSupportCenterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mDorlerenForumsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSendFeedBackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSendMapErrorReportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mSeperator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mViewLicenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mViewPrivacyPolicyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mInstallUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			//
			//mHelpMenuItem
			//
			this.mHelpMenuItem.Name = "mHelpMenuItem";
			_resources.ApplyResources( this.mHelpMenuItem, "mHelpMenuItem" );
			this.mHelpMenuItem.Click += new EventHandler( HandleHelpFileClicked );
			//
			//mSeperator1
			//
			this.mSeperator1.Name = "mSeperator1";
			_resources.ApplyResources( this.mSeperator1, "mSeperator1" );
			//
			//mWelcomeMenuItem
			//
			_resources.ApplyResources( this.mWelcomeMenuItem, "mWelcomeMenuItem" );
			this.mWelcomeMenuItem.Name = "mWelcomeMenuItem";
			this.mWelcomeMenuItem.Click += new EventHandler( HandleWelcomeMenuItemClicked );
			//
			//mViewVideoTutorialsMenuItem
			//
			this.mViewVideoTutorialsMenuItem.Name = "mViewVideoTutorialsMenuItem";
			_resources.ApplyResources( this.mViewVideoTutorialsMenuItem, "mViewVideoTutorialsMenuItem" );
			this.mViewVideoTutorialsMenuItem.Click += new EventHandler( HandleViewVideoTutorialsMenuItemClicked );
			//
			//mSeperator2
			//
			this.mSeperator2.Name = "mSeperator2";
			_resources.ApplyResources( this.mSeperator2, "mSeperator2" );
			//
			//mDorlerenSupportCenterMenuItem
			//
			_resources.ApplyResources( this.mDorlerenSupportCenterMenuItem, "mDorlerenSupportCenterMenuItem" );
			this.mDorlerenSupportCenterMenuItem.Name = "mDorlerenSupportCenterMenuItem";
			this.mDorlerenSupportCenterMenuItem.Click += new EventHandler( HandleDorlerenSupportCenterMenuItemClicked );
			//
			//mDorlerenForumsMenuItem
			//
			_resources.ApplyResources( this.mDorlerenForumsMenuItem, "mDorlerenForumsMenuItem" );
			this.mDorlerenForumsMenuItem.Name = "mDorlerenForumsMenuItem";
			this.mDorlerenForumsMenuItem.Click += new EventHandler( HandleDorlerenForumsMenuItemClicked );
			//
			//mSendFeedbackMenuItem
			//
			_resources.ApplyResources( this.mSendFeedBackMenuItem, "mSendFeedBackMenuItem" );
			this.mSendFeedBackMenuItem.Name = "mSendFeedBackMenuItem";
			this.mSendFeedBackMenuItem.Click += new EventHandler( HandleSendFeedbackMenuItemClicked );
			//
			//mSendMapErrorReportMenuItem
			//
			this.mSendMapErrorReportMenuItem.Alignment = ToolStripItemAlignment.Right;
			this.mSendMapErrorReportMenuItem.Name = "mSendMapErrorReportMenuItem";
			_resources.ApplyResources( this.mSendMapErrorReportMenuItem, "mSendMapErrorReportMenuItem" );
			this.mSendMapErrorReportMenuItem.Click += new EventHandler( HandleSendMapErrorReportClicked );
			//
			//mSeperator3
			//
			this.mSeperator3.Name = "mSeperator3";
			_resources.ApplyResources( this.mSeperator3, "mSeperator3" );
			//
			//mViewLicenseMenuItem
			//
			this.mViewLicenseMenuItem.Name = "mViewLicenseMenuItem";
			_resources.ApplyResources( this.mViewLicenseMenuItem, "mViewLicenseMenuItem" );
			this.mViewLicenseMenuItem.Click += new EventHandler( HandleViewLicenseClicked );
			//
			//mViewPrivacyPolicyMenuItem
			//
			this.mViewPrivacyPolicyMenuItem.Name = "mViewPrivacyPolicyMenuItem";
			_resources.ApplyResources( this.mViewPrivacyPolicyMenuItem, "mViewPrivacyPolicyMenuItem" );
			this.mViewPrivacyPolicyMenuItem.Click += new EventHandler( HandleViewPrivacyPolicyClicked );
			//
			//mAboutMenuItem
			//
			this.mAboutMenuItem.Name = "mAboutMenuItem";
			_resources.ApplyResources( this.mAboutMenuItem, "mAboutMenuItem" );
			this.mAboutMenuItem.Click += new EventHandler( HandleAboutClicked );
			//
			//mInstallUpdateMenuItem
			//
			this.mInstallUpdateMenuItem.Name = "mInstallUpdateMenuItem";
			_resources.ApplyResources( this.mInstallUpdateMenuItem, "mInstallUpdateMenuItem" );
			this.mInstallUpdateMenuItem.Click += new EventHandler( HandleInstallUpdateClicked );
			//
			//HelpMenu
			//
			this.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
																					  this.mHelpMenuItem,
																					  this.mSeperator1,
																					  this.mWelcomeMenuItem,
																					  this.mViewVideoTutorialsMenuItem,
																					  this.mSeperator2,
																					  this.mDorlerenSupportCenterMenuItem,
																					  this.mDorlerenForumsMenuItem,
																					  this.mSendFeedBackMenuItem,
																					  this.mSendMapErrorReportMenuItem,
																					  this.mSeperator3,
																					  this.mInstallUpdateMenuItem,
																					  this.mViewLicenseMenuItem,
																					  this.mViewPrivacyPolicyMenuItem,
																					  this.mAboutMenuItem} );
			_resources.ApplyResources( this, "$this" );
			this.DropDownOpening += new EventHandler( HandleOpening );
		}//InitializeComponent
		#endregion

		#region Event Handlers
		#region Windows Generated Private Data and Methods for Internal use
		private void HandleOpening( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// The address items all follow one pattern: the application features supply the address,
		/// and OpenUrl opens it.
		/// </summary>
		private void HandleHelpFileClicked( object sender, EventArgs e )
		{
			Module1.OpenUrl( Module1.GetApplicationFeatures().HelpUrl() );
		}

		/// <summary>
		/// Feedback is a mail to the application's feedback address.
		/// </summary>
		private void HandleSendFeedbackMenuItemClicked( object sender, EventArgs e )
		{
			// The mailto: prefix turns the feedback address into a mail link.
			Module1.OpenUrl( "mailto:" + Module1.GetApplicationFeatures().ApplicationFeedBackEmail() );
		}

		private void HandleWelcomeMenuItemClicked(object sender, EventArgs e)
		{
			RaiseWelcomeToClicked(sender, e);
		}

		private void HandleDorlerenSupportCenterMenuItemClicked(object sender, EventArgs e)
		{
			Module1.OpenUrl( Module1.GetApplicationFeatures().SupportCenterUrl() );
		}

		private void HandleDorlerenForumsMenuItemClicked(object sender, EventArgs e)
		{
			Module1.OpenUrl( Module1.GetApplicationFeatures().ForumsUrl() );
		}

		private void HandleViewVideoTutorialsMenuItemClicked(object sender, EventArgs e)
		{
			Module1.OpenUrl( Module1.GetApplicationFeatures().TutorialVideosUrl() );
		}

		private void HandleSendMapErrorReportClicked(object sender, EventArgs e)
		{
			// Passes this menu as sender rather than the clicked item, unlike the welcome item,
			// which forwards the original sender.
			RaiseSendMapErrorReportClicked( this, EventArgs.Empty );
		}

		private void HandleInstallUpdateClicked( object sender, EventArgs e )
		{
			// Like the map error report, this event carries the menu as sender and empty
			// arguments.
			RaiseInstallSoftwareUpdateClicked( this, EventArgs.Empty );
		}

		private void HandleViewLicenseClicked( object sender, EventArgs e )
		{
			Module1.OpenUrl( Module1.GetApplicationFeatures().EulaUrl() );
		}

		private void HandleViewPrivacyPolicyClicked( object sender, EventArgs e )
		{
			// The privacy policy address comes from Analytics, localized, rather than from the
			// application features.
			Module1.OpenUrl( Analytics.LocalizedPrivacyPolicyUrl() );
		}

		private void HandleAboutClicked( object sender, EventArgs e )
		{
			// The about box is parented to the main window's handle. The using block disposes it
			// only after the slide show call returns.
			using ( AboutBox_t _aboutBox = new AboutBox_t( Module1.GetApplication().MainWindowHandle ) )
			{
				_aboutBox.ShowDialog();
				// ShowDialog blocks until the about box closes, so the slide show only starts
				// after it is dismissed.
				Module1.ShowSlideShowDialog();
			}//_aboutBox
		}
		#endregion Windows Generated Private Data and Methods for Internal use
		#endregion
		#endregion

		#region Fields
		// Required designer variable.
		private System.Windows.Forms.ToolStripMenuItem mHelpMenuItem;
		/// <summary>
		/// The separators split the drop-down into help; welcome and tutorials; support, forums,
		/// feedback and map error report; then update, license, privacy and about.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator mSeperator1;
		private System.Windows.Forms.ToolStripMenuItem mWelcomeMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mViewVideoTutorialsMenuItem;
		private System.Windows.Forms.ToolStripSeparator mSeperator2;
		private System.Windows.Forms.ToolStripMenuItem mDorlerenSupportCenterMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mDorlerenForumsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSendFeedBackMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mSendMapErrorReportMenuItem;
		private System.Windows.Forms.ToolStripSeparator mSeperator3;
		private System.Windows.Forms.ToolStripMenuItem mInstallUpdateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mViewLicenseMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mViewPrivacyPolicyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mAboutMenuItem;
		private System.ComponentModel.Container components;
		#endregion Fields
	}
}
