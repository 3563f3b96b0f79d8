/*
 * Runs a wizard-style dialog that takes the user from a device check, through a Birds Eye imagery
 * session, subscription and provider choices and an area selection, to validating an overlay,
 * storing it in its own database and sending it to a device on Finish. Native work goes through
 * the overlay factory in mOverlayFactory: each Start method asks the factory to begin a request,
 * and when the request cannot start, its completion handler is called at once with
 * cREQUEST_FAILED, so a refused start and a failed reply both reach the error page. Handlers
 * report progress through mEvents and show pages with ShowPage. mControlInView is the page in
 * view, and ConfigureButtons reads all button states from it. mJnxAddedToGfiDb decides whether
 * EndSession destroys the overlay itself or only drops the handles. The order is fixed:
 * CreateNewOverlay runs before validation, and AddToDatabase runs before the folder and device
 * sends, because both of those send mOverlayDatabase.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using NativeInterop;

namespace bc
{
	// --------------------------------------------------------------------------
	// Concrete Class: BirdsEyeImageryDownloadDialog_t
	// 
	//	Description:
	//		Dialog for showing download options and handling errors.
	// --------------------------------------------------------------------------
	internal partial class BirdsEyeImageryDownloadDialog_t : BaseAppForm_t
	{
		// ==========================================================================
		// public:
		// ==========================================================================

		// ----------------------------------------------------------------------
		// SubscriptionInfoList()
		//
		//		Returns the subscription info list.
		// ----------------------------------------------------------------------
		public unsafe Standard.SubscriptionInfoList* SubscriptionInfoList
		{
			// The pointer is taken from mSubscriptionInfos, which Dispose releases, so it is only
			// usable while the dialog has not been disposed.
			get
			{
				// Dereferences the handle on each read, so a caller always gets the list the
				// handle holds at that moment.
				return SubscriptionInfoHandle.op_PointerDereference(mSubscriptionInfos);
			}
		}

		// ----------------------------------------------------------------------
		// ConfigureButtons()
		//
		//		Configure buttons based on what's in view.
		// ----------------------------------------------------------------------
		public void ConfigureButtons()
		{
			// Buttons are left untouched while no page is in view, for example after OnFormClosed
			// clears mControlInView or between RestartDialog clearing it and the device check
			// showing a page.
			var controlInView = mControlInView;
			if (controlInView != null)
			{
				mBackButton.Visible = controlInView.VisibleBack();
				mBackButton.Enabled = controlInView.EnableBack();
				mBackButton.Text = controlInView.BackText();

				mNextButton.Visible = controlInView.VisibleNext();
				mNextButton.Enabled = controlInView.EnableNext();
				mNextButton.Text = controlInView.NextText();

				mFinishButton.Visible = controlInView.VisibleFinish();
				mFinishButton.Enabled = controlInView.EnableFinish();
				mFinishButton.Text = controlInView.FinishText();

				mCancelButton.Visible = controlInView.VisibleCancel();
				mCancelButton.Enabled = controlInView.EnableCancel();
				mCancelButton.Text = controlInView.CancelText();

				mHelpPanel.Visible = controlInView.HelpIsVisible;

				mHelpLink.Text = controlInView.HelpText;
				// Old links are cleared on every call, so a link from the previous page does not
				// stay on a page whose HelpLink is empty.
				mHelpLink.Links.Clear();
				if (!string.IsNullOrEmpty(controlInView.HelpLink))
				{
					// The link spans the whole label text, from 0 to its length, and its link data
					// is the URL that HandleHelpLinkClicked later reads back.
					mHelpLink.Links.Add(0, mHelpLink.Text.Length, controlInView.HelpLink);
				}

				// Set accept button to the next sequential page
				if (mFinishButton.Enabled)
				{
					AcceptButton = mFinishButton;
				}
				else if (mNextButton.Enabled)
				{
					AcceptButton = mNextButton;
				}
				else if (mCancelButton.Enabled)
				{
					AcceptButton = mCancelButton;
				}
			}
		}

		// ----------------------------------------------------------------------
		// DisableButtons()
		//
		//		Disable dialog buttons.
		// ----------------------------------------------------------------------
		public void DisableButtons()
		{
			// Cancel is left as it is, so the user can still leave while a request is pending. The
			// page's own states come back on the next ConfigureButtons, which each success handler
			// and each ShowPage calls.
			mBackButton.Enabled = false;
			mNextButton.Enabled = false;
			mFinishButton.Enabled = false;
		}

		// ----------------------------------------------------------------------
		//	RestartDialog()
		//
		//		Resets necessary variables to start the dialog fresh
		// ----------------------------------------------------------------------
		public void RestartDialog()
		{
			// The destination group ids and the download flag go back to their start values.
			// Nulling mControlInView makes ShowPage treat the next page as new, so it is re-added
			// to the layout even when it is the same page as before.
			mDownloadDestinationGroupId = null;
            mTransferDestinationGroupId = null;
			mHasDownloadStarted = false;
			mControlInView = null;
			// The device check picks the first page again, so RestartDialog ends with a page in
			// view and the buttons configured.
			VerifyBirdsEyeDevices();
		}

		// ----------------------------------------------------------------------
		//	LoginFailed()
		//
		//		Notify model that user cannot login and stop future login attempts.
		// ----------------------------------------------------------------------
		public void LoginFailed()
		{
			// The review page is put in view before the event is raised, so listeners see the
			// dialog already on that page.
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);

			mEvents.OnLoginFailed();
		}

		// ----------------------------------------------------------------------
		//	Events()
		//
		//		Gets the model events.
		// ----------------------------------------------------------------------
		public BirdsEyeImageryDialogEvents_t Events()
		{
			return mEvents;
		}

		// ----------------------------------------------------------------------
		//	AreaCreditCost()
		//
		//		Returns the estimated cost to download the area.
		// ----------------------------------------------------------------------
		public unsafe uint AreaCreditCost()
		{
			// The factory prices the area that it reports as selected, so the cost follows the
			// latest selection held by the factory.
			return Module1.OverlayFactoryAreaCreditCost(mOverlayFactory.op_MemberSelection(),
				Module1.OverlayFactorySelectedArea(mOverlayFactory.op_MemberSelection()));
		}

		// ----------------------------------------------------------------------
		//	StartRequestTileMetadata()
		// ----------------------------------------------------------------------
		public unsafe void StartRequestTileMetadata(geo.Region_t* aRegion)
		{
			// A false return means the request never started, and the failure is handled here
			// synchronously through the same handler a failed reply would use.
			if (!Module1.OverlayFactoryRequestTileMetadata(mOverlayFactory.op_MemberSelection(), aRegion))
			{
				HandleTileMetadataRequestComplete(GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
			}
		}

		// ----------------------------------------------------------------------
		//	StartValidation()
		// ----------------------------------------------------------------------
		public void StartValidation()
		{
			// Wraps ValidateDownload in the delegate type that BeginInvoke needs, since
			// ValidateDownload takes no arguments.
			ToolBindings.DownloadDelegate_t d = new ToolBindings.DownloadDelegate_t(ValidateDownload);

			// BeginInvoke queues validation to run later on the dialog's UI thread, after the
			// caller's current message has been handled, instead of inside the caller.
			BeginInvoke(d);
		}

		// ----------------------------------------------------------------------
		//	ValidationSuccess()
		// ----------------------------------------------------------------------
		public void ValidationSuccess()
		{
			// The database must exist first, because AddOverlayToDownloadedFolder sends
			// mOverlayDatabase.
			AddToDatabase();

			AddOverlayToDownloadedFolder();
		}

		// ----------------------------------------------------------------------
		//	StartGetProviderStatus()
		// ----------------------------------------------------------------------
		public unsafe void StartGetProviderStatus()
		{
			// The buttons are disabled while the request is pending. The success path and the
			// error page both restore them through ConfigureButtons.
			DisableButtons();

			if (!Module1.OverlayFactoryRequestSubscriptionStatus(mOverlayFactory.op_MemberSelection()))
			{
				HandleSubscriptionStatusRequestComplete(GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
			}
		}

		// ----------------------------------------------------------------------
		//	SetDefaultName()
		// ----------------------------------------------------------------------
		public void SetDefaultName(string aDefaultName)
		{
			mDefaultName = aDefaultName;
		}

		// ----------------------------------------------------------------------
		//	SetDevice()
		// ----------------------------------------------------------------------
		public void SetDevice(DataDevice_t aDevice)
		{
			mPageManager.SelectDevice(aDevice);
		}

		// ----------------------------------------------------------------------
		//	SelectedDevice()
		// ----------------------------------------------------------------------
		public DataDevice_t SelectedDevice()
		{
			return mPageManager.SelectedDevice();
		}

		// ----------------------------------------------------------------------
		//	SelectBirdsEyeImageryDrawTool()
		// ----------------------------------------------------------------------
		public unsafe void SelectBirdsEyeImageryDrawTool()
		{
			// The display settings are written back only when the tip mode differs, which avoids a
			// save on every selection of the tool.
			MapDisplay.DisplaySettings_t* displaySettings = Module1.GetDisplaySettings();
			if (displaySettings->interactionModeResetNortheast !=
			    (byte) MapDisplay.DisplaySettings_t.BirdsEyeImageryInteractionModeResetNortheast_t.
			    	BIRDS_EYE_IMAGERY_INTERACTION_MODE_RESET_NORTHEAST_SHOW_TIP)
			{
				displaySettings->interactionModeResetNortheast =
					(byte) MapDisplay.DisplaySettings_t.BirdsEyeImageryInteractionModeResetNortheast_t.
					      	BIRDS_EYE_IMAGERY_INTERACTION_MODE_RESET_NORTHEAST_SHOW_TIP;

				Module1.SaveDisplaySettings(displaySettings);
			}

			var toolManager = Module1.GetToolManager();
			// ForceSelect is used so the draw tool is selected whatever tool is current.
			toolManager.ForceSelect(ToolType_t.eBirdsEyeImageryDraw);
		}

		// ----------------------------------------------------------------------
		//	UpdateEstimates()
		// ----------------------------------------------------------------------
		public unsafe void UpdateEstimates()
		{
			// Estimates are refreshed only while the factory is ACTIVE and the subscription is
			// ELITE or POINTS_A_LA_CARTE. Any other case raises no events and leaves the buttons
			// as they are.
			if (mOverlayFactory.op_MemberSelection()->mFactoryState == GeoServiceContracts.OverlayFactory_t._FactoryState.ACTIVE)
			{
				if ((
				    Module1.OverlayFactorySubscriptionType(mOverlayFactory.op_MemberSelection()) == GeoServiceContracts.SubscriptionType_t.ELITE) ||
				    (Module1.OverlayFactorySubscriptionType(mOverlayFactory.op_MemberSelection()) == GeoServiceContracts.SubscriptionType_t.POINTS_A_LA_CARTE))
				{
					mEvents.OnEstimateOverlaySizeChanged(
						EstimateOverlayFileSize(), EstimateOverlayAreaSize());

					mEvents.OnDownloadLimitsChanged(OverlayTileCountWithinLimits());

					// The buttons are re-read after the estimate and limit events, so a page can
					// enable or disable them based on the new figures.
					ConfigureButtons();
				}
			}
		}

		// ----------------------------------------------------------------------
		//	UpdateName()
		// ----------------------------------------------------------------------
		public void UpdateName(string aOverlayName)
		{
			// The page learns the new name before ConfigureButtons reads its Enable and Visible
			// states.
			mEvents.OnNameChanged(aOverlayName);

			ConfigureButtons();
		}

		// ----------------------------------------------------------------------
		//	Providers()
		// ----------------------------------------------------------------------
		public unsafe Standard.ProviderVector* Providers()
		{
			return Module1.OverlayFactoryProviders(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	Provider()
		// ----------------------------------------------------------------------
		public unsafe Standard.ProviderHandle* Provider(Standard.ProviderHandle* aProvider)
		{
			// Passes the choice to the factory and hands the same pointer back, so the caller can
			// use the result as the current provider.
			Module1.OverlayFactorySetProvider(mOverlayFactory.op_MemberSelection(), aProvider);

			return aProvider;
		}

		// ----------------------------------------------------------------------
		//	SelectResolutionOption()
		// ----------------------------------------------------------------------
		public unsafe void SelectResolutionOption(GeoServiceContracts.DetailLevel_t aDetailLevel)
		{
			// A new detail level changes the size and tile figures, so the estimates are
			// recomputed right away.
			Module1.OverlayFactorySelectDetailLevel(mOverlayFactory.op_MemberSelection(), aDetailLevel);

			UpdateEstimates();
		}

		// ----------------------------------------------------------------------
		//	ProviderResolutionOption()
		// ----------------------------------------------------------------------
		public unsafe Standard.ProviderResolutionOptionHandle* ProviderResolutionOption(
			Standard.ProviderResolutionOptionHandle* aProviderResolutionInfo)
		{
			// As with Provider, the factory stores the choice and the argument is returned
			// unchanged.
			Module1.OverlayFactorySetProviderResolutionOption(mOverlayFactory.op_MemberSelection(), aProviderResolutionInfo);

			return aProviderResolutionInfo;
		}

		// ----------------------------------------------------------------------
		//	ProviderResolutionOptions()
		// ----------------------------------------------------------------------
		public unsafe Standard.ProviderResolutionOptionVector* ProviderResolutionOptions()
		{
			return Module1.OverlayFactoryProviderResolutionOptions(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	SubscriptionStatus()
		// ----------------------------------------------------------------------
		public unsafe GeoServiceContracts.SubscriptionStatus_t SubscriptionStatus()
		{
			return Module1.OverlayFactorySubscriptionStatus(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	SubscriptionType()
		// ----------------------------------------------------------------------
		public unsafe GeoServiceContracts.SubscriptionType_t SubscriptionType()
		{
			return Module1.OverlayFactorySubscriptionType(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	RemainingALaCarteSqKm()
		// ----------------------------------------------------------------------
		public unsafe uint RemainingALaCarteSqKm()
		{
			return Module1.OverlayFactoryRemainingALaCarteSqKm(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	DownloadingOverlayErased()
		// ----------------------------------------------------------------------
		public void DownloadingOverlayErased()
		{
			// The session ends before the form closes, so the overlay and its handles are dropped
			// while the factory session is still open.
			EndSession();

			Close();
		}

		// ----------------------------------------------------------------------
		//	RestartEditProcess()
		// ----------------------------------------------------------------------
		public unsafe void RestartEditProcess()
		{
			// The factory is reset for editing before the edit page is shown, so the page's
			// default state reads the restarted factory.
			Module1.OverlayFactoryRestartEdit(mOverlayFactory.op_MemberSelection());

			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
		}

		// ----------------------------------------------------------------------
		//	ActivationComplete()
		// ----------------------------------------------------------------------
		public void ActivationComplete()
		{
			// The status reply then reaches HandleSubscriptionStatusRequestComplete, where the
			// flag set by ActivateSubscription sends a successful activation straight to the
			// provider page.
			StartGetProviderStatus();
		}

		// ----------------------------------------------------------------------
		//	BirdsEyeImageryDownloadDialog_t()
		//
		//		Empty native holders; the dialog opens on the device check.
		// ----------------------------------------------------------------------
		public unsafe BirdsEyeImageryDownloadDialog_t()
		{
			// The native factory and its client exist before any page is built. The client is
			// created with this dialog.
			mOverlayFactory = new OverlayFactoryHandle(Module1.CreateOverlayFactory());
			mFactoryClient = new OverlayFactoryClientHandle(Module1.CreateOverlayFactoryClient(this));
			mEvents = new BirdsEyeImageryDialogEvents_t();
			mOverlayData = new JnxOverlayDataHandle();
			mOverlayDataId = new JnxOverlayDataIdHandle();
			mOverlayDatabase = new DatabaseHandle();
			// No region is held until the first selection is copied in by
			// HandleSelectionAreaChanged.
			mLastRegion = new RegionHandle(null);
			mJnxFile = new JnxFileHandle();
			mSubscriptionInfos = new SubscriptionInfoHandle();
			mDefaultName = string.Empty;
			// The page manager gets the dialog so its pages can call back into these public
			// methods.
			mPageManager = new BirdsEyeImageryDownloadDialogPageManager_t(this);
			// InitializeComponent must run before RestartDialog, because ShowPage and
			// ConfigureButtons use mMainLayout, the buttons and the help controls that it creates.
			InitializeComponent();
			RestartDialog();
		}

		// ----------------------------------------------------------------------
		//	ShowPage()
		//
		//		Puts the page in view and sets the buttons for it.
		// ----------------------------------------------------------------------
		public void ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t aPage)
		{
			// The page is swapped in only when it is not already shown. Layout is suspended so the
			// clear, dock and add cause a single layout pass.
			WizardPage_t page = mPageManager.GetPage(aPage);
			if (page != mControlInView)
			{
				mMainLayout.SuspendLayout();
				mMainLayout.Controls.Clear();
				page.Dock = DockStyle.Fill;
				mMainLayout.Controls.Add(page);
				mMainLayout.ResumeLayout(true);
				mControlInView = page;
			}
			// The page's default state and the buttons are reset even when the same page is shown
			// again, so calling ShowPage on the current page refreshes it.
			page.SetDefaultState();
			ConfigureButtons();
		}

		// ----------------------------------------------------------------------
		//	StartNewSession()
		// ----------------------------------------------------------------------
		public unsafe void StartNewSession()
		{
			// The communication page is shown before the native call, so a synchronous failure
			// replaces it with the error page through HandleSessionStarted.
			DisableButtons();
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eCommunicationPage);
			if (!Module1.OverlayFactoryStartSession(mOverlayFactory.op_MemberSelection()))
			{
				HandleSessionStarted(GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
			}
		}

		// ----------------------------------------------------------------------
		//	StartRequestTileMetadata()
		//
		//		Asks for the tiles of the area selected on the map.
		// ----------------------------------------------------------------------
		public unsafe void StartRequestTileMetadata()
		{
			DisableButtons();
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eCommunicationPage);
			// Passes the address of the region stored inside the native factory, so the request
			// uses the factory's current selection and not a copy.
			StartRequestTileMetadata(&mOverlayFactory.op_MemberSelection()->mSelectionRegion);
		}

		public unsafe void SetToolBoundingBox(geo.Box_t* aBoundingBox)
		{
			Module1.OverlayFactorySetBoundingBox(mOverlayFactory.op_MemberSelection(), aBoundingBox);
			// A new bounding box changes the estimates, which are refreshed at once.
			UpdateEstimates();
		}

		public void SelectBirdsEyeImageryCreateTool()
		{
			Module1.GetToolManager().ForceSelect(ToolType_t.eBirdsEyeImageryCreate);
		}

		public unsafe void ShowDownloadAreaOnMap()
		{
			Module1.ZoomToRegion(&mOverlayFactory.op_MemberSelection()->mSelectionRegion);
		}

		// ----------------------------------------------------------------------
		//	BeginSubscriptionActivation() / ActivationUsernameSubmitted()
		// ----------------------------------------------------------------------
		public void BeginSubscriptionActivation()
		{
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eActivatePage);
		}

		public void ActivationUsernameSubmitted(string aUsername)
		{
			// The user name is kept for ActivateSubscription. The activate page then moves to
			// product selection, and the buttons are re-read for that state.
			mProductActivationUsername = aUsername;
			((BirdsEyeImageryActivatePage_t)mPageManager.GetPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eActivatePage)).WindowState = ActivatePageState_t.eSelectProduct;
			ConfigureButtons();
		}

		/// <summary>
		/// Activates the aIndex-th subscription offered to the submitted user name; after a success
		/// the next status check goes straight to the provider page.
		/// </summary>
		public unsafe bool ActivateSubscription(int aIndex)
		{
			// A negative index short-circuits to false without calling the factory, so the uint
			// cast only sees values of 0 or more; for example -1 gives false and no native call.
			// The flag stays set until the next status reply uses it.
			mSuccessfulActivation = aIndex >= 0 && Module1.OverlayFactoryActivateSubscription(mOverlayFactory.op_MemberSelection(), mProductActivationUsername, (uint)aIndex);
			return mSuccessfulActivation;
		}

		public unsafe string ExpiringALaCarteSqKmString()
		{
			// The factory's square-kilometre figure is multiplied by 1,000,000 before FormatArea;
			// for example 3 becomes 3,000,000.
			return Module1.FormatArea(Module1.OverlayFactoryExpiringALaCarteSqKm(mOverlayFactory.op_MemberSelection()) * 1000000.0);
		}

		// ----------------------------------------------------------------------
		//	Estimates of the selected area.
		// ----------------------------------------------------------------------
		public unsafe string EstimateOverlayFileSize()
		{
			// The raw estimate from the factory is turned into display text here, for the estimate
			// event raised by UpdateEstimates.
			return Module1.FormatFileSize(Module1.OverlayFactoryEstimatedFileSize(mOverlayFactory.op_MemberSelection()));
		}

		public unsafe string EstimateOverlayAreaSize()
		{
			return Module1.FormatArea(Module1.OverlayFactoryEstimatedArea(mOverlayFactory.op_MemberSelection()));
		}

		public unsafe GeoServiceContracts.TileCountStatus_t OverlayTileCountWithinLimits()
		{
			// StartValidationAndAddToDatabase requires WITHIN_LIMITS before it validates, and
			// UpdateEstimates passes this status on to the pages.
			return Module1.OverlayFactoryTileCountStatus(mOverlayFactory.op_MemberSelection());
		}

		private unsafe void StartRequestProviderMetadata()
		{
			// A request that cannot start is handled at once as a failed reply, which shows the
			// error page.
			if (!Module1.OverlayFactoryRequestProviderMetadata(mOverlayFactory.op_MemberSelection()))
			{
				HandleProviderMetadataRequestComplete(GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
			}
		}

		private unsafe void NotifyProviderBoundingBox()
		{
			// Copies the provider's bounding box into the factory as the tool's box, so the edit
			// area starts from the provider's bounds.
			Module1.OverlayFactorySetBoundingBox(mOverlayFactory.op_MemberSelection(), Module1.OverlayFactoryProviderBoundingBox(mOverlayFactory.op_MemberSelection()));
		}

		// ----------------------------------------------------------------------
		//	The selected area is final: it is kept and the estimates follow it.
		// ----------------------------------------------------------------------
		private unsafe void HandleSelectionAreaFinished(geo.Region_t* aRegion)
		{
			// A finished area takes the same path as a changed one: it is copied into mLastRegion
			// and the estimates are refreshed.
			HandleSelectionAreaChanged(aRegion);
		}

		private void ValidateDownload()
		{
			// Matches the no-argument delegate type that StartValidation queues with BeginInvoke.
			StartValidationAndAddToDatabase();
		}

		// ----------------------------------------------------------------------
		//	CreateNewOverlay()
		//
		//		Makes the overlay and its file from the selected area, named as the user named it.
		// ----------------------------------------------------------------------
		private unsafe bool CreateNewOverlay()
		{
			// Reset replaces whatever id, overlay and file the handles held from an earlier
			// attempt. The overlay takes its name from mDefaultName.
			mOverlayDataId.Reset(Module1.OverlayFactoryCreateOverlayId(mOverlayFactory.op_MemberSelection()));
			mOverlayData.Reset(Module1.OverlayFactoryCreateOverlay(mOverlayFactory.op_MemberSelection(), mDefaultName));
			mJnxFile.Reset(Module1.OverlayFactoryCreateJnxFile(mOverlayFactory.op_MemberSelection()));
			// Only the overlay data is checked. A null id or file does not make this return false.
			return mOverlayData.Get() != null;
		}

		private unsafe void HandleValidationComplete(bool aValid, GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			// Both a positive result and cSUCCESS are needed. A valid result with a failed status
			// still goes to the error page.
			if (aValid && aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS)
			{
				// Adding the overlay raises DownloadStarted, which shows the confirmation page.
				ValidationSuccess();
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);
				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eBirdsEyeValidateError));
			}
		}

		// ----------------------------------------------------------------------
		//	AddToDatabase()
		//
		//		The overlay goes into a database of its own; from then on the database owns it.
		// ----------------------------------------------------------------------
		private unsafe void AddToDatabase()
		{
			// The database is built from the overlay id and the overlay data, and takes over the
			// overlay from here on.
			mOverlayDatabase.Reset(Module1.CreateOverlayDatabase(JnxOverlayDataIdHandle.op_PointerDereference(mOverlayDataId), mOverlayData.op_MemberSelection()));
			// This flag stops DeleteJnxOverlay from destroying overlay data that the database now
			// holds.
			mJnxAddedToGfiDb = true;
			// Once set, HandleDeviceRemoved no longer restarts the dialog when a device is
			// unplugged.
			mHasDownloadStarted = true;
			mEvents.OnDownloadStarted();
		}

		// ----------------------------------------------------------------------
		//	TransferOverlayToDevice()
		//
		//		The finished overlay is also sent to the device chosen on the first page.
		// ----------------------------------------------------------------------
		private unsafe void TransferOverlayToDevice()
		{
			// Nothing is sent when no device is selected or the overlay never reached the
			// database.
			DataDevice_t device = mPageManager.SelectedDevice();
			if (device != null && mJnxAddedToGfiDb)
			{
				Module1.GetUserDataEditor().SendDataToGroup(Module1.GetDataLibrary().AllData,
					DatabaseHandle.op_PointerDereference(mOverlayDatabase), device);
			}
		}

		private static string ErrorMessage(ErrorStatus_t aStatus)
		{
			// Maps each error kind to the text raised through OnErrorOccurred. eDefaultError and
			// any other value fall to the generic service message.
			switch (aStatus)
			{
				case ErrorStatus_t.eServerTimeout: return "The server did not answer in time. Please try again later.";
				case ErrorStatus_t.eBirdsEyeValidateError: return "The imagery could not be validated.";
				case ErrorStatus_t.eSubscriptionUnknown: return "The subscription type is not known.";
				case ErrorStatus_t.eProviderStatusError: return "The subscription status could not be read.";
				case ErrorStatus_t.eTileMetaDataError: return "The imagery of the selected area could not be found.";
				case ErrorStatus_t.eCreditConsumeError: return "The credits for the imagery could not be used.";
				default: return "The imagery service could not be reached.";
			}
		}

		private void ReleaseResources()
		{
			// Releases the designer container, if there is one, and then the page manager.
			if (components != null)
			{
				components.Dispose();
			}
			if (mPageManager != null)
			{
				mPageManager.Dispose();
				// Nulling the page manager keeps OnFormClosed and HandleFinishClicked from using a
				// disposed manager, since both check for null first.
				mPageManager = null;
			}
		}

		// ==========================================================================
		// private:
		// ==========================================================================

		// ----------------------------------------------------------------------
		//	HandleSessionStarted()
		// ----------------------------------------------------------------------
		private unsafe void HandleSessionStarted(GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			// A successful reply is not enough: the factory must also be ACTIVE before provider
			// metadata is requested. Any other state shows the generic error.
			if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS)
			{
				if (mOverlayFactory.op_MemberSelection()->mFactoryState == GeoServiceContracts.OverlayFactory_t._FactoryState.ACTIVE)
				{
					StartRequestProviderMetadata();
				}
				else
				{
					ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

					mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
				}
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
			}
		}

		// ----------------------------------------------------------------------
		//	HandleProviderMetadataRequestComplete()
		// ----------------------------------------------------------------------
		private void HandleProviderMetadataRequestComplete(GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			// Success only raises the event, and the pages decide what comes next. A failure shows
			// the generic error.
			if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS)
			{
				mEvents.OnProviderMetadataReceived();
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
			}
		}

		// ----------------------------------------------------------------------
		//	HandleTileMetadataRequestComplete()
		// ----------------------------------------------------------------------
		private unsafe void HandleTileMetadataRequestComplete(GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			// On success the pages are told first, the buttons are refreshed, and then the
			// factory's selection region is handled as the final area, which copies it and updates
			// the estimates.
			if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS)
			{
				mEvents.OnTileMetaDataReceived();

				ConfigureButtons();

			    geo.Region_t* regionPtr = &mOverlayFactory.op_MemberSelection()->mSelectionRegion;
				HandleSelectionAreaFinished(regionPtr);
			}
			else if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cENTITY_DOES_NOT_EXIST)
			{
				// When the imagery does not exist for the area, the switch to the edit page is
				// posted to the main window with BeginInvoke, so it runs later on that window's
				// thread and not inside this handler.
				TileMetaDataUnavailableDelegate_t tileMetaDataUnavailableDelegate =
					HandleTileMetaDataUnavailable;

				Module1.GetApplication().MainWindowHandle.BeginInvoke(tileMetaDataUnavailableDelegate);
			}
			else
			{
				// Every status other than success and cENTITY_DOES_NOT_EXIST is treated as a tile
				// metadata error.
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eTileMetaDataError));
			}
		}

		// ----------------------------------------------------------------------
		//	HandleSubscriptionStatusRequestComplete()
		// ----------------------------------------------------------------------
		private void HandleSubscriptionStatusRequestComplete(GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS)
			{
				// The activation flag is single-use: a success consumes it and goes straight to
				// the provider page; without it the pages get the status event.
				if (mSuccessfulActivation)
				{
					mSuccessfulActivation = false;

					ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
				}
				else
				{
					mEvents.OnSubscriptionStatusRequestReceived();

					ConfigureButtons();
				}
			}
			else
			{
				// The flag is also cleared on failure, so a later successful status check does not
				// jump to the provider page.
				if (mSuccessfulActivation)
				{
					mSuccessfulActivation = false;
				}

				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eProviderStatusError));
			}
		}

		// ----------------------------------------------------------------------
		//	HandleConsumeCreditComplete()
		// ----------------------------------------------------------------------
		private void HandleConsumeCreditComplete(GeoServiceContracts.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditConsumptionStatus,
		                                         GeoServiceContracts.ServiceStatus_t aServiceStatus)
		{
			// Any credit status except FAILED counts as success when the service answered with
			// cSUCCESS, and that status is passed on to the pages unchanged.
			if (aServiceStatus == GeoServiceContracts.ServiceStatus_t.cSUCCESS &&
			    aCreditConsumptionStatus != GeoServiceContracts.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t.FAILED)
			{
				mEvents.OnConsumeCreditRecieved(aCreditConsumptionStatus);

				ConfigureButtons();
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eCreditConsumeError));
			}
		}

		// ----------------------------------------------------------------------
		//	HandleConnectionFailed()
		// ----------------------------------------------------------------------
		private void HandleConnectionFailed()
		{
			// A failed connection shows the generic service message; a timeout has its own message
			// below.
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

			mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eDefaultError));
		}

		// ----------------------------------------------------------------------
		//	HandleConnectionTimedOut()
		// ----------------------------------------------------------------------
		private void HandleConnectionTimedOut()
		{
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

			mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eServerTimeout));
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Disposes and drops the page manager and the page in view, so later ConfigureButtons
			// calls do nothing.
			if (mPageManager != null)
			{
				mPageManager.Dispose();
			}

			mPageManager = null;
			mControlInView = null;

			base.OnFormClosed(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// The buttons are re-read whenever visibility changes, so they match the current page
			// when the dialog is shown again.
			ConfigureButtons();

			base.OnVisibleChanged(e);
		}

	    // ----------------------------------------------------------------------
	    // NOTE: The following procedure is required by Windows Form Designer.
	    // It can be modified using Windows Form Designer.
	    // Do not modify it using the code editor.
	    // ----------------------------------------------------------------------
	    private void InitializeComponent()
	    {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.BirdsEyeImageryDownloadDialog_t));
		    this.mBackButton = new System.Windows.Forms.Button();
		    this.mNextButton = new System.Windows.Forms.Button();
		    this.mFinishButton = new System.Windows.Forms.Button();
		    this.mCancelButton = new System.Windows.Forms.Button();
		    this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
		    System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		    System.Windows.Forms.TableLayoutPanel theButtonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
		    this.mHelpPanel = new System.Windows.Forms.FlowLayoutPanel();
		    this.mHelpImage = new System.Windows.Forms.PictureBox();
		    this.mHelpLink = new System.Windows.Forms.LinkLabel();
		    System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		    System.Windows.Forms.PictureBox theDivider = new System.Windows.Forms.PictureBox();
		    System.Windows.Forms.TableLayoutPanel theBannerLayout = new System.Windows.Forms.TableLayoutPanel();
		    System.Windows.Forms.PictureBox theBanner = new System.Windows.Forms.PictureBox();
		    flowLayoutPanel1.SuspendLayout();
		    tableLayoutPanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
		    theBannerLayout.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(theBanner)).BeginInit();
		    theButtonTableLayoutPanel.SuspendLayout();
		    this.mHelpPanel.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.mHelpImage)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // flowLayoutPanel1
		    // 
		    resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
		    flowLayoutPanel1.CausesValidation = false;
		    flowLayoutPanel1.Controls.Add(this.mCancelButton);
		    flowLayoutPanel1.Controls.Add(this.mFinishButton);
		    flowLayoutPanel1.Controls.Add(this.mNextButton);
		    flowLayoutPanel1.Controls.Add(this.mBackButton);
		    flowLayoutPanel1.Name = "flowLayoutPanel1";
		    // 
		    // mBackButton
		    // 
		    resources.ApplyResources(this.mBackButton, "mBackButton");
		    this.mBackButton.Name = "mBackButton";
		    this.mBackButton.UseVisualStyleBackColor = true;
		    this.mBackButton.Click += new System.EventHandler(this.HandleBackClicked);
		    // 
		    // mNextButton
		    // 
		    resources.ApplyResources(this.mNextButton, "mNextButton");
		    this.mNextButton.Name = "mNextButton";
		    this.mNextButton.UseVisualStyleBackColor = true;
		    this.mNextButton.Click += new System.EventHandler(this.HandleNextClicked);
		    // 
		    // mFinishButton
		    // 
		    resources.ApplyResources(this.mFinishButton, "mFinishButton");
		    this.mFinishButton.Name = "mFinishButton";
		    this.mFinishButton.UseVisualStyleBackColor = true;
		    this.mFinishButton.Click += new System.EventHandler(this.HandleFinishClicked);
		    // 
		    // mCancelButton
		    // 
		    resources.ApplyResources(this.mCancelButton, "mCancelButton");
		    this.mCancelButton.CausesValidation = false;
		    this.mCancelButton.Name = "mCancelButton";
		    this.mCancelButton.UseVisualStyleBackColor = true;
		    this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClicked);
		    // 
		    // mMainLayout
		    // 
		    resources.ApplyResources(this.mMainLayout, "mMainLayout");
		    this.mMainLayout.CausesValidation = false;
		    this.mMainLayout.Name = "mMainLayout";
		    // 
		    // tableLayoutPanel1
		    // 
		    resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
		    tableLayoutPanel1.CausesValidation = false;
		    tableLayoutPanel1.Controls.Add(theDivider, 0, 1);
		    tableLayoutPanel1.Controls.Add(theBannerLayout, 0, 0);
		    tableLayoutPanel1.Controls.Add(theButtonTableLayoutPanel, 0, 2);
		    tableLayoutPanel1.Name = "tableLayoutPanel1";
		    // 
		    // theDivider
		    // 
		    resources.ApplyResources(theDivider, "theDivider");
		    theDivider.Name = "theDivider";
		    theDivider.TabStop = false;
		    // 
		    // theBannerLayout
		    // 
		    resources.ApplyResources(theBannerLayout, "theBannerLayout");
		    theBannerLayout.CausesValidation = false;
		    theBannerLayout.Controls.Add(this.mMainLayout, 1, 0);
		    theBannerLayout.Controls.Add(theBanner, 0, 0);
		    theBannerLayout.Name = "theBannerLayout";
		    // 
		    // theBanner
		    // 
		    resources.ApplyResources(theBanner, "theBanner");
		    theBanner.Name = "theBanner";
		    theBanner.TabStop = false;
		    // 
		    // theButtonTableLayoutPanel
		    // 
		    resources.ApplyResources(theButtonTableLayoutPanel, "theButtonTableLayoutPanel");
		    theButtonTableLayoutPanel.Controls.Add(flowLayoutPanel1, 1, 0);
		    theButtonTableLayoutPanel.Controls.Add(this.mHelpPanel, 0, 0);
		    theButtonTableLayoutPanel.Name = "theButtonTableLayoutPanel";
		    // 
		    // mHelpPanel
		    // 
		    resources.ApplyResources(this.mHelpPanel, "mHelpPanel");
		    this.mHelpPanel.Controls.Add(this.mHelpImage);
		    this.mHelpPanel.Controls.Add(this.mHelpLink);
		    this.mHelpPanel.Name = "mHelpPanel";
		    // 
		    // mHelpImage
		    // 
		    resources.ApplyResources(this.mHelpImage, "mHelpImage");
		    this.mHelpImage.Name = "mHelpImage";
		    this.mHelpImage.TabStop = false;
		    // 
		    // mHelpLink
		    // 
		    resources.ApplyResources(this.mHelpLink, "mHelpLink");
		    this.mHelpLink.Name = "mHelpLink";
		    this.mHelpLink.TabStop = true;
		    this.mHelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleHelpLinkClicked);
		    // 
		    // BirdsEyeImageryDownloadDialog_t
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(tableLayoutPanel1);
		    this.MinimizeBox = false;
		    this.Name = "BirdsEyeImageryDownloadDialog_t";
		    flowLayoutPanel1.ResumeLayout(false);
		    flowLayoutPanel1.PerformLayout();
		    tableLayoutPanel1.ResumeLayout(false);
		    tableLayoutPanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
		    theBannerLayout.ResumeLayout(false);
		    theBannerLayout.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(theBanner)).EndInit();
		    theButtonTableLayoutPanel.ResumeLayout(false);
		    theButtonTableLayoutPanel.PerformLayout();
		    this.mHelpPanel.ResumeLayout(false);
		    this.mHelpPanel.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.mHelpImage)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();
	    }

		// ----------------------------------------------------------------------
		//	HandleBackClicked()
		//
		//		Handles back button click.
		// ----------------------------------------------------------------------
		private void HandleBackClicked(object sender, EventArgs e)
		{
			// Going back clears both destination group ids before the page handles the click. A
			// page must be in view here.
			mDownloadDestinationGroupId = null;
	        mTransferDestinationGroupId = null;

			mControlInView.HandleBackClicked(sender, e);
		}

		// ----------------------------------------------------------------------
		//	HandleNextClicked()
		//
		//		Handles next button click.
		// ----------------------------------------------------------------------
		private void HandleNextClicked(object sender, EventArgs e)
		{
			// Next has no logic of its own: the page in view decides what happens.
			mControlInView.HandleNextClicked(sender, e);
		}

		// ----------------------------------------------------------------------
		//	HandleCancelClicked()
		//
		//		Handles cancel button click.
		// ----------------------------------------------------------------------
		private unsafe void HandleCancelClicked(object sender, EventArgs e)
		{
			// The download is cancelled first, then EndSession drops the overlay unless it already
			// went into the database, and then the form closes.
			Module1.OverlayFactoryCancelDownload(mOverlayFactory.op_MemberSelection());

			EndSession();

			Close();
		}

		// ----------------------------------------------------------------------
		//	HandleFinishClicked()
		//
		//		Handles finish button click.
		// ----------------------------------------------------------------------
		private void HandleFinishClicked(object sender, EventArgs e)
		{
			// The page handles Finish first. The device send runs only while the page manager
			// still exists, since the send asks it for the selected device.
			mControlInView.HandleFinishClicked(sender, e);

			if (mPageManager != null)
			{
				TransferOverlayToDevice();
			}


			// After AddToDatabase, EndSession only clears the handles, because the database holds
			// the overlay.
			EndSession();

			Close();
		}

		// ----------------------------------------------------------------------
		//	HandleHelpLinkClicked()
		//
		//		Handles the clicking of the help link.
		// ----------------------------------------------------------------------
		private void HandleHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Reads the URL that ConfigureButtons stored as link data. An empty or missing URL
			// opens nothing.
			var linkUrl = e.Link.LinkData as string;
			if (!string.IsNullOrEmpty(linkUrl))
			{
				Module1.LaunchUrl(linkUrl);
			}
		}

		// ----------------------------------------------------------------------
		//	HandleSelectionAreaChanged()
		//
		//		Handles when the selection area changes.
		// ----------------------------------------------------------------------
		private unsafe void HandleSelectionAreaChanged(geo.Region_t* aNewRegion)
		{
			// Raw native memory is allocated and the region is copied into it. If CopyRegion
			// throws, constructed stays false and the memory is freed in the finally block.
			geo.Region_t* regionMemory = (geo.Region_t*)Module1.@new(36u);
			geo.Region_t* newRegion = null;
			bool constructed = false;
			try
			{
				// If the allocation returns null, no copy is made and newRegion stays null.
				if (regionMemory != null)
				{
					newRegion = Module1.CopyRegion(regionMemory, aNewRegion);
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)regionMemory);
				}
			}

			// mLastRegion takes the new copy, or null when the allocation failed, in place of the
			// region it held before.
			mLastRegion.Reset(newRegion);

			UpdateEstimates();
		}

		// ----------------------------------------------------------------------
		//	VerifyBirdsEyeDevices()
		//
		//		Verifies BirdsEye compatibility.
		// ----------------------------------------------------------------------
		private void VerifyBirdsEyeDevices()
		{
			// The valid-device page needs at least one device that can receive data; otherwise the
			// invalid-device page is shown.
			if (Module1.HasSendableDevice())
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eValidDevicePage);
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eInvalidDevicePage);
			}
		}

		// ----------------------------------------------------------------------
		//	EndSession()
		//
		//		Delete overlay if not stored in the database.
		// ----------------------------------------------------------------------
		private unsafe void EndSession()
		{
			// The local overlay is dropped before the factory session ends.
			DeleteJnxOverlay();

			Module1.OverlayFactoryEndSession(mOverlayFactory.op_MemberSelection());
		}

		// ----------------------------------------------------------------------
		//	StartValidationAndAddToDatabase()
		//
		//		Start validation process.
		// ----------------------------------------------------------------------
		private unsafe void StartValidationAndAddToDatabase()
		{
			// A failed overlay creation shows the validate error. Otherwise the tile count must be
			// WITHIN_LIMITS, or the edit page opens with the limit status.
			if (CreateNewOverlay())
			{
				GeoServiceContracts.TileCountStatus_t tileCountWithinLimits = OverlayTileCountWithinLimits();

				if (tileCountWithinLimits != GeoServiceContracts.TileCountStatus_t.WITHIN_LIMITS)
				{
					ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);

					mEvents.OnDownloadLimitsChanged(tileCountWithinLimits);
				}
				else
				{
					GeoServiceContracts.SubscriptionType_t subType = Module1.OverlayFactorySubscriptionType(mOverlayFactory.op_MemberSelection());
					// ELITE with an ACTIVE status is validated by the factory. ELITE with any
					// other status skips validation and goes straight to ValidationSuccess.
					if (subType == GeoServiceContracts.SubscriptionType_t.ELITE)
					{
						if (Module1.OverlayFactorySubscriptionStatus(mOverlayFactory.op_MemberSelection()) == GeoServiceContracts.SubscriptionStatus_t.ACTIVE)
						{
							DisableButtons();

							// A validation that cannot start is handled at once as invalid with
							// cREQUEST_FAILED, which shows the validate error.
							if (!Module1.OverlayFactoryValidateOverlay(mOverlayFactory.op_MemberSelection(), JnxFileHandle.op_PointerDereference(mJnxFile)))
							{
								HandleValidationComplete(false, GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
							}
						}
						else
						{
							ValidationSuccess();
						}
					}
					else if (subType == GeoServiceContracts.SubscriptionType_t.POINTS_A_LA_CARTE)
					{
						DisableButtons();

						if (!Module1.OverlayFactoryValidateOverlay(mOverlayFactory.op_MemberSelection(), JnxFileHandle.op_PointerDereference(mJnxFile)))
						{
							HandleValidationComplete(false, GeoServiceContracts.ServiceStatus_t.cREQUEST_FAILED);
						}
					}
					else
					{
						ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

						mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eSubscriptionUnknown));
					}
				}
			}
			else
			{
				ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eErrorPage);

				mEvents.OnErrorOccurred(ErrorMessage(ErrorStatus_t.eBirdsEyeValidateError));
			}
		}

		// ----------------------------------------------------------------------
		//	UnselectBirdsEyeImageryTool()
		//
		//		Unselects Birdseye tools.
		// ----------------------------------------------------------------------
		private void UnselectBirdsEyeImageryTool()
		{
			// Each of the two Birds Eye tool types is checked separately, and the manager's
			// selection is read again before the second check.
			if (Module1.GetToolManager().SelectedType == ToolType_t.eBirdsEyeImageryCreate)
			{
				// It will the revert to the last non-birdseye tool
				Module1.GetToolManager().SelectedType = ToolType_t.eBirdsEyeImageryCreate;
			}

			if (Module1.GetToolManager().SelectedType == ToolType_t.eBirdsEyeImageryDraw)
			{
				// It will the revert to the last non-birdseye tool
				Module1.GetToolManager().SelectedType = ToolType_t.eBirdsEyeImageryDraw;
			}
		}

		//-----------------------------------------------------------------------

		//	HandleDeviceRemoved
		//
		//	If the device being downloaded to is removed, it should revert the 
		//		dialog back to the beginning.
		//-----------------------------------------------------------------------
		private void HandleDeviceRemoved(object sender, EventArgs e)
		{
			// Once the download has started, removals are ignored. Before that, the dialog
			// restarts only when the removed device is one the page manager holds.
			var device = sender as DataDevice_t;
			if (!this.mHasDownloadStarted)
			{
				if (mPageManager.ContainsDevice(device))
				{
					RestartDialog();
				}
			}
		}

		//-----------------------------------------------------------------------

		//	HandleDeviceArrived
		//
		//	If a device is added after verification fails, the dialog should
		//	restart verification.
		//-----------------------------------------------------------------------
		private void HandleDeviceArrived(object sender, EventArgs e)
		{
			// A restart happens only when the page in view is not a known page or is the
			// valid-device page. Any other page is left alone.
			var pageNeedingAdjustment = mPageManager.GetPageType(mControlInView);

			if (pageNeedingAdjustment == BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eUndefined ||
				pageNeedingAdjustment == BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eValidDevicePage)
			{
				RestartDialog();
			}
		}

		//-----------------------------------------------------------------------

		//	HandleTileMetaDataUnavailable
		//
		//	Overlay is too large, and switches to the purchase/activation page.
		//-----------------------------------------------------------------------
		private void HandleTileMetaDataUnavailable()
		{
			// The provider's bounds are applied before the edit page is shown, so the page opens
			// on the provider's area.
			NotifyProviderBoundingBox();
			ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
		}

		//-----------------------------------------------------------------------

		//	DisableTools()
		//-----------------------------------------------------------------------
		private void DisableTools()
		{
			// The as casts yield null for a missing tool or a tool of another class, and a null
			// tool is skipped.
			BirdsEyeImageryCreateTool_t createTool =
				Module1.GetToolManager().GetTool(ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;

			BirdsEyeImageryDrawTool_t drawTool =
				Module1.GetToolManager().GetTool(ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;

			if (createTool != null)
			{
				createTool.Disable();
			}

			if (drawTool != null)
			{
				// The draw tool is switched off through its field, while the create tool uses its
				// Disable method.
				drawTool.mEnabled = false;
			}
		}

		//-----------------------------------------------------------------------

		//	ClearTools()
		//-----------------------------------------------------------------------
		private void ClearTools()
		{
			// Aborts any drawing in progress on both Birds Eye tools, skipping either one the
			// manager does not return as the expected class.
			BirdsEyeImageryCreateTool_t createTool =
				Module1.GetToolManager().GetTool(ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;

			BirdsEyeImageryDrawTool_t drawTool =
				Module1.GetToolManager().GetTool(ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;

			if (createTool != null)
			{
				createTool.AbortDrawing();
			}

			if (drawTool != null)
			{
				drawTool.AbortDrawing();
			}
		}

		//-----------------------------------------------------------------------

		//	DeleteJnxOverlay()
		//-----------------------------------------------------------------------
        private unsafe void DeleteJnxOverlay()
        {            
			// The file is released first. The overlay data is destroyed natively only if it never
			// went to the database.
			mJnxFile.Reset(null);

            if (mOverlayData.Get() != null && !mJnxAddedToGfiDb)
			{
				Module1.DestroyOverlayData(mOverlayData.op_MemberSelection());
			}
			
			// All remaining handles are then cleared, so a later CreateNewOverlay starts from
			// empty holders.
			mOverlayDatabase.Reset(null);
			mOverlayDataId.Reset(null);
			mOverlayData.Reset(null);
		}

		//-----------------------------------------------------------------------

		//	AddOverlayToDownloadedFolder
		//-----------------------------------------------------------------------
        private unsafe void AddOverlayToDownloadedFolder()
        {
			// Sends the overlay's database into the downloading-overlays folder. It needs
			// AddToDatabase to have filled mOverlayDatabase.
			DisplayGroup_t downloadingOverlaysFolder = Module1.GetDownloadingOverlaysFolder();
			Module1.GetUserDataEditor().SendDataToGroup(Module1.GetDataLibrary().AllData,
				DatabaseHandle.op_PointerDereference(mOverlayDatabase), downloadingOverlaysFolder);		
		}

		protected override void Dispose(bool disposing)
		{
			// On the finalizer path only the base class is disposed, and the managed handles are
			// not touched.
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}

			// The nested finally blocks make base disposal run even if ReleaseResources throws,
			// and the native handles get released even if base disposal throws.
			try
			{
				ReleaseResources();
			}
			finally
			{
				try
				{
					base.Dispose(true);
				}
				finally
				{
					// The handles are released from the least central to the most central, with
					// the factory client before the factory itself.
					DisposeInOrder(new IDisposable[]
					{
						(IDisposable)mSubscriptionInfos,
						(IDisposable)mJnxFile,
						(IDisposable)mLastRegion,
						(IDisposable)mOverlayDatabase,
						(IDisposable)mOverlayDataId,
						(IDisposable)mOverlayData,
						(IDisposable)mFactoryClient,
						(IDisposable)mOverlayFactory
					}, 0);
				}
			}
		}

		private static void DisposeInOrder(IDisposable[] aResources, int aIndex)
		{
			// Each Dispose runs in a try block, and the next index is handled in the finally
			// block, so one failing resource does not stop the rest. With 8 resources the
			// recursion goes 9 calls deep, and index 8 returns.
			if (aIndex >= aResources.Length)
			{
				return;
			}

			try
			{
				aResources[aIndex].Dispose();
			}
			finally
			{
				// If several resources throw, the exception from the latest one replaces the
				// earlier ones, because a throw inside a finally block takes over any exception
				// already in flight.
				DisposeInOrder(aResources, aIndex + 1);
			}
		}

		/// <summary>
		/// Error kinds are given to ErrorMessage. eDefaultError is the first value, 0.
		/// </summary>
		private enum ErrorStatus_t
		{
			eDefaultError,
			eServerTimeout,
			eBirdsEyeValidateError,
			eSubscriptionUnknown,
			eProviderStatusError,
			eTileMetaDataError,
			eCreditConsumeError
		}

		// ----------------------------------------------------------------------
		// Member Data:
		// ----------------------------------------------------------------------
		private System.ComponentModel.Container components;
		/// <summary>
		/// The native factory behind every query and request here. It is disposed last.
		/// </summary>
		private readonly OverlayFactoryHandle mOverlayFactory;
		private readonly OverlayFactoryClientHandle mFactoryClient;
		private BirdsEyeImageryDialogEvents_t mEvents;
		/// <summary>
		/// Overlay, id, database and file hold one overlay attempt: CreateNewOverlay and
		/// AddToDatabase fill them, and DeleteJnxOverlay empties them.
		/// </summary>
		private readonly JnxOverlayDataHandle mOverlayData;
		private readonly JnxOverlayDataIdHandle mOverlayDataId;
		private readonly DatabaseHandle mOverlayDatabase;
		/// <summary>
		/// Holds the dialog's own copy of the latest selection region made by
		/// HandleSelectionAreaChanged.
		/// </summary>
		private readonly RegionHandle mLastRegion;
		private readonly JnxFileHandle mJnxFile;
		/// <summary>
		/// The name given to the overlay when CreateNewOverlay runs. It starts empty until
		/// SetDefaultName.
		/// </summary>
		private string mDefaultName;
		private BirdsEyeImageryDownloadDialogPageManager_t mPageManager;
		private TableLayoutPanel mMainLayout;
		private Button mBackButton;
		private Button mNextButton;
		private Button mFinishButton;
		private Button mCancelButton;
		private FlowLayoutPanel mHelpPanel;
		private PictureBox mHelpImage;
		private LinkLabel mHelpLink;
		/// <summary>
		/// Cleared by RestartDialog and by the Back button.
		/// </summary>
		private Guid? mDownloadDestinationGroupId;
		/// <summary>
		/// Set by AddToDatabase. It makes HandleDeviceRemoved ignore device removals.
		/// </summary>
		private bool mHasDownloadStarted;
		private string mUsername;
		private string mPassword;
		/// <summary>
		/// The name passed to the factory by ActivateSubscription, set by
		/// ActivationUsernameSubmitted.
		/// </summary>
		private string mProductActivationUsername;
		/// <summary>
		/// A single-use flag, set by ActivateSubscription and cleared by the next subscription
		/// status reply.
		/// </summary>
		private bool mSuccessfulActivation;
		/// <summary>
		/// The page ConfigureButtons and the button handlers work on. It is null before the first
		/// page and after the form closes.
		/// </summary>
		private WizardPage_t mControlInView;
		/// <summary>
		/// Once true, DeleteJnxOverlay leaves the overlay data to the database.
		/// </summary>
		private bool mJnxAddedToGfiDb;
        private Guid? mTransferDestinationGroupId;

		/// <summary>
		/// Backs the SubscriptionInfoList property. It is disposed first among the native handles.
		/// </summary>
		private readonly SubscriptionInfoHandle mSubscriptionInfos;
	}
}
