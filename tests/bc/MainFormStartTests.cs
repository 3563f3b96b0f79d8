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
			ToolStripItem[] vFileItems = ((ToolStripMenuItem)vMenus[0]).DropDownItems.Cast<ToolStripItem>().ToArray();
			Assert.Equal(new[] { "&New", "&Import", "&Export", "&Backup", "&Restore", "Restore &Previous Version", "Prin&t", "E&xit" }, vFileItems.OfType<ToolStripMenuItem>().Select(aItem => aItem.Text));
			ToolStripItem vExit = vFileItems.Single(aItem => aItem.Text == "E&xit");

			// The shown tool strips stand side by side in the first row, within the window's width.
			ToolStripPanel vTop = ((ToolStripContainer)vMainForm.Controls.Find("mToolStripContainer", true).Single()).TopToolStripPanel;
			Control[] vStrips = vTop.Controls.Cast<Control>().Where(aStrip => aStrip.Visible).OrderBy(aStrip => aStrip.Left).ToArray();
			Assert.Equal(7, vStrips.Length);
			Assert.All(vStrips.Skip(1).Select((aStrip, aIndex) => aStrip.Left - vStrips[aIndex].Right), aGap => Assert.True(aGap >= 0));
			Assert.All(vStrips, aStrip => Assert.True(aStrip.Top == 0 && aStrip.Right <= vMainForm.ClientSize.Width));

			// View > Full Screen hides the menus; its shortcut key brings them back.
			bcapp::Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog = false;
			ToolStripMenuItem vFullScreen = (ToolStripMenuItem)((ToolStripMenuItem)vMenus[4]).DropDownItems.Cast<ToolStripItem>().Single(aItem => aItem.Name == "mFullScreenMenuItem");
			Assert.Equal(Keys.F11, vFullScreen.ShortcutKeys);
			vFullScreen.PerformClick();
			Assert.False(vMainForm.MainMenuStrip.Visible);
			Message vKey = Message.Create(vMainForm.Handle, 0x100, (System.IntPtr)(int)Keys.F11, System.IntPtr.Zero);
			typeof(Form).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vMainForm, new object[] { vKey, vFullScreen.ShortcutKeys });
			Assert.True(vMainForm.MainMenuStrip.Visible, "F11 brings the menus back");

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
