using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The map manager of the maps menu: lists the map unlock codes entered so far with their
	/// comments, and takes a new one through AddUnlockCode_t. The codes are checked and kept by
	/// the native side, which tells of changes through UnlockEvents_t.
	/// </summary>
	internal class MapUnlockDialog_t : BaseAppForm_t
	{
		private readonly ListView mCodes;
		private readonly Button mAdd;
		private readonly Button mClose;

		public MapUnlockDialog_t(Form aOwner) : base(aOwner)
		{
			Text = "Map Manager";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			Width = 480;
			Height = 320;

			mCodes = new ListView();
			mCodes.Dock = DockStyle.Fill;
			mCodes.View = View.Details;
			mCodes.FullRowSelect = true;
			mCodes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			mCodes.Columns.Add("Unlock Code", 220);
			mCodes.Columns.Add("Comment", 220);

			mAdd = new Button();
			mAdd.Text = "Add...";
			mAdd.AutoSize = true;
			mAdd.Click += new EventHandler(HandleAddClicked);
			mClose = new Button();
			mClose.Text = "Close";
			mClose.AutoSize = true;
			mClose.DialogResult = DialogResult.OK;
			CancelButton = mClose;

			FlowLayoutPanel theButtons = new FlowLayoutPanel();
			theButtons.Dock = DockStyle.Bottom;
			theButtons.AutoSize = true;
			theButtons.FlowDirection = FlowDirection.RightToLeft;
			theButtons.Controls.Add(mClose);
			theButtons.Controls.Add(mAdd);
			Controls.Add(mCodes);
			Controls.Add(theButtons);

			NativeInterop.Singleton_t<UnlockEvents_t>.Instance.UnlockCodesUpdated += new UnlockUpdateHandler_t(RefreshCodes);
			RefreshCodes();
		}

		private void RefreshCodes()
		{
			mCodes.BeginUpdate();
			mCodes.Items.Clear();
			foreach (KeyValuePair<string, string> theCode in Module1.GetMapUnlockCodes())
			{
				mCodes.Items.Add(new ListViewItem(new string[] { theCode.Key, theCode.Value }));
			}
			mCodes.EndUpdate();
		}

		/// <summary>
		/// A code the native side refuses is named as not accepted; an accepted one shows in the
		/// list once the unlock events report it.
		/// </summary>
		private void HandleAddClicked(object aSender, EventArgs aArgs)
		{
			using (AddUnlockCode_t theDialog = new AddUnlockCode_t(this))
			{
				if (theDialog.ShowDialog(this) == DialogResult.OK && theDialog.Code.Trim().Length > 0)
				{
					if (!Module1.AddMapUnlockCode(theDialog.Code.Trim(), theDialog.Comment))
					{
						MessageBox.Show(this, "The unlock code was not accepted.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				NativeInterop.Singleton_t<UnlockEvents_t>.Instance.UnlockCodesUpdated -= new UnlockUpdateHandler_t(RefreshCodes);
			}
			base.Dispose(aDisposing);
		}
	}
}
