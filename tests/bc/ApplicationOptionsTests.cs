extern alias bcapp;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The user's options: a change is saved for the next start and /ResetOptions brings the
	/// defaults back. (AppOptionsFile_t's check of a broken file can't run under Mono: its
	/// OpenExeConfiguration neither refuses a broken user.config nor names the file the options use.)
	/// </summary>
	[Collection("AppLifeCycle")]
	public class ApplicationOptionsTests {
		[Fact]
		public void ASavedOptionIsReadBackAndResetOptionsBringsTheDefaultBack() {
			ApplicationOptions_t vOptions = bcapp::Module1.GetUserSettings().ApplicationOptions;
			vOptions.ShowDeleteFolderConfirmation = false;
			vOptions.Save();
			Assert.False(new ApplicationOptions_t().ShowDeleteFolderConfirmation);

			using (MainForm_t vMainForm = new MainForm_t(new CommandLineInfo_t(new[] { "/ResetOptions" }))) {
				Assert.True(new ApplicationOptions_t().ShowDeleteFolderConfirmation);
			}
			foreach (Form vLeft in Application.OpenForms.Cast<Form>().Where(aForm => aForm.GetType().Assembly == typeof(MainForm_t).Assembly).ToArray()) {
				vLeft.Dispose();
			}
		}

	}
}
