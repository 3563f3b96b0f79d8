/*
 * Exercises the error logging, error reporting and update-check services through their shared
 * static state. The constructor resets that state before each test. Each test then drives the
 * services and answers their modal dialogs with a UI timer. The log file and the outbox folder
 * serve as the observable results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppLifeCycle;
using Dorleren;
using Xunit;

namespace Tests.AppLifeCycle {
	/// <summary>
	/// The error manager, the update manager and their model are singletons: these tests run one
	/// at a time, on a thread with the Windows Forms context that the program's UI thread has.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class AppLifeCycleTests {
		/// <summary>
		/// Returns fixed text, so the test can find the provider's contribution inside one log
		/// entry.
		/// </summary>
		private class TextProvider_t : ErrorTextProviderIntf_t {
			public string GetErrorText() { return "provider text"; }
		}

		/// <summary>
		/// xUnit builds a new instance for each test, so this reset runs before every test. The
		/// GUID outbox gives each test an empty folder of its own, which lets later asserts use
		/// Single or expect no folder at all.
		/// </summary>
		public AppLifeCycleTests() {
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			ErrorReportServer_t.OutboxFolder = Path.Combine(Path.GetTempPath(), "AppLifeCycleTests", Guid.NewGuid().ToString("N"));
			UpdateServer_t.Reachable = true;
			Updates.Model().UpdateStatus = UpdateModel_t.Status_t.eUnknown;
			// Removes downloads left by an earlier test from the Updates folder beside the log
			// file.
			string vDownloads = Path.Combine(Path.GetDirectoryName(Errors.LogFilePath()), "Updates");
			if (Directory.Exists(vDownloads)) {
				Directory.Delete(vDownloads, true);
			}
		}

		private static string LogText() {
			return File.ReadAllText(Errors.LogFilePath());
		}

		/// <summary>
		/// Runs aJob while a timer answers each dialog it opens; returns the dialogs seen.
		/// </summary>
		private static List<Form> WithDialogs(Action aJob, Action<Form> aAnswer) {
			// The WinForms timer ticks on this thread only while aJob pumps messages, for example
			// inside a modal dialog's loop. Forms already in vSeen are skipped, so each dialog is
			// answered once. The progress window is never answered.
			var vSeen = new List<Form>();
			using (var vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					foreach (Form vForm in Application.OpenForms.Cast<Form>().ToList()) {
						if (vForm.Visible && !vSeen.Contains(vForm) && !(vForm is SoftwareUpdateProgress_t)) {
							vSeen.Add(vForm);
							aAnswer(vForm);
						}
					}
				};
				vTimer.Start();
				aJob();
			}
			return vSeen;
		}

		private static void Click(Form aForm, string aButton) {
			((Button)aForm.Controls.Find(aButton, true)[0]).PerformClick();
		}

		/// <summary>
		/// Polls up to 200 times with 50 ms sleeps, about ten seconds. DoEvents lets posted work
		/// and status changes run; the final assert fails the test on timeout.
		/// </summary>
		private static void WaitFor(Func<bool> aDone) {
			for (int i = 0; i < 200 && !aDone(); i++) {
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(aDone());
		}

		[Fact]
		public void ErrorsAndNonFatalErrorsAreWrittenToTheLogUnderTheirIdentifier() {
			Errors.AddErrorTextProvider(new TextProvider_t());
			Errors.ReportAdditionalData("additional data");
			Errors.LogError(new InvalidOperationException("fatal failure"));
			string vFatalId = Errors.LastErrorIdentifier();
			Errors.LogNonFatalError(new IOException("disk gone"), "while saving");
			string vNonFatalId = Errors.LastErrorIdentifier();

			string vLog = LogText();
			Assert.NotEqual(vFatalId, vNonFatalId);
			// LastIndexOf picks the newest entries in a log shared with earlier tests. The fatal
			// entry is the text from its header up to the non-fatal header.
			int vFatal = vLog.LastIndexOf("] Error " + vFatalId);
			int vNonFatal = vLog.LastIndexOf("] Non-fatal error " + vNonFatalId);
			Assert.True(vFatal >= 0 && vNonFatal > vFatal);
			string vFatalEntry = vLog.Substring(vFatal, vNonFatal - vFatal);
			Assert.Contains("fatal failure", vFatalEntry);
			Assert.Contains("provider text", vFatalEntry);
			Assert.Contains("additional data", vFatalEntry);
			Assert.Contains("while saving", vLog.Substring(vNonFatal));
			Assert.Contains("disk gone", vLog.Substring(vNonFatal));
		}

		[Fact]
		public void AFileAddedToTheLogGoesIntoTheReport() {
			string vFile = Path.GetTempFileName();
			File.WriteAllText(vFile, "device trace line");
			Errors.AddFileToLog("Device trace", "trace.txt", vFile);
			Errors.ReportLogWithoutDisplay();

			Assert.Contains("Added file Device trace: trace.txt", LogText());
			// The outbox is fresh for this test, so exactly one report file is expected.
			string vReport = File.ReadAllText(Directory.GetFiles(ErrorReportServer_t.OutboxFolder).Single());
			Assert.Contains("--- Device trace: trace.txt", vReport);
			Assert.Contains("device trace line", vReport);
		}

		/// <summary>
		/// Before the shutdown, a failed or an up-to-date update check leaves only the log to email;
		/// after it, the fatal error dialog sends the report.
		/// </summary>
		[Fact]
		public void AFatalErrorIsOfferedToEmailOrShownInTheDialogAfterTheUpdateCheck() {
			// Before the shutdown (a test before may have shut the services down: the program's exit, a fatal error's report).
			typeof(Errors).Assembly.GetType("Module1").GetField("mSystemShutdownWasSuccessful", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
			// First the update server is unreachable, which gives eCheckFailed; then it is
			// reachable with nothing published, which gives eUpToDate. In both cases the dialog
			// offers "Copy log", and declining writes nothing to the outbox.
			foreach (bool vReachable in new[] { false, true }) {
				Errors.LogError(new InvalidOperationException("crash before the shutdown"));
				UpdateServer_t.Reachable = vReachable;
				Updates.Model().UpdateStatus = UpdateModel_t.Status_t.eUnknown;
				string vSendText = null;
				using (var vController = new ErrorSubmissionController_t()) {
					WithDialogs(vController.SubmitError, vForm => {
						vSendText = vForm.Controls.Find("mSendButton", true)[0].Text;
						Click(vForm, "mNotSendButton");
					});
				}
				Assert.Equal(vReachable ? UpdateModel_t.Status_t.eUpToDate : UpdateModel_t.Status_t.eCheckFailed, Updates.Model().UpdateStatus);
				Assert.Equal("Copy log", vSendText);
				Assert.False(Directory.Exists(ErrorReportServer_t.OutboxFolder));
			}

			UpdateServer_t.Reachable = true;
			Updates.Model().UpdateStatus = UpdateModel_t.Status_t.eUnknown;
			var vProgressOpen = new List<bool>();
			// Records, at each status change other than eChecking, whether the progress window is
			// open. The first entry must be true, so the check's result arrives while progress is
			// shown.
			Updates.Model().PropertyChanged += (s, e) => {
				if (e.PropertyName == UpdateModel_t.UpdateStatusPropertyName && Updates.Model().UpdateStatus != UpdateModel_t.Status_t.eChecking) {
					vProgressOpen.Add(Application.OpenForms.OfType<SoftwareUpdateProgress_t>().Any());
				}
			};
			Errors.LogError(new InvalidOperationException("crash for the dialog"));
			string vId = Errors.LastErrorIdentifier();
			bool vReported = false;
			// The one dialog seen must be the fatal error dialog. Its e-mail address becomes the
			// report's From line.
			List<Form> vDialogs = WithDialogs(() => vReported = Errors.DisplayErrorAndReportLog(), vForm => {
				var vDialog = (FatalErrorDialog_t)vForm;
				vDialog.UserEmail = "user@example.org";
				Assert.Contains("crash for the dialog", vDialog.ProblemText);
				Click(vDialog, "mSendButton");
			});

			Assert.True(vReported);
			Assert.Equal(UpdateModel_t.Status_t.eUpToDate, Updates.Model().UpdateStatus);
			Assert.True(vProgressOpen.First());
			Assert.IsType<FatalErrorDialog_t>(vDialogs.Single());
			string vReport = File.ReadAllText(Directory.GetFiles(ErrorReportServer_t.OutboxFolder).Single());
			Assert.StartsWith("From: user@example.org", vReport);
			Assert.Contains("Application fault: " + vId, vReport);
		}

		[Fact]
		public void TheUpdateCheckDownloadsANewerReleaseAndTheModelFollows() {
			string vInstaller = Path.Combine(Path.GetTempPath(), "AppLifeCycleTests", "setup-" + Guid.NewGuid().ToString("N") + ".exe");
			Directory.CreateDirectory(Path.GetDirectoryName(vInstaller));
			File.WriteAllText(vInstaller, "installer");
			// Both releases point at the same dummy installer file. Only the newer version, 2.1.0,
			// is expected to reach the model.
			var vOlder = new UpdateServer_t.Release_t("0.9.0", "older", vInstaller, true, 9);
			var vNewer = new UpdateServer_t.Release_t("2.1.0", "the fixes", vInstaller, false, 9);
			UpdateServer_t.Publish("000-00000-00", vOlder);
			UpdateServer_t.Publish("000-00000-00", vNewer);
			var vStatuses = new List<UpdateModel_t.Status_t>();
			UpdateModel_t vModel = Updates.Model();
			vModel.PropertyChanged += (s, e) => { if (e.PropertyName == UpdateModel_t.UpdateStatusPropertyName) vStatuses.Add(vModel.UpdateStatus); };

			vModel.StartCheckingForUpdate();
			WaitFor(() => vModel.UpdateStatus == UpdateModel_t.Status_t.eReadyToInstall);
			// Withdrawing the releases leaves later checks with nothing published, as the
			// reachable case above relies on for eUpToDate.
			UpdateServer_t.Withdraw(vOlder);
			UpdateServer_t.Withdraw(vNewer);

			// eUnknown, set by the constructor, is not recorded, because only changes after the
			// handler was attached are captured.
			Assert.Equal(new[] { UpdateModel_t.Status_t.eChecking, UpdateModel_t.Status_t.eDownloading, UpdateModel_t.Status_t.eReadyToInstall }, vStatuses.ToArray());
			Assert.Equal("2.1.0", vModel.VersionNumber);
			Assert.Equal("the fixes", vModel.ReleaseNotes);
			Assert.True(vModel.HasStartedDownload && vModel.ShowInstallButton);
			Assert.True(Updates.ShouldForceUpdate());
			Assert.True(Updates.UpdateIsDownloaded());
		}
	}
}
