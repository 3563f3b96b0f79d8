/*
 * Provides a group header in a control list. It shows an icon, a Yelp logo that opens the Yelp
 * site, a one-line title and a More button, with a bordered data panel below them. Every add,
 * insert and remove passes mDataPanel to the base-class helpers, so all children are laid out
 * inside that panel. Clearing and selection queries go down through mDataPanel recursively. Each
 * nested item handles its own children first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace bc
{
	internal class FindResultHeader_t : ControlListItemBase_t
	{
		#region Member Variables

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as eUnknown, and nothing in this class assigns it afterwards.
		/// </summary>
		private SearchType_t mSearchType;

		// Controls
		private System.Windows.Forms.TableLayoutPanel mMainLayout;
		private System.Windows.Forms.TableLayoutPanel mHeaderLayout;
		private System.Windows.Forms.PictureBox mHeaderIcon;
		private System.Windows.Forms.PictureBox mYelpIcon;
		private System.Windows.Forms.Label mHeaderLabel;
		private System.Windows.Forms.Button mMoreButton;
		private System.Windows.Forms.TableLayoutPanel mDataPanel;

		#endregion

		#region Construction and Destruction

		/// <summary>
		/// Passes false to the base class as the selectable flag, so the header itself is not
		/// picked when selectable items are gathered.
		/// </summary>
		public FindResultHeader_t() :base(false)
		{
			mSearchType = SearchType_t.eUnknown;

			try
			{
				this.InitializeComponent();

				mMoreButton.Tag = SearchType_t.eUnknown;

				// set the data panel border style
				mDataPanel.BorderStyle = BorderStyle.FixedSingle;

				// set the non-selected color
				this.NonSelectedColor = SystemColors.Control;

				// set the maximum height at a little larger than the label
				Size tmp2;
				// Same one-line cap as the empty-result item: the ceiling of the height of "A" in
				// the label's font, with width 0 meaning no width limit.
				using (NativeInterop.GraphicsScope graphics = new NativeInterop.GraphicsScope(this.CreateGraphics()))
				{
					SizeF tmp1 = graphics.op_MemberSelection().MeasureString("A", mHeaderLabel.Font);
					tmp2 = new Size(0, Convert.ToInt32(Math.Ceiling(tmp1.Height)));
					mHeaderLabel.MaximumSize = tmp2;
				}
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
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
				base.Dispose(false);
		}

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultHeader_t));
			this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mHeaderLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mHeaderIcon = new System.Windows.Forms.PictureBox();
			this.mYelpIcon = new System.Windows.Forms.PictureBox();
			this.mHeaderLabel = new System.Windows.Forms.Label();
			this.mMoreButton = new System.Windows.Forms.Button();
			this.mDataPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mMainLayout.SuspendLayout();
			this.mHeaderLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mHeaderIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mYelpIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// mMainLayout
			// 
			resources.ApplyResources(this.mMainLayout, "mMainLayout");
			this.mMainLayout.Controls.Add(this.mHeaderLayout, 0, 0);
			this.mMainLayout.Controls.Add(this.mDataPanel, 0, 1);
			this.mMainLayout.Name = "mMainLayout";
			// 
			// mHeaderLayout
			// 
			resources.ApplyResources(this.mHeaderLayout, "mHeaderLayout");
			this.mHeaderLayout.Controls.Add(this.mHeaderIcon, 0, 0);
			this.mHeaderLayout.Controls.Add(this.mYelpIcon, 1, 0);
			this.mHeaderLayout.Controls.Add(this.mHeaderLabel, 2, 0);
			this.mHeaderLayout.Controls.Add(this.mMoreButton, 3, 0);
			this.mHeaderLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.mHeaderLayout.Name = "mHeaderLayout";
			// 
			// mHeaderIcon
			// 
			resources.ApplyResources(this.mHeaderIcon, "mHeaderIcon");
			this.mHeaderIcon.Name = "mHeaderIcon";
			this.mHeaderIcon.TabStop = false;
			// 
			// mYelpIcon
			// 
			resources.ApplyResources(this.mYelpIcon, "mYelpIcon");
			this.mYelpIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mYelpIcon.Name = "mYelpIcon";
			this.mYelpIcon.TabStop = false;
			this.mYelpIcon.Click += new System.EventHandler(this.HandleYelpIconClick);
			// 
			// mHeaderLabel
			// 
			resources.ApplyResources(this.mHeaderLabel, "mHeaderLabel");
			this.mHeaderLabel.AutoEllipsis = true;
			this.mHeaderLabel.Name = "mHeaderLabel";
			// 
			// mMoreButton
			// 
			resources.ApplyResources(this.mMoreButton, "mMoreButton");
			this.mMoreButton.Name = "mMoreButton";
			this.mMoreButton.UseVisualStyleBackColor = true;
			// 
			// mDataPanel
			// 
			resources.ApplyResources(this.mDataPanel, "mDataPanel");
			this.mMainLayout.SetColumnSpan(this.mDataPanel, 3);
			this.mDataPanel.Name = "mDataPanel";
			// 
			// FindResultHeader_t
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.mMainLayout);
			this.Name = "FindResultHeader_t";
			this.mMainLayout.ResumeLayout(false);
			this.mMainLayout.PerformLayout();
			this.mHeaderLayout.ResumeLayout(false);
			this.mHeaderLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mHeaderIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mYelpIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Accessors

		public override void AddListItem(ControlListIntf theItem)
		{
			AddListItem(theItem, mDataPanel);
		}

		public override void InsertListItem(ControlListIntf aItem, int aRow)
		{
			InsertListItem(aItem, aRow, mDataPanel);
		}

		public override void RemoveListItem(ControlListIntf aItem)
		{
			RemoveListItem(aItem, mDataPanel);
		}

		public override void ClearAllChildren()
		{
			this.SuspendLayout();

			// The loop runs from the last index down, so earlier indices stay valid while
			// RemoveListItem takes controls out of mDataPanel.Controls. A forward loop would skip
			// the control that shifts into a removed slot.
			for (int ii = mDataPanel.Controls.Count - 1; ii >= 0; --ii)
			{
				ControlListIntf theControlListItem = mDataPanel.Controls[ii] as ControlListIntf;
				if (theControlListItem != null)
				{
					// Each child empties its own descendants before it is removed itself.
					theControlListItem.ClearAllChildren();
					RemoveListItem(theControlListItem);
				}
			}

			this.ResumeLayout();
		}

		public override void ClearSelectableChildren()
		{
			this.SuspendLayout();

			for (int ii = mDataPanel.Controls.Count - 1; ii >= 0; --ii)
			{
				ControlListIntf theControlListItem = mDataPanel.Controls[ii] as ControlListIntf;
				if (theControlListItem != null)
				{
					theControlListItem.ClearSelectableChildren();
					// A child that is not selectable, such as a nested header, stays in the panel
					// but still loses its selectable descendants.
					if (theControlListItem.IsSelectable)
					{
						RemoveListItem(theControlListItem);
					}
				}
			}

			this.ResumeLayout();
		}

		public override void GetAllSelectable(List<ControlListIntf> aOutputList)
		{
			// Controls that are not list items, such as plain labels, are skipped.
			foreach (Control ctrl in mDataPanel.Controls)
			{
				ControlListIntf controlListItem = ctrl as ControlListIntf;
				if (controlListItem != null)
				{
					controlListItem.GetAllSelectable(aOutputList);
				}
			}

			// Descendants are added before the header, so in the output list each parent comes
			// after everything beneath it.
			if (IsSelectable)
			{
				aOutputList.Add(this);
			}
		}

		public TableLayoutPanel DataPanel
		{
			get { return mDataPanel; }
		}

		public Image HeaderImage
		{
			get { return mHeaderIcon.Image; }
			set { mHeaderIcon.Image = value; }
		}

		public Label HeaderLabel
		{
			get { return mHeaderLabel; }
		}

		public Button MoreButton
		{
			get { return mMoreButton; }
		}

		public SearchType_t SearchType
		{
			get { return mSearchType; }
		}

		#endregion

		#region Control Callbacks and Events

		private void HandleYelpIconClick(object sender, EventArgs e)
		{
			Module1.OpenUrl("https://www.yelp.com");
		}

		#endregion
	}
}
