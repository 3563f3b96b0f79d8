/*
 * Modal dialog that lets the user reorder, reverse and delete the features of a join held by a
 * FeatureJoinIntf_t, showing them in a list box. Display fills the list, subscribes to AbortJoin,
 * shows the dialog, then calls Finish on OK or Rollback otherwise before unsubscribing. Each edit
 * handler applies the change to mFeatureJoin first and then moves the same item in the list so
 * both orders stay aligned. HandleSelectedIndexChanged enables only the buttons that are valid for
 * the current selection. The constructor suspends page display on the PageManager_t singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Summary description for FeatureJoinDialog_t.
	/// </summary>
	internal class FeatureJoinDialog_t : BaseAppForm_t
	{
		/// <summary>
		/// Set by Display and used by every handler, so the handlers depend on Display having run
		/// first.
		/// </summary>
		FeatureJoinIntf_t mFeatureJoin;

		private System.Windows.Forms.ListBox mFeatureView;
		private System.Windows.Forms.Button mUpButton;
		private System.Windows.Forms.Button mReverseButton;
		private System.Windows.Forms.Button mDownButton;
		private System.Windows.Forms.Button mOkButton;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.ToolTip mToolTip;
		private System.Windows.Forms.Button mDeleteFeatureButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FeatureJoinDialog_t( Form aOwner )
			: base( aOwner )
		{
			// If InitializeComponent or the suspend call throws, the finally block disposes the
			// partly built form before the exception propagates.
			bool bSuccess = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				NativeInterop.Singleton_t<PageManager_t>.Instance.SuspendPageDisplay();

				bSuccess = true;
			}
			finally
			{
				if (!bSuccess)
				{
					base.Dispose( true );
				}
			}
		}
		//-------------------------------------------------------------------
		public void Display( FeatureJoinIntf_t aFeatureJoin )
		{
			mFeatureJoin = aFeatureJoin;
			Text = aFeatureJoin.Caption();
			Icon = mFeatureJoin.Icon();
			// Subscribing before ShowDialog lets HandleAbortJoin close the open dialog with
			// Cancel, which then goes through Rollback; the handler is removed once ShowDialog
			// returns.
			mFeatureJoin.AbortJoin += HandleAbortJoin;

			mFeatureView.Items.Clear();

			foreach(FeatureJoinIntf_t.FeatureIntf_t feature in mFeatureJoin.Features)
			{
				mFeatureView.Items.Add(feature);
			}

			// Nothing is selected yet, so all edit buttons start disabled until
			// HandleSelectedIndexChanged enables them.
			mUpButton.Enabled = false;
			mReverseButton.Enabled = false;
			mDownButton.Enabled = false;
			mDeleteFeatureButton.Enabled = false;

			if (ShowDialog() == DialogResult.OK)
			{
				mFeatureJoin.Finish();
			}
			else
			{
				mFeatureJoin.Rollback();
			}

			mFeatureJoin.AbortJoin -= HandleAbortJoin;
		}
		//-------------------------------------------------------------------
		private void RemoveFeature()
		{
			// store the selected index before removing the item
			int lSelectedIndex;

			// Only reached when the delete button is enabled, which requires exactly one selected
			// item and more than two items.
			FeatureJoinIntf_t.FeatureIntf_t lFeature =
				(FeatureJoinIntf_t.FeatureIntf_t)
				mFeatureView.SelectedItems[0];
			lSelectedIndex =
				mFeatureView.SelectedIndices[0];

			// if we remove the last item, the item just before it becomes selected
			if (lSelectedIndex == (mFeatureView.Items.Count - 1))
			{
				lSelectedIndex = mFeatureView.Items.Count - 2;
			}

			// The join is changed before the list so both keep the same order.
			mFeatureJoin.RemoveFeature(lFeature);
			mFeatureView.SuspendLayout();
			mFeatureView.Items.Remove(lFeature);
			mFeatureView.SelectedIndex = lSelectedIndex;
			mFeatureView.ResumeLayout();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureJoinDialog_t));
			this.mUpButton = new System.Windows.Forms.Button();
			this.mDeleteFeatureButton = new System.Windows.Forms.Button();
			this.mReverseButton = new System.Windows.Forms.Button();
			this.mDownButton = new System.Windows.Forms.Button();
			this.mFeatureView = new System.Windows.Forms.ListBox();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mOkButton = new System.Windows.Forms.Button();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			TableLayoutPanel mLayout = new TableLayoutPanel();
			FlowLayoutPanel mButtonLayout = new FlowLayoutPanel();
			mLayout.SuspendLayout();
			mButtonLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mLayout
			// 
			resources.ApplyResources(mLayout, "mLayout");
			mLayout.Controls.Add(this.mUpButton, 0, 1);
			mLayout.Controls.Add(this.mDeleteFeatureButton, 0, 3);
			mLayout.Controls.Add(this.mReverseButton, 0, 2);
			mLayout.Controls.Add(this.mDownButton, 0, 4);
			mLayout.Controls.Add(this.mFeatureView, 1, 0);
			mLayout.Controls.Add(mButtonLayout, 0, 6);
			mLayout.Name = "mLayout";
			// 
			// mUpButton
			// 
			resources.ApplyResources(this.mUpButton, "mUpButton");
			this.mUpButton.Name = "mUpButton";
			this.mToolTip.SetToolTip(this.mUpButton, resources.GetString("mUpButton.ToolTip"));
			this.mUpButton.UseVisualStyleBackColor = true;
			this.mUpButton.Click += new System.EventHandler(this.HandleUpClick);
			// 
			// mDeleteFeatureButton
			// 
			resources.ApplyResources(this.mDeleteFeatureButton, "mDeleteFeatureButton");
			this.mDeleteFeatureButton.Name = "mDeleteFeatureButton";
			this.mToolTip.SetToolTip(this.mDeleteFeatureButton, resources.GetString("mDeleteFeatureButton.ToolTip"));
			this.mDeleteFeatureButton.UseVisualStyleBackColor = true;
			this.mDeleteFeatureButton.Click += new System.EventHandler(this.HandleDeleteButtonClicked);
			// 
			// mReverseButton
			// 
			resources.ApplyResources(this.mReverseButton, "mReverseButton");
			this.mReverseButton.Name = "mReverseButton";
			this.mToolTip.SetToolTip(this.mReverseButton, resources.GetString("mReverseButton.ToolTip"));
			this.mReverseButton.UseVisualStyleBackColor = true;
			this.mReverseButton.Click += new System.EventHandler(this.HandleReverseClick);
			// 
			// mDownButton
			// 
			resources.ApplyResources(this.mDownButton, "mDownButton");
			this.mDownButton.Name = "mDownButton";
			this.mToolTip.SetToolTip(this.mDownButton, resources.GetString("mDownButton.ToolTip"));
			this.mDownButton.UseVisualStyleBackColor = true;
			this.mDownButton.Click += new System.EventHandler(this.HandleDownClick);
			// 
			// mFeatureView
			// 
			resources.ApplyResources(this.mFeatureView, "mFeatureView");
			this.mFeatureView.Name = "mFeatureView";
			mLayout.SetRowSpan(this.mFeatureView, 6);
			this.mFeatureView.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
			this.mFeatureView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleFeatureListKeyDown);
			// 
			// mButtonLayout
			// 
			resources.ApplyResources(mButtonLayout, "mButtonLayout");
			mLayout.SetColumnSpan(mButtonLayout, 2);
			mButtonLayout.Controls.Add(this.mCancelButton);
			mButtonLayout.Controls.Add(this.mOkButton);
			mButtonLayout.Name = "mButtonLayout";
			// 
			// mCancelButton
			// 
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mOkButton
			// 
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			// 
			// FeatureJoinDialog_t
			// 
			this.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.Controls.Add(mLayout);
			this.Name = "FeatureJoinDialog_t";
			mLayout.ResumeLayout(false);
			mLayout.PerformLayout();
			mButtonLayout.ResumeLayout(false);
			mButtonLayout.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		//-------------------------------------------------------------------
		private void HandleUpClick( object sender, System.EventArgs e )
		{
			// Up is enabled only when the index is not 0, so lNewIndex is never negative; e.g.
			// index 2 is removed and reinserted at 1.
			FeatureJoinIntf_t.FeatureIntf_t lFeature =
				(FeatureJoinIntf_t.FeatureIntf_t)
				mFeatureView.SelectedItems[0];
			mFeatureJoin.MoveFeatureUp(lFeature);
			mFeatureJoin.HighlightFeature(lFeature);

			int lSelectedIndex =
				mFeatureView.SelectedIndices[0];
			mFeatureView.SuspendLayout();
			mFeatureView.Items.Remove(lFeature);
			int lNewIndex =
				lSelectedIndex - 1;
			mFeatureView.Items.Insert(lNewIndex, lFeature);
			mFeatureView.SelectedIndex = lNewIndex;
			mFeatureView.ResumeLayout();
			// The caption is read again because the join's caption may change after an edit.
			Text = mFeatureJoin.Caption();
		}
		//-------------------------------------------------------------------
		private void HandleReverseClick( object sender, System.EventArgs e )
		{
			FeatureJoinIntf_t.FeatureIntf_t lFeature =
				(FeatureJoinIntf_t.FeatureIntf_t)
				mFeatureView.SelectedItems[0];
			mFeatureJoin.ReverseFeature(lFeature);
			mFeatureJoin.HighlightFeature(lFeature);

			int lSelectedIndex =
				mFeatureView.SelectedIndices[0];
			mFeatureView.SuspendLayout();
			// Removing and reinserting at the same index makes the list box show the item again,
			// since its text may change after reversing.
			mFeatureView.Items.Remove(lFeature);
			mFeatureView.Items.Insert(lSelectedIndex, lFeature);
			mFeatureView.SelectedIndex = lSelectedIndex;
			mFeatureView.ResumeLayout();
			Text = mFeatureJoin.Caption();
		}
		//-------------------------------------------------------------------
		private void HandleDownClick( object sender, System.EventArgs e )
		{
			FeatureJoinIntf_t.FeatureIntf_t lFeature =
				(FeatureJoinIntf_t.FeatureIntf_t)
				mFeatureView.SelectedItems[0];
			mFeatureJoin.MoveFeatureDown(lFeature);
			mFeatureJoin.HighlightFeature(lFeature);


			int lSelectedIndex =
				mFeatureView.SelectedIndices[0];
			mFeatureView.SuspendLayout();
			mFeatureView.Items.Remove(lFeature);
			// Down is enabled only when the item is not last, so after removal lNewIndex is at
			// most the new count and the insert is valid.
			int lNewIndex =
				lSelectedIndex + 1;
			mFeatureView.Items.Insert(lNewIndex, lFeature);
			mFeatureView.SelectedIndex = lNewIndex;
			mFeatureView.ResumeLayout();
			Text = mFeatureJoin.Caption();
		}
		//-------------------------------------------------------------------
		void HandleSelectedIndexChanged(object sender, EventArgs e)
		{
			mUpButton.Enabled = false;
			mReverseButton.Enabled = false;
			mDownButton.Enabled = false;
			mDeleteFeatureButton.Enabled = false;

			// Deleting needs more than two items, so at least two remain; e.g. 3 items allow a
			// delete leaving 2.
			if (mFeatureView.SelectedItems.Count == 1)
			{
				if (mFeatureView.Items.Count > 2)
				{
					mDeleteFeatureButton.Enabled = true;
				}
				mReverseButton.Enabled = true;
				int lIndex =
					mFeatureView.SelectedIndices[0];
				if (lIndex != 0)
				{
					mUpButton.Enabled = true;
				}
				if (lIndex != (mFeatureView.Items.Count - 1))
				{
					mDownButton.Enabled = true;
				}

				FeatureJoinIntf_t.FeatureIntf_t lFeature =
					(FeatureJoinIntf_t.FeatureIntf_t)
					mFeatureView.SelectedItems[0];
				mFeatureJoin.HighlightFeature(lFeature);
			}
		}
		//-------------------------------------------------------------------
		void HandleFeatureListKeyDown(object aSender, KeyEventArgs aArgs)
		{
			// The Delete key follows the same enablement as the button, so it cannot remove a
			// feature when the button would refuse.
			if ((aArgs.KeyCode == Keys.Delete) &&
				(mDeleteFeatureButton.Enabled))
			{
				RemoveFeature();
			}
		}
		//-------------------------------------------------------------------
		void HandleDeleteButtonClicked(object aSender, EventArgs aArgs)
		{
			RemoveFeature();
		}
		//-------------------------------------------------------------------
		void HandleAbortJoin(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		//-------------------------------------------------------------------
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Components are disposed inside try so base.Dispose still runs if that throws.
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}
}
