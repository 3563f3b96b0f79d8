/*
 * A fixed dialog with no control box that shows a status line, a progress bar and a single button.
 * Until SetComplete or SetError is called, both the button and any close report Cancel. After that
 * they report OK. SetError also turns the bar red.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class ProgressDialog_t : Form
	{
		private bool mIsComplete;

		private Label mLabelLine;

		private NativeInterop.ErrorProgressBar_t mProgressBar;

		private Button mAbortButton;

		private IContainer components;

		public ProgressDialog_t()
		{
			mIsComplete = false;
			// If setup throws, the finally block disposes the dialog before the exception leaves
			// the constructor.
			bool flag = false;
			try
			{
				InitializeComponent();
				// The owner set here is the window that CenterToParent centres the dialog over on
				// load.
				base.Owner = Module1.GetApplication().MainWindowHandle;
				base.DialogResult = DialogResult.OK;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public void SetError(string aText)
		{
			SetItemText(aText);
			SetComplete();
			// Set last, since turning on ErrorState also fills the bar to 100.
			mProgressBar.ErrorState = true;
		}

		/// <summary>
		/// The work is done: the button now closes the dialog with OK instead of cancelling.
		/// </summary>
		public void SetComplete()
		{
			mIsComplete = true;
			mAbortButton.DialogResult = DialogResult.OK;
			mAbortButton.Enabled = true;
		}

		public void SetItemText(string aText)
		{
			mLabelLine.Text = aText;
		}

		public void SetProgress(int aPosition)
		{
			// A position outside the bar's Minimum to Maximum range makes ProgressBar throw
			// ArgumentOutOfRangeException.
			mProgressBar.Value = aPosition;
		}

		public void SetTitle(string aText)
		{
			Text = aText;
		}

		public void ShowProgress()
		{
			mProgressBar.Visible = true;
		}

		public void HideProgress()
		{
			mProgressBar.Visible = false;
		}

		public void DisableCancel()
		{
			mAbortButton.Enabled = false;
		}

		public void EnableCancel()
		{
			mAbortButton.Enabled = true;
		}

		public void Abort()
		{
			// Goes through HandleFormClosing, so the result is Cancel unless the work was already
			// marked complete.
			Close();
		}

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ProgressDialog_t));
			mLabelLine = new Label();
			mProgressBar = new NativeInterop.ErrorProgressBar_t();
			mAbortButton = new Button();
			SuspendLayout();
			componentResourceManager.ApplyResources(mLabelLine, "mLabelLine");
			mLabelLine.Name = "mLabelLine";
			componentResourceManager.ApplyResources(mProgressBar, "mProgressBar");
			mProgressBar.Name = "mProgressBar";
			componentResourceManager.ApplyResources(mAbortButton, "mAbortButton");
			mAbortButton.DialogResult = DialogResult.Cancel;
			mAbortButton.Name = "mAbortButton";
			mAbortButton.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = SystemColors.Control;
			ControlBox = false;
			Controls.Add(mAbortButton);
			Controls.Add(mProgressBar);
			Controls.Add(mLabelLine);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ProgressDialog_t";
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			Load += new EventHandler(HandleFormLoad);
			Closing += new CancelEventHandler(HandleFormClosing);
			ResumeLayout(false);
			PerformLayout();
		}

		private void HandleFormLoad(object sender, EventArgs e)
		{
			CenterToParent();
		}

		private void HandleFormClosing(object sender, CancelEventArgs e)
		{
			// Decides the result whichever way the dialog closes, overriding the button's own
			// DialogResult.
			if (!mIsComplete)
			{
				DialogResult = DialogResult.Cancel;
			}
			else
			{
				DialogResult = DialogResult.OK;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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
	}
}
