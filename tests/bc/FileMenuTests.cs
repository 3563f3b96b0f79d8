extern alias bcapp;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The File menu's jobs and the start switches in the main window as the program starts it
	/// (run under Xvfb); a timer answers the dialogs that a job opens.
	/// </summary>
	[Collection("AppLifeCycle")]
	public class FileMenuTests {
		public FileMenuTests() {
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		private static object Field(object aObject, string aName) {
			return aObject.GetType().GetField(aName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aObject);
		}

		private static void Call(MainForm_t aForm, string aHandler, params object[] aArgs) {
			typeof(MainForm_t).GetMethod(aHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aForm, aArgs);
		}

		/// <summary>Runs aJob while a timer hands each dialog it opens to aAnswer until that returns true.</summary>
		private static void WithDialogs(Action aJob, Func<Form, bool> aAnswer) {
			var vDone = Application.OpenForms.Cast<Form>().ToList();
			using (var vTimer = new System.Windows.Forms.Timer { Interval = 100 }) {
				vTimer.Tick += delegate {
					foreach (Form vForm in Application.OpenForms.Cast<Form>().Where(aForm => aForm.Visible && !vDone.Contains(aForm)).ToList()) {
						if (aAnswer(vForm)) {
							vDone.Add(vForm);
						}
					}
				};
				vTimer.Start();
				aJob();
			}
		}

		/// <summary>Mono's file dialog: the file name goes in its second combo box, then Save or Open.</summary>
		private static bool AnswerFileDialog(Form aForm, string aFile) {
			ComboBox vName = aForm.Controls.OfType<ComboBox>().Where(aBox => !(aBox.GetType().Name == "DirComboBox")).Last();
			vName.Text = aFile;
			aForm.Controls.OfType<Button>().Single(aButton => aButton.Text == "Save" || aButton.Text == "Open").PerformClick();
			return true;
		}

		/// <summary>The backup or restore dialog is closed with OK once its work has ended.</summary>
		private static bool AnswerBackupRestore(Form aForm) {
			Button vOk = (Button)aForm.Controls.Find("mOKButton", true).Single();
			if (vOk.Enabled) {
				vOk.PerformClick();
			}
			return vOk.Enabled;
		}

		[Fact]
		public void StartSwitchesLeaveNoThreeDViewAndHandTheMapFilesToTheDeviceManager() {
			LibraryListsTests.WithMainWindow(new[] { "/Disable3D", "/MapFile", "maps.img", "/BaseMap", "base.img" }, aMainForm => {
				Assert.True(bcapp::Module1.GetUserSettings().Disable3dView);
				Assert.False(((ToolStripMenuItem)Field(aMainForm, "m3DMapViewMenuItem")).Enabled);
				Assert.False(((ToolStripMenuItem)Field(aMainForm, "mBothMapViewMenuItem")).Enabled);
				Call(aMainForm, "HandleBothMapViewMenuItemClick", null, EventArgs.Empty);
				Assert.True(((ToolStripMenuItem)Field(aMainForm, "m2DMapViewMenuItem")).Checked);
				Assert.Equal(new[] { "maps.img" }, (IList<string>)Field(bcapp::Module1.GetDeviceManager(), "mMapsFromFile"));
				Assert.Equal(new[] { "base.img" }, (IList<string>)Field(bcapp::Module1.GetDeviceManager(), "mBaseMapsFromFile"));
			});
		}

		[Fact]
		public void PrintWithNoPrinterEndsInTheProgramsMessage() {
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				var vTexts = new List<string>();
				WithDialogs(() => Call(aMainForm, "HandlePrintClicked", null, EventArgs.Empty), aForm => {
					vTexts.Add(aForm.Text);
					aForm.Close();
					return true;
				});
				Assert.Equal(new[] { "Print" }, vTexts);
			});
		}

		[Fact]
		public void BackupWritesTheDataFolderToTheZipNamedInTheSaveDialog() {
			string vZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			File.WriteAllText(Path.Combine(bcapp::Module1.GetAppDataPath(), "kept.txt"), "kept");
			LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
				WithDialogs(() => Call(aMainForm, "HandleBackupClicked", null, EventArgs.Empty), aForm => aForm is BackupRestoreDialog_t ? AnswerBackupRestore(aForm) : AnswerFileDialog(aForm, vZip));
			});
			string vOut = vZip + ".out";
			ZipFile.ExtractToDirectory(vZip, vOut);
			Assert.Equal("kept", File.ReadAllText(Path.Combine(vOut, "Data", "kept.txt")));
			Directory.Delete(vOut, true);
			File.Delete(vZip);
		}

		[Fact]
		public void RestoreBringsTheDataBackAndRestartsOnceItsDialogHasClosed() {
			string vData = bcapp::Module1.GetAppDataPath();
			string vZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
			string vStage = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(vStage, "Data"));
			File.WriteAllText(Path.Combine(vStage, "Data", "restored.txt"), "restored");
			ZipFile.CreateFromDirectory(vStage, vZip);
			Application_t vApplication = bcapp::Module1.GetApplication();
			FieldInfo vRestart = typeof(Application_t).GetField("mRestartNeeded", BindingFlags.Instance | BindingFlags.NonPublic);
			try {
				LibraryListsTests.WithMainWindow(new string[0], aMainForm => {
					bool vOpenWhenRestarting = false;
					WithDialogs(() => Call(aMainForm, "HandleRestoreClicked", null, EventArgs.Empty), aForm => {
						if (!(aForm is BackupRestoreDialog_t)) {
							return AnswerFileDialog(aForm, vZip);
						}
						vOpenWhenRestarting |= vApplication.RestartPending;
						return AnswerBackupRestore(aForm);
					});
					Assert.False(vOpenWhenRestarting);
					Assert.True(vApplication.RestartPending);
					Application.DoEvents();
					Assert.True(aMainForm.IsDisposed);
				});
				Assert.Equal("restored", File.ReadAllText(Path.Combine(vData, "restored.txt")));
			}
			finally {
				vRestart.SetValue(vApplication, false);
				Directory.Delete(vStage, true);
				File.Delete(vZip);
			}
		}
	}
}
