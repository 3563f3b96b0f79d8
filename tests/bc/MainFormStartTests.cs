extern alias bcapp;
using System.Linq;
using System.Windows.Forms;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	/// <summary>
	/// The main window's start, as Main makes it (run under Xvfb): it opens with its menus, and
	/// File > Exit closes it.
	/// </summary>
	// Runs apart from the AppLifeCycle dialogs' tests, which answer every open window.
	[Collection("AppLifeCycle")]
	public class MainFormStartTests {
		[Fact]
		public void MainWindowOpensWithItsMenusAndFileExitClosesIt() {
			MainForm_t vMainForm = new MainForm_t(new CommandLineInfo_t(new string[0]));
			vMainForm.Show();
			Application.DoEvents();

			ToolStripItem[] vMenus = vMainForm.MainMenuStrip.Items.Cast<ToolStripItem>().ToArray();
			Assert.Equal(new[] { "&File", "&Edit", "&Device", "F&ind", "&View", "&Tools", "&Maps", "Trip &Planner", "&Adventures", "&BirdsEye", "&Help" }, vMenus.Select(aItem => aItem.Text));
			ToolStripItem vExit = ((ToolStripMenuItem)vMenus[0]).DropDownItems.Cast<ToolStripItem>().Single(aItem => aItem.Text == "E&xit");

			vExit.PerformClick();
			Application.DoEvents();

			bool vClosed = vMainForm.IsDisposed;
			// Windows closes the owned windows (the mini map) with their owner; Mono only lets them go.
			foreach (Form vLeft in Application.OpenForms.Cast<Form>().Where(aForm => aForm.GetType().Assembly == typeof(MainForm_t).Assembly).ToArray()) {
				vLeft.Dispose();
			}
			Assert.True(vClosed);
		}
	}
}
