/*
 * Property page control that stacks four labels and a restrictions list box in one column of a
 * table layout nested inside an outer one, with text and layout applied from its resources.
 */
using clr;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	class ChartPropertiesPage_t : UserControl, NativeInterop.PropertiesControlIntf_t
	{
		private Container components;

		private TableLayoutPanel mTableLayout;

		private Label mLocationLabel;

		private Label mProductNameLabel;

		private Label mCopyrightsLabel;

		private ListBox mRestrictionsList;

		private Label mRestrictionsLabel;

		public ChartPropertiesPage_t()
			: base()
		{
			// If InitializeComponent throws, the flag stays false and the finally block disposes
			// the partly built control before the exception propagates.
			bool fInitializerCompleted = false;

			try {
				InitializeComponent();

				fInitializerCompleted = true;
			}
			finally {
				if (!fInitializerCompleted) {
					base.Dispose(true);
				}
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing) // Managed cleanup code here...
			{
				try {
					if (this.components != null) {
						this.components.Dispose();
					}
				}
				finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			} // EndIf
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ChartPropertiesPage_t));
			TableLayoutPanel tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mProductNameLabel = new System.Windows.Forms.Label();
			this.mLocationLabel = new System.Windows.Forms.Label();
			this.mCopyrightsLabel = new System.Windows.Forms.Label();
			this.mRestrictionsLabel = new System.Windows.Forms.Label();
			this.mRestrictionsList = new System.Windows.Forms.ListBox();
			tableLayoutPanel.SuspendLayout();
			this.mTableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainLayout
			// 
			componentResourceManager.ApplyResources(tableLayoutPanel, "theMainLayout");
			tableLayoutPanel.Controls.Add(this.mTableLayout, 0, 0);
			tableLayoutPanel.Name = "theMainLayout";
			// 
			// mTableLayout
			// 
			componentResourceManager.ApplyResources(this.mTableLayout, "mTableLayout");
			this.mTableLayout.Controls.Add(this.mProductNameLabel, 0, 0);
			this.mTableLayout.Controls.Add(this.mLocationLabel, 0, 1);
			this.mTableLayout.Controls.Add(this.mCopyrightsLabel, 0, 2);
			this.mTableLayout.Controls.Add(this.mRestrictionsLabel, 0, 3);
			this.mTableLayout.Controls.Add(this.mRestrictionsList, 0, 4);
			this.mTableLayout.Name = "mTableLayout";
			// 
			// mProductNameLabel
			// 
			componentResourceManager.ApplyResources(this.mProductNameLabel, "mProductNameLabel");
			this.mProductNameLabel.Name = "mProductNameLabel";
			// 
			// mLocationLabel
			// 
			componentResourceManager.ApplyResources(this.mLocationLabel, "mLocationLabel");
			this.mLocationLabel.Name = "mLocationLabel";
			// 
			// mCopyrightsLabel
			// 
			componentResourceManager.ApplyResources(this.mCopyrightsLabel, "mCopyrightsLabel");
			this.mCopyrightsLabel.Name = "mCopyrightsLabel";
			// 
			// mRestrictionsLabel
			// 
			componentResourceManager.ApplyResources(this.mRestrictionsLabel, "mRestrictionsLabel");
			this.mRestrictionsLabel.Name = "mRestrictionsLabel";
			// 
			// mRestrictionsList
			// 
			this.mRestrictionsList.FormattingEnabled = true;
			componentResourceManager.ApplyResources(this.mRestrictionsList, "mRestrictionsList");
			this.mRestrictionsList.Name = "mRestrictionsList";
			// 
			// ChartPropertiesPage_t
			// 
			componentResourceManager.ApplyResources(this, "$this");
			this.Controls.Add(tableLayoutPanel);
			this.Name = "ChartPropertiesPage_t";
			tableLayoutPanel.ResumeLayout(false);
			this.mTableLayout.ResumeLayout(false);
			this.mTableLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		public virtual void HideProperties()
		{
		}
	}
}
