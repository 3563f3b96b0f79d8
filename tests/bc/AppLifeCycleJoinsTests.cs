extern alias bcapp;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppLifeCycle;
using bcapp::bc;
using Dorleren;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The program's joins with AppLifeCycle, as Main and the main window make them: the map error
	/// report, the update check at start, the fatal error path and analytics.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class AppLifeCycleJoinsTests {
		public AppLifeCycleJoinsTests() {
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			ErrorReportServer_t.OutboxFolder = Path.Combine(Path.GetTempPath(), "AppLifeCycleJoinsTests", Guid.NewGuid().ToString("N"));
			UpdateServer_t.Reachable = true;
			Updates.Model().UpdateStatus = UpdateModel_t.Status_t.eUnknown;
			string vDownloads = Path.Combine(Path.GetDirectoryName(Errors.LogFilePath()), "Updates");
			if (Directory.Exists(vDownloads)) {
				Directory.Delete(vDownloads, true);
			}
		}

		private static void WaitFor(Func<bool> aDone) {
			for (int i = 0; i < 200 && !aDone(); i++) {
				Application.DoEvents();
				Thread.Sleep(50);
			}
			Assert.True(aDone());
		}

		private static ToolStripMenuItem HelpItem(MainForm_t aMainForm, string aName) {
			var vHelp = (ToolStripMenuItem)aMainForm.MainMenuStrip.Items.Cast<ToolStripItem>().Last();
			return vHelp.DropDownItems.OfType<ToolStripMenuItem>().Single(aItem => aItem.Name == aName);
		}

		/// <summary>
		/// Closes the program's windows that are left (Mono does not close owned windows with their owner).
		/// </summary>
		private static void CloseAll() {
			foreach (Form vLeft in Application.OpenForms.Cast<Form>().Where(aForm => aForm.GetType().Assembly == typeof(MainForm_t).Assembly).ToArray()) {
				vLeft.Dispose();
			}
		}

		[Fact]
		public unsafe void SendMapErrorReportHandsTheMapCentreToTheReportAndTheTaskDialogFailureIsNotFatal() {
			long vCenter = (12345L << 32) | 67890L;
			int vFatalBefore = File.Exists(Errors.LogFilePath()) ? File.ReadAllText(Errors.LogFilePath()).Split(new[] { "] Error " }, StringSplitOptions.None).Length : 1;
			MainForm_t vMainForm = new MainForm_t(new CommandLineInfo_t(new string[0]));
			try {
				vMainForm.Show();
				bcapp::Module1.PanToPosition(new PositionTag_t((bcapp::geo.Position_t*)&vCenter));
				HelpItem(vMainForm, "mSendMapErrorReportMenuItem").PerformClick();
				Assert.Equal(vCenter, bcapp::EngineStandIn_t.Answer<long>("MapErrorReport", null));
				string vLog = File.ReadAllText(Errors.LogFilePath());
				Assert.Equal(vFatalBefore, vLog.Split(new[] { "] Error " }, StringSplitOptions.None).Length);
				Assert.Contains("The task dialog is not available.", vLog.Substring(vLog.LastIndexOf("] Non-fatal error ")));
			}
			finally {
				vMainForm.Dispose();
				CloseAll();
			}
		}

		/// <summary>
		/// The check starts with the window: the item shows once the release is downloaded, and
		/// installing it runs the installer and closes the window.
		/// </summary>
		[Fact]
		public void TheUpdateCheckRunsAtStartAndInstallUpdateRunsTheDownloadedInstaller() {
			string vFolder = Path.Combine(Path.GetTempPath(), "AppLifeCycleJoinsTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(vFolder);
			string vInstaller = Path.Combine(vFolder, "setup.sh");
			string vInstalled = Path.Combine(vFolder, "installed");
			File.WriteAllText(vInstaller, "#!/bin/sh\ntouch " + vInstalled + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + vInstaller).WaitForExit();
			var vRelease = new UpdateServer_t.Release_t("3.0.0", "the fixes", vInstaller, true, 9);
			UpdateServer_t.Publish("000-00000-00", vRelease);
			MainForm_t vMainForm = new MainForm_t(new CommandLineInfo_t(new string[0]));
			try {
				vMainForm.Show();
				ToolStripMenuItem vInstall = HelpItem(vMainForm, "mInstallUpdateMenuItem");
				Assert.False(vInstall.Available);
				WaitFor(() => Updates.Model().UpdateStatus == UpdateModel_t.Status_t.eReadyToInstall);
				Assert.True(vInstall.Available);

				string vText = null;
				using (var vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
					vTimer.Tick += delegate {
						SoftwareUpdateDialog_t vDialog = Application.OpenForms.OfType<SoftwareUpdateDialog_t>().FirstOrDefault();
						if (vDialog != null && vDialog.Visible) {
							vText = vDialog.Controls.Find("mLabel", true)[0].Text;
							((Button)vDialog.Controls.Find("mOkButton", true)[0]).PerformClick();
						}
					};
					vTimer.Start();
					vInstall.PerformClick();
				}
				Assert.Contains("Version 3.0.0", vText);
				WaitFor(() => File.Exists(vInstalled) && vMainForm.IsDisposed);
			}
			finally {
				UpdateServer_t.Withdraw(vRelease);
				vMainForm.Dispose();
				CloseAll();
			}
		}

		/// <summary>
		/// A window's handler lets an exception out of its message loop (here a closing handler, on
		/// a thread of its own): it is logged as fatal, the fatal error dialog sends the report, and
		/// the loop ends.
		/// </summary>
		[Fact]
		public void AnExceptionLetOutOfAWindowsHandlerIsLoggedAndReportedAndEndsTheLoop() {
			Updates.Model().UpdateStatus = UpdateModel_t.Status_t.eUpToDate;
			bcapp::Module1.InitializeCrashHandling();
			bool vDialogSeen = false;
			var vThread = new Thread(() => {
				var vForm = new Form();
				vForm.FormClosing += delegate { throw new InvalidOperationException("closing failed"); };
				vForm.Shown += delegate { vForm.Close(); };
				var vTimer = new System.Windows.Forms.Timer { Interval = 100 };
				vTimer.Tick += delegate {
					global::AppLifeCycle.FatalErrorDialog_t vDialog = Application.OpenForms.OfType<global::AppLifeCycle.FatalErrorDialog_t>().FirstOrDefault();
					if (vDialog != null && vDialog.Visible) {
						vDialogSeen = true;
						vDialog.UserEmail = "user@example.org";
						((Button)vDialog.Controls.Find("mSendButton", true)[0]).PerformClick();
					}
				};
				vTimer.Start();
				Application.Run(vForm);
				vTimer.Dispose();
			});
			vThread.SetApartmentState(ApartmentState.STA);
			// A loop that does not end must not keep the test host alive.
			vThread.IsBackground = true;
			if (Directory.Exists(ErrorReportServer_t.OutboxFolder)) {
				Directory.Delete(ErrorReportServer_t.OutboxFolder, true);
			}
			try {
				vThread.Start();
				Assert.True(vThread.Join(60000));
			}
			finally {
				Application.ThreadException -= bcapp::Module1.HandleThreadException;
			}

			Assert.True(vDialogSeen);
			string vLog = File.ReadAllText(Errors.LogFilePath());
			string vEntry = vLog.Substring(vLog.LastIndexOf("] Error " + Errors.LastErrorIdentifier()));
			Assert.Contains("closing failed", vEntry);
			string vReport = File.ReadAllText(Directory.GetFiles(ErrorReportServer_t.OutboxFolder).Single());
			Assert.StartsWith("From: user@example.org", vReport);
			Assert.Contains("Application fault: " + Errors.LastErrorIdentifier(), vReport);
		}

		/// <summary>
		/// Main starts analytics with the error handling and stops it when the main window closes.
		/// </summary>
		[Fact]
		public void AnalyticsRunsFromTheProgramsStartToItsExit() {
			bool vRunningWithWindow = false;
			using (var vTimer = new System.Windows.Forms.Timer { Interval = 200 }) {
				vTimer.Tick += delegate {
					MainForm_t vMainForm = Application.OpenForms.OfType<MainForm_t>().FirstOrDefault();
					if (vMainForm != null && vMainForm.Visible) {
						vRunningWithWindow = AnalyticsManager_t.Instance.IsRunning;
						vMainForm.Close();
					}
				};
				vTimer.Start();
				try {
					MethodInfo vMain = typeof(MainForm_t).Assembly.EntryPoint;
					Assert.Equal(0, vMain.Invoke(null, new object[] { new string[0] }));
				}
				finally {
					Application.ThreadException -= bcapp::Module1.HandleThreadException;
					CloseAll();
				}
			}
			Assert.True(vRunningWithWindow);
			Assert.False(AnalyticsManager_t.Instance.IsRunning);
		}
	}
}
